/*
 * Lists work processes from the global meta model in a grid with a side editor, and saves or
 * deletes them through the model's data provider. Setting Model first detaches any earlier model.
 * It then takes the project model as BaseObjectModel for template and fonts, listens for list
 * changes and builds both grids. Every grid build and list change selects and activates the first
 * row. Each edit action checks license and write/delete permission first. Save and delete reload
 * the list, and save raises WorkProcSaved with the stored entity.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkProcess
{
    using TORLATIX.Core;
    using TORLATIX.Core.UI.Infrastructure;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Business.Permissions;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.UI;
    using Infragistics.Win;
    using Model;
    using Model.Interfaces;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
    using UI;

    public partial class WorkProcessControl : WorkProcessObjectEditDesignerControl, IGlobalMetaGridControl, IGridLayout
    {
        /// <summary>
        /// Cast to GlobalMetaModel by the Model setter and _globalMetaModel, so any other
        /// implementation fails there.
        /// </summary>
        private IWorkProcessObjectModel _model;
        private IBaseObjectModel _baseObjectModel;

        /// <summary>
        /// Raised after a save with the WORKPROC reloaded by its key.
        /// </summary>
        public event GlobalMetaForm.GlobalMetaEntityObjectSavedEventHandler WorkProcSaved;

        public WorkProcessControl()
        {
            this.InitializeComponent();
            InitializeCommands();
            // The base control's handlers are attached once its commands are set up.
            AttachEventHandlers();
        }

        /// <summary>
        /// Returns null while no model is set; a model of another type throws InvalidCastException.
        /// </summary>
        private GlobalMetaModel _globalMetaModel
        {
            get { return (GlobalMetaModel)_model; }
        }

        public Infragistics.Win.UltraWinGrid.UltraGrid Grid
        {
            get
            {
                return objectList.Grid;
            }
        }

        public string GridName
        {
            get
            {
                return "GridWORKPROC";
            }
        }

        internal IBaseObjectModel BaseObjectModel
        {
            get { return _baseObjectModel; }
            set
            {
                _baseObjectModel = value;
                // The template is copied now; the list and edit fonts are read from this object in
                // PrepareGrid.
                this.Template = _baseObjectModel.Template;
            }
        }

        internal IWorkProcessObjectModel Model
        {
            get { return _model; }
            set
            {
                // Removes the earlier model's list handler and clears the grid binding before
                // switching models.
                if (_model != null)
                {
                    ClearModelReferences();
                }
                _model = value;
                // Must precede PrepareGrid, which dereferences _baseObjectModel for fonts.
                BaseObjectModel = ((GlobalMetaModel)_model).ProjectModel;
                _model.WorkProcesses.ListChanged += WorkProcesssListChanged;
                PrepareGrid();
            }
        }

        /// <summary>
        /// Static and recomputed on each call, so a license or permission change takes effect at
        /// the next click.
        /// </summary>
        private static bool CanEdit
        {
            get { return WCProject.CurrentProject.IsLicenseValid && TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(PermissionType.WriteDelete); }
        }

        private void PrepareGrid()
        {
            objectList.Grid.DataSource = _model.WorkProcesses;
            objectList.Grid.UpdateGridLayout(_baseObjectModel.GridListFont, Color.LightSteelBlue);

            var modelConfig = new GridConfig
            {
                Columns = _model.WorkProcesses.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };

            objectList.Grid.UpdateColumns(modelConfig);

            // Edit Control
            editControl.Grid.DataSource = new WCv2GridModelBindingList<WorkProcessRowModel>(_model.GetWorkProcessColumnsInfo(true));
            editControl.UpdateFont(_baseObjectModel.GridEditFont);
            editControl.UpdateEditColumns(true);

            // Selecting the first row gives edit and delete a target right after binding.
            SelectFirstListItem();
        }

        private void SelectFirstListItem()
        {
            // An empty list leaves nothing selected.
            if (objectList.Grid.Rows.Count > 0)
            {
                var row = objectList.Grid.Rows[0];
                row.Selected = true;
                row.Activated = true;
            }
        }

        private void WorkProcesssListChanged(object sender, ListChangedEventArgs e)
        {
            SelectFirstListItem();
        }

        private void ClearModelReferences()
        {
            _model.WorkProcesses.ListChanged -= WorkProcesssListChanged;
            _model = null;
            objectList.Grid.DataSource = null;
        }

        public void CancelEdit()
        {
            // Closes an open editor and discards its changes; outside edit mode it does nothing.
            if (IsInEditMode)
            {
                HideEdit();
            }
        }

        protected override void OnCreateClick()
        {
            if (!CanEdit) return;
            editControl.Edit(_model.CreateNewWorkProcess());
            ShowEdit();
        }

        protected override void OnEditClick()
        {
            if (!CanEdit) return;
            var selected = objectList.Grid.GetSelected<WorkProcessRowModel>();
            if (selected == null) return;

            editControl.Edit(selected);
            this.ShowEdit();
        }

        protected override void OnEditSave()
        {
            if (!CanEdit) return;

            WorkProcessRowModel editItem = editControl.GetObject();
            // The merged changes of the edited row are sent as a single dictionary under its Id.
            var modifications = editItem.GetMergedModificationsDictionary();
            _globalMetaModel.ViewModelDataProvider.UpdateGlobalWorkProcess(editItem.Id, modifications);

            // The reload runs before the editor hides, and the ListChanged it fires selects the
            // first row again.
            _model.RefreshWorkProcesses();
            HideEdit();
            // The null-conditional call skips the lookup by WP_PK when no handler is attached.
            this.WorkProcSaved?.Invoke(this, _globalMetaModel.ViewModelDataProvider.GetGlobalMetaEntityObject<WORKPROC>(t => t.WP_PK == editItem.Id));
        }

        protected override void OnDeleteClick()
        {
            if (!CanEdit) return;

            var selectedObjectsList = objectList.Grid.GetMultipleSelected<WorkProcessRowModel>();
            // Deletion needs at least one selected row and the user's confirmation of the count.
            if (selectedObjectsList.Count > 0 && ConfirmDeletion(selectedObjectsList.Count))
            {
                // All selected ids are passed to the provider together.
                _globalMetaModel.ViewModelDataProvider.DeleteGlobalWorkProcesss(selectedObjectsList.Select(t => t.Id));
                _model.RefreshWorkProcesses();
            }
        }

        /// <summary>
        /// Explicit interface members that pass through to the control's own Tag and Name.
        /// </summary>
        object IGlobalMetaGridControl.Tag
        {
            get => this.Tag;
            set => this.Tag = value;
        }

        string IGlobalMetaGridControl.Name => this.Name;
      }
}
