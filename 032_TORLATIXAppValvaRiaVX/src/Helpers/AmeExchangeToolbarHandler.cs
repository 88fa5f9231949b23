/*
 * Maps a toolbar key to one of four exchange dialogs (Lucity, Cityworks, Cartegraph, Tyler), in
 * import or export mode. It records the module use with the monitoring gateway and then shows the
 * dialog modally over the given control. Handle picks the case and passes a factory delegate, so
 * the form is built inside the helper only after the usage has been recorded. Import results come
 * back as an Options instance. Export returns nothing, so Handle returns its default Options. Keys
 * that match no case open no dialog and make no monitoring call.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.AME.UI.Cartegraph;
using TORLATIX.ValvaRia.DataExchange.AME.UI.Cityworks;
using TORLATIX.ValvaRia.DataExchange.AME.UI.Common;
using TORLATIX.ValvaRia.DataExchange.AME.UI.Tyler;
using TORLATIX.ValvaRia.DataExchange.Lucity.UI;
using TORLATIX.ValvaRia.Monitoring.Model.VXStatistics;
using System.Windows.Forms;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    /// <summary>
    /// Handles AME (Asset Management Exchange) toolbar events.
    /// Only handles tools whose keys are AME exchange keys — ignores all other keys.
    /// </summary>
    internal class AmeExchangeToolbarHandler
    {
        /// <summary>
        /// Result of a toolbar action that may affect the GIS view.
        /// </summary>
        public class Options
        {
            /// <summary>Merge setting chosen in the import dialog.</summary>
            public bool MergeProjects { get; set; }

            /// <summary>
            /// The Guid of the target project chosen in the import dialog.
            /// </summary>
            public System.Guid TargetProjectToMergeGuid { get; set; }

            /// <summary>True if an import dialog was opened and the user confirmed with OK.</summary>
            public bool ProjectImported { get; set; }
        }

        /// <summary>
        /// Handles tools from the AME exchange toolbar strip (import and export buttons).
        /// </summary>
        public static Options Handle(string toolName, Control parentControl)
        {
            // Default Options (false flags, empty Guid) is what callers get for export keys and
            // for unmatched keys, so ProjectImported stays false unless an import dialog returns
            // OK.
            Options options = new Options();

            // Keys are matched by exact, case-sensitive string comparison. Each import case
            // replaces options with the helper's result, while export cases leave the default in
            // place.
            switch (toolName)
            {
                // ── IMPORT ────────────────────────────────────────────────────

                case "DATAEXCHANGE_LUCITY_IMPORT":
                    options = HandleImport(
                        () => new LucityForm("IMPORT"),
                        parentControl,
                        Module.DataExchange_Lucity_Import);
                    break;

                case "DATAEXCHANGE_CITYWORKS_IMPORT":
                    options = HandleImport(
                        () => new CityworksForm("IMPORT"),
                        parentControl,
                        Module.DataExchange_Cityworks_Import);
                    break;

                case "DATAEXCHANGE_CARTEGRAPH_IMPORT":
                    options = HandleImport(
                        () => new CartegraphForm("IMPORT"),
                        parentControl,
                        Module.DataExchange_Cartegraph_Import);
                    break;

                case "DATAEXCHANGE_TYLER_IMPORT":
                    options = HandleImport(
                        () => new TylerForm("IMPORT"),
                        parentControl,
                        Module.DataExchange_Tyler_Import);
                    break;

                // ── EXPORT ────────────────────────────────────────────────────

                case "DATAEXCHANGE_LUCITY_EXPORT":
                    // The export helper returns nothing, so after any export the caller still sees
                    // ProjectImported as false.
                    HandleExport(
                        () => new LucityForm("EXPORT"),
                        parentControl,
                        Module.DataExchange_Lucity_Export);
                    break;

                case "DATAEXCHANGE_CITYWORKS_EXPORT":
                    HandleExport(
                        () => new CityworksForm("EXPORT"),
                        parentControl,
                        Module.DataExchange_Cityworks_Export);
                    break;

                case "DATAEXCHANGE_CARTEGRAPH_EXPORT":
                    HandleExport(
                        () => new CartegraphForm("EXPORT"),
                        parentControl,
                        Module.DataExchange_Cartegraph_Export);
                    break;

                case "DATAEXCHANGE_TYLER_EXPORT":
                    HandleExport(
                        () => new TylerForm("EXPORT"),
                        parentControl,
                        Module.DataExchange_Tyler_Export);
                    break;
            }

            return options;
        }

        // ── Private helpers ───────────────────────────────────────────────────

        private static void HandleExport(
            System.Func<AMEForm> formConstructor,
            Control parentControl,
            Module moduleUsed)
        {
            // Usage is recorded before the database check, so an export click is counted even when
            // no dialog opens.
            VXMonitoringGateway.UseModule(moduleUsed);

            // The export dialog opens only when a user database is loaded; otherwise the method
            // returns with no dialog and no message.
            if (TORLATIXCommon.Application.Environment.UserDatabase != null)
            {
                // The factory runs inside the using statement, so the form is disposed as soon as
                // the modal dialog closes.
                using (AMEForm form = formConstructor?.Invoke())
                {
                    form.ShowDialog(parentControl);
                }
            }
        }

        /// <summary>
        /// Unlike HandleExport, this makes no user database check before opening the dialog.
        /// </summary>
        private static Options HandleImport(
            System.Func<AMEForm> formConstructor,
            Control parentControl,
            Module moduleUsed)
        {
            VXMonitoringGateway.UseModule(moduleUsed);

            Options options = new Options();

            using (AMEForm form = formConstructor?.Invoke())
            {
                // ShowDialog blocks until the form closes. DialogResult and the merge settings are
                // read afterwards, still inside the using statement, before the form is disposed.
                form.ShowDialog(parentControl);

                // Any result other than OK, such as Cancel or closing the window, leaves the new
                // Options at its defaults.
                if (form.DialogResult == DialogResult.OK)
                {
                    options.MergeProjects = form.MergeProjects;
                    options.TargetProjectToMergeGuid = form.TargetProjectToMergeGuid;
                    options.ProjectImported = true;
                }
            }

            return options;
        }
    }
}
