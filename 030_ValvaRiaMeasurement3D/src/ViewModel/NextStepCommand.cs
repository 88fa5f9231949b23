/*
 * Moves a measurement wizard on to its next step. CanExecute decides, from the view model's
 * current step, whether Next is allowed, and sets the insertion status text as a side effect.
 * Execute switches on the same step, sometimes runs one of the injected commands first, and then
 * writes the new step back to viewModel.CurrentStep. Some branches leave the step unchanged after
 * running a command. TransitionAfterMeasurementFinished holds the end-of-measurement path: it
 * chooses the end node type first, then the end offset, and finally saves the offsets and handles
 * the section shape.
 */
using System;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.ViewModel;
using Logger = TORLATIX.Core.Logs.Logger;

namespace ValvaRia.Measurement3D.ViewModel;

/// <summary>
/// Each injected command runs as a sub-step inside Execute. Most receive this command as their
/// parameter, but correctDriftCommand gets the Measurement3D, and overwriteSectionShapeCommand
/// sometimes gets null.
/// </summary>
public class NextStepCommand(
    IMeasurementWizardViewModel viewModel,
    IMeasurement3DDatabaseHandler dbHandler,
    ICommand stopLateralEntranceCommand,
    ICommand startLateralEntranceCommand,
    ICommand applyEndOffsetAndCameraPresetCommand,
    ICommand adjustZLevelOfEndNodeCommand,
    ICommand overwriteSectionShapeCommand,
    ICommand correctDriftCommand,
    ICommand updateNodeTypeCommand,
    ICommand adjustPipeDepthCommand,
    ICommand mergeAbandonedMeasurementsCommand,
    ICommand applyFixedLateralStartAngleCommand) : ICommand
{
    /// <summary>
    /// Raised only through RaiseCanExecuteChanged, because nothing in this class raises it when
    /// CurrentStep changes.
    /// </summary>
    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
        switch (viewModel.CurrentStep)
        {
            case MeasurementWizardViewModel.WizardStep.InsertionPreview:
                // Recomputed on every query in this step, so the warning clears as soon as the
                // start node gains a shape or the insertion choices are reset.
                viewModel.StatusText = HasNoStartCoordinates() ? viewModel.StartNodeHasNoCoordinatesStatusText 
                    : "";
                // Both nullable insertion choices must be made, the start node must already have a
                // shape, and the section and inspection must have keys.
                return viewModel.InsertionModel.IsFromDownStreamNode != null && viewModel.InsertionModel.IsForward != null && viewModel.StartNode?.HasShape == true
                                                                            && viewModel.Section?.PK != null && viewModel.Inspection?.PK != null;
            // The question and instruction steps need no input check, so Next is always available
            // on them.
            case MeasurementWizardViewModel.WizardStep.DirectionClock or MeasurementWizardViewModel.WizardStep.CentraliseCameraInPipe
                or MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipe or MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure
                or MeasurementWizardViewModel.WizardStep.OffsetAndPreset
                or MeasurementWizardViewModel.WizardStep.OffsetAndPresetAtEndNode or MeasurementWizardViewModel.WizardStep.Validation or 
                MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion or MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion or 
                MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipeAfterMeasurement or MeasurementWizardViewModel.WizardStep.EndNodeTypeSelection or
                MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion or MeasurementWizardViewModel.WizardStep.MergeAbandonedMeasurementsQuestion or MeasurementWizardViewModel.WizardStep.ReachedSamePointQuestion
                or MeasurementWizardViewModel.WizardStep.LateralStartAngleSelection or MeasurementWizardViewModel.WizardStep.AlignCameraWithLateral:
                return true;
            // Invalid and every step not listed above disable Next.
            case MeasurementWizardViewModel.WizardStep.Invalid:
            default:
                return false; // There shouldn't be a NextStep for Measurement, OverwriteSectionShapeQuestion
        }
    }

    /// <summary>
    /// Execute does not check CanExecute itself; a step that has no case here leaves CurrentStep
    /// unchanged.
    /// </summary>
    public void Execute(object parameter)
    {
        switch (viewModel.CurrentStep)
        {
            case MeasurementWizardViewModel.WizardStep.InsertionPreview:
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.Validation;
                break;
            case MeasurementWizardViewModel.WizardStep.Validation:
                // A real start node collects the offset first, while a virtual or missing one goes
                // straight to the direction clock.
                if (viewModel.StartNode != null && !viewModel.StartNode.IsVirtualNode)
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OffsetAndPreset;
                else
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.DirectionClock;
                break;
            case MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure:
                // The lateral entrance is stopped before leaving the procedure step, which pairs
                // with the start in the DirectionClock case.
                stopLateralEntranceCommand.Execute(this);
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OffsetAndPreset;
                break;
            case MeasurementWizardViewModel.WizardStep.OffsetAndPreset:
                if (viewModel.StartNode != null && !viewModel.StartNode.IsVirtualNode)
                {
                    // Offset is treated as a radius, so an offset of 0.4 is stored as a diameter
                    // of 0.8 before moving on to the direction clock.
                    var newDiameter = (decimal)viewModel.StartOffsetAndCameraPresetModel.Offset * 2;
                    dbHandler.SetNodeSize(viewModel.StartNode.PK, newDiameter, true);
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.DirectionClock;
                }
                else viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.Measurement;
                break;
            case MeasurementWizardViewModel.WizardStep.DirectionClock:
                // Clearing this flag makes StartMeasurementCommand take the start direction from
                // the chosen angles instead of recomputing it from the section.
                viewModel.Direction.RequiresRecalculation = false;
                // For a forward measurement from a connector, the lateral entrance starts here; if
                // it is available, a start angle is preselected and chosen next, otherwise the
                // camera is centralised in the main pipe or the pipe.
                if (viewModel.StartNode.IsConnectorNode && viewModel.IsForward == true)
                {
                    startLateralEntranceCommand.Execute(this);
                    if (viewModel.LateralEntranceAvailable)
                    {
                        viewModel.PreselectLateralStartAngle();
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.LateralStartAngleSelection;
                    }
                    else
                    {
                        viewModel.CurrentStep = viewModel.IsLateralOnLateral ?
                            MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipe :
                            MeasurementWizardViewModel.WizardStep.CentraliseCameraInPipe;
                    }
                }
                else if (viewModel.StartNode != null && !viewModel.StartNode.IsVirtualNode)
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.Measurement;
                else viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OffsetAndPreset;
                break;
            case MeasurementWizardViewModel.WizardStep.OffsetAndPresetAtEndNode:
                // The end offset is applied first. The branches are then tried in order: a lateral
                // forward section with a shape, a backward run from the upstream node towards a
                // connector, an existing section shape, and finally a direct overwrite. If none of
                // these applies, the error is logged and the step stays the same.
                applyEndOffsetAndCameraPresetCommand.Execute(this);
                if (viewModel.Section.IsLateral && viewModel.InsertionModel.IsForward == true && dbHandler.SectionHasShape(viewModel.Section.PK))
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion;
                else if (viewModel.DownstreamNode.IsConnectorNode && ReferenceEquals(viewModel.StartNode, viewModel.UpstreamNode)
                         && viewModel.IsForward == false)
                    viewModel.CurrentStep =
                        MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion;
                else if (dbHandler.SectionHasShape(viewModel.Section.PK))
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OverwriteSectionShapeQuestion;
                else if (overwriteSectionShapeCommand?.CanExecute(this) == true)
                {
                    // When the end node's Z level can be adjusted, the wizard asks first; that
                    // question's case then overwrites the shape itself.
                    if (adjustZLevelOfEndNodeCommand.CanExecute(this))
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion;
                    else overwriteSectionShapeCommand?.Execute(this);
                }
                else
                    Logger.Get<NextStepCommand>().Error("Cannot overwrite the shape");
                break;
            case MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion:
                // An abandoned measurement that is not combined is offered a merge when one is
                // possible; every other case returns to InsertionPreview for a new run.
                if (viewModel.IsAbandoned)
                {
                    if (!(viewModel.Measurement3D?.IsCombined ?? false)
                        && mergeAbandonedMeasurementsCommand.CanExecute(this))
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.MergeAbandonedMeasurementsQuestion;
                    else viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
                }
                else viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;

                break;
            case MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion:
                if (viewModel.RequiresCentralisingAfterBackwardMeasurement)
                {
                    // The flag is reset before moving on, so the centralising step runs only once
                    // after a backward measurement.
                    viewModel.RequiresCentralisingAfterBackwardMeasurement = false;
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipeAfterMeasurement;
                }
                else
                {
                    // The shape is overwritten without changing the step here.
                    overwriteSectionShapeCommand?.Execute(this);
                }

                break;
            case MeasurementWizardViewModel.WizardStep.CentraliseCameraInPipe or MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipe:
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure;
                break;
            case MeasurementWizardViewModel.WizardStep.LateralStartAngleSelection:
                // An angle of 0 means no fixed start angle is used, so the camera is centralised;
                // any other value first aligns the camera with the lateral.
                if (viewModel.SelectedLateralStartAngle == 0)
                {
                    viewModel.CurrentStep = viewModel.IsLateralOnLateral ?
                        MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipe :
                        MeasurementWizardViewModel.WizardStep.CentraliseCameraInPipe;
                }
                else
                {
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.AlignCameraWithLateral;
                }

                break;
            case MeasurementWizardViewModel.WizardStep.AlignCameraWithLateral:
                // The chosen angle is applied before the offset step, because that step leads into
                // the measurement.
                applyFixedLateralStartAngleCommand.Execute(this);
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OffsetAndPreset;
                break;
            case MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipeAfterMeasurement:
                // Drift correction runs on the finished measurement before the wizard returns to
                // InsertionPreview.
                correctDriftCommand.Execute(viewModel.Measurement3D);
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
                break;
            case MeasurementWizardViewModel.WizardStep.EndNodeTypeSelection:
                updateNodeTypeCommand?.Execute(this);
                // CurrentStep is still EndNodeTypeSelection at this point, so the first branch of
                // TransitionAfterMeasurementFinished is skipped and the end-offset path is taken.
                TransitionAfterMeasurementFinished();
                break;
            case MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion:
                // Only AdjustZ and AdjustDepth run a command; any other option adjusts nothing
                // before the overwrite.
                switch (viewModel.UpdateZLevelOfEndNodeViewModel.SelectedOption)
                {
                    case NodeAdjustmentOption.AdjustZ:
                        adjustZLevelOfEndNodeCommand?.Execute(this);
                        break;
                    case NodeAdjustmentOption.AdjustDepth:
                        adjustPipeDepthCommand?.Execute(this);
                        break;
                }

                overwriteSectionShapeCommand?.Execute(this);
                // Only forward runs go on to the backwards question; after a backward run the step
                // is left unchanged.
                if (viewModel.InsertionModel.IsForward == true)
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion;
                break;
            case MeasurementWizardViewModel.WizardStep.MergeAbandonedMeasurementsQuestion:
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.ReachedSamePointQuestion;
                break;
            case MeasurementWizardViewModel.WizardStep.ReachedSamePointQuestion:
                // If a merge is possible, it replaces overwriting the section shape.
                if (mergeAbandonedMeasurementsCommand.CanExecute(this))
                    mergeAbandonedMeasurementsCommand.Execute(this);
                else
                    overwriteSectionShapeCommand?.Execute(null);
                break;
        }
    }

    public void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Returns false while either insertion choice is still open, so the warning appears only once
    /// a start node is known but has no shape.
    /// </summary>
    private bool HasNoStartCoordinates()
    {
        if (viewModel.InsertionModel.IsFromDownStreamNode != null && viewModel.InsertionModel.IsForward != null)
        {
            return viewModel.StartNode?.HasShape != true;
        }

        return false;
    }

    /// <summary>
    /// The first call after a forward run sends the wizard to EndNodeTypeSelection, and that step's
    /// Next calls this method again. A non-abandoned run with a real end node then collects the end
    /// offset. Every other case saves the offsets and resolves the section shape here.
    /// </summary>
    internal void TransitionAfterMeasurementFinished()
    {
        // The end node is whichever node is not the start, compared by reference.
        var end = ReferenceEquals(viewModel.StartNode, viewModel.UpstreamNode) ? viewModel.DownstreamNode : viewModel.UpstreamNode;
        // An abandoned forward run skips node type selection when the end node has no shape.
        if (viewModel.CurrentStep != MeasurementWizardViewModel.WizardStep.EndNodeTypeSelection 
            && viewModel.IsForward == true && (!viewModel.IsAbandoned || end.HasShape))
        {
            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.EndNodeTypeSelection;
            return;
        }

        if (!viewModel.IsAbandoned && !end.IsVirtualNode)
        {
            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OffsetAndPresetAtEndNode;
            return;
        }

        viewModel.Measurement3D.StartOffset = viewModel.StartOffsetAndCameraPresetModel.Offset;
        // The end offset is not written for abandoned runs that are forward or of unknown
        // direction.
        if (!(viewModel.IsAbandoned && viewModel.IsForward != false))
            viewModel.Measurement3D.EndOffset = viewModel.EndOffsetAndCameraPresetModel.Offset;

        dbHandler.SetOffsetsAndCameraPreset(viewModel.Measurement3D);
        if (viewModel.IsAbandoned)
        {
            // An abandoned backward run whose end node has a shape is offered a merge before any
            // overwrite.
            if (viewModel.IsForward == false && end.HasShape && mergeAbandonedMeasurementsCommand.CanExecute(this))
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.MergeAbandonedMeasurementsQuestion;
            else if (overwriteSectionShapeCommand.CanExecute(this))
                overwriteSectionShapeCommand?.Execute(null);
            else
                Logger.Get<MeasurementWizardViewModel.StopMeasurementCommand>().Error("Measurement is being stopped but overwriting the shape is not possible.");
        }
        else
        {
            // A section that already has a shape needs confirmation. If overwriting is not
            // possible, the error is logged and the wizard returns to InsertionPreview.
            if (dbHandler.SectionHasShape(viewModel.Section.PK))
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OverwriteSectionShapeQuestion;
            else if (overwriteSectionShapeCommand.CanExecute(this))
                overwriteSectionShapeCommand?.Execute(null);
            else
            {
                Logger.Get<MeasurementWizardViewModel.StopMeasurementCommand>().Error("Measurement is being stopped but overwriting the shape is not possible.");
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
            }
        }
    }
}
