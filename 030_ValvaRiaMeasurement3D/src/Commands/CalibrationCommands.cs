/*
 * Two commands for the calibration view call StartCalibration and CancelCalibration on a shared
 * CalibrationViewModel. Both read the same IsCalibrationInProgress flag with opposite results, so
 * at most one is enabled at a time. Neither class raises its CanExecuteChanged event.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands;

/// <summary>
/// Implements ICommand, so it can be bound as a command in the view.
/// </summary>
internal class StartCalibrationCommand : ICommand
{
    private readonly CalibrationViewModel viewModel;

    public StartCalibrationCommand(CalibrationViewModel viewModel)
    {
        this.viewModel = viewModel;
    }

    public event EventHandler? CanExecuteChanged;

    /// <summary>
    /// Execute does not repeat this check, so calling it directly starts a calibration even while
    /// one is running.
    /// </summary>
    public bool CanExecute(object parameter) => !viewModel.IsCalibrationInProgress;

    public void Execute(object parameter)
    {
        viewModel.StartCalibration();
    }
}

internal class CancelCalibrationCommand : ICommand
{
    private readonly CalibrationViewModel viewModel;

    public CancelCalibrationCommand(CalibrationViewModel viewModel)
    {
        this.viewModel = viewModel;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object parameter) => viewModel.IsCalibrationInProgress;

    public void Execute(object parameter)
    {
        viewModel.CancelCalibration();
    }
}
