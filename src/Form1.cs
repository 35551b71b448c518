using System;
using System.Windows.Forms;

namespace Analog1
{
    /// <summary>
    /// The main window: the list of ReadData's rows and the Open button.
    /// </summary>
    internal class Form1 : Form
    {
        public ListBox ListBox1;

        public Button Button1;

        public Form1()
        {
            this.ListBox1 = new ListBox();
            this.ListBox1.Dock = DockStyle.Fill;
            this.Button1 = new Button();
            this.Button1.Dock = DockStyle.Top;
            this.Button1.Text = "Open";
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Controls.Add(this.ListBox1);
            this.Controls.Add(this.Button1);
            this.Text = "Analog1";
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.Load += new EventHandler(this.Form1_Load);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Module1_ZFile.FormDataLoad();
            Module1_Read_Write.ReadToLoad();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Module1_ZFile.File_Open(openFileDialog.FileName);
            }
        }
    }
}
