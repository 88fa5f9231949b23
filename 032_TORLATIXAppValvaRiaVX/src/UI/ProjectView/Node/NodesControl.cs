using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    /// <summary>
    /// The node list of an open project: one grid row a node, edited in place; a row's edits are
    /// saved when the row is left. The last column counts the node's inspections.
    /// </summary>
    public class NodesControl : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node.NodesControl";

        public const string InspectionsColumn = "V_Inspections";

        private static readonly string[] NodeColumns = { nameof(NODE.OBJ_Key), nameof(NODE.OBJ_Type), nameof(NODE.OBJ_Number), nameof(NODE.OBJ_Group), nameof(NODE.OBJ_DepthToInvert), nameof(NODE.OBJ_Street), nameof(NODE.OBJ_City) };

        private WCProject _project;
        private ViewModelDataProvider _dataProvider;

        public NodesControl()
        {
            Grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoGenerateColumns = true };
            Grid.RowValidated += (sender, e) => SaveRow(e.RowIndex);
            Grid.DataBindingComplete += (sender, e) => ShowInspectionCounts();
            Controls.Add(Grid);
            Nodes = new GridModelBindingList<NodeRowModel>(NodeColumns.Select(name => new GridColumnInfo
            {
                BoundColumn = name,
                Caption = Translation.Txt(CLASS_NAME, name, name),
                DataType = typeof(NODE).GetProperty(name).PropertyType,
            }));
        }

        public DataGridView Grid { get; }

        public GridModelBindingList<NodeRowModel> Nodes { get; }

        /// <summary>Inspections and documents of the listed nodes, as the last load counted them.</summary>
        internal Dictionary<Guid, NodesControlService.NodeInfo> NodeInfos { get; private set; } = new Dictionary<Guid, NodesControlService.NodeInfo>();

        /// <summary>Lists the project's nodes.</summary>
        public void LoadProject(WCProject project)
        {
            _project = project;
            _dataProvider = new ViewModelDataProvider(project);
            List<NODE> nodes = _dataProvider.GetNodes();
            NodeInfos = NodesControlService.GetNodeInfo(project.UserDatabase.Entity, nodes.Select(n => n.OBJ_PK).ToList());
            Grid.DataSource = null;
            Nodes.ReplaceWith(nodes.Select(n => new NodeRowModel(n, _dataProvider)));
            Grid.DataSource = Nodes;
            if (!Grid.Columns.Contains(InspectionsColumn))
            {
                Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = InspectionsColumn, HeaderText = Translation.Txt(CLASS_NAME, InspectionsColumn, "Inspections"), ReadOnly = true });
            }
            ShowInspectionCounts();
        }

        /// <summary>Adds a new node row at the end, to be saved when its row is left (or by SaveRow).</summary>
        public NodeRowModel AddNode()
        {
            NODE node = _project.ObjectCreator.New<NODE>(true);
            node.OBJ_SortOrder = Nodes.Count + 1;
            var row = new NodeRowModel(node, _dataProvider, true);
            Nodes.Add(row);
            return row;
        }

        /// <summary>Saves the edits of a row into its node; false when it has none.</summary>
        public bool SaveRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= Nodes.Count || !Nodes[rowIndex].HasChanges())
            {
                return false;
            }
            NodeRowModel row = Nodes[rowIndex];
            row.Merge();
            row.SaveChanges();
            return true;
        }

        private void ShowInspectionCounts()
        {
            if (!Grid.Columns.Contains(InspectionsColumn))
            {
                return;
            }
            foreach (DataGridViewRow gridRow in Grid.Rows)
            {
                gridRow.Cells[InspectionsColumn].Value = gridRow.DataBoundItem is NodeRowModel row && NodeInfos.TryGetValue(row.Id, out var info) ? info.InspectionsCount : 0;
            }
        }
    }
}
