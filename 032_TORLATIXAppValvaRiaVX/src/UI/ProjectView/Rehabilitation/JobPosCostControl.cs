/*
 * Shows the costs of one job position in a list grid with a side edit grid, all fed by a
 * rehabilitation object model. Setting Model subscribes to the model's font, job-position and cost
 * events, copies its template, and then binds both grids and enables the actions by license and
 * write/delete permission. The create and edit buttons load a new or selected cost row into the
 * edit grid and show it. The model's events then keep the add action, the fonts and the list
 * selection in step. The permission result is kept in _canEdit when the grids are prepared and
 * reused when the job position changes.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation
{
    using TORLATIX.Core;
    using TORLATIX.Core.UI.Infrastructure;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Business.Permissions;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
    using TORLATIX.ValvaRia.UI;
    using Infragistics.Win;
    using Model;
    using Model.Interfaces;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class JobPosCostControl : JobPosCostDesignerControl, IGridLayout
    {
        // ReSharper disable once InconsistentNaming
        private const string CLASS_NAME = nameof(TORLATIX) + "." + nameof(App) + "." + nameof(ValvaRia) + "." + nameof(VX) + "." +
                                          nameof(UI) + "." + nameof(ProjectView) + "." + nameof(Rehabilitation) + "." +
                                          nameof(JobPosCostControl);
        /// <summary>
        /// Assigned only through Model; PrepareGrid and every event handler dereference it, so none
        /// of them can run before Model is set.
        /// </summary>
        private IRehabObjectModel _model;
        /// <summary>
        /// Holds the CanEdit result taken in PrepareGrid, so OnModelJobPositionChanged can toggle
        /// the add action without calling the permission check again.
        /// </summary>
        private bool _canEdit;

        /// <summary>
        /// Write-only. Each assignment adds four handlers to the given model, and nothing in this
        /// control removes them.
        /// </summary>
        internal IRehabObjectModel Model
        {
            set
            {
                _model = value;
                _model.GridListFontChanged += OnGridListFontChanged;
                _model.GridEditFontChanged += OnGridEditFontChanged;
                _model.JobPositionChanged += OnModelJobPositionChanged;
                _model.JobPositionCostChanged += OnModelJobPosCostChanged;
                // The template is copied before PrepareGrid runs; PrepareGrid then reads the
                // model's cost list, column info and fonts.
                this.Template = _model.Template;
                PrepareGrid();
            }
        }

        public Infragistics.Win.UltraWinGrid.UltraGrid Grid
        {
            get { return objectList.Grid; }
        }

        public string GridName
        {
            get
            {
                return "GridJobPosCost";
            }
        }

        public bool CanEdit
        {
            get
            {
                // Evaluated anew on every read; both a valid project license and write/delete
                // permission must hold.
                return WCProject.CurrentProject.IsLicenseValid && TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(PermissionType.WriteDelete);
            }
        }

        public JobPosCostControl()
        {
            this.InitializeComponent();
            objectList.Grid.SetSelectedRecordStyle();
            // The override runs the base command setup first and then checks license and
            // permissions.
            InitializeCommands();
        }

        protected override void InitializeCommands()
        {
            base.InitializeCommands();
            CheckLicenseAndPermissions();
        }

        private void PrepareGrid()
        {
            // The list grid binds to the model's cost list, and the column config below reuses
            // that same list's Columns.
            objectList.Grid.DataSource = _model.JobPosCosts;
            objectList.Grid.UpdateGridLayout(_model.GridListFont, Color.LightSteelBlue);

            var modelConfig = new GridConfig
            {
                Columns = _model.JobPosCosts.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };

            objectList.Grid.UpdateColumns(modelConfig);

            // Edit Control
            editControl.Grid.DataSource = new GridModelBindingList<JobPosCostRowModel>(_model.GetJobPosCostColumnsInfo(true));
            editControl.UpdateFont(_model.GridEditFont);
            editControl.UpdateEditColumns(true);

            // prepare actions
            bool canEdit = _canEdit = CanEdit;
            // Adding needs a current job position: while JobPosId is Guid.Empty, add stays
            // disabled even for a user who may edit. Edit, delete and multiple depend on
            // permission alone.
            objectList.ActionPanel["ACTION_ADD"].Enabled = canEdit && _model.JobPosId != Guid.Empty;
            objectList.ActionPanel["ACTION_EDIT"].Enabled = canEdit;
            objectList.ActionPanel["ACTION_DEL"].Enabled = canEdit;
            objectList.ActionPanel["ACTION_MULTIPLE"].Enabled = canEdit;
        }

        /// <summary>
        /// Does nothing without permission or a selected row; here the editor is shown before the
        /// row is loaded into it.
        /// </summary>
        protected override void OnEditClick()
        {
            if (!CanEdit) return;
            var selected = objectList.Grid.GetSelected<JobPosCostRowModel>();
            if (selected == null) return;
            ShowEdit();
            editControl.Edit(selected);
        }

        protected override void OnCreateClick()
        {
            if (!CanEdit) return;
            // The model creates the new cost. COST_Text1 is pre-filled with the translated text
            // under this class's qualified name, falling back to "New protocol".
            var newJposCost = _model.CreateNewJobPosCost();
            newJposCost.SetValue("COST_Text1",
              Translation.Txt(CLASS_NAME, "JobPosCost_NewProtocol", "New protocol"));
            editControl.Edit(newJposCost);
            ShowEdit();
        }

        protected override void ShowEdit()
        {
            base.ShowEdit();
            // Sends ENTITY_ADDED for JOBPOSCOST each time the editor opens, whether for a new cost
            // or for an existing one being edited.
            Messaging.SpreadMessage(this, Messages.ENTITY_ADDED, typeof(JOBPOSCOST));
        }

        private void OnModelJobPositionChanged(object sender, Guid jobPosId)
        {
            // Uses the cached _canEdit, so for example a user without write permission still gets
            // add disabled when a real job position id arrives.
            objectList.ActionPanel["ACTION_ADD"].Enabled = _canEdit && jobPosId != Guid.Empty;
        }

        private void OnModelJobPosCostChanged(object sender, Guid jobPosCostId)
        {
            // Moves the list selection to the cost row whose id the model reports.
            SelectObjectOnGrid(jobPosCostId);
        }

        private void OnGridEditFontChanged(object sender, FontData e)
        {
            // The event data is ignored; the font is read back from the model.
            editControl.UpdateFont(_model.GridEditFont);
        }

        private void OnGridListFontChanged(object sender, FontData e)
        {
            // Reapplies only the list font; the highlight colour given in PrepareGrid is not
            // passed here.
            objectList.Grid.UpdateGridLayout(_model.GridListFont);
        }
    }
}
