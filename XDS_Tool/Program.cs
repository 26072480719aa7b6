using System;
using System.Windows.Forms;

namespace XDS_Tool
{
    static class Program
    {
        /// <summary>
        /// The main entry point of MassFlash.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
