using System;
using System.Windows.Forms;

namespace sdmsV2
{
    internal static class Program
    {
        /// <summary>
        /// The start: the log-in window, which opens everything else.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmLogInV2());
        }
    }
}
