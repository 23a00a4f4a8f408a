using System;
using System.Windows.Forms;

namespace DWS_Lite
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Must precede creating any window, or it throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainDwsForm(args));
        }
    }
}
