using System;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// Below the nodes, the entries (inlets and outlets) of the selected node; a double click on a
	/// node opens the node wizard on it.
	/// </summary>
	public partial class NodeForm
	{
		private NodeEntryControl _nodeEntryControl;

		/// <summary>The selected node's entries; null until the form is shown.</summary>
		public NodeEntryControl NodeEntryControl => _nodeEntryControl;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			_nodeEntryControl = new NodeEntryControl { Name = "NodeEntries", Dock = DockStyle.Bottom, Height = 180 };
			Controls.Add(_nodeEntryControl);
			MainGrid.BringToFront();
			MainGrid.Grid.SelectionChanged += (sender, args) => ShowEntriesOfSelectedNode();
			MainGrid.Grid.CellDoubleClick += (sender, args) =>
			{
				if (args.RowIndex >= 0)
					OpenNodeWizard();
			};
			ShowEntriesOfSelectedNode();
		}

		private void ShowEntriesOfSelectedNode()
		{
			if (_nodeEntryControl != null && Model is NodeModel model)
				_nodeEntryControl.Model = model;
		}

		/// <summary>
		/// Opens the node wizard on the selected node (nothing while none is selected); after a save
		/// the node's data is read again. Gives the wizard's result.
		/// </summary>
		public DialogResult OpenNodeWizard()
		{
			if (!(Model is NodeModel model))
				return DialogResult.None;
			using (var wizard = new NodeWizardDialog(model, Project))
			{
				DialogResult result = wizard.ShowDialog(FindForm());
				if (wizard.Saved)
					model.Reload();
				return result;
			}
		}
	}
}
