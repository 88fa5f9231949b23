/*
 * Edits one node together with its inspections, parts and entries: a tree on the left lists them
 * and an edit grid fills the rest of the dialog. The constructor builds a NodeWizardModel whose
 * four grid lists take their columns from the template's named views, loads the node data and
 * fills the tree, and the model's NodeDataChanged event refills it. Choosing a tree item either
 * edits the row mapped to its key in _rows or, for a key ending in AddSuffix, creates a row of
 * that module and selects it. Save pulls pending grid input, asks before keeping a duplicate node
 * key, saves through the model and closes with OK on success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    /// <summary>
    /// The node wizard: the node with its inspections, parts and entries in a tree, the chosen one
    /// in the edit grid beside it. The tree's "new" items add an inspection, a part or an entry
    /// (parts and entries while the node template has their view and its conditions allow them).
    /// Save writes everything at once (NodeWizardModel.Save).
    /// </summary>
    internal class NodeWizardDialog : Form
    {
        /// <summary>
        /// Scope under which every text of the dialog is looked up in Translation.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node.NodeWizardDialog";
        /// <summary>
        /// Ends the key of each tree item that creates a row. OnTreeSelect strips it to get the
        /// module prefix, e.g. "PART_ADD_NODE" gives "PART_". A row key is a prefix plus a Guid,
        /// and a Guid's text has no underscore, so a row key cannot end with it.
        /// </summary>
        private const string AddSuffix = "ADD_NODE";

        private readonly WCTemplate _template;
        private readonly NodeWizardModel _model;
        private readonly UltraTree _tree;
        private readonly NodeWizardObjectEditDesignerControl _editor;
        /// <summary>
        /// Maps the tree key of each row item to its row model. It is rebuilt on every FillTree,
        /// and group and "new" items have no entry.
        /// </summary>
        private readonly Dictionary<string, EditModelBase> _rows = new Dictionary<string, EditModelBase>();
        /// <summary>
        /// The wrapper shown in the editor; its handlers are detached before it is replaced and
        /// when the dialog closes.
        /// </summary>
        private NodeWizardRowModel _edited;

        public NodeWizardDialog(NodeModel nodeModel, WCProject project)
        {
            _template = project.CurrentTemplateNode;
            // With no current template node, ViewColumns yields no columns and AllowedModules
            // allows no parts or entries.
            _model = new NodeWizardModel(nodeModel, new ViewModelDataProvider(project), false)
            {
                Template = _template,
                Nodes = new GridModelBindingList<NodeRowModel>(ViewColumns("detail_n")),
                Inspections = new GridModelBindingList<NodInspRowModel>(ViewColumns("detail_n_inspection")),
                NodeParts = new GridModelBindingList<NodePartRowModel>(ViewColumns("detail_n_part_ukn")),
                NodeEntries = new GridModelBindingList<NodeEntryRowModel>(ViewColumns("detail_n_entry")),
            };
            // Loads the rows before the first FillTree, which reads all four lists.
            _model.SetNodeData();

            Name = "NodeWizard";
            // Without a current node the title ends with an empty key.
            Text = Translation.Txt(CLASS_NAME, "Title", "Node wizard") + ": " + _model.CurrentNode?.OBJ_Key;
            Size = new Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            _tree = new UltraTree { Name = "NodeWizardTree", Dock = DockStyle.Left, Width = 240, HideSelection = false, DrawFilter = new NodeWizardDrawFilter() };
            _editor = new NodeWizardObjectEditDesignerControl { Name = "NodeWizardEditor", Dock = DockStyle.Fill };
            // Close carries DialogResult.Cancel and is the CancelButton, so Esc cancels too; Save
            // sets OK itself, only after a successful save.
            var close = new Button { Name = "cmdClose", Text = Translation.Txt(CLASS_NAME, "Close", "Close"), DialogResult = DialogResult.Cancel };
            var save = new Button { Name = "cmdSave", Text = Translation.Txt(CLASS_NAME, "Save", "Save") };
            save.Click += (sender, e) => SaveAndClose();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // The panel flows right to left, so Close, added first, stands rightmost with Save to
            // its left.
            buttons.Controls.Add(close);
            buttons.Controls.Add(save);
            // WinForms docks from the last-added control back, so the button bar and the tree take
            // their edges first and the editor fills what is left.
            Controls.Add(_editor);
            Controls.Add(_tree);
            Controls.Add(buttons);
            CancelButton = close;
            _tree.AfterSelect += (sender, e) => OnTreeSelect(e.Node as UltraTreeNode);
            _model.NodeDataChanged += (sender, e) => FillTree();
            FormClosed += (sender, e) =>
            {
                // Unhooks the open wrapper and the model so they stop calling into the closed
                // form.
                _edited?.DetachEventHandlers();
                _model.DetachEventHandlers();
            };
            FillTree();
        }

        /// <summary>Whether the wizard's data was saved.</summary>
        public bool Saved { get; private set; }

        internal NodeWizardModel Model => _model;

        /// <summary>
        /// Columns of the template view with this name; empty when there is no template or no such
        /// view.
        /// </summary>
        private IEnumerable<GridColumnInfo> ViewColumns(string viewName) =>
            _template?.Views.FirstOrDefault(v => v.Name == viewName)?.ToColumnInfo(_template) ?? Enumerable.Empty<GridColumnInfo>();

        /// <summary>Parts and entries may be added while the template has their view and its connection conditions allow them.</summary>
        private (bool Part, bool Entry) AllowedModules()
        {
            // Without a template no part or entry may be added.
            if (_template == null)
                return (false, false);
            // Wraps every row of all four lists so the template conditions see the whole node.
            // These wrappers are not kept, so their handlers are detached once the conditions are
            // evaluated.
            List<NodeWizardRowModel> rows = _model.Nodes.Cast<EditModelBase>().Concat(_model.Inspections).Concat(_model.NodeParts).Concat(_model.NodeEntries)
                .Select(row => row.ToNodeWizardModel()).ToList();
            (bool Part, bool Entry) allowed = NodeWizardService.EvaluateTemplateConditions(_template, rows, _model.CanAddParts, _model.CanAddEntries);
            rows.ForEach(row => row.DetachEventHandlers());
            return allowed;
        }

        private void FillTree()
        {
            // Keys recur on every rebuild, so the map and the tree are cleared first.
            _rows.Clear();
            _tree.Nodes.Clear();
            (bool canAddParts, bool canAddEntries) = AllowedModules();
            // The root item maps to the first Nodes row; with an empty list it has no row, and
            // selecting it shows nothing.
            UltraTreeNode node = AddRowNode(_tree.Nodes, "NODE", _model.CurrentNode?.OBJ_Key, _model.Nodes.FirstOrDefault());

            UltraTreeNode inspections = AddGroup(node, "INSPECTIONS", "Inspections");
            // An inspection is labelled by its start date, or by the plain "Inspection" text when
            // it has none.
            foreach (NodInspRowModel inspection in _model.Inspections)
                AddRowNode(inspections.Nodes, "INSPECTION_" + inspection.Id, ((NODINSP)inspection.DataObject).INS_StartDate?.ToShortDateString() ?? Translation.Txt(CLASS_NAME, "NewInspection", "Inspection"), inspection);
            // Inspections can always be added; parts and entries only when AllowedModules permits.
            inspections.Nodes.Add(new UltraTreeNode("INSPECTION_" + AddSuffix, Translation.Txt(CLASS_NAME, "AddInspection", "New inspection")));

            UltraTreeNode parts = AddGroup(node, "PARTS", "Parts");
            foreach (NodePartRowModel part in _model.NodeParts)
                AddRowNode(parts.Nodes, "PART_" + part.Id, ((NODPART)part.DataObject).NOP_Type ?? ((NODPART)part.DataObject).NOP_SortOrder?.ToString(), part);
            if (canAddParts)
                parts.Nodes.Add(new UltraTreeNode("PART_" + AddSuffix, Translation.Txt(CLASS_NAME, "AddPart", "New part")));

            UltraTreeNode entries = AddGroup(node, "ENTRIES", "Entries");
            foreach (NodeEntryRowModel entry in _model.NodeEntries)
                AddRowNode(entries.Nodes, "ENTRY_" + entry.Id, ((NODENTRY)entry.DataObject).NOE_Key ?? ((NODENTRY)entry.DataObject).NOE_SortOrder?.ToString(), entry);
            if (canAddEntries)
                entries.Nodes.Add(new UltraTreeNode("ENTRY_" + AddSuffix, Translation.Txt(CLASS_NAME, "AddEntry", "New entry")));
            // Expands every group so each row and "new" item is visible.
            _tree.ExpandAll();
        }

        private static UltraTreeNode AddGroup(UltraTreeNode parent, string key, string text)
        {
            var group = new UltraTreeNode(key, Translation.Txt(CLASS_NAME, key, text));
            parent.Nodes.Add(group);
            return group;
        }

        private UltraTreeNode AddRowNode(TreeNodeCollection nodes, string key, string text, EditModelBase row)
        {
            // A missing label becomes an empty text.
            var treeNode = new UltraTreeNode(key, text ?? string.Empty);
            nodes.Add(treeNode);
            // Only items that stand for a row go into the map.
            if (row != null)
                _rows[key] = row;
            return treeNode;
        }

        private void OnTreeSelect(UltraTreeNode treeNode)
        {
            if (treeNode == null)
                return;
            // A "new" item adds a row; e.g. "ENTRY_ADD_NODE" leads to AddRow("ENTRY_").
            if (treeNode.Key.EndsWith(AddSuffix, StringComparison.Ordinal))
            {
                AddRow(treeNode.Key.Substring(0, treeNode.Key.Length - AddSuffix.Length));
                return;
            }
            // Group items have no mapped row and are ignored.
            if (_rows.TryGetValue(treeNode.Key, out EditModelBase row))
                Edit(row);
        }

        /// <summary>A new row of the module (prefix "INSPECTION_", "PART_", "ENTRY_") after the last one, shown in the tree and the edit grid.</summary>
        private void AddRow(string prefix)
        {
            EditModelBase row;
            switch (prefix)
            {
                // Any prefix other than "INSPECTION_" and "PART_" reaches the default branch and
                // adds an entry.
                case "INSPECTION_":
                    NodInspRowModel inspection = _model.CreateNewInspectionRowModel(true);
                    _model.Inspections.Add(inspection);
                    row = inspection;
                    break;
                case "PART_":
                    // A new part gets the next sort order: with 3 parts it gets 4.
                    NodePartRowModel part = _model.CreateNewNodePart(null, _model.NodeParts.Count + 1);
                    _model.NodeParts.Add(part);
                    row = part;
                    break;
                default:
                    // A new entry likewise gets the next sort order, its list's count plus one.
                    NodeEntryRowModel entry = _model.CreateNewEntryRowModel(_model.NodeEntries.Count + 1);
                    _model.NodeEntries.Add(entry);
                    row = entry;
                    break;
            }
            // Rebuilding shows the new row and re-evaluates which "new" items the conditions still
            // allow.
            FillTree();
            // Selects the new row's item by the key FillTree gave it, its prefix plus the row's
            // Id.
            _tree.SelectedNode = _tree.Nodes.Find(prefix + row.Id, true).FirstOrDefault();
        }

        /// <summary>Shows the row in the edit grid with its module's columns; open to input only where the wizard may edit it.</summary>
        private void Edit(EditModelBase row)
        {
            // Picks the columns of the row's module; a row of none of the three types is edited
            // with the node columns.
            IEnumerable<GridColumnInfo> columns = row is NodeEntryRowModel ? _model.NodeEntries.Columns
                : row is NodePartRowModel ? _model.NodeParts.Columns
                : row is NodInspRowModel ? (IEnumerable<GridColumnInfo>)_model.Inspections.Columns
                : _model.Nodes.Columns;
            // The previous wrapper is unhooked before it is replaced.
            _edited?.DetachEventHandlers();
            _edited = row.ToNodeWizardModel();
            // Each edit gets a fresh binding list with the module's columns.
            _editor.Grid.DataSource = new GridModelBindingList<NodeWizardRowModel>(columns);
            _editor.Edit(_edited);
            // Columns are opened for input according to the wrapper's CanEdit.
            _editor.UpdateEditColumns(_edited.CanEdit);
        }

        /// <summary>
        /// Saves the wizard's rows; a node key that other nodes carry too is saved only when the user
        /// confirms it. Closes the wizard after a save.
        /// </summary>
        private void SaveAndClose()
        {
            // Writes pending editor input into its row before the key is read; with no data source
            // nothing has been edited.
            if (_editor.DataSource != null)
                _editor.GetObject();
            NodeRowModel nodeRow = _model.Nodes.FirstOrDefault();
            string key = nodeRow?.GetStringValue(nameof(NODE.OBJ_Key));
            // Looks up other nodes with the same key, passing the node's own Id and its number.
            List<int> duplicates = NodeWizardService.FindDuplicateNodes(key, _model.NodeId, nodeRow?.GetStringValue(nameof(NODE.OBJ_Number)));
            // Only a Yes lets the save go on; any other answer keeps the dialog open unsaved. With
            // no duplicates nothing is asked.
            if (duplicates.Count > 0 && VXMessageBox.Show(this, NodeWizardService.GetDuplicateNodeMessage(key, duplicates), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            // A failed save leaves DialogResult unset, so the dialog stays open.
            Saved = _model.Save();
            if (Saved)
                DialogResult = DialogResult.OK;
        }
    }
}
