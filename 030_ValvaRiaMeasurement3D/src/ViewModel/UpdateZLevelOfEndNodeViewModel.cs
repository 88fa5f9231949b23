/*
 * Compares the altitude that the current 3D measurement reaches at the end of a section with the
 * altitude the pipe is expected to have there, and offers the end node's cover and chamber levels
 * shifted by that difference. CalculateAltitudesAndDifferences is the entry point: it sorts the
 * parent wizard's measurement points by key, picks the nearest and farthest nodes, and runs the
 * lateral or mainline calculation. It then copies the results into the shared AdjustPipeDepthModel
 * and rebuilds the command that uses it. The section, nodes and IsForward are read from the parent
 * at call time, so they must be set before recalculating.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ValvaRia.Measurement3D.Commands;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.Core.Logs;

namespace ValvaRia.Measurement3D.ViewModel
{
    public class UpdateZLevelOfEndNodeViewModel : INotifyPropertyChanged
    {
        private static Logger _logger = Logger.Get<UpdateZLevelOfEndNodeViewModel>(VXComponent.Measurement3D);

        /// <summary>
        /// Source of the section, the start, upstream and downstream nodes, the direction flag and
        /// the measurement; every calculation reads it afresh.
        /// </summary>
        private IMeasurementWizardViewModel parentViewModel;

        /// <summary>
        /// Replaced on every UpdateAdjustPipeDepthModel call, so bindings see the new instance only
        /// through the PropertyChanged raised there.
        /// </summary>
        private ICommand adjustPipeDepthCommand;
        public ICommand AdjustPipeDepthCommand => adjustPipeDepthCommand;

        private IMeasurement3DDatabaseHandler dbHandler;

        private IGisDataProvider gisDataProvider;

        /// <summary>
        /// One instance is shared with each command built here and refilled in place, so older
        /// command objects also see the latest values.
        /// </summary>
        private AdjustPipeDepthModel adjustPipeDepthModel;

        private NodeAdjustmentOption _selectedOption;
        public NodeAdjustmentOption SelectedOption
        {
            get => _selectedOption;
            set
            {
                if (_selectedOption != value)
                {
                    _selectedOption = value;
                    OnPropertyChanged(nameof(SelectedOption));
                }
            }
        }

        /// <summary>
        /// Altitude the pipe should have at the node opposite the start node, taken from GIS data
        /// or from that node's cover minus its pipe-end depth.
        /// </summary>
        private double _expectedPipeAltitude;
        public double ExpectedPipeAltitude
        {
            get => _expectedPipeAltitude;
            private set
            {
                if (_expectedPipeAltitude != value)
                {
                    _expectedPipeAltitude = value;
                    OnPropertyChanged(nameof(ExpectedPipeAltitude));
                }
            }
        }


        /// <summary>
        /// In every branch this is NodeToModify's cover minus the pipe-end depth at that node's end
        /// of the section.
        /// </summary>
        private double _expectedPipeAltitudeToPrint;
        public double ExpectedPipeAltitudeToPrint
        {
            get => _expectedPipeAltitudeToPrint;
            private set
            {
                if (_expectedPipeAltitudeToPrint != value)
                {
                    _expectedPipeAltitudeToPrint = value;
                    OnPropertyChanged(nameof(ExpectedPipeAltitudeToPrint));
                }
            }
        }

        /// <summary>
        /// Z of the point with the largest key when IsForward is true; otherwise Z of the point
        /// with the smallest key.
        /// </summary>
        private double _measuredAltitude;
        public double MeasuredAltitude
        {
            get => _measuredAltitude;
            private set
            {
                if (_measuredAltitude != value)
                {
                    _measuredAltitude = value;
                    OnPropertyChanged(nameof(MeasuredAltitude));
                }
            }
        }

        /// <summary>
        /// Display value: a point Z that some branches shift back by
        /// VarietyBetweenMeasuredAndExpected.
        /// </summary>
        private double _measuredAltitudeToPrint;
        public double MeasuredAltitudeToPrint
        {
            get => _measuredAltitudeToPrint;
            private set
            {
                if (_measuredAltitudeToPrint != value)
                {
                    _measuredAltitudeToPrint = value;
                    OnPropertyChanged(nameof(MeasuredAltitudeToPrint));
                }
            }
        }

        /// <summary>
        /// MeasuredAltitude minus ExpectedPipeAltitude; e.g. 95.4 measured and 95.0 expected give
        /// 0.4, which is positive when the measurement lies higher.
        /// </summary>
        private double _varietyBetweenMeasuredAndExpected;
        public double VarietyBetweenMeasuredAndExpected
        {
            get => _varietyBetweenMeasuredAndExpected;
            private set
            {
                if (_varietyBetweenMeasuredAndExpected != value)
                {
                    _varietyBetweenMeasuredAndExpected = value;
                    OnPropertyChanged(nameof(VarietyBetweenMeasuredAndExpected));
                }
            }
        }

        private Models.Node _nodeToModify;
        public Models.Node NodeToModify
        {
            get => _nodeToModify;
            private set
            {
                if (_nodeToModify != value)
                {
                    _nodeToModify = value;
                    OnPropertyChanged(nameof(NodeToModify));
                }
            }
        }

        private Models.Node _nearestNode;
        public Models.Node NearestNode
        {
            get => _nearestNode;
            private set
            {
                if (_nearestNode != value)
                {
                    _nearestNode = value;
                    OnPropertyChanged(nameof(NearestNode));
                }
            }
        }

        private Models.Node _farthestNode;
        public Models.Node FarthestNode
        {
            get => _farthestNode;
            private set
            {
                if (_farthestNode != value)
                {
                    _farthestNode = value;
                    OnPropertyChanged(nameof(FarthestNode));
                }
            }
        }


        private double _expectedFromOrToNodeDepth;
        public double ExpectedFromOrToNodeDepth
        {
            get => _expectedFromOrToNodeDepth;
            private set
            {
                if (_expectedFromOrToNodeDepth != value)
                {
                    _expectedFromOrToNodeDepth = value;
                    OnPropertyChanged(nameof(ExpectedFromOrToNodeDepth));
                }
            }
        }

        /// <summary>
        /// On a mainline the difference is added when IsForward is true and subtracted otherwise;
        /// on a lateral it is subtracted when the start node is the upstream node and added
        /// otherwise. E.g. cover 98.0 with a difference of 0.4 gives 98.4 forward on a mainline. A
        /// missing node counts as cover 0.
        /// </summary>
        public double CoverZAfterAdjustment
        {
            get
            {
                if (parentViewModel == null || parentViewModel.Section == null)
                {
                    return 0.0;
                }

                double coverZ = NodeToModify?.CoverZ ?? 0.0;
                double altitudeVariety = VarietyBetweenMeasuredAndExpected;
                if (!parentViewModel.Section.IsLateral)
                {
                    return !(parentViewModel.IsForward == true) ? coverZ - altitudeVariety : coverZ + altitudeVariety;
                }

                // A missing start node makes this test false, which leads to the adding case.
                return (parentViewModel.StartNode?.PK != null && parentViewModel.StartNode?.PK == parentViewModel.UpstreamNode?.PK) ? coverZ - altitudeVariety : coverZ + altitudeVariety;
            }
        }

        /// <summary>
        /// Applies the same sign rule as CoverZAfterAdjustment to ChamberZ, counting a null chamber
        /// level as 0; a 0.4 difference moves the chamber by the same 0.4.
        /// </summary>
        public double ChamberZAfterAdjustment
        {
            get
            {
                if (parentViewModel == null || parentViewModel.Section == null)
                {
                    return 0.0;
                }

                double chamberZ = NodeToModify?.ChamberZ ?? 0.0;
                double altitudeVariety = VarietyBetweenMeasuredAndExpected;
                if (!parentViewModel.Section.IsLateral)
                {
                    return !(parentViewModel.IsForward == true) ? chamberZ - altitudeVariety : chamberZ + altitudeVariety;
                }

                return (parentViewModel.StartNode?.PK != null && parentViewModel.StartNode?.PK == parentViewModel.UpstreamNode?.PK) ? chamberZ - altitudeVariety : chamberZ + altitudeVariety;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Creates the model and its command up front, so AdjustPipeDepthCommand is available
        /// before the first calculation.
        /// </summary>
        public UpdateZLevelOfEndNodeViewModel(IMeasurementWizardViewModel parentViewModel, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider)
        {
            SelectedOption = NodeAdjustmentOption.None;

            this.parentViewModel = parentViewModel;
            this.dbHandler = dbHandler;
            this.gisDataProvider = gisDataProvider;
            adjustPipeDepthModel = new AdjustPipeDepthModel();
            adjustPipeDepthCommand = new AdjustPipeDepthCommand(adjustPipeDepthModel, this.dbHandler);

        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void CalculateAltitudesAndDifferences()
        {
            // Sorted ascending by key, so First() is the smallest key and Last() the largest; any
            // missing link in the null-conditional chain yields null.
            IOrderedEnumerable<KeyValuePair<double, Point3D>> orderedCMP = parentViewModel?.Measurement3D?.GetCurrentMeasurementPoints()?.OrderBy((KeyValuePair<double, Point3D> cMP) => cMP.Key);
            if (orderedCMP == null || !orderedCMP.Any())
            {
                // With no points, every value and node is cleared and the model is refreshed
                // before the method stops.
                ResetAltitudesAndDifferences();
                return;
            }

            // Must run before CalculateMainline, which reads NearestNode and FarthestNode.
            SetNearestAndFarthestNodes();

            if (parentViewModel.Section.IsLateral)
            {
                CalculateLateral(orderedCMP);
            }
            else
            {
                CalculateMainline(orderedCMP);
            }

            // Pushes the results into the model and replaces the command before the
            // after-adjustment values are announced.
            UpdateAdjustPipeDepthModel();

            // CoverZAfterAdjustment and ChamberZAfterAdjustment are computed from the same inputs,
            // so both are announced here.
            OnPropertyChanged(nameof(CoverZAfterAdjustment));
            OnPropertyChanged(nameof(ChamberZAfterAdjustment));
        }

        /// <summary>
        /// Going forward from the upstream start, the nearest node is upstream and the farthest is
        /// downstream; going backward swaps them. From a downstream start the roles mirror this. If
        /// the start matches neither end, both are set to null. Two null PKs compare equal, so the
        /// first branch is taken when the start and upstream nodes are both missing.
        /// </summary>
        private void SetNearestAndFarthestNodes()
        {
            Node startNode = parentViewModel.StartNode;
            Node upstreamNode = parentViewModel.UpstreamNode;
            Node downstreamNode = parentViewModel.DownstreamNode;
            bool isForward = parentViewModel.IsForward == true;

            if (startNode?.PK == upstreamNode?.PK)
            {
                NearestNode = (isForward ? upstreamNode : downstreamNode);
                FarthestNode = (isForward ? downstreamNode : upstreamNode);
            }
            else if (startNode?.PK == downstreamNode?.PK)
            {
                NearestNode = (isForward ? downstreamNode : upstreamNode);
                FarthestNode = (isForward ? upstreamNode : downstreamNode);
            }
            else
            {
                NearestNode = null;
                FarthestNode = null;
            }
        }

        /// <summary>
        /// NodeToModify is always the upstream node, while ExpectedPipeAltitude refers to the node
        /// opposite the start node; a GIS section starting point for that node takes precedence
        /// over its cover minus depth.
        /// </summary>
        private void CalculateLateral(IOrderedEnumerable<KeyValuePair<double, Point3D>> points)
        {
            NodeToModify = parentViewModel.UpstreamNode;
            // A null pipe-end depth becomes 0, which makes the expected altitude equal the cover
            // level.
            double fromNodeDepth = Tools.GetPipeEndDepth(parentViewModel.Section.FromNodeDepth, parentViewModel.UpstreamNode.IsVirtualNode) ?? 0.0;
            double toNodeDepth = Tools.GetPipeEndDepth(parentViewModel.Section.ToNodeDepth, parentViewModel.DownstreamNode.IsVirtualNode) ?? 0.0;
            bool isForward = parentViewModel.IsForward == true;
            bool isStartNodeEqualToUpstreamNode = parentViewModel.StartNode?.PK == parentViewModel.UpstreamNode?.PK;
            // E.g. keys 0, 5 and 12 with Z 100.0, 100.3 and 100.9: forward gives 100.9, backward
            // gives 100.0.
            MeasuredAltitude = (isForward ? points.Last().Value.Z : points.First().Value.Z);
            // Uses the first point when IsForward equals isStartNodeEqualToUpstreamNode, and the
            // last point otherwise.
            MeasuredAltitudeToPrint = ((isForward && isStartNodeEqualToUpstreamNode) || (!isForward && !isStartNodeEqualToUpstreamNode)) ? points.First().Value.Z : points.Last().Value.Z;
            Node nodeZ = (isStartNodeEqualToUpstreamNode ? parentViewModel.DownstreamNode : parentViewModel.UpstreamNode);
            if (gisDataProvider != null && gisDataProvider.TryGetSectionStartingPoint(parentViewModel.Section.PK, nodeZ.PK, true, 0.0, out var sectionStartingPoint))
            {
                ExpectedPipeAltitude = sectionStartingPoint.Z;
                VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
                // Only when starting at the upstream node is the displayed value shifted back by
                // the difference, as in the first cover-based fallback below.
                MeasuredAltitudeToPrint = (isStartNodeEqualToUpstreamNode ? (MeasuredAltitudeToPrint - VarietyBetweenMeasuredAndExpected) : MeasuredAltitudeToPrint);
            }
            else if (isStartNodeEqualToUpstreamNode)
            {
                ExpectedPipeAltitude = (parentViewModel?.DownstreamNode?.CoverZ ?? 0.0) - toNodeDepth;
                VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
                MeasuredAltitudeToPrint -= VarietyBetweenMeasuredAndExpected;
            }
            else
            {
                // Starting at the downstream node, the displayed measured value stays unshifted.
                ExpectedPipeAltitude = (parentViewModel?.UpstreamNode?.CoverZ ?? 0.0) - fromNodeDepth;
                VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
            }

            ExpectedPipeAltitudeToPrint = (NodeToModify?.CoverZ ?? 0.0) - fromNodeDepth;
        }

        /// <summary>
        /// In both valid start cases, ExpectedPipeAltitude is taken at the node opposite the start
        /// node. Going forward, NodeToModify is that opposite node; going backward, it is the start
        /// node itself, and the displayed measured value is shifted back by the difference. E.g.
        /// forward from upstream with downstream cover 98.0, depth 3.0 and last Z 95.4: expected is
        /// 95.0 and the difference is 0.4.
        /// </summary>
        private void CalculateMainline(IOrderedEnumerable<KeyValuePair<double, Point3D>> points)
        {
            bool isForward = parentViewModel.IsForward == true;
            Node startNode = parentViewModel.StartNode;
            Node upstreamNode = parentViewModel.UpstreamNode;
            Node downstreamNode = parentViewModel.DownstreamNode;
            double fromNodeDepth = Tools.GetPipeEndDepth(parentViewModel.Section.FromNodeDepth, parentViewModel.UpstreamNode.IsVirtualNode) ?? 0.0;
            double toNodeDepth = Tools.GetPipeEndDepth(parentViewModel.Section.ToNodeDepth, parentViewModel.DownstreamNode.IsVirtualNode) ?? 0.0;
            MeasuredAltitude = (isForward ? points.Last().Value.Z : points.First().Value.Z);
            // The display value starts from the largest-key point regardless of direction.
            MeasuredAltitudeToPrint = points.Last().Value.Z;

            if (startNode?.PK == upstreamNode?.PK)
            {
                if (isForward)
                {
                    NodeToModify = downstreamNode;
                    ExpectedPipeAltitude = (NodeToModify?.CoverZ ?? 0.0) - toNodeDepth;
                    VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
                    ExpectedPipeAltitudeToPrint = ExpectedPipeAltitude;
                }
                else
                {
                    NodeToModify = upstreamNode;
                    // Going backward from upstream, NearestNode is the downstream node, so
                    // toNodeDepth belongs to it.
                    ExpectedPipeAltitude = (NearestNode?.CoverZ ?? 0.0) - toNodeDepth;
                    VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
                    ExpectedPipeAltitudeToPrint = (NodeToModify?.CoverZ ?? 0.0) - fromNodeDepth;
                    MeasuredAltitudeToPrint = MeasuredAltitudeToPrint - VarietyBetweenMeasuredAndExpected;
                }
            }
            else if (startNode?.PK == downstreamNode?.PK)
            {
                if (isForward)
                {
                    NodeToModify = upstreamNode;
                    // Going forward from downstream, FarthestNode is the upstream node, so
                    // fromNodeDepth belongs to it.
                    ExpectedPipeAltitude = (FarthestNode?.CoverZ ?? 0.0) - fromNodeDepth;
                    VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
                    ExpectedPipeAltitudeToPrint = ExpectedPipeAltitude;
                }
                else
                {
                    NodeToModify = downstreamNode;
                    ExpectedPipeAltitude = (NearestNode?.CoverZ ?? 0.0) - fromNodeDepth;
                    VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
                    ExpectedPipeAltitudeToPrint = (NodeToModify?.CoverZ ?? 0.0) - toNodeDepth;
                    MeasuredAltitudeToPrint = MeasuredAltitudeToPrint - VarietyBetweenMeasuredAndExpected;
                }
            }
            else
            {
                _logger.Error($"Cannot determine the expected node: StartNode PK '{startNode?.PK}' does not match UpstreamNode PK '{upstreamNode?.PK}' or DownstreamNode PK '{downstreamNode?.PK}' for Section PK '{parentViewModel.Section?.PK}'. Altitude calculation aborted.");
                // Clears everything, including the nearest and farthest nodes set just before.
                ResetAltitudesAndDifferences();
            }
        }

        /// <summary>
        /// Zeroes every value and nulls every node, then syncs the model so the command sees no
        /// stale results.
        /// </summary>
        private void ResetAltitudesAndDifferences()
        {
            NearestNode = null;
            FarthestNode = null;
            NodeToModify = null;
            ExpectedFromOrToNodeDepth = 0.0;
            MeasuredAltitude = 0.0;
            ExpectedPipeAltitude = 0.0;
            ExpectedPipeAltitudeToPrint = 0.0;
            MeasuredAltitudeToPrint = 0.0;
            VarietyBetweenMeasuredAndExpected = 0.0;
            UpdateAdjustPipeDepthModel();
        }

        /// <summary>
        /// Copies the backing fields into the shared model, then replaces the command and announces
        /// it; this runs after each calculation and each reset.
        /// </summary>
        public void UpdateAdjustPipeDepthModel()
        {
            if (adjustPipeDepthModel == null)
            {
                adjustPipeDepthModel = new AdjustPipeDepthModel();
            }

            // Reads parentViewModel.Section directly, so a parent view model is required here.
            adjustPipeDepthModel.Section = parentViewModel.Section;
            adjustPipeDepthModel.Node = _nodeToModify;
            adjustPipeDepthModel.ExpectedPipeAltitude = _expectedPipeAltitude;
            adjustPipeDepthModel.MeasuredAltitude = _measuredAltitude;
            adjustPipeDepthModel.MeasuredAltitudeToPrint = _measuredAltitudeToPrint;
            adjustPipeDepthModel.VarietyBetweenMeasuredAndExpected = _varietyBetweenMeasuredAndExpected;
            adjustPipeDepthModel.NearestNode = _nearestNode;
            adjustPipeDepthModel.FarthestNode = _farthestNode;
            adjustPipeDepthModel.ExpectedPipeAltitudeToPrint = _expectedPipeAltitudeToPrint;

            adjustPipeDepthCommand = new AdjustPipeDepthCommand(adjustPipeDepthModel, dbHandler);
            OnPropertyChanged(nameof(AdjustPipeDepthCommand));
        }
    }
}
