/*
 * Starts the application on a single-threaded apartment thread with visual styles enabled, running
 * the update form as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace Update_Software_v1._0
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Update_Software_v1.frmMain_update());
        }
    }
}
