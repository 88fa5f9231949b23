using System;
using System.Windows.Input;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
    /// <summary>
    /// Plots the node at the far end of the section as a "CON" node.
    /// The node is placed at the last measured 3D point, so it sits where the measurement stopped.
    /// Disabled once that node already has a map shape.
    /// </summary>
    internal class PlotFarNodeAsConnectorCommand : ICommand
    {
        /// <summary>
        /// Node type code written for the far node.
        /// </summary>
        private const string ConnectorNodeType = "CON";

        private readonly IMeasurementWizardViewModel viewModel;

        private readonly IMeasurement3DDatabaseHandler dbHandler;

        public PlotFarNodeAsConnectorCommand(IMeasurementWizardViewModel viewModel, IMeasurement3DDatabaseHandler dbHandler)
        {
            this.viewModel = viewModel;
            this.dbHandler = dbHandler;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            Models.Node farNode = GetFarNode();
            return farNode != null && !farNode.HasShape;
        }

        public void Execute(object parameter)
        {
            Models.Node farNode = GetFarNode();
            // Execute repeats the CanExecute guard because the node may have gained a shape in the
            // meantime.
            if (farNode == null || farNode.HasShape) {
                return;
            }
            Point3D? lastPoint = viewModel.Measurement3D.GetLastPoint();
            // With no measured point there is nowhere to place the node, so nothing is written.
            if (lastPoint == null) {
                return;
            }
            string shapeWkt = ShapeWKT.ToWKTString(new System.Collections.Generic.List<Point3D> { lastPoint.Value }, WKTType.POINT, MeasurementType.M);
            // The shape is written before the type, so a failure in between leaves a shaped node
            // whose type has not changed.
            dbHandler.SetNodeShapeWkt(farNode.PK, shapeWkt);
            dbHandler.UpdateNodeNamesAndTypes(farNode.PK, farNode.Key, ConnectorNodeType, null);
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// The node at the opposite end of the pipe from where the camera was inserted.
        /// </summary>
        private Models.Node GetFarNode()
        {
            return viewModel.StartNode == viewModel.UpstreamNode ? viewModel.DownstreamNode : viewModel.UpstreamNode;
        }
    }
}
