/*
 * Commands drive the measurement wizard by setting CurrentStep on a shared
 * MeasurementWizardViewModel. OverwriteSectionShapeCommand is the central one. It recomputes
 * altitudes, may plot the far node, and then either moves to a question step or has the message
 * handler select the measurement as the section shape. The question steps lead back to this
 * command, which then skips the question already shown. The drift command rotates a measurement
 * against the parent section's direction, saves it and reselects it as the shape. Only
 * OverwriteSectionShapeCommand can raise CanExecuteChanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands;

internal class CalibrationCommand : ICommand
{
    private MeasurementWizardViewModel viewModel = null!;

    public CalibrationCommand(MeasurementWizardViewModel viewModel)
    {
        this.viewModel = viewModel;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object parameter) => viewModel.IsCalibrationAvailable;

    public void Execute(object parameter)
    {
        // Execute does not recheck IsCalibrationAvailable; only the bound control's enabled state
        // guards it.
        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.Calibration;
    }
}

internal class CancelOverwriteSectionShapeCommand : ICommand
{
    private MeasurementWizardViewModel viewModel = null!;
    private IVxMessageHandler messageHandler;

    public event EventHandler? CanExecuteChanged;

    public CancelOverwriteSectionShapeCommand(IVxMessageHandler messageHandler, MeasurementWizardViewModel viewModel)
    {
        this.viewModel = viewModel;
        this.messageHandler = messageHandler;
    }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter)
    {
        // Outside the overwrite question this command does nothing.
        if (viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.OverwriteSectionShapeQuestion)
        {
            // Ignore the abandoned flag next time only when the measurement is not abandoned.
            viewModel.IgnoreAbandonedForNextExecution = !viewModel.IsAbandoned;
            // A forward measurement moves on to the backwards-measurement question. A backward or
            // unknown direction (null) goes to the insertion preview.
            viewModel.CurrentStep = viewModel.IsForward.HasValue && viewModel.IsForward.Value ? MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion : MeasurementWizardViewModel.WizardStep.InsertionPreview;
        }
    }
}

internal class CorrectDriftAfterLateralBackwardMeasurementCommand : ICommand
{
    private IGeoSensorWrapper _geoSensorWrapper;
    private IGisDataProvider _gisDataProvider;
    private IMeasurement3DDatabaseHandler _dbHandler;
    private IVxMessageHandler _messageHandler;
    private MeasurementWizardViewModel _viewModel;

    public CorrectDriftAfterLateralBackwardMeasurementCommand(IGeoSensorWrapper geoSensorWrapper, IGisDataProvider gisDataProvider, IMeasurement3DDatabaseHandler dbHandler, IVxMessageHandler messageHandler, MeasurementWizardViewModel viewModel)
    {
        _geoSensorWrapper = geoSensorWrapper;
        _gisDataProvider = gisDataProvider;
        _dbHandler = dbHandler;
        _messageHandler = messageHandler;
        _viewModel = viewModel;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object? parameter) => true;

    public void Execute(object? parameter)
    {
        // Without a current measurement nothing is rotated, saved or reselected.
        if (_viewModel?.Measurement3D is not null)
        {
            Vector3D sectionDirection = _gisDataProvider.GetParentSectionDirectionAtConnectorNode(_dbHandler.GetSectionByInspection(_viewModel.Measurement3D.InspectionFk).PK);
            _geoSensorWrapper.GetSensorOrientation(out double angle, out _);
            // Zeroing Z measures the angle in the horizontal plane only, matching the sensor
            // vector built with a zero second angle.
            sectionDirection.Z = 0;
            if (_viewModel.IsInsertedAtParentsDownstreamNode == true)
            {
                // At the parent's downstream node the section points the other way, so its
                // direction is flipped.
                sectionDirection = -sectionDirection;
            }
            double angleBetweenParentSectionAndSensor = Vector3D.AngleBetween(sectionDirection, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Vector3DTools.Vector3DFromAngles(angle, 0));
            // AngleBetween is unsigned, so the Z sign of the cross product gives the turn
            // direction. For section (1,0,0) and sensor (0,1,0), Z is +1 and the angle stays +90.
            // For collinear vectors the sign is 0, so the rotation becomes 0.
            angleBetweenParentSectionAndSensor *= Math.Sign(Vector3D.CrossProduct(sectionDirection, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Vector3DTools.Vector3DFromAngles(angle, 0)).Z);//angle between parent section and sensor section is calculated using angles, direction is important

            _viewModel.Measurement3D.RotateAroundPointWithLowestDistance(angleBetweenParentSectionAndSensor);
            // The rotated points are stored before the handler reselects the shape from them.
            _dbHandler.SaveMeasurement(_viewModel.Measurement3D.PK, _viewModel.Measurement3D.GetCurrentMeasurementPoints().Values, true);
            // update side shape
            SelectMeasurementAsSectionShapeArgs param = new()
            {
                UpperNodeConfirmed = false,
                IsAbandoned = false
            };

            _messageHandler.SelectMeasurementAsSectionShape(_viewModel.Measurement3D.PK, param);
            // Clearing the measurement means a second Execute does nothing.
            _viewModel.Measurement3D = null;
        }
    }
}

internal class OverwriteSectionShapeCommand : ICommand
{
    private IVxMessageHandler messageHandler;
    private MeasurementWizardViewModel viewModel = null!;
    private ICommand plotFarNodeAsConnectorCommand;

    public OverwriteSectionShapeCommand(IVxMessageHandler messageHandler, MeasurementWizardViewModel viewModel, ICommand plotFarNodeAsConnectorCommand)
    {
        this.viewModel = viewModel;
        this.messageHandler = messageHandler;
        this.plotFarNodeAsConnectorCommand = plotFarNodeAsConnectorCommand;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object parameter) => viewModel.MeasurementPK != null;

    public void Execute(object parameter)
    {
        // This runs first because ShouldAskUpdateZLevelOfEndNode reads
        // VarietyBetweenMeasuredAndExpected, which it computes.
        viewModel.UpdateZLevelOfEndNodeViewModel.CalculateAltitudesAndDifferences();

        if (viewModel.IsAbandoned)
        {
            // The far node is plotted before any branch is chosen, with this command passed as
            // parameter.
            plotFarNodeAsConnectorCommand.Execute(this);
        }

        // Branch order matters. The upper-node question outranks the Z-level question, which
        // outranks the lateral-forward path. All remaining cases take the general selection path.
        if (ShouldAskUpperNodeConfirmed())
        {
            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion;
        }
        else if (ShouldAskUpdateZLevelOfEndNode())
        {
            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion;
        }
        else if (ShouldHandleLateralForward())
        {
            HandleSelectMeasurementAsSectionShape(isIgnoreAbandonedForNextExecution: true, onNotAbandoned: () => viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion);
        }
        else
        {
            HandleSelectMeasurementAsSectionShape(isIgnoreAbandonedForNextExecution: false, () =>
            {
                if (viewModel.IsForward.GetValueOrDefault())
                {
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion;
                }
                else
                {
                    viewModel.Measurement3D = null;
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
                }
            });
        }
    }

    private bool ShouldAskUpperNodeConfirmed()
    {
        // Asked only for a lateral section measured backward from its upstream node. It is not
        // asked again while either question step is current, which lets the re-executed command
        // proceed.
        return viewModel.Section.IsLateral &&
               viewModel.StartNode == viewModel.UpstreamNode &&
               viewModel.Measurement3D!.IsBackward &&
               viewModel.CurrentStep != MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion &&
               viewModel.CurrentStep != MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion;
    }

    private bool ShouldAskUpdateZLevelOfEndNode()
    {
        // The 0.2 limit is on the absolute difference: -0.3 asks and 0.15 does not. Abandoned
        // measurements and nodes without shape skip the question.
        return !ShouldAskUpperNodeConfirmed()
            && !viewModel.IsAbandoned
            && viewModel.CurrentStep != MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion
            && viewModel.CurrentStep != MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion
            && Math.Abs(viewModel.UpdateZLevelOfEndNodeViewModel.VarietyBetweenMeasuredAndExpected) > 0.2
            && viewModel.UpstreamNode.HasShape
            && viewModel.DownstreamNode.HasShape;
    }

    private bool ShouldHandleLateralForward()
    {
        return viewModel.Section.IsLateral && viewModel.Measurement3D.IsForward;
    }

    private void HandleSelectMeasurementAsSectionShape(bool isIgnoreAbandonedForNextExecution, Action onNotAbandoned)
    {
        // The abandoned state goes into the arguments and is read back after the handler call to
        // choose the next step.
        SelectMeasurementAsSectionShapeArgs param = new()
        {
            IsAbandoned = new bool?(viewModel.IsAbandoned)
        };
        // The lateral-forward path clears the flag and never takes the abandoned transition.
        if (isIgnoreAbandonedForNextExecution)
        {
            viewModel.IgnoreAbandonedForNextExecution = false;
        }

        // MeasurementPK.Value throws when null; CanExecute guards this by requiring a PK.
        messageHandler.SelectMeasurementAsSectionShape(viewModel.MeasurementPK.Value, param);
        if (!isIgnoreAbandonedForNextExecution)
        {
            if (param.IsAbandoned.GetValueOrDefault())
            {
                TransitionWhenHandleMeasurementAbandoned();
                return;
            }
        }
        onNotAbandoned.Invoke();
    }

    private void TransitionWhenHandleMeasurementAbandoned()
    {
        // Same step choice as CancelOverwriteSectionShapeCommand: forward leads to the backwards
        // question, otherwise to the insertion preview.
        viewModel.CurrentStep = viewModel.IsForward.HasValue && viewModel.IsForward.Value ? MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion : MeasurementWizardViewModel.WizardStep.InsertionPreview;
    }

    /// <summary>
    /// The owner must call this when MeasurementPK changes, or the bound control keeps its stale
    /// enabled state.
    /// </summary>
    public void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}

internal class ReinitializeCommand : ICommand
{
    private MeasurementWizardViewModel viewModel = null!;

    public ReinitializeCommand(MeasurementWizardViewModel viewModel)
    {
        this.viewModel = viewModel;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter)
    {
        viewModel.ReinitializeDevice();
    }
}
