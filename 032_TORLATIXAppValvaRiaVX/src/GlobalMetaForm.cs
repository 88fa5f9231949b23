/*
 * Lets a user browse and edit shared participant, operator, equipment and work-order records in
 * dockable grids, and pick which participant of each type is assigned to the local project's
 * current job. The constructor reconciles the global and local meta databases, then builds one
 * participant grid per code in the template's participant value list, next to four fixed grids.
 * Saves in any grid push the edited object through the form service. Assignment changes write to
 * the local user database and recolour the rows. Closing the form cancels pending edits and runs
 * the same reconciliation again.
 */
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Equipment;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Operator;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkGroup;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkProcess;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Extensions;
using static TORLATIX.Core.Translation;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvaRia.SharedResources;
using GridContainer = TORLATIX.Core.UI.GridContainer;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class GlobalMetaForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GlobalMetaForm";
        private static readonly ILogger _logger = Logger.Get("GlobalMetaForm", VXComponent.ValvaRiaMain);
        /// <summary>
        /// Key of the boolean column added to every participant grid. Column creation, the click
        /// handler, the recolouring and the edit-exit scan all find the column by this key.
        /// </summary>
        private const string ASSIGNED_COLUMN_KEY = "ASSIGNED";
        /// <summary>
        /// Global meta database that is passed in. The local meta and user databases are taken from
        /// the local project instead.
        /// </summary>
        private readonly MetaDatabase m_globalMeta;

        private readonly WCProject m_localWCProject;
        private readonly MetaDatabase m_localMeta;
        private readonly UserDatabase m_localUser;

        /// <summary>
        /// Runs the duplicate removal and the two-way copy between the local project's meta data
        /// and the global meta database, both on open and on close.
        /// </summary>
        private readonly LOGIC.MetaCommonObjectsSynchronizer m_synchronizer;

        /// <summary>
        /// Fallback pane titles keyed by participant code, used when a translation is missing.
        /// Every code the template returns needs an entry here, because InitializeLanguage reads it
        /// with the dictionary indexer, which throws KeyNotFoundException for a missing key.
        /// </summary>
        private readonly Dictionary<string, string> m_gridDefaultTexts = new Dictionary<string, string>
        {
            {"APP","Applicants"},
            {"ARC","Architects"},
            { "AUT","Entreprise T.P."},
            { "CAR","Caretakers"},
            { "REQ","Requestors"},
            { "VEN","Vendors"},
            { "CLI","Clients"},
            { "CON","Contractors"},
            { "CRV","Confirmation Receivers"},
            { "ENG","Engineers"},
            { "LRV","Inspection Log Receivers"},
            { "MAN","Site/Manager"},
            { "MUF","Manufacturers"},
            { "OCC","Occupants" },
            { "OWN","Owners"},
            { "SUP","Suppliers"}
        };

        /// <summary>
        /// Holds the four fixed grids first, then the participant grids in template order. It is
        /// cleared when the form closes.
        /// </summary>
        private readonly List<IGlobalMetaGridControl> _gridControls = new List<IGlobalMetaGridControl>();
        /// <summary>
        /// When set, the first participant grid that contains this id opens it for editing once the
        /// form is shown.
        /// </summary>
        private readonly Nullable<Guid> _participantIdToEdit;
        private readonly UI.ProjectView.Model.GlobalMetaModel _model;
        private readonly GlobalMetaFormService _service;

        private System.ComponentModel.IContainer components;
        private UltraDockManager dockManager;
        private AutoHideControl _GlobalMetaFormAutoHideControl;
        private UnpinnedTabArea _GlobalMetaFormUnpinnedTabAreaBottom;
        private UnpinnedTabArea _GlobalMetaFormUnpinnedTabAreaTop;
        private UnpinnedTabArea _GlobalMetaFormUnpinnedTabAreaRight;
        private UnpinnedTabArea _GlobalMetaFormUnpinnedTabAreaLeft;
        private ContextMenuStrip contextMenuGraph;
        private ToolStripMenuItem cntxMenuGraphNewObs;
        private ToolStripMenuItem showInformationToolStripMenuItem;
        private EquipmentControl GridEQUIPMENT;
        private OperatorControl GridOPERATOR;
        private Panel panel1;
        private Panel panel2;
        private ButtonOK cmdClose;
        private ButtonSaveLayout buttonSaveLayout;
        private WindowDockingArea windowDockingArea2;
        private WindowDockingArea windowDockingArea8;
        private DockableWindow dockableWindow4;
        private WindowDockingArea windowDockingArea9;
        private WindowDockingArea windowDockingArea11;
        private DockableWindow dockableWindow1;
        private DockableWindow dockableWindow2;
        private WindowDockingArea windowDockingArea5;
        private WindowDockingArea windowDockingArea1;
        private WindowDockingArea windowDockingArea4;
        private WindowDockingArea windowDockingArea3;
        private WindowDockingArea windowDockingArea10;
        private ButtonSaveLayout buttonShowHiddenWindows;
        private WorkGroupControl GridWORKORDERGROUP;
        private WorkProcessControl GridWORKORDERPROC;
        private DockableWindow dockableWindow9;
        private DockableWindow dockableWindow10;
        private WindowDockingArea windowDockingArea7;
        private WindowDockingArea windowDockingArea12;
        private DockAreaPane dockAreaPane4;
        private DockAreaPane dockAreaPane2;

        /// <summary>
        /// The model, synchronizer and service must all exist before DoInitialSync and Initialize
        /// run. The grids are built only after the reconciliation finishes.
        /// </summary>
        public GlobalMetaForm(UI.ProjectView.Model.Interfaces.IBaseObjectModel projectModel, MetaDatabase globalMetaDb, WCProject localProject, Nullable<Guid> participantIdToEdit = null) : base()
        {
            m_localWCProject = localProject;
            m_globalMeta = globalMetaDb;
            m_localMeta = m_localWCProject.UserDatabase.MetaDatabase;
            m_localUser = m_localWCProject.UserDatabase;
            _participantIdToEdit = participantIdToEdit;
            _model = new UI.ProjectView.Model.GlobalMetaModel(projectModel, new WCv2ViewModelDataProvider(m_localUser, m_localMeta, m_globalMeta));
            m_synchronizer = new LOGIC.MetaCommonObjectsSynchronizer(m_localWCProject, m_globalMeta);
            _service = new GlobalMetaFormService(m_localWCProject, m_globalMeta);

            DoInitialSync();

            Initialize(GetParticipantCodes());
        }

        /// <summary>
        /// Called from Form_Shown. It stops at the first participant grid whose GetItem finds the
        /// id, so a participant is edited in at most one grid.
        /// </summary>
        private void SwitchGridContainerToEditModeIfNecessary()
        {
            if (!_participantIdToEdit.HasValue) return;

            foreach (var participantControl in _gridControls.OfType<UI.ProjectView.Participant.ParticipantControl>())
            {
                var model = participantControl.GetItem(_participantIdToEdit.Value);
                if (model == null) continue;

                participantControl.Focus();
                participantControl.EditItem(model);

                return;
            }
        }

        /// <summary>
        /// Reads the participant type codes from the template. It finds the view named
        /// "grid_participant", then the column bound to "P_Type", then the value list named by that
        /// column. For example, list keys {CLI, CON, UKN} give {CLI, CON}.
        /// </summary>
        private string[] GetParticipantCodes()
        {
            var participantCodeTemplateColumn = _model.Template?.Views
                 ?.FirstOrDefault(v => v.Name == "grid_participant")
                 ?.Columns?.FirstOrDefault(c => c.BoundProperty.PropertyName == "P_Type");

            if (participantCodeTemplateColumn != null && !string.IsNullOrEmpty(participantCodeTemplateColumn.ValueListName))
            {
                var codeList = _model.Template.ValueLists.FirstOrDefault(t => t.Name == participantCodeTemplateColumn.ValueListName);
                // A value-list name that matches no list gives null here, not an empty array.
                if (codeList == null) return null;
                return codeList.Items.Where(i => i.Key != "UKN").Select(i => i.Key).ToArray();
            }

            // If the template has no such column or value list, no participant grids are created,
            // but the four fixed grids still appear.
            _logger.Warning("Can not get participant codes from template.");
            return new string[] { };
        }

        /// <summary>
        /// Tag holds the participant code, which ChangeRowColorInGrid reads. Name becomes "Grid"
        /// plus the grid key, which InitializeLanguage uses as the translation key and
        /// InitializeGrids copies into the grid's Tag for the layout profile.
        /// </summary>
        private UI.ProjectView.Participant.ParticipantControl CreateGrid(string gridKey, string participantCode)
        {
            return new UI.ProjectView.Participant.ParticipantControl(participantCode)
            {
                Location = new Point(0, 19),
                Margin = new Padding(2),
                Name = "Grid" + gridKey,
                Size = new Size(997, 87),
                TabIndex = 36,
                Tag = participantCode,
                GridName = gridKey,
                Model = _model
            };
        }

        private static DockableControlPane CreateDockableControlPane(UI.ProjectView.Participant.ParticipantControl grid, string participantCode, string gridKey, string paneText)
        {
            // The id arguments tie the new pane to dock areas built in InitializeComponent. CLI
            // panes go under dockAreaPane2, the top area. All other codes go under dockAreaPane4,
            // the bottom area, with MAN given a different first id from the rest.
            var dockPaneId = new Guid(participantCode == "MAN" ? "d31bc0e4-911e-42a4-8c94-00763bf1afa4" : "8997bda1-8155-40f9-94d1-a3a3cd821bae");
            var pane = (participantCode != "CLI")
                ? new DockableControlPane(Guid.NewGuid(), dockPaneId, -1, new Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"), 1)
                : new DockableControlPane(Guid.NewGuid(), new Guid("0743b324-5637-4ee6-b582-93eba99354a3"), 0, new Guid("0a581a7d-5a72-4493-b8eb-3c17f6bef74a"), 1);
            pane.Control = grid;
            pane.Key = gridKey;
            pane.OriginalControlBounds = new Rectangle(544, 0, 240, 184);
            pane.Size = new Size(125, 62);
            pane.Text = paneText;
            return pane;
        }

        private DockableWindow CreateDockableWindow(UI.ProjectView.Participant.ParticipantControl grid)
        {
            var window = new DockableWindow
            {
                Location = new Point(0, 0),
                Owner = dockManager,
                Size = new Size(997, 106),
                TabIndex = 50
            };
            window.Controls.Add(grid);
            return window;
        }

        /// <summary>
        /// Depends on InitializeComponent having started the dock manager's BeginInit and the
        /// form's SuspendLayout. This method ends both once the dynamic panes are in place, so it
        /// must run exactly once, after InitializeComponent.
        /// </summary>
        private void PlaceAndInitDynamicGrids(string[] participantCodes)
        {
            var dockableWindows = new DockableWindow[participantCodes.Length];
            for (byte i = 0; i < participantCodes.Length; i++)
            {
                var gridKey = GetGridKey(participantCodes[i]);
                var grid = CreateGrid(gridKey, participantCodes[i]);
                var pane = CreateDockableControlPane(grid, participantCodes[i], gridKey, gridKey);
                var window = CreateDockableWindow(grid);
                window.SuspendLayout();
                // CLI windows are hosted in the top docking area. Every other code goes to the
                // fill area, matching the pane parent chosen in CreateDockableControlPane.
                if (participantCodes[i] == "CLI")
                {
                    windowDockingArea9.Controls.Add(window);
                    dockAreaPane2.Panes.AddRange(new DockablePaneBase[] { pane });
                }
                else
                {
                    windowDockingArea2.Controls.Add(window);
                    dockAreaPane4.Panes.AddRange(new DockablePaneBase[] { pane });
                }
                dockableWindows[i] = window;
                _gridControls.Add(grid);
            }
            // Each window's layout is resumed only after all panes are added, so the dock manager
            // lays them out together.
            for (byte j = 0; j < dockableWindows.Length; j++)
                dockableWindows[j].ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dockManager)).EndInit();
            ResumeLayout(false);
        }

        private string GetGridKey(string tag)
        {
            return GlobalMetaFormService.GetGridKey(tag);
        }

        /// <summary>
        /// Shared by the constructor and FormClosing. The loading box is closed in the finally
        /// block even when a sync step throws.
        /// </summary>
        private void DoInitialSync()
        {
            try
            {
                LoadingBoxGateway.Show(WCProject.MainForm, Txt(CLASS_NAME, "SynchronizingLabel", "Synchronizing"), 0);
                // Duplicates are removed on both sides before any copying, so the two auto-sync
                // passes work on deduplicated sets.
                m_synchronizer.RemoveDuplicatesOnLocal();
                m_synchronizer.RemoveDuplicatesOnGlobal();
                m_synchronizer.AutoSyncGlobalToLocalMeta();
                m_synchronizer.AutoSyncLocalMetaToGlobal();
            }
            finally
            {
                LoadingBoxGateway.Close();
            }
        }

        /// <summary>
        /// Public entry used for assignment from the grids. It writes the assignment, then
        /// recolours every participant grid so the ASSIGNED column matches the stored state.
        /// </summary>
        public void HandleParticipantAssignment(UI.ProjectView.Participant.ParticipantControl participantControl, UI.ProjectView.Participant.ParticipantRowModel participantRowModel, bool doAssign)
        {
            CopyParticipantToLocalMetaDb(participantControl, participantRowModel, doAssign);
            ChangeRowsColor();
        }

        /// <summary>
        /// Only the listed codes are recoloured. CON rows turn Tomato; CLI, MAN, ENG, AUT and APP
        /// rows turn LightBlue. Grids of any other code, such as OWN, keep whatever row colours and
        /// ASSIGNED values they already have.
        /// </summary>
        private void ChangeRowsColor()
        {
            foreach (var participantControl in _gridControls.OfType<UI.ProjectView.Participant.ParticipantControl>()
                         .Where(t => !string.IsNullOrEmpty(t.ParticipantTypeCode)))
            {
                switch (participantControl.ParticipantTypeCode)
                {
                    case "CON":
                        ChangeRowColorInGrid(participantControl, Color.Tomato);
                        break;
                    case "CLI":
                    case "MAN":
                    case "ENG":
                    case "AUT":
                    case "APP":
                        ChangeRowColorInGrid(participantControl, Color.LightBlue);
                        break;
                }
            }
        }

        private void InitializeLanguage()
        {
            foreach (var participantControl in _gridControls.OfType<UI.ProjectView.Participant.ParticipantControl>()
                         .Where(t => !string.IsNullOrEmpty(t.ParticipantTypeCode)))
            {
                // The grid's Name is the translation key and the code's entry in
                // m_gridDefaultTexts is the fallback title.
                SetDockWindowTitle(participantControl, Txt(CLASS_NAME, participantControl.Name, m_gridDefaultTexts[participantControl.ParticipantTypeCode]));
            }

            SetDockWindowTitle(GridOPERATOR, Txt(CLASS_NAME, "GridOPERATOR", "Operators"));
            SetDockWindowTitle(GridEQUIPMENT, Txt(CLASS_NAME, "GridEQUIPMENT", "Equipments"));
            SetDockWindowTitle(GridWORKORDERGROUP, Txt(CLASS_NAME, "GridWORKORDERGROUP", "Work Order Groups"));
            SetDockWindowTitle(GridWORKORDERPROC, Txt(CLASS_NAME, "GridWORKORDERPROC", "Work Order Processes"));
        }

        /// <summary>
        /// Runs InitializeComponent, then the rest of the setup. The non-design steps are ordered
        /// so that grids exist before translations, permissions and pane closing are applied to
        /// them.
        /// </summary>
        private void Initialize(string[] participantCodes)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                InstancingForm = this;
                //non language strings
                cmdClose.Text = "";
                DockManager = dockManager;
                buttonShowHiddenWindows.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("ViewShowHidden");

                InitializeEventHandlers();
                InitializeGrids(participantCodes);
                InitializeLanguage();
                ApplyUserPermissions();

                // When the main form's current-job work-order command is disabled, both work-order
                // panes are closed, whatever permissions set just before.
                if (!Super.TheMainForm.WorkOrderCurrentJob.Enabled)
                {
                    dockManager.PaneFromControl(GridWORKORDERGROUP).Close();
                    dockManager.PaneFromControl(GridWORKORDERPROC).Close();
                }

                var toolTip = new ToolTip(components);
                toolTip.SetToolTip(buttonSaveLayout, Txt(CLASS_NAME, "SaveLayout", "Save Layout"));
                toolTip.SetToolTip(buttonShowHiddenWindows, Txt(CLASS_NAME, "ShowHiddenWindows", "Show Hidden Windows"));
            }
            Icon = VxIconProvider.GetIcon();
            Text = Txt(CLASS_NAME, "EditParticipantsLabel", "Edit global participants");
            PrepareCatalogHelper();
        }

        /// <summary>
        /// The fixed grids are added before PlaceAndInitDynamicGrids appends the template-driven
        /// ones. Models and handlers are attached afterwards, so only the final list is wired.
        /// </summary>
        private void InitializeGrids(string[] participantCodes)
        {
            _gridControls.Clear();

            //add sprecial cases first
            _gridControls.Add(GridOPERATOR);
            _gridControls.Add(GridEQUIPMENT);
            _gridControls.Add(GridWORKORDERGROUP);
            _gridControls.Add(GridWORKORDERPROC);

            //then add the rest from template
            PlaceAndInitDynamicGrids(participantCodes);

            GridOPERATOR.Model = _model;
            GridEQUIPMENT.Model = _model;
            GridWORKORDERGROUP.Model = _model;
            GridWORKORDERPROC.Model = _model;

            // Each save on a fixed grid hands the saved entity to the service for synchronization.
            GridOPERATOR.OperatorSaved += (sender, entityObject) => _service.SynchronizeObject(entityObject);
            GridEQUIPMENT.EquipmentSaved += (sender, entityObject) => _service.SynchronizeObject(entityObject);
            GridWORKORDERGROUP.WorkGroupSaved += (sender, entityObject) => _service.SynchronizeObject(entityObject);
            GridWORKORDERPROC.WorkProcSaved += (sender, entityObject) => _service.SynchronizeObject(entityObject);

            _gridControls.OfType<UI.ProjectView.Participant.ParticipantControl>().ToList().ForEach(grid =>
            {
                // Appends the ASSIGNED column at the end of band 0. It is non-editable, so its
                // value changes only through Grid_ClickCell and ChangeRowColorInGrid.
                var column = grid.Grid.DisplayLayout.Bands[0].Columns.Insert(grid.Grid.DisplayLayout.Bands[0].Columns.Count, ASSIGNED_COLUMN_KEY);
                column.Header.Caption = Txt(CLASS_NAME, "AssignedColumnCaption", "Assigned");
                column.DataType = typeof(bool);
                column.CellActivation = Activation.NoEdit;
                grid.Grid.ClickCell += (sender, e) => Grid_ClickCell(grid, e);
                grid.EditModeExited += (sender, e) => ParticipantControl_EditModeExited(grid);
                // Both handlers run in subscription order: the saved participant is synchronized
                // first, then every participant grid reloads.
                grid.ParticipantSaved += (sender, entityObject) => _service.SynchronizeObject(entityObject);
                grid.ParticipantSaved += (sender, entityObject) => RefreshAllParticipantGrids();
                grid.SetDefault += (UI.ProjectView.Participant.ParticipantControl participantControl, UI.ProjectView.Participant.ParticipantRowModel participantRowModel) => SetDefaultParticipant(participantControl, participantRowModel, true);
            });
            UpdateWindowText();
            ChangeRowsColor();

            // Each grid's Tag is set to its control's Name before the saved layout is applied. The
            // template id, or Guid.Empty without a template, selects which layout is applied.
            LayoutProfile.ApplyLayoutToGrids(
                this,
                _gridControls.Select(f =>
                {
                    f.Grid.Tag = f.Name;
                    return f.Grid;
                }).ToList(),
                _gridControls.Select(f =>
                {
                    f.Grid.Tag = f.Name;
                    return f.Grid;
                }).ToList(),
                _model.Template?.Id ?? Guid.Empty);
        }

        /// <summary>
        /// After an edit ends, rows are recoloured first so ASSIGNED reflects the job's current
        /// participant. Any row still checked is then re-assigned, which re-synchronizes the edited
        /// participant into the local database.
        /// </summary>
        private void ParticipantControl_EditModeExited(UI.ProjectView.Participant.ParticipantControl participantControl)
        {
            ChangeRowsColor();

            var rowsWithSetAssigned = participantControl.Grid.Rows.Where(t => IsAssignedCellChecked(t));
            foreach (var activeRow in rowsWithSetAssigned)
                HandleParticipantAssignment(participantControl, activeRow.ListObject as UI.ProjectView.Participant.ParticipantRowModel, true);
        }

        private void RefreshAllParticipantGrids()
        {
            foreach (var participantControl in _gridControls.OfType<UI.ProjectView.Participant.ParticipantControl>())
                participantControl.RefreshParticipants();
        }

        private void InitializeEventHandlers()
        {
            Shown += Form_Shown;
            FormClosing += GlobalMetaForm_FormClosing;
        }

        /// <summary>
        /// Only clicks on the ASSIGNED column act. The new state is the inverse of the cell: null
        /// or false gives assign, true gives unassign.
        /// </summary>
        private void Grid_ClickCell(UI.ProjectView.Participant.ParticipantControl participantControl, ClickCellEventArgs e)
        {
            if (e.Cell.Column.Key == ASSIGNED_COLUMN_KEY)
            {
                var doAssign = !(e.Cell.Value as bool? ?? false);
                var participantRowModel = e.Cell.Row.ListObject as UI.ProjectView.Participant.ParticipantRowModel;
                SetDefaultParticipant(participantControl, participantRowModel, doAssign);
            }
        }

        /// <summary>
        /// The project's default participant for this type is cleared before the new assignment, so
        /// at most the chosen row ends up assigned for that type.
        /// </summary>
        private void SetDefaultParticipant(UI.ProjectView.Participant.ParticipantControl participantControl, UI.ProjectView.Participant.ParticipantRowModel participantRowModel, bool doAssign)
        {
            LoadingBoxGateway.Show(this, Msg(CLASS_NAME, "LoadingBoxChangingAssignment", "Changing assignment..."), 0);
            _service.UnsetProjectDefaultParticipant(participantControl.ParticipantTypeCode);
            HandleParticipantAssignment(participantControl, participantRowModel, doAssign);
            ChangeRowsColor();
            LoadingBoxGateway.Close();
        }

        /// <summary>
        /// A null row, or a cell value that is not a bool, counts as unchecked.
        /// </summary>
        private static bool IsAssignedCellChecked(UltraGridRow activeRow)
        {
            if (activeRow == null)
                return false;
            return activeRow.Cells[ASSIGNED_COLUMN_KEY].Value as bool? ?? false;
        }

        /// <summary>
        /// Runs when the form is first displayed, so the requested participant can be focused and
        /// put into edit mode.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            SwitchGridContainerToEditModeIfNecessary();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Pending edits are cancelled and the grid list is emptied before the closing
        /// reconciliation, so no grid edit is committed during or after the sync.
        /// </summary>
        private void GlobalMetaForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_gridControls != null)
            {
                foreach (var m in _gridControls)
                    m.CancelEdit();

                _gridControls.Clear();
            }

            // Reconciles again so changes made in this form reach both the local and the global
            // meta databases.
            DoInitialSync();

            // The handlers are detached so a later Shown or FormClosing on this instance does not
            // repeat this work.
            Shown -= Form_Shown;
            FormClosing -= GlobalMetaForm_FormClosing;

            if (m_localWCProject != null)
            {
                // Makes the local project current again and calls SetDefaultProjectParticipants
                // with null on its project model, when that model is a ProjectModel.
                m_localWCProject.SetCurrent();
                (m_localWCProject.ProjectModel as UI.ProjectView.Model.ProjectModel)
                    ?.SetDefaultProjectParticipants(null);
            }
        }

        private void SaveSelectedParticipant(PARTICIPANT selectedParticipant, string participantType)
        {
            _service.SaveSelectedParticipant(selectedParticipant, participantType);
        }

        private void buttonShowHiddenWindows_Click(object sender, EventArgs e)
        {
            Super.DockmanagerShowHiddenWindows(this);
        }

        private void buttonSaveLayout_Click(object sender, EventArgs e)
        {
            Super.SaveDockManagerSettings(this, Super.CurrentProfile, dockManager);
        }

        /// <summary>
        /// Loads the legacy participant entity for the row from the grid. Assign synchronizes it
        /// into the local database and saves it as the selected participant for the grid's type.
        /// Unassign removes it from the selected or default job.
        /// </summary>
        private void CopyParticipantToLocalMetaDb(UI.ProjectView.Participant.ParticipantControl participantControl, UI.ProjectView.Participant.ParticipantRowModel participantRowModel, bool doAssign)
        {
            PARTICIPANT globaldParticipant = participantControl.GetLegacyEntityObject(participantRowModel.Id);

            JOB selectedJob = m_localWCProject.GetSelectedOrDefaultJob();
            if (doAssign)
            {
                _service.SynchronizeObject(globaldParticipant);
                SaveSelectedParticipant(globaldParticipant, participantControl.ParticipantTypeCode);
            }
            else
            {
                _service.UnAssignParticipant(globaldParticipant, selectedJob);
            }
            // The commit comes after either branch, so assign and unassign are both persisted
            // before the project form refreshes its JOBPX view.
            m_localWCProject.UserDatabase.Commit(true);
            ((ProjectForm)m_localWCProject.ProjectForm)?.RefreshJOBPX();
        }

        /// <summary>
        /// The job's current participant of this type is looked up once, then every row is compared
        /// with it. For example, with current id X, the row whose id is X gets the given colour and
        /// ASSIGNED true. Every other row, and all rows when there is no current id, gets white and
        /// false.
        /// </summary>
        private void ChangeRowColorInGrid(IGlobalMetaGridControl container, Color color)
        {
            // The Tag is the participant code set in CreateGrid, which the service uses to find
            // the job's participant.
            string participantType = container.Tag.ToString();

            // Получаем текущий выбранный JOB и соответствующий идентификатор участника
            var selectedJob = m_localWCProject.GetSelectedOrDefaultJob();
            Guid? currentParticipantIdForJob = _service.GetCurrentParticipantPkForJob(participantType, selectedJob);

            foreach (var activeRow in container.Grid.Rows)
            {
                Guid? participantRowId = (activeRow.ListObject as UI.ProjectView.Participant.ParticipantRowModel)?.Id;
                if (currentParticipantIdForJob == null || participantRowId != currentParticipantIdForJob)
                {
                    activeRow.CellAppearance.BackColor = Color.White;
                    activeRow.Cells[ASSIGNED_COLUMN_KEY].Value = false;
                    // In viewer mode, rows that are not assigned are hidden, so only the job's
                    // assigned participant stays visible.
                    if (Super.ViewerMode)
                        activeRow.Hidden = true;
                    continue;
                }
                activeRow.CellAppearance.BackColor = color;
                activeRow.Cells[ASSIGNED_COLUMN_KEY].Value = true;
            }
        }

        /// <summary>
        /// The work-order process and work-order group panes are shown only when the current user
        /// holds the matching permission.
        /// </summary>
        private void ApplyUserPermissions()
        {
            var user = TORLATIXCommon.Application.CurrentUser;

            SetDockWindowVisibility(GridWORKORDERPROC, user.HasRequiredPermission(TORLATIX.ValvaRia.Business.Permissions.PermissionType.WorkOrderProcedure));
            SetDockWindowVisibility(GridWORKORDERGROUP, user.HasRequiredPermission(TORLATIX.ValvaRia.Business.Permissions.PermissionType.WorkOrderGroup));
        }

        /// <summary>
        /// Disposes the components container, which owns the dock manager, the context menu and the
        /// tooltip created in Initialize.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. A right dock area holds the operators pane and a tab group of
        /// equipment and the two work-order grids. A bottom area holds the button panel, locked by
        /// turning off every move, resize, pin and close option. The top area and the fill area are
        /// left empty for the participant panes. The dock manager's BeginInit and the form's
        /// SuspendLayout are not ended here; PlaceAndInitDynamicGrids ends them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalMetaForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            DockAreaPane dockAreaPane1 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new Guid("b7555b9e-5cd7-4bf9-9baf-c5739e708a5d"));
            DockableControlPane dockableControlPane1 = new DockableControlPane(new Guid("c889d4e8-df35-4bb5-b6fd-83f3b8bfb28f"), new Guid("cafe7941-8b40-4ddf-975e-ea574c40d2fd"), 0, new Guid("b7555b9e-5cd7-4bf9-9baf-c5739e708a5d"), 2);
            DockableGroupPane dockableGroupPane1 = new DockableGroupPane(new Guid("556485a9-f638-473e-bc16-94bae345dd7b"), new Guid("6f2a7706-72df-419f-8a04-c2d9c23324ec"), -1, new Guid("b7555b9e-5cd7-4bf9-9baf-c5739e708a5d"), -1);
            DockableControlPane dockableControlPane2 = new DockableControlPane(new Guid("c8ffbc2d-ace8-4ded-a589-459520b90189"), new Guid("39dc5602-b01c-4abf-9cb3-f8b86273e713"), -1, new Guid("556485a9-f638-473e-bc16-94bae345dd7b"), 1);
            DockableControlPane dockableControlPane3 = new DockableControlPane(new Guid("82d7a2a2-5eae-4c28-9b0a-326fc8df07de"), new Guid("be996cba-5450-4bbc-901c-63ce9f9c2d09"), -1, new Guid("556485a9-f638-473e-bc16-94bae345dd7b"), 0);
            DockableControlPane dockableControlPane4 = new DockableControlPane(new Guid("246ee995-6c09-4a9d-a909-75c656395cb6"), new Guid("6f2a7706-72df-419f-8a04-c2d9c23324ec"), -1, new Guid("556485a9-f638-473e-bc16-94bae345dd7b"), 0);
            dockAreaPane2 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new Guid("0a581a7d-5a72-4493-b8eb-3c17f6bef74a"));
            DockAreaPane dockAreaPane3 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new Guid("51a339eb-7cdb-410a-8385-c6f9babfa1b8"));
            DockableControlPane dockableControlPane5 = new DockableControlPane(new Guid("018620b4-9330-4bc1-94a7-b3a6e89714fa"), new Guid("bfa98298-a030-4171-989b-41d8af88354f"), 0, new Guid("51a339eb-7cdb-410a-8385-c6f9babfa1b8"), 0);
            dockAreaPane4 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"));
            DockAreaPane dockAreaPane5 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new Guid("bfa98298-a030-4171-989b-41d8af88354f"));
            DockAreaPane dockAreaPane6 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new Guid("0743b324-5637-4ee6-b582-93eba99354a3"));
            DockAreaPane dockAreaPane7 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new Guid("cafe7941-8b40-4ddf-975e-ea574c40d2fd"));
            DockAreaPane dockAreaPane8 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new Guid("39dc5602-b01c-4abf-9cb3-f8b86273e713"));
            DockAreaPane dockAreaPane9 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new Guid("8997bda1-8155-40f9-94d1-a3a3cd821bae"));
            DockAreaPane dockAreaPane10 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new Guid("be996cba-5450-4bbc-901c-63ce9f9c2d09"));
            DockAreaPane dockAreaPane11 = new DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new Guid("6f2a7706-72df-419f-8a04-c2d9c23324ec"));
            GridOPERATOR = new OperatorControl();
            GridEQUIPMENT = new EquipmentControl();
            GridWORKORDERGROUP = new WorkGroupControl();
            GridWORKORDERPROC = new WorkProcessControl();
            panel1 = new Panel();
            buttonShowHiddenWindows = new ButtonSaveLayout();
            buttonSaveLayout = new ButtonSaveLayout();
            panel2 = new Panel();
            cmdClose = new ButtonOK();
            dockManager = new UltraDockManager(components);
            _GlobalMetaFormUnpinnedTabAreaLeft = new UnpinnedTabArea();
            _GlobalMetaFormUnpinnedTabAreaRight = new UnpinnedTabArea();
            _GlobalMetaFormUnpinnedTabAreaTop = new UnpinnedTabArea();
            _GlobalMetaFormUnpinnedTabAreaBottom = new UnpinnedTabArea();
            _GlobalMetaFormAutoHideControl = new AutoHideControl();
            contextMenuGraph = new ContextMenuStrip(components);
            cntxMenuGraphNewObs = new ToolStripMenuItem();
            showInformationToolStripMenuItem = new ToolStripMenuItem();
            windowDockingArea11 = new WindowDockingArea();
            dockableWindow1 = new DockableWindow();
            dockableWindow2 = new DockableWindow();
            dockableWindow9 = new DockableWindow();
            dockableWindow10 = new DockableWindow();
            windowDockingArea9 = new WindowDockingArea();
            windowDockingArea8 = new WindowDockingArea();
            dockableWindow4 = new DockableWindow();
            windowDockingArea2 = new WindowDockingArea();
            windowDockingArea5 = new WindowDockingArea();
            windowDockingArea1 = new WindowDockingArea();
            windowDockingArea4 = new WindowDockingArea();
            windowDockingArea3 = new WindowDockingArea();
            windowDockingArea10 = new WindowDockingArea();
            windowDockingArea7 = new WindowDockingArea();
            windowDockingArea12 = new WindowDockingArea();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dockManager)).BeginInit();
            contextMenuGraph.SuspendLayout();
            windowDockingArea11.SuspendLayout();
            dockableWindow1.SuspendLayout();
            dockableWindow2.SuspendLayout();
            dockableWindow9.SuspendLayout();
            dockableWindow10.SuspendLayout();
            windowDockingArea9.SuspendLayout();
            windowDockingArea8.SuspendLayout();
            dockableWindow4.SuspendLayout();
            windowDockingArea2.SuspendLayout();
            SuspendLayout();
            // 
            // GridOPERATOR
            // 
            GridOPERATOR.Margin = new Padding(2);
            GridOPERATOR.Name = "GridOPERATOR";
            GridOPERATOR.Size = new Size(388, 328);
            GridOPERATOR.TabIndex = 36;
            // 
            // GridEQUIPMENT
            // 
            GridEQUIPMENT.Location = new Point(0, 19);
            GridEQUIPMENT.Margin = new Padding(3, 2, 3, 2);
            GridEQUIPMENT.Name = "GridEQUIPMENT";
            GridEQUIPMENT.Size = new Size(388, 335);
            GridEQUIPMENT.TabIndex = 38;
            // 
            // GridWORKORDERGROUP
            // 
            GridWORKORDERGROUP.Location = new Point(0, 19);
            GridWORKORDERGROUP.Margin = new Padding(3, 2, 3, 2);
            GridWORKORDERGROUP.Name = "GridWORKORDERGROUP";
            GridWORKORDERGROUP.Size = new Size(388, 335);
            GridWORKORDERGROUP.TabIndex = 42;
            // 
            // GridWORKORDERPROC
            // 
            GridWORKORDERPROC.Location = new Point(0, 19);
            GridWORKORDERPROC.Margin = new Padding(3, 2, 3, 2);
            GridWORKORDERPROC.Name = "GridWORKORDERPROC";
            GridWORKORDERPROC.Size = new Size(388, 335);
            GridWORKORDERPROC.TabIndex = 42;
            // 
            // panel1
            // 
            panel1.Controls.Add(buttonShowHiddenWindows);
            panel1.Controls.Add(buttonSaveLayout);
            panel1.Controls.Add(panel2);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(997, 41);
            panel1.TabIndex = 38;
            // 
            // buttonShowHiddenWindows
            // 
            buttonShowHiddenWindows.Image = ((Image)(resources.GetObject("buttonShowHiddenWindows.Image")));
            buttonShowHiddenWindows.Location = new Point(81, 3);
            buttonShowHiddenWindows.Name = "buttonShowHiddenWindows";
            buttonShowHiddenWindows.Size = new Size(66, 36);
            buttonShowHiddenWindows.TabIndex = 10;
            buttonShowHiddenWindows.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonShowHiddenWindows.UseVisualStyleBackColor = true;
            buttonShowHiddenWindows.Click += new EventHandler(buttonShowHiddenWindows_Click);
            // 
            // buttonSaveLayout
            // 
            buttonSaveLayout.Image = ((Image)(resources.GetObject("buttonSaveLayout.Image")));
            buttonSaveLayout.Location = new Point(8, 3);
            buttonSaveLayout.Name = "buttonSaveLayout";
            buttonSaveLayout.Size = new Size(66, 36);
            buttonSaveLayout.TabIndex = 6;
            buttonSaveLayout.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonSaveLayout.UseVisualStyleBackColor = true;
            buttonSaveLayout.Click += new EventHandler(buttonSaveLayout_Click);
            // 
            // panel2
            // 
            panel2.Controls.Add(cmdClose);
            panel2.Dock = System.Windows.Forms.DockStyle.Right;
            panel2.Location = new Point(846, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(151, 41);
            panel2.TabIndex = 0;
            // 
            // cmdClose
            // 
            cmdClose.DialogResult = DialogResult.OK;
            cmdClose.Image = ((Image)(resources.GetObject("cmdClose.Image")));
            cmdClose.Location = new Point(105, 3);
            cmdClose.Margin = new Padding(2);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(41, 36);
            cmdClose.TabIndex = 3;
            cmdClose.Text = "Ok";
            cmdClose.TextImageRelation = TextImageRelation.ImageBeforeText;
            cmdClose.UseVisualStyleBackColor = true;
            // 
            // dockManager
            // 
            dockManager.CompressUnpinnedTabs = false;
            appearance1.BackColor = Color.LightSteelBlue;
            appearance1.BackColor2 = SystemColors.Control;
            dockManager.DefaultGroupSettings.TabAreaAppearance = appearance1;
            appearance2.BackColor = Color.LightSteelBlue;
            appearance2.BackColor2 = SystemColors.Control;
            appearance2.FontData.SizeInPoints = 10F;
            appearance2.ForeColor = Color.Black;
            dockManager.DefaultPaneSettings.ActiveCaptionAppearance = appearance2;
            dockManager.DefaultPaneSettings.AllowFloating = DefaultableBoolean.True;
            appearance3.BackColor = SystemColors.Control;
            appearance3.BackColor2 = SystemColors.Control;
            appearance3.FontData.SizeInPoints = 9F;
            appearance3.ForeColor = Color.FromArgb(64, 64, 64);
            appearance3.ForeColorDisabled = Color.FromArgb(64, 64, 64);
            dockManager.DefaultPaneSettings.Appearance = appearance3;
            appearance4.FontData.SizeInPoints = 10F;
            appearance4.ForeColor = Color.FromArgb(64, 64, 64);
            dockManager.DefaultPaneSettings.CaptionAppearance = appearance4;
            appearance5.BackColor = Color.LightSteelBlue;
            dockManager.DefaultPaneSettings.PaneAppearance = appearance5;
            dockAreaPane1.DockedBefore = new Guid("0a581a7d-5a72-4493-b8eb-3c17f6bef74a");
            dockAreaPane1.FloatingLocation = new Point(3013, 524);
            dockableControlPane1.Control = GridOPERATOR;
            dockableControlPane1.Key = "OPERATOR";
            dockableControlPane1.OriginalControlBounds = new Rectangle(656, 0, 144, 128);
            dockableControlPane1.Size = new Size(92, 55);
            dockableControlPane1.Text = "Operators";
            dockableGroupPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane2.Control = GridEQUIPMENT;
            dockableControlPane2.Key = "EQUIPMENT";
            dockableControlPane2.OriginalControlBounds = new Rectangle(440, 0, 244, 236);
            dockableControlPane2.Size = new Size(107, 60);
            dockableControlPane2.Text = "Equipments";
            dockableControlPane3.Control = GridWORKORDERGROUP;
            dockableControlPane3.OriginalControlBounds = new Rectangle(544, 0, 416, 296);
            dockableControlPane3.Size = new Size(100, 100);
            dockableControlPane3.Text = "GridWORKORDERGROUP";
            dockableControlPane4.Control = GridWORKORDERPROC;
            dockableControlPane4.OriginalControlBounds = new Rectangle(464, 0, 368, 288);
            dockableControlPane4.Size = new Size(100, 100);
            dockableControlPane4.Text = "GridWORKORDERPROC";
            dockableGroupPane1.Panes.AddRange(new DockablePaneBase[] { dockableControlPane2, dockableControlPane3, dockableControlPane4 });
            dockableGroupPane1.Size = new Size(107, 60);
            dockAreaPane1.Panes.AddRange(new DockablePaneBase[] { dockableControlPane1, dockableGroupPane1 });
            dockAreaPane1.SelectedTabIndex = 1;
            dockAreaPane1.Size = new Size(388, 730);
            dockAreaPane2.DockedBefore = new Guid("51a339eb-7cdb-410a-8385-c6f9babfa1b8");
            dockAreaPane2.FloatingLocation = new Point(1960, 190);
            dockAreaPane2.Size = new Size(997, 237);
            dockAreaPane3.DockedBefore = new Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4");
            dockAreaPane3.FloatingLocation = new Point(2171, 643);
            dockableControlPane5.Control = panel1;
            dockableControlPane5.OriginalControlBounds = new Rectangle(444, 0, 172, 104);
            dockableControlPane5.Settings.AllowClose = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowDockAsTab = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowDockLeft = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowDockRight = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowDockTop = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowDragging = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowFloating = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowMaximize = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowMinimize = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowPin = DefaultableBoolean.False;
            dockableControlPane5.Settings.AllowResize = DefaultableBoolean.False;
            dockableControlPane5.Settings.ShowCaption = DefaultableBoolean.False;
            dockableControlPane5.Size = new Size(100, 100);
            dockableControlPane5.Text = "panel1";
            dockAreaPane3.Panes.AddRange(new DockablePaneBase[] { dockableControlPane5 });
            dockAreaPane3.Size = new Size(997, 41);
            dockAreaPane4.DockedBefore = new Guid("bfa98298-a030-4171-989b-41d8af88354f");
            dockAreaPane4.SelectedTabIndex = 1;
            dockAreaPane4.Size = new Size(997, 442);
            dockAreaPane4.UnfilledSize = new Size(997, 181);
            dockAreaPane5.DockedBefore = new Guid("0743b324-5637-4ee6-b582-93eba99354a3");
            dockAreaPane5.FloatingLocation = new Point(2171, 643);
            dockAreaPane5.Size = new Size(1221, 287);
            dockAreaPane5.UnfilledSize = new Size(100, 100);
            dockAreaPane6.DockedBefore = new Guid("cafe7941-8b40-4ddf-975e-ea574c40d2fd");
            dockAreaPane6.FloatingLocation = new Point(1960, 190);
            dockAreaPane6.Size = new Size(1221, 241);
            dockAreaPane6.UnfilledSize = new Size(1221, 181);
            dockAreaPane7.DockedBefore = new Guid("39dc5602-b01c-4abf-9cb3-f8b86273e713");
            dockAreaPane7.FloatingLocation = new Point(3013, 524);
            dockAreaPane7.Size = new Size(1042, 48);
            dockAreaPane7.UnfilledSize = new Size(1221, 181);
            dockAreaPane8.DockedBefore = new Guid("8997bda1-8155-40f9-94d1-a3a3cd821bae");
            dockAreaPane8.FloatingLocation = new Point(2559, 527);
            dockAreaPane8.Size = new Size(1221, 223);
            dockAreaPane9.DockedBefore = new Guid("be996cba-5450-4bbc-901c-63ce9f9c2d09");
            dockAreaPane9.FloatingLocation = new Point(1718, 661);
            dockAreaPane9.Size = new Size(742, 461);
            dockAreaPane9.UnfilledSize = new Size(1221, 181);
            dockAreaPane10.DockedBefore = new Guid("6f2a7706-72df-419f-8a04-c2d9c23324ec");
            dockAreaPane10.FloatingLocation = new Point(2997, 405);
            dockAreaPane10.Size = new Size(997, 261);
            dockAreaPane10.UnfilledSize = new Size(100, 100);
            dockAreaPane11.FloatingLocation = new Point(2964, 442);
            dockAreaPane11.Size = new Size(997, 261);
            dockAreaPane11.UnfilledSize = new Size(100, 100);
            dockManager.DockAreas.AddRange(new DockAreaPane[] { dockAreaPane1, dockAreaPane2, dockAreaPane3, dockAreaPane4, dockAreaPane5, dockAreaPane6, dockAreaPane7, dockAreaPane8, dockAreaPane9, dockAreaPane10, dockAreaPane11 });
            dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2010;
            dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            dockManager.HostControl = this;
            dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2010;
            // 
            // _GlobalMetaFormUnpinnedTabAreaLeft
            // 
            _GlobalMetaFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            _GlobalMetaFormUnpinnedTabAreaLeft.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _GlobalMetaFormUnpinnedTabAreaLeft.Location = new Point(0, 0);
            _GlobalMetaFormUnpinnedTabAreaLeft.Margin = new Padding(2);
            _GlobalMetaFormUnpinnedTabAreaLeft.Name = "_GlobalMetaFormUnpinnedTabAreaLeft";
            _GlobalMetaFormUnpinnedTabAreaLeft.Owner = dockManager;
            _GlobalMetaFormUnpinnedTabAreaLeft.Size = new Size(0, 730);
            _GlobalMetaFormUnpinnedTabAreaLeft.TabIndex = 26;
            // 
            // _GlobalMetaFormUnpinnedTabAreaRight
            // 
            _GlobalMetaFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            _GlobalMetaFormUnpinnedTabAreaRight.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _GlobalMetaFormUnpinnedTabAreaRight.Location = new Point(1390, 0);
            _GlobalMetaFormUnpinnedTabAreaRight.Margin = new Padding(2);
            _GlobalMetaFormUnpinnedTabAreaRight.Name = "_GlobalMetaFormUnpinnedTabAreaRight";
            _GlobalMetaFormUnpinnedTabAreaRight.Owner = dockManager;
            _GlobalMetaFormUnpinnedTabAreaRight.Size = new Size(0, 730);
            _GlobalMetaFormUnpinnedTabAreaRight.TabIndex = 27;
            // 
            // _GlobalMetaFormUnpinnedTabAreaTop
            // 
            _GlobalMetaFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            _GlobalMetaFormUnpinnedTabAreaTop.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _GlobalMetaFormUnpinnedTabAreaTop.Location = new Point(0, 0);
            _GlobalMetaFormUnpinnedTabAreaTop.Margin = new Padding(2);
            _GlobalMetaFormUnpinnedTabAreaTop.Name = "_GlobalMetaFormUnpinnedTabAreaTop";
            _GlobalMetaFormUnpinnedTabAreaTop.Owner = dockManager;
            _GlobalMetaFormUnpinnedTabAreaTop.Size = new Size(1390, 0);
            _GlobalMetaFormUnpinnedTabAreaTop.TabIndex = 28;
            // 
            // _GlobalMetaFormUnpinnedTabAreaBottom
            // 
            _GlobalMetaFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            _GlobalMetaFormUnpinnedTabAreaBottom.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _GlobalMetaFormUnpinnedTabAreaBottom.Location = new Point(0, 730);
            _GlobalMetaFormUnpinnedTabAreaBottom.Margin = new Padding(2);
            _GlobalMetaFormUnpinnedTabAreaBottom.Name = "_GlobalMetaFormUnpinnedTabAreaBottom";
            _GlobalMetaFormUnpinnedTabAreaBottom.Owner = dockManager;
            _GlobalMetaFormUnpinnedTabAreaBottom.Size = new Size(1390, 0);
            _GlobalMetaFormUnpinnedTabAreaBottom.TabIndex = 29;
            // 
            // _GlobalMetaFormAutoHideControl
            // 
            _GlobalMetaFormAutoHideControl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _GlobalMetaFormAutoHideControl.Location = new Point(0, 21);
            _GlobalMetaFormAutoHideControl.Margin = new Padding(2);
            _GlobalMetaFormAutoHideControl.Name = "_GlobalMetaFormAutoHideControl";
            _GlobalMetaFormAutoHideControl.Owner = dockManager;
            _GlobalMetaFormAutoHideControl.Size = new Size(1046, 11);
            _GlobalMetaFormAutoHideControl.TabIndex = 30;
            // 
            // contextMenuGraph
            // 
            contextMenuGraph.Items.AddRange(new ToolStripItem[] { cntxMenuGraphNewObs, showInformationToolStripMenuItem });
            contextMenuGraph.Name = "contextMenuGraph";
            contextMenuGraph.Size = new Size(170, 48);
            // 
            // cntxMenuGraphNewObs
            // 
            cntxMenuGraphNewObs.Name = "cntxMenuGraphNewObs";
            cntxMenuGraphNewObs.Size = new Size(169, 22);
            cntxMenuGraphNewObs.Text = "New observation";
            // 
            // showInformationToolStripMenuItem
            // 
            showInformationToolStripMenuItem.Name = "showInformationToolStripMenuItem";
            showInformationToolStripMenuItem.Size = new Size(169, 22);
            showInformationToolStripMenuItem.Text = "Show information";
            // 
            // windowDockingArea11
            // 
            windowDockingArea11.Controls.Add(dockableWindow1);
            windowDockingArea11.Controls.Add(dockableWindow2);
            windowDockingArea11.Controls.Add(dockableWindow9);
            windowDockingArea11.Controls.Add(dockableWindow10);
            windowDockingArea11.Dock = System.Windows.Forms.DockStyle.Right;
            windowDockingArea11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea11.Location = new Point(997, 0);
            windowDockingArea11.Name = "windowDockingArea11";
            windowDockingArea11.Owner = dockManager;
            windowDockingArea11.Size = new Size(393, 730);
            windowDockingArea11.TabIndex = 0;
            // 
            // dockableWindow1
            // 
            dockableWindow1.Controls.Add(GridOPERATOR);
            dockableWindow1.Location = new Point(5, 0);
            dockableWindow1.Name = "dockableWindow1";
            dockableWindow1.Owner = dockManager;
            dockableWindow1.Size = new Size(388, 347);
            dockableWindow1.TabIndex = 42;
            // 
            // dockableWindow2
            // 
            dockableWindow2.Controls.Add(GridEQUIPMENT);
            dockableWindow2.Location = new Point(5, 352);
            dockableWindow2.Name = "dockableWindow2";
            dockableWindow2.Owner = dockManager;
            dockableWindow2.Size = new Size(388, 356);
            dockableWindow2.TabIndex = 43;
            // 
            // dockableWindow9
            // 
            dockableWindow9.Controls.Add(GridWORKORDERGROUP);
            dockableWindow9.Location = new Point(-10000, 352);
            dockableWindow9.Name = "dockableWindow9";
            dockableWindow9.Owner = dockManager;
            dockableWindow9.Size = new Size(388, 356);
            dockableWindow9.TabIndex = 44;
            // 
            // dockableWindow10
            // 
            dockableWindow10.Controls.Add(GridWORKORDERPROC);
            dockableWindow10.Location = new Point(-10000, 352);
            dockableWindow10.Name = "dockableWindow10";
            dockableWindow10.Owner = dockManager;
            dockableWindow10.Size = new Size(388, 356);
            dockableWindow10.TabIndex = 45;
            // 
            // windowDockingArea9
            // 
            windowDockingArea9.Dock = System.Windows.Forms.DockStyle.Top;
            windowDockingArea9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea9.Location = new Point(0, 0);
            windowDockingArea9.Name = "windowDockingArea9";
            windowDockingArea9.Owner = dockManager;
            windowDockingArea9.Size = new Size(997, 242);
            windowDockingArea9.TabIndex = 41;
            // 
            // windowDockingArea8
            // 
            windowDockingArea8.Controls.Add(dockableWindow4);
            windowDockingArea8.Dock = System.Windows.Forms.DockStyle.Bottom;
            windowDockingArea8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea8.Location = new Point(0, 684);
            windowDockingArea8.Name = "windowDockingArea8";
            windowDockingArea8.Owner = dockManager;
            windowDockingArea8.Size = new Size(997, 46);
            windowDockingArea8.TabIndex = 0;
            // 
            // dockableWindow4
            // 
            dockableWindow4.Controls.Add(panel1);
            dockableWindow4.Location = new Point(0, 5);
            dockableWindow4.Name = "dockableWindow4";
            dockableWindow4.Owner = dockManager;
            dockableWindow4.Size = new Size(997, 41);
            dockableWindow4.TabIndex = 47;
            // 
            // windowDockingArea2
            // 
            windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            windowDockingArea2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea2.Location = new Point(0, 242);
            windowDockingArea2.Name = "windowDockingArea2";
            windowDockingArea2.Owner = dockManager;
            windowDockingArea2.Size = new Size(997, 442);
            windowDockingArea2.TabIndex = 0;
            // 
            // windowDockingArea5
            // 
            windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            windowDockingArea5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea5.Location = new Point(0, 703);
            windowDockingArea5.Name = "windowDockingArea5";
            windowDockingArea5.Owner = dockManager;
            windowDockingArea5.Size = new Size(1221, 287);
            windowDockingArea5.TabIndex = 38;
            // 
            // windowDockingArea1
            // 
            windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            windowDockingArea1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea1.Location = new Point(0, 242);
            windowDockingArea1.Name = "windowDockingArea1";
            windowDockingArea1.Owner = dockManager;
            windowDockingArea1.Size = new Size(1221, 241);
            windowDockingArea1.TabIndex = 0;
            // 
            // windowDockingArea4
            // 
            windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            windowDockingArea4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea4.Location = new Point(0, 0);
            windowDockingArea4.Name = "windowDockingArea4";
            windowDockingArea4.Owner = dockManager;
            windowDockingArea4.Size = new Size(1042, 48);
            windowDockingArea4.TabIndex = 0;
            // 
            // windowDockingArea3
            // 
            windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Fill;
            windowDockingArea3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea3.Location = new Point(742, 0);
            windowDockingArea3.Margin = new Padding(2);
            windowDockingArea3.Name = "windowDockingArea3";
            windowDockingArea3.Owner = dockManager;
            windowDockingArea3.Size = new Size(1221, 223);
            windowDockingArea3.TabIndex = 37;
            // 
            // windowDockingArea10
            // 
            windowDockingArea10.Dock = System.Windows.Forms.DockStyle.Fill;
            windowDockingArea10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea10.Location = new Point(4, 4);
            windowDockingArea10.Name = "windowDockingArea10";
            windowDockingArea10.Owner = dockManager;
            windowDockingArea10.Size = new Size(742, 461);
            windowDockingArea10.TabIndex = 0;
            // 
            // windowDockingArea7
            // 
            windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
            windowDockingArea7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea7.Location = new Point(8, 8);
            windowDockingArea7.Name = "windowDockingArea7";
            windowDockingArea7.Owner = dockManager;
            windowDockingArea7.Size = new Size(997, 261);
            windowDockingArea7.TabIndex = 0;
            // 
            // windowDockingArea12
            // 
            windowDockingArea12.Dock = System.Windows.Forms.DockStyle.Fill;
            windowDockingArea12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            windowDockingArea12.Location = new Point(8, 8);
            windowDockingArea12.Name = "windowDockingArea12";
            windowDockingArea12.Owner = dockManager;
            windowDockingArea12.Size = new Size(997, 261);
            windowDockingArea12.TabIndex = 0;
            // 
            // GlobalMetaForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1390, 730);
            Controls.Add(_GlobalMetaFormAutoHideControl);
            Controls.Add(windowDockingArea2);
            Controls.Add(windowDockingArea8);
            Controls.Add(windowDockingArea9);
            Controls.Add(windowDockingArea11);
            Controls.Add(_GlobalMetaFormUnpinnedTabAreaBottom);
            Controls.Add(_GlobalMetaFormUnpinnedTabAreaTop);
            Controls.Add(_GlobalMetaFormUnpinnedTabAreaRight);
            Controls.Add(_GlobalMetaFormUnpinnedTabAreaLeft);
            KeyPreview = true;
            Name = "GlobalMetaForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "MetaForm";
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            contextMenuGraph.ResumeLayout(false);
            windowDockingArea11.ResumeLayout(false);
            dockableWindow1.ResumeLayout(false);
            dockableWindow2.ResumeLayout(false);
            dockableWindow9.ResumeLayout(false);
            dockableWindow10.ResumeLayout(false);
            windowDockingArea9.ResumeLayout(false);
            windowDockingArea8.ResumeLayout(false);
            dockableWindow4.ResumeLayout(false);
            windowDockingArea2.ResumeLayout(false);
        }
    }
}
