/*
 * Entry point: sets up Windows Forms rendering and runs the simulator main window until that
 * window is closed.
 */
using System;
using System.Windows.Forms;

namespace OSD_Simulator
{
    internal static class Program
    {
        /// <summary>
        /// Starts the simulator window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmGenericOSD());
        }
    }
}
