/*
 * Shows the rehabilitation methods as a tree: each group node lists its sub-groups first, then its
 * single methods. Only nodes tagged with a Guid can be chosen: single methods, and groups that
 * have methods but no sub-groups. OK is enabled only while such a node is selected, and
 * double-clicking one confirms the dialog. SelectedPk reads the tag of the selected node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// Chooses a method of the active form's rehabilitation catalog from its method tree: a single
	/// method, or a method group without sub-groups as a whole (its key, as the massplanning grid
	/// stores it).
	/// </summary>
	public class WorkOrderMethodTreeSelectionDialog : Form
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderMethodTreeSelectionDialog";

		private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
		private readonly ButtonOK _ok = new ButtonOK { DialogResult = DialogResult.OK, Dock = DockStyle.Right, Enabled = false };
		private readonly ButtonCancel _cancel = new ButtonCancel { DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

		/// <summary>
		/// With no active form or no planning panel, the groups are null and the tree stays empty.
		/// </summary>
		public WorkOrderMethodTreeSelectionDialog()
			: this(FormBase.ActiveForm?.CurrentWorkOrderPlanningPanel?.MethodGroups)
		{
		}

		public WorkOrderMethodTreeSelectionDialog(IEnumerable<PanelForWorkOrderPlanning.RehabMETHODGROUP> methodGroups)
		{
			Text = Translation.Txt(CLASS_NAME, "FormText", "Select method");
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 480);
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
			buttons.Controls.Add(_ok);
			buttons.Controls.Add(_cancel);
			Controls.Add(_tree);
			Controls.Add(buttons);
			AcceptButton = _ok;
			CancelButton = _cancel;

			foreach (var group in methodGroups ?? new PanelForWorkOrderPlanning.RehabMETHODGROUP[0])
			{
				_tree.Nodes.Add(GroupNode(group));
			}
			// Untagged group nodes leave OK disabled, so SelectedPk is never Guid.Empty after a
			// confirmed choice.
			_tree.AfterSelect += (s, e) => _ok.Enabled = e.Node?.Tag is Guid;
			// Setting DialogResult closes the modal dialog, the same as pressing OK;
			// double-clicking an untagged node does not close it.
			_tree.NodeMouseDoubleClick += (s, e) => { if (e.Node.Tag is Guid) { DialogResult = DialogResult.OK; } };
		}

		/// <summary>The chosen single method's or method group's key.</summary>
		public Guid SelectedPk => _tree.SelectedNode?.Tag is Guid pk ? pk : Guid.Empty;

		private static TreeNode GroupNode(PanelForWorkOrderPlanning.RehabMETHODGROUP group)
		{
			var node = new TreeNode(group.Row.Field<string>("MG_Key"));
			// For example, a group with one sub-group stays untagged even if it holds methods, so
			// it can only be expanded.
			if (group.Children.Count == 0 && group.Methods.Count > 0)
			{
				node.Tag = group.Row.Field<Guid>("MG_PK");
			}
			foreach (var child in group.Children)
			{
				node.Nodes.Add(GroupNode(child));
			}
			foreach (DataRow method in group.Methods)
			{
				node.Nodes.Add(new TreeNode(method.Field<string>("SM_Key")) { Tag = method.Field<Guid>("SM_PK") });
			}
			return node;
		}
	}
}
