/*
 * Keeps the selected node's data in memory and reads it only when it is needed. Every data
 * property goes through EnsureLoaded, which compares the ids it last loaded with NodeId and
 * InspectionId. When they differ, it reads the node, its inspection, parts, entries and
 * inspections from the user database into binding lists that are made once and then only refilled.
 * BaseObjectChanged and InspectionChanged are raised after a read, and only for the ids that
 * changed. Reload and GetNodeEntries force a new read, and GetNodeEntries can also renumber the
 * stored entries first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    /// The selected node with its data: the node, its inspections, parts and entries, read from the
    /// project when the selection (NodeId/InspectionId) is first read and again on Reload. The node
    /// view's entry grid and the node wizard work on it.
    /// </summary>
    public partial class NodeModel : INodeEntryObjectModel
    {
        private const string NodePartView = "detail_n_part_ukn";
        private const string NodeInspectionView = "detail_n_inspection";

        /// <summary>
        /// Both are taken on first use and kept, so a later change of WCProject.CurrentProject does
        /// not reach this model.
        /// </summary>
        private WCProject _project;
        private ViewModelDataProvider _dataProvider;
        /// <summary>
        /// The ids the lists were last filled for; EnsureLoaded compares them with NodeId and
        /// InspectionId.
        /// </summary>
        private Guid _loadedNodeId;
        private Guid _loadedInspectionId;
        private NODE _currentNode;
        private NODINSP _currentNodInsp;
        private GridModelBindingList<NodePartRowModel> _nodeParts;
        private GridModelBindingList<NodeEntryRowModel> _nodeEntries;
        private GridModelBindingList<NodInspRowModel> _inspections;
        /// <summary>
        /// Not touched by loading, so it keeps its value when another node is selected.
        /// </summary>
        private Guid _nodeEntryId;

        public event EventHandler<Guid> BaseObjectChanged;
        public event EventHandler NodeDataChanged;
        public event EventHandler<Guid> InspectionChanged;
        public event EventHandler<Guid> NodeEntryChanged;
        public event EventHandler<FontData> GridEditFontChanged;
        public event EventHandler<FontData> GridListFontChanged;
        public event EventHandler SettingsSaved;

        private WCProject Project => _project ?? (_project = WCProject.CurrentProject);

        private ViewModelDataProvider DataProvider => _dataProvider ?? (_dataProvider = new ViewModelDataProvider(Project));

        public NODE CurrentNode
        {
            get
            {
                // Reading this property may hit the database when the selection changed since the
                // last read.
                EnsureLoaded();
                return _currentNode;
            }
        }

        public NODINSP CurrentNodInsp
        {
            get
            {
                EnsureLoaded();
                return _currentNodInsp;
            }
        }

        public GridModelBindingList<NodePartRowModel> NodeParts
        {
            get
            {
                EnsureLoaded();
                return _nodeParts;
            }
        }

        public GridModelBindingList<NodeEntryRowModel> NodeEntries
        {
            get
            {
                EnsureLoaded();
                return _nodeEntries;
            }
        }

        public GridModelBindingList<NodInspRowModel> Inspections
        {
            get
            {
                EnsureLoaded();
                return _inspections;
            }
        }

        public Guid NodeEntryId
        {
            get { return _nodeEntryId; }
            set
            {
                // NodeEntryChanged is raised only on a real change; setting the same id again
                // raises nothing.
                if (_nodeEntryId != value)
                {
                    _nodeEntryId = value;
                    NodeEntryChanged?.Invoke(this, _nodeEntryId);
                }
            }
        }

        /// <summary>
        /// Null when no loaded entry row has NodeEntryId, for instance while it is still
        /// Guid.Empty.
        /// </summary>
        public NODENTRY CurrentNodeEntry => NodeEntries.FirstOrDefault(e => e.Id == NodeEntryId)?.DataObject as NODENTRY;

        /// <summary>Entries may be added while the node template has an entries' view with columns.</summary>
        public bool CanAddEntries => Template != null && FormServices.NodeWizardService.CheckModuleRestrictionsFromTemplate(Template).Entry;

        public SewerItemType BaseObjectType => SewerItemType.Node;

        /// <summary>
        /// A new empty list on each read.
        /// </summary>
        public IEnumerable<GridColumnInfo> BaseObjectColumns => new List<GridColumnInfo>();

        public Guid BaseObjectId => NodeId;

        public IMainSewerObject BaseObject => CurrentNode;

        public IObjectInspection CurrentInspection => CurrentNodInsp;

        /// <summary>
        /// True only while EnsureLoaded refills the lists; the finally block clears it even when a
        /// read throws.
        /// </summary>
        public bool IsBaseObjectChanging { get; private set; }

        public WCTemplate Template => Project?.CurrentTemplateNode;

        public FontData GridEditFont { get; set; }

        public bool LayoutInProgress { get; set; }

        /// <summary>The row model of a node of the project; null for an id no node holds.</summary>
        public NodeRowModel GetNodeRowModel(Guid nodeId)
        {
            NODE node = DataProvider.GetNode(nodeId);
            return node == null ? null : new NodeRowModel(node, DataProvider);
        }

        /// <summary>Reads the entries again, in their sort order; reorder renumbers them 1, 2, 3, ... first.</summary>
        public void GetNodeEntries(bool reorder = false)
        {
            if (reorder)
            {
                // The renumbering is saved in its own database action before the read below, so
                // the refilled list already shows 1..n. For example, sort orders 3, 7, 9 become 1,
                // 2, 3.
                Project.UserDatabase.ExecuteAction(context =>
                {
                    List<NODENTRY> entries = context.NODENTRY.Where(e => e.NOE_Node_FK == NodeId && e.NOE_Deleted == null).OrderBy(e => e.NOE_SortOrder).ToList();
                    for (int i = 0; i < entries.Count; i++)
                    {
                        entries[i].NOE_SortOrder = i + 1;
                    }
                    context.SaveChanges();
                });
            }
            // Makes sure _nodeEntries exists; if the selection changed, this already read the
            // entries once, and the next line reads them again.
            EnsureLoaded();
            _nodeEntries.ReplaceWith(ReadEntries());
        }

        /// <summary>A new entry of the node, after its last one; not saved until its row is.</summary>
        public NodeEntryRowModel CreateNewNodeEntry()
        {
            // Null sort orders count as 0. For sort orders 1, 4 and null the new entry gets 5, and
            // an empty list gives 1.
            int sortOrder = NodeEntries.Count == 0 ? 1 : NodeEntries.Max(e => ((NODENTRY)e.DataObject).NOE_SortOrder ?? 0) + 1;
            return new NodeEntryRowModel(Project.ObjectCreator.NewNodeEntry(NodeId, null, sortOrder), DataProvider, true);
        }

        /// <summary>Reads the node's data again and tells the views (NodeDataChanged).</summary>
        public void Reload()
        {
            // Clearing the id makes it differ from any non-empty NodeId, so EnsureLoaded reads
            // everything again and also raises BaseObjectChanged before NodeDataChanged.
            _loadedNodeId = Guid.Empty;
            EnsureLoaded();
            NodeDataChanged?.Invoke(this, EventArgs.Empty);
        }

        private void EnsureLoaded()
        {
            if (_nodeEntries != null && _loadedNodeId == NodeId && _loadedInspectionId == InspectionId)
                return;
            // Taken before the loaded ids are overwritten below, so they still tell which events
            // to raise.
            bool nodeChanged = _loadedNodeId != NodeId;
            bool inspectionChanged = _loadedInspectionId != InspectionId;
            IsBaseObjectChanging = true;
            try
            {
                _loadedNodeId = NodeId;
                _loadedInspectionId = InspectionId;
                WCTemplate template = Template;
                // The lists are made only on the first load, with the template's columns as they
                // are then; later loads only replace their rows, so bound grids keep the same list
                // objects.
                if (_nodeEntries == null)
                {
                    _nodeParts = new GridModelBindingList<NodePartRowModel>(ViewColumns(template, NodePartView));
                    _nodeEntries = new GridModelBindingList<NodeEntryRowModel>(GetNodeEntryColumnsInfo(false));
                    _inspections = new GridModelBindingList<NodInspRowModel>(ViewColumns(template, NodeInspectionView));
                }
                _currentNode = DataProvider.GetNode(NodeId);
                // Guid.Empty means that no inspection is selected, so there is no query and the
                // inspection is null.
                _currentNodInsp = InspectionId == Guid.Empty ? null : DataProvider.GetNodeInspection(InspectionId);
                _nodeParts.ReplaceWith(Project.UserDatabase.ExecuteFunc(context =>
                        context.NODPART.Where(p => p.NOP_Node_FK == NodeId && p.NOP_Deleted == null).OrderBy(p => p.NOP_SortOrder).ToList())
                    .Select(p => new NodePartRowModel(p, DataProvider)));
                _nodeEntries.ReplaceWith(ReadEntries());
                // The inspections are sorted in memory by NodInspRowModel's own comparison, since
                // OrderBy(i => i) uses the default comparer.
                _inspections.ReplaceWith(Project.UserDatabase.ExecuteFunc(context =>
                        context.NODINSP.Where(i => i.INS_Node_FK == NodeId && i.INS_Deleted == null).ToList())
                    .Select(i => new NodInspRowModel(i, DataProvider, false)).OrderBy(i => i));
            }
            finally
            {
                IsBaseObjectChanging = false;
            }
            // Raised outside the try block, after IsBaseObjectChanging is reset, so handlers see
            // the refilled lists; when a read throws, these events are skipped.
            if (nodeChanged)
                BaseObjectChanged?.Invoke(this, NodeId);
            if (inspectionChanged)
                InspectionChanged?.Invoke(this, InspectionId);
        }

        /// <summary>
        /// ToList runs the query at once, and each call builds new row models over freshly read
        /// entities.
        /// </summary>
        private IEnumerable<NodeEntryRowModel> ReadEntries()
        {
            return Project.UserDatabase.ExecuteFunc(context =>
                    context.NODENTRY.Where(e => e.NOE_Node_FK == NodeId && e.NOE_Deleted == null).OrderBy(e => e.NOE_SortOrder).ToList())
                .Select(e => new NodeEntryRowModel(e, DataProvider)).ToList();
        }

        /// <summary>
        /// An empty column set when there is no template or it has no view of that name.
        /// </summary>
        private static IEnumerable<GridColumnInfo> ViewColumns(WCTemplate template, string viewName)
        {
            return template?.Views.FirstOrDefault(v => v.Name == viewName)?.ToColumnInfo(template) ?? Enumerable.Empty<GridColumnInfo>();
        }
    }
}
