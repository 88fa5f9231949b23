/*
 * Shows the node entries of the current model in a list grid with an edit panel, and gates the
 * add, edit and delete actions on license, permission, inspection and template rules. Setting
 * Model subscribes to the model's font, selection and inspection events, then binds both grids
 * through PrepareGrid, so nothing is shown before a model is assigned. Selection flows both ways:
 * grid selection writes NodeEntryId into the model, and the model's NodeEntryChanged event selects
 * the matching row. Dragging a row reorders the model's list and saves a new 1-based sort order
 * for every entry.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvaRia.UIExtensions;
using ValvaRia.Validation.DataEntry.RuleResolvers;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry
{
    public class NodeEntryControl : ListEditBaseControl<NodeEntryRowModel>, IGridLayout
    {
        /// <summary>
        /// Scope key passed to Translation.Msg for the messages and tooltips of this control.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";
        /// <summary>
        /// Null until the Model setter runs, so handlers that read it assume a model has been
        /// assigned.
        /// </summary>
        private INodeEntryObjectModel _model;
        /// <summary>
        /// Edit permission cached by PrepareGrid, read by UpdateAddButtonState; false until a model
        /// is set.
        /// </summary>
        private bool _canEdit;
        private readonly ILogger _logger = Logger.Get<NodeEntryControl>(VXComponent.UI);

        /// <summary>
        /// Write-only: assigning a model is what builds the grid, and Template must be set before
        /// PrepareGrid reads the model's columns.
        /// </summary>
        internal INodeEntryObjectModel Model
        {
            set
            {
                _model = value;
                _model.GridListFontChanged += OnGridListFontChanged;
                _model.GridEditFontChanged += OnGridEditFontChanged;
                _model.NodeEntryChanged += ModelNodeEntryChanged;
                _model.InspectionChanged += OnInspectionChanged;
                Template = _model.Template;

                PrepareGrid();
            }
        }

        public NodeEntryControl()
        {
            // Designer setup must come first, because the following calls work on objectList and
            // its grid.
            InitializeComponent();
            objectList.Grid.SetSelectedRecordStyle();
            InitializeCommands();
            AttachEventHandlers();
            EnableDragDrop();
        }

        protected override void InitializeCommands()
        {
            base.InitializeCommands();
            CheckLicenseAndPermissions();
        }

        protected override void AttachEventHandlers()
        {
            base.AttachEventHandlers();
            Messaging.NewMessage += OnNewMessage;
            objectList.Grid.AfterSelectChange += OnAfterSelectChange;
        }

        /// <summary>
        /// Any application message, whatever its type, re-checks the add button, because inspection
        /// state can change elsewhere.
        /// </summary>
        private void OnNewMessage(object sender, Messages message, object[] args)
        {
            UpdateAddButtonState();
        }
        
        private void OnInspectionChanged(object sender, Guid e)
        {
            UpdateAddButtonState();
        }
        
        public UltraGrid Grid => objectList.Grid;

        public string GridName => "NodeEntries";

        /// <summary>
        /// Combines the project license, a license feature check and the user's edit permission; it
        /// is evaluated fresh on each access.
        /// </summary>
        public bool CanEdit =>
            WCProject.CurrentProject.IsLicenseValid &&
            ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(1002).Value == LicResult.Valid &&
            PermissionExtensionsUI.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser, PermissionType.Edit);

        #region handling
        /// <summary>
        /// Keeps the model's current entry selected after filtering; if it was filtered out, the
        /// first visible non-group row becomes current, or Guid.Empty when none remains, and the
        /// list scrolls to the top.
        /// </summary>
        private void SelectCurrentSectionOrFirst()
        {
            if (!TrySelectRowWithId(_model.NodeEntryId))
            {
                var firstRow = Grid.Rows?.GetFilteredInNonGroupByRows().FirstOrDefault();
                _model.NodeEntryId = firstRow != null ? ((NodeEntryRowModel)firstRow.ListObject).Id : Guid.Empty;
                Grid.ActiveRowScrollRegion.Scroll(RowScrollAction.First);
            }
        }

        private void ModelNodeEntryChanged(object sender, Guid id)
        {
            SelectObjectOnGrid(id);
        }

        protected override void OnAfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            base.OnAfterRowFilterChanged(sender, e);
            SelectCurrentSectionOrFirst();
        }

        /// <summary>
        /// Only the first selected row counts; an empty selection or a row that is not a
        /// NodeEntryRowModel clears the model's id to Guid.Empty.
        /// </summary>
        protected override void OnAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            var nodeEntry = objectList.Grid.Selected.Rows.Count > 0
                ? objectList.Grid.Selected.Rows[0].ListObject as NodeEntryRowModel
                : null;
            _model.NodeEntryId = nodeEntry != null ? nodeEntry.Id : Guid.Empty;
        }
        #endregion

        #region Building

        private void OnGridListFontChanged(object sender, FontData e)
        {
            objectList.Grid.UpdateGridLayout(_model.GridListFont);
        }

        private void OnGridEditFontChanged(object sender, FontData e)
        {
            editControl.UpdateFont(_model.GridEditFont);
        }

        private void PrepareGrid()
        {
            // The list grid binds directly to the model's collection, so the drag-and-drop
            // reordering below is shown without rebinding.
            objectList.Grid.DataSource = _model.NodeEntries;
            objectList.Grid.UpdateGridLayout(_model.GridListFont, Color.LightSteelBlue);

            var gridConfig = new GridConfig
            {
                Columns = _model.NodeEntries.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };
            objectList.Grid.UpdateColumns(gridConfig);

            // The edit grid gets its own binding list built from the model's column info with true
            // passed, unlike the selection dialog, which passes false.
            editControl.Grid.DataSource = new GridModelBindingList<NodeEntryRowModel>(_model.GetNodeEntryColumnsInfo(true));
            editControl.UpdateFont(_model.GridEditFont);
            editControl.UpdateEditColumns(true);

            // CanEdit is evaluated once here and cached, so the add-button refreshes triggered by
            // every message do not repeat the license and permission checks.
            bool canEdit = _canEdit = CanEdit;
            UpdateAddButtonState();
            objectList.ActionPanel["ACTION_EDIT"].Enabled = canEdit;
            objectList.ActionPanel["ACTION_DEL"].Enabled = canEdit;
            objectList.ActionPanel["ACTION_MULTIPLE"].Enabled = canEdit;
            objectList.Grid.SetupGridAccessibility();
        }

        /// <summary>
        /// Enables the add button only if the model's conditions are met, else disables it
        /// and shows a tooltip with the reason.
        /// </summary>
        private void UpdateAddButtonState()
        {
            var actionItem = objectList.ActionPanel["ACTION_ADD"];
            // Without a current inspection, the catalog rule and CanAddEntries are not consulted
            // and the button only follows the cached edit right.
            if (_model?.CurrentInspection is null)
            {
                actionItem.Enabled = _canEdit;
                return;
            }

            var resolver = GetAddNodeEntryRuleResolver();
            // A null resolver (no catalog, or no catalog helper) does not block adding; otherwise
            // the catalog rule for the current inspection must pass.
            actionItem.Enabled = _canEdit && _model.CanAddEntries &&
                                 (resolver == null || resolver.IsAddNodeEntryAllowed(_model.CurrentInspection).IsValid);
            // The tooltip is cleared whenever the button is enabled, so a stale reason never stays
            // visible.
            actionItem.ToolTipText = actionItem.Enabled ? null : Translation.Msg(CLASS_NAME,
                                         "AddButtonDisabled_IncompleteInspection",
                                         "Complete the inspection before adding in-/outlets.");
        }
        #endregion

        #region Button activities

        protected override void OnDeleteClick()
        {
            if (!CanEdit)
                return;

            bool res = false;
            // The multiple-selection toggle in the action panel decides whether every selected row
            // or only the active one is deleted.
            if (objectList.ActionPanel["ACTION_MULTIPLE"].Checked)
            {
                res = MultipleDelete(null, true);
            }
            else
            {
                res = SingleDelete(null);
            }

            if (res)
            {
                // The list is reloaded from the model only when a delete reported success.
                _model.GetNodeEntries(true);
            }
            // Cursor and loading box are reset whether or not the delete succeeded.
            Cursor.Current = Cursors.Default;
            LoadingBoxGateway.Close(false);
        }

        protected override void OnEditClick()
        {
            if (!CanEdit)
                return;

            var currentNodeEntry = objectList.Grid.GetSelected<NodeEntryRowModel>();
            if (currentNodeEntry == null)
                return;

            ShowEdit();
            editControl.Edit(currentNodeEntry);
        }

        protected override void OnCreateClick()
        {
            if (!CanEdit)
                return;

            // Same catalog rule as UpdateAddButtonState, checked again here because the button
            // state may be older than the current inspection.
            var addNodeEntryResolver = GetAddNodeEntryRuleResolver();
            if (addNodeEntryResolver != null && !addNodeEntryResolver.IsAddNodeEntryAllowed(_model.CurrentInspection).IsValid)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME,
                                "OnCreateClick_IncompleteInspection",
                                "Adding node entries is not allowed for an incomplete inspection"),
                                TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                return;
            }

            //get condition and check if conditions allow to add new stuff
            var nodeModel = _model as INodeObjectModel;
            // Template conditions apply only when the model also implements INodeObjectModel;
            // otherwise this check is skipped.
            if (nodeModel != null)
            {
                bool isEditable, addNewAllowed, updateExistingAllowed;
                nodeModel.EvaluateTemplateConditions(out isEditable, out addNewAllowed, out updateExistingAllowed);

                if (!addNewAllowed)
                {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME,
                                                      "OnCreateClick",
                                                      "Its forbidden to add new node entries under current condition of this node"),
                                                      TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                    return;
                }
            }
            // The new entry comes from the model and is handed to the edit panel, which is then
            // shown.
            editControl.Edit(_model.CreateNewNodeEntry());
            ShowEdit();
        }

        protected override void ShowEdit()
        {
            base.ShowEdit();
            // Tells other views to show observation allowed values for the NODENTRY type whenever
            // the edit panel opens.
            Messaging.SpreadMessage(this, Messages.ObservationAllowedValuesOn, typeof(NODENTRY));
        }

        protected override void DoRowDragDrop(UltraGrid grid, UltraGridRow droppedRow, UltraGridRow draggedRow)
        {
            var nodeEntries = _model.NodeEntries;
            var nodeEntryRow = draggedRow.ListObject as NodeEntryRowModel;
            // The drop target index is clamped: no target row maps to the last index, a negative
            // index maps to 0. Example: with rows A,B,C, dragging A (index 0) onto C (index 2)
            // removes A, inserts it at 2, giving B,C,A.
            int droppedIndex = droppedRow == null || droppedRow.Index > grid.Rows.Count
                ? grid.Rows.Count - 1
                : droppedRow.Index < 0
                    ? 0
                    : droppedRow.Index;
            
            nodeEntries.RemoveAt(draggedRow.Index);
            nodeEntries.Insert(droppedIndex, nodeEntryRow);
            SelectRow(droppedIndex);

            // Every entry is attached and renumbered in list order, so the example above saves
            // sort orders B=1, C=2, A=3.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(
                context =>
                {
                    nodeEntries.ForEach(
                        rowModel => context.Attach(rowModel.DataObject as EntityObject));
                    for (int i = 0; i < nodeEntries.Count; i++)
                    {
                        ((NODENTRY)nodeEntries[i].DataObject).NOE_SortOrder = i + 1;
                    }

                    context.SaveChanges(false);
                });
            // Rows are refreshed with InitializeRow so their display picks up the new sort order.
            Grid.Rows.Refresh(RefreshRow.FireInitializeRow);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // Unsubscribes from the model so the model no longer holds a reference to this
                // disposed control.
                if (_model != null)
                {
                    _model.GridListFontChanged -= OnGridListFontChanged;
                    _model.GridEditFontChanged -= OnGridEditFontChanged;
                    _model.NodeEntryChanged -= ModelNodeEntryChanged;
                    _model.InspectionChanged -= OnInspectionChanged;
                    _model = null;
                }
                Messaging.NewMessage -= OnNewMessage;
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Returns null when there is no current inspection, the inspection has no catalog
        /// reference, or no catalog helper is found for it; both callers treat null as allowing the
        /// add.
        /// </summary>
        private AddNodeEntryRuleResolver GetAddNodeEntryRuleResolver()
        {
            if (_model.CurrentInspection?.INS_Catalog_REF != null)
            {
                var catalogHelper = CatalogHelper.GetCatalogHelper(_model.CurrentInspection.INS_Catalog_REF.Value);
                if (catalogHelper != null)
                {
                    return new AddNodeEntryRuleResolver(catalogHelper);
                }
            }

            return null;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        private IContainer components = null;

        #endregion Component Designer generated code
    }
}
