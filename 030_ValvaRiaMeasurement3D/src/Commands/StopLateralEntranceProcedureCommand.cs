/*
 * Ends the lateral entrance step by reading the sensor's current orientation into the view model's
 * Direction. The command is enabled only while lateral entrance is available and the wizard is on
 * that step. Execute repeats the check, so a call made in another step changes nothing. The owner
 * must call RaiseCanExecuteChanged when either condition changes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands;

[SuppressMessage("Usage", "CA2213:Kann verworfen werden, da eine Membervariable vom Typ \"IDisposable\" nicht verworfen wird.", Justification = "<Ausstehend>")]
internal class StopLateralEntranceProcedureCommand : ICommand
{
    private readonly MeasurementWizardViewModel viewModel;
    private readonly IGeoSensorWrapper geoSensorWrapper;

    public StopLateralEntranceProcedureCommand(MeasurementWizardViewModel viewModel, TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.IGeoSensorWrapper geoSensor)
    {
        this.viewModel = viewModel;
        geoSensorWrapper = geoSensor;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object parameter) => viewModel.LateralEntranceAvailable && viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure;

    public void Execute(object parameter)
    {
        if (CanExecute(parameter))
        {
            StopLateralEntrance();
        }
    }

    public void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Internal callers can reach this directly, bypassing the CanExecute check done in Execute.
    /// </summary>
    internal void StopLateralEntrance()
    {
        // Both angles are read in one call so Angle and AngleZ come from the same reading and
        // overwrite any earlier direction.
        geoSensorWrapper.GetSensorOrientation(out double angle, out double angleZ);
        viewModel.Direction.Angle = angle;
        viewModel.Direction.AngleZ = angleZ;
    }
}
