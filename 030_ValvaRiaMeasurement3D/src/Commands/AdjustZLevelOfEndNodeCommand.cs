/*
 * Corrects a node's cover level from a 3D measurement line, then sets the section's invert at that
 * node. The estimated cover is the measurement's highest end Z minus its lowest end Z, plus the
 * section's elevation at its lower end, plus the upstream node depth. CanExecute offers the
 * command only for a non-connector node that has a cover level and only when that level differs
 * from the estimate by more than 0.2. Execute prefers a cover level the model supplies, writes it
 * with SetNodeZValue, and then picks the from-node or to-node invert setter by which end of the
 * section the node is.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands
{
    /// <summary>
    /// Reperesents the cover adjust action for the 3D visualization, which directly executes database calls
    /// </summary>
    public class AdjustZLevelOfEndNodeCommand : ICommand
    {
        /// <summary>
        /// Shared by all instances of the command.
        /// </summary>
        private static TORLATIX.Core.Logs.ILogger _logger = TORLATIX.Core.Logs.Logger.Get<AdjustZLevelOfEndNodeCommand>(TORLATIX.Core.Logs.VXComponent.VX_Map_and_3D);

        private readonly AdjustZLevelOfEndNodeModel model;
        private readonly IMeasurement3DDatabaseHandler databaseHandler;
        /// <summary>
        /// May be null; GetSectionEndZAtTheLowerNode then falls back to the stored shape or the
        /// measurement.
        /// </summary>
        private readonly IGisDataProvider gisProvider;

        public AdjustZLevelOfEndNodeCommand(AdjustZLevelOfEndNodeModel model, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisProvider)
        {
            this.model = model;
            this.databaseHandler = dbHandler;
            this.gisProvider = gisProvider;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Invokes the CanExecuteChanged event
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Decides if the command can execute
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // Without measurement points there is no estimate; a non-null upper value also means
            // the lower value exists, since both come from the same points.
            if (GetMeasurementZAtUpperNode() == null)
            {
                return false;
            }

            if (model.Node.CoverZ != null && !model.Node.IsConnectorNode)
            {
                // Example: upper 102.0, lower 100.5, section end 98.0 and depth 2.0 give 101.5;
                // CoverZ 101.0 differs by 0.5 and enables the command, while CoverZ 101.6 differs
                // by 0.1 and does not.
                return Math.Abs(model.Node.CoverZ.Value - (GetMeasurementZAtUpperNode().GetValueOrDefault() - GetMeasurementZAtLowerNode().GetValueOrDefault() + GetSectionEndZAtTheLowerNode() + GetSectionUpperNodeDepth())) > 0.2;
            }

            return false;
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            /// Determine which to start from, the input or the calculated
            double? newCoverZ = model.NewNodeCoverLevel != null ? model.NewNodeCoverLevel : GetMeasurementZAtUpperNode() - GetMeasurementZAtLowerNode().GetValueOrDefault() + GetSectionEndZAtTheLowerNode() + GetSectionUpperNodeDepth();

            // Execute does not call CanExecute; newCoverZ is null only when no cover level is
            // supplied and the measurement has no points.
            if (newCoverZ.HasValue)
            {
                // The cover is written before the end check below, so it stays written even when
                // the invert step is aborted.
                databaseHandler.SetNodeZValue(model.Node.PK, newCoverZ.Value);
                _logger.Info($"Section {model.Section.Key}, {model.Section.PK}, Node {model.Node.PK} Z level adjusted to {newCoverZ}");

                Action<double?> adjustInvertAction = null;

                // The upstream end wins if both ends match the node.
                if (model.Section.UpstreamNodeFK == model.Node.PK)
                {
                    adjustInvertAction = (invert) => databaseHandler.SetSectionFromNodeInvert(model.Section.PK, invert);
                }
                else if (model.Section.DownstreamNodeFK == model.Node.PK)
                {
                    adjustInvertAction = (invert) => databaseHandler.SetSectionToNodeInvert(model.Section.PK, invert);
                }
                else
                {
                    _logger.Error($"Node PK '{model.Node.PK}' does not match UpstreamNodeFK '{model.Section.UpstreamNodeFK}' or DownstreamNodeFK '{model.Section.DownstreamNodeFK}' for Section PK '{model.Section.PK}'. Node invert adjustment aborted.");
                    return;
                }

                if (adjustInvertAction != null)
                {
                    // A value of exactly 0 is treated as missing and leaves the invert unchanged.
                    if (model.MeasuredAltitudeToPrint != 0)
                    {
                        adjustInvertAction(model.MeasuredAltitudeToPrint);
                        _logger.Info($"SetSectionNodeInvert: Section PK '{model.Section.PK}', Node PK '{model.Node.PK}', new invert: {model.MeasuredAltitudeToPrint:F2}.");
                    }
                    else
                    {
                        _logger.Error("MeasuredAltitudeToPrint is not valid. Invert not set.");
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the end Z level of a section
        /// </summary>
        /// <returns></returns>
        private double GetSectionEndZAtTheLowerNode()
        {
            var sectionShape = databaseHandler.GetSectionShape(model.Section.PK);
            Point3D dnPoint3D = default(Point3D);

            // The lookup order is the GIS starting point at the downstream node, then the first
            // point of the stored shape, then the lowest measurement Z. With the last fallback the
            // estimate reduces to the upper measurement Z plus the node depth.
            if (model.Section.DownstreamNodeFK != null)
            {
                if (gisProvider?.TryGetSectionStartingPoint(model.Section.PK, model.Section.DownstreamNodeFK.Value, true, 0d, out dnPoint3D) ?? false)
                {
                    return dnPoint3D.Z;
                }
            }

            // The first shape point is taken as stored, without checking which end of the section
            // it lies at.
            if (sectionShape?.Points != null && sectionShape.Points.Any())
            {
                return sectionShape.Points.First().Z;
            }

            return GetMeasurementZAtLowerNode().GetValueOrDefault();
        }

        /// <summary>
        /// Returns the depth of the upstream node, optionally assigning a default when undefined
        /// </summary>
        /// <returns></returns>
        private double GetSectionUpperNodeDepth()
        {

            // FromNodeDepth is used even when the node is the downstream end; if it is null, a
            // non-virtual node gets DefaultNodeHeight and a virtual node gets 0.
            bool useDefault = model.Section.FromNodeDepth == null && !model.Node.IsVirtualNode; ;
            return model.Section.FromNodeDepth ?? (useDefault ? TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Calculations.DefaultNodeHeight : 0);
        }

        /// <summary>
        /// Retrieves the measurement Z value of the upper node
        /// </summary>
        /// <returns></returns>
        private double? GetMeasurementZAtUpperNode()
        {
            return GetMeasurementZ(false);
        }

        /// <summary>
        /// Retrieves the measurement Z value of the lower node
        /// </summary>
        /// <returns></returns>
        private double? GetMeasurementZAtLowerNode()
        {
            return GetMeasurementZ(true);
        }

        /// <summary>
        /// Retrieves the measurement Z value of the lower or the upper node
        /// </summary>
        /// <param name="atLowerNode"></param>
        /// <returns></returns>
        private double? GetMeasurementZ(bool atLowerNode)
        {
            // Points are ordered by key, and only the first and last are then compared.
            var measurementLinePoints = model.Measurement3D?.GetCurrentMeasurementPoints()?
                 .OrderBy(x => x.Key)
                 .Select(x => x.Value);

            if (measurementLinePoints != null && measurementLinePoints.Any())
            {
                // Taking the min or max of the two ends makes the result independent of measuring
                // direction: ends at 100.5 and 102.0 give 100.5 as lower and 102.0 as upper either
                // way.
                double measurementZ = atLowerNode
                               ? Math.Min(measurementLinePoints.First().Z, measurementLinePoints.Last().Z)
                               : Math.Max(measurementLinePoints.First().Z, measurementLinePoints.Last().Z);

                return measurementZ;
            }
            // Null when there is no measurement or it yields no points.
            return null;
        }
    }
}
