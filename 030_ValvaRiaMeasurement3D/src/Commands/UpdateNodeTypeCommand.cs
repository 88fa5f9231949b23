/*
 * Writes the node key, type and connection type chosen in the selection model onto the section's
 * far node, the end that is not the start node. The command can always execute.
 */
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
	internal class UpdateNodeTypeCommand : ICommand
	{
		private IMeasurement3DDatabaseHandler databaseHandler;

		private NodeTypeSelectionModel selectionModel;

		private MeasurementWizardViewModel viewModel;

		public event EventHandler CanExecuteChanged;

		public UpdateNodeTypeCommand(IMeasurement3DDatabaseHandler databaseHandler, NodeTypeSelectionModel model, MeasurementWizardViewModel viewModel)
		{
			this.databaseHandler = databaseHandler;
			this.selectionModel = model;
			this.viewModel = viewModel;
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			// If StartNode is UpstreamNode, the downstream node is written, otherwise the upstream
			// one. The new key is used only when UpdateNodeKey is set; otherwise the old key is
			// written back.
			databaseHandler.UpdateNodeNamesAndTypes((viewModel.StartNode == viewModel.UpstreamNode) ? viewModel.DownstreamNode.PK : viewModel.UpstreamNode.PK,
				selectionModel.UpdateNodeKey ? selectionModel.NewNodeKey : selectionModel.OldNodeKey,
				selectionModel.SelectedNodeType,
				selectionModel.SelectedConnectionType);
		}
	}
}
