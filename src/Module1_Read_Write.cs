using Microsoft.VisualBasic;
using System;

namespace Analog1
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class Module1_Read_Write
    {
        /// <summary>
        /// The main window, set where it is created.
        /// </summary>
        public static Form1 MainForm;

        /// <summary>
        /// Lists ReadData in the main window from row 5 (file line 1) to the last row, each row as
        /// 12 two-digit hex pairs separated by spaces, the form a data file uses.
        /// </summary>
        public static void ReadToLoad()
        {
            Module1_Read_Write.MainForm.ListBox1.Items.Clear();
            int row = 5;
            while (row <= Module1_DataPublic.ReadData.GetUpperBound(0))
            {
                string[] pairs = new string[12];
                int column = 0;
                do
                {
                    pairs[column] = Strings.Right("0" + Conversion.Hex(Module1_DataPublic.ReadData[row, column]), 2);
                    column = checked(column + 1);
                }
                while (column <= 11);
                Module1_Read_Write.MainForm.ListBox1.Items.Add(Strings.Join(pairs, " "));
                row = checked(row + 1);
            }
        }
    }
}
