/*
 * Lists the global operators in a grid and edits one at a time in an edit control. Setting Model
 * hooks the operator list's ListChanged, sets BaseObjectModel, which hands its template to the
 * base control, and binds both grids; a replaced model is unhooked first. Create, edit, save and
 * delete each check CanEdit: a valid licence plus the EditGlobalMetaData permission. Save writes
 * the merged changes through the data provider, reloads the list, hides the editor and raises
 * OperatorSaved; delete removes nothing when any selected operator is still used in the project.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Operator
{
    /// <summary>
    /// List and edit UI for the global operator records, in the form of the equipment control: every
    /// mutating action first checks a valid licence plus the EditGlobalMetaData permission.
    /// </summary>
    public class OperatorControl : ListEditBaseControl<OperatorRowModel>, IGlobalMetaGridControl, IGridLayout
    {
        /// <summary>
        /// Texts are looked up under the global meta form's scope, not this control's name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GlobalMetaForm";

        /// <summary>
        /// The model must also be a GlobalMetaModel; the Model setter and _globalMetaModel cast it.
        /// </summary>
        private Model.Interfaces.IOperatorObjectModel _model;

        private Model.Interfaces.IBaseObjectModel _baseObjectModel;

        public UltraGrid Grid => objectList.Grid;

        public string GridName => "GridOPERATOR";

        public event GlobalMetaForm.GlobalMetaEntityObjectSavedEventHandler OperatorSaved;

        private GlobalMetaModel _globalMetaModel => (GlobalMetaModel)_model;

        internal Model.Interfaces.IBaseObjectModel BaseObjectModel
        {
            get { return _baseObjectModel; }
            set
            {
                _baseObjectModel = value;
                // The base control gets its template from the base object model.
                base.Template = _baseObjectModel.Template;
            }
        }

        /// <summary>On replacement, the old list's ListChanged handler is unhooked first.</summary>
        internal Model.Interfaces.IOperatorObjectModel Model
        {
            get { return _model; }
            set
            {
                if (_model != null)
                {
                    // Unhooks the old list and clears the grid before the new model is bound.
                    ClearModelReferences();
                }
                _model = value;
                // Must run before PrepareGrid, which reads the fonts of the base object model.
                BaseObjectModel = ((GlobalMetaModel)_model).ProjectModel;
                // Hooked before the grid is bound, so later list changes reselect the first row.
                _model.Operators.ListChanged += OperatorsListChanged;
                PrepareGrid();
            }
        }

        /// <summary>
        /// Evaluated on every use; the permission is checked only while the licence is valid.
        /// </summary>
        private static bool CanEdit
        {
            get
            {
                if (WCProject.CurrentProject.IsLicenseValid)
                {
                    return TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(PermissionType.EditGlobalMetaData);
                }
                return false;
            }
        }

        public OperatorControl()
        {
            Name = "OperatorControl";
            InitializeCommands();
            AttachEventHandlers();
        }

        private void PrepareGrid()
        {
            Grid.DataSource = _model.Operators;
            Grid.UpdateGridLayout(_baseObjectModel.GridListFont, System.Drawing.Color.LightSteelBlue);
            GridConfig gridConfig = new GridConfig
            {
                Columns = _model.Operators.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };
            Grid.UpdateColumns(gridConfig);
            // The edit grid gets its own binding list with the operator edit columns.
            editControl.Grid.DataSource = new WCv2GridModelBindingList<OperatorRowModel>(_model.GetOperatorColumnsInfo(true));
            editControl.UpdateFont(_baseObjectModel.GridEditFont);
            editControl.UpdateEditColumns(true);
            SelectFirstListItem();
        }

        /// <summary>
        /// With an empty list nothing is selected.
        /// </summary>
        private void SelectFirstListItem()
        {
            if (Grid.Rows.Count > 0)
            {
                UltraGridRow firstRow = Grid.Rows[0];
                firstRow.Selected = true;
                firstRow.Activated = true;
            }
        }

        private void OperatorsListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // After any change to the list, such as a reload, selection returns to the first row.
            SelectFirstListItem();
        }

        private void ClearModelReferences()
        {
            // Unhooked before the reference is dropped, so the old list no longer calls this
            // control.
            _model.Operators.ListChanged -= OperatorsListChanged;
            _model = null;
            Grid.DataSource = null;
        }

        public void CancelEdit()
        {
            // Outside edit mode there is nothing to hide.
            if (base.IsInEditMode)
            {
                HideEdit();
            }
        }

        protected override void OnCreateClick()
        {
            if (CanEdit)
            {
                // The new operator is only shown in the editor; it is stored by OnEditSave.
                editControl.Edit(_model.CreateNewOperator());
                ShowEdit();
            }
        }

        protected override void OnEditClick()
        {
            if (!CanEdit)
            {
                return;
            }
            OperatorRowModel operatorRow = objectList.Grid.GetSelected<OperatorRowModel>();
            // With no selected row nothing is edited.
            if (operatorRow != null)
            {
                editControl.Edit(operatorRow);
                ShowEdit();
            }
        }

        protected override void OnEditSave()
        {
            if (!CanEdit)
            {
                return;
            }
            OperatorRowModel operatorRow = editControl.GetObject();
            // Only the merged modifications are written, keyed by the operator's Id.
            Dictionary<string, object> modifications = operatorRow.GetMergedModificationsDictionary();

            _globalMetaModel.ViewModelDataProvider.UpdateGlobalOperator(operatorRow.Id, modifications);
            _model.RefreshOperators();
            HideEdit();

            // Subscribers get the operator entity read back by its Id after the save.
            this.OperatorSaved?.Invoke(this, _globalMetaModel.ViewModelDataProvider.GetGlobalMetaEntityObject<OPERATOR>((OPERATOR t) => t.OP_PK == operatorRow.Id));
        }

        /// <summary>Deletion is all or nothing: operators still used in the project are not deleted.</summary>
        protected override void OnDeleteClick()
        {
            if (!CanEdit)
            {
                return;
            }
            List<OperatorRowModel> operators = objectList.Grid.GetMultipleSelected<OperatorRowModel>();
            // With nothing selected nothing happens.
            if (operators.Count > 0)
            {
                HashSet<System.Guid> ids = operators.Select((OperatorRowModel t) => t.Id).ToHashSet();
                // If any selected operator is in use, none is deleted and only the message is
                // shown.
                if (_globalMetaModel.ViewModelDataProvider.AreOperatorsUsedInProject(ids))
                {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CannotDeleteOperator", "Cannot delete the operator because it's being used in some of following objects: Jobs, Section Inspections, Lateral Inspections, Node Inspections."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (ConfirmDeletion(operators.Count))
                {
                    // Runs only after the user confirms; the list is then reloaded.
                    _globalMetaModel.ViewModelDataProvider.DeleteGlobalOperators(ids);
                    _model.RefreshOperators();
                }
            }
        }

        /// <summary>
        /// The interface's Tag and Name forward to the control's own.
        /// </summary>
        object IGlobalMetaGridControl.Tag
        {
            get { return this.Tag; }
            set { this.Tag = value; }
        }

        string IGlobalMetaGridControl.Name => this.Name;
    }
}
