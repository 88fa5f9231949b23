using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using WCEnvironment = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
    /// <summary>
    /// Starts the drawing program (ValvaRia Draw, 003: a WPF program installed in its own folder below
    /// the program root); a project drawing starts on the open project's folder. Where the program is
    /// not installed (003 does not run on Linux), the user is told.
    /// </summary>
    internal static class ValvaRiaDraw
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ValvaRiaDraw";

        public static string ExecutablePath => Path.Combine(WCEnvironment.ProgramRoot, "ValvaRiaDraw", "ValvaRia.Draw.exe");

        /// <summary>Starts the drawing program; for a project drawing with the open project's folder. Returns the process, or null when it did not start.</summary>
        public static Process StartValvaRiaDraw(IWin32Window owner, bool forProject)
        {
            if (!File.Exists(ExecutablePath))
            {
                VXMessageBox.Show(owner, Translation.Txt(CLASS_NAME, "DrawPathIsInvalid", "Can't find ValvaRia Draw application."), "ValvaRia Draw",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            var start = new ProcessStartInfo(ExecutablePath) { UseShellExecute = false };
            if (forProject && WCProject.CurrentProject != null)
                start.Arguments = "\"" + WCProject.CurrentProject.ProjectPath + "\"";
            try
            {
                return Process.Start(start);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // A Windows (WPF) program does not start on this system.
                VXMessageBox.Show(owner, Translation.Txt(CLASS_NAME, "DrawNotStarted", "ValvaRia Draw could not be started: {0}", ex.Message), "ValvaRia Draw",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
        }
    }
}
