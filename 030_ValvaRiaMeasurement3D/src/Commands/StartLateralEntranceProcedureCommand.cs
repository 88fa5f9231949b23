/*
 * Starts the lateral entrance by calibrating the geo sensor to the global angle of the view
 * model's Direction. CanExecute requires lateral entrance to be available and the wizard to be on
 * the LateralEntranceProcedure step.
 */
using System;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
	internal class StartLateralEntranceProcedureCommand : ICommand
	{
		private readonly MeasurementWizardViewModel viewModel;

		private IGeoSensorWrapper geoSensorWrapper;

		public StartLateralEntranceProcedureCommand(MeasurementWizardViewModel viewModel, IGeoSensorWrapper geoSensorWrapper)
		{
			this.viewModel = viewModel;
			this.geoSensorWrapper = geoSensorWrapper;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return viewModel.LateralEntranceAvailable && viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure;
		}

		public void Execute(object parameter)
		{
			// Execute does not check CanExecute first, so calling it directly calibrates whatever
			// step the wizard is on.
			StartLateralEntrance();
		}

		public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

		internal void StartLateralEntrance()
		{
			geoSensorWrapper.Calibrate(viewModel.Direction.GlobalAngle);
		}
	}
}
