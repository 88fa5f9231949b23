/*
 * Wraps one sewer section entity as an editable grid row and keeps the section's from-node and
 * to-node, their latest node inspections and an optional main-line section cached alongside it.
 * Grid reads and writes go through GetValue and SetValue, which send columns either to the base
 * field tracking or straight into a cached node or main-line entity. Merge copies pending edits
 * into the entities, pushes section depths down to the nodes and redraws node shapes whose type
 * changed. GetChanges then adds the node and main-line entities to the base change set for saving.
 * Auto-naming, inspection-direction lists and a two-step flow-direction flip also read and update
 * the same cached nodes.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Validation;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Helpers;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using WCProject = TORLATIX.ValvaRia.Database.WCProject;
using static TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.TranslationsCompatibility;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Net.Enums;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting.Contexts;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section
{
    /// <summary>
    /// Row model for one SECTION. The cached nodes are not filled by the constructor. They are set
    /// through SetNodes, Update, UpdateReferences or Merge, so any member that reads _fromNode or
    /// _toNode sees null until one of those has run.
    /// </summary>
    public class SectionRowModel : EditModelBase, IMainObjectRowModel, INotifyPropertyChanged, IComparable, IComparable<SectionRowModel>
    {
        public override Guid Id => _section.OBJ_PK;
        public Guid? SectionRef => _section.OBJ_Section_REF;
        public override bool MetaDB => false;

        /// <summary>
        /// When true, renaming a node through the node-ID dialog also rebuilds that node's key from
        /// its group, group number and asset number (see UpdateStrangKey).
        /// </summary>
        public bool IsStrang { get; internal set; }

        /// <summary>
        /// Null-guarded, unlike Id and the node id properties, which read _section directly.
        /// </summary>
        public bool IsLateral => _section != null && _section.V_OBJ_IsLateral;

        public Guid? FromNodeId => _section.OBJ_FromNode_REF;
        public Guid? ToNodeId => _section.OBJ_ToNode_REF;

        /// <summary>
        /// Queries the data provider on every read instead of returning the cached _toNode. It
        /// reflects the reference stored on the section entity, not a pending edit.
        /// </summary>
        public NODE ToNodeId_NODE
        {
            get
            {
                if (ToNodeId.HasValue)
                {
                    return _dataProvider.GetNode(ToNodeId.Value);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the cached from-node. This is null until one of the loading paths has set it.
        /// </summary>
        public NODE GetUpstreamNode()
        {
            return _fromNode;
        }

        public NODE GetDownstreamNode()
        {
            return _toNode;
        }

        private ILogger _logger = Logger.Get<SectionRowModel>(VXComponent.VX_APP_30001);
        /// <summary>
        /// The _*OriginalType fields record a node's OBJ_Type when the node was attached.
        /// TryUpdateNodeShape compares against them to detect a type change that needs a new shape.
        /// </summary>
        private NODE _fromNode;
        private NODINSP _fromNodInsp;
        private string _fromNodeOriginalType;
        private NODE _toNode;
        private NODINSP _toNodInsp;
        private string _toNodeOriginalType;
        private SECTION _section;
        private SECTION _mainLineSection;
        /// <summary>
        /// Display keys of the main line's end nodes, served for the virtual main-line node
        /// columns.
        /// </summary>
        private string _mainLineFromNodeKey;
        private string _mainLineToNodeKey;
        private DateTime? _lastInspectionDate;
        /// <summary>
        /// Lazy-load flag for _lastInspectionDate. False means the next read queries the provider.
        /// </summary>
        private bool _isValidLastInspectionDate;
        /// <summary>
        /// Set from outside; only its emptiness is checked, in IsConnectedWithObservations.
        /// </summary>
        private Guid[] _connectedObservationIds;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Defaults to a no-op so callers can invoke it without a null check. It fires on every
        /// from-node or to-node reference change and on OBJ_FlowDir edits.
        /// </summary>
        public Action InspectionDirUpdateHandler { get; set; } = () => { };

        /// <summary>
        /// Composite bound-column names of the form "reference field|property", here
        /// "OBJ_Section_REF|OBJ_FromNode_REF". GetSectionValue matches them to return the cached
        /// main-line node keys.
        /// </summary>
        public const string MAINLINE_FROM_NODE_KEY = nameof(SECTION.OBJ_Section_REF) + "|" + nameof(SECTION.OBJ_FromNode_REF);
        public const string MAINLINE_TO_NODE_KEY = nameof(SECTION.OBJ_Section_REF) + "|" + nameof(SECTION.OBJ_ToNode_REF);

        /// <summary>
        /// Same "reference|property" form for node columns, e.g. "OBJ_FromNode_REF|OBJ_Group".
        /// </summary>
        public string FromNodeGroup { get; } = nameof(SECTION.OBJ_FromNode_REF) + "|" + nameof(NODE.OBJ_Group);
        public string FromNodeGroupNo { get; } = nameof(SECTION.OBJ_FromNode_REF) + "|" + nameof(NODE.OBJ_GroupNo);
        public string FromNodeAssetNr { get; } = nameof(SECTION.OBJ_FromNode_REF) + "|" + nameof(NODE.OBJ_AssetNumber);
        public string ToNodeGroup { get; } = nameof(SECTION.OBJ_ToNode_REF) + "|" + nameof(NODE.OBJ_Group);
        public string ToNodeGroupNo { get; } = nameof(SECTION.OBJ_ToNode_REF) + "|" + nameof(NODE.OBJ_GroupNo);
        public string ToNodeAssetNr { get; } = nameof(SECTION.OBJ_ToNode_REF) + "|" + nameof(NODE.OBJ_AssetNumber);

        /// <summary>
        /// The isNew flag selects how GetCurrentInspectionRowModel finds an inspection and how
        /// depth edits are validated.
        /// </summary>
        public SectionRowModel(SECTION section, ViewModelDataProvider dataProvider, bool isNew = false) : base(section, dataProvider)
        {
            IsNew = isNew;
            _section = section;
        }

        /// <summary>
        /// After the provider recalculates, the section and both nodes are re-read so the row shows
        /// the stored results. A missing reference leaves the matching node null.
        /// </summary>
        public override void ExecuteCalculateInvertLevels()
        {
            _dataProvider.ExecuteCalculateInvertLevels(_section, _fromNode, _toNode);

            // Reload para mostrar valores actualizados
            _section = _dataProvider.GetSection(_section.OBJ_PK);
            _fromNode = _section.OBJ_FromNode_REF.HasValue ? _dataProvider.GetNode(_section.OBJ_FromNode_REF.Value) : null;
            _toNode = _section.OBJ_ToNode_REF.HasValue ? _dataProvider.GetNode(_section.OBJ_ToNode_REF.Value) : null;
        }

        /// <summary>
        /// Only existing rows and the two depth columns (compared case-insensitively) are checked.
        /// All other edits return false and are never cancelled.
        /// </summary>
        protected override bool IsBeforeFieldValueChangedCancelled(GridColumnInfo column, object oldValue, object newValue)
        {
            var boundColumn = column.BoundColumn;
            var caption = column.Caption ?? boundColumn;

            if (!IsNew)
            {
                if (StringExtensions.EqualsCaseLess(nameof(SECTION.OBJ_FromNodeDepth), boundColumn) ||
                    StringExtensions.EqualsCaseLess(nameof(SECTION.OBJ_ToNodeDepth), boundColumn))
                {
                    // The dialog appears unless the user chose to remember a choice. The last
                    // choice is passed in as the default, and both callbacks write the user's
                    // answer back into UISettings.
                    var showDialog = !UISettings.Current.SectionRowModel_DepthChange_RememberChoice;
                    var hasInvertLevel = UISettings.Current.SectionRowModel_DepthChange_LastChoice;

                    var shouldCancel = ObjectEditValidation.ValidateDepthFieldChange(
                        this, 
                        showDialog,
                        hasInvertLevel,
                        caption,
                        dialogResult => UISettings.Current.SectionRowModel_DepthChange_LastChoice = dialogResult,
                        rememberChoice => UISettings.Current.SectionRowModel_DepthChange_RememberChoice = rememberChoice);

                    // A true result from the validator lets the edit go ahead and schedules
                    // invert-level recalculation after save. A false result cancels the edit.
                    RunCalculateInvertLevelsAfterSave = shouldCancel;
                    return !shouldCancel;
                }
            }

            return false;
        }

        /// <summary>
        /// The clone receives the same section entity and node instances, not copies, so edits to
        /// entity fields through either row model affect both.
        /// </summary>
        public override EditModelBase Clone()
        {
            var clone = new SectionRowModel(_section, _dataProvider, false);
            clone.SetNodes(_fromNode, _toNode);
            clone.IsClone = true;
            return clone;
        }

        /// <summary>
        /// New rows use the first SECINSP already attached to the entity, so at least one must
        /// exist. Existing rows prefer the inspection selected in the project view and fall back to
        /// the latest stored one.
        /// </summary>
        internal SecInspRowModel GetCurrentInspectionRowModel()
        {
            if (IsNew)
            {
                return new SecInspRowModel(_section.SECINSP.ElementAt(0), _dataProvider, true);
            }
            
            Guid? selectedInspectionId = null;
            var sectionModel = WCProject.CurrentProject.ProjectModel as ProjectModel;
            // The selected inspection is used only when the project view is showing this very
            // section and has a non-empty inspection id.
            if (sectionModel?.SectionModel?.SectionId == Id && sectionModel.SectionModel.InspectionId != Guid.Empty)
            {
                selectedInspectionId = sectionModel.SectionModel?.InspectionId;
            }
            
            var si = selectedInspectionId.HasValue ?
                _dataProvider.GetSectionInspection(selectedInspectionId.Value) :
                _dataProvider.GetLatestSecInsp(Id);

            // With no stored inspection, a new one is created for the section and wrapped as a new
            // row so it is saved with the section.
            if (si == null)
            {
                si = WCProject.CurrentProject.ObjectCreator.NewInspection(_section, true, true);
                return new SecInspRowModel(si, _dataProvider, true);
            }
            return new SecInspRowModel(si, _dataProvider);
        }

        public int GetInspectionsCount()
        {
            // The type code "LAT" is passed as the lateral flag to the count query. GetInspections
            // uses the same test.
            return _dataProvider.GetSecInspCount(Id, _section.OBJ_Type == "LAT");
        }

        public int GetDocumentsCount()
        {
            return _dataProvider.GetSecDocCount(Id);
        }

        internal SECINSP GetLatestInspectionWithRehab()
        {
            return _dataProvider.GetLatestSecInspWithRehab(Id);
        }

        /// <summary>
        /// Lazy cached value. The first read after InvalidateLastInspectionDate queries the
        /// provider. A value set while the cache is invalid is overwritten by that next read.
        /// </summary>
        DateTime? LastInspectionDate
        {
            get
            {
                if (!_isValidLastInspectionDate)
                {
                    _isValidLastInspectionDate = true;
                    UpdateLastInspectionDate();
                }
                return _lastInspectionDate;
            }
            set => _lastInspectionDate = value;
        }

        internal void InvalidateLastInspectionDate()
        {
            _isValidLastInspectionDate = false;
        }

        private DateTime? UpdateLastInspectionDate()
        {
            return _lastInspectionDate = _dataProvider.GetSecLastInspectionDate(Id);
        }

        internal IList<SecInspRowModel> GetInspections()
        {
            return _dataProvider.GetSectionInspections(Id, _section.OBJ_Type == "LAT");
        }

        public bool HasFromNodeIDChanged()
        {
            return HasNodeIDChanged(FromNodeId, nameof(SECTION.OBJ_FromNode_REF));
        }

        public bool HasToNodeIDChanged()
        {
            return HasNodeIDChanged(ToNodeId, nameof(SECTION.OBJ_ToNode_REF));
        }

        /// <summary>
        /// True when the section had a stored reference or the field was edited, and the current
        /// value is non-null. Example: stored reference null, field untouched → false, so a
        /// first-time assignment is not treated as a node-ID change.
        /// </summary>
        private bool HasNodeIDChanged(Guid? originalNodeId, string nodeRefFieldName)
        {
            return (originalNodeId.HasValue || FieldModified(nodeRefFieldName)) && GetValue(nodeRefFieldName) != null;
        }

        /// <summary>
        /// With the full module licence, editing the key of an existing from-node or to-node asks
        /// the user what to do. ModifyNodeID renames the cached node in place and keeps the
        /// reference. CopyNode falls back to base handling. Cancel keeps the current node's PK and
        /// returns false.
        /// </summary>
        public override bool TrySetOrUpdateReference(string refFieldName, string propertyNameInReferencedObject, string newKey, out Guid newReference)
        {
            if (CurrentLicense.CheckModule(Modules.SectionInspection_AutonamingByNode_EditingNodeId).Value == LicResult.FullLicence)
            {
                // Built as a lambda so the dialog opens only when a branch below needs it. It
                // reads and writes its settings through the common configuration at user scope,
                // and both node branches use it.
                Func<NodeIDChangeDialog.NodeIDChangeDialogResult> askForFromNode =
                    () => NodeIDChangeDialog.AskToChangeNodeID(Super.TheMainForm,
                        (key, value) => TORLATIXCommon.Application.Configuration.SetCommon(key, ConfigControl.User, value),
                        key => TORLATIXCommon.Application.Configuration.GetCommon(key)?.FirstOrDefault() as string,
                        UISettings.Current.GeneralSettings_AlwaysShowNodeIdPopup);

                // Requires a cached from-node, since ModifyNodeID and Cancel both dereference it.
                // Any other dialog result drops through to the to-node check and then to base
                // handling.
                if (refFieldName == nameof(SECTION.OBJ_FromNode_REF) && HasFromNodeIDChanged() && _fromNode != null)
                {
                    var result = askForFromNode();
                    switch (result)
                    {
                        case NodeIDChangeDialog.NodeIDChangeDialogResult.ModifyNodeID:
                            _fromNode.SetValue(propertyNameInReferencedObject, newKey);
                            if (IsStrang)
                            {
                                UpdateStrangKey(_fromNode);
                            }
                            newReference = _fromNode.OBJ_PK;
                            return true;
                        case NodeIDChangeDialog.NodeIDChangeDialogResult.CopyNode:
                            return base.TrySetOrUpdateReference(refFieldName, propertyNameInReferencedObject, newKey, out newReference);
                        case NodeIDChangeDialog.NodeIDChangeDialogResult.Cancel:
                            newReference = _fromNode.OBJ_PK;
                            return false;
                    }
                }

                // Mirror of the from-node branch for the destination node, using the same dialog.
                if (refFieldName == nameof(SECTION.OBJ_ToNode_REF) && HasToNodeIDChanged() && _toNode != null)
                {
                    var result = askForFromNode();
                    switch (result)
                    {
                        case NodeIDChangeDialog.NodeIDChangeDialogResult.ModifyNodeID:
                            _toNode.SetValue(propertyNameInReferencedObject, newKey);
                            if (IsStrang)
                            {
                                UpdateStrangKey(_toNode);
                            }
                            newReference = _toNode.OBJ_PK;
                            return true;
                        case NodeIDChangeDialog.NodeIDChangeDialogResult.CopyNode:
                            return base.TrySetOrUpdateReference(refFieldName, propertyNameInReferencedObject, newKey, out newReference);
                        case NodeIDChangeDialog.NodeIDChangeDialogResult.Cancel:
                            newReference = _toNode.OBJ_PK;
                            return false;
                    }
                }
            }
            return base.TrySetOrUpdateReference(refFieldName, propertyNameInReferencedObject, newKey, out newReference);
        }

        /// <summary>
        /// Starts from the base change set and adds the cached node, node-inspection and main-line
        /// entities, so edits made directly on those entities are saved too.
        /// </summary>
        public override EditModelChanges GetChanges()
        {
            var changes = base.GetChanges();
            AddNodeChanges(changes);
            AddMainLineChanges(changes);
            return changes;
        }

        /// <summary>
        /// Null or deleted nodes are ignored and the previous cached node is kept, so this method
        /// cannot clear a node. Each accepted node also records its current type for later shape
        /// updates.
        /// </summary>
        public void SetNodes(NODE fromNode, NODE toNode)
        {
            if (fromNode != null && !fromNode.IsDeleted())
            {
                _fromNode = fromNode;
                _fromNodeOriginalType = fromNode.OBJ_Type;
            }
            if (toNode != null && !toNode.IsDeleted())
            {
                _toNode = toNode;
                _toNodeOriginalType = toNode.OBJ_Type;
            }
        }

        /// <summary>
        /// A node already in the Added list is a newly created node: its NODPART children are also
        /// added. Otherwise the node is marked Modified. Its cached inspection goes into the same
        /// state as the node.
        /// </summary>
        private void AddNodeChanges(EditModelChanges changes)
        {
            if (_fromNode != null)
            {
                var fromAlreadyExists = changes.UserDBObjects[EntityState.Added].Contains(_fromNode);
                if (!fromAlreadyExists)
                {
                    changes.UserDBObjects[EntityState.Modified].Add(_fromNode);
                }
                else
                {
                    changes.UserDBObjects[EntityState.Added].AddRange(_fromNode.NODPART);
                }

                if (_fromNodInsp != null)
                {
                    changes.UserDBObjects[fromAlreadyExists ? EntityState.Added : EntityState.Modified].Add(_fromNodInsp);
                }
            }
            // When both ends reference the same node, the to-node branch is skipped so that node
            // and its inspection appear only once.
            if (_fromNode != null && _toNode != null && _fromNode.OBJ_PK == _toNode.OBJ_PK)
            {
                return; //ensure nodes are added to the database only once, otherwise node would be added twice
            }
            if (_toNode != null)
            {
                var toAlreadyExists = changes.UserDBObjects[EntityState.Added].Contains(_toNode);
                if (!toAlreadyExists)
                {
                    changes.UserDBObjects[EntityState.Modified].Add(_toNode);
                }
                else
                {
                    changes.UserDBObjects[EntityState.Added].AddRange(_toNode.NODPART);
                }

                if (_toNodInsp != null)
                {
                    changes.UserDBObjects[toAlreadyExists ? EntityState.Added : EntityState.Modified].Add(_toNodInsp);
                }
            }
        }

        /// <summary>
        /// The main line is marked Modified unless it is already scheduled as Added.
        /// </summary>
        private void AddMainLineChanges(EditModelChanges changes)
        {
            if (_mainLineSection != null)
            {
                if (!changes.UserDBObjects[EntityState.Added].Contains(_mainLineSection))
                {
                    changes.UserDBObjects[EntityState.Modified].Add(_mainLineSection);
                }
            }
        }

        /// <summary>
        /// Updates the key of the given node and returns the non-deleted node with that key from the User Database,
        /// or the given node itself if no such node exists.
        /// </summary>
        /// <param name="node">The node we want the reference to be.</param>
        /// <returns>The existing node from the database, the given node, or null if the node has no key</returns>
        private NODE DefaultNodeKeyAndUpdateReference(NODE node)
        {
            if (node == null)
            {
                return null;
            }

            // The key is recomputed before the lookup so the query matches on the new key, not the
            // one the node had before.
            UpdateStrangKey(node);

            if (string.IsNullOrWhiteSpace(node.OBJ_Key))
            {
                //At least the Node must have an OBJ_Key
                return null;
            }

            // Loads the first non-deleted node with an equal key and its NODINSP collection inside
            // the same context call, so callers can read NODINSP from the returned node.
            var nodeInDatabase = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var nodeId = context.NODE.FirstOrDefault(x => x.OBJ_Key == node.OBJ_Key && x.OBJ_Deleted == null);
                if (nodeId != null)
                {
                    nodeId.NODINSP.Load();
                }
                return nodeId;
            });

            if (nodeInDatabase != null)
            {
                return nodeInDatabase;
            }

            return node;
        }

        /// <summary>
        /// Group and group number come from the node, or from this section's own values when the
        /// node's are null. They are written back to the node so the stored fields match the key.
        /// Example: node group null, section group "A" → node group becomes "A" and the key is
        /// built with "A".
        /// </summary>
        private void UpdateStrangKey(NODE node)
        {
            string nodeGroup = node.OBJ_Group ?? GetStringValue("OBJ_Group");
            string nodeGroupNo = node.OBJ_GroupNo ?? GetStringValue("OBJ_GroupNo");

            var keyTemplateParameters = new Dictionary<string, string>
            {
                { nameof(NODE.OBJ_Group), nodeGroup },
                { nameof(NODE.OBJ_AssetNumber), node.OBJ_AssetNumber},
                { nameof(NODE.OBJ_GroupNo), nodeGroupNo }
            };
            node.OBJ_Group = nodeGroup;
            node.OBJ_GroupNo = nodeGroupNo;
            node.OBJ_Key = ProjectInstance.GetDefaultNodeKey(keyTemplateParameters);
        }

        /// <summary>
        /// Runs only for references whose name contains the to-node field, including composite
        /// "OBJ_ToNode_REF|..." names, and only on lateral sections. There the newly created node
        /// gets type "CON".
        /// </summary>
        protected override void AfterInstanceCreated(EntityObject newObject, string refFieldName)
        {
            if (!refFieldName.Contains(nameof(SECTION.OBJ_ToNode_REF)))
            {
                return;
            }

            var section = DataObject as SECTION;
            if (section == null || !section.V_OBJ_IsLateral)
            {
                return;
            }

            ((NODE) newObject).OBJ_Type = "CON";
        }

        /// <summary>
        /// After the base merge, nodes created through reference columns replace the cached ones,
        /// and their first inspection becomes the cached inspection.
        /// </summary>
        public override void Merge()
        {
            base.Merge();

            if (_createdReferences.TryGetValue(nameof(SECTION.OBJ_FromNode_REF), out var newOriginNodeRef))
            {
                _fromNode = (NODE)newOriginNodeRef.Object;
                _fromNodInsp = _fromNode.NODINSP.FirstOrDefault();
            }

            if (_createdReferences.TryGetValue(nameof(SECTION.OBJ_ToNode_REF), out var newDestNodeRef))
            {
                _toNode = (NODE)newDestNodeRef.Object;
                _toNodInsp = _toNode.NODINSP.FirstOrDefault();
            }

            // A depth edit raises the node's depth only when it is unset or smaller. Example: node
            // 2.0 and section to-depth 2.5 → 2.5; a section depth of 1.8 leaves 2.0. Protected
            // imported nodes are left as they are.
            if (_fieldsModified.TryGetValue(nameof(SECTION.OBJ_ToNodeDepth), out var toNodeDepth) && _toNode != null && !IsProtectedNode(_toNode))
            {
                decimal? depth = (decimal?)toNodeDepth;
                if (!_toNode.OBJ_DepthToInvert.HasValue || _toNode.OBJ_DepthToInvert < depth)
                {
                    _toNode.OBJ_DepthToInvert = depth;
                    TORLATIX.ValvaRia.Helpers.StandardSpecificLogic.OnMergeModifiedFields(_toNode, _fieldsModified);
                }
            }

            if (_fieldsModified.TryGetValue(nameof(SECTION.OBJ_FromNodeDepth), out var fromNodeDepth) && _fromNode != null && !IsProtectedNode(_fromNode))
            {
                decimal? depth = (decimal?)fromNodeDepth;
                if (!_fromNode.OBJ_DepthToInvert.HasValue || _fromNode.OBJ_DepthToInvert < depth)
                {
                    _fromNode.OBJ_DepthToInvert = depth;
                    TORLATIX.ValvaRia.Helpers.StandardSpecificLogic.OnMergeModifiedFields(_fromNode, _fieldsModified);
                }
            }

            // Applied after the node depths so standard-specific section logic runs on the merged
            // field set. The shape update follows last so it sees the final node type and depth.
            TORLATIX.ValvaRia.Helpers.StandardSpecificLogic.OnMergeModifiedFields(_section, _fieldsModified);            

            TryUpdateNodeShape(_fromNode, _fromNodeOriginalType);
            TryUpdateNodeShape(_toNode, _toNodeOriginalType);
        }
        
        /// <summary>
        /// Protection requires the setting to be on, the node to be physical, and a geometry
        /// baseline to exist in the user database. With no current project the baseline check
        /// counts as absent.
        /// </summary>
        private bool IsProtectedNode(NODE node)
        {
            if (node == null || UISettings.Current?.GeneralSettings_ProtectImportedNodeGeometry != true)
            {
                return false;
            }
            if (!ImportedNodeProtection.IsPhysicalNode(node))
            {
                return false;
            }

            var hasMetadata = WCProject.CurrentProject?.UserDatabase.ExecuteFunc(context =>
                ImportedGeometryMetadataStore.HasBaseline(context, node.OBJ_PK)) ?? false;

            return ImportedNodeProtection.IsProtectedImportedNode(node, hasMetadata);
        }
        
        /// <summary>
        /// Acts only when the node's type differs from the one recorded when it was attached, and
        /// the node is not protected.
        /// </summary>
        private void TryUpdateNodeShape(NODE node, string originalType)
        {
            if (node == null || node.OBJ_Type == originalType)
            {
                return;
            }            

            if (IsProtectedNode(node))
            {
                return;
            }

            // Sections leaving and entering the node are fetched so the regenerated shape can take
            // account of them.
            var connectedFromSections = WCProject.CurrentProject?.UserDatabase.ExecuteFunc(context => NodeGeometryHelper.GetConnectedFromSections(node.OBJ_PK, context));
            var connectedToSections = WCProject.CurrentProject?.UserDatabase.ExecuteFunc(context => NodeGeometryHelper.GetConnectedToSections(node.OBJ_PK, context));
            
            try
            {
                node.OBJ_Shape_WKT = NodeGeometryHelper.UpdateNodeShapeWkt(
                    node.OBJ_Shape_WKT,
                    (double?)node.OBJ_DepthToInvert,
                    null,
                    null,
                    node.OBJ_Type,
                    connectedFromSections,
                    connectedToSections,
                    true);

                // The recorded type is refreshed only on success, so later merges skip this node.
                // A failed update is logged and is tried again on the next Merge.
                if (node == _fromNode)
                {
                    _fromNodeOriginalType = node.OBJ_Type;
                }
                else if (node == _toNode)
                {
                    _toNodeOriginalType = node.OBJ_Type;
                }
            }
            catch (Exception e)
            {
                _logger.Exception(e, $"Cannot update shape of node from section. " +
                                     $"Node PK = {node.OBJ_PK}, Section PK = {_section.OBJ_PK}");
            }
        }

        /// <summary>
        /// Virtual columns are answered from cached values first. Columns without RefersTo, and
        /// reference selections whose reference was created in this edit, go to base. The rest are
        /// read from the referenced node or main line.
        /// </summary>
        public override object GetValue(GridColumnInfo column)
        {
            if (column.BoundColumn == "V_OBJ_LastInspectionDate")
            {
                return LastInspectionDate;
            }
            if (column.BoundColumn == "V_OBJ_MainLine")
            {
                return _mainLineSection?.OBJ_Key;
            }
            if (column.BoundColumn == "V_OBJ_MainLineFromNodeName")
            {
                return _mainLineFromNodeKey;
            }
            if (column.BoundColumn == "V_OBJ_MainLineToNodeName")
            {
                return _mainLineToNodeKey;
            }
            if (string.IsNullOrEmpty(column.RefersTo) || (column.IsReferenceSelection && ReferenceCreated(column)))
            {
                return base.GetValue(column);
            }
            switch (column.RefersTo)
            {
                case nameof(NODE):
                    return GetNodeValue(column);
                case nameof(SECTION):
                    return GetSectionValue(column);
                default:
                    return null;
            }
        }

        public override object GetValue(string boundColumn)
        {
            return base.GetValue(boundColumn);
        }

        private object GetNodeValue(GridColumnInfo column)
        {
            // An empty reference id yields null instead of reading a cached node that may belong
            // to a previous reference.
            if (GetReferenceId(column) == Guid.Empty)
            {
                return null;
            }

            if (column.Reference == nameof(SECTION.OBJ_FromNode_REF))
            {
                return _fromNode?.GetValue(column.RefDisplayPropertyName);
            }

            if (column.Reference == nameof(SECTION.OBJ_ToNode_REF))
            {
                return _toNode?.GetValue(column.RefDisplayPropertyName);
            }
            return null;
        }

        /// <summary>
        /// Main-line node key columns are served from cached keys. Any other main-line property is
        /// read from the cached main-line entity, or null when none is loaded.
        /// </summary>
        private object GetSectionValue(GridColumnInfo column)
        {
            if (GetReferenceId(column) == Guid.Empty)
            {
                return null;
            }

            if (column.BoundColumn == MAINLINE_FROM_NODE_KEY)
            {
                return _mainLineFromNodeKey;
            }
            if (column.BoundColumn == MAINLINE_TO_NODE_KEY)
            {
                return _mainLineToNodeKey;
            }

            return _mainLineSection?.GetValue(column.RefDisplayPropertyName);
        }

        /// <summary>
        /// Choosing this section's own PK as its main line is turned into null, so a section never
        /// references itself.
        /// </summary>
        public override void SetValue(GridColumnInfo column, object value)
        {
            if (column.Reference == nameof(SECTION.OBJ_Section_REF) && value is Guid)
            {
                var sectionRef = (Guid)value;
                if (_section.OBJ_PK == sectionRef)
                {
                    value = null;
                }
            }
            // Plain and reference-selection columns go through base tracking. Reference selections
            // then reload the matching cached entity, and flow-direction edits notify the
            // inspection-direction handler.
            if (string.IsNullOrEmpty(column.RefersTo) || column.IsReferenceSelection)
            {
                base.SetValue(column, value);

                if (column.IsReferenceSelection)
                {
                    UpdateReferences(column, value);
                }
                if (column.BoundColumn == "OBJ_FlowDir")
                {
                    InspectionDirUpdateHandler();
                }
            }
            else
            {
                // Other referenced columns write straight into the cached node or main-line
                // entity. GetChanges includes those entities, so the edits are saved. Unknown
                // RefersTo values are ignored.
                switch (column.RefersTo)
                {
                    case nameof(NODE):
                        SetNodeValue(column, value);
                        break;
                    case nameof(SECTION):
                        SetSectionValue(column, value);
                        break;
                }
            }
        }

        private void SetNodeValue(GridColumnInfo column, object value)
        {
            if (GetReferenceId(column) == Guid.Empty)
            {
                return;
            }
            if (column.Reference == nameof(SECTION.OBJ_FromNode_REF))
            {
                _fromNode?.SetValue(column.RefDisplayPropertyName, value);
            }
            else if (column.Reference == nameof(SECTION.OBJ_ToNode_REF))
            {
                _toNode?.SetValue(column.RefDisplayPropertyName, value);
            }
        }

        private void SetSectionValue(GridColumnInfo column, object value)
        {
            if (GetReferenceId(column) == Guid.Empty)
            {
                return;
            }

            _mainLineSection?.SetValue(column.RefDisplayPropertyName, value);
        }

        public override void Invalidate()
        {
        }

        /// <summary>
        /// Swaps in a fresh entity and reloads a node only when its PK differs from the new
        /// reference. Example: cached from-node X and reference still X → no reload and no handler
        /// call.
        /// </summary>
        public override void Update(object dataObject)
        {
            _section = (SECTION)dataObject;
            _entity = _section;
            if (_fromNode?.OBJ_PK != _section.OBJ_FromNode_REF)
            {
                if (_section.OBJ_FromNode_REF.HasValue)
                {
                    UpdateFromNode(_section.OBJ_FromNode_REF.Value);
                }
                else
                {
                    _fromNode = null;
                    _fromNodInsp = null;
                }
                InspectionDirUpdateHandler();
            }
            if (_toNode?.OBJ_PK != _section.OBJ_ToNode_REF)
            {
                if (_section.OBJ_ToNode_REF.HasValue)
                {
                    UpdateToNode(_section.OBJ_ToNode_REF.Value);
                }
                else
                {
                    _toNode = null;
                    _toNodInsp = null;
                }
                InspectionDirUpdateHandler();
            }
        }

        /// <summary>
        /// Null or DBNull clears the cached entity. A Guid reloads only when it differs, and other
        /// value types are ignored. For node references the handler fires even when nothing was
        /// reloaded.
        /// </summary>
        private void UpdateReferences(GridColumnInfo column, object referenceId)
        {
            if (column.Reference == nameof(SECTION.OBJ_FromNode_REF))
            {
                if (referenceId == null || referenceId is DBNull)
                {
                    _fromNode = null;
                    _fromNodInsp = null;
                }
                else if (referenceId is Guid objPK)
                {
                    if (objPK != _fromNode?.OBJ_PK)
                    {
                        UpdateFromNode(objPK);
                    }
                }
                InspectionDirUpdateHandler();
            }
            else if (column.Reference == nameof(SECTION.OBJ_ToNode_REF))
            {
                if (referenceId == null || referenceId is DBNull)
                {
                    _toNode = null;
                    _toNodInsp = null;
                }
                else if (referenceId is Guid objPK)
                {
                    if (objPK != _toNode?.OBJ_PK)
                    {
                        UpdateToNode(objPK);
                    }
                }
                InspectionDirUpdateHandler();
            }
            else if (column.Reference == nameof(SECTION.OBJ_Section_REF))
            {
                if (referenceId == null || referenceId is DBNull)
                {
                    _mainLineSection = null;
                }
                else if (referenceId is Guid objPK)
                {
                    if (objPK != _mainLineSection?.OBJ_PK)
                    {
                        UpdateMainLine(objPK);
                    }
                }
            }
        }

        /// <summary>
        /// A node created in this edit wins over the database and must already carry at least one
        /// NODINSP. An existing node without an inspection gets a default one that is saved
        /// immediately.
        /// </summary>
        private void UpdateToNode(Guid referenceId)
        {
            if (_createdReferences.TryGetValue(nameof(SECTION.OBJ_ToNode_REF), out var reference))
            {
                _toNode = (NODE) reference.Object;
                _toNodInsp = _toNode.NODINSP.ElementAt(0);
            }
            else
            {
                _toNode = _dataProvider.GetNode(referenceId); 
                _toNodInsp = _dataProvider.GetLatestNodInsp(referenceId); 
                if (_toNode != null && _toNodInsp == null)
                {
                    _toNodInsp = _dataProvider.CreateDefaultNodInspAndSave(_toNode);
                }
            }     
            
            _toNodeOriginalType = _toNode?.OBJ_Type;
        }

        public bool IsConnectedWithObservations()
        {
            // The property pattern is false both for null and for an empty array.
            return _connectedObservationIds is { Length: > 0 };
        }

        internal void SetConnectedObservationIds(IEnumerable<Guid> connectedObservationsId)
        {
            // Materializes the sequence so later enumeration of the source does not change the
            // stored ids.
            _connectedObservationIds = connectedObservationsId.ToArray();
        }

        internal void SetMainLineReference(SECTION mainLine, NODE mainLineFromNode, NODE mainLineToNode)
        {
            // A null main line leaves any previously cached main line and keys unchanged.
            if (mainLine == null)
            {
                return;
            }
            _mainLineSection = mainLine;
            _mainLineFromNodeKey = mainLineFromNode?.GetKey();
            _mainLineToNodeKey = mainLineToNode?.GetKey();
        }
        
        /// <summary>
        /// Mirror of UpdateToNode for the origin node, with the same rules for created references
        /// and default inspections.
        /// </summary>
        private void UpdateFromNode(Guid referenceId)
        {
            if (_createdReferences.TryGetValue(nameof(SECTION.OBJ_FromNode_REF), out var reference))
            {
                _fromNode = (NODE)reference.Object;
                _fromNodInsp = _fromNode.NODINSP.ElementAt(0);
            }
            else
            {
                _fromNode = _dataProvider.GetNode(referenceId);
                _fromNodInsp = _dataProvider.GetLatestNodInsp(referenceId); 
                if (_fromNode != null && _fromNodInsp == null)
                {
                    _fromNodInsp = _dataProvider.CreateDefaultNodInspAndSave(_fromNode);
                }
            }
            _fromNodeOriginalType = _fromNode?.OBJ_Type;
        }

        private void UpdateMainLine(Guid referenceId)
        {
            // A main line created in this edit has its node keys cleared. One loaded from the
            // provider gets the keys of its stored end nodes, or null for a missing reference.
            if (_createdReferences.TryGetValue(nameof(SECTION.OBJ_Section_REF), out var reference))
            {
                _mainLineSection = (SECTION)reference.Object;
                _mainLineFromNodeKey = null;
                _mainLineToNodeKey = null;
            }
            else
            {
                _mainLineSection = _dataProvider.GetSection(referenceId);
                _mainLineFromNodeKey = _mainLineSection.OBJ_FromNode_REF.HasValue ? (_dataProvider.GetNode(_mainLineSection.OBJ_FromNode_REF.Value)?.GetKey()) : null;
                _mainLineToNodeKey = _mainLineSection.OBJ_ToNode_REF.HasValue ? (_dataProvider.GetNode(_mainLineSection.OBJ_ToNode_REF.Value)?.GetKey()) : null;
            }
        }        

        internal void PerformAutonaming(GridModelBindingList<SecInspRowModel> inspections)
        {
            // In this project mode, any edit whose field name starts with a from-node or to-node
            // reference name first rebuilds the node keys and switches to an existing node with
            // the same key.
            if (WCProject.CurrentProject.IsStrang) 
            {
                if (_fieldsModified.Keys.Any(t => t.StartsWith($"{nameof(SECTION.OBJ_FromNode_REF)}")
                                                  || t.StartsWith($"{nameof(SECTION.OBJ_ToNode_REF)}")))
                {
                    UpdateStrangNodeReference();
                }
            }

            // Used for autonaming
            var fromNodeKey = _fromNode?.OBJ_Key;
            // Node keys and asset numbers are read only after that step, so naming uses the
            // resolved nodes.
            var toNodeKey = _toNode?.OBJ_Key;
            var fromNodeAssetNumber = _fromNode?.OBJ_AssetNumber;
            var toNodeAssetNumber = _toNode?.OBJ_AssetNumber;

            var autoNamingService = new AutoNamingService();
            var regenerateContext = new RegenerateAutonamingContext()
            {
                DbContext = WCProject.CurrentProject.UserDatabase.Entity,
                AutonamingFormat = ProjectInstance.GetAutonamingFormat(),
                ShouldTruncateLongPaths = WCProject.CurrentProject.UserDatabase.GetDatabaseType() == DatabaseType.SQLite
            };

            // When the continuous-number rule yields a key, it is applied and the general naming
            // below is skipped.
            if (DataObject is SECTION section
                && RegenerateAutonamingKeys.RunForContNumber(regenerateContext, autoNamingService, section, out var newOBJ_Key))
            {
                SetValue(nameof(SECTION.OBJ_Key), newOBJ_Key);
                return;
            }

            // Each inspection's edited start date is preferred over its stored one, nulls are
            // dropped and the earliest remains. With no dates the result is DateTime.MinValue.
            var oldestInspectionDate = inspections.Select(x => x.GetModifiedInsStartDateTime()
                                        ?? (x.DataObject as SECINSP)?.INS_StartDate)
                                            .Where(x => x != null).Min() ?? DateTime.MinValue;

            var autoNamingParameters = new SectionAutoNamingParameters
            {
                SectionPk = Id,
                IsLateral = GetStringValue(nameof(SECTION.OBJ_Type)) == "LAT",
                FromNodeKey = fromNodeKey,
                ToNodeKey = toNodeKey,
                FromNodeAssetNumber = fromNodeAssetNumber,
                ToNodeAssetNumber = toNodeAssetNumber,
                SectionPlrSuffix = GetStringValue(nameof(SECTION.OBJ_PLRSuffix)),
                SectionObjGroup = GetStringValue(nameof(SECTION.OBJ_Group)),
                SectionAssetNumber = GetStringValue(nameof(SECTION.OBJ_AssetNumber)),
                OldestInspectionDate = oldestInspectionDate
            };

            // Start and end node keys are added only when the project's naming format uses them
            // for this section kind.
            if (ProjectInstance.HasStartEndNodeReference(autoNamingParameters.IsLateral))
            {
                AddStartEndNodeParametrs(autoNamingParameters, inspections, fromNodeKey, toNodeKey);
            }

            var autoNamingResult = autoNamingService.GetName(autoNamingParameters);

            // Only non-null results are written, so naming never clears an existing asset number
            // or key.
            if (autoNamingResult.NewAssetNumber != null)
            {
                SetValue(nameof(SECTION.OBJ_AssetNumber), autoNamingResult.NewAssetNumber);
            }
            if (autoNamingResult.NewKey != null)
            {
                SetValue(nameof(SECTION.OBJ_Key), autoNamingResult.NewKey);
            }
        }

        /// <summary>
        /// Uses the inspection direction of the earliest inspection, by start date then start time,
        /// defaulting to 1 when there are no inspections or the direction is null. Direction 1
        /// keeps from→to; any other value swaps them. Example: direction 2 → start = to-node key.
        /// </summary>
        private void AddStartEndNodeParametrs(SectionAutoNamingParameters parameters,
            GridModelBindingList<SecInspRowModel> inspections, string fromNodeKey, string toNodeKey)
        {
            var firstInspInspDirValue = inspections
                .OrderBy(insp => insp.GetValue(nameof(SECINSP.INS_StartDate)))
                .ThenBy(insp => insp.GetValue(nameof(SECINSP.INS_StartTime)))
                .Select(insp => (int?)insp.GetValue(nameof(SECINSP.INS_InspectionDir)))
                .FirstOrDefault() ?? 1;

            if (firstInspInspDirValue == 1)
            {
                parameters.StartNodeKey = fromNodeKey;
                parameters.EndNodeKey = toNodeKey;
            }
            else
            {
                parameters.StartNodeKey = toNodeKey;
                parameters.EndNodeKey = fromNodeKey;
            }
        }

        /// <summary>
        /// When the resolved node has a different PK, the created-reference entry is dropped so
        /// Merge and sort numbering no longer use the created node. A node whose key is blank
        /// resolves to null, and its reference field is then set to null.
        /// </summary>
        private void UpdateStrangNodeReference()
        {
            if (_fromNode != null)
            {
                var oldOriginNodePk = _fromNode.OBJ_PK;
                _fromNode = DefaultNodeKeyAndUpdateReference(_fromNode);
                _fromNodInsp = _fromNode?.NODINSP.FirstOrDefault();
                if ((_fromNode?.OBJ_PK ?? Guid.Empty) != oldOriginNodePk)
                {
                    _createdReferences.Remove(nameof(SECTION.OBJ_FromNode_REF));
                }
                SetValue(nameof(SECTION.OBJ_FromNode_REF), _fromNode?.OBJ_PK);
            }
            if (_toNode != null)
            {
                var oldDestNodePk = _toNode.OBJ_PK;
                _toNode = DefaultNodeKeyAndUpdateReference(_toNode);
                _toNodInsp = _toNode?.NODINSP.FirstOrDefault();
                if ((_toNode?.OBJ_PK ?? Guid.Empty) != oldDestNodePk)
                {
                    _createdReferences.Remove(nameof(SECTION.OBJ_ToNode_REF));
                }
                SetValue(nameof(SECTION.OBJ_ToNode_REF), _toNode?.OBJ_PK);
            }
        }

        /// <summary>
        /// New nodes get the next sort numbers after the highest non-deleted node. Example: max 41
        /// → from-node 42 and to-node 43, or only 42 if just one node was created. An empty table
        /// starts at 1.
        /// </summary>
        internal void UpdateCreatedReferenceNodesSortOrder()
        {
            int sortOrder = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODE
                    .Where(nod => nod.OBJ_Deleted == null)
                    .Select(nod => nod.OBJ_SortOrder).Max()
                .GetValueOrDefault() + 1);

            if (_createdReferences.TryGetValue(nameof(SECTION.OBJ_FromNode_REF), out var createdReferenceFromNode))
            {
                (createdReferenceFromNode?.Object).SetValue(nameof(NODE.OBJ_SortOrder), sortOrder++);
            }
            if (_createdReferences.TryGetValue(nameof(SECTION.OBJ_ToNode_REF), out var createdReferenceToNode))
            {
                (createdReferenceToNode?.Object).SetValue(nameof(NODE.OBJ_SortOrder), sortOrder);
            }
        }

        public void TransferToNodesAndInspections(SECINSP sourceInspection)
        {
            // Copies data to each end only when both that node and its cached inspection are
            // present.
            if (_fromNode != null && _fromNodInsp != null)
            {
                WCProject.CurrentProject.ObjectCreator.PerformTransferTo(_fromNode, _section);
                WCProject.CurrentProject.ObjectCreator.PerformTransferTo(_fromNodInsp, sourceInspection);
            }
            if (_toNode != null && _toNodInsp != null)
            {
                WCProject.CurrentProject.ObjectCreator.PerformTransferTo(_toNode, _section);
                WCProject.CurrentProject.ObjectCreator.PerformTransferTo(_toNodInsp, sourceInspection);
            }
        }

        private void SynchronizeStartDate(NODINSP nodinsp, SECINSP secins)
        {
            nodinsp.INS_StartDate = secins.INS_StartDate;
        }

        /// <summary>
        /// Without both nodes the template is returned as a copy. Otherwise the items whose
        /// DataValue is the string "1" or "2" are relabelled with the node keys.
        /// </summary>
        internal ValueList GetInspDirValueList(ValueList templateList)
        {
            if (_fromNode == null || _toNode == null)
            {
                return templateList?.Clone();
            }

            var list = new ValueList();
            var fromNodeKey = _fromNode?.OBJ_Key ?? "";
            var toNodeKey = _toNode?.OBJ_Key ?? "";
            // Only 1 and 2 count as a known flow direction. A null value converts to 0, which is
            // unknown.
            int flowDir = Convert.ToInt32(GetValue("OBJ_FlowDir"));
            bool flowDirKnown = flowDir == 1 || flowDir == 2;

            foreach (var item in templateList.ValueListItems)
            {
                ValueListItem valueListItem;
                switch (item.DataValue)
                {
                    // Example with from "A" and to "B": flow 1 gives "A <downstream> B"; flow 2
                    // swaps the order to "B <downstream> A"; unknown flow gives "A (--) B".
                    case "1":
                        valueListItem = flowDir != 2 ?
                            new ValueListItem(1, $"{fromNodeKey} {(flowDirKnown ? TranslationsFromGridDataSource.DownstreamLabel() : "(--)")} {toNodeKey}")
                            : new ValueListItem(1, $"{toNodeKey} {TranslationsFromGridDataSource.DownstreamLabel()} {fromNodeKey}");
                        break;
                    case "2":
                        valueListItem = flowDir != 2 ?
                            new ValueListItem(2, $"{toNodeKey} {(flowDirKnown ? TranslationsFromGridDataSource.UpstreamLabel() : "(--)")} {fromNodeKey}")
                            : new ValueListItem(2, $"{fromNodeKey} {TranslationsFromGridDataSource.UpstreamLabel()} {toNodeKey}");
                        break;
                    default:
                        // Other items keep their text only when the flow direction is known or
                        // their value is empty; otherwise they show "(--)".
                        if (flowDirKnown || string.IsNullOrEmpty(item.DataValue?.ToString()))
                        {
                            valueListItem = new ValueListItem(item.DataValue, item.DisplayText);
                        }
                        else
                        {
                            valueListItem = new ValueListItem(item.DataValue, "(--)");
                        }
                        break;
                }
                list.ValueListItems.Add(valueListItem);
            }
            return list;
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }        

        /// <summary>
        /// Null or any other type throws instead of comparing, so the sort only works on lists
        /// holding these row models.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null || !(obj is SectionRowModel))
                throw new ArgumentException("Compared object must be of type SectionRowModel");

            return CompareTo((SectionRowModel)obj);
        }

        /// <summary>
        /// Orders by section sort order, with null treated as 0. Equal orders compare as 0, so ties
        /// keep whatever order the sort algorithm gives them.
        /// </summary>
        public int CompareTo(SectionRowModel other)
        {
            int secSortOrder = _section.OBJ_SortOrder ?? 0;
            int otherSortOrder = ((SECTION)other.DataObject).OBJ_SortOrder ?? 0;
            if (secSortOrder < otherSortOrder)
                return -1;
            if (secSortOrder == otherSortOrder)
                return 0;
            return 1;
        }

        /// <summary>
        /// For laterals only, the first observation that references this section as its lateral is
        /// reconnected, and the change is saved with triggers disabled.
        /// </summary>
        public void ConnectTolateral()
        {
            if (IsLateral)
            {
                WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    var connectedObs = context.SECOBS.Where(obs => obs.OBS_LateralSection_REF == Id).FirstOrDefault();
                    if (connectedObs != null)
                    {
                        connectedObs.ConnectToLateral(_section);
                        context.SaveChanges(updateTriggers: false);
                    }
                });
            }
        }

        /// <summary>
        /// Flip direction - Fase 1: solo flag + intercambio UI (reversibles).
        /// No intercambia EntityKeys, no calcula globales, no escribe en BD.
        /// </summary>
        internal void SetFlowDirFlipped()
        {
            // 1. Intercambiar referencias en _fieldsModified
            _fieldsModified[nameof(SECTION.OBJ_FromNode_REF)] = _toNode.OBJ_PK;
            // Both nodes must be cached, since both PKs are dereferenced. Because the swap reads
            // the current cache, a second call swaps the nodes back.
            _fieldsModified[nameof(SECTION.OBJ_ToNode_REF)] = _fromNode.OBJ_PK;

            // 2. Intercambiar propiedades locales del modelo
            SetNodes(_toNode, _fromNode);

        }

        /// <summary>
        /// Flip direction - Fase 2: ejecutar el intercambio al guardar.
        /// 1. Aplicar el intercambio de referencias en _section
        /// 2. Invertir la geometría
        /// 3. Intercambiar cada columna OBJ_From*/OBJ_To* de la sección
        /// 4. Guardar los cambios
        /// </summary>
        internal void SwitchFlowDirAndSave()
        {
            // ① Aplicar intercambio de referencias en la sección de forma definitiva
            MergeField(nameof(SECTION.OBJ_FromNode_REF), _fieldsModified[nameof(SECTION.OBJ_FromNode_REF)]);
            // Takes the swapped references stored by SetFlowDirFlipped, so that method must have
            // run first. The entries are then removed so they are not tracked as pending edits a
            // second time.
            MergeField(nameof(SECTION.OBJ_ToNode_REF),   _fieldsModified[nameof(SECTION.OBJ_ToNode_REF)]);
            _fieldsModified.Remove(nameof(SECTION.OBJ_FromNode_REF));
            _fieldsModified.Remove(nameof(SECTION.OBJ_ToNode_REF));

            // ② Invertir geometría
            var shapeWKT = ShapeWKT.Parse(_section.OBJ_Shape_WKT);
            // Reversing the vertex order makes the line run from the new from-node to the new
            // to-node.
            shapeWKT?.ReverseShape();
            MergeField(nameof(SECTION.OBJ_Shape_WKT), shapeWKT?.ToWKTString());

            // ③ Intercambiar los campos OBJ_From*/OBJ_To* de la sección
            foreach (var propertyInfoFrom in _section.GetType().GetProperties()
                         .Where(p => p.Name.StartsWith("OBJ_From") && p.Name != nameof(SECTION.OBJ_FromNode_REF)))
            {
                // "OBJ_From" is eight characters long, so the suffix maps each From property to
                // its To twin. Example: OBJ_FromNodeDepth → OBJ_ToNodeDepth. The To value is saved
                // first because it is overwritten before the From side is set.
                var propertyInfoTo = _section.GetType().GetProperty("OBJ_To" + propertyInfoFrom.Name.Substring(8));
                var tempValue = propertyInfoTo.GetValue(_section);
                MergeField(propertyInfoTo.Name, propertyInfoFrom.GetValue(_section));
                MergeField(propertyInfoFrom.Name, tempValue);
            }
            

            // ④ Guardar los cambios
            _dataProvider.SaveChanges(base.GetChanges());
        }

        /// <summary>
        /// Cancela el flip pendiente al descartar cambios:
        /// restaura las referencias originales en _fieldsModified e _fromNode/_toNode.
        /// </summary>
        internal void CancelDirectionFlip()
        {
            // Restaurar _fromNode/_toNode a su estado original
            SetNodes(_toNode, _fromNode);

            // Eliminar los campos de referencia modificados para que GetChanges() no los incluya
            _fieldsModified.Remove(nameof(SECTION.OBJ_FromNode_REF));
            _fieldsModified.Remove(nameof(SECTION.OBJ_ToNode_REF));
        }
    }
}
