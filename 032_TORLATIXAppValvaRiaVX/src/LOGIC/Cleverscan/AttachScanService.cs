/*
 * Attaches a CleverScan manhole scan, given either as a folder or as an entry inside a zip, to a
 * node in the current project's user database. AttachScan finds or creates the node and an
 * inspection. AttachScanToObservation then picks or creates the scan observation, copies the scan
 * files, photos and video into the project, and records them as media and documents. After a
 * successful attach, the node's depth and position are updated from the scan, with extra
 * confirmation for protected imported nodes, and the changes are saved. The service remembers
 * dialog answers (group, observation code, replace choice, video overwrite) in fields, which are
 * cleared at each attach while DisplayDialogForAllAttachOperations is true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui;
using TORLATIX.App.ValvaRia.VX.LOGIC.ImportProcess;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.AutoNaming;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.LOGIC.CommonFeatures;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.CodeCat;
using static TORLATIX.ValvaRia.Standards.CatalogHelper;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// An instance keeps remembered user answers between calls, so when
    /// DisplayDialogForAllAttachOperations is false, several attaches on one instance need only a
    /// single round of questions.
    /// </summary>
    internal class AttachScanService
    {
        private readonly ILogger _logger = Logger.Get<AttachScanService>(VXComponent.Manholes);

        /// <summary>
        /// Observation code chosen in FindOrCreateCsObservation; once it is set, later observations
        /// reuse it without asking.
        /// </summary>
        private OpCode _selectedOpCode;
        /// <summary>
        /// Answer of the "scan already attached" dialog; Unknown means the dialog has not been
        /// shown yet, so ShowScanAlreadyAssociatedWithInspectionDialog will show it.
        /// </summary>
        private AttachScanDialogResult _attachScanForExitingNodeDialogResult = AttachScanDialogResult.Unknown;
        /// <summary>
        /// Answer to the video overwrite question in CopyScanVideoFile; null means it has not been
        /// asked yet.
        /// </summary>
        private bool? _overwritteVideo;
        /// <summary>
        /// Group prefix for node keys under YearLetterNumbering, asked for in CreateOrGetNode; an
        /// empty string is a valid answer, while null means not asked yet.
        /// </summary>
        private string _strangGroup = null;
        /// <summary>
        /// When true, AttachScanToObservation clears all four remembered answers at its start, so
        /// each attach asks again; when false, answers carry over to later calls on this instance.
        /// </summary>
        public bool DisplayDialogForAllAttachOperations { get; set; } = true;

        /// <summary>
        /// Builds the scan info from the message's folder: its export.x3d supplies the path, and
        /// the file's last write time supplies the scan date.
        /// </summary>
        public AttachScanResult AttachScan(AttachScanMessage message, bool? alwaysTakeScanCoordinates = null)
        {
            if (WCProject.CurrentProject == null)
                return AttachScanResult.Error;

            FileInfo exportFile = new FileInfo(Path.Combine(message.ScanPath, "export.x3d"));
            CleverScanScanInfo scanInfo = new CleverScanScanInfo()
            {
                ScanDate = exportFile.LastWriteTime,
                ManholeName = message.ScanName,
                ScanPath = exportFile.FullName,
                DepthInMeters = message.DepthInMeters,
            };

            return AttachScan(scanInfo, alwaysTakeScanCoordinates);
        }

        /// <summary>
        /// Runs the whole attach inside one ExecuteAction, so the dbContext changes are saved by
        /// SaveAndSendMessages only when the attach succeeded; a cancel or an error returns without
        /// saving here. A null overwritteScanCoordinates leaves the position decision to dialogs,
        /// while true or false is a remembered answer.
        /// </summary>
        public AttachScanResult AttachScan(CleverScanScanInfo scanInfo, bool? overwritteScanCoordinates = null)
        {
            if (WCProject.CurrentProject == null)
                return AttachScanResult.Error;


            AttachScanResult attachResult = new AttachScanResult(AttachScanResultType.Error);

            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                // Null here means the group dialog was cancelled, which ends the attach as
                // Cancelled.
                NODE node = CreateOrGetNode(dbContext, scanInfo.ManholeName, out bool wasNodeAdded);
                if (node == null)
                {
                    attachResult = AttachScanResult.Cancelled;
                    return;
                }

                // An inspection selected in the project view is used if it belongs to this node
                // and is not a control inspection; otherwise the newest usable inspection is
                // reused, or a new one is created.
                NODINSP selectedInspectionForNode = GetSelectedInspectionForNode(dbContext, node.OBJ_PK);

                NODINSP inspection = selectedInspectionForNode ?? CreateOrGetFirstInspection(node);

                // scan can be associated with either physical observation or non buching (dummy) observation
                // for now let's ignore dummy observation and pick observation with already attached scan or first new type one.
                attachResult = AttachScanToObservation(inspection, null, scanInfo);
                // Taken from the entity state rather than the out value; a node created in this
                // call is still Added because nothing has been saved yet.
                attachResult.WasNodeAdded = node.EntityState == System.Data.Entity.EntityState.Added;
                if (attachResult.IsSuccess())
                {
                    // The snapshot is taken before geometry and depth change, so
                    // AddEntryIfProtectedChange can compare against the previous values.
                    var protectedAuditSnapshot = ProtectedNodeAudit.Capture(node);
                    ApplyScanGeometryAndDepth(
                        attachResult.Context,
                        scanInfo,
                        node,
                        overwritteScanCoordinates);
                    ProtectedNodeAudit.AddEntryIfProtectedChange(
                            dbContext,
                            node,
                            protectedAuditSnapshot,
                            "CleverScanConfirmed");
                    dbContext.SaveAndSendMessages();
                }
            });

            return attachResult;
        }

        /// <summary>
        /// Refreshes the node's depth (<see cref="NODE.OBJ_DepthToInvert"/>) and/or its WKT
        /// geometry (<see cref="NODE.OBJ_Shape_WKT"/>) from a CleverScan scan result.
        /// An unprotected node is updated the regular way. A protected node requires explicit
        /// confirmation: a single dialog naming the differences, or, when
        /// <paramref name="overwriteScanCoordinates"/> holds a remembered answer for the position,
        /// a separate depth confirmation. Declining skips only the affected part; the scan is
        /// still attached.
        /// </summary>
        private void ApplyScanGeometryAndDepth(
            CleverScanContext context, CleverScanScanInfo scanInfo, NODE node, bool? overwriteScanCoordinates)
        {
            // For an unprotected node, depth and position go through UpdateNodeDepth and
            // UpdateCoordinatesMessage, and each of these may show its own confirmation dialog.
            if (!IsProtectedNode(node))
            {
                if (scanInfo.DepthInMeters.HasValue)
                    UpdateNodeDepth(context, scanInfo.DepthInMeters.Value);
                UpdateCoordinatesMessage(scanInfo, node, overwriteScanCoordinates);
                return;
            }

            // Protected node: figure out what would actually change, then ask about what would.
            decimal newDepth = 0;
            decimal? oldDepth = null;
            bool depthChangeCandidate = scanInfo.DepthInMeters.HasValue
                && TryComputeNewDepth(context, scanInfo.DepthInMeters.Value, out newDepth, out oldDepth);

            // The scan position is rounded before the comparison, so with three decimal places a
            // scan X of 1234.56789 is compared and stored as 1234.568.
            Point3D? scanPosition = TryParseLocation(scanInfo, out var parsed) ? RoundPosition(parsed) : (Point3D?)null;
            Point3D? oldPosition = null;
            bool hasPositionChange = scanPosition.HasValue && TryComputeNewPosition(scanPosition.Value, node, out oldPosition);

            // Nothing would change, so no dialog is shown and the node is left as it is.
            if (!depthChangeCandidate && !hasPositionChange)
                return;

            bool overwritePosition;
            bool overwriteDepth;
            // With a remembered answer, the position follows that answer without a dialog, while
            // the depth is still confirmed through its own dialog.
            if (overwriteScanCoordinates.HasValue)
            {
                overwritePosition = hasPositionChange && overwriteScanCoordinates.Value;
                overwriteDepth = depthChangeCandidate && ConfirmProtectedDepthOverwrite(node, oldDepth, newDepth);
            }
            else
            {
                // Without a remembered answer, one dialog lists the position and depth
                // differences; Yes applies both and No applies neither.
                string changeSummary = BuildProtectedNodeChangeSummary(
                    hasPositionChange, oldPosition, scanPosition, depthChangeCandidate, oldDepth, newDepth);

                MainForm mainForm = Super.TheMainForm;
                mainForm.Activate();
                bool confirmed = VXMessageBox.Show(
                    mainForm,
                    CsTranslations.OverwriteProtectedNodeMessageText(node.OBJ_Key, changeSummary),
                    CsTranslations.OverwriteProtectedNodeMessageCaption(),
                    MessageBoxButtons.YesNo) == DialogResult.Yes;

                overwritePosition = hasPositionChange && confirmed;
                overwriteDepth = depthChangeCandidate && confirmed;
            }

            if (!overwritePosition && !overwriteDepth)
            {
                _logger.Info(
                    "CleverScan overwrite of protected node '{0}' declined; geometry/depth left unchanged, scan still attached.",
                    node.OBJ_Key);
                return;
            }

            _logger.Info(
                "CleverScan overwrite of protected node '{0}' confirmed (position: {1}, depth: {2}, source: {3}).",
                node.OBJ_Key,
                overwritePosition,
                overwriteDepth,
                "CleverScanConfirmed");

            // scanPosition has a value here because overwritePosition requires hasPositionChange,
            // which in turn requires scanPosition.HasValue.
            if (overwritePosition)
                ApplyPosition(node, scanPosition.Value);

            if (overwriteDepth)
                node.OBJ_DepthToInvert = newDepth;
        }

        /// <summary>
        /// Asks the user to confirm overwriting the depth of a protected node.
        /// </summary>
        private bool ConfirmProtectedDepthOverwrite(NODE node, decimal? oldDepth, decimal newDepth)
        {
            MainForm mainForm = Super.TheMainForm;
            mainForm.Activate();
            // Any result other than No counts as consent.
            bool confirmed = VXMessageBox.Show(
                mainForm,
                CsTranslations.OverwriteDepthMessageText(node.OBJ_Key, oldDepth, newDepth),
                CsTranslations.OverwriteDepthMessageCaption(),
                MessageBoxButtons.YesNo) != DialogResult.No;

            if (!confirmed)
                _logger.Info("CleverScan depth overwrite of protected node '{0}' declined by user.", node.OBJ_Key);

            return confirmed;
        }

        /// <summary>
        /// Builds the difference summary for the protected CleverScan overwrite dialog:
        /// one line per changed aspect (position and/or depth).
        /// </summary>
        private static string BuildProtectedNodeChangeSummary(
            bool hasPositionChange, Point3D? oldPosition, Point3D? newPosition, bool hasDepthChange, decimal? oldDepth, decimal? newDepth)
        {
            // Lines are joined with "\n"; when both changed, the position line comes first and the
            // depth line second.
            List<string> lines = new List<string>();
            if (hasPositionChange)
                lines.Add(CsTranslations.PositionChangeSummary(oldPosition, newPosition.Value));
            if (hasDepthChange)
                lines.Add(CsTranslations.DepthChangeSummary(oldDepth, newDepth.Value));

            return string.Join("\n", lines);
        }

        /// <summary>
        /// The protected-import rule, see <see cref="ImportedNodeProtection"/>.
        /// </summary>
        private static bool IsProtectedNode(NODE node)
        {
            // When the protect-imported-geometry setting is off, or there are no UI settings, no
            // node counts as protected.
            var settings = UISettings.Current;
            if (!(settings?.GeneralSettings_ProtectImportedNodeGeometry ?? false))
                return false;

            var db = WCProject.CurrentProject.UserDatabase.Entity;
            // Whether the node has a stored import baseline is handed to the protection rule
            // together with the node.
            return ImportedNodeProtection.IsProtectedImportedNode(node, ImportedGeometryMetadataStore.HasBaseline(db, node.OBJ_PK));
        }

        /// <summary>
        /// Rounds to the configured measurement precision (GeneralSettings_RoundMeasurementValues)
        /// so position differences compare like-for-like at that precision.
        /// </summary>
        private static Point3D RoundPosition(Point3D position)
        {
            // Uses 3 as the default number of decimals, the same default TryComputeNewDepth uses
            // for depth.
            int decimalPlaces = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3);
            return new Point3D(
                Math.Round(position.X, decimalPlaces),
                Math.Round(position.Y, decimalPlaces),
                Math.Round(position.Z, decimalPlaces));
        }

        /// <summary>
        /// Checks whether setting the given position would be a real change. Returns false when the
        /// node's current point position lies within 0.01 of it; outputs the node's current
        /// position, if it has one.
        /// </summary>
        private static bool TryComputeNewPosition(Point3D position, NODE node, out Point3D? oldPosition)
        {
            oldPosition = null;

            // A node with no WKT, with non-point geometry or with an empty point list counts as
            // changed and oldPosition stays null, which lets UpdateCoordinatesMessage apply the
            // position without asking.
            if (!string.IsNullOrWhiteSpace(node.OBJ_Shape_WKT))
            {
                ShapeWKT shape = ShapeWKT.Parse(node.OBJ_Shape_WKT);
                if (shape?.WKTType == WKTType.Point && shape.Points?.Count() > 0)
                {
                    oldPosition = shape.Points.First();
                    // The distance is the length of the difference vector: old (10, 20, 5) and new
                    // (10.005, 20, 5) differ by 0.005 and count as unchanged.
                    if ((oldPosition.Value - position).Length < 0.01)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Pure assignment of an already-rounded position (see <see cref="TryComputeNewPosition"/>);
        /// no protection gating, no user interaction - callers decide when to apply.
        /// </summary>
        private static void ApplyPosition(NODE node, Point3D position)
        {
            // Writes the single point as Position-type WKT with the Flexo measurement type,
            // replacing the node's previous shape.
            node.OBJ_Shape_WKT = ShapeWKT.ToWKTString(new List<Point3D> { position }, WKTType.Position, MeasurementType.Flexo);
        }

        /// <summary>
        /// (Re)computes the node position from CleverScan's location.txt. An existing, different
        /// position is only overwritten after confirmation, or as decided by
        /// <paramref name="overwritteScanCoordinates"/> when it holds a remembered answer.
        /// Returns whether the position was changed.
        /// </summary>
        internal bool UpdateCoordinatesMessage(CleverScanScanInfo scanInfo, NODE node, bool? overwritteScanCoordinates)
        {
            // Without a readable location text, or with all coordinates zero, the node is left
            // unchanged and false is returned.
            if (!TryParseLocation(scanInfo, out Point3D result))
                return false;

            return UpdateCoordinatesMessage(result, node, overwritteScanCoordinates);
        }

        private static bool TryParseLocation(CleverScanScanInfo scanInfo, out Point3D position)
        {
            position = default;
            // GetLocationString returns null when no file or zip entry exists; the
            // null-conditional Trim keeps that null for the check below.
            string locationString = GetLocationString(scanInfo)?.Trim();
            if (string.IsNullOrWhiteSpace(locationString))
                return false;

            string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            double x = 0, y = 0, z = 0;
            // Tokens are split on spaces and colons and read as label-value pairs: "X: 1000.25 Y:
            // 2000.5 Z: 310.1" gives X=1000.25, Y=2000.5, Z=310.1, and labels other than X, Y or Z
            // are skipped.
            string[] parts = locationString.Trim().Split(new char[] { ' ', ':' })
                                                  .Select(t => t.Trim())
                                                  .Where(t => !string.IsNullOrEmpty(t))
                                                  .ToArray();

            // The bound Length - 1 leaves a trailing label that has no value unread.
            for (int i = 0; i < parts.Length - 1; i = i + 2)
            {
                string desc = parts[i].ToUpper();
                string valueString = parts[i + 1];
                // Both dot and comma are mapped to the current culture's decimal separator, so
                // "310,1" and "310.1" parse alike under any culture.
                valueString = valueString.Replace(".", decimalSeparator).Replace(",", decimalSeparator);

                // double.TryParse sets its output to 0 when parsing fails, so an unreadable value
                // counts as zero; a missing label keeps its initial 0.
                if (desc == "X")
                    double.TryParse(valueString, out x);
                else if (desc == "Y")
                    double.TryParse(valueString, out y);
                else if (desc == "Z")
                    double.TryParse(valueString, out z);
            }

            // A result of all zeros is treated as no location at all.
            if (x == 0 && y == 0 && z == 0)
                return false;

            position = new Point3D(x, y, z);
            return true;
        }

        internal static bool UpdateCoordinatesMessage(Point3D position, NODE node, bool? overwritteScanCoordinates = null)
        {
            // Rounding happens here as well, so callers may pass a raw position.
            position = RoundPosition(position);
            if (!TryComputeNewPosition(position, node, out Point3D? oldPosition))
                return false;

            // Only an existing point position is guarded: a remembered false keeps it, null asks
            // the user and true overwrites without asking. A node with no point position takes the
            // scan position directly.
            if (oldPosition != null)
            {
                if (overwritteScanCoordinates == false)
                    return false;
                if (overwritteScanCoordinates == null)
                {
                    MainForm mainForm = Super.TheMainForm;
                    mainForm.Activate();
                    DialogResult result = VXMessageBox.Show(mainForm, CsTranslations.OverwriteCoordinatesMessageText(node.OBJ_Key, oldPosition.Value, position), CsTranslations.OverwriteCoordinatesMessageCaption(), MessageBoxButtons.YesNo);
                    // Only an explicit No keeps the old position.
                    if (result == DialogResult.No)
                        return false;
                }
            }

            ApplyPosition(node, position);
            return true;
        }

        private static string GetLocationString(CleverScanScanInfo scanInfo)
        {
            string locationString = null;
            // For a folder scan, location.txt sits beside the x3d file; for a zip, the entry
            // named location.txt in the scan's own folder of the archive is used.
            if (!scanInfo.IsZipFile)
            {
                FileInfo fileInfo = new FileInfo(scanInfo.ScanPath);
                // Assumes ScanPath names the x3d file, so its directory is the scan folder.
                string locationFile = Path.Combine(fileInfo.Directory.FullName, "location.txt");
                if (!File.Exists(locationFile))
                    return null;

                locationString = File.ReadAllText(locationFile);
            }
            else
            {
                using (ZipArchive archive = ZipFile.Open(scanInfo.ZipFilePath, ZipArchiveMode.Read))
                {
                    // Zip entry names use '/', so the prefix is everything up to the last slash:
                    // "proj/MH1/export.x3d" gives "proj/MH1/". A path without a slash gives an
                    // empty prefix and a location.txt at the archive root.
                    string scanFolderPrefix = scanInfo.ScanPath.Substring(0, scanInfo.ScanPath.LastIndexOf('/') + 1);
                    var locationEntry = archive.Entries.FirstOrDefault(x => x.FullName == scanFolderPrefix + "location.txt");
                    if (locationEntry == null)
                        return null;

                    using (var reader = new StreamReader(locationEntry.Open()))
                    {
                        locationString = reader.ReadToEnd();
                    }
                }
            }

            return locationString;
        }

        /// <summary>
        /// This method is done in reverse order to CreateCleverScanFromNode / ConvertCleverscanToNode
        /// - CreateCleverScanFromNode - node is provided and we fill in the rest (ids, OBS_CSC_Analyse, NODOBSMM)
        /// - ConvertCleverscanToNode - we have an x3d and we are checking if exists relevant node or observation and in turn fill missing properties
        /// - and here we we have obs_pk and we try to fill node
        /// </summary>
        public AttachScanResult AttachScanToObservation(NODINSP inspection, NODOBS selectedObservation, CleverScanScanInfo scanInfo)
        {
            bool replaceScan = false;
            bool inspectionWasAdded = false;
            if (DisplayDialogForAllAttachOperations)
            {
                _attachScanForExitingNodeDialogResult = AttachScanDialogResult.Unknown;
                _selectedOpCode = null;
                _overwritteVideo = null;
                _strangGroup = null;
            }

            _logger.Info("AttachScanToObservation");

            // Folder scans must point at a CleverScan file; zip scans are not checked here.
            if (!scanInfo.IsZipFile && !CleverScanHelpers.IsCleverScanFile(scanInfo.ScanPath))
                throw new Exception("Expected scan path");

            // Only the first non-deleted CleverScan observation is considered, and its first live
            // CSC media decides whether a scan is already attached.
            NODOBS observation = inspection.NODOBS.FirstOrDefault(o => !o.OBS_Deleted.HasValue && o.V_OBS_CleverScan);

            NODOBSMM existingScanMedia = observation?.NODOBSMM?.FirstOrDefault(m => m.OMM_Type == "CSC" && !m.OMM_Deleted.HasValue);

            if (existingScanMedia != null)
            {
                _logger.Info("Scan is already associated with inspection, ask user");
                // The answer may come from an earlier call on this instance rather than from a new
                // dialog.
                var userDecision = ShowScanAlreadyAssociatedWithInspectionDialog();
                _logger.Info("User choice: {0}", userDecision);
                switch (userDecision)
                {
                    case AttachScanDialogResult.CreateNewInspection:
                        // The new inspection belongs to the same node; clearing both observations
                        // makes FindOrCreateCsObservation create the scan observation on it below.
                        inspection = CreateNewInspection(inspection.NODE);
                        inspectionWasAdded = true;
                        observation = null;
                        selectedObservation = null;
                        break;
                    case AttachScanDialogResult.ReplaceExistingKeepObservations:
                        replaceScan = true;
                        break;
                    // Keeps the scan observation itself but soft-deletes the inspection's other
                    // observations and every part of the node.
                    case AttachScanDialogResult.ReplaceExistingRemoveObservations:
                        RemoveObservationsNodeParts(inspection, observation);
                        replaceScan = true;
                        break;
                    case AttachScanDialogResult.Cancelled:
                        return AttachScanResult.Cancelled;

                    default:
                        return AttachScanResult.Error;
                }
            }

            // Order of preference: the existing scan observation, then the caller's observation,
            // then one found or created by op code.
            observation = observation ?? selectedObservation ?? FindOrCreateCsObservation(inspection);
            if (observation == null) // can happen if user cancel dialog
                return AttachScanResult.Cancelled;
            // An empty folder name makes the copy helpers create a fresh key-plus-GUID folder, so
            // a replaced scan goes into a new folder instead of over the old one.
            AttachScanResult result = AttachScanToObservation(observation, String.Empty, scanInfo);
            // Both the start date and the start time take the scan date.
            inspection.INS_StartDate =
                inspection.INS_StartTime = scanInfo.ScanDate;
            result.WasScanReplaced = replaceScan;
            result.WasInspectionAdded = inspectionWasAdded;
            return result;
        }

        private void RemoveObservationsNodeParts(NODINSP inspection, NODOBS observation)
        {
            // Deletion only sets a timestamp in OBS_Deleted or NOP_Deleted; the records stay in
            // their collections.
            foreach (var obs in inspection.Observations.Where(o => o != observation))
                obs.OBS_Deleted = DateTime.Now;
            foreach (var part in inspection.NODE.NODPART)
                part.NOP_Deleted = DateTime.Now;
        }

        /// <summary>
        /// For scanPath can be either zip file or existing folder
        /// </summary>
        public AttachScanResult AttachScanToObservation(NODOBS observation, string scanFolderName, CleverScanScanInfo scanInfo)
        {
            // The scan is copied first because the media record, the photo documents and the
            // context all use the copied folder; this method itself never returns an error result.
            NODINSP inspection = observation.NODINSP;
            NODE node = inspection.NODE;

            string scanFolderFullPath = scanInfo.IsZipFile
                                      ? CopyScanFilesFromZipToVxProject(node.OBJ_Key, scanFolderName, scanInfo)
                                      : CopyScanFilesToVxProject(node.OBJ_Key, scanFolderName, scanInfo.ScanPath);
            // The video is looked for only among the top-level mp4 files of the copied folder.
            CopyScanVideoFile(node, observation, scanFolderFullPath);

            string observationFilePath = Path.Combine(scanFolderFullPath, "export.x3d");
            // The media record points at export.x3d inside the copied folder, not at the original
            // scan path.
            AddOrUpdateObservationMedia(observation, observationFilePath);

            string obsFolderName = Path.GetFileName(scanFolderFullPath);
            // Only the folder name is passed, because the documents store paths relative to the
            // project's CleverScan module folder.
            AttachDocumentsAsNodeInspectionDocuments(inspection, obsFolderName);

            // Listeners receive both the copied x3d path and the original scan path.
            Messaging.SpreadMessage((object)this, TORLATIX.Core.Messages.InspectionX3dFileProcessed, observationFilePath, scanInfo.ScanPath);

            var context = CleverScanContext.FromObservation(observation, obsFolderName);

            return new AttachScanResult(AttachScanResultType.Success, scanFolderFullPath, context);
        }

        public void UpdateNodeDepth(CleverScanContext context, decimal depthInMeters)
        {
            NODE node = context.Node;
            // Not updating means exactly one CleverScan observation exists for the node and the
            // new depth is not greater than the current one.
            if (!TryComputeNewDepth(context, depthInMeters, out decimal newDepth, out decimal? oldDepth))
            {
                _logger.Info("Current height of node '{0}' ('{1}') is not lower than '{2}', skip updating it", node.OBJ_Key, oldDepth, depthInMeters);
                return;
            }

            // A protected node needs its own confirmation before the depth is written.
            if (IsProtectedNode(node))
            {
                if (!ConfirmProtectedDepthOverwrite(node, oldDepth, newDepth))
                    return;
                _logger.Info(
                    "CleverScan depth overwrite of protected node '{0}' confirmed by user (source: {1}).",
                    node.OBJ_Key,
                    "CleverScanConfirmed");
            }

            _logger.Info("Updating height of node '{0}' from '{1}' to '{2}'", node.OBJ_Key, oldDepth, newDepth);
            node.OBJ_DepthToInvert = newDepth;
        }

        private static bool TryComputeNewDepth(CleverScanContext context, decimal depthInMeters, out decimal newDepth, out decimal? oldDepth)
        {
            NODE node = context.Node;
            oldDepth = node.OBJ_DepthToInvert;

            // The scan depth is converted to the node's depth unit and rounded to the configured
            // decimals; with metres and 3 decimals, 2.34567 m becomes 2.346.
            decimal depthInTargetUnits = UnitConverter.Convert(depthInMeters, LengthUnit.Metre, context.NodeDepthUnit);
            int roundToDecimals = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3);
            newDepth = Math.Round(depthInTargetUnits, roundToDecimals);
            // True when the node's inspections do not have exactly one CleverScan observation in
            // the NODOBS set, when the new depth is greater, or when no depth is set yet. With one
            // scan observation, an old depth of 2.500 and a new one of 2.346 give false, so a
            // smaller scan depth does not replace it.
            return node.NODINSP.Join(WCProject.CurrentProject.UserDatabase.Entity.NODOBS,
                                  ins => ins.INS_PK,
                                  obs => obs.OBS_Inspection_FK,
                                  (insp, obs) => new { insp, obs })
                            .Where(obsAndInsp => obsAndInsp.obs.V_OBS_CleverScan)
                            .Count() != 1
               || newDepth > oldDepth || oldDepth == null;
        }

        /// <summary>
        /// Returns updated or new NODE. Returns null if user cancel dialog asking for category
        /// </summary>
        /// <returns></returns>
        private NODE CreateOrGetNode(WCUSEREntities dbContext, string objKey, out bool wasNodeAdded)
        {
            // Under YearLetterNumbering the stored key is group + "__" + scan name, so group "A"
            // and scan "MH1" give "A__MH1"; other formats use the scan name itself.
            string nodeObjKey = objKey;
            if (WCProject.CurrentProject.AutonamingAutoNameFormat == AutoNameFormat.YearLetterNumbering)
            {
                // The group is asked for only while _strangGroup is null; a cancelled dialog
                // returns null, and the caller treats that as cancelling the attach.
                if (_strangGroup == null)
                {
                    _strangGroup = AskForGroup(dbContext);
                    if (_strangGroup == null)
                    {
                        wasNodeAdded = false;
                        return null;
                    }
                }

                nodeObjKey = _strangGroup + "__" + objKey;
            }

            // Only non-deleted nodes match, so a deleted node with the same key leads to a new
            // node.
            NODE foundNode = dbContext.NODE.FirstOrDefault(n => n.OBJ_Key == nodeObjKey && n.OBJ_Deleted == null);
            if (foundNode != null)
            {
                _logger.Info("Found node with OBJ_Key = {0}", objKey);
                wasNodeAdded = false;
                return foundNode;
            }
            else
            {
                _logger.Info("Node with OBJ_Key = {0}, does not exist, creating new", objKey);
                var newNode = WCProject.CurrentProject.ObjectCreator.NewNode("NOD", true, false, "TVI");
                newNode.OBJ_Key = nodeObjKey;
                if (WCProject.CurrentProject.AutonamingAutoNameFormat == AutoNameFormat.YearLetterNumbering)
                {
                    // Under YearLetterNumbering the new node also keeps the group, and the bare
                    // scan name as its asset number.
                    newNode.OBJ_Group = _strangGroup;
                    newNode.OBJ_AssetNumber = objKey;
                }

                // Max gives null on an empty NODE set or one with no sort order, so numbering then
                // starts at 1.
                newNode.OBJ_SortOrder = (dbContext.NODE.Max(n => n.OBJ_SortOrder) ?? 0) + 1;
                dbContext.NODE.AddObject(newNode);
                wasNodeAdded = true;
                return newNode;
            }
        }

        private string AskForGroup(WCUSEREntities dbContext)
        {
            var texts = new List<ListBoxItem>();

            // Offers every distinct non-null group already used by nodes, sorted; when there is
            // none, a single empty entry is offered instead.
            var existingGroups = dbContext.NODE
                .Where(x => x.OBJ_Group != null)
                .Select(x => x.OBJ_Group)
                .Distinct()
                .OrderBy(x => x)
                .ToList();

            if (existingGroups.Count > 0)
                texts.AddRange(existingGroups.Select(group => new ListBoxItem(null, group)));
            else if (texts.Count == 0 || texts[0].Text != string.Empty)
                texts.Insert(0, new ListBoxItem(null, string.Empty));

            using (QuestionDialog questionDialog = new QuestionDialog(CsTranslations.EnterStrangGroupMessage, CsTranslations.EnterStrangGroupTitle, true, texts))
            {
                Super.TheMainForm.Activate();
                questionDialog.ShowDialog(Super.TheMainForm);
                // Cancel returns null; otherwise the chosen text, or an empty string when nothing
                // is chosen, is stored in _strangGroup and returned.
                return questionDialog.DialogResult == DialogResult.Cancel ? null : _strangGroup = questionDialog.SelectedText ?? string.Empty;
            }
        }

        /// <summary>
        /// Order of accessing that method should be:
        /// - CreateCleverScanFromNode
        /// - ConvertCleverscanToNode
        /// - AttachScanToObservation(NODE node, string scanFolderName, CleverScanScanInfo scanInfo)
        /// </summary>
        private NODINSP CreateOrGetFirstInspection(NODE node)
        {
            // Picks the non-deleted inspection whose INS_Control is 0 or unset and whose start
            // date is the latest, so the newest usable inspection is returned.
            NODINSP firstInspection = node.NODINSP
                .OrderByDescending(insp => insp.INS_StartDate)
                .FirstOrDefault(insp => !insp.INS_Deleted.HasValue && insp.INS_Control.GetValueOrDefault() == 0); // if inspection exist

            if (firstInspection != null)
            {
                _logger.Info("Node {0} already had inspection attached, using it", node.OBJ_Key);
                return firstInspection;
            }

            _logger.Info("Creating new inspection for node {0}", node.OBJ_Key);
            return CreateNewInspection(node);
        }

        private NODINSP CreateNewInspection(NODE node)
        {
            // create ned INSP
            NODINSP inspection = WCProject.CurrentProject.ObjectCreator.New<NODINSP>(true);
            // New inspections use type "TVI" together with the project's default catalog, current
            // template and default "TVI" job; adding the inspection to node.NODINSP links it to
            // the node.
            inspection.INS_Type = "TVI";
            inspection.INS_Node_FK = node.OBJ_PK;
            inspection.INS_Catalog_REF = WCProject.CurrentProject.DefaultCatalogNode.Id;
            inspection.INS_Template_REF = WCProject.CurrentProject.CurrentTemplateNode.Id;
            inspection.INS_Purpose = string.Empty;
            inspection.INS_Job_FK = WCProject.CurrentProject.GetDefaultJob("TVI").JOB_PK;

            node.NODINSP.Add(inspection);
            return inspection;
        }

        private NODOBS FindOrCreateCsObservation(NODINSP insp)
        {
            // The catalog's codes flagged CsMapping are the candidates, and they are looked up
            // only while no code is remembered.
            if (_selectedOpCode == null)
            {
                var opCodes = CatalogHelper.GetCatalogHelper(insp.INS_Catalog_REF.Value)
                    .OpCodes.Where(c => c.CodeTypeFlag.HasFlag(CodeTypeFlag.CsMapping))
                    .ToList();

                if (opCodes.Count > 1)//the mapping to CS is ambigous we should be able to take user input!
                {
                    var dialog = new AttachScanObservationCodeDialog(opCodes.ToList());
                    Super.TheMainForm.Activate();
                    dialog.ShowDialog(Super.TheMainForm);

                    // Closing the code dialog without a choice, or choosing a code not in the
                    // list, returns null, which AttachScanToObservation reports as Cancelled.
                    if (dialog.SelectedCode == null)
                        return null;
                    _selectedOpCode = opCodes.FirstOrDefault(c => c.Code == dialog.SelectedCode);
                    if (_selectedOpCode == null)
                        return null;
                }
                else if (opCodes.Count == 1)
                    _selectedOpCode = opCodes.FirstOrDefault();
            }

            NODOBS observation = null;
            // An existing non-deleted observation with the chosen code is reused instead of
            // creating a second one.
            if (_selectedOpCode != null)
                observation = insp.NODOBS.FirstOrDefault(x => !x.OBS_Deleted.HasValue && x.OBS_OpCode == _selectedOpCode.Code);

            if (observation == null)
            {
                observation = WCProject.CurrentProject.ObjectCreator.New<NODOBS>(true);
                // New observations start at sort order 1 with an empty op code until it is filled
                // below.
                observation.OBS_SortOrder = 1;
                observation.OBS_Inspection_FK = insp.INS_PK;
                observation.OBS_OpCode = "";
                insp.NODOBS.Add(observation);
                _logger.Info("Observation with V_OBS_CleverScan didn't exist, created one");
            }

            // With a code, the observation takes its code, text and flags plus the memo
            // "CleverScan"; when the catalog maps no code, it becomes a dummy observation.
            if (_selectedOpCode != null)
            {
                observation.OBS_Memo = "CleverScan";
                observation.OBS_OpCode = _selectedOpCode.Code;
                observation.OBS_Observation = _selectedOpCode.Text;
                observation.OBS_CodeTypeFlags = (long)_selectedOpCode.CodeTypeFlag;
            }
            else
                observation.V_IsDummyObservation = true;

            return observation;
        }

        // create or update NODOBSMM entry for X3D and add new observation
        private NODOBSMM AddOrUpdateObservationMedia(NODOBS observation, string scanFilePath)
        {
            if (!CleverScanHelpers.IsCleverScanFile(scanFilePath))
                throw new ArgumentException("x3d file path expected");

            string filename = Path.GetFileName(scanFilePath);
            // Only the containing folder's name is stored: a path ending in
            // "MH1_<guid>\export.x3d" gives file name "export.x3d", path "MH1_<guid>" and type
            // "X3D".
            string cleanFilePath = Directory.GetParent(scanFilePath).Name;
            string fileType = Path.GetExtension(scanFilePath).ToUpper().TrimStart('.');

            // At most one live CSC media stays on each observation: the first is reused and any
            // further ones are soft-deleted.
            var csMediaItems = observation.NODOBSMM.Where(m => m.OMM_Type == "CSC" && !m.OMM_Deleted.HasValue).ToList();
            var csMediaItem = csMediaItems.FirstOrDefault();
            foreach (var deletedItem in csMediaItems.Skip(1))
                deletedItem.OMM_Deleted = DateTime.Now;

            if (csMediaItem == null)
            {
                csMediaItem = WCProject.CurrentProject.ObjectCreator.New<NODOBSMM>(true);
                csMediaItem.OMM_Type = "CSC";
                // New media takes the highest existing sort order, or 1 when there is none, since
                // Max over the nullable sort orders yields null for an empty list.
                csMediaItem.OMM_SortOrder = observation.NODOBSMM.Max(media => media.OMM_SortOrder) ?? 1;
                // The timestamp digits are turned into a decimal with the last seven digits as the
                // fraction. The format uses "HH", a 24-hour clock.
                csMediaItem.OMM_SysData = Decimal.Parse(DateTime.Now.ToString("yyyyMMddHHmmssfffffff")) / 10000000;
                csMediaItem.NODOBS = observation;
                observation.NODOBSMM.Add(csMediaItem);
                _logger.Info("Added new NODOBSMM");
            }
            else
                _logger.Info("Updated existing NODOBSMM");

            csMediaItem.OMM_FileType = fileType;
            csMediaItem.OMM_FileName = filename;
            csMediaItem.OMM_FilePath = cleanFilePath;
            csMediaItem.OMM_CreationDate = DateTime.Now;

            // This flag is what AttachScanToObservation looks for to find the scan observation on
            // a later attach.
            observation.V_OBS_CleverScan = true;

            return csMediaItem;
        }

        /// <summary>
        /// Currently we do not show it in UI, but to not loose anything, we attach the scan's external photos as NODINSP documents
        /// </summary>
        private void AttachDocumentsAsNodeInspectionDocuments(NODINSP inspection, string scanFolderName)
        {
            // Paths stay relative to the module's CleverScan folder, as folder\ExternalPhotos\file
            // name. Only files lying directly in ExternalPhotos are attached, each with type
            // DOC_PIC_CS.
            var externalPhotosFolder = Path.Combine(scanFolderName, "ExternalPhotos");
            var photosDirectoryWithAbsolutePath = new DirectoryInfo(Path.Combine(WCProject.CurrentProject.Directory.ModuleCleverScanPath, externalPhotosFolder));
            if (!photosDirectoryWithAbsolutePath.Exists)
                return;

            foreach (var fileWithAbsolutePath in photosDirectoryWithAbsolutePath.GetFiles())
            {
                string relativeFilePath = Path.Combine(externalPhotosFolder, fileWithAbsolutePath.Name);
                AddInspectionDocumentIfNotExists(relativeFilePath, inspection.INS_PK, "DOC_PIC_CS");
            }
        }

        private void CopyScanVideoFile(NODE node, NODOBS observation, string scanPath)
        {
            // Only the top level of the folder is searched; a path matching "video.mp4" through
            // ContainsCaseLess is preferred, otherwise the first mp4 found is used.
            string[] videoFiles = Directory.GetFiles(scanPath, "*.mp4");
            string sourceVideoPath = videoFiles.FirstOrDefault(filename => filename.ContainsCaseLess("video.mp4")) 
                                      ?? videoFiles.FirstOrDefault();
            if (string.IsNullOrEmpty(sourceVideoPath))
            {
                _logger.Info("Scan video file not found in '{0}'", scanPath);
                return;
            }

            // Without live clip media the video is copied without asking; with it, the overwrite
            // question is asked once and the answer is remembered in _overwritteVideo.
            var anyVideoDataMedia = observation.NODOBSMM.FirstOrDefault(m => m.OMM_Type == "CLI" && !m.OMM_Deleted.HasValue);
            if (anyVideoDataMedia != null)
            {
                if (_overwritteVideo == null)
                {
                    if (VXMessageBox.Show(CsTranslations.OverwriteVideoQuestion, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        _overwritteVideo = false;
                        return;
                    }

                    _overwritteVideo = true;
                }
                else if (_overwritteVideo == false)
                    return;
            }

            string copiedVideoFilePath = CopyExternalVideoFile(node, sourceVideoPath);
            SaveNewVideo(observation, copiedVideoFilePath);
        }

        private string CopyExternalVideoFile(NODE node, string sourceVideoPath)
        {
            // A null key becomes empty, so the destination name starts with "_" followed by the
            // GUID.
            var objKey = node.OBJ_Key ?? string.Empty;
            string destinationFile = CreatePathForNewVideo(objKey, Path.GetExtension(sourceVideoPath));
            var progressNotification = new ProgressNotification(0, 100);
            var progressFile = new FileHandler(sourceVideoPath);
            _logger.Info("Copying scan video to '{0}'", destinationFile);
            // The copy overwrites any existing file at the destination.
            progressFile.CopyTo(destinationFile, true);

            AttachScanHelpers.CopyRelatedTxtFileIfExists(sourceVideoPath, destinationFile);

            // The message carries the destination path and the file handler used for the copy.
            Messaging.SpreadMessage(this, TORLATIX.Core.Messages.VideoFileCopyingStart, destinationFile, progressFile);

            return destinationFile;
        }

        private string CreatePathForNewVideo(string objectKey, string extension)
        {
            // Videos go to the project's Video\Nod folder as key, underscore, new GUID and
            // lowercased extension; a key with only allowed characters such as "MH1" and ".MP4"
            // give "MH1_<guid>.mp4".
            string to = Path.Combine(WCProject.CurrentProject.ProjectPath, "Video", "Nod");
            string str = $"{Super.StripUnallowedFilenameChars(objectKey)}_{Guid.NewGuid().ToString()}";
            return $"{Path.Combine(to, str)}{extension.ToLower()}";
        }

        /// <summary>
        /// Copy scan project files to VX project returning path of new folder
        /// </summary>
        private string CopyScanFilesToVxProject(string nodeObjKey, string targetScanFolderName, string x3dFilePath)
        {
            // A missing folder name becomes the key passed through StripUnallowedFilenameChars
            // plus a new GUID, so each attach gets its own folder.
            if (string.IsNullOrWhiteSpace(targetScanFolderName))
                targetScanFolderName = $"{Super.StripUnallowedFilenameChars(nodeObjKey)}_{Guid.NewGuid().ToString()}";

            string dstPath = Path.Combine(WCProject.CurrentProject.Directory.ModuleCleverScanPath, targetScanFolderName);
            string imagesPath = AttachScanHelpers.GetScanSourceDirectory(x3dFilePath);
            string scanFolder = Path.GetDirectoryName(x3dFilePath);

            _logger.Info("Copying scan files from {0} to {1}", scanFolder, dstPath);
            var progressNotification = new ProgressNotification(0, 100);
            // The progress total covers both the scan folder and the source images folder.
            long size = AttachScanHelpers.GetDirectorySize(scanFolder) + AttachScanHelpers.GetDirectorySize(imagesPath);
            progressNotification.ProgressStart(0f, "Importing CleverScan project");
            DirectoryProgress directoryProgress = new DirectoryProgress(progressNotification, size);
            Super.DirectoryCopy(scanFolder, dstPath, true, true, directoryProgress.CopyProgressDirectory);

            // When there is no source images folder, only the scan folder is copied.
            if (imagesPath != null)
            {
                // Source images land in a "source" subfolder of the copied scan folder.
                var sourceImagesDstPath = Path.Combine(dstPath, "source");
                _logger.Info("Copying scan source images from {0} to {1}", imagesPath, sourceImagesDstPath);
                Super.DirectoryCopy(imagesPath, sourceImagesDstPath, true, true, directoryProgress.CopyProgressDirectory);
            }

            progressNotification.ProgressEnd();
            return dstPath;
        }

        private string CopyScanFilesFromZipToVxProject(string nodeObjKey, string targetScanFolderName, CleverScanScanInfo scanInfo)
        {
            if (string.IsNullOrWhiteSpace(targetScanFolderName))
                targetScanFolderName = $"{Super.StripUnallowedFilenameChars(nodeObjKey)}_{Guid.NewGuid().ToString()}";

            string dstPath = Path.Combine(WCProject.CurrentProject.Directory.ModuleCleverScanPath, targetScanFolderName);

            using (FileStream zipToOpen = new FileStream(scanInfo.ZipFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Read))
            {
                // scan.3dom file itself
                string[] pathParts = scanInfo.ScanPath.Split('/');
                // Entry paths use '/': for "proj/scans/MH1/export.x3d" the scan folder is
                // "proj/scans/MH1/", and with ManholeName "MH1" the images path is
                // "proj/scans/images/MH1".
                string scanFolder = string.Join("/", pathParts.Take(pathParts.Length - 1)) + "/";
                // images folder could be friend of scan folder
                string imagesPath = (pathParts.Length > 2 ? string.Join("/", pathParts.Take(pathParts.Length - 2)) + "/" : string.Empty) + "images/" + scanInfo.ManholeName;

                // zip will contain all (?) other cleverscans in the same project
                
                _logger.Info("Copying scan files from " + scanFolder + " and " + imagesPath + " to " + dstPath);
                var progressNotification = new ProgressNotification(0, 100);
                // The progress total is the size of the entries under both prefixes.
                long size = GetSize(archive, scanFolder, imagesPath);
                progressNotification.ProgressStart(0f, "Importing CleverScan scan " + scanInfo.ManholeName);
                DirectoryProgress directoryProgress = new DirectoryProgress(progressNotification, size);
                // Both prefixes are copied into the same destination folder.
                Super.ZipDirectoryCopy(archive, new[] { scanFolder, imagesPath }, dstPath, true, directoryProgress.CopyProgressDirectory);
                progressNotification.ProgressEnd();
            }

            return dstPath;
        }

        public long GetSize(ZipArchive archive, string startPath, string imagesPath)
        {
            long size = 0;
            // ZipArchiveEntry.Length is the uncompressed size, so the total reflects the bytes
            // extracted rather than the archive size.
            foreach (var entry in archive.Entries)
            {
                if (!entry.FullName.StartsWith(startPath) && !entry.FullName.StartsWith(imagesPath))
                    continue;

                size += entry.Length;
            }

            return size;
        }

        private void AddInspectionDocumentIfNotExists(string destinationFile, Guid inspectionPk, string type)
        {
            // Documents are tied to the NODINSP table id and, through DOC_Record_REF, to the
            // inspection key.
            Guid inspectionTableId = DataDescriptor.Instance.GetTableId(nameof(NODINSP));
            // An existing document is matched by table, type and relative path; when there is a
            // match, nothing is added.
            var exiting = WCProject.CurrentProject.UserDatabase.Entity.DOCU.Any(d =>
                d.DOC_TableDir_REF == inspectionTableId
                && d.DOC_Type == type
                && d.DOC_FilePath == destinationFile);
            if (exiting)
                return;

            // The creation date is today's date and the creation time is the current moment; name
            // and description come from the file name with and without its extension.
            var csPdfDocument = new DOCU()
            {
                DOC_PK = Guid.NewGuid(),
                DOC_TableDir_REF = inspectionTableId,
                DOC_CreationDate = DateTime.Today,
                DOC_CreationTime = DateTime.Now,
                DOC_Type = type,
                DOC_FileName = Path.GetFileName(destinationFile),
                DOC_Description = Path.GetFileNameWithoutExtension(destinationFile),
                DOC_FilePath = destinationFile,
                DOC_Record_REF = inspectionPk
            };

            WCProject.CurrentProject.UserDatabase.Entity.DOCU.AddObject(csPdfDocument);
        }

        private NODINSP GetSelectedInspectionForNode(WCUSEREntities context, Guid nodeId)
        {
            // The inspection selected in the project view is used only if it belongs to this node
            // and is not a control inspection; with no selection, Guid.Empty leads to null.
            NodeModel selectedNode = ((ProjectModel)WCProject.CurrentProject.ProjectModel).NodeModel;
            var selectedInspectionId = selectedNode?.InspectionId ?? Guid.Empty;
            if (selectedInspectionId == Guid.Empty)
                return null;

            return context.NODINSP
                .FirstOrDefault(x =>
                    x.INS_PK == selectedInspectionId &&
                    x.INS_Node_FK == nodeId &&
                   (x.INS_Control ?? 0) == 0); // is not C-Control Inspection
        }

        private AttachScanDialogResult ShowScanAlreadyAssociatedWithInspectionDialog()
        {
            // A remembered answer skips the dialog.
            if (_attachScanForExitingNodeDialogResult != AttachScanDialogResult.Unknown)
                return _attachScanForExitingNodeDialogResult;

            using (var dialog = new AttachScanActionsDialog())
            {
                Super.TheMainForm.Activate();
                dialog.ShowDialog(Super.TheMainForm);
                // The answer, Cancelled included, is remembered for later calls until
                // AttachScanToObservation clears it.
                _attachScanForExitingNodeDialogResult = dialog.Result;
                return dialog.Result;
            }
        }

        private void SaveNewVideo(NODOBS obs, string videoFile)
        {
            // The file name is the part after the last backslash: "...\Video\Nod\MH1_<guid>.mp4"
            // gives "MH1_<guid>.mp4" and file type "MP4".
            int sepPos = videoFile.LastIndexOf("\\");
            string text = videoFile.Substring(sepPos + 1);
            // Every clip media of the observation goes through SafeMarkDeleted before the new clip
            // media is added.
            foreach (NODOBSMM nodobsmm in obs.NODOBSMM.Where(x => x.OMM_Type == "CLI").ToList())
                WCProject.CurrentProject.SafeMarkDeleted(nodobsmm);
            NODOBSMM nodobsmm2 = WCProject.CurrentProject.ObjectCreator.New<NODOBSMM>(true);
            nodobsmm2.OMM_FileType = text.Substring(text.LastIndexOf(".") + 1).ToUpperInvariant();
            nodobsmm2.OMM_CreationDate = WCProject.CurrentProject.GetMediaCreationDate(videoFile);
            nodobsmm2.OMM_Observation_FK = obs.OBS_PK;
            nodobsmm2.OMM_Type = "CLI";
            nodobsmm2.OMM_FileName = text;
            obs.NODOBSMM.Add(nodobsmm2);
            // V_OBS_Clip marks the observation as having a clip.
            obs.V_OBS_Clip = true;
        }
    }
}
