using System;

namespace Analog1
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class Module1_Setting
    {
        /// <summary>
        /// The line a data file must start with.
        /// </summary>
        public static string DatFirstName;

        /// <summary>
        /// The program's message table, indexes 0 to 1220.
        /// </summary>
        public static string[] LangStr;

        static Module1_Setting()
        {
            Module1_Setting.DatFirstName = "Analog1";
            Module1_Setting.LangStr = new string[1221];
            Module1_Setting.LangStr[1219] = "This file is not an Analog1 data file.";
            Module1_Setting.LangStr[1220] = "The file cannot be read.";
        }
    }
}
