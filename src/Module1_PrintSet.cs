using Microsoft.VisualBasic;
using System;

namespace Analog1
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class Module1_PrintSet
    {
        /// <summary>
        /// Shows Prompt in a message box of the given style, titled with the program's name.
        /// </summary>
        public static MsgBoxResult MsgboxCH(string Prompt, MsgBoxStyle Buttons)
        {
            return Interaction.MsgBox(Prompt, Buttons, "Analog1");
        }
    }
}
