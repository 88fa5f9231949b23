/*
 * Stores a yes or no answer, fixed when the command is created, in ReachedSamePointAsOtherEnd. The
 * merge command reads that answer to choose between midpoint meeting and concatenation. The
 * command can always execute, and it never raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
	internal class SetReachedSamePointAnswerCommand : ICommand
	{
		private readonly IMeasurementWizardViewModel viewModel;

		private readonly bool answer;

		public SetReachedSamePointAnswerCommand(IMeasurementWizardViewModel viewModel, bool answer)
		{
			this.viewModel = viewModel;
			this.answer = answer;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			viewModel.ReachedSamePointAsOtherEnd = answer;
		}
	}
}
