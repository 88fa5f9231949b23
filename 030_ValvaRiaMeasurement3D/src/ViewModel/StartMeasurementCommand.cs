/*
 * Starts a new 3D measurement. Execute marks it as in progress, and StartNewMeasurement then works
 * out the start direction and position from either the section geometry or the chosen angles. It
 * applies the start offset and camera preset, and stores the offset and node size. It then creates
 * and saves a Measurement3D record, seeds that record with its first points, starts the geo sensor
 * and links the handler's stop event to the stop command. Only after all this does Execute notify
 * the message handler and set the status text.
 */
using System;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.ViewModel;

public class StartMeasurementCommand(
    IMeasurementWizardViewModel viewModel,
    IVxMessageHandler messageHandler,
    IMeasurement3DDatabaseHandler dbHandler,
    ITemplateProvider templateProvider,
    IGisDataProvider gisDataProvider,
    IGeoSensorWrapper geoSensorWrapper,
    ICommand stopMeasurementCommand,
    OffsetAndCameraPreset startOffsetAndCameraPreset) : ICommand
{
    /// <summary>
    /// This is the column name used to convert the computed diameter into the unit of the node-size
    /// column.
    /// </summary>
    private static readonly string nodeDiameterProperty = "OBJ_Size1";

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
        // Setting IsMeasurementInProgress in Execute disables this command until something clears
        // the flag.
        return !viewModel.IsMeasurementInProgress && viewModel.Section != null;
    }

    public void Execute(object parameter)
    {
        viewModel.IsMeasurementInProgress = true;
        // The last argument inverts the insertion choice, so a device inserted from the downstream
        // node gives false.
        StartNewMeasurement(viewModel.Inspection.PK, 
            viewModel.InsertionModel.IsForward.GetValueOrDefault(true), 
            viewModel.Section.Key, 
            viewModel.UpstreamNode.Key, 
            viewModel.DownstreamNode.Key, 
            !viewModel.InsertionModel.IsFromDownStreamNode.Value);
        messageHandler.Start3DMeasurement();
        viewModel.MeasurementStatus =
            "Measurement is in progress. Move the device through the pipe or press Stop to finish the measurement.";
    }

    public void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    private void StartNewMeasurement(Guid parentPk, bool isForward, string sectionKey, string upstreamNodeKey, string downstreamNodeKey, bool isDeviceInsertedInUpstreamNode)
    {
        Vector3D currentDirection;
        Vector3D currentDirection2d;
        // The section direction is taken at the insertion node chosen by XOR. From upstream going
        // forward, false ^ true selects the upstream node; from downstream going forward, true ^
        // true selects the downstream node.
        if (viewModel.Direction.RequiresRecalculation)
        {
            currentDirection = gisDataProvider.GetSectionDirectionAtNode(viewModel.Section.PK,
                viewModel.InsertionModel.IsFromDownStreamNode.Value ^ viewModel.InsertionModel.IsForward.Value
                    ? viewModel.Section.UpstreamNodeFK.Value
                    : viewModel.Section.DownstreamNodeFK.Value);
            currentDirection.Normalize();
            // Backward runs reverse the 3D direction, and the 2D direction is its horizontal part
            // normalised to unit length.
            if (viewModel.IsForward == false)
                currentDirection = -currentDirection;
            currentDirection2d = new Vector3D(currentDirection.X, currentDirection.Y, 0);
            currentDirection2d.Normalize();
        }
        else
        {
            // The 2D direction uses the global angle with zero tilt, while the 3D direction adds
            // AngleZ.
            currentDirection2d = Vector3DTools.Vector3DFromAngles(viewModel.Direction.GlobalAngle, 0);
            currentDirection = Vector3DTools.Vector3DFromAngles(viewModel.Direction.GlobalAngle, viewModel.Direction.AngleZ);
        }

        gisDataProvider.TryGetSectionStartingPoint(viewModel.Section.PK,
            viewModel.InsertionModel.IsFromDownStreamNode.Value ^ viewModel.InsertionModel.IsForward.Value
                ? viewModel.Section.UpstreamNodeFK.Value
                : viewModel.Section.DownstreamNodeFK.Value,
            viewModel.InsertionModel.IsForward.Value,
            viewModel.CurrentDistance,
            out var startPosition);
        // Connector start nodes get no offset. Elsewhere the start moves horizontally by Offset;
        // for example, with an offset of 0.5 along (1,0,0), a forward run moves +0.5 in X and a
        // backward run moves -0.5.
        if (!viewModel.StartNode.IsConnectorNode)
        {
            startPosition += currentDirection2d * startOffsetAndCameraPreset.Offset
                    * (viewModel.InsertionModel.IsForward.Value ? 1 : -1);
        }
        // The camera point lies CameraPreset further along the full 3D direction, with the same
        // sign rule.
        var cameraPosition = startPosition + currentDirection * startOffsetAndCameraPreset.CameraPreset
                    * (viewModel.InsertionModel.IsForward.Value ? 1 : -1);
        if(startOffsetAndCameraPreset.Offset > 0)
        {
            // The section offset is written only when exactly one of two conditions holds: the
            // start node is upstream, or InspectionDirection equals 2.
            if (viewModel.StartNode.Key == viewModel.UpstreamNode.Key ^ viewModel.Inspection.InspectionDirection == 2)
                dbHandler.SetOffset(viewModel.Section.PK,
                    viewModel.InsertionModel.IsFromDownStreamNode.Value ^ viewModel.InsertionModel.IsForward.Value
                        ? viewModel.Section.UpstreamNodeFK.Value
                        : viewModel.Section.DownstreamNodeFK.Value,
                    startOffsetAndCameraPreset.Offset);
            
            // The database gets the diameter in the column's unit, while the in-memory Size1 keeps
            // the raw value of twice the offset.
            var nodeDiameter = templateProvider.ConvertToColumnUnit(startOffsetAndCameraPreset.Offset * 2, nodeDiameterProperty);
            if (!viewModel.StartNode.IsVirtualNode)
            {
                dbHandler.SetNodeSize(viewModel.StartNode.PK, (decimal?)nodeDiameter, false);
                viewModel.StartNode.Size1 = startOffsetAndCameraPreset.Offset * 2;

            }
        }

        // The node is chosen by isForward XOR upstream insertion; forward from upstream gives true
        // ^ true = false, which selects the upstream node.
        var newMeasurement = new TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D(
            TORLATIX.Core.Logs.Logger.Get<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D>(),
            isForward, isForward ^ isDeviceInsertedInUpstreamNode
                ? viewModel.DownstreamNode.PK
                : viewModel.UpstreamNode.PK,
            false);
        newMeasurement.Date = DateTime.Now;
        newMeasurement.InspectionFk = parentPk;
        // The key comes from the database insert, so it exists before the points are saved at the
        // end.
        newMeasurement.PK = dbHandler.AddMeasurementToDB(newMeasurement, viewModel.Section.Key);
        viewModel.Measurement3D = newMeasurement;
        // A forward run starts at distance 0 and a backward run at CurrentDistance. The camera
        // point follows at CameraPreset, or at CurrentDistance minus CameraPreset; for example, 50
        // - 2 gives 48.
        viewModel.Measurement3D.Start(viewModel.InsertionModel.IsForward.GetValueOrDefault(true) ? 0 :  viewModel.CurrentDistance, startPosition);
        if (startOffsetAndCameraPreset.CameraPreset > 0)
            viewModel.Measurement3D.Update(viewModel.InsertionModel.IsForward.GetValueOrDefault(true) ? startOffsetAndCameraPreset.CameraPreset :
                viewModel.CurrentDistance - startOffsetAndCameraPreset.CameraPreset, cameraPosition, false);
        
        // The sensor receives the same start distance as the camera point above.
        geoSensorWrapper.Start(
            sectionKey,
            upstreamNodeKey,
            downstreamNodeKey,
            new MeasurementStartParams
            {
                Direction = currentDirection2d,
                DirectionZDeg = viewModel.Direction.AngleZ,
                IsForward = viewModel.InsertionModel.IsForward.GetValueOrDefault(true),
                StartPosition = startPosition
            },
            viewModel.InsertionModel.IsForward.GetValueOrDefault(true) ? startOffsetAndCameraPreset.CameraPreset : 
                viewModel.CurrentDistance - startOffsetAndCameraPreset.CameraPreset,
            out var projectionFileName);
        messageHandler.MeasurementStopped -= stopMeasurementCommand.Execute; // in case we enter here at the second time we won't duplicate calls, because "-=" removes eventually the function pointer added from the array
        messageHandler.MeasurementStopped += stopMeasurementCommand.Execute;
        // This saves the start point and, if a camera preset was set, the camera point recorded
        // above.
        dbHandler.SaveMeasurement(newMeasurement.PK, newMeasurement.GetCurrentMeasurementPoints().Values, false);
    }
}
