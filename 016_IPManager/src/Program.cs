using System;
using System.Windows.Forms;

namespace IPManager
{
    static class Program
    {
        /// <summary>
        /// IPManager.exe [culture]: the form reads the culture from the command line itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
