using System;
using System.Windows.Forms;

namespace Analog1
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Module1_Read_Write.MainForm = new Form1();
            Application.Run(Module1_Read_Write.MainForm);
        }
    }
}
