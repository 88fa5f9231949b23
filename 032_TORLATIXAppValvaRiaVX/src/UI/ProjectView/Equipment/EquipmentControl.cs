/*
 * Provides the equipment register screen: a list grid of equipment rows plus an edit panel for
 * creating, editing and deleting entries. Assigning Model binds the grid to the model's equipment
 * list, derives the base object model and its template, subscribes to list changes and lays out
 * both grids, so Model must be set before any command runs. Create, edit, save and delete each
 * check the license and the user's permission first. Saves and deletes go through the global meta
 * model's data provider, after which the equipment list is refreshed; a save also raises
 * EquipmentSaved with the entity read back from the provider.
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

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Equipment
{
    public class EquipmentControl : EquipmentObjectEditDesignerControl, IGlobalMetaGridControl, IGridLayout
    {
        /// <summary>
        /// Used as the translation context when looking up the message shown when a deletion is
        /// blocked.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GlobalMetaForm";

        private Model.Interfaces.IEquipmentObjectModel _model;

        private Model.Interfaces.IBaseObjectModel _baseObjectModel;

        private System.ComponentModel.IContainer components;

        public UltraGrid Grid => objectList.Grid;

        public string GridName => "GridEQUIPMENT";

        public event GlobalMetaForm.GlobalMetaEntityObjectSavedEventHandler EquipmentSaved;

        /// <summary>
        /// Cast view of _model, so it throws if the assigned model is not a GlobalMetaModel.
        /// </summary>
        private GlobalMetaModel _globalMetaModel => (GlobalMetaModel)_model;

        internal Model.Interfaces.IBaseObjectModel BaseObjectModel
        {
            get { return _baseObjectModel; }
            set
            {
                _baseObjectModel = value;
                // The template is pushed to the base list-edit control, so assigning a null model
                // throws here.
                base.Template = _baseObjectModel.Template;
            }
        }



        internal Model.Interfaces.IEquipmentObjectModel Model
        {
            get { return _model; }
            set
            {
                // Detaches the list-changed handler from the previous model so that the old list
                // stops driving selection in this control.
                if (_model != null)
                {
                    ClearModelReferences();
                }
                _model = value;
                // The value must be a non-null GlobalMetaModel. Its ProjectModel is assigned
                // before PrepareGrid because the grid layout reads its fonts from it.
                BaseObjectModel = ((GlobalMetaModel)_model).ProjectModel;
                ((System.ComponentModel.BindingList<EquipmentRowModel>)_model.Equipments).ListChanged += new System.ComponentModel.ListChangedEventHandler(EquipmentsListChanged);
                PrepareGrid();
            }
        }

        private static bool CanEdit
        {
            get
            {
                // The permission check runs only when the project license is valid. Failing either
                // test turns every edit command into a no-op.
                if (WCProject.CurrentProject.IsLicenseValid)
                {
                    return TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(PermissionType.EditGlobalMetaData);
                }
                return false;
            }
        }

        public EquipmentControl()
        {
            InitializeComponent();
            InitializeCommands();
            AttachEventHandlers();
        }

        /// <summary>
        /// Binds the list grid to the equipment binding list and applies the list font and a column
        /// configuration built from the list's columns, the app configuration and the user level.
        /// It then gives the edit grid its own binding list built from the model's column info and
        /// selects the first row.
        /// </summary>
        private void PrepareGrid()
        {
            Grid.DataSource = _model.Equipments;
            Grid.UpdateGridLayout(_baseObjectModel.GridListFont, System.Drawing.Color.LightSteelBlue);
            GridConfig gridConfig = new GridConfig
            {
                Columns = ((GridModelBindingList<EquipmentRowModel>)_model.Equipments).Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };
            Grid.UpdateColumns(gridConfig);
            editControl.Grid.DataSource = new WCv2GridModelBindingList<EquipmentRowModel>(_model.GetEquipmentColumnsInfo(true));
            editControl.UpdateFont(_baseObjectModel.GridEditFont);
            editControl.UpdateEditColumns(true);
            SelectFirstListItem();
        }

        private void SelectFirstListItem()
        {
            // An empty list leaves nothing selected and nothing activated.
            if (Grid.Rows.Count > 0)
            {
                UltraGridRow firstRow = Grid.Rows[0];
                firstRow.Selected = true;
                firstRow.Activated = true;
            }
        }

        /// <summary>
        /// Any change to the list, including the refresh after a save or delete, moves the
        /// selection back to the first row.
        /// </summary>
        private void EquipmentsListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            SelectFirstListItem();
        }

        /// <summary>
        /// A newly created delegate still unsubscribes the earlier one, because delegates compare
        /// equal by target and method.
        /// </summary>
        private void ClearModelReferences()
        {
            ((System.ComponentModel.BindingList<EquipmentRowModel>)_model.Equipments).ListChanged -= new System.ComponentModel.ListChangedEventHandler(EquipmentsListChanged);
            _model = null;
            Grid.DataSource = null;
        }

        public void CancelEdit()
        {
            if (base.IsInEditMode)
            {
                HideEdit();
            }
        }

        protected override void OnCreateClick()
        {
            if (CanEdit)
            {
                // The new equipment only goes to the edit panel; nothing is stored until
                // OnEditSave runs.
                editControl.Edit(_model.CreateNewEquipment());
                ShowEdit();
            }
        }

        protected override void OnEditClick()
        {
            if (!CanEdit)
            {
                return;
            }
            // When no row is selected, the command does nothing.
            EquipmentRowModel equipment = objectList.Grid.GetSelected<EquipmentRowModel>();
            if (equipment != null)
            {
                editControl.Edit(equipment);
                ShowEdit();
            }
        }

        protected override void OnEditSave()
        {
            if (!CanEdit)
            {
                return;
            }
            EquipmentRowModel equipment = editControl.GetObject();
            // For a new row this holds all entity values overlaid with the edits; for an existing
            // row it holds only the edited fields.
            Dictionary<string, object> modifications = equipment.GetMergedModificationsDictionary();

            _globalMetaModel.ViewModelDataProvider.UpdateGlobalEquipment(equipment.Id, modifications);
            // The refresh comes before HideEdit and the event. The refresh raises ListChanged,
            // which reselects the first row.
            _model.RefreshEquipments();
            HideEdit();

            // Subscribers receive the entity read back from the provider by its EQ_PK key, not the
            // edited row model.
            this.EquipmentSaved?.Invoke(this, _globalMetaModel.ViewModelDataProvider.GetGlobalMetaEntityObject<EQUIPMENT>((EQUIPMENT t) => t.EQ_PK == equipment.Id));
        }

        protected override void OnDeleteClick()
        {
            if (!CanEdit)
            {
                return;
            }
            List<EquipmentRowModel> equipments = objectList.Grid.GetMultipleSelected<EquipmentRowModel>();
            if (equipments.Count > 0)
            {
                // Collecting the ids into a set removes duplicates if the same row appears in the
                // selection more than once.
                HashSet<System.Guid> ids = equipments.Select((EquipmentRowModel t) => t.Id).ToHashSet();
                // If any selected equipment is still referenced in the project, the whole deletion
                // is blocked and nothing is deleted. Otherwise deletion needs the user to confirm
                // for the selected count.
                if (_globalMetaModel.ViewModelDataProvider.AreEquipmentsUsedInProject(ids))
                {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CannotDeleteEquipment", "Cannot delete the equipment because it's being used in some of following objects: Jobs, Section Inspections, Lateral Inspections, Node Inspections."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (ConfirmDeletion(equipments.Count))
                {
                    _globalMetaModel.ViewModelDataProvider.DeleteGlobalEquipments(ids);
                    _model.RefreshEquipments();
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EquipmentControl
            // 
            this.Name = "EquipmentControl";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These explicit interface members forward to the control's own Tag and Name.
        /// </summary>
        object IGlobalMetaGridControl.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }

        string IGlobalMetaGridControl.Name => this.Name;
    }
}
