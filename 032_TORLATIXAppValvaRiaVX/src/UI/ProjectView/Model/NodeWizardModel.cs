/*
 * Wraps a NodeModel for a node wizard and exposes it through the node, node-entry and node-part
 * object model interfaces. SetNodeData copies the current node, inspection and row lists from the
 * NodeModel, and events raised by the NodeModel are passed on to the wizard's listeners. Save
 * captures protected node values, adds data for the connected sections, merges every row model and
 * gathers all changes. It then saves everything through the ViewModelDataProvider and, on success,
 * clears the changes, recalculates invert levels and records any audit entries. Whether parts and
 * entries may be added is read again from the template on each query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.Models.View.CompiledQueries;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Helpers;
using TORLATIX.ValvaRia.LOGIC.CommonFeatures;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    internal partial class NodeWizardModel : INodeObjectModel, INodeEntryObjectModel, IBaseObjectModel, INodePartObjectModel
    {
        /// <summary>
        /// Writes to the NodeEditor component log; MarkShapeModified uses it to log when a node's
        /// coordinates or shape change.
        /// </summary>
        private static readonly ILogger _logger = Logger.Get<NodeWizardModel>(VXComponent.NodeEditor);

        private NODE _node;
        private NODINSP _nodinsp;
        private List<NODENTRY> _nodentries;
        private Guid _nodePartId;
        private Guid _nodeEntryId;
        private NodeModel _nodeModel;
        private ViewModelDataProvider _dataProvider;
        /// <summary>
        /// These two flags start true but are overwritten by SetModuleRestrictionsFromTemplate
        /// every time CanAddEntries or CanAddParts is read.
        /// </summary>
        private bool _canAddEntries = true;
        private bool _canAddParts = true;

        public event EventHandler<int> PageCountChanged;
        public event EventHandler<Guid> NodeEntryChanged;
        public event EventHandler<FontData> GridEditFontChanged;
        public event EventHandler<FontData> GridListFontChanged;
        public event EventHandler<Guid> BaseObjectChanged;
        public event EventHandler<Guid> InspectionChanged;
        public event EventHandler<Guid> NodePartChanged;
        public event EventHandler NodeDataChanged;
        public event EventHandler<Guid> JobPositionChanged;
        public event EventHandler<Guid> ModelUpdatedAfterBaseObjectChange;
        public event EventHandler<Guid> JobPositionCostChanged;
        public event EventHandler SettingsSaved;
        public event EventHandler<Guid> NodeChanged;

        /// <summary>
        /// The NodeModel keeps references to this instance through these subscriptions until
        /// DetachEventHandlers removes them, so call it when the wizard closes.
        /// </summary>
        public NodeWizardModel(NodeModel nodeModel, ViewModelDataProvider dataProvider, bool createNew)
        {
            _nodeModel = nodeModel;
            _dataProvider = dataProvider;
            IsNewNode = createNew;
            _nodeModel.BaseObjectChanged += OnNodeChanged;
            _nodeModel.NodeDataChanged += NodeDataChangedRelay;
        }

        /// <summary>
        /// The value is worked out from the template on every read, so a change to Template shows
        /// up on the next read.
        /// </summary>
        public bool CanAddEntries
        {
            get
            {
                SetModuleRestrictionsFromTemplate();
                return _canAddEntries;
            }
        }

        public bool CanAddParts
        {
            get
            {
                SetModuleRestrictionsFromTemplate();
                return _canAddParts;
            }
        }

        public bool IsNewNode { get; private set; }

        public Guid NodeId { get; set; }

        public Guid InspectionId { get; set; }

        public Guid JobPosId { get; set; }

        /// <summary>
        /// NodePartChanged is raised only when the id actually changes; assigning the same id again
        /// raises nothing.
        /// </summary>
        public Guid NodePartId
        {
            get { return _nodePartId; }
            set
            {
                if (_nodePartId != value)
                {
                    _nodePartId = value;
                    NodePartChanged?.Invoke(this, _nodePartId);
                }
            }
        }

        public Guid JobPosCostId { get; set; }

        public NODE CurrentNode
        {
            get { return _node; }
            set { _node = value; }
        }

        public NODINSP CurrentNodInsp
        {
            get { return _nodinsp; }
            set { _nodinsp = value; }
        }

        public int PageCount => 0;

        public int PageSize => 0;

        public bool IsBaseObjectChanging { get; private set; }

        public SewerItemType BaseObjectType => SewerItemType.Node;

        public IEnumerable<GridColumnInfo> BaseObjectColumns => new List<GridColumnInfo>();

        /// <summary>
        /// Dereferences _node, so CurrentNode must be set first, for example by SetNodeData.
        /// </summary>
        public Guid BaseObjectId => _node.OBJ_PK;

        public IMainSewerObject BaseObject => _node;

        public IObjectInspection CurrentInspection => CurrentNodInsp;

        public WCTemplate Template { get; set; }

        public FontData GridEditFont { get; set; }

        public FontData GridListFont { get; set; }

        public bool LayoutInProgress { get; set; }

        public GridModelBindingList<NodeRowModel> Nodes { get; set; }

        public GridModelBindingList<NodInspRowModel> Inspections { get; set; }

        public GridModelBindingList<NodeEntryRowModel> NodeEntries { get; set; }

        public GridModelBindingList<NodePartRowModel> NodeParts { get; set; }

        public GridModelBindingList<JobPosCostRowModel> JobPosCosts { get; set; }

        public GridModelBindingList<ObservationRowModel> Observations { get; set; }

        public Guid NodeEntryId
        {
            get { return _nodeEntryId; }
            set
            {
                if (_nodeEntryId != value)
                {
                    _nodeEntryId = value;
                    NodeEntryChanged?.Invoke(this, _nodeEntryId);
                }
            }
        }

        public JOBPOS CurrentJobPos { get; set; }

        /// <summary>
        /// Returns false when there is no inspection. Otherwise it looks up the template named by
        /// INS_Template_REF, then the detail_n_inspection view, then its INS_AXIALREF column, that
        /// column's value list, and finally the item whose Key equals INS_AxialRef. It returns true
        /// only if that item's InternalKey parses to 2. For example, "2" gives true, while "1", an
        /// empty key or a missing view gives false.
        /// </summary>
        public bool AreNodeEntriesPositionsFromBottom
        {
            get
            {
                if (CurrentNodInsp == null)
                    return false;

                // Stays -1 whenever any lookup step fails or the key cannot be parsed, which makes
                // the result false.
                int axialRef = -1;
                WCTemplate template = XmlTemplates.GetWCTemplate(CurrentNodInsp.INS_Template_REF.Value);
                TemplateView view = template.Views.FirstOrDefault(t => t.Name == "detail_n_inspection");
                TemplateColumn tplCol = view?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName.ToUpperInvariant() == "INS_AXIALREF");
                if (tplCol != null && !string.IsNullOrEmpty(tplCol.ValueListName))
                {
                    TemplateValueList valueList = template.ValueLists.FirstOrDefault(t => t.Name == tplCol.ValueListName);
                    if (valueList != null)
                    {
                        TemplateValueListItem item = valueList.Items.FirstOrDefault(t => t.Key == CurrentNodInsp.INS_AxialRef);
                        if (!string.IsNullOrEmpty(item?.InternalKey))
                            int.TryParse(item.InternalKey, out axialRef);
                    }
                }
                return axialRef == 2;
            }
        }

        /// <summary>
        /// Uses the wizard's own Template first, then the project's current node template. If
        /// neither exists, both flags become false. A flag is true only when its view exists and
        /// has at least one column; a missing view or null Columns makes the comparison false.
        /// </summary>
        private void SetModuleRestrictionsFromTemplate()
        {
            WCTemplate template = Template ?? WCProject.CurrentProject?.CurrentTemplateNode;
            _canAddParts = template != null && template.Views.FirstOrDefault(t => t.Name == "detail_n_part_ukn")?.Columns?.Count > 0;
            _canAddEntries = template != null && template.Views.FirstOrDefault(t => t.Name == "detail_n_entry")?.Columns?.Count > 0;
        }

        /// <summary>
        /// Observations are always reported as not allowed in the wizard.
        /// </summary>
        public void EvaluateTemplateConditions(out bool addPartsAllowed, out bool addEntriesAllowed, out bool addObservationsAllowed)
        {
            addPartsAllowed = CanAddParts;
            addEntriesAllowed = CanAddEntries;
            addObservationsAllowed = false;
        }

        /// <summary>
        /// Copies the inspection state from the NodeModel before raising the event, so handlers
        /// read the updated values. The original sender is passed on.
        /// </summary>
        private void NodeDataChangedRelay(object s, EventArgs e)
        {
            CurrentNodInsp = _nodeModel.CurrentNodInsp;
            InspectionId = _nodeModel.InspectionId;
            NodeDataChanged?.Invoke(s, e);
        }

        /// <summary>
        /// Passes the NodeModel's BaseObjectChanged event on as NodeChanged.
        /// </summary>
        private void OnNodeChanged(object sender, Guid id)
        {
            NodeChanged?.Invoke(sender, id);
        }

        public void DetachEventHandlers()
        {
            _nodeModel.BaseObjectChanged -= OnNodeChanged;
            _nodeModel.NodeDataChanged -= NodeDataChangedRelay;
        }

        /// <summary>
        /// Stops at the first changed row. Node rows are checked without IsNew, and inspections are
        /// checked with HasChanges(true). All four lists must be assigned, because Any on a null
        /// list throws.
        /// </summary>
        internal bool HasChanges()
        {
            if (Nodes.Any(node => node.HasChanges(false)))
                return true;
            if (Inspections.Any(insp => insp.HasChanges(true) || insp.IsNew))
                return true;
            if (NodeParts.Any(nodPart => nodPart.HasChanges(false) || nodPart.IsNew))
                return true;
            if (NodeEntries.Any(nodEntry => nodEntry.HasChanges(false) || nodEntry.IsNew))
                return true;
            return false;
        }

        /// <summary>
        /// Nodes is filled with exactly one row, for the NodeModel's current node. The binding
        /// lists must already be assigned.
        /// </summary>
        internal void SetNodeData()
        {
            Nodes.ReplaceWith(new List<NodeRowModel> { _nodeModel.GetNodeRowModel(_nodeModel.CurrentNode.OBJ_PK) }, false);
            NodeParts.ReplaceWith(_nodeModel.NodeParts, false);
            NodeEntries.ReplaceWith(_nodeModel.NodeEntries, false);
            Inspections.ReplaceWith(_nodeModel.Inspections, false);
            CurrentNode = _nodeModel.CurrentNode;
            NodeId = _nodeModel.NodeId;
            CurrentNodInsp = _nodeModel.CurrentNodInsp;
            InspectionId = _nodeModel.InspectionId;
        }

        /// <summary>
        /// The steps run in this order: audit snapshot, section auto-naming, shape marking, merging
        /// each row and collecting its changes, extra observation changes, inspection auto-naming,
        /// save, and then the post-save work. The sorting at the end runs whether or not anything
        /// was saved.
        /// </summary>
        public bool Save()
        {
            // Stays null when Nodes is null; RecordIfProtectedChange then returns without logging
            // anything.
            ProtectedNodeAudit.Snapshot auditSnapshot = null;
            if (Nodes != null)
            {
                // Uses only the first row and throws if Nodes is empty. The snapshot reads the
                // stored values before the save, so protected level and reference changes can be
                // compared afterwards.
                NodeRowModel nodeRow = Nodes[0];
                auditSnapshot = ProtectedNodeAudit.Capture(nodeRow.Id);
                // Each list is null when there is no current project. The lists are assigned
                // before ApplyAutoNamingForConnectedSections so that step can use them.
                List<SECTION> fromSections = WCProject.CurrentProject?.UserDatabase.ExecuteFunc(context =>
                    NodeGeometryHelper.GetConnectedFromSections(nodeRow.Id, context));
                List<SECTION> toSections = WCProject.CurrentProject?.UserDatabase.ExecuteFunc(context =>
                    NodeGeometryHelper.GetConnectedToSections(nodeRow.Id, context));
                nodeRow.ConnectedFromSections = fromSections;
                nodeRow.ConnectedToSections = toSections;
                nodeRow.ApplyAutoNamingForConnectedSections();
                // Runs before the rows are merged, so its edits to the node object are in place
                // when the changes are gathered.
                MarkShapeModified(nodeRow);
            }

            EditModelChanges changes = new EditModelChanges();
            // Visits nodes, parts, entries and inspections in that order, merging each row before
            // reading its changes.
            ForEachRowModel(rowModel =>
            {
                rowModel.Merge();
                changes.Add(rowModel.GetChanges());
            });

            // Adds depth changes for the observations of inspections whose direction was reversed,
            // and new observation positions for nodes whose region position changed.
            Inspections?.Where(i => i.WasDirectionReversed())
                .ForEach(ins => changes.Add(ins.ChangeObservationsDepths()));

            Nodes?.Where(i => i.WasRegionNodePositionChanged())
                .ForEach(nod => changes.Add(nod.CalculateNewObservationsPositions()));

            // Runs for every inspection, not only the changed ones, using the current node and the
            // inspection's own template reference.
            if (Inspections != null)
            {
                foreach (NodInspRowModel inspection in Inspections)
                {
                    var nodInsp = (NODINSP)inspection.DataObject;
                    AutoNamingService.PerformInspectionAutoNaming(nodInsp, CurrentNode, nodInsp.INS_Template_REF);
                }
            }

            // A save counts as successful only when the provider reports more than zero saved
            // items. With zero, the row changes stay pending and neither invert levels nor audit
            // entries are processed.
            bool saved = _dataProvider.SaveChanges(changes) > 0;
            if (saved)
            {
                ForEachRowModel(rowModel => rowModel.ClearChanges());
                PostSaveUpdateInvertLevels();
                ProtectedNodeAudit.RecordIfProtectedChange(auditSnapshot, "VxNodeEditor");
            }

            _nodeModel.NodeEntries.Sort();
            _nodeModel.NodeParts.Sort();
            return saved;
        }

        /// <summary>
        /// The flag is cleared before each calculation, so a node is recalculated once per save.
        /// ToList materializes the filtered rows before the loop changes their flags.
        /// </summary>
        private void PostSaveUpdateInvertLevels()
        {
            Nodes?.Where(t => t.RunCalculateInvertLevelsAfterSave).ToList().ForEach(node =>
            {
                node.RunCalculateInvertLevelsAfterSave = false;
                _dataProvider.ExecuteCalculateInvertLevels(node.DataObject as NODE);
            });
        }

        /// <summary>
        /// Does nothing unless the shape was modified. Otherwise it marks the shape as manual,
        /// takes the activity type for a coordinate change (which may be null) and logs the node
        /// key.
        /// </summary>
        private void MarkShapeModified(NodeRowModel nodeRow)
        {
            if (nodeRow.WasShapeModified())
            {
                nodeRow.MarkShapeAsManual();
                int? activityType = StandardSpecificLogic.GetUpdatedActivityTypeForCoordinateChange(nodeRow.DataObject as NODE);
                if (nodeRow.DataObject is NODE node)
                {
                    node.OBJ_ActivityType = activityType;
                    _logger.Info("Node '{0}' coordinates/shape changed via Node Wizard (source: {1}).", node.OBJ_Key, "VxNodeEditor");
                }
            }
        }

        /// <summary>
        /// Always returns null; this model fills its node rows in SetNodeData.
        /// </summary>
        public NodeRowModel CreateNodeRowModel(bool performValueTransfer, bool isNew)
        {
            return null;
        }

        /// <summary>
        /// Creates the inspection for CurrentNode with the "TVI" argument, clears its NODE
        /// reference and wraps it in a row model marked as new.
        /// </summary>
        public NodInspRowModel CreateNewInspectionRowModel(bool performValueTransfer)
        {
            NODINSP inspection = WCProject.CurrentProject.ObjectCreator.NewInspection(CurrentNode, performValueTransfer, "TVI");
            inspection.NODE = null;
            return new NodInspRowModel(inspection, _dataProvider, true);
        }

        /// <summary>
        /// CurrentNode must be set; the new inlet row is marked as new.
        /// </summary>
        public NodeEntryRowModel CreateNewInletRowModel(int sortOrder = 0)
        {
            return new NodeEntryRowModel(WCProject.CurrentProject.ObjectCreator.NewNodeInlet(CurrentNode.OBJ_PK, sortOrder), _dataProvider, true);
        }

        public NodeEntryRowModel CreateNewOutletRowModel(int sortOrder = 0)
        {
            return new NodeEntryRowModel(WCProject.CurrentProject.ObjectCreator.NewNodeOutlet(CurrentNode.OBJ_PK, sortOrder), _dataProvider, true);
        }

        public NodeEntryRowModel CreateNewEntryRowModel(int sortOrder = 0)
        {
            // Creates a general node entry with a null second argument, unlike the inlet and
            // outlet factories.
            return new NodeEntryRowModel(WCProject.CurrentProject.ObjectCreator.NewNodeEntry(CurrentNode.OBJ_PK, null, sortOrder), _dataProvider, true);
        }

        /// <summary>
        /// Always returns null; entries are created with CreateNewInletRowModel,
        /// CreateNewOutletRowModel or CreateNewEntryRowModel.
        /// </summary>
        public NodeEntryRowModel CreateNewNodeEntry()
        {
            return null;
        }

        public NodePartRowModel CreateNewNodePart(string type = null, int sortOrder = 0)
        {
            return new NodePartRowModel(WCProject.CurrentProject.ObjectCreator.NewNodePart(CurrentNode.OBJ_PK, type, sortOrder), _dataProvider, true);
        }

        public Task GetInspectionsAsync()
        {
            return Task.CompletedTask;
        }

        public IEnumerable<GridColumnInfo> GetNodeColumnsInfo(bool edit)
        {
            return new List<GridColumnInfo>();
        }

        public int GetNodePageNumber(Guid nodeId)
        {
            return 0;
        }

        /// <summary>
        /// Returns only parts of NodeId whose deleted marker is null.
        /// </summary>
        public IEnumerable<NODPART> GetNodeParts()
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.NODPART.Where(entry => entry.NOP_Node_FK == NodeId && entry.NOP_Deleted == null));
        }

        /// <summary>
        /// Returns only entries of NodeId whose deleted marker is null.
        /// </summary>
        public IEnumerable<NODENTRY> GetNodeEntries()
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.NODENTRY.Where(entry => entry.NOE_Node_FK == NodeId && entry.NOE_Deleted == null));
        }

        /// <summary>
        /// Returns only inspections of NodeId whose deleted marker is null.
        /// </summary>
        public IEnumerable<NODINSP> GetInspectionsList()
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.NODINSP.Where(insp => insp.INS_Node_FK == NodeId && insp.INS_Deleted == null));
        }

        /// <summary>
        /// Always returns null; the wizard's node row comes from the NodeModel in SetNodeData.
        /// </summary>
        public NodeRowModel GetNodeRowModel(Guid nodeId)
        {
            return null;
        }

        public Task GetNodesAsync(int page = 1, bool updatePageCount = false)
        {
            return Task.CompletedTask;
        }

        public IEnumerable<GridColumnInfo> GetNodInspColumnsInfo(bool edit)
        {
            return new List<GridColumnInfo>();
        }

        public void UpdatePageCount()
        {
        }

        /// <summary>
        /// Discards the pending changes of every row without saving them.
        /// </summary>
        internal void ClearChanges()
        {
            ForEachRowModel(rowModel => rowModel.ClearChanges());
        }

        /// <summary>
        /// Null lists are skipped, so the action runs only for the rows that are assigned.
        /// </summary>
        private void ForEachRowModel(Action<EditModelBase> foreachRow)
        {
            Nodes?.ForEach(node => foreachRow(node));
            NodeParts?.ForEach(nodPart => foreachRow(nodPart));
            NodeEntries?.ForEach(nodEntry => foreachRow(nodEntry));
            Inspections?.ForEach(insp => foreachRow(insp));
        }

        /// <summary>
        /// An empty NodeId returns an empty array without touching the database. Otherwise the rows
        /// are loaded first and then sorted by NOB_SortOrder in memory.
        /// </summary>
        public NODBLDG[] GetNodeBuildings()
        {
            if (NodeId == Guid.Empty)
                return new NODBLDG[0];

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                NodeCompiledQueries.NodeBuildingsCompiledQuery(context, NodeId)
                    .ToList()
                    .OrderBy(o => o.NOB_SortOrder)
                    .ToArray());
        }

        public Task GetNodeEntriesAsync(bool reorder = false)
        {
            return Task.CompletedTask;
        }

        public Task GetNodePartsAsync(bool reorder = false)
        {
            return Task.CompletedTask;
        }

        public IEnumerable<GridColumnInfo> GetNodeEntryColumnsInfo(bool edit)
        {
            return new List<GridColumnInfo>();
        }

        public IEnumerable<GridColumnInfo> GetNodePartColumnsInfo(bool edit, string viewType = "")
        {
            return new List<GridColumnInfo>();
        }

        public void ResetSortOrder()
        {
        }

        /// <summary>
        /// Removes the row by id from the list that matches its data type. A null type, or a type
        /// other than inspection, part or entry, is ignored.
        /// </summary>
        public void Remove(NodeWizardRowModel rowModel)
        {
            Type type = rowModel.Type;
            if (type == null)
                return;

            if (type == typeof(NODINSP))
            {
                Inspections.Remove(rowModel.Id);
                return;
            }
            if (type == typeof(NODPART))
            {
                NodeParts.Remove(rowModel.Id);
                return;
            }
            if (type == typeof(NODENTRY))
            {
                NodeEntries.Remove(rowModel.Id);
            }
        }
    }
}
