using System;

namespace Analog1
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class Module1_DataPublic
    {
        /// <summary>
        /// Rows 0 to 1003 and columns 0 to 11: file line i is stored in row 4+i, up to line 999.
        /// </summary>
        public static byte[,] ReadData;

        static Module1_DataPublic()
        {
            Module1_DataPublic.ReadData = new byte[1004, 12];
        }
    }
}
