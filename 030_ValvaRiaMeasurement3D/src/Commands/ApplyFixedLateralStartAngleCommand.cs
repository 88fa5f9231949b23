/*
 * Turns a chosen fixed lateral start angle into a pipe heading and calibrates the geo sensor with
 * it while the camera is being aligned with the lateral. CanExecute allows this only when lateral
 * entrance is available, an angle other than Free is selected, and the wizard is on the
 * AlignCameraWithLateral step. Execute checks that again before calling Apply. Apply reads the
 * main pipe heading and the sensor orientation, picks the side, computes the lateral heading, logs
 * it, calibrates the sensor, and then writes the heading and the sensor's Z angle into the view
 * model's Direction.
 */
using System;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core.Logs;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
	internal class ApplyFixedLateralStartAngleCommand : ICommand
	{
		private readonly MeasurementWizardViewModel viewModel;

		private readonly IGeoSensorWrapper geoSensorWrapper;

		public ApplyFixedLateralStartAngleCommand(MeasurementWizardViewModel viewModel, IGeoSensorWrapper geoSensor)
		{
			this.viewModel = viewModel;
			geoSensorWrapper = geoSensor;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			// Free means no fixed angle, so there is no heading to compute.
			return viewModel.LateralEntranceAvailable &&
				viewModel.SelectedLateralStartAngle != LateralStartAngle.Free &&
				viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.AlignCameraWithLateral;
		}

		public void Execute(object parameter)
		{
			if (CanExecute(parameter)) {
				Apply();
			}
		}

		public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

		internal void Apply()
		{
			var mainPipeHeading = viewModel.LateralStartMainPipeHeading;
			geoSensorWrapper.GetSensorOrientation(out var sensorHeading, out var sensorAngleZ);
			// A side already known from an observation takes precedence; only when it is null is
			// the side worked out from the sensor heading relative to the main pipe.
			var side = viewModel.LateralStartSide
				?? LateralStartAngleCalculator.GetSideFromSensor(mainPipeHeading, sensorHeading);
			var lateralHeading = LateralStartAngleCalculator.GetLateralHeading(mainPipeHeading, viewModel.SelectedLateralStartAngle, side);
			Logger.Get<ApplyFixedLateralStartAngleCommand>(VXComponent.MeasurementViews).Info(
				$"Applying fixed lateral start angle. angle={viewModel.SelectedLateralStartAngle}, mainPipeHeading={mainPipeHeading}, " +
				$"side={side} (fromObservation={viewModel.LateralStartSide.HasValue}), sensorHeading={sensorHeading}, heading={lateralHeading}");
			geoSensorWrapper.Calibrate(lateralHeading);
			viewModel.Direction.Angle = lateralHeading;
			// The Z angle is copied from the sensor reading, not derived from the fixed angle.
			viewModel.Direction.AngleZ = sensorAngleZ;
		}
	}
}
