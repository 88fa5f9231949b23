using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// The CleverScan jobs of the ribbon: the scanner start (EXT_CS_SCANNER), where the program's
    /// one CleverScan runner starts the scanning program for the open project and the user is told
    /// when it could not; and the loading of finished scans (EXT_CS_SCANNER_BULKLOAD), where each
    /// scan of a chosen folder is attached to its node in the open project.
    /// </summary>
    internal static class CleverScanStart
    {
        private static readonly ILogger Log = Logger.Get("CleverScanStart", VXComponent.Cleverscan);
        private static CleverScanRunnerService s_runner;

        /// <summary>
        /// The program's runner; made on first use. The program opens no message queue, so its
        /// messages go nowhere and a started scanner is never confirmed as opened.
        /// </summary>
        public static CleverScanRunnerService Runner => s_runner ?? (s_runner = new CleverScanRunnerService(
            new NotificationService(),
            new CleverScanMessageSender(null),
            new VxModeProvider(),
            new CleverScanProtocolHandler(),
            new NodePartsService()));

        public static async Task<CleverscanStartResult> StartScanner(IWin32Window owner)
        {
            if (WCProject.CurrentProject == null || Runner.IsStarting)
                return CleverscanStartResult.Error;

            CleverscanStartResult result = await Runner.StartCleverScan(CleverScanMode.Scanning);
            string text = MessageFor(result);
            if (text != null)
                VXMessageBox.Show(owner, text, "CleverScan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        private static string MessageFor(CleverscanStartResult result)
        {
            switch (result)
            {
                case CleverscanStartResult.Success:
                    return null;
                case CleverscanStartResult.ExecutableNotFound:
                    return CsTranslations.CleverScanNotInstalled;
                case CleverscanStartResult.TimedOutWaitingForInitialized:
                    return CsTranslations.TimedOutWaitingForCsInitialization;
                case CleverscanStartResult.Cancelled:
                    return CsTranslations.CleverScanStartCancelledByUser;
                default:
                    return CsTranslations.FailedToStartCleverscan;
            }
        }
    
        /// <summary>Asks for a folder of finished scans and attaches each (see AttachScansIn); the number attached.</summary>
        public static int AttachScans(IWin32Window owner)
        {
            if (WCProject.CurrentProject == null)
                return 0;
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return 0;
                return AttachScansIn(owner, dialog.SelectedPath);
            }
        }

        /// <summary>
        /// Attaches every scan below the folder (each folder holding an export.x3d, named as its
        /// manhole) to its node of the open project, asking once for the whole batch; a cancel
        /// stops the batch. The user is told how many were attached. Gives the number attached.
        /// </summary>
        internal static int AttachScansIn(IWin32Window owner, string folder)
        {
            var service = new AttachScanService { DisplayDialogForAllAttachOperations = false };
            int attached = 0, failed = 0;
            bool cancelled = false;
            foreach (string exportFile in Directory.GetFiles(folder, "export.x3d", SearchOption.AllDirectories).OrderBy(f => f))
            {
                string scanFolder = Path.GetDirectoryName(exportFile);
                AttachScanResult result;
                try
                {
                    result = service.AttachScan(new AttachScanMessage { ScanPath = scanFolder, ScanName = Path.GetFileName(scanFolder) });
                }
                catch (Exception e)
                {
                    Log.Exception(e, "Failed to attach scan " + scanFolder);
                    result = AttachScanResult.Error;
                }
                if (result.IsSuccess())
                    attached++;
                else if (result.Type == AttachScanResultType.UserCancel)
                {
                    cancelled = true;
                    break;
                }
                else
                    failed++;
            }

            string text = cancelled ? CsTranslations.UserAbortedAddingScan
                : failed > 0 || attached == 0 ? CsTranslations.FailedToAttachScan
                : CsTranslations.NewScanAttached;
            VXMessageBox.Show(owner, $"{text} ({attached})", "CleverScan", MessageBoxButtons.OK, failed > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
            return attached;
        }
    }
}
