/*
 * Supplies the user-facing CleverScan texts. Each text is looked up through Translation by a
 * section, a key and a default English text. Expression-bodied properties and methods call
 * Translation on every read, so nothing is cached here. Most entries use the CLASS_NAME section
 * and a few use the AttachScanService section. Methods with parameters pass them as the {0}, {1}
 * and {2} format arguments, and the coordinate and depth helpers format numbers to at most two
 * decimals first.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    static class CsTranslations
    {
        /// <summary>
        /// This section name is passed to every lookup below except the AttachScanService ones, so
        /// changing it changes which stored entries all of them find.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.CleverscanInteraction";

        /// <summary>
        /// Key strings do not always match the property names (this one is
        /// StartInterface_CleverScanLoaded), so search by key when editing translations.
        /// </summary>
        public static string CleverScanIsLoading => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanLoaded", "CleverScan is loading");

        public static string CleverScanNotInstalled => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanNotFound", "CleverScan is not installed");

        public static string FailedToStartCleverscan => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanError", "Failed to start CleverScan");

        public static string CleverScanStartCancelledByUser => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanStartCancel", "CleverScan start was cancelled by user");

        public static string TimedOutWaitingForCsInitialization => Translation.Msg(CLASS_NAME, "StartInterface_TimeoutOutInitialization", "Timed out waiting for CleverScan initialization");

        /// <summary>
        /// StopCleverScan shows this after it sends the Close message.
        /// </summary>
        public static string CleverScanStopped => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanStopped", "CleverScan stopped");

        /// <summary>
        /// CleverScanRunning, CleverScanNotRunning and NoRunningCsFoundRestart are the three
        /// notices of EnsureCleverScanIsRunning. They cover running from this process, not running,
        /// and running but not started by this process.
        /// </summary>
        public static string CleverScanRunning => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanRunning", "CleverScan running");

        public static string CleverScanNotRunning =>
            Translation.Msg(CLASS_NAME, "StartInterface_CleverScanNotRunning", "CleverScan not running");

        public static string ScanCouldNotBeLoaded => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_ScanNotLoadable", "Scan could not be loaded");

        public static string TimedOutWaitingForProjectLoad => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_TimedOutForScanLoad", "Timed out waiting for CleverScan to load project");

        /// <summary>
        /// The disc label fills {0}, and the default text has a line break, so the message shows as
        /// two lines.
        /// </summary>
        public static string PleaseInsertDisc(string targetDiskNumber) => Translation.Msg(CLASS_NAME, "GetMediaFile_ViewerRequireDisk", "The required media file is on {0}.\nPlease insert the correct DISK and try again.", targetDiskNumber);

        public static string NoFolderFoundForCsProject => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_ProjectFolderNotFound", "No project folder found for CleverScan");

        public static string WaitingForCsToLoad => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_CleverScanWaitingLoad", "Waiting for CleverScan to load");

        public static string NoRunningCsFoundRestart => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_CleverScanNoRunning", "No CleverScan found running. Restart.");

        /// <summary>
        /// Only the fixed part is translated. The folder is appended after ": ", so for folder MH1
        /// the text ends in ": MH1" in every language.
        /// </summary>
        public static string LoadingScanInSc(string scanProjectFolder) => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_ManholeFolder", "Loading scan in CleverScan") + ": " + scanProjectFolder;

        public static string CsProjectLoaded => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanProjectLoaded", "CleverScan project loaded");

        /// <summary>
        /// StartCleverScanInternal shows CsOpened and CsInitialized in that order, after the opened
        /// and initialized replies.
        /// </summary>
        public static string CsOpened => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanOpened", "CleverScan opened");

        public static string CsInitialized => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanInitialized", "CleverScan initialized");

        public static string CsClosed => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanClosed", "CleverScan closed");
        
        public static string NewScanAttached => Translation.Msg(CLASS_NAME, "AttachScan_NewCSScan", "New scan has been attached");

        public static string ScanForNodeUpdated => Translation.Msg(CLASS_NAME, "AttachScan_UpdateCSScan", "Scan has been updated for the node");
        public static string FailedToAttachScan => Translation.Msg(CLASS_NAME, "AttachScan_Failed", "Failed to attach scan");

        public static string UserAbortedAddingScan => Translation.Msg(CLASS_NAME, "AttachScan_UserCancelled", "User aborted adding scan");

        public static string NoCatalogHelperFound => Translation.Msg(CLASS_NAME, "CleverScanInterface_UpdateObservation", "No catalog helper object found");

        /// <summary>
        /// This entry and the next one are looked up in the AttachScanService section instead of
        /// CLASS_NAME.
        /// </summary>
        public static string ScanAlreadyAttached => Translation.Txt("AttachScanService", "AlreadyAttachedPopup_Caption", "Scan already attached");

        /// <summary>
        /// The scan name fills {0} inside quotes.
        /// </summary>
        public static string ScanAlreadyAttachedQuestion(string name) => Translation.Txt("AttachScanService", "AlreadyAttachedPopup_Message", "Scan '{0}' is already attached. Do you want to overwrite it?", name);

        /// <summary>
        /// This entry goes through Translation.Alt instead of Msg or Txt; the file name fills {0}.
        /// </summary>
        public static string CopyFileProgress(string fileName) => Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", fileName);

        public static string OverwriteVideoQuestion => Translation.Txt(CLASS_NAME, "MsgConfirmOverwriteVideo", "Replace existing observation video with scan video?");

        public static string MoreThanOneScanIsAttachedToInspection => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_MoreThanOneScanAttached", "There is more than one scan attached to inspection, please remove other CleverScan projects");

        public static string ScanAlreadyAttachedToInspection => Translation.Txt("AttachScanService", "AlreadyAttachedPopup_Caption", "Scan is already attached to inspection");

        public static string CreateNewInspection => Translation.Txt(CLASS_NAME, "AlreadyAttachedPopup_CreateNewInspection", "Create new inspection");

        public static string ReplaceScanKeepObservations => Translation.Txt(CLASS_NAME, "AlreadyAttachedPopup_ReplaceScanKeepObs", "Replace existing scan but keep observations/node parts");

        public static string ReplaceScanRemoveObservations => Translation.Txt(CLASS_NAME, "AlreadyAttachedPopup_ReplaceScanRemoveObs", "Replace existing scan and remove existing observations/node parts");

        public static string ZipDoesNotContainCsProject => Translation.Msg(CLASS_NAME, "AttachScan_ZipDoesNotContainCsProject", "Zip does not contain clever scan project\nProject should be located in scans / some_project_name / export.x3d in zip file");

        public static string ExtractingCsProjectFromArchive => Translation.Msg(CLASS_NAME, "AttachScan_ExtractingScanFromArchive", "Extracting CleverScan project from archive");

        public static string EnterStrangGroupTitle => Translation.Txt(CLASS_NAME, "EnterStrangGroupTitle", "Enter strang group");

        public static string EnterStrangGroupMessage => Translation.Txt(CLASS_NAME, "EnterStrangGroupMessage", "Please enter value that will be used for Group field.");

        /// <summary>
        /// StartCleverScanProcess shows this in a warning box when the start fails with error 740
        /// or 1471.
        /// </summary>
        public static string CantStartCSAsAdmin => Translation.Tip(CLASS_NAME, "FailedToStartCSAsAdmin", "CleverScan was marked to be run as Administrator. It's not allowed with current user permissions.");

        public static string OverwriteCoordinatesMessageCaption()
        {
            return Translation.Txt(CLASS_NAME, "OverwriteCoordinatesMessageCaption", "Overwriting node position");
        }

        /// <summary>
        /// Each coordinate is formatted with "0.##", so X=12.5, Y=3.456, Z=0 becomes "x:12.5 y:3.46
        /// Z:0". Both points are formatted this way before the lookup.
        /// </summary>
        public static string OverwriteCoordinatesMessageText(string nodeKey, Point3D oldPoint, Point3D newPoint)
        {
            var oldPointText = $"x:{oldPoint.X:0.##} y:{oldPoint.Y:0.##} Z:{oldPoint.Z:0.##}";
            var newPointText = $"x:{newPoint.X:0.##} y:{newPoint.Y:0.##} Z:{newPoint.Z:0.##}";

            return Translation.Msg(CLASS_NAME, "OverwriteCoordinatesMessageText", "Do you want to overwrite '{0}' node position?\nOld position {1}\nNew position {2}",
                 nodeKey, oldPointText, newPointText);
        }

        public static string UpdateCoordinatesReceived(string coordinates)
        {
            return Translation.Msg(CLASS_NAME, "CleverScanInterface_UpdateCoordinates", "Received and updated coordinates from {0}.", coordinates);
        }

        public static string OverwriteDepthMessageCaption()
        {
            return Translation.Txt(CLASS_NAME, "OverwriteDepthMessageCaption", "Overwriting node depth");
        }

        public static string OverwriteDepthMessageText(string nodeKey, decimal? oldDepth, decimal newDepth)
        {
            // A missing old depth is shown as "-": old null and new 2.50 give "Old depth -" and
            // "New depth 2.5".
            return Translation.Msg(CLASS_NAME, "OverwriteDepthMessageText", "Do you want to overwrite '{0}' node depth?\nOld depth {1}\nNew depth {2}",
                nodeKey, oldDepth?.ToString("0.##") ?? "-", newDepth.ToString("0.##"));
        }

        public static string DepthChangeSummary(decimal? oldDepth, decimal newDepth)
        {
            // Uses the same formatting as the depth question: old 1.234 and new 1.2 give "Depth:
            // 1.23 -> 1.2".
            return Translation.Msg(CLASS_NAME, "DepthChangeSummary", "Depth: {0} -> {1}",
                oldDepth?.ToString("0.##") ?? "-", newDepth.ToString("0.##"));
        }

        public static string PositionChangeSummary(Point3D? oldPosition, Point3D newPosition)
        {
            var newText = $"x:{newPosition.X:0.##} y:{newPosition.Y:0.##} Z:{newPosition.Z:0.##}";
            // Without an old position, a separate key is used that shows only the new position,
            // instead of an arrow from "-".
            if (oldPosition == null)
            {
                return Translation.Msg(CLASS_NAME, "PositionChangeSummaryNew", "Position: {0}", newText);
            }

            // oldPosition is a nullable struct, so its coordinates are read through Value after
            // the null check.
            var oldText = $"x:{oldPosition.Value.X:0.##} y:{oldPosition.Value.Y:0.##} Z:{oldPosition.Value.Z:0.##}";
            return Translation.Msg(CLASS_NAME, "PositionChangeSummary", "Position: {0} -> {1}", oldText, newText);
        }

        public static string OverwriteProtectedNodeMessageCaption()
        {
            return Translation.Txt(CLASS_NAME, "OverwriteProtectedNodeMessageCaption", "Overwriting imported node geometry");
        }

        /// <summary>
        /// Both arguments are inserted as given, and details goes on its own line after the
        /// question.
        /// </summary>
        public static string OverwriteProtectedNodeMessageText(string nodeKey, string details)
        {
            return Translation.Msg(CLASS_NAME, "OverwriteProtectedNodeMessageText",
                "'{0}' is an imported node with protected geometry.\nDo you want to overwrite it with the scanned values?\n{1}",
                nodeKey, details);
        }

        internal static string CleverScanVersionTooOld(Version version)
        {
            // The version fills {0}; this member is internal, unlike the others.
            return Translation.Txt(CLASS_NAME, "StartInterface_CleverScanVersionTooOld", "CleverScan version '{0}' is not longer supported by Valvaria VX. Please Update CleverScan", version);
        }
    }
}
