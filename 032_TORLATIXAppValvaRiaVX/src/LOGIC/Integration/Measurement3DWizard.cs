using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.UI;
using ValvaRia.Measurement3D.ViewModel;
using ValvaRia.Measurement3D.VX;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
	/// <summary>
	/// The 3D measurement wizard (030) on the open project's selected section, over the 3D
	/// measurement's database handler (004) and the program's device communication; the map the
	/// wizard would point at is not part of this program, so its prompts are only logged.
	/// </summary>
	internal static class Measurement3DWizard
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Integration.Measurement3DWizard";
		private static readonly ILogger _logger = Logger.Get(VXComponent.VXGeneral, typeof(Measurement3DWizard));

		public static void Show(IWin32Window owner, WCProject project, Guid? sectionPk)
		{
			if (project == null)
				return;
			if (sectionPk == null)
			{
				VXMessageBox.Show(owner, Translation.Txt(CLASS_NAME, "NoSection", "No section selected."), "ValvaRia VX");
				return;
			}
			var template = new TemplateProvider(() => project.CurrentTemplateNode);
			var database = Measurement3DDatabaseHandler.Reinitialize(() => project.UserDatabase, null, template);
			var gis = new ProjectGisDataProvider(database);
			var messages = new MessageHandler(database);
			var settings = new Settings();
			// Without a recorder's device front the wizard reads the RPC server's device. This program has no setting
			// for the 3D device: the OSD device's distance drives a distance-only one (the path runs along the start direction).
			DeviceInterfaceFactory.SelectedDevice = TORLATIX.ValvaRiaCOMM_V4.ValvaRiaCOMM.Devices.IBAK;
			var sensor = GeoSensorWrapper.Reinitialize(_logger, Super.ValvaRiaCOMM ?? new TORLATIX.ValvaRiaCOMM_V4.ValvaRiaCOMM(Super.ServerDevice()), messages, database, gis);
			try
			{
				var wizard = MeasurementWizardViewModel.Reinitialize(database, messages, sensor, gis, new ValidationHandler(database), template, settings);
				messages.Wizard = wizard;
				messages.SelectSection(sectionPk.Value);
				using (var form = new MeasurementWizardForm(wizard, settings, new LicenseProvider()))
					form.ShowDialog(owner);
			}
			finally
			{
				GeoSensorWrapper.DisposeInstance();
			}
			(WCProject.MainForm as MainForm)?.RunFunction_ProjectRefresh();
		}

		/// <summary>The program's side of the wizard: the section chosen, a measurement taken as the section's shape; the map's prompts are logged.</summary>
		private class MessageHandler : IVxMessageHandler
		{
			private readonly Measurement3DDatabaseHandler database;

			public MessageHandler(Measurement3DDatabaseHandler database)
			{
				this.database = database;
			}

			public event SectionChangedEventHandler SectionChanged;
			public event InspectionChangedEventHandler InspectionChanged;
			public event MeasurementStoppedEventHandler MeasurementStopped;
			public event CalibrationEndEventHandler CalibrationEnd;
			public event DistanceChangedEventHandler DistanceChanged;
			public event ObservationChangedEventHandler ObservationChanged;
			public event NodeChangedEventHandler NodeChanged;
			public event MeasurementChangedEventHandler MeasurementAdded;
			public event MeasurementChangedEventHandler MeasurementDeleted;

			public MeasurementWizardViewModel Wizard { get; set; }

			public void SelectSection(Guid sectionPk) => SectionChanged?.Invoke(database.GetSectionById(sectionPk));

			public void SelectMeasurementAsSectionShape(Guid measurementPk, SelectMeasurementAsSectionShapeArgs args = null)
			{
				Guid sectionPk = Wizard.Section.PK;
				var measurement = database.GetMeasurements(sectionPk).FirstOrDefault(m => m.PK == measurementPk);
				string shape = measurement == null ? null : LineStringShape.Create(measurement.GetCurrentMeasurementPoints().Values)?.ToWKTString();
				if (shape == null)
					return;
				database.UserDatabase.ExecuteAction(context =>
				{
					context.SECTION.First(s => s.OBJ_PK == sectionPk).OBJ_Shape_WKT = shape;
					context.SaveAndSendMessages();
				});
			}

			/// <summary>The compass calibration is done on the map, which is not part of this program.</summary>
			public void StartCalibration() =>
				VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NoMapCalibration", "The calibration is done on the map, which is not part of this program."), "ValvaRia VX");

			public void CancelCalibration() { }

			public void SelectDirection(double angle, Guid nodePk, string position = null) => _logger.Info($"Map: start direction {angle:0} at node {nodePk}");

			public void StopSelectingDirection() { }

			public void PromptUserToDrawNodeInMap(Guid endNode) => _logger.Info($"Map: draw node {endNode}");

			public void PromptUserToShiftNodeInMap(Guid endNode) => _logger.Info($"Map: shift node {endNode}");

			public void Start3DMeasurement() => _logger.Info("3D measurement started");

			public void Stop3DMeasurement() => _logger.Info("3D measurement stopped");
		}

		/// <summary>The inspection checked before a measurement: it must exist and belong to the section.</summary>
		private class ValidationHandler : IValidationHandler
		{
			private readonly Measurement3DDatabaseHandler database;

			public ValidationHandler(Measurement3DDatabaseHandler database)
			{
				this.database = database;
			}

			public bool CanValidationBePerformed(out string reason)
			{
				reason = WCProject.CurrentProject == null ? Translation.Txt(CLASS_NAME, "NoProject", "No project is open.") : null;
				return reason == null;
			}

			public bool Validate(Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings)
			{
				SECINSP inspection = database.GetInspection(inspPk);
				hasErrors = inspection == null || inspection.INS_Section_FK != sectionPk;
				hasWarnings = inspection?.INS_StartDate == null;
				return !hasErrors;
			}

			public void ShowValidationResult(Guid inspPk) =>
				VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ValidationResult", "The inspection has errors or warnings."), "ValvaRia VX");
		}

		private class Settings : ISettingsProvider
		{
			public bool ShowLateralNearbyPopup => false;

			public bool UpdateEndNodeAfterMeasurement { get; set; }
		}

		/// <summary>The program's licence.</summary>
		private class LicenseProvider : ILicenseProvider
		{
			public bool HasLicenseFor(int featureNumber) =>
				ValvaRiaCommon.Application.Environment.CurrentLicense?.CheckFeature(featureNumber).Value == LicResult.OK;
		}
	}
}
