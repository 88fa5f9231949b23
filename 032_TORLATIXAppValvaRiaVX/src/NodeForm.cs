/*
 * Shows the open project's nodes in the main grid. The constructor builds the grid columns from a
 * fixed set of NODE properties and binds Nodes as the grid's data source. LoadRows refills Nodes
 * from the data provider, narrowed by an active node filter and, with InspectedOnly, to the
 * inspected nodes. AddRow creates, saves and appends a new node. CreateModel builds the node model
 * of a selected row, with its latest inspection, for the project model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The nodes of the open project, one NodeRowModel a row.
	/// </summary>
	public partial class NodeForm : FormBase
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.NodeForm";

		/// <summary>
		/// Every name here must be a property of NODE, since the constructor reads each column's
		/// data type from that property.
		/// </summary>
		private static readonly string[] Columns = { nameof(NODE.OBJ_Key), nameof(NODE.OBJ_Type), nameof(NODE.OBJ_Number), nameof(NODE.OBJ_Group), nameof(NODE.OBJ_DepthToInvert), nameof(NODE.OBJ_Street), nameof(NODE.OBJ_City) };

		public NodeForm(WCProject project) : base(project)
		{
			Name = "NodeForm";
			Text = Translation.Txt(CLASS_NAME, "Title", "Nodes");
			// Each caption is translated under the property name, which is also the fallback text.
			Nodes = new GridModelBindingList<NodeRowModel>(Columns.Select(name => new GridColumnInfo
			{
				BoundColumn = name,
				Caption = Translation.Txt(CLASS_NAME, name, name),
				DataType = typeof(NODE).GetProperty(name).PropertyType,
			}));
			MainGrid.Grid.DataSource = Nodes;
		}

		public GridModelBindingList<NodeRowModel> Nodes { get; }

		public override IEnumerable<IBaseGridRowModel> Rows => Nodes.Cast<IBaseGridRowModel>();

		public override IReadOnlyList<GridColumnInfo> GridColumns => Nodes.Columns;

		public override WCTemplate CurrentTemplate => Project.CurrentTemplateNode;

		/// <summary>Whether the manhole drawing of the node view points north up.</summary>
		public bool Manhole2DNorthUp { get; private set; }

		public void ToggleManhole2DNorthUp(bool northUp) => Manhole2DNorthUp = northUp;

		/// <summary>The nodes the nodes' filter in force passes (all without one); with InspectedOnly the inspected ones of them.</summary>
		public override void LoadRows()
		{
			List<NODE> nodes = DataProvider.GetNodes();
			VXFilterQueryDefinition filter = ViewModelDataProvider.GetActiveFilterOrNull(SewerItemType.Node);
			if (filter != null)
			{
				// The filter query gives only node keys; the set makes each lookup in the next
				// step quick while the provider's node order is kept.
				var keys = new HashSet<Guid>(Project.UserDatabase.ExecuteFunc(context => VxFilterProvider.VxFilter.PrepareQuery<NODE>("NODE", filter, context).ExecuteKeyQuery()));
				nodes = nodes.Where(n => keys.Contains(n.OBJ_PK)).ToList();
			}
			if (InspectedOnly)
			{
				var info = Project.UserDatabase.ExecuteFunc(context => NodesControlService.GetNodeInfo(context, nodes.Select(n => n.OBJ_PK).ToList()));
				// A node with no entry in the info counts as not inspected and is dropped.
				nodes = nodes.Where(n => info.TryGetValue(n.OBJ_PK, out var i) && i.Inspected).ToList();
			}
			Nodes.ReplaceWith(nodes.Select(n => new NodeRowModel(n, DataProvider)));
		}

		protected override void AddRow()
		{
			NODE node = Project.ObjectCreator.New<NODE>(true);
			// The sort order follows the rows now listed: with 12 rows the new node gets 13.
			node.OBJ_SortOrder = Nodes.Count + 1;
			var row = new NodeRowModel(node, DataProvider, true);
			// The new node is stored before its row joins the grid.
			row.Merge();
			row.SaveChanges();
			Nodes.Add(row);
		}

		protected override object CreateModel(IBaseGridRowModel row)
		{
			if (row == null)
				return null;
			NODINSP inspection = DataProvider.GetLatestNodInsp(row.Id);
			// A node without an inspection gets Guid.Empty as its InspectionId.
			var model = new NodeModel { NodeId = row.Id, InspectionId = inspection?.INS_PK ?? Guid.Empty };
			// Only a ProjectModel gets this model as its current node model; any other project
			// model is left as it is.
			if (Project.ProjectModel is ProjectModel projectModel)
				projectModel.NodeModel = model;
			return model;
		}
	}
}
