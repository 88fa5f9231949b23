/*
 * Merges the current measurement with an earlier measurement taken from the other end of the same
 * section and stores the result as one new measurement. CanExecute searches the database and
 * caches any match in a field, and Execute reuses that cached value, so CanExecute must have
 * returned true before Execute runs. The user's answer to whether both ends reached the same point
 * selects the strategy: meeting at the midpoint or concatenating the lines. The combined result is
 * saved, given its new PK, and selected as the section's shape. The current measurement is then
 * cleared and the wizard moves on to InsertionPreview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
	using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

	internal class MergeAbandonedMeasurementsCommand : ICommand
	{
		private readonly IMeasurementWizardViewModel viewModel;

		private readonly IMeasurement3DDatabaseHandler dbHandler;

		private readonly IVxMessageHandler messageHandler;

		private readonly IGisDataProvider gisDataProvider;

		/// <summary>
		/// Set by every CanExecute call and null when no match was found; Execute passes it as the
		/// first measurement to combine.
		/// </summary>
		private Measurement3D otherEndMeasurement;

		public MergeAbandonedMeasurementsCommand(IMeasurementWizardViewModel viewModel, IMeasurement3DDatabaseHandler dbHandler, IVxMessageHandler messageHandler, IGisDataProvider gisDataProvider)
		{
			this.viewModel = viewModel;
			this.dbHandler = dbHandler;
			this.messageHandler = messageHandler;
			this.gisDataProvider = gisDataProvider;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			// Every CanExecute query runs the database search again and overwrites the cached
			// match.
			otherEndMeasurement = Find();
			return otherEndMeasurement != null;
		}

		public void Execute(object parameter)
		{
			ICombineMeasurementStrategy combineMeasurementStrategy = viewModel.ReachedSamePointAsOtherEnd
				? new CombineMeasurementsByMeetingAtMidpointStrategy(gisDataProvider)
				: (ICombineMeasurementStrategy)new SimpleCombineMeasurementByConcatenationOfLines(gisDataProvider);
			Measurement3D newMeasurement = combineMeasurementStrategy.CombineMeasurements(viewModel.Section, otherEndMeasurement, viewModel.Measurement3D);
			newMeasurement.PK = dbHandler.AddMeasurementToDB(newMeasurement, viewModel.Section.Key);
			messageHandler.SelectMeasurementAsSectionShape(newMeasurement.PK, new SelectMeasurementAsSectionShapeArgs());
			viewModel.Measurement3D = null;
			viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
		}

		private Measurement3D Find()
		{
			IEnumerable<Measurement3D> measurements = dbHandler.GetMeasurements(viewModel.Section.PK);
			// With fewer than two stored measurements there is nothing besides the current one to
			// pair it with.
			if (measurements == null || measurements.Count() < 2) {
				return null;
			}

			// Maps each end node of the section to the opposite end. The lookup below requires
			// every candidate's StartNodePK to be one of these two keys.
			var oppositeNodePK = new Dictionary<Guid?, Guid?> {
				{ viewModel.Section.UpstreamNodeFK, viewModel.Section.DownstreamNodeFK },
				{ viewModel.Section.DownstreamNodeFK, viewModel.Section.UpstreamNodeFK }
			};
			// Finds the node where the current run went in. A forward run enters at StartNode and
			// a backward run at the far node. For example, IsForward true with StartNode equal to
			// UpstreamNode gives UpstreamNodeFK. Null counts as not forward.
			Guid? currentInsertionNodePK = viewModel.IsForward == true
				? (viewModel.StartNode == viewModel.UpstreamNode ? viewModel.Section.UpstreamNodeFK : viewModel.Section.DownstreamNodeFK)
				: (viewModel.StartNode == viewModel.UpstreamNode ? viewModel.Section.DownstreamNodeFK : viewModel.Section.UpstreamNodeFK);
			// Skips the current measurement and any already combined. It keeps only measurements
			// whose insertion node, meaning the start node when forward and the opposite node when
			// backward, differs from the current insertion node.
			List<Measurement3D> measurementsOnMesasuredNode = measurements
				.Where(m => m.PK != viewModel.Measurement3D.PK && !m.IsCombined)
				.Where(m => {
					Guid? start = m.IsForward ? m.StartNodePK : oppositeNodePK[m.StartNodePK];
					return start != currentInsertionNodePK;
				})
				.ToList();
			if (measurementsOnMesasuredNode.Count == 0) {
				return null;
			}
			// Prefers the newest backward measurement and falls back to the newest of any
			// direction.
			Measurement3D otherEndMeasurementFound = measurementsOnMesasuredNode.Where(m => m.IsBackward).OrderByDescending(m => m.Date).FirstOrDefault();
			if (otherEndMeasurementFound == null) {
				otherEndMeasurementFound = measurementsOnMesasuredNode.OrderByDescending(m => m.Date).FirstOrDefault();
			}
			return otherEndMeasurementFound;
		}

		public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
	}
}
