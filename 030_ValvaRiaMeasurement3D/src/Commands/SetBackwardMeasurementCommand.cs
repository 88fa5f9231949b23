using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands;

/// <summary>
/// The "yes" to the backward measurement question: the next run measures backward, from the
/// distance the forward run reached, and the wizard moves on from the question.
/// </summary>
internal class SetBackwardMeasurementCommand : ICommand
{
    private readonly MeasurementWizardViewModel viewModel;

    public SetBackwardMeasurementCommand(MeasurementWizardViewModel viewModel)
    {
        this.viewModel = viewModel;
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object parameter) => viewModel.MeasurementPK != null;

    public void Execute(object parameter)
    {
        viewModel.InsertionModel.IsForward = false;
        viewModel.IsForward = false;
        viewModel.nextStepCommand.Execute(this);
    }

    public void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
