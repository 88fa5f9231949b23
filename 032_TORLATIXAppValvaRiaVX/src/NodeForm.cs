using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The nodes of the open project, one NodeRowModel a row.
	/// </summary>
	public partial class NodeForm : FormBase
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.NodeForm";

		private static readonly string[] Columns = { nameof(NODE.OBJ_Key), nameof(NODE.OBJ_Type), nameof(NODE.OBJ_Number), nameof(NODE.OBJ_Group), nameof(NODE.OBJ_DepthToInvert), nameof(NODE.OBJ_Street), nameof(NODE.OBJ_City) };

		public NodeForm(WCProject project) : base(project)
		{
			Name = "NodeForm";
			Text = Translation.Txt(CLASS_NAME, "Title", "Nodes");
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

		public override WCTemplate CurrentTemplate => Project.CurrentTemplateNode;

		/// <summary>Whether the manhole drawing of the node view points north up.</summary>
		public bool Manhole2DNorthUp { get; private set; }

		public void ToggleManhole2DNorthUp(bool northUp) => Manhole2DNorthUp = northUp;

		public override void LoadRows() => Nodes.ReplaceWith(DataProvider.GetNodes().Select(n => new NodeRowModel(n, DataProvider)));

		protected override void AddRow()
		{
			NODE node = Project.ObjectCreator.New<NODE>(true);
			node.OBJ_SortOrder = Nodes.Count + 1;
			var row = new NodeRowModel(node, DataProvider, true);
			row.Merge();
			row.SaveChanges();
			Nodes.Add(row);
		}

		protected override object CreateModel(IBaseGridRowModel row)
		{
			if (row == null)
				return null;
			NODINSP inspection = DataProvider.GetLatestNodInsp(row.Id);
			var model = new NodeModel { NodeId = row.Id, InspectionId = inspection?.INS_PK ?? Guid.Empty };
			if (Project.ProjectModel is ProjectModel projectModel)
				projectModel.NodeModel = model;
			return model;
		}
	}
}
