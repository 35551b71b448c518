/*
 * Parses text files of hexadecimal byte rows into the shared Module1_DataPublic.ReadData grid, and
 * converts single characters to byte codes and back. File_Open reads a chosen file and checks that
 * its first line equals Module1_Setting.DatFirstName. It then writes each later line as twelve
 * bytes into ReadData, starting at row 5, and calls Module1_Read_Write.ReadToLoad. FormDataLoad
 * does the same parse on DataLoad.dat beside the executable, but it does not check the header or
 * call ReadToLoad. MCodeWRITE and MCodeREAD are inverse tables over 0-9, A-Z and a-z.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Windows.Forms;

namespace Analog1
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class Module1_ZFile
    {
        public static string[] StrWrite;

        /// <summary>
        /// Holds the lines FormDataLoad read, with a null just after the last one. Because the
        /// array is static and never cleared, a later read of a shorter file leaves older lines
        /// past that null.
        /// </summary>
        public static string[] StrRead;

        /// <summary>
        /// Allocates both buffers once, with indices 0 to 1000, before any member of the module is
        /// first used.
        /// </summary>
        static Module1_ZFile()
        {
            Module1_ZFile.StrWrite = new string[1001];
            Module1_ZFile.StrRead = new string[1001];
        }

        /// <summary>
        /// Reads the whole file into a local buffer first, then checks the header, then fills
        /// ReadData. ReadToLoad runs only when every row has parsed; a header mismatch leaves
        /// ReadData unchanged.
        /// </summary>
        public static void File_Open(string FileName)
        {
            // Holds at most 1001 entries, one of which must be the closing null, so a file of 1001
            // or more lines throws while reading and ends in the catch below.
            string[] lines = new string[1001];
            StreamReader streamReader = null;
            try
            {
                streamReader = new StreamReader(FileName);
                int index = 0;
                // Stores each line, including the final null from ReadLine, then tests the slot
                // just written. For a 3-line file, slots 0 to 2 get text, slot 3 gets null, and
                // index ends at 4.
                do
                {
                    lines[index] = streamReader.ReadLine();
                    index = checked(index + 1);
                }
                while (lines[checked(index - 1)] != null);
                int lineCount = checked(index - 1);
                streamReader.Close();
                // The comparison is binary and case-sensitive, so the header must match
                // DatFirstName exactly.
                if (Operators.CompareString(lines[0], Module1_Setting.DatFirstName, false) == 0)
                {
                    // Every line after the header is parsed: with lineCount lines the loop covers
                    // lines 1 to lineCount-1, so only the header line 0 is excluded from the data
                    // rows.
                    int lastLine = checked(lineCount - 1);
                    index = 1;
                    while (index <= lastLine)
                    {
                        // Each row yields exactly twelve bytes, columns 0 to 11, whatever the
                        // line's length.
                        int column = 0;
                        do
                        {
                            Module1_DataPublic.ReadData[checked(4 + index), column] = checked((byte)Math.Round(Conversion.Val("&H" + Strings.Mid(Strings.Replace(lines[index], " ", "", 1, -1, CompareMethod.Binary), checked((2 * column) + 1), 2))));
                            column = checked(column + 1);
                        }
                        while (column <= 11);
                        index = checked(index + 1);
                    }
                    // Runs only after all rows are stored, so ReadToLoad sees the complete grid.
                    Module1_Read_Write.ReadToLoad();
                }
                else
                {
                    // Shown when the first line differs from the expected header.
                    Module1_PrintSet.MsgboxCH(Module1_Setting.LangStr[1219], MsgBoxStyle.Critical);
                }
            }
            catch (Exception projectError)
            {
                // Catches failures from opening, reading or parsing. Rows stored before a parse
                // failure stay in ReadData, and ReadToLoad is not called.
                ProjectData.SetProjectError(projectError);
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                // One error message covers a missing file, too many lines and bad row data alike.
                Module1_PrintSet.MsgboxCH(Module1_Setting.LangStr[1220], MsgBoxStyle.Critical);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Unlike File_Open, only the reading phase is inside the try, so an exception while
        /// parsing a row goes to the caller.
        /// </summary>
        public static void FormDataLoad()
        {
            int index = 0;
            // The file is looked up in the application's startup folder, not the working
            // directory.
            string path = Application.StartupPath + "\\DataLoad.dat";
            int lineCount;
            StreamReader streamReader = null;
            try
            {
                streamReader = new StreamReader(path);
                // Fills the shared StrRead buffer rather than a local array, so the raw lines
                // remain available after the call.
                do
                {
                    Module1_ZFile.StrRead[index] = streamReader.ReadLine();
                    index = checked(index + 1);
                }
                while (Module1_ZFile.StrRead[checked(index - 1)] != null);
                streamReader.Close();
                // Same count as in File_Open: the number of non-null lines read.
                lineCount = checked(index - 1);
            }
            catch (Exception projectError)
            {
                ProjectData.SetProjectError(projectError);
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                lineCount = checked(index - 1);
                ProjectData.ClearProjectError();
            }
            // As in File_Open, line 0 is not parsed; every line after it, 1 to lineCount-1, is.
            int lastLine = checked(lineCount - 1);
            index = 1;
            while (index <= lastLine)
            {
                int column = 0;
                do
                {
                    // The same hex parse as File_Open, reading from StrRead. Line i again goes to
                    // ReadData row 4+i.
                    Module1_DataPublic.ReadData[checked(4 + index), column] = checked((byte)Math.Round(Conversion.Val("&H" + Strings.Mid(Strings.Replace(Module1_ZFile.StrRead[index], " ", "", 1, -1, CompareMethod.Binary), checked((2 * column) + 1), 2))));
                    column = checked(column + 1);
                }
                while (column <= 11);
                index = checked(index + 1);
            }
        }

        /// <summary>
        /// Maps one character to a code so that the 62 accepted characters fill 11 to 72 with no
        /// gaps or repeats. Digits rise from '0'=11 to '9'=20. Lowercase runs backward from 'z'=21
        /// to 'a'=46, and uppercase runs backward from 'Z'=47 to 'A'=72.
        /// </summary>
        public static int MCodeWRITE(string Str)
        {
            // Each test is a binary comparison, so case matters: "a" gives 46 while "A" gives 72.
            if (Operators.CompareString(Str, "0", false) == 0)
            {
                return 11;
            }
            if (Operators.CompareString(Str, "1", false) == 0)
            {
                return 12;
            }
            if (Operators.CompareString(Str, "2", false) == 0)
            {
                return 13;
            }
            if (Operators.CompareString(Str, "3", false) == 0)
            {
                return 14;
            }
            if (Operators.CompareString(Str, "4", false) == 0)
            {
                return 15;
            }
            if (Operators.CompareString(Str, "5", false) == 0)
            {
                return 16;
            }
            if (Operators.CompareString(Str, "6", false) == 0)
            {
                return 17;
            }
            if (Operators.CompareString(Str, "7", false) == 0)
            {
                return 18;
            }
            if (Operators.CompareString(Str, "8", false) == 0)
            {
                return 19;
            }
            if (Operators.CompareString(Str, "9", false) == 0)
            {
                return 20;
            }
            // Uppercase codes descend from 72, so "B" gives 71 and "Z" gives 47.
            if (Operators.CompareString(Str, "A", false) == 0)
            {
                return 72;
            }
            if (Operators.CompareString(Str, "B", false) == 0)
            {
                return 71;
            }
            if (Operators.CompareString(Str, "C", false) == 0)
            {
                return 70;
            }
            if (Operators.CompareString(Str, "D", false) == 0)
            {
                return 69;
            }
            if (Operators.CompareString(Str, "E", false) == 0)
            {
                return 68;
            }
            if (Operators.CompareString(Str, "F", false) == 0)
            {
                return 67;
            }
            if (Operators.CompareString(Str, "G", false) == 0)
            {
                return 66;
            }
            if (Operators.CompareString(Str, "H", false) == 0)
            {
                return 65;
            }
            if (Operators.CompareString(Str, "I", false) == 0)
            {
                return 64;
            }
            if (Operators.CompareString(Str, "J", false) == 0)
            {
                return 63;
            }
            if (Operators.CompareString(Str, "K", false) == 0)
            {
                return 62;
            }
            if (Operators.CompareString(Str, "L", false) == 0)
            {
                return 61;
            }
            if (Operators.CompareString(Str, "M", false) == 0)
            {
                return 60;
            }
            if (Operators.CompareString(Str, "N", false) == 0)
            {
                return 59;
            }
            if (Operators.CompareString(Str, "O", false) == 0)
            {
                return 58;
            }
            if (Operators.CompareString(Str, "P", false) == 0)
            {
                return 57;
            }
            if (Operators.CompareString(Str, "Q", false) == 0)
            {
                return 56;
            }
            if (Operators.CompareString(Str, "R", false) == 0)
            {
                return 55;
            }
            if (Operators.CompareString(Str, "S", false) == 0)
            {
                return 54;
            }
            if (Operators.CompareString(Str, "T", false) == 0)
            {
                return 53;
            }
            if (Operators.CompareString(Str, "U", false) == 0)
            {
                return 52;
            }
            if (Operators.CompareString(Str, "V", false) == 0)
            {
                return 51;
            }
            if (Operators.CompareString(Str, "W", false) == 0)
            {
                return 50;
            }
            if (Operators.CompareString(Str, "X", false) == 0)
            {
                return 49;
            }
            if (Operators.CompareString(Str, "Y", false) == 0)
            {
                return 48;
            }
            if (Operators.CompareString(Str, "Z", false) == 0)
            {
                return 47;
            }
            // Lowercase continues just below the uppercase block: "a" gives 46, down to "z" at 21.
            if (Operators.CompareString(Str, "a", false) == 0)
            {
                return 46;
            }
            if (Operators.CompareString(Str, "b", false) == 0)
            {
                return 45;
            }
            if (Operators.CompareString(Str, "c", false) == 0)
            {
                return 44;
            }
            if (Operators.CompareString(Str, "d", false) == 0)
            {
                return 43;
            }
            if (Operators.CompareString(Str, "e", false) == 0)
            {
                return 42;
            }
            if (Operators.CompareString(Str, "f", false) == 0)
            {
                return 41;
            }
            if (Operators.CompareString(Str, "g", false) == 0)
            {
                return 40;
            }
            if (Operators.CompareString(Str, "h", false) == 0)
            {
                return 39;
            }
            if (Operators.CompareString(Str, "i", false) == 0)
            {
                return 38;
            }
            if (Operators.CompareString(Str, "j", false) == 0)
            {
                return 37;
            }
            if (Operators.CompareString(Str, "k", false) == 0)
            {
                return 36;
            }
            if (Operators.CompareString(Str, "l", false) == 0)
            {
                return 35;
            }
            if (Operators.CompareString(Str, "m", false) == 0)
            {
                return 34;
            }
            if (Operators.CompareString(Str, "n", false) == 0)
            {
                return 33;
            }
            if (Operators.CompareString(Str, "o", false) == 0)
            {
                return 32;
            }
            if (Operators.CompareString(Str, "p", false) == 0)
            {
                return 31;
            }
            if (Operators.CompareString(Str, "q", false) == 0)
            {
                return 30;
            }
            if (Operators.CompareString(Str, "r", false) == 0)
            {
                return 29;
            }
            if (Operators.CompareString(Str, "s", false) == 0)
            {
                return 28;
            }
            if (Operators.CompareString(Str, "t", false) == 0)
            {
                return 27;
            }
            if (Operators.CompareString(Str, "u", false) == 0)
            {
                return 26;
            }
            if (Operators.CompareString(Str, "v", false) == 0)
            {
                return 25;
            }
            if (Operators.CompareString(Str, "w", false) == 0)
            {
                return 24;
            }
            if (Operators.CompareString(Str, "x", false) == 0)
            {
                return 23;
            }
            if (Operators.CompareString(Str, "y", false) == 0)
            {
                return 22;
            }
            if (Operators.CompareString(Str, "z", false) == 0)
            {
                return 21;
            }
            // Any other input, such as an empty string, a string of several characters or
            // punctuation, falls through to 255, which lies outside the 11 to 72 range of valid
            // codes.
            return 255;
        }

        /// <summary>
        /// Inverts MCodeWRITE exactly for codes 11 to 72. For example, 71 gives "B" and 20 gives
        /// "9".
        /// </summary>
        public static string MCodeREAD(byte Code)
        {
            switch (Code)
            {
                case 11:
                    return "0";
                case 12:
                    return "1";
                case 13:
                    return "2";
                case 14:
                    return "3";
                case 15:
                    return "4";
                case 16:
                    return "5";
                case 17:
                    return "6";
                case 18:
                    return "7";
                case 19:
                    return "8";
                case 20:
                    return "9";
                case 72:
                    return "A";
                case 71:
                    return "B";
                case 70:
                    return "C";
                case 69:
                    return "D";
                case 68:
                    return "E";
                case 67:
                    return "F";
                case 66:
                    return "G";
                case 65:
                    return "H";
                case 64:
                    return "I";
                case 63:
                    return "J";
                case 62:
                    return "K";
                case 61:
                    return "L";
                case 60:
                    return "M";
                case 59:
                    return "N";
                case 58:
                    return "O";
                case 57:
                    return "P";
                case 56:
                    return "Q";
                case 55:
                    return "R";
                case 54:
                    return "S";
                case 53:
                    return "T";
                case 52:
                    return "U";
                case 51:
                    return "V";
                case 50:
                    return "W";
                case 49:
                    return "X";
                case 48:
                    return "Y";
                case 47:
                    return "Z";
                case 46:
                    return "a";
                case 45:
                    return "b";
                case 44:
                    return "c";
                case 43:
                    return "d";
                case 42:
                    return "e";
                case 41:
                    return "f";
                case 40:
                    return "g";
                case 39:
                    return "h";
                case 38:
                    return "i";
                case 37:
                    return "j";
                case 36:
                    return "k";
                case 35:
                    return "l";
                case 34:
                    return "m";
                case 33:
                    return "n";
                case 32:
                    return "o";
                case 31:
                    return "p";
                case 30:
                    return "q";
                case 29:
                    return "r";
                case 28:
                    return "s";
                case 27:
                    return "t";
                case 26:
                    return "u";
                case 25:
                    return "v";
                case 24:
                    return "w";
                case 23:
                    return "x";
                case 22:
                    return "y";
                case 21:
                    return "z";
            }
            // Codes outside 11 to 72, including the 255 that MCodeWRITE returns for unknown input,
            // give an empty string. A round trip of an unknown character therefore yields "", not
            // the original character.
            return "";
        }
    }
}
