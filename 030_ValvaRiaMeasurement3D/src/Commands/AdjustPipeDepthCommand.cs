/*
 * Applies a measured altitude as the new pipe invert at one end of a section and writes the result
 * through the database handler. Execute first re-checks CanExecute, then works out whether the
 * model's node is the section's upstream or downstream end by comparing keys. It derives the new
 * depth from the node's cover level and lowers the chamber level only when the measured altitude
 * lies below it. It sends all values in one PipeDepthAdjustment and logs them after the call
 * returns.
 */
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands
{
    /// <summary>
    /// Reperesents the auto-deph adjustment actions, which directly executes database calls
    /// </summary>
    public class AdjustPipeDepthCommand : ICommand
    {
        /// <summary>
        /// Static, so every instance shares one logger; SetLogger replaces it for all of them.
        /// </summary>
        private static TORLATIX.Core.Logs.ILogger _logger = TORLATIX.Core.Logs.Logger.Get<AdjustPipeDepthCommand>(TORLATIX.Core.Logs.VXComponent.VX_Map_and_3D);

        private readonly AdjustPipeDepthModel model;
        private readonly IMeasurement3DDatabaseHandler databaseHandler;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Constructs object with reference to instance of database handler and pipe depth adjustment model
        /// </summary>
        /// <param name="model">Model of auto-depth adjustment</param>
        /// <param name="dbHandler">instance of a database handler handling pipe depth measurements</param>
        public AdjustPipeDepthCommand(AdjustPipeDepthModel model, IMeasurement3DDatabaseHandler dbHandler)
        {
            this.model = model;
            this.databaseHandler = dbHandler;
        }

        /// <summary>
        /// The command does not observe the model, so callers must invoke this after changing it
        /// for bound controls to re-query CanExecute.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Returns whether the command can exeute or not
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // The parameter is ignored; the result depends only on both node levels, the section
            // and the handler being present.
            return model?.Node?.CoverZ != null && model?.Node?.ChamberZ!= null && model.Section != null && databaseHandler != null;
        }

        /// <summary>
        /// Executes the auto-depth adjustment
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Execute repeats the check because it can be called directly without CanExecute
            // having been consulted.
            if (!CanExecute(this))
            {
                _logger.Error($"Pipe depth adjustment aborted: missing or invalid data. " +
                              $"Node PK: '{model?.Node?.PK}', CoverZ: '{model?.Node?.CoverZ}', ChamberZ: '{model?.Node?.ChamberZ}', " +
                              $"Section PK: '{model?.Section?.PK}'. All values must be non-null.");
                return;
            }

            bool isUpstreamNode;
            // The upstream end is tested first, so a section whose two ends both equal the node is
            // treated as upstream; a null foreign key never matches.
            if (model.Section.UpstreamNodeFK == model.Node.PK)
            {
                isUpstreamNode = true;
            }
            else if (model.Section.DownstreamNodeFK == model.Node.PK)
            {
                isUpstreamNode = false;
            }
            else
            {
                // When the node is at neither end, nothing is written.
                _logger.Error($"Node PK '{model.Node.PK}' does not match UpstreamNodeFK '{model.Section.UpstreamNodeFK}' or DownstreamNodeFK '{model.Section.DownstreamNodeFK}' for Section PK '{model.Section.PK}'. Pipe adjustment aborted.");
                return;
            }

            // Example: CoverZ 100.0 and measured 97.5 give a depth of 2.5.
            double newDepth = model.Node.CoverZ.Value - model.MeasuredAltitudeToPrint;

            double? newChamberZ = null;
            double? newDepthToInvert = null;
            // The chamber is only ever lowered: with ChamberZ 98.0 and measured 97.5 it becomes
            // 97.5 with depth to invert 2.5, while ChamberZ 97.0 or an equal value leaves both
            // fields null.
            if (model.MeasuredAltitudeToPrint < model.Node.ChamberZ.Value)
            {
                newChamberZ = model.MeasuredAltitudeToPrint;
                newDepthToInvert = model.Node.CoverZ.Value - model.MeasuredAltitudeToPrint;
            }

            databaseHandler.ApplyPipeDepthAdjustment(new PipeDepthAdjustment
            {
                SectionId = model.Section.PK,
                IsUpstreamNode = isUpstreamNode,
                NewDepth = newDepth,
                NewInvert = model.MeasuredAltitudeToPrint,
                NodePk = model.Node.PK,
                NewChamberZ = newChamberZ,
                NewDepthToInvert = newDepthToInvert
            });

            // These lines run only after ApplyPipeDepthAdjustment returns, so an exception from
            // the handler skips them.
            _logger.Info($"SetSectionNodeDepth: Section PK '{model.Section.PK}', Node PK '{model.Node.PK}', new depth: {newDepth:F2}.");
            _logger.Info($"SetSectionNodeInvert: Section PK '{model.Section.PK}', Node PK '{model.Node.PK}', new invert: {model.MeasuredAltitudeToPrint:F2}.");

            if (newChamberZ.HasValue)
            {
                _logger.Info($"SetNodeChamberZ: Node PK '{model.Node.PK}', new ChamberZ: {newChamberZ:F2}.");
                _logger.Info($"SetNodeDepthToInvert: Node PK '{model.Node.PK}', new newDepthToInvert: {newDepthToInvert:F2}.");
            }
        }
        internal static void SetLogger(TORLATIX.Core.Logs.ILogger logger)
        {
            _logger = logger;
        }
    }
}
