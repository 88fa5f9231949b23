/*
 * Runs the form in which a user picks an inspection code from catalog grids, fills in its
 * parameters and saves it as a new or edited observation on a section or node inspection. The
 * constructor loads the parent inspection info and any observation being edited. Initialize then
 * builds a per-catalog Obs1 panel, cached in a static dictionary and rewired to this form's grids
 * and labels, followed by a Search1 panel. SetInspection gives the search panel the open cont
 * defects. Grid clicks and keys go through Obs1 to open codes, and the public SetEntryState
 * enables saving. Save reloads the inspection and observation into one WCUSEREntities context,
 * copies the form fields onto the entity through the section or node variant of
 * FillObservationWithFormData, validates and writes, then broadcasts change messages and
 * inspection-status prompts; closing restores the video panel and detaches the cached Obs1 from
 * this form.
 */
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Observations;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.CodeCat;
using TORLATIX.ValvaRia.Standards.ObsParams;
using TORLATIX.ValvaRia.Unfolding;
using Infragistics.Win.UltraWinDock;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvaRia.API.Shared;
using ValvaRia.VideoInterfaces;
using TORLATIX.App.ValvaRia.VX.UI.StaticEvents;
using TORLATIX.ValvaRia.Data.Helpers;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// With dialogHidden true the form is driven from code through UpdateAndSaveObservation and
    /// UpdateParameters. In that mode Initialize leaves the main form's video dock state alone, and
    /// Save skips the created/edited events, Finish and the model refresh.
    /// </summary>
    internal class ObservationEntryDialog : Form
    {
        /// <summary>
        /// Scope key passed to every Translation.Txt and Translation.Msg call here, so translated
        /// texts are looked up under this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ObservationEntryDialog";

        /// <summary>
        /// Static cache, shared by every instance of the form, holding one Obs1 per CatalogHelper
        /// key for as long as the process runs. A second form opened on the same catalog reuses the
        /// first one's panel. That is why Reset_ObsControl must clear the panel's references to
        /// this form's controls, and why InitializeObs rewires them each time.
        /// </summary>
        private static Dictionary<CatalogHelper, Obs1> LoadedObsPanels = new Dictionary<CatalogHelper, Obs1>();
        /// <summary>
        /// Loaded once in the constructor from the inspection; IsNodeInspection picks the
        /// NODINSP/NODOBS or SECINSP/SECOBS tables in LoadCurrentEntities, and InspectionId is the
        /// key looked up there.
        /// </summary>
        private readonly ObservationParentInfo _parentInfo;
        /// <summary>
        /// Null when adding a new observation. Otherwise it holds an instance loaded by OBS_PK
        /// outside any Save context. Save never writes to it directly; it reloads the row by the
        /// same OBS_PK into its own context.
        /// </summary>
        private readonly IObservation _observationToEdit;
        /// <summary>
        /// The three m_EditObs_ fields hold the CD codes and open flag of the observation being
        /// edited. They are taken before FillObservationWithFormData clears those properties, and
        /// are put back in the COL_ID_CD branch just before SetCD reads the observation.
        /// </summary>
        private string m_EditObs_OBJ_CD_Code1;
        private string m_EditObs_OBJ_CD_Code2;
        private bool m_EditObs_V_OBS_OpenContDefect;

        private readonly CatalogHelper _catalog;
        /// <summary>
        /// Created in InitializeSearch, after m_ObsControl, because its constructor needs
        /// m_ObsControl.ContDefectObsKind; set to null in Dispose.
        /// </summary>
        private Search1 m_SearchControl;
        /// <summary>
        /// Taken from LoadedObsPanels or created in InitializeObs; set to null by Reset_ObsControl
        /// on closing. Every member that forwards to it, such as Distance, works only between those
        /// two points.
        /// </summary>
        private Obs1 m_ObsControl;
        /// <summary>
        /// Built from the layout profile's font name and size in InitializeProfileFont and shared
        /// by the code label, the five grids, Obs1 and Search1.
        /// </summary>
        private Font m_profileFont;

        private ILogger _logger = Logger.Get<ObservationEntryDialog>(VXComponent.INSPECTION);
        /// <summary>
        /// The grid and row index for which a tooltip was last shown. dataGrid_CellMouseMove
        /// compares against them so the tooltip is rebuilt only when the pointer enters another row
        /// or grid. The grid starts out null, so the first move always shows one.
        /// </summary>
        private object m_lastTooltipDatagrid;
        private int m_lastTooltipRowIndex = -1;

        /// <summary>
        /// Row styles whose colours are set in InitializeObs. The focus handlers swap the first two
        /// in as RowsDefaultCellStyle: the focused grid shows a light gray selection and an
        /// unfocused grid a white one. The third style paints the row whose index is stored in a
        /// grid's Tag.
        /// </summary>
        public DataGridViewCellStyle m_RowDefaultStyle = new DataGridViewCellStyle();
        public DataGridViewCellStyle m_RowDefaultStyleGridFocus = new DataGridViewCellStyle();
        public DataGridViewCellStyle m_RowMarkedCurrentStyle = new DataGridViewCellStyle();

        /// <summary>
        /// Records whether the main form's photo/video pane was visible when this form opened.
        /// FormClosing passes it back to ChangeDockStateVideoPanelOnCurrentForm to restore that
        /// state.
        /// </summary>
        private bool m_isPhotoVideoPanelVisible = false;
        private bool m_dialogHidden = false;
        /// <summary>
        /// Filled by each SaveChangesAndCollectMessages call during one Save, so one observation
        /// save can add several batches. Save sends them all once, after SaveNew or SaveEdit, and
        /// clears the list both at the start and after sending.
        /// </summary>
        private readonly List<ObjectContextChangeHandlingExtensions.ChangeMessage> _pendingChangeMessages = new List<ObjectContextChangeHandlingExtensions.ChangeMessage>();

        /// <summary>
        /// Stays NotSet until Cancel sets Cancelled, a failed entity load or fill sets Error, or
        /// WriteChanges sets Success with the observation and clock-position details.
        /// </summary>
        public ObservationDialogResult Result { get; private set; } = ObservationDialogResult.NotSet;

        /// <summary>
        /// Lets Dispose run only once, since the handler removal and control disposal in it must
        /// not repeat.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// True only for a new, non-CleverScan entry when the user setting asks for it (see
        /// Initialize). Save-and-add forces it true, and nothing in this class sets it back, so
        /// later saves in the same form also keep it open.
        /// </summary>
        private bool _keepObsDialogOpenOnSave = false;
        private readonly CleverScanObservationInfo _cleverScanObservationInfo = null;

        private readonly UserDatabase _userDatabase;

        /// <summary>
        /// The inspection and observation as loaded into the current Save's context by
        /// LoadCurrentEntities. Save's finally block sets both to null, so they are set only during
        /// a Save.
        /// </summary>
        private IObjectInspection _activeInspection;
        private IObservation _activeObservationToEdit;
        public IObservationObjectModel ObservationsModel { get; private set; }

        public ObservationParentInfo ParentInfo => _parentInfo;
        private IObjectInspection ParentInspection => _activeInspection;

        /// <summary>
        /// Inside Save this is the context-attached entity; outside Save it falls back to the
        /// instance loaded in the constructor. Null means a new observation is being created.
        /// </summary>
        private IObservation CurrentObservationToEdit => _activeObservationToEdit ?? _observationToEdit;

        /// <summary>
        /// Runs the caller's query through the user database's ExecuteFunc and returns its result,
        /// so other code can query the same database this form saves to.
        /// </summary>
        public TResult ExecuteUserDatabaseQuery<TResult>(Func<WCUSEREntities, TResult> query)
        {
            return _userDatabase.ExecuteFunc(query);
        }

        public System.Windows.Forms.TableLayoutPanel ObsTableLayout => ObservationTableLayout;

        public System.Windows.Forms.Panel ObsPanelGrids => panelObsGrids;

        /// <summary>
        /// Forwards to m_ObsControl. The value entered here is what UpdateDistance passes to
        /// ObservationDistanceHelper, and SetDistance can overwrite it from the observation.
        /// </summary>
        public decimal Distance
        {
            get => m_ObsControl.Distance;
            set => m_ObsControl.Distance = value;
        }

        /// <summary>
        /// Forwards to the search panel. Initialize seeds it from the layout profile entry stored
        /// under this form's Name.
        /// </summary>
        public string ContDefectSize
        {
            get => m_SearchControl.ContDefectSize;
            set => m_SearchControl.ContDefectSize = value;
        }

        /// <summary>
        /// The order is fixed: parent info is loaded first because LoadObservation needs its
        /// IsNodeInspection flag. Initialize must build m_ObsControl and m_SearchControl before
        /// SetInspection uses them.
        /// </summary>
        public ObservationEntryDialog(UserDatabase userDatabase, IObservationObjectModel observationsModel, CatalogHelper catalog, bool dialogHidden, CleverScanObservationInfo cleverScanObservationInfo, IObjectInspection inspection, IObservation observationToEdit)
        {
            _logger.Debug("Enter constructor");
            _userDatabase = userDatabase;
            _parentInfo = ObservationEntryDialogService.LoadParentInfo(inspection);

            ObservationsModel = observationsModel;
            m_dialogHidden = dialogHidden;
            _cleverScanObservationInfo = cleverScanObservationInfo;
            _catalog = catalog;
            _observationToEdit = observationToEdit == null ? null : ObservationEntryDialogService.LoadObservation(observationToEdit.OBS_PK, _parentInfo.IsNodeInspection);

            _logger.Debug("Run Initialize");

            Initialize();

            _logger.Debug("Run SetInspection");

            SetInspection();

            _logger.Debug("Finished constructor");
        }

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _ObservationEntryDialogAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaLeft;
        private System.Windows.Forms.Panel panelObservation;
        private System.Windows.Forms.Panel panelSearchObservation;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelForVideo;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private Core.UI.ButtonTextToOSD cmdDisplayObsTextOnOSD;
        private Core.UI.ButtonCancel buttonCancel1;
        private Core.UI.ButtonOK buttonOK1;
        private System.Windows.Forms.Button buttonSaveAndAdd;
        private System.Windows.Forms.ContextMenuStrip contextMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem contextMenuEdit_Save;
        private System.Windows.Forms.ToolStripMenuItem contextMenuEdit_Cancel;
        private Core.UI.ButtonSaveLayout buttonSaveLayout;
        private System.Windows.Forms.Label lblOpCode;
        private System.Windows.Forms.Label lblOpCodeText;
        private System.Windows.Forms.TableLayoutPanel ObservationTableLayout;
        private System.Windows.Forms.Panel panelParameter;
        private System.Windows.Forms.TableLayoutPanel obsWrapperTableLayout;
        private System.Windows.Forms.TableLayoutPanel obsTopRowTableLayout;
        private System.Windows.Forms.ToolTip toolTipGrids;
        private System.Windows.Forms.Button buttonOSDResetDist;
        private Core.UI.ButtonSaveLayout buttonShowHiddenWindows;
        private System.Windows.Forms.Button cmdISTGetValues;
        private System.Windows.Forms.Panel panelObsGrids;
        private System.Windows.Forms.DataGridView dataGridExt3;
        private System.Windows.Forms.DataGridView dataGridExt2;
        private System.Windows.Forms.DataGridView dataGridExt1;
        private System.Windows.Forms.DataGridView dataGridBaseCode;
        private System.Windows.Forms.DataGridView dataGridCodeClass;

        /// <summary>
        /// Returns the open cont defects of the parent inspection. SetInspection and the keep-open
        /// branch of Save use it to refresh the search panel.
        /// </summary>
        private List<object> GetAllOpenContDefects()
        {
            return ObservationEntryDialogService.LoadOpenContDefects(_parentInfo);
        }

        /// <summary>
        /// Forwards to the service and returns the number it derives from the given CD code.
        /// </summary>
        private string getContDefectNumber(string OBS_CD_Code1)
        {
            return ObservationEntryDialogService.GetContDefectNumber(OBS_CD_Code1);
        }


        /// <summary>
        /// Builds and configures the form. The order of steps matters: the video pane state is read
        /// before the dock state is changed, the catalog must be ready before its description and
        /// grids are used, and font, handlers, language, Obs1 and Search1 are created in that
        /// order. Button visibility is settled before UpdateButtonsPositions moves buttons
        /// according to it.
        /// </summary>
        private void Initialize()
        {
            _logger.Debug("Enter method");
            this.InitializeComponent();

            // In design mode only the layout code runs, so the main-form, catalog and settings
            // lookups below are skipped.
            if (this.DesignMode) return;

            m_isPhotoVideoPanelVisible = false;
            // Reads the pane visibility only when the photo/video panel exists and is parented,
            // because PaneFromControl is called on its Parent.
            if (FormBase.ActiveForm.PhotoVideoPanel != null && FormBase.ActiveForm.PhotoVideoPanel.Parent != null)
            {
                _logger.Debug("Calling FormBase.ActiveForm.DockManager.PaneFromControl");
                m_isPhotoVideoPanelVisible = FormBase.ActiveForm.DockManager.PaneFromControl(FormBase.ActiveForm.PhotoVideoPanel.Parent).IsVisible;
            }

            // A hidden form leaves the main form's video pane as it is, and so FormClosing later
            // restores the same state it captured here.
            if (m_dialogHidden == false)
            {
                _logger.Debug("Calling FormBase.ChangeDockStateVideoPanelOnCurrentForm");
                FormBase.ChangeDockStateVideoPanelOnCurrentForm(m_isPhotoVideoPanelVisible);
            }

            var mainForm = Super.TheMainForm;
            this.Icon = mainForm.Icon;

            _logger.Debug("Waiting for catalog to be ready");
            // Blocks the calling thread in 100 ms sleeps while the catalog loads. After 1500
            // sleeps (about 150 s) the counter reaches 1501, the loop breaks, and Initialize
            // continues with a catalog that is not ready; the logs below show the count either
            // way.
            var countReadyWait = 0;
            while (!_catalog.IsReady)
            {
                countReadyWait++;
                if (countReadyWait > 1500)
                {
                    break;
                }
                System.Threading.Thread.Sleep(100);
            }

            if (_catalog.IsReady)
            {
                _logger.Debug($"Catalog is ready (countReadyWait: {countReadyWait})");
            }
            else
            {
                _logger.Debug($"Catalog is NOT ready (countReadyWait: {countReadyWait})");
            }


            if (_catalog != null)
            {
                // Uses the catalog's description as the window title, replacing the "0" set in
                // InitializeComponent.
                this.Text = _catalog.Catalog.Description;
            }

            _logger.Debug("Calling InitializeProfileFont");
            // The font must exist before InitializeObs, which hands m_profileFont to Obs1, and
            // before InitializeSearch passes it to Search1.
            this.InitializeProfileFont();
            _logger.Debug("Calling InitializeEventHandlers");
            this.InitializeEventHandlers();
            _logger.Debug("Calling InitializeLanguage");
            this.InitializeLanguage();
            _logger.Debug("Calling InitializeObs");
            // InitializeObs has to run before InitializeSearch, because the Search1 constructor
            // reads m_ObsControl.ContDefectObsKind.
            this.InitializeObs();
            _logger.Debug("Calling InitializeSearch");
            this.InitializeSearch();
            _logger.Debug("Initializers finished");

            buttonShowHiddenWindows.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("ViewShowHidden");
            // InitializeComponent gives OK a DialogResult of OK, which would close a modal form on
            // every click. Setting None means the form closes only through Finish after a
            // successful save, and stays open when validation fails.
            buttonOK1.DialogResult = DialogResult.None;
            // The Cancel and OK buttons show icons only; their captions are cleared here.
            buttonCancel1.Text = "";
            buttonOK1.Text = "";
            buttonSaveAndAdd.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("New");
            // Save-and-add is only for entering new observations by hand: it is hidden when
            // editing or when the entry comes from CleverScan.
            buttonSaveAndAdd.Visible = _observationToEdit == null && _cleverScanObservationInfo == null;

            // Example: adding a new observation with the keep-open setting on and no CleverScan
            // info gives true. Editing with the same setting gives false, so the form closes after
            // saving.
            _keepObsDialogOpenOnSave = _observationToEdit == null
                                       && UISettings.Current.GeneralSettings_KeepObsDialogOpenOnSave
                                       && _cleverScanObservationInfo == null;

            var toolTipManager = new ToolTipManager();
            toolTipManager.Set(this.buttonSaveLayout, Translation.Txt(CLASS_NAME, "SaveLayout", "Save Layout"));
            toolTipManager.Set(this.buttonShowHiddenWindows, Translation.Txt(CLASS_NAME, "ShowHiddenWindows", "Show Hidden Windows"));
            toolTipManager.Set(this.cmdDisplayObsTextOnOSD, Translation.Txt(CLASS_NAME, "DisplayObsTextOnOSD", "Display Observation Text On OSD"));
            toolTipManager.Set(this.buttonSaveAndAdd, Translation.Txt(CLASS_NAME, "SaveObservationAndAddNew", "Save observation and clear form to add new one"));

            // The reset button is hidden and disabled whenever needDisableOSDReset finds the OSD
            // distance value unusable; otherwise it gets a tooltip.
            if (needDisableOSDReset())
            {
                buttonOSDResetDist.Enabled = false;
                buttonOSDResetDist.Visible = false;
            }
            else
            {
                toolTipManager.Set(this.buttonOSDResetDist, Translation.Txt(CLASS_NAME, "OSDResetDistance", "OSD Reset Distance"));
            }

            cmdISTGetValues.Visible = false;
            // The IST button is shown only for a catalog with base type "CUSTOM" and custom type
            // "IST". Its caption is replaced by an icon and a tooltip.
            if (_catalog?.Catalog?.BaseType == "CUSTOM")
            {
                if (_catalog?.Catalog?.CustomType == "IST")
                {
                    cmdISTGetValues.Visible = true;
                    cmdISTGetValues.Text = "";
                    cmdISTGetValues.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("ISTGetDeviceData");
                    toolTipGrids.SetToolTip(cmdISTGetValues, Translation.Txt(CLASS_NAME, "ISTGetValues", "IST Get Values"));
                }
            }

            // Must run after InitializeSearch, because m_SearchControl is created there.
            m_SearchControl.ContDefectSize = TORLATIX.ValvaRia.LayoutProfile.Current.GetFormContDefectSize(this.Name);


            _logger.Debug("Calling LayoutProfile.ApplySettingsToForm");
            // The size fallback runs before ApplySettingsToForm, so any saved settings the profile
            // applies come after it.
            FixSizeIfBroken(mainForm);
            TORLATIX.ValvaRia.LayoutProfile.ApplySettingsToForm(this, this.dockManager);
            _logger.Debug("Calling UpdateButtonsPositions");
            // Runs last, after buttonSaveAndAdd.Visible has been decided above.
            UpdateButtonsPositions();
            _logger.Debug("Finished method");
        }

        /// <summary>
        /// Two fixes. A form still at its minimum size (900x700 from InitializeComponent) is
        /// resized to the main form inset by 20 px on each side. Example: main form at (100,50),
        /// 1600x900 gives (120,70), 1560x860. A form still at (0,0) is centred on the main form.
        /// Example: main form at (0,0), 1920x1080, form 900x700 gives (510,190).
        /// </summary>
        private void FixSizeIfBroken(Form mainForm)
        {
            if (this.Size == this.MinimumSize)
            {
                this.Top = mainForm.Top + 20;
                this.Left = mainForm.Left + 20;
                this.Width = mainForm.Width - 40;
                this.Height = mainForm.Height - 40;
            }

            if (this.Location.X == 0)
            {
                if (this.Location.Y == 0)
                {
                    var newX = mainForm.Location.X + (mainForm.Width - Width) / 2;
                    var newY = mainForm.Location.Y + (mainForm.Height - Height) / 2;
                    this.Location = new Point(newX, newY);
                }
            }
        }

        /// <summary>
        /// When Save-and-add is hidden, the three buttons to its left move 70 px to the right-hand
        /// side to close the gap. 70 is the spacing between buttonSaveAndAdd (x 299) and buttonOK1
        /// (x 369), so for example cmdDisplayObsTextOnOSD moves from 229 to 159.
        /// </summary>
        private void UpdateButtonsPositions()
        {
            if (!buttonSaveAndAdd.Visible)
            {
                cmdISTGetValues.Location = new Point(cmdISTGetValues.Location.X - 70, cmdISTGetValues.Location.Y);
                buttonOSDResetDist.Location = new Point(buttonOSDResetDist.Location.X - 70, buttonOSDResetDist.Location.Y);
                cmdDisplayObsTextOnOSD.Location = new Point(cmdDisplayObsTextOnOSD.Location.X - 70, cmdDisplayObsTextOnOSD.Location.Y);
            }
        }
        /// <summary>
        /// The CleverScan info given to the constructor. When it is set, Shown seeds the clock
        /// position from it, and Save-and-add and keep-open are turned off.
        /// </summary>
        public CleverScanObservationInfo CleverScanObservationInfo => _cleverScanObservationInfo;

        /// <summary>
        /// Returns true (disable the reset button) in three cases: the COMM instance is missing or
        /// not initialized, its ValueOSD reads false, or CheckValue on ValueOSD does not return OK.
        /// It returns false only when all three checks pass.
        /// </summary>
        private bool needDisableOSDReset()
        {
            if ((Super.ValvaRiaCOMMInstance == null) || (!Super.ValvaRiaCOMMInstance.IsInitialized))
            {
                return true;
            }

            bool val;
            Super.ValvaRiaCOMMInstance.GetValue(Values.ValueOSD, out val);

            if (val == false)
            {
                return true;
            }

            if (Super.ValvaRiaCOMMInstance.CheckValue(Values.ValueOSD) != ReturnCodes.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates one regular-style font at the layout profile's size and applies it to the code
        /// text label and all five grids, so entries match the user's chosen font.
        /// </summary>
        private void InitializeProfileFont()
        {
            m_profileFont = new Font(TORLATIX.ValvaRia.LayoutProfile.Current.Fontname, TORLATIX.ValvaRia.LayoutProfile.Current.Fontsize, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblOpCodeText.Font = this.m_profileFont;
            this.dataGridCodeClass.Font = this.m_profileFont;
            this.dataGridBaseCode.Font = this.m_profileFont;
            this.dataGridExt1.Font = this.m_profileFont;
            this.dataGridExt2.Font = this.m_profileFont;
            this.dataGridExt3.Font = this.m_profileFont;
        }

        /// <summary>
        /// Every subscription made here is removed one for one in Dispose; keep the two lists in
        /// step. Some handlers (panelObsGrids.Resize and the Click of cmdISTGetValues,
        /// buttonShowHiddenWindows, buttonOSDResetDist and buttonSaveAndAdd) are attached in
        /// InitializeComponent instead.
        /// </summary>
        private void InitializeEventHandlers()
        {
            this.cmdDisplayObsTextOnOSD.Click += new System.EventHandler(this.cmdDisplayObsTextOnOSD_Click);
            this.contextMenuEdit_Save.Click += new System.EventHandler(this.contextMenuEdit_Save_Click);
            this.contextMenuEdit_Cancel.Click += new System.EventHandler(this.contextMenuEdit_Cancel_Click);
            this.buttonCancel1.Click += new System.EventHandler(this.buttonCancel1_Click);
            this.buttonOK1.Click += new System.EventHandler(this.buttonOK1_Click);
            this.buttonSaveLayout.Click += new System.EventHandler(this.buttonSaveLayout_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ObservationEntryDialog_KeyDown);
            this.Shown += new System.EventHandler(this.ObservationEntryDialog_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ObservationEntryDialog_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ObservationEntryDialog_FormClosed);
            this.MouseDown += new MouseEventHandler(this.ObservationEntryDialog_MouseDown);
            this.contextMenuEdit.Opening += new CancelEventHandler(this.contextMenuEdit_Opening);

            this.DataGridAddEventHandlers(this.dataGridCodeClass);
            this.DataGridAddEventHandlers(this.dataGridBaseCode);
            this.DataGridAddEventHandlers(this.dataGridExt1);
            this.DataGridAddEventHandlers(this.dataGridExt2);
            this.DataGridAddEventHandlers(this.dataGridExt3);
            // The code class grid gets this handler in addition to the shared dataGrid_CellClick.
            // Because that one was attached first, a click there first opens the code, then
            // filters the search panel.
            this.dataGridCodeClass.CellClick += new DataGridViewCellEventHandler(this.dataGridCodeClass_CellClick);
            this.toolTipGrids.Popup += new PopupEventHandler(this.toolTipGrids_Popup);
            this.toolTipGrids.Draw += new DrawToolTipEventHandler(this.toolTipGrids_Draw);

        }

        /// <summary>
        /// Keeps the context menu's Save item enabled only when OK is enabled, at the moment the
        /// menu opens.
        /// </summary>
        private void contextMenuEdit_Opening(object sender, CancelEventArgs e)
        {
            this.contextMenuEdit_Save.Enabled = this.buttonOK1.Enabled;
        }

        /// <summary>
        /// Sizes the owner-drawn tooltip with the same profile font that toolTipGrids_Draw uses. If
        /// the two fonts differed, the text would be clipped or padded.
        /// </summary>
        private void toolTipGrids_Popup(object sender, PopupEventArgs e)
        {
            using (Font font = new Font(TORLATIX.ValvaRia.LayoutProfile.Current.Fontname, TORLATIX.ValvaRia.LayoutProfile.Current.Fontsize))
            {
                e.ToolTipSize = TextRenderer.MeasureText(this.toolTipGrids.GetToolTip(e.AssociatedControl), font);
            }
        }

        /// <summary>
        /// Runs because toolTipGrids has OwnerDraw set in InitializeComponent; it paints the
        /// tooltip in the profile font instead of the system font.
        /// </summary>
        private void toolTipGrids_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();

            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                // With no hotkey prefix, an '&' in a code text is drawn as-is instead of
                // underlining the next character.
                sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                // Single line, no wrapping, to match the one-line size measured in
                // toolTipGrids_Popup.
                sf.FormatFlags = StringFormatFlags.NoWrap;
                using (Font font = new Font(TORLATIX.ValvaRia.LayoutProfile.Current.Fontname, TORLATIX.ValvaRia.LayoutProfile.Current.Fontsize))
                {
                    e.Graphics.DrawString(e.ToolTipText, font, System.Drawing.SystemBrushes.WindowText, e.Bounds, sf);
                }
            }
        }

        /// <summary>
        /// Attaches the focus, formatting, click, key, mouse-move and mouse-click handlers shared
        /// by all five grids; DataGridRemoveEventHandlers detaches the same set.
        /// </summary>
        private void DataGridAddEventHandlers(DataGridView dataGrid)
        {
            dataGrid.GotFocus += new System.EventHandler(this.dataGrid_GotFocus);
            dataGrid.LostFocus += new System.EventHandler(this.dataGrid_LostFocus);
            dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGrid_CellFormatting);
            dataGrid.CellClick += new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            dataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGrid_KeyDown);
            dataGrid.CellMouseMove += new DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseMove);
            dataGrid.MouseClick += new MouseEventHandler(this.dataGrid_MouseClick);
        }

        private void DataGridRemoveEventHandlers(DataGridView dataGrid)
        {
            dataGrid.GotFocus -= new System.EventHandler(this.dataGrid_GotFocus);
            dataGrid.LostFocus -= new System.EventHandler(this.dataGrid_LostFocus);
            dataGrid.CellFormatting -= new DataGridViewCellFormattingEventHandler(this.dataGrid_CellFormatting);
            dataGrid.CellClick -= new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            dataGrid.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.dataGrid_KeyDown);
            dataGrid.CellMouseMove -= new DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseMove);
            dataGrid.MouseClick -= new MouseEventHandler(this.dataGrid_MouseClick);
        }

        private void dataGridCodeClass_CellClick(object sender, System.EventArgs e)
        {
            FilterForCodeClass();
        }

        /// <summary>
        /// Reads the Guid in the hidden Key column of the code class grid's current row, and has
        /// the search panel reload the catalog filtered to that class.
        /// </summary>
        private void FilterForCodeClass()
        {
            var guid = (Guid)this.dataGridCodeClass.CurrentRow?.Cells["Key"].Value;
            m_SearchControl?.LoadFromCatalogHelper(_catalog, guid);
        }

        /// <summary>
        /// A click that hits no row (RowIndex -1, such as empty space below the rows) removes the
        /// code class filter from the search panel.
        /// </summary>
        private void dataGrid_MouseClick(object sender, MouseEventArgs e)
        {
            var datagrid = sender as DataGridView;
            var hitTest = datagrid.HitTest(e.X, e.Y);
            var rowIndex = hitTest.RowIndex;
            if (rowIndex == -1)
            {
                RemoveFilterForCodeClass();
            }
        }

        /// <summary>
        /// Passing a null class reloads the search panel with the full catalog, the same call
        /// InitializeSearch makes.
        /// </summary>
        private void RemoveFilterForCodeClass()
        {
            m_SearchControl?.LoadFromCatalogHelper(_catalog, null);
        }

        /// <summary>
        /// Any cell click opens the code of the clicked row through datagridMarkRow.
        /// </summary>
        private void dataGrid_CellClick(object sender, System.EventArgs e)
        {
            datagridMarkRow((sender as DataGridView), (e as DataGridViewCellEventArgs).RowIndex);
        }

        /// <summary>
        /// Opens a code by its Guid from the row's hidden Key column rather than by code text,
        /// passing null for the code string.
        /// </summary>
        private void datagridMarkRow(DataGridView sender, int rowIndex)
        {
            Guid opGuidSelected = (Guid)sender.Rows[rowIndex].Cells["Key"].Value;
            m_ObsControl.OpenCode(null, opGuidSelected);
        }

        /// <summary>
        /// A grid whose Tag holds an int is treated as having that row marked as current; grids
        /// with a null Tag are left to their default styles. On a focused grid a marked row that is
        /// selected uses the sky-blue selection colours. On an unfocused grid the selection colours
        /// equal the marked colours, so selecting the row does not change how it looks.
        /// </summary>
        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView datagrid = sender as DataGridView;
            if (datagrid.Tag == null) return;
            int markedRow = (int)datagrid.Tag;
            if (e.RowIndex == markedRow)
            {
                e.CellStyle.ForeColor = m_RowMarkedCurrentStyle.ForeColor;
                e.CellStyle.BackColor = m_RowMarkedCurrentStyle.BackColor;
                if (datagrid.Focused)
                {
                    e.CellStyle.SelectionForeColor = m_RowMarkedCurrentStyle.SelectionForeColor;
                    e.CellStyle.SelectionBackColor = m_RowMarkedCurrentStyle.SelectionBackColor;
                }
                else
                {
                    e.CellStyle.SelectionForeColor = m_RowMarkedCurrentStyle.ForeColor;
                    e.CellStyle.SelectionBackColor = m_RowMarkedCurrentStyle.BackColor;
                }
            }
        }

        /// <summary>
        /// The focused grid takes the style with a light gray selection, so the user can see which
        /// of the five grids takes keys.
        /// </summary>
        private void dataGrid_GotFocus(object sender, System.EventArgs e)
        {
            (sender as DataGridView).RowsDefaultCellStyle = m_RowDefaultStyleGridFocus;
        }

        /// <summary>
        /// On losing focus, selection falls back to black on white, which on an unmarked row looks
        /// like no selection.
        /// </summary>
        private void dataGrid_LostFocus(object sender, System.EventArgs e)
        {
            (sender as DataGridView).RowsDefaultCellStyle = m_RowDefaultStyle;
        }

        /// <summary>
        /// Keys with any modifier are ignored. Left clears and Right applies the code class filter,
        /// Back steps Obs1 back one grid, and Enter or Space opens the selected row. Up on the
        /// first row and Down on the last row wrap around.
        /// </summary>
        private void dataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control) || (e.Alt) || (e.Shift)) return;
            if (e.KeyCode.Equals(Keys.Left))
            {
                RemoveFilterForCodeClass();
                return;
            }

            if (e.KeyCode.Equals(Keys.Right))
            {
                FilterForCodeClass();
                return;
            }

            if (e.KeyCode.Equals(Keys.Back))
            {
                m_ObsControl.GoBackOneGrid();
                return;
            }
            DataGridView datagrid = sender as DataGridView;
            // SelectedCells[0] is always on the selected row because the grids use FullRowSelect.
            // Suppressing the key press stops the grid's own Enter handling from moving the
            // current row down.
            if (e.KeyCode.Equals(Keys.Return) || e.KeyCode.Equals(Keys.Space))
            {
                datagridMarkRow(datagrid, datagrid.SelectedCells[0].RowIndex);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode.Equals(Keys.Up))
            {
                // Wraps to cell 1 of the last row. In the grids with a divider, cell 1 is the Code
                // column. In the code class grid (no divider, hidden Code) it is the Text column,
                // so the current cell is never in a hidden column.
                if (datagrid.CurrentCell.RowIndex == 0)
                {
                    datagrid.CurrentCell = datagrid.Rows[datagrid.Rows.Count - 1].Cells[1];
                    e.SuppressKeyPress = true;
                }
            }
            else if (e.KeyCode.Equals(Keys.Down))
            {
                if (datagrid.CurrentCell.RowIndex == (datagrid.Rows.Count - 1))
                {
                    datagrid.CurrentCell = datagrid.Rows[0].Cells[1];
                    e.SuppressKeyPress = true;
                }
            }
        }

        private void dataGrid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
        }

        /// <summary>
        /// Runs on every mouse move. The cached grid and row make it return early until the pointer
        /// reaches a different row, so the tooltip is hidden and reshown only once per row. The
        /// text comes from Obs1 using the row's Key Guid.
        /// </summary>
        private void dataGrid_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((sender == m_lastTooltipDatagrid) && (e.RowIndex == m_lastTooltipRowIndex))
            {
                return;
            }

            m_lastTooltipDatagrid = sender;
            m_lastTooltipRowIndex = e.RowIndex;

            DataGridView datagrid = sender as DataGridView;
            toolTipGrids.Hide(datagrid);

            var guid = (Guid)datagrid.Rows[e.RowIndex].Cells["Key"].Value;
            toolTipGrids.Show(m_ObsControl.GetToolTipText(guid), datagrid);
        }

        /// <summary>
        /// Guarded by _isDisposed so a second call does nothing. The two panel references are set
        /// to null on every call, including when disposing is false. Handler removal and control
        /// disposal happen only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_isDisposed) { return; }
            _isDisposed = true;

            m_SearchControl = null;
            m_ObsControl = null;

            if (disposing)
            {
                this.cmdDisplayObsTextOnOSD.Click -= new System.EventHandler(this.cmdDisplayObsTextOnOSD_Click);
                this.contextMenuEdit_Save.Click -= new System.EventHandler(this.contextMenuEdit_Save_Click);
                this.contextMenuEdit_Cancel.Click -= new System.EventHandler(this.contextMenuEdit_Cancel_Click);
                this.buttonCancel1.Click -= new System.EventHandler(this.buttonCancel1_Click);
                this.buttonOK1.Click -= new System.EventHandler(this.buttonOK1_Click);
                this.buttonSaveLayout.Click -= new System.EventHandler(this.buttonSaveLayout_Click);
                this.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.ObservationEntryDialog_KeyDown);
                this.Shown -= new System.EventHandler(this.ObservationEntryDialog_Shown);
                this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.ObservationEntryDialog_FormClosing);
                this.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(this.ObservationEntryDialog_FormClosed);
                this.MouseDown -= new MouseEventHandler(this.ObservationEntryDialog_MouseDown);
                this.contextMenuEdit.Opening -= new CancelEventHandler(this.contextMenuEdit_Opening);

                this.DataGridRemoveEventHandlers(this.dataGridCodeClass);
                this.DataGridRemoveEventHandlers(this.dataGridBaseCode);
                this.DataGridRemoveEventHandlers(this.dataGridExt1);
                this.DataGridRemoveEventHandlers(this.dataGridExt2);
                this.DataGridRemoveEventHandlers(this.dataGridExt3);
                this.dataGridCodeClass.CellClick -= new DataGridViewCellEventHandler(this.dataGridCodeClass_CellClick);
                this.toolTipGrids.Popup -= new PopupEventHandler(this.toolTipGrids_Popup);
                this.toolTipGrids.Draw -= new DrawToolTipEventHandler(this.toolTipGrids_Draw);
                // Clears the tooltip text registered on each control before the tooltip itself is
                // disposed.
                this.toolTipGrids.RemoveAll();
                toolTipGrids.Dispose();

                contextMenuEdit.Dispose();
                contextMenuEdit_Save.Dispose();
                contextMenuEdit_Cancel.Dispose();

                // Drops the model reference. Save refreshes the model through ObservationsModel,
                // so this must not run while a save is still going on.
                ObservationsModel = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Stores the form's normal bounds in the layout profile as "X,Y,Width,Height", for example
        /// "120,70,1560,860". RestoreBounds is used when the form is maximized or minimized, so the
        /// saved value is the restored size rather than the full screen.
        /// </summary>
        private void ObservationEntryDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            var bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            TORLATIX.ValvaRia.LayoutProfile.Current.SetFormLocationSize(this.Name, bounds.Location.X.ToString() + "," + bounds.Location.Y.ToString() + "," + bounds.Size.Width.ToString() + "," + bounds.Size.Height.ToString());
        }

        /// <summary>
        /// A right click on the form brings the context menu's Save item in line with the OK
        /// button, like contextMenuEdit_Opening.
        /// </summary>
        private void ObservationEntryDialog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.contextMenuEdit_Save.Enabled = this.buttonOK1.Enabled;
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so this handler sees keys before the focused
        /// child control. The relay shortcut comes first. F3 shortcuts come next and run only while
        /// a code is open. Key mappings from the settings come last.
        /// </summary>
        private void ObservationEntryDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (ValvaRiaCOMMShortcutRelay.HandleRelayShortcut(e))
            {
                return;
            }

            // F3 without Alt edits the search panel's shortcuts for the open code: F3 adds one,
            // Ctrl+F3 removes it, Shift+F3 moves it down and Ctrl+Shift+F3 moves it up.
            if (e.KeyCode == Keys.F3 && !e.Alt && m_ObsControl.CurrentOpCode != null)
            {
                var opCode = m_ObsControl.CurrentOpCode.Code;
                if (e.Shift)
                {
                    if (e.Control)
                    {
                        m_SearchControl.ShortcutMoveUp(opCode);
                    }
                    else
                    {
                        m_SearchControl.ShortcutMoveDown(opCode);
                    }
                }
                else
                {
                    if (e.Control)
                    {
                        m_SearchControl.RemoveShortcut(opCode);
                    }
                    else
                    {
                        m_SearchControl.AddNewShortcut(opCode);
                    }
                }
                return;
            }

            // When the settings say to skip shortcuts, none of the mapped video actions below run.
            if (UISettings.SkipShortcut())
            {
                return;
            }

            switch (UISettings.Current.CheckKeyboardEntryMapping(e))
            {
                // Takes a photo from the live video, marks the key as handled, and gives focus
                // back to this form.
                case UISettings.RegisteredKeyActions.REC_TAKEPHOTOFROMLIVEVIDEO:
                    Super.MainVideoContainer.PhotoFromLiveVideo();
                    UISettings.SetKeyEventAsHandled(e, true);
                    this.Focus();
                    break;
                case UISettings.RegisteredKeyActions.REC_PAUSERESUME:
                    // When pause/resume and play/pause share a key, the key toggles playback
                    // instead of pausing the recording.
                    if (UISettings.Current.CompareKeyActions(UISettings.RegisteredKeyActions.REC_PAUSERESUME, UISettings.RegisteredKeyActions.REC_PLAYPAUSE))
                    {
                        // same key for REC pause/resume as VR play/pause => pass down to video
                        Super.MainVideoContainer.TogglePlaying();
                    }
                    else
                    {
                        // Pauses the recording and suppresses the resume message that the video
                        // container would show while the form is open.
                        Super.MainVideoContainer.Pause(true);
                        Super.MainVideoContainer.SuspendShowingVideoResumeMessage();
                    }
                    UISettings.SetKeyEventAsHandled(e, true);
                    break;
                // Plays the video unless play/pause shares its key with pause/resume, in which
                // case playback is toggled.
                case UISettings.RegisteredKeyActions.REC_PLAYPAUSE:
                    if (UISettings.Current.CompareKeyActions(UISettings.RegisteredKeyActions.REC_PAUSERESUME, UISettings.RegisteredKeyActions.REC_PLAYPAUSE))
                    {
                        // same key for REC pause/resume as VR play/pause => pass down to video
                        Super.MainVideoContainer.TogglePlaying();
                    }
                    else
                    {
                        Super.MainVideoContainer.Play();
                    }
                    UISettings.SetKeyEventAsHandled(e, true);
                    break;
            }
        }

        /// <summary>
        /// Restores the video state as the form closes. A paused live recording either restarts or
        /// gets its resume message back, depending on the pause-on-entry setting. Speech reads the
        /// observation text, which must happen before Reset_ObsControl clears the panel. Last, the
        /// video container and the main form's pane go back where they were.
        /// </summary>
        private void ObservationEntryDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo)
            {
                if (Super.MainVideoContainer.CurrentRecordPaused)
                {
                    // With pause-on-entry on, closing the form restarts the recording that was
                    // paused while the user entered data.
                    if (UISettings.Current.GeneralSettings_PauseRecObsEntry)
                    {
                        Super.MainVideoContainer.Record("", "");
                    }
                    else
                    {
                        Super.MainVideoContainer.ResumeShowingVideoResumeMessage();
                    }
                }
            }

            if (UISettings.Current.Speech_Activate)
            {
                Super.SpeechSpeak(m_ObsControl.TheOpText);
            }

            Reset_ObsControl();
            Super.ChangeBackMainVideoContainerLocation(false);
            FormBase.ChangeDockStateVideoPanelOnCurrentForm(m_isPhotoVideoPanelVisible);

            // Matches the RaiseFormIsOpened call in ObservationEntryDialog_Shown.
            StaticEventHandlers.RaiseFormIsClosed();
        }

        /// <summary>
        /// Obs1 instances stay alive in the static LoadedObsPanels cache. This method resets the
        /// panel and then clears every link to this form's controls, font and the form itself, so
        /// the cached panel keeps no references to a closed form. InitializeObs sets the links
        /// again for the next form. Calling it twice is harmless because of the null check.
        /// </summary>
        private void Reset_ObsControl()
        {
            if (m_ObsControl == null) { return; }

            m_ObsControl.Reset();
            m_ObsControl.ObsDialog = null;
            m_ObsControl.datagridCodeClass = null;
            m_ObsControl.datagridBaseCode = null;
            m_ObsControl.datagridExt1 = null;
            m_ObsControl.datagridExt2 = null;
            m_ObsControl.datagridExt3 = null;
            m_ObsControl.panelParameter = null;
            m_ObsControl.lblOpCode = null;
            m_ObsControl.lblOpCodeText = null;
            m_ObsControl.profileFont = null;
            m_ObsControl = null;
        }

        /// <summary>
        /// On first display: focus goes to the search text box, and both save buttons start
        /// disabled until SetEntryState enables them. The video container moves into this form, and
        /// an observation being edited or CleverScan info is loaded into Obs1.
        /// </summary>
        private void ObservationEntryDialog_Shown(object sender, System.EventArgs e)
        {
            ActivateSearch();
            this.buttonOK1.Enabled = false;
            this.buttonSaveAndAdd.Enabled = false;
            Super.ChangeMainVideoContainerLocation(panelForVideo);
            if (_observationToEdit != null)
            {
                m_ObsControl.EditObservation(_observationToEdit);
            }

            if (_cleverScanObservationInfo != null)
            {
                m_ObsControl.SetInitialClockPosition(_cleverScanObservationInfo);
            }

            StaticEventHandlers.RaiseFormIsOpened(this);
        }

        /// <summary>
        /// Saves without user interaction. Both save buttons are disabled first, so they are
        /// enabled again only if loading the observation with the given parameters leads to a
        /// SetEntryState(true) call. A save runs only in that case. Reset_ObsControl runs in every
        /// case, so after this call UpdateParameters and Distance can no longer be used.
        /// </summary>
        public void UpdateAndSaveObservation(List<Tuple<ParamTypeFlag, string>> parameters)
        {
            if (_observationToEdit != null)
            {
                this.buttonOK1.Enabled = false;
                this.buttonSaveAndAdd.Enabled = false;
                m_ObsControl.EditObservation(_observationToEdit, parameters);
                if (buttonOK1.Enabled)
                {
                    Save(dialogHidden: true);
                }
            }

            Reset_ObsControl();
        }

        /// <summary>
        /// Returns without doing anything once Reset_ObsControl has cleared the panel.
        /// </summary>
        public void UpdateParameters(List<Tuple<ParamTypeFlag, string>> parameters)
        {
            if (this.m_ObsControl == null) { return; }

            this.m_ObsControl.UpdateParameters(parameters);
        }

        /// <summary>
        /// Creates a new Search1 each time, unlike the cached Obs1. It is loaded with the whole
        /// catalog (no class filter) and fills the search panel, replacing whatever that panel
        /// held.
        /// </summary>
        private void InitializeSearch()
        {
            this.m_SearchControl = new Search1(this, m_ObsControl.ContDefectObsKind);
            this.m_SearchControl.LoadFromCatalogHelper(_catalog, null);
            panelSearchObservation.Controls.Clear();
            panelSearchObservation.Controls.Add(this.m_SearchControl);
            this.m_SearchControl.Dock = DockStyle.Fill;
            this.m_SearchControl.Visible = true;
            this.m_SearchControl.SetProfileFont(this.m_profileFont);
        }

        /// <summary>
        /// Takes the cached Obs1 for this catalog, or creates and caches one. Then the grids get
        /// their styles and columns, and this form's controls and font are attached to the panel.
        /// The panel is reset last, so it works against this form's controls. Distance starts from
        /// the edited observation, or 0 for a new one.
        /// </summary>
        private void InitializeObs()
        {
            if (!LoadedObsPanels.TryGetValue(_catalog, out m_ObsControl))
            {
                m_ObsControl = new Obs1();
                m_ObsControl.LoadFromCatalogHelper(_catalog);
                LoadedObsPanels[_catalog] = m_ObsControl;
            }

            // The third extension grid is hidden when the catalog's Obs1 reports no HasCharExt3.
            if (!m_ObsControl.HasCharExt3)
            {
                dataGridExt3.Visible = false;
            }

            m_RowDefaultStyle.SelectionForeColor = System.Drawing.Color.Black;
            m_RowDefaultStyle.SelectionBackColor = System.Drawing.Color.White;
            m_RowDefaultStyleGridFocus.SelectionForeColor = System.Drawing.Color.Black;
            m_RowDefaultStyleGridFocus.SelectionBackColor = System.Drawing.Color.LightGray;

            m_RowMarkedCurrentStyle.ForeColor = System.Drawing.Color.Black;
            m_RowMarkedCurrentStyle.BackColor = System.Drawing.Color.FromArgb(114, 184, 255);
            m_RowMarkedCurrentStyle.SelectionForeColor = System.Drawing.Color.Black;
            m_RowMarkedCurrentStyle.SelectionBackColor = System.Drawing.Color.SkyBlue;

            // The code class grid gets no divider and a hidden Code column; the other four grids
            // get a divider and a visible Code column.
            SetupGridColumns(dataGridCodeClass, false);
            SetupGridColumns(dataGridBaseCode);
            SetupGridColumns(dataGridExt1);
            SetupGridColumns(dataGridExt2);
            SetupGridColumns(dataGridExt3);

            m_ObsControl.ObsDialog = this;
            m_ObsControl.datagridCodeClass = this.dataGridCodeClass;
            m_ObsControl.datagridBaseCode = this.dataGridBaseCode;
            m_ObsControl.datagridExt1 = this.dataGridExt1;
            m_ObsControl.datagridExt2 = this.dataGridExt2;
            m_ObsControl.datagridExt3 = this.dataGridExt3;
            m_ObsControl.panelParameter = this.panelParameter;
            m_ObsControl.lblOpCode = this.lblOpCode;
            m_ObsControl.lblOpCodeText = this.lblOpCodeText;
            m_ObsControl.profileFont = this.m_profileFont;
            // Distance starts from the edited observation's OBS_Distance, or 0 when OBS_Distance
            // is null or a new observation is being entered.
            m_ObsControl.Distance = _observationToEdit?.OBS_Distance ?? 0;
            m_ObsControl.Reset();
        }

        /// <summary>
        /// Resulting columns: with a divider, [divider, Code, Text, Key (hidden)]; without one,
        /// [Code (hidden), Text, Key (hidden)]. Lookups through Cells["Key"] depend on the Key
        /// column name. AutoGenerateColumns is off so bound data cannot add further columns, and
        /// the headers are hidden so the grids show plain lists.
        /// </summary>
        private void SetupGridColumns(DataGridView dataGrid, bool codeColumnVisible = true)
        {
            dataGrid.AutoGenerateColumns = false;
            if (codeColumnVisible)
            {
                DataGridAddDivider(dataGrid);
            }

            DataGridAddColumn(dataGrid, "Code", codeColumnVisible);
            DataGridAddColumn(dataGrid, "Text");
            DataGridAddColumn(dataGrid, "Key", false);
            dataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            dataGrid.ColumnHeadersVisible = false;
            dataGrid.RowHeadersVisible = false;
            dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            dataGrid.ShowCellToolTips = false;
        }

        /// <summary>
        /// Binds the column to the data property of the same name, so bound items must expose Code,
        /// Text and Key properties. Sorting is disabled so row order follows the catalog.
        /// </summary>
        private void DataGridAddColumn(DataGridView dataGrid, string name, bool columnVisible = true)
        {
            var column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = name;
            column.Visible = columnVisible;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(column);
        }

        /// <summary>
        /// Adds a 3-pixel first column whose cells take the grid's background colour, so it looks
        /// like a thin gap rather than a cell.
        /// </summary>
        private void DataGridAddDivider(DataGridView dataGrid)
        {
            var dividerColumn = new DataGridViewDividerColumn();
            dividerColumn.MinimumWidth = 3;
            dividerColumn.Width = 3;
            dataGrid.Columns.Add(dividerColumn);
            var dividerCellStyle = new DataGridViewCellStyle();
            dividerCellStyle.BackColor = dataGrid.BackgroundColor;
            dividerColumn.DefaultCellStyle = dividerCellStyle;
        }

        /// <summary>
        /// A column type whose only use is to carry DataGridViewDividerCell as its cell template.
        /// </summary>
        private class DataGridViewDividerColumn : DataGridViewColumn
        {
            public DataGridViewDividerColumn()
            {
                CellTemplate = new DataGridViewDividerCell();
            }
        }

        /// <summary>
        /// A cell that has no text and paints only its background.
        /// </summary>
        private class DataGridViewDividerCell : DataGridViewCell
        {
            /// <summary>
            /// Reports a height of 3 pixels. With rows auto-sized to their content, the divider
            /// never makes a row taller than its text cells need.
            /// </summary>
            protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
            {
                return new Size(DataGridView.Columns[ColumnIndex].Width, 3);
            }
            /// <summary>
            /// Declares a string formatted type so the grid can format this cell without a
            /// conversion error; the value itself is always the empty string.
            /// </summary>
            public override Type FormattedValueType
            {
                get { return typeof(string); }
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                return string.Empty;
            }

            /// <summary>
            /// Fills the background only when the grid asks for the background part. No border,
            /// text or selection is drawn, so the divider stays the same colour when its row is
            /// selected.
            /// </summary>
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                {
                    using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                    {
                        graphics.FillRectangle(cellBackground, cellBounds);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the translated titles of the four docked panes and the context menu items, with the
        /// English text as fallback.
        /// </summary>
        private void InitializeLanguage()
        {
            this.SetDockWindowTitle(this.panelSearchObservation, Translation.Txt(CLASS_NAME, "panelSearchObservation", "Search"));
            this.SetDockWindowTitle(this.panelObservation, Translation.Txt(CLASS_NAME, "panelObservation", "Observation"));
            this.SetDockWindowTitle(this.panelForVideo, Translation.Txt(CLASS_NAME, "panelForVideo", "Live video"));
            this.SetDockWindowTitle(this.panelButtons, Translation.Txt(CLASS_NAME, "panelButtons", "Functions"));

            this.contextMenuEdit_Save.Text = Translation.Txt(CLASS_NAME, "ContextMenuSave", "Save");
            this.contextMenuEdit_Cancel.Text = Translation.Txt(CLASS_NAME, "ContextMenuCancel", "Cancel");
        }

        public CatalogHelper CatalogHelper => _catalog;

        /// <summary>
        /// Cancel is always enabled again. OK and Save-and-add follow okToSave together, so the two
        /// save paths are never out of step.
        /// </summary>
        public void SetEntryState(bool okToSave)
        {
            this.buttonCancel1.Enabled = true;
            this.buttonOK1.Enabled = okToSave;
            this.buttonSaveAndAdd.Enabled = okToSave;
        }

        /// <summary>
        /// For a node inspection, Obs1 first looks up related section keys; then the search panel
        /// receives the inspection's open cont defects.
        /// </summary>
        private void SetInspection()
        {
            if (_parentInfo.IsNodeInspection && m_ObsControl != null)
            {
                m_ObsControl.FindRelatedSectionKeys();
            }

            this.m_SearchControl.SetContDefects(GetAllOpenContDefects());
        }

        /// <summary>
        /// Forwards to Obs1 together with the observation to start from and the cont defect kind.
        /// </summary>
        public void ActionOpenContDefect(IObservation startObservation, string contDefectObsKind)
        {
            this.m_ObsControl.ActionOpenContDefect(startObservation, contDefectObsKind);
        }

        /// <summary>
        /// async void, so exceptions from the awaited Obs1 save are not returned to any caller.
        /// </summary>
        private async void buttonOK1_Click(object sender, EventArgs e)
        {
            await this.m_ObsControl.Save();
        }

        /// <summary>
        /// Sets keep-open before saving, so Save clears and refilters the search panel instead of
        /// closing the form.
        /// </summary>
        private async void buttonSaveAndAdd_Click(object sender, EventArgs e)
        {
            _keepObsDialogOpenOnSave = true;
            await this.m_ObsControl.Save();
        }

        /// <summary>
        /// Also runs on Escape, since buttonCancel1 is the form's CancelButton.
        /// </summary>
        private void buttonCancel1_Click(object sender, EventArgs e)
        {
            Result = ObservationDialogResult.Cancelled;
            Finish();
        }

        /// <summary>
        /// The one closing path used by Cancel and by both successful save methods. It unlocks the
        /// ScanEx interaction, broadcasts that the observation form closed, then closes, which runs
        /// FormClosing and FormClosed.
        /// </summary>
        private void Finish()
        {
            ScanExInteraction.Unlock();
            Messaging.SpreadMessage(this, Messages.MESSAGE___FORM_OBSERVATION_CLOSED);
            Close();
        }

        /// <summary>
        /// Saves the current dock layout under the current profile.
        /// </summary>
        private void buttonSaveLayout_Click(object sender, EventArgs e)
        {
            Super.SaveDockManagerSettings(this, Super.CurrentProfile, this.dockManager);
        }

        /// <summary>
        /// Writes 0.0 to the OSD value through the COMM instance. The button is visible only when
        /// needDisableOSDReset allowed it.
        /// </summary>
        private void buttonOSDResetDist_Click(object sender, EventArgs e)
        {
            Super.ValvaRiaCOMMInstance.SetValue(Values.ValueOSD, 0.0d);
        }

        /// <summary>
        /// Moves focus to OK first, then asks Obs1 to show the observation text on the OSD.
        /// </summary>
        private void cmdDisplayObsTextOnOSD_Click(object sender, EventArgs e)
        {
            this.buttonOK1.Focus();
            this.m_ObsControl.DisplayOSDInfo(false);
        }

        /// <summary>
        /// Opens a code by text, or by primary key when opCodePK is given.
        /// </summary>
        public void OpenCode(string opCode, Guid? opCodePK = null)
        {
            this.m_ObsControl.OpenCode(opCode, opCodePK);
        }

        /// <summary>
        /// Decides from the type flags of the currently open code; Obs1 must have a code open,
        /// since CurrentOpCode is read without a null check.
        /// </summary>
        private bool CheckIsCompletedOrAbandoned()
        {
            return ObservationEntryDialogService.CheckIsCompletedOrAbandoned(m_ObsControl.CurrentOpCode.TypeFlags);
        }

        /// <summary>
        /// Returns true when saving may continue. The checks short-circuit: the open-defect test
        /// runs only for a code that completes or abandons, and the Yes/No question appears only if
        /// that test finds an open one. A No gives false, and FillObservationWithFormData then
        /// returns null.
        /// </summary>
        private bool CheckAndConfirmOpenContinousDefects(Func<bool> testAnyOpenContDefect)
        {
            // ask for confirmation if there is no ending CD
            return !CheckIsCompletedOrAbandoned() || !testAnyOpenContDefect() || VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Messaging_NewMessage_EndInspectionWithNoClossedCondDefects", "There is no end code for at least one observation with continuous defect. Do you really want to end this inspection?"), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Picks the section or node variant from the runtime type of the inspection loaded into
        /// this context. If the user declines the open-defect question, neither branch runs and
        /// null is returned, which Save records as an Error result.
        /// </summary>
        private IObservation FillObservationWithFormData(WCUSEREntities context)
        {
            List<StoredField> allFields = this.m_ObsControl.GetStoredFields();

            if (this.ParentInspection is SECINSP sectionInspection && CheckAndConfirmOpenContinousDefects(() => sectionInspection.SECOBS.Any(f => !f.OBS_Deleted.HasValue && f.V_OBS_OpenContDefect)))
            {
                return FillObservationWithFormData(context, allFields, sectionInspection);
            }

            if (this.ParentInspection is NODINSP nodeInspection && CheckAndConfirmOpenContinousDefects(() => nodeInspection.NODOBS.Any(f => !f.OBS_Deleted.HasValue && f.V_OBS_OpenContDefect)))
            {
                return FillObservationWithFormData(context, allFields, nodeInspection);
            }

            return null;
        }

        /// <summary>
        /// Runs load, fill, validation and write in one context, then sends the collected change
        /// messages. A second context updates the inspection status if the new observation changes
        /// it. Finally, unless hidden, the form is prepared for the next entry (keep-open) and the
        /// model is refreshed. Returns false on any load, fill or write failure.
        /// </summary>
        public bool Save(bool dialogHidden = false)
        {
            _pendingChangeMessages.Clear();

            IObservation newObservation = null;
            bool success = this._userDatabase.ExecuteFunc(context =>
            {
                try
                {
                    // Fails when the inspection or the observation being edited can no longer be
                    // found in this context.
                    if (!LoadCurrentEntities(context))
                    {
                        Result = ObservationDialogResult.Error;
                        return false;
                    }

                    newObservation = FillObservationWithFormData(context);
                    if (newObservation == null)
                    {
                        Result = ObservationDialogResult.Error;
                        return false;
                    }

                    // Editing is chosen by whether an entity was loaded. LoadCurrentEntities fails
                    // when an edited observation is not found, so reaching here with
                    // _activeObservationToEdit null always means a new observation.
                    bool saveSuccess = _activeObservationToEdit == null
                        ? SaveNew(context, newObservation, dialogHidden)
                        : SaveEdit(context, newObservation, dialogHidden);
                    // Sends the messages collected by every SaveChangesAndCollectMessages call
                    // during this save in one batch, including when the save returned false.
                    ObjectContextChangeHandlingExtensions.SpreadMessages(_pendingChangeMessages, this);
                    _pendingChangeMessages.Clear();
                    return saveSuccess;
                }
                finally
                {
                    // Clears the context-bound entities so that, after the context is done,
                    // CurrentObservationToEdit falls back to the instance from the constructor.
                    _activeInspection = null;
                    _activeObservationToEdit = null;
                }
            });
            // Runs whenever the fill produced an observation, even when the later write failed.
            // The status update uses a fresh context with 0 as its second argument. Depending on
            // its result, the observation window is asked to start, finish or abandon an
            // inspection; NoOperation saves nothing.
            if (newObservation != null)
            {
                _userDatabase.ExecuteAction(context =>
                {
                    var updateResult = ObservationWindowHelpers.UpdateInspectionStatusIfModified(newObservation, 0, context);
                    if (updateResult != ObservationWindowHelpers.UpdateInspectionResult.NoOperation)
                    {
                        context.SaveAndSendMessages();
                        switch (updateResult)
                        {
                            case ObservationWindowHelpers.UpdateInspectionResult.StartNew:
                                Messaging.SpreadMessage(this, Messages.MESSAGE___OBSERVATION_WINDOW_ASK_TO_START_NEW_INSPECTION, this);
                                break;
                            case ObservationWindowHelpers.UpdateInspectionResult.FinishNew:
                                Messaging.SpreadMessage(this, Messages.MESSAGE___OBSERVATION_WINDOW_ASK_TO_FINISH_NEW_INSPECTION, this, newObservation);
                                break;
                            case ObservationWindowHelpers.UpdateInspectionResult.AbandonNew:
                                Messaging.SpreadMessage(this, Messages.MESSAGE___OBSERVATION_WINDOW_ASK_TO_ABANDON_NEW_INSPECTION, this, newObservation);
                                break;
                        }
                    }
                });
            }
            if (success && !dialogHidden)
            {
                // In keep-open mode Finish was not called, so the panels still exist. The code
                // text is cleared, the open cont defects are reloaded, and the search panel is
                // filtered to the codes that follow the one just saved.
                if (_keepObsDialogOpenOnSave)
                {
                    m_SearchControl.ClearTxtOpCode();
                    m_SearchControl.SetContDefects(GetAllOpenContDefects());
                    m_SearchControl.FilterToFolowingCodes(m_ObsControl.CurrentOpCode.Code);
                }

                // Refreshes the model so the list shows the saved observation.
                ObservationsModel.GetObservations();
            }

            return success;
        }

        /// <summary>
        /// Looks up the parent inspection and, when editing, the observation by primary key in the
        /// given context, from the node or section tables. Returns true only if the inspection was
        /// found and, when editing, the observation was too. Example: editing an observation whose
        /// row no longer matches OBS_PK gives false.
        /// </summary>
        private bool LoadCurrentEntities(WCUSEREntities context)
        {
            // Load parent inspection
            if (_parentInfo.IsNodeInspection)
            {
                _activeInspection = context.NODINSP.FirstOrDefault(inspection => inspection.INS_PK == _parentInfo.InspectionId);
                _activeObservationToEdit = _observationToEdit == null ? null : context.NODOBS.FirstOrDefault(observation => observation.OBS_PK == _observationToEdit.OBS_PK);
            }
            else
            {
                _activeInspection = context.SECINSP.FirstOrDefault(inspection => inspection.INS_PK == _parentInfo.InspectionId);
                _activeObservationToEdit = _observationToEdit == null ? null : context.SECOBS.FirstOrDefault(observation => observation.OBS_PK == _observationToEdit.OBS_PK);
            }

            if (_activeObservationToEdit != null)
            {
                // The edited observation is marked not deleted before the fill writes to it.
                ObservationEntryDialogService.MarkAsNotDeleted(_activeObservationToEdit);
            }

            return _activeInspection != null && (_observationToEdit == null || _activeObservationToEdit != null);
        }

        private bool SaveNew(WCUSEREntities context, IObservation observation, bool dialogHidden)
        {
            if (!WriteChanges(context, observation, isNewObservation: true))
            {
                // Validation failure
                observation.OBS_Deleted = DateTime.Now;
                context.SaveChanges(false);
                return false;
            }

            // In SaveNew CurrentObservationToEdit is always null, so this condition depends on the
            // observation being a section observation and on AutoGenerateObservation reporting
            // that it added something.
            if (this.CurrentObservationToEdit == null && observation is SECOBS currentObservation && AutoGenerateObservation(context, currentObservation))
            {
                SaveChangesAndCollectMessages(context);
            }

            if (!dialogHidden)
            {
                // Handlers receive this save's context and can change entities before the
                // SaveChangesAndCollectMessages call below writes them.
                ObservationCreated?.Invoke(this, context, new ObservationChangedData(observation, isNewVideoObservation: true));

                var parentEntityState = ((EntityObject)observation.ParentInspection).EntityState;

                SaveChangesAndCollectMessages(context);

                // Runs before the keep-open return, so recording resumes in both the closing and
                // the keep-open case.
                ResumeRecord();

                if (_keepObsDialogOpenOnSave)
                {
                    // Don't close the dialog window, allow for quick continued input
                    return true;
                }

                Finish();
            }

            return true;
        }

        /// <summary>
        /// No soft delete on failure: an edited observation just keeps the form open. Unless
        /// hidden, the edited event is raised, recording may resume, and the form closes.
        /// </summary>
        private bool SaveEdit(WCUSEREntities context, IObservation observation, bool dialogHidden)
        {
            long oldConstructionFlags = CurrentObservationToEdit?.OBS_CodeTypeFlags ?? 0;
            // Read before WriteChanges, which runs ResetDummyObservation on the observation. It is
            // true only while video is recording and the observation is a dummy, and is passed on
            // as isNewVideoObservation.
            bool isRecording = Super.MainVideoContainer.IsVideoRecording && observation.V_IsDummyObservation;

            if (!WriteChanges(context, observation, isNewObservation: false))
            {
                return false;
            }

            if (!dialogHidden)
            {

                ObservationEdited?.Invoke(this, context, new ObservationChangedData(observation, isNewVideoObservation: isRecording));

                ResumeRecord();

                Finish();
            }
            return true;
        }

        /// <summary>
        /// Raised with the form, the save's context and the change data, before the final save of a
        /// new observation and after the write of an edited one.
        /// </summary>
        public event Action<ObservationEntryDialog, WCUSEREntities, ObservationChangedData> ObservationCreated;
        public event Action<ObservationEntryDialog, WCUSEREntities, ObservationChangedData> ObservationEdited;
        /// <summary>
        /// Raised with the inspection's Guid whenever UpdateInspectionStartDateTime reports that
        /// the start date and time changed.
        /// </summary>
        public event Action<Guid> InspectionStartDateAndTimeUpdated;

        /// <summary>
        /// Restarts a paused live recording after a save, but only when pause-on-entry is set. In
        /// keep-open mode the recording pauses again after 2000 ms, on the UI thread through the
        /// captured synchronization context, so about two seconds are recorded before the next
        /// entry.
        /// </summary>
        private void ResumeRecord()
        {
            if (UISettings.Current.GeneralSettings_PauseRecObsEntry &&
                Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo &&
                Super.MainVideoContainer.CurrentRecordPaused)
            {
                Super.MainVideoContainer.Record("", "");
                if (_keepObsDialogOpenOnSave)
                {
                    Task.Delay(2000).ContinueWith((r) => { Super.MainVideoContainer.Pause(false); }, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

        /// <summary>
        /// Order matters. The distance is set and the photo dialog and dummy reset run before the
        /// distance check. If the check fails, false is returned and nothing after it runs: no
        /// success result, lateral number, start time, sort order or save. Only after those steps
        /// are the changes saved and their messages collected.
        /// </summary>
        private bool WriteChanges(WCUSEREntities context, IObservation observation, bool isNewObservation)
        {
            SetDistance(observation);
            ShowPhotoTakingDialog(observation, isNewObservation);
            ResetDummyObservation(observation, isNewObservation);

            if (!UpdateDistance(context, observation))
            {
                // Validation failure - stayng with this observation dialog
                return false;
            }

            // The success result carries the observation, whether Obs1 changed the clock position,
            // and its clock type.
            Result = ObservationDialogResult.Success(observation, this.m_ObsControl.WasClockPositionModified, this.m_ObsControl.GetObservationClockType());

            SetInspectionLateralNumber();
            UpdateInspectionStartDateTime(context, observation, isNewObservation);

            // Renumbers the sort order of all of the parent inspection's observations, so a new or
            // moved observation gets its place by distance before the save.
            ObservationOrderHelpers.UpdateSortOrder(ParentInspection.Observations, ParentInspection);

            SaveAndSendMessages(context);
            return true;
        }

        /// <summary>
        /// Only forwards to SaveChangesAndCollectMessages.
        /// </summary>
        private void SaveAndSendMessages(WCUSEREntities context)
        {
            SaveChangesAndCollectMessages(context);
        }

        /// <summary>
        /// Collects the change messages before SaveChanges(false) writes them. If the model's
        /// InspectionId changes during the save, it is set back to its value from before. Example:
        /// before A, after B gives A again. This is done only for section and node object models.
        /// </summary>
        private void SaveChangesAndCollectMessages(WCUSEREntities context)
        {
            var inspectionIdBefore = ObservationsModel.InspectionId;
            _pendingChangeMessages.AddRange(context.PrepareChangeMessages());
            context.SaveChanges(false);
            var inspectionIdAfter = ObservationsModel.InspectionId;

            if (inspectionIdAfter != inspectionIdBefore)
            {
                // If this is run after STARTing a new INSPECTION
                if (ObservationsModel is ISectionObjectModel sectionObjectModel)
                {
                    sectionObjectModel.InspectionId = inspectionIdBefore;
                }
                else if (ObservationsModel is INodeObjectModel nodeObjectModel)
                {
                    nodeObjectModel.InspectionId = inspectionIdBefore;
                }
            }
        }

        private void SetInspectionLateralNumber()
        {
            ObservationEntryDialogService.SetInspectionLateralNumber(ParentInspection);
        }

        private void ResetDummyObservation(IObservation observation, bool isNewObservation)
        {
            ObservationEntryDialogService.ResetDummyObservation(observation, isNewObservation);
        }

        /// <summary>
        /// Returns whether ObservationDistanceHelper accepted the dialog's Distance; false is
        /// treated as a validation failure. When accepted, the ScanEx view moves the model's
        /// current observation to the same distance.
        /// </summary>
        private bool UpdateDistance(WCUSEREntities context, IObservation observation)
        {
            var result = ObservationDistanceHelper.SetNewDistance(context, ObservationsModel, observation, Distance);
            if (result.ObservationDistanceUpdated)
            {
                ScanExInteraction.MoveObservation(ObservationsModel.ObservationId, Distance, ObservationsModel.CurrentObservation);
            }

            return result.ObservationDistanceUpdated;
        }

        /// <summary>
        /// Copies a zero distance from the observation back into the dialog, so the later distance
        /// check uses 0 and not the value typed in.
        /// </summary>
        private void SetDistance(IObservation observation)
        {
            if (WasDistanceSetToZero(observation))
            {
                Distance = observation.OBS_Distance.Value;
            }
        }

        /// <summary>
        /// For new observations taken in live or playback video mode only. The photo dialog appears
        /// when keep-open is set or Obs1 has AutoPicture on. With AutoPicture, the delay comes from
        /// the GeneralSettings_AutoPictureDelay setting: "1500" gives 1500 ms, an unparsable value
        /// gives 1000. On OK, each non-empty photo is saved as "PI1" or "PI2".
        /// </summary>
        private void ShowPhotoTakingDialog(IObservation observation, bool isNewObservation)
        {
            bool isVideoOriginMode = Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo || Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.PlaybackVideo;

            if (isNewObservation & isVideoOriginMode)
            {
                if (UISettings.Current.GeneralSettings_KeepObsDialogOpenOnSave || this.m_ObsControl.AutoPicture)
                {
                    using (var photoTakingDialog = new ObservationPhotoTakingDialog())
                    {
                        photoTakingDialog.SetObservation(observation);

                        if (m_ObsControl.AutoPicture)
                        {
                            if (!Int32.TryParse(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralSettings_AutoPictureDelay", "1000"), out var delay))
                            {
                                delay = 1000;
                            }
                            photoTakingDialog.AutoPicture(delay);
                        }

                        if (photoTakingDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(photoTakingDialog.Photo1))
                            {
                                WCProject.CurrentProject.SaveNewPhoto(photoTakingDialog.Observation, photoTakingDialog.Photo1, "PI1");
                            }

                            if (!string.IsNullOrEmpty(photoTakingDialog.Photo2))
                            {
                                WCProject.CurrentProject.SaveNewPhoto(photoTakingDialog.Observation, photoTakingDialog.Photo2, "PI2");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when OBS_Distance is exactly 0 and the dialog's Distance differs. A null
        /// distance compares false, so .Value is safe here. Example: observation 0, dialog 12.5
        /// gives true.
        /// </summary>
        private bool WasDistanceSetToZero(IObservation observation)
        {
            return observation.OBS_Distance == 0m && Distance != observation.OBS_Distance.Value;
        }

        private bool IsStartTypeFlag(long? codeTypeFlag)
        {
            return ObservationEntryDialogService.IsStartTypeFlag(codeTypeFlag);
        }

        /// <summary>
        /// The service receives whether live video is running and returns an inspection id only
        /// when it changed the start date/time; only then is the update event raised.
        /// </summary>
        private void UpdateInspectionStartDateTime(WCUSEREntities context, IObservation observation, bool isNewObservation)
        {
            bool isLiveVideo = Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo;

            var inspectionId = ObservationEntryDialogService.UpdateInspectionStartDateTime(observation, isNewObservation, isLiveVideo, context, ParentInspection);

            // Refresh view to show the Start Date and End Date in the model
            if (inspectionId != null)
            {
                OnInspectionStartDateAndTimeUpdated(inspectionId.Value);
            }
        }

        private void OnInspectionStartDateAndTimeUpdated(Guid inspectionId)
        {
            InspectionStartDateAndTimeUpdated?.Invoke(inspectionId);
        }

        private int highestCDNumber(int num, string obs_cd_code1)
        {
            return ObservationEntryDialogService.HighestCDNumber(num, obs_cd_code1);
        }

        /// <summary>
        /// Works out the CD code through the service, using Obs1's start number, the inspection's
        /// observations and the observation being edited. This is why the fill puts back the edited
        /// CD values before calling it.
        /// </summary>
        private void SetCD(string itemEx, string cdInternal, out string propCD)
        {
            ObservationEntryDialogService.SetCD(itemEx, cdInternal, m_ObsControl.StartContDefectNumber, ParentInspection.Observations, CurrentObservationToEdit, out propCD);
        }

        /// <summary>
        /// Creates and adds a new section observation, or takes the one being edited. It clears
        /// every mapped property, then sets only the values present in the stored fields, so values
        /// from a previously selected code do not remain. It then runs feature hooks and ScanEx
        /// finalizing, and validates. Failure returns null (a new observation is detached first).
        /// Success saves the changes and returns the observation.
        /// </summary>
        private SECOBS FillObservationWithFormData(WCUSEREntities context, List<StoredField> allFields, SECINSP inspection)
        {
            SECTION sec = inspection.SECTION;
            ImageSelectionListItem nodeType = null;
            string resultStr;
            SECOBS observation;

            if (CurrentObservationToEdit == null)
            {
                observation = WCProject.CurrentProject.ObjectCreator.NewObservation(inspection, true);
                context.SECOBS.AddObject(observation);
                // A new observation records Obs1's MPEG position as its time counter; edits keep
                // their existing counter.
                observation.OBS_TimeCtr = m_ObsControl.MPEGPosition;
            }
            else
            {
                // When editing, this is the same entity as CurrentObservationToEdit. The CD values
                // are saved before they are cleared below.
                observation = (SECOBS)CurrentObservationToEdit;
                m_EditObs_OBJ_CD_Code1 = observation.OBS_CD_Code1;
                m_EditObs_OBJ_CD_Code2 = observation.OBS_CD_Code2;
                m_EditObs_V_OBS_OpenContDefect = observation.V_OBS_OpenContDefect;
            }

            // Base values come from the open code in Obs1: distance, code text and key, class key,
            // type flags and observation text.
            observation.OBS_Distance = m_ObsControl.Distance;
            observation.OBS_AtJoint = false;
            observation.OBS_OpCode = m_ObsControl.TheOpCode;
            observation.OBS_Code_REF = m_ObsControl.TheOpCodePK;
            observation.OBS_Class_REF = m_ObsControl.TheCodeClass.Key;
            observation.OBS_CodeTypeFlags = m_ObsControl.CurrentOpCode.TypeFlags;
            observation.OBS_Observation = m_ObsControl.TheOpText;
            // Cleared so that a parameter the current code no longer has leaves no old value
            // behind. The loop below sets only the fields that have values.
            observation.OBS_CD_Code1 = null;
            observation.OBS_CD_Code2 = null;
            observation.V_OBS_OpenContDefect = false;
            observation.OBS_Memo = null;
            observation.OBS_ClockPos1 = null;
            observation.OBS_ClockPos2 = null;
            observation.OBS_Char1 = null;
            observation.OBS_Char2 = null;
            observation.OBS_Q1_Value = null;
            observation.OBS_Q2_Value = null;
            if (CurrentObservationToEdit == null || _catalog.Catalog.BaseType != "JSWA") { observation.OBS_Q3_Value = null; } // Q3 is called "Road Width" for Japan JSWA when editing and contains a string value, which should not be nullified!
            observation.OBS_O1_Value = null;
            observation.OBS_O2_Value = null;
            observation.OBS_O3_Value = null;
            observation.OBS_JointAngle = null;
            observation.OBS_BendClkH = null;
            observation.OBS_U1_Value = null;
            observation.OBS_U2_Value = null;
            observation.OBS_U3_Value = null;
            observation.OBS_WaterLevel = null;
            observation.OBS_RateValue = null;
            observation.OBS_ShapeChange = null;
            observation.OBS_MaterialChange = null;
            observation.OBS_DimChange = null;

            foreach (StoredField itemXX in allFields)
            {
                object catalogParam = itemXX.CatalogParam;

                object itemValue = itemXX.GetValue();

                // A node-type image item is remembered for the JSWA node-type step after
                // validation, unless its Value is blank. A blank item counts as no value and
                // resets nodeType.
                if (itemValue is ImageSelectionListItem nt)
                {
                    nodeType = nt;
                    if (String.IsNullOrWhiteSpace(nt.Value as string))
                    {
                        itemValue = null;
                        nodeType = null;
                    }
                }

                // List items are replaced by their Internal value, or by their Key when Internal
                // is null, before the switch below.
                if (itemValue is ObsParamListItem osplix)
                {
                    itemValue = osplix.Internal != null ? osplix.Internal : osplix.Key;
                }

                // Fields without a value are skipped, so their properties stay as cleared above.
                if (itemValue == null) continue;

                switch (itemXX.CatalogColumnID)
                {
                    // These three node-only columns are ignored for section observations.
                    case "COL_ID_NP":
                        break;
                    case "COL_ID_AT_STEP":
                        break;
                    case "COL_ID_NODE_PART":
                        break;

                    case "COL_ID_AJ":
                        observation.OBS_AtJoint = Convert.ToBoolean(itemValue);
                        break;
                    case "COL_ID_MEMO":
                    case "COL_ID_REMARKS":
                        observation.OBS_Memo = itemValue.ToString();
                        break;
                    case "COL_ID_ENTRY":
                        SetObservationEntry(context, itemValue.ToString(), observation);
                        break;
                    // Reads the raw value again, because itemValue was already replaced by a
                    // string above. An item with an Internal value gets a computed Code1 and
                    // Internal as Code2. An item with a null Internal leaves both codes null. A
                    // plain value sets both codes to its text.
                    case "COL_ID_CD":
                        var osp = itemXX.GetValue() as ObsParamListItem;
                        if (osp != null)
                        {
                            if (osp.Internal != null)
                            {
                                // Puts the saved CD values back onto the edited entity, which
                                // SetCD reads as CurrentObservationToEdit, so the calculation sees
                                // the values from before the edit.
                                if (CurrentObservationToEdit != null)
                                {
                                    observation.OBS_CD_Code1 = m_EditObs_OBJ_CD_Code1;
                                    observation.OBS_CD_Code2 = m_EditObs_OBJ_CD_Code2;
                                    observation.V_OBS_OpenContDefect = m_EditObs_V_OBS_OpenContDefect;
                                }
                                SetCD(osp.Key, osp.Internal, out resultStr);
                                observation.OBS_CD_Code1 = resultStr;
                                observation.OBS_CD_Code2 = osp.Internal;
                            }
                        }
                        else
                        {
                            observation.OBS_CD_Code1 = itemValue.ToString();
                            observation.OBS_CD_Code2 = itemValue.ToString();
                        }

                        // For a new observation, Code2 "1" marks it open. Code2 "9" with a start
                        // number set closes the first undeleted observation whose Code1, without
                        // its first character, equals that number and whose Code2 is null or "1".
                        // Example: start number "12" matches Code1 "K12".
                        if (CurrentObservationToEdit == null)
                        {
                            if (observation.OBS_CD_Code2 == "1")
                            {
                                observation.V_OBS_OpenContDefect = true;
                            }
                            else if ((observation.OBS_CD_Code2 == "9") && (!String.IsNullOrWhiteSpace(m_ObsControl.StartContDefectNumber)))
                            {
                                var itemFirstX = inspection.SECOBS.Find((otherObs) => !otherObs.OBS_Deleted.HasValue && !string.IsNullOrWhiteSpace(otherObs.OBS_CD_Code1) && (otherObs.OBS_CD_Code1.Length > 1) && otherObs.OBS_CD_Code1.Substring(1).Equals(m_ObsControl.StartContDefectNumber) && ((otherObs.OBS_CD_Code2 == null) || (otherObs.OBS_CD_Code2 == "1")));
                                if (itemFirstX != null)
                                {
                                    itemFirstX.V_OBS_OpenContDefect = false;
                                }
                            }
                        }
                        else
                        {
                            // When editing, a "1" observation that is not open is opened again if
                            // no undeleted observation carries the same number (Code1 without its
                            // first character) with Code2 "9".
                            if ((observation.OBS_CD_Code2 == "1") && (observation.V_OBS_OpenContDefect == false) && (!string.IsNullOrWhiteSpace(observation.OBS_CD_Code1)) && (observation.OBS_CD_Code1.Length > 1))
                            {
                                string obsCDNumber = observation.OBS_CD_Code1.Substring(1);
                                var itemFirstX = inspection.SECOBS.Find((otherObs) => !otherObs.OBS_Deleted.HasValue && !string.IsNullOrWhiteSpace(otherObs.OBS_CD_Code1) && (otherObs.OBS_CD_Code1.Length > 1) && otherObs.OBS_CD_Code1.Substring(1).Equals(obsCDNumber) && ((otherObs.OBS_CD_Code2 != null) && (otherObs.OBS_CD_Code2 == "9")));
                                if (itemFirstX == null)
                                {
                                    observation.V_OBS_OpenContDefect = true;
                                }
                            }
                        }
                        break;
                    // Clock positions are converted with Convert.ToInt32, so a list item's string
                    // value is parsed as a number.
                    case "COL_ID_CLK1":
                        observation.OBS_ClockPos1 = Convert.ToInt32(itemValue);
                        break;
                    case "COL_ID_CLK2":
                        observation.OBS_ClockPos2 = Convert.ToInt32(itemValue);
                        break;
                    case "COL_ID_CLASS":
                        observation.OBS_Class = itemValue.ToString();
                        break;
                    case "COL_ID_CHAR2":
                        observation.OBS_Char2 = itemValue.ToString();
                        break;
                    case "COL_ID_CHAR1":
                        observation.OBS_Char1 = itemValue.ToString();
                        break;
                    case "COL_ID_QUANT2":
                        observation.OBS_Q2_Value = itemValue.ToString();
                        break;
                    case "COL_ID_QUANT1":
                        observation.OBS_Q1_Value = itemValue.ToString();
                        break;
                    case "COL_ID_QUANT3":
                        observation.OBS_Q3_Value = itemValue.ToString();
                        break;
                    case "COL_ID_OTHER1":
                        observation.OBS_O1_Value = itemValue.ToString();
                        break;
                    case "COL_ID_OTHER2":
                        observation.OBS_O2_Value = itemValue.ToString();
                        break;
                    case "COL_ID_OTHER3":
                        observation.OBS_O3_Value = itemValue.ToString();
                        break;
                    // These decimal and string properties read the field's typed value getters,
                    // not itemValue.
                    case "#JOINTANGLE#":
                        observation.OBS_JointAngle = itemXX.GetValueDecimal;
                        break;
                    case "#BENDCLOCK#":
                        observation.OBS_BendClkH = itemXX.GetValueDecimal;
                        break;
                    case "OBS_U1_VALUE":
                        observation.OBS_U1_Value = itemXX.GetValueString;
                        break;
                    case "OBS_U2_VALUE":
                        observation.OBS_U2_Value = itemXX.GetValueString;
                        break;
                    case "OBS_U3_VALUE":
                        observation.OBS_U3_Value = itemXX.GetValueString;
                        break;
                    case "COL_ID_WATERLEVEL":
                        observation.OBS_WaterLevel = itemXX.GetValueDecimal;
                        break;
                    case "COL_ID_GRADE":
                        observation.OBS_RateValue = itemXX.GetValueDecimal;
                        break;
                    case "COL_ID_SHAPE_CHANGE":
                        observation.OBS_ShapeChange = itemValue.ToString();
                        break;
                    case "COL_ID_MATERIAL_CHANGE":
                        observation.OBS_MaterialChange = itemValue.ToString();
                        break;
                    case "COL_ID_DIM_CHANGE":
                        observation.OBS_DimChange = itemValue.ToString();
                        break;
                    case "COL_ID_REHAB_PRIO":  // ONA - Netherlands
                        observation.OBS_Priority = itemValue.ToString();
                        break;
                    // Any column not listed here is mapped onto the observation by the service.
                    default:
                        MapObservationColumnId(observation, itemXX, itemValue);
                        break;
                }
            }

            // A water level is copied from earlier observations only when the form gave none and
            // the catalog asks for it.
            if (!observation.OBS_WaterLevel.HasValue && ShouldCopyWaterLevelFromPreviousObservations(_catalog.Catalog))
            {
                CopyWaterLevelFromPreviousObservations(observation);
            }

            // Feature hooks run after all fields are set and before ScanEx finalizing and
            // validation. The final argument tells them whether the observation is new.
            JapanJSWAFeatures.ObservationEntryDialog_OnFillObservationWithFormData_JointCounter(_catalog, observation, CurrentObservationToEdit == null);
            WrcAndDmsFeatures.ObservationEntryDialog_OnFillObservationWithFormData_Wrc3(_catalog, observation, CurrentObservationToEdit == null, context);

            // Editing finalizes only while a ScanEx observation is selected; a new observation
            // finalizes only when ScanEx is ready.
            if (CurrentObservationToEdit != null && ScanExInteraction.IsObservationSelected)
            {
                ScanExInteraction.FinalizeEditSectionObservation(observation);
            }
            else if (CurrentObservationToEdit == null && ScanExInteraction.IsReady())
            {
                ScanExInteraction.FinalizeNewSectionObservation(observation);
            }

            bool isvalidationOK = false;
            if (CurrentObservationToEdit == null)
            {
                isvalidationOK = Super.Validate_NEW_SECOBS(inspection, observation);
            }
            else
            {
                isvalidationOK = Super.Validate_EDIT_SECOBS(inspection, observation);
            }

            if (!isvalidationOK)
            {
                TORLATIX.Core.ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "ObservationValidationFailed", "Observation validation result: Failed"));

                // A new observation was already added to the context at the start, so it is
                // detached here; otherwise a later SaveChanges would still write the rejected
                // observation.
                if (CurrentObservationToEdit == null)
                {
                    context.Detach(observation);
                }

                return null;
            }

            // Passes the current template section's name, which may be null, to the
            // abandoned-inspection hook.
            WrcAndDmsFeatures.ObservationEntryDialog_OnFillObservationWithFormData_Abandoned(WCProject.CurrentProject.CurrentTemplateSection?.Name, inspection, context);

            // With section length confirmation enabled and a length entered in Obs1, the section's
            // length is overwritten and a length-confirmed message is broadcast.
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_SectionLengthConfirmationForAbandonedInspections", false))
            {
                if (m_ObsControl.Length.HasValue)
                {
                    sec.OBJ_Length = m_ObsControl.Length;
                    Messaging.SpreadMessage(this, Messages.MESSAGE___OBSERVATION_LENGTH_CONFIRMED, sec);
                }
            }

            bool isJSWANodeType = false;
            if (nodeType != null)
            {
                isJSWANodeType = this.JSWACreateOrUpdateNodeType(context, observation, nodeType);
            }

            // Writes the new observation once already, before WriteChanges. This is why SaveNew
            // has to soft-delete it when WriteChanges later fails.
            SaveChangesAndCollectMessages(context);

            ValidationHelper.LaunchValidationForCurrentGridObject();
            // The plugins run only when JSWACreateOrUpdateNodeType returned true for a node-type
            // value.
            if (isJSWANodeType)
            {
                RunPluginsAfterSavingLateralFromObservation(observation);
            }

            return observation;
        }

        /// <summary>
        /// Generic forwarder, so the same service mapping serves both SECOBS and NODOBS.
        /// </summary>
        private static void MapObservationColumnId<T>(T obs, StoredField storedField, object value)
        {
            ObservationEntryDialogService.MapObservationColumnId<T>(obs, storedField, value);
        }

        private bool ShouldCopyWaterLevelFromPreviousObservations(TORLATIX.ValvaRia.Standards.Catalog catalog)
        {
            return ObservationEntryDialogService.ShouldCopyWaterLevelFromPreviousObservations(catalog);
        }

        private void CopyWaterLevelFromPreviousObservations(SECOBS obs)
        {
            ObservationEntryDialogService.CopyWaterLevelFromPreviousObservations(obs);
        }

        private void SetObservationEntry(WCUSEREntities context, string keyOrGuid, SECOBS observation)
        {
            ObservationEntryDialogService.SetObservationEntry(keyOrGuid, observation, context, ParentInspection);
        }

        private NODE CreateConnectionNode(WCUSEREntities context, string keyOrGuid)
        {
            return ObservationEntryDialogService.CreateConnectionNode(keyOrGuid, context);
        }

        private bool AutoGenerateObservation(WCUSEREntities context, SECOBS currentObservation)
        {
            return ObservationEntryDialogService.AutoGenerateObservation(_catalog, currentObservation, context);
        }

        private void RunPluginsAfterSavingLateralFromObservation(SECOBS obs)
        {
            ObservationEntryDialogService.RunPluginsAfterSavingLateralFromObservation(obs);
        }

        /// <summary>
        /// Node version of the fill. It writes the distance to OBS_Depth, maps node part, at-step
        /// and lateral type, and looks up the linked section and node primary keys. The new
        /// observation is added to the context only after ScanEx finalizing, and is detached again
        /// if validation fails. On success it updates the inspection's abandoned/completed flags
        /// and may confirm the node depth. It saves, then asks the node form to revalidate the
        /// current row.
        /// </summary>
        private NODOBS FillObservationWithFormData(WCUSEREntities context, List<StoredField> allFields, NODINSP inspection)
        {
            NODE node = inspection.NODE;
            NODOBS observation;
            if (CurrentObservationToEdit == null)
            {
                observation = WCProject.CurrentProject.ObjectCreator.NewObservation(inspection, true);
                observation.OBS_TimeCtr = m_ObsControl.MPEGPosition;
            }
            else
            {
                observation = (NODOBS)CurrentObservationToEdit;
                m_EditObs_OBJ_CD_Code1 = observation.OBS_CD_Code1;
                m_EditObs_OBJ_CD_Code2 = observation.OBS_CD_Code2;
                m_EditObs_V_OBS_OpenContDefect = observation.V_OBS_OpenContDefect;
            }

            observation.OBS_Depth = m_ObsControl.Distance;
            observation.OBS_AtJoint = false;
            observation.OBS_OpCode = m_ObsControl.TheOpCode;
            observation.OBS_Code_REF = m_ObsControl.TheOpCodePK;
            observation.OBS_Class_REF = m_ObsControl.TheCodeClass.Key;
            observation.OBS_CodeTypeFlags = m_ObsControl.CurrentOpCode.TypeFlags;
            observation.OBS_Observation = m_ObsControl.TheOpText;
            observation.OBS_CD_Code1 = null;
            observation.OBS_CD_Code2 = null;
            observation.V_OBS_OpenContDefect = false;
            observation.OBS_Memo = null;
            observation.OBS_ClockPos1 = null;
            observation.OBS_ClockPos2 = null;
            observation.OBS_Char1 = null;
            observation.OBS_Char2 = null;
            observation.OBS_Q1_Value = null;
            observation.OBS_Q2_Value = null;
            observation.OBS_Q3_Value = null;
            observation.OBS_O1_Value = null;
            observation.OBS_O2_Value = null;
            observation.OBS_O3_Value = null;
            observation.OBS_JointAngle = null;
            observation.OBS_BendClkH = null;
            observation.OBS_U1_Value = null;
            observation.OBS_U2_Value = null;
            observation.OBS_U3_Value = null;
            observation.OBS_AtStep = null;
            observation.OBS_PartType = null;
            observation.OBS_WaterLevel = null;
            observation.OBS_RateValue = null;
            observation.OBS_ShapeChange = null;
            observation.OBS_MaterialChange = null;
            observation.OBS_DimChange = null;

            string resultStr;

            foreach (StoredField itemXX in allFields)
            {
                object catalogParam = itemXX.CatalogParam;

                object itemValue = itemXX.GetValue();
                if (itemValue is ObsParamListItem osplix)
                {
                    itemValue = osplix.Internal != null ? osplix.Internal : osplix.Key;
                }

                if (itemValue != null)
                {
                    switch (itemXX.CatalogColumnID)
                    {
                        // For nodes, both node part column ids are written to OBS_PartType.
                        case "COL_ID_NP":
                        case "COL_ID_NODE_PART":
                            observation.OBS_PartType = itemValue.ToString();
                            break;
                        case "COL_ID_AT_STEP":
                            observation.OBS_AtStep = Convert.ToBoolean(itemValue);
                            break;
                        case "COL_ID_AJ":
                            observation.OBS_AtJoint = Convert.ToBoolean(itemValue);
                            break;
                        case "COL_ID_REMARKS":
                        case "COL_ID_MEMO":
                            observation.OBS_Memo = itemValue.ToString();
                            break;
                        case "COL_ID_CD":
                            var osp = itemXX.GetValue() as ObsParamListItem;
                            if (osp != null)
                            {
                                if (osp.Internal != null)
                                {
                                    if (CurrentObservationToEdit != null)
                                    {
                                        observation.OBS_CD_Code1 = m_EditObs_OBJ_CD_Code1;
                                        observation.OBS_CD_Code2 = m_EditObs_OBJ_CD_Code2;
                                        observation.V_OBS_OpenContDefect = m_EditObs_V_OBS_OpenContDefect;
                                    }
                                    SetCD(osp.Key, osp.Internal, out resultStr);
                                    observation.OBS_CD_Code1 = resultStr;
                                    observation.OBS_CD_Code2 = osp.Internal;
                                }
                            }
                            else
                            {
                                observation.OBS_CD_Code1 = itemValue.ToString();
                                observation.OBS_CD_Code2 = itemValue.ToString();
                            }

                            if (CurrentObservationToEdit == null)
                            {
                                if (observation.OBS_CD_Code2 == "1")
                                {
                                    observation.V_OBS_OpenContDefect = true;
                                }
                                else if (observation.OBS_CD_Code2 == "9")
                                {
                                    var lastO = inspection.NODOBS.Find((otherObs) => !otherObs.OBS_Deleted.HasValue && !string.IsNullOrWhiteSpace(otherObs.OBS_CD_Code1) && (otherObs.OBS_CD_Code1.Length > 1) && otherObs.OBS_CD_Code1.Substring(1).Equals(m_ObsControl.StartContDefectNumber) && ((otherObs.OBS_CD_Code2 == null) || (otherObs.OBS_CD_Code2 == "1")));
                                    if (lastO != null)
                                    {
                                        lastO.V_OBS_OpenContDefect = false;
                                    }
                                }
                            }
                            else
                            {
                                if ((observation.OBS_CD_Code2 == "1") && (observation.V_OBS_OpenContDefect == false) && (!string.IsNullOrWhiteSpace(observation.OBS_CD_Code1)) && (observation.OBS_CD_Code1.Length > 1))
                                {
                                    string obsCDNumber = observation.OBS_CD_Code1.Substring(1);
                                    var itemFirstX = inspection.NODOBS.Find((otherObs) => !otherObs.OBS_Deleted.HasValue && !string.IsNullOrWhiteSpace(otherObs.OBS_CD_Code1) && (otherObs.OBS_CD_Code1.Length > 1) && otherObs.OBS_CD_Code1.Substring(1).Equals(obsCDNumber) && ((otherObs.OBS_CD_Code2 != null) && (otherObs.OBS_CD_Code2 == "9")));
                                    if (itemFirstX == null)
                                    {
                                        observation.V_OBS_OpenContDefect = true;
                                    }
                                }
                            }
                            break;
                        case "COL_ID_CLK1":
                            observation.OBS_ClockPos1 = Convert.ToInt32(itemValue);
                            break;
                        case "COL_ID_CLK2":
                            observation.OBS_ClockPos2 = Convert.ToInt32(itemValue);
                            break;
                        case "COL_ID_CHAR1":
                            observation.OBS_Char1 = itemValue.ToString();
                            break;
                        case "COL_ID_CHAR2":
                            observation.OBS_Char2 = itemValue.ToString();
                            break;
                        case "COL_ID_QUANT1":
                            observation.OBS_Q1_Value = itemValue.ToString();
                            break;
                        case "COL_ID_QUANT2":
                            observation.OBS_Q2_Value = itemValue.ToString();
                            break;
                        case "COL_ID_QUANT3":
                            observation.OBS_Q3_Value = itemValue.ToString();
                            break;
                        case "COL_ID_OTHER1":
                            observation.OBS_O1_Value = itemValue.ToString();
                            // Other1 also looks up the section primary key matching its text,
                            // which may be null.
                            observation.V_OBS_PLR_PK = FindSectionPKFromKey(context, observation.OBS_O1_Value);
                            break;
                        case "COL_ID_OTHER2":
                            observation.OBS_O2_Value = itemValue.ToString();
                            // Other2 also looks up the connected node's primary key matching its
                            // text.
                            observation.V_OBS_ConnectedNode_PK = FindNodePKFromKey(context, observation.OBS_O2_Value);
                            break;
                        case "COL_ID_OTHER3":
                            observation.OBS_O3_Value = itemValue.ToString();
                            break;
                        case "#JOINTANGLE#":
                            observation.OBS_JointAngle = itemXX.GetValueDecimal;
                            break;
                        case "#BENDCLOCK#":
                            observation.OBS_BendClkH = itemXX.GetValueDecimal;
                            break;
                        case "#LATERALTYPE#":
                            // Cast from the raw value; the stored value must be an int or null for
                            // this cast to succeed.
                            observation.V_OBS_LateralType = (int?)itemXX.GetValue();
                            break;
                        case "OBS_U1_VALUE":
                            observation.OBS_U1_Value = itemXX.GetValueString;
                            break;
                        case "OBS_U2_VALUE":
                            observation.OBS_U2_Value = itemXX.GetValueString;
                            break;
                        case "OBS_U3_VALUE":
                            observation.OBS_U3_Value = itemXX.GetValueString;
                            break;
                        case "COL_ID_WATERLEVEL":
                            observation.OBS_WaterLevel = itemXX.GetValueDecimal;
                            break;
                        case "COL_ID_GRADE":
                            observation.OBS_RateValue = itemXX.GetValueDecimal;
                            break;
                        case "COL_ID_SHAPE_CHANGE":
                            observation.OBS_ShapeChange = itemValue.ToString();
                            break;
                        case "COL_ID_MATERIAL_CHANGE":
                            observation.OBS_MaterialChange = itemValue.ToString();
                            break;
                        case "COL_ID_DIM_CHANGE":
                            observation.OBS_DimChange = itemValue.ToString();
                            break;
                        case "COL_ID_REHAB_PRIO":  // ONA - Netherlands
                            observation.OBS_Priority = itemValue.ToString();
                            break;
                        default:
                            MapObservationColumnId(observation, itemXX, itemValue);
                            break;
                    }
                }
            }

            // Same ScanEx conditions as the section fill, with one finalize call for both new and
            // edited node observations.
            if ((CurrentObservationToEdit != null && ScanExInteraction.IsObservationSelected) || (CurrentObservationToEdit == null && ScanExInteraction.IsReady()))
            {
                ScanExInteraction.FinalizeNodeObservation(observation);
            }

            if (CurrentObservationToEdit == null)
            {
                context.NODOBS.AddObject(observation);
            }

            bool isvalidationOK = false;
            if (CurrentObservationToEdit == null)
            {
                isvalidationOK = Super.Validate_NEW_NODOBS(_catalog, inspection, observation);
            }
            else
            {
                isvalidationOK = Super.Validate_EDIT_NODOBS(_catalog, inspection, observation);
            }

            if (!isvalidationOK)
            {
                if (CurrentObservationToEdit == null)
                {
                    context.Detach(observation);
                }

                observation = null;
            }
            else
            {
                // The inspection counts as abandoned if any undeleted observation has the Abandon
                // bit in its type flags, and as completed otherwise. Example: a single abandoning
                // observation gives Abandoned true and Completed false.
                var lastX = inspection.NODOBS.Find(item => !item.OBS_Deleted.HasValue && CoreLib.BitMaskTest(CoreLib.DataField(item.OBS_CodeTypeFlags), (long)CodeTypeFlag.Abandon));
                inspection.V_INS_Abandoned = lastX != null;
                inspection.V_INS_Completed = false;
                if (!inspection.V_INS_Abandoned)
                {
                    inspection.V_INS_Completed = true;
                }

                if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_SectionLengthConfirmationForAbandonedInspections", false))
                {
                    if (m_ObsControl.Length.HasValue)
                    {
                        // The node's depth to invert is overwritten unless the
                        // protect-imported-geometry setting is on and the node counts as a
                        // protected imported node.
                        if (!(UISettings.Current?.GeneralSettings_ProtectImportedNodeGeometry ?? false) ||
                            !TORLATIX.ValvaRia.Data.Helpers.ImportedNodeProtection.IsProtectedImportedNode(node, ImportedGeometryMetadataStore.HasBaseline(context, node.OBJ_PK)))
                        {
                            node.OBJ_DepthToInvert = m_ObsControl.Length;
                            Messaging.SpreadMessage(this, Messages.MESSAGE___OBSERVATION_LENGTH_CONFIRMED, node);
                        }
                    }
                }

                SaveChangesAndCollectMessages(context);

                //this fixed the issue when editing an observation did not revalidate
                if (FormBase.ActiveForm is NodeForm nodeForm && nodeForm.CurrentGridRow.Band.Columns.Exists("Validation"))
                {
                    // Runs only when the active form is a NodeForm whose grid band has a
                    // Validation column; the current node row is revalidated and its results shown
                    // in that cell.
                    ValidationHelper.MarkToRevalidate(nodeForm.CurrentNodeRow);
                    ValidationHelper.ShowValidationResults(nodeForm.CurrentNodeRow, nodeForm.CurrentGridRow.Cells["Validation"]);
                }
            }
            return observation;
        }

        /// <summary>
        /// Returns the section primary key for a key string, or null; used for Other1 on node
        /// observations.
        /// </summary>
        private Guid? FindSectionPKFromKey(WCUSEREntities context, string key)
        {
            return ObservationEntryDialogService.FindSectionPKFromKey(context, key);
        }

        private Guid? FindNodePKFromKey(WCUSEREntities context, string key)
        {
            return ObservationEntryDialogService.FindNodePKFromKey(context, key);
        }

        private List<NODE> UpdateNodeSortOrder(WCUSEREntities context)
        {
            return ObservationEntryDialogService.UpdateNodeSortOrder(context);
        }


        /// <summary>
        /// Only the observation, context and US culture reach the service; the listItem argument is
        /// not used.
        /// </summary>
        private bool JSWACreateOrUpdateNodeType(WCUSEREntities context, SECOBS obs, ImageSelectionListItem listItem)
        {
            return ObservationEntryDialogService.JSWACreateOrUpdateNodeType(obs, context, Super.USCulture);
        }

        /// <summary>
        /// Brings the form to the front and selects the search text box, if the search panel
        /// exists.
        /// </summary>
        public void ActivateSearch()
        {
            this.Activate();

            if (m_SearchControl != null)
            {
                m_SearchControl.SelectTxtOpCode();
            }
        }

        /// <summary>
        /// Sets the title of the dock pane hosting the given control and stops at the first match;
        /// nothing changes when no pane hosts it.
        /// </summary>
        public void SetDockWindowTitle(Control control, string title)
        {
            foreach (DockableControlPane item in this.dockManager.ControlPanes)
            {
                if (item.Control.Equals(control))
                {
                    item.Text = title;
                    return;
                }
            }
        }

        /// <summary>
        /// Goes through the OK button. PerformClick raises Click only when the button can be
        /// selected, so a disabled OK leaves this with no effect.
        /// </summary>
        private void contextMenuEdit_Save_Click(object sender, EventArgs e)
        {
            this.buttonOK1.PerformClick();
        }

        /// <summary>
        /// Same outcome as the Cancel button: Cancelled result, then Finish.
        /// </summary>
        private void contextMenuEdit_Cancel_Click(object sender, EventArgs e)
        {
            Result = ObservationDialogResult.Cancelled;
            Finish();
        }

        /// <summary>
        /// Shows again any dock panes the user has closed.
        /// </summary>
        private void buttonShowHiddenWindows_Click(object sender, EventArgs e)
        {
            Super.DockmanagerShowHiddenWindows(this.dockManager);
        }

        /// <summary>
        /// Reads five values from the COMM instance and writes four of them into matching fields of
        /// the open code, matched by database column id: fifth to Q1, second to Q2, third to Q3,
        /// fourth to O1. Fields with other ids are left unchanged.
        /// </summary>
        private void cmdISTGetValues_Click(object sender, System.EventArgs e)
        {
            double dd1 = 0;
            double dd2 = 0;
            double dd3 = 0;
            double dd4 = 0;
            double dd5 = 0;

            Super.ValvaRiaCOMMInstance.ISTGetValues(ref dd1, ref dd2, ref dd3, ref dd4, ref dd5);

            foreach (StoredField itemXX in this.m_ObsControl.GetStoredFields())
            {
                switch (itemXX.DatabaseColumnID)
                {
                    case "OBS_Q1_Value":
                        itemXX.SetValue(dd5, "TXT");
                        break;
                    case "OBS_Q2_Value":
                        itemXX.SetValue(dd2, "TXT");
                        break;
                    case "OBS_O1_Value":
                        itemXX.SetValue(dd4, "TXT");
                        break;
                    case "OBS_Q3_Value":
                        itemXX.SetValue(dd3, "TXT");
                        break;
                }
            }
        }

        /// <summary>
        /// This Resize handler is attached inside InitializeComponent and can fire before
        /// InitializeObs assigns m_ObsControl, or after Reset_ObsControl clears it, hence the null
        /// check.
        /// </summary>
        private void panelObsGrids_Resize(object sender, System.EventArgs e)
        {
            if (m_ObsControl != null)
            {
                m_ObsControl.RepositionObsGrids();
            }
        }

        /// <summary>
        /// Lays out the form with the dock manager. A left area holds the search and video panes, a
        /// fill area holds the observation and function panes, and two floating areas start empty.
        /// It also sets KeyPreview, the Cancel button as CancelButton, and the 900x700 minimum size
        /// that FixSizeIfBroken compares against.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObservationEntryDialog));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("cb3da17d-1770-4bf4-a725-0e0b4bc94471"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("f47709e8-547f-453e-bca7-07157043be77"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("cb3da17d-1770-4bf4-a725-0e0b4bc94471"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("df81a9a2-ffec-4731-9494-ca812a3cbf24"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("cb3da17d-1770-4bf4-a725-0e0b4bc94471"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("0445fdd9-2ae0-4812-a1be-26d824d902b3"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("951ee277-89e5-4029-9bc3-a92b2d56ffb4"), new System.Guid("6fd734eb-1207-458e-a013-2378b0e64901"), -1, new System.Guid("0445fdd9-2ae0-4812-a1be-26d824d902b3"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ee7baf1f-8344-4f75-95e3-70d5f3e4b1e3"), new System.Guid("5b80ddc0-19e3-4d81-b536-d1934c71fcec"), -1, new System.Guid("0445fdd9-2ae0-4812-a1be-26d824d902b3"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6fd734eb-1207-458e-a013-2378b0e64901"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("5b80ddc0-19e3-4d81-b536-d1934c71fcec"));
            this.panelSearchObservation = new System.Windows.Forms.Panel();
            this.panelForVideo = new System.Windows.Forms.Panel();
            this.panelObservation = new System.Windows.Forms.Panel();
            this.contextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuEdit_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuEdit_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.obsWrapperTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.obsTopRowTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblOpCode = new System.Windows.Forms.Label();
            this.lblOpCodeText = new System.Windows.Forms.Label();
            this.ObservationTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.panelParameter = new System.Windows.Forms.Panel();
            this.panelObsGrids = new System.Windows.Forms.Panel();
            this.dataGridExt3 = new System.Windows.Forms.DataGridView();
            this.dataGridExt2 = new System.Windows.Forms.DataGridView();
            this.dataGridExt1 = new System.Windows.Forms.DataGridView();
            this.dataGridBaseCode = new System.Windows.Forms.DataGridView();
            this.dataGridCodeClass = new System.Windows.Forms.DataGridView();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.cmdISTGetValues = new System.Windows.Forms.Button();
            this.buttonShowHiddenWindows = new TORLATIX.Core.UI.ButtonSaveLayout();
            this.buttonOSDResetDist = new System.Windows.Forms.Button();
            this.buttonSaveLayout = new TORLATIX.Core.UI.ButtonSaveLayout();
            this.cmdDisplayObsTextOnOSD = new TORLATIX.Core.UI.ButtonTextToOSD();
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonSaveAndAdd = new System.Windows.Forms.Button();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._ObservationEntryDialogUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.toolTipGrids = new System.Windows.Forms.ToolTip(this.components);
            this.panelObservation.SuspendLayout();
            this.contextMenuEdit.SuspendLayout();
            this.obsWrapperTableLayout.SuspendLayout();
            this.obsTopRowTableLayout.SuspendLayout();
            this.ObservationTableLayout.SuspendLayout();
            this.panelObsGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBaseCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCodeClass)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.windowDockingArea4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSearchObservation
            // 
            this.panelSearchObservation.Location = new System.Drawing.Point(0, 18);
            this.panelSearchObservation.Name = "panelSearchObservation";
            this.panelSearchObservation.Size = new System.Drawing.Size(351, 225);
            this.panelSearchObservation.TabIndex = 5;
            // 
            // panelForVideo
            // 
            this.panelForVideo.Location = new System.Drawing.Point(0, 18);
            this.panelForVideo.Name = "panelForVideo";
            this.panelForVideo.Size = new System.Drawing.Size(351, 130);
            this.panelForVideo.TabIndex = 7;
            // 
            // panelObservation
            // 
            this.panelObservation.ContextMenuStrip = this.contextMenuEdit;
            this.panelObservation.Controls.Add(this.obsWrapperTableLayout);
            this.panelObservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelObservation.Location = new System.Drawing.Point(0, 18);
            this.panelObservation.Margin = new System.Windows.Forms.Padding(0);
            this.panelObservation.Name = "panelObservation";
            this.panelObservation.Size = new System.Drawing.Size(511, 332);
            this.panelObservation.TabIndex = 6;
            // 
            // contextMenuEdit
            // 
            this.contextMenuEdit.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.contextMenuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuEdit_Save,
            this.contextMenuEdit_Cancel});
            this.contextMenuEdit.Name = "contextMenuEdit";
            this.contextMenuEdit.Size = new System.Drawing.Size(135, 96);
            // 
            // contextMenuEdit_Save
            // 
            this.contextMenuEdit_Save.Image = Properties.Resources.Save_32x32;
            this.contextMenuEdit_Save.Name = "contextMenuEdit_Save";
            this.contextMenuEdit_Save.Size = new System.Drawing.Size(134, 46);
            this.contextMenuEdit_Save.Text = "Save";
            // 
            // contextMenuEdit_Cancel
            // 
            this.contextMenuEdit_Cancel.Image = Properties.Resources.icon_2_abbrechen;
            this.contextMenuEdit_Cancel.Name = "contextMenuEdit_Cancel";
            this.contextMenuEdit_Cancel.Size = new System.Drawing.Size(134, 46);
            this.contextMenuEdit_Cancel.Text = "Cancel";
            // 
            // obsWrapperTableLayout
            // 
            this.obsWrapperTableLayout.ColumnCount = 1;
            this.obsWrapperTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.obsWrapperTableLayout.Controls.Add(this.obsTopRowTableLayout, 0, 0);
            this.obsWrapperTableLayout.Controls.Add(this.ObservationTableLayout, 0, 1);
            this.obsWrapperTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obsWrapperTableLayout.Location = new System.Drawing.Point(0, 0);
            this.obsWrapperTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.obsWrapperTableLayout.Name = "obsWrapperTableLayout";
            this.obsWrapperTableLayout.Padding = new System.Windows.Forms.Padding(5);
            this.obsWrapperTableLayout.RowCount = 2;
            this.obsWrapperTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.obsWrapperTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.obsWrapperTableLayout.Size = new System.Drawing.Size(511, 332);
            this.obsWrapperTableLayout.TabIndex = 3;
            // 
            // obsTopRowTableLayout
            // 
            this.obsTopRowTableLayout.AutoSize = true;
            this.obsTopRowTableLayout.ColumnCount = 2;
            this.obsTopRowTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.obsTopRowTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.obsTopRowTableLayout.Controls.Add(this.lblOpCode, 0, 0);
            this.obsTopRowTableLayout.Controls.Add(this.lblOpCodeText, 1, 0);
            this.obsTopRowTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obsTopRowTableLayout.Location = new System.Drawing.Point(5, 5);
            this.obsTopRowTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.obsTopRowTableLayout.Name = "obsTopRowTableLayout";
            this.obsTopRowTableLayout.RowCount = 1;
            this.obsTopRowTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.obsTopRowTableLayout.Size = new System.Drawing.Size(501, 23);
            this.obsTopRowTableLayout.TabIndex = 0;
            // 
            // lblOpCode
            // 
            this.lblOpCode.BackColor = System.Drawing.SystemColors.Control;
            this.lblOpCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpCode.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblOpCode.Location = new System.Drawing.Point(0, 0);
            this.lblOpCode.Margin = new System.Windows.Forms.Padding(0);
            this.lblOpCode.Name = "lblOpCode";
            this.lblOpCode.Size = new System.Drawing.Size(90, 23);
            this.lblOpCode.TabIndex = 0;
            // 
            // lblOpCodeText
            // 
            this.lblOpCodeText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOpCodeText.AutoSize = true;
            this.lblOpCodeText.BackColor = System.Drawing.SystemColors.Control;
            this.lblOpCodeText.Location = new System.Drawing.Point(95, 0);
            this.lblOpCodeText.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblOpCodeText.Name = "lblOpCodeText";
            this.lblOpCodeText.Size = new System.Drawing.Size(406, 23);
            this.lblOpCodeText.TabIndex = 2;
            this.lblOpCodeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ObservationTableLayout
            // 
            this.ObservationTableLayout.CausesValidation = false;
            this.ObservationTableLayout.ColumnCount = 2;
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 236F));
            this.ObservationTableLayout.Controls.Add(this.panelParameter, 1, 0);
            this.ObservationTableLayout.Controls.Add(this.panelObsGrids, 0, 0);
            this.ObservationTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObservationTableLayout.Location = new System.Drawing.Point(5, 28);
            this.ObservationTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ObservationTableLayout.Name = "ObservationTableLayout";
            this.ObservationTableLayout.RowCount = 1;
            this.ObservationTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ObservationTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.ObservationTableLayout.Size = new System.Drawing.Size(501, 299);
            this.ObservationTableLayout.TabIndex = 0;
            // 
            // panelParameter
            // 
            this.panelParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelParameter.AutoScroll = true;
            this.panelParameter.Location = new System.Drawing.Point(265, 0);
            this.panelParameter.Margin = new System.Windows.Forms.Padding(0);
            this.panelParameter.Name = "panelParameter";
            this.panelParameter.Size = new System.Drawing.Size(236, 299);
            this.panelParameter.TabIndex = 6;
            // 
            // panelObsGrids
            // 
            this.panelObsGrids.Controls.Add(this.dataGridExt3);
            this.panelObsGrids.Controls.Add(this.dataGridExt2);
            this.panelObsGrids.Controls.Add(this.dataGridExt1);
            this.panelObsGrids.Controls.Add(this.dataGridBaseCode);
            this.panelObsGrids.Controls.Add(this.dataGridCodeClass);
            this.panelObsGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelObsGrids.Location = new System.Drawing.Point(3, 3);
            this.panelObsGrids.Name = "panelObsGrids";
            this.panelObsGrids.Size = new System.Drawing.Size(259, 293);
            this.panelObsGrids.TabIndex = 7;
            this.panelObsGrids.Resize += new System.EventHandler(this.panelObsGrids_Resize);
            // 
            // dataGridExt3
            // 
            this.dataGridExt3.AllowUserToAddRows = false;
            this.dataGridExt3.AllowUserToDeleteRows = false;
            this.dataGridExt3.AllowUserToOrderColumns = true;
            this.dataGridExt3.AllowUserToResizeRows = false;
            this.dataGridExt3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridExt3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridExt3.Location = new System.Drawing.Point(160, 0);
            this.dataGridExt3.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridExt3.MultiSelect = false;
            this.dataGridExt3.Name = "dataGridExt3";
            this.dataGridExt3.ReadOnly = true;
            this.dataGridExt3.RowHeadersWidth = 102;
            this.dataGridExt3.RowTemplate.Height = 24;
            this.dataGridExt3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridExt3.Size = new System.Drawing.Size(96, 293);
            this.dataGridExt3.TabIndex = 6;
            // 
            // dataGridExt2
            // 
            this.dataGridExt2.AllowUserToAddRows = false;
            this.dataGridExt2.AllowUserToDeleteRows = false;
            this.dataGridExt2.AllowUserToOrderColumns = true;
            this.dataGridExt2.AllowUserToResizeRows = false;
            this.dataGridExt2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridExt2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridExt2.Location = new System.Drawing.Point(120, 0);
            this.dataGridExt2.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridExt2.MultiSelect = false;
            this.dataGridExt2.Name = "dataGridExt2";
            this.dataGridExt2.ReadOnly = true;
            this.dataGridExt2.RowHeadersWidth = 102;
            this.dataGridExt2.RowTemplate.Height = 24;
            this.dataGridExt2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridExt2.Size = new System.Drawing.Size(136, 293);
            this.dataGridExt2.TabIndex = 5;
            // 
            // dataGridExt1
            // 
            this.dataGridExt1.AllowUserToAddRows = false;
            this.dataGridExt1.AllowUserToDeleteRows = false;
            this.dataGridExt1.AllowUserToOrderColumns = true;
            this.dataGridExt1.AllowUserToResizeRows = false;
            this.dataGridExt1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridExt1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridExt1.Location = new System.Drawing.Point(80, 0);
            this.dataGridExt1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridExt1.MultiSelect = false;
            this.dataGridExt1.Name = "dataGridExt1";
            this.dataGridExt1.ReadOnly = true;
            this.dataGridExt1.RowHeadersWidth = 102;
            this.dataGridExt1.RowTemplate.Height = 24;
            this.dataGridExt1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridExt1.Size = new System.Drawing.Size(176, 293);
            this.dataGridExt1.TabIndex = 4;
            // 
            // dataGridBaseCode
            // 
            this.dataGridBaseCode.AllowUserToAddRows = false;
            this.dataGridBaseCode.AllowUserToDeleteRows = false;
            this.dataGridBaseCode.AllowUserToOrderColumns = true;
            this.dataGridBaseCode.AllowUserToResizeRows = false;
            this.dataGridBaseCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridBaseCode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridBaseCode.Location = new System.Drawing.Point(40, 0);
            this.dataGridBaseCode.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridBaseCode.MultiSelect = false;
            this.dataGridBaseCode.Name = "dataGridBaseCode";
            this.dataGridBaseCode.ReadOnly = true;
            this.dataGridBaseCode.RowHeadersWidth = 102;
            this.dataGridBaseCode.RowTemplate.Height = 24;
            this.dataGridBaseCode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridBaseCode.Size = new System.Drawing.Size(216, 293);
            this.dataGridBaseCode.TabIndex = 3;
            // 
            // dataGridCodeClass
            // 
            this.dataGridCodeClass.AllowUserToAddRows = false;
            this.dataGridCodeClass.AllowUserToDeleteRows = false;
            this.dataGridCodeClass.AllowUserToOrderColumns = true;
            this.dataGridCodeClass.AllowUserToResizeRows = false;
            this.dataGridCodeClass.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridCodeClass.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCodeClass.Location = new System.Drawing.Point(0, 0);
            this.dataGridCodeClass.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridCodeClass.MultiSelect = false;
            this.dataGridCodeClass.Name = "dataGridCodeClass";
            this.dataGridCodeClass.ReadOnly = true;
            this.dataGridCodeClass.RowHeadersWidth = 102;
            this.dataGridCodeClass.RowTemplate.Height = 24;
            this.dataGridCodeClass.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridCodeClass.Size = new System.Drawing.Size(256, 293);
            this.dataGridCodeClass.TabIndex = 2;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.cmdISTGetValues);
            this.panelButtons.Controls.Add(this.buttonShowHiddenWindows);
            this.panelButtons.Controls.Add(this.buttonOSDResetDist);
            this.panelButtons.Controls.Add(this.buttonSaveLayout);
            this.panelButtons.Controls.Add(this.cmdDisplayObsTextOnOSD);
            this.panelButtons.Controls.Add(this.buttonCancel1);
            this.panelButtons.Controls.Add(this.buttonSaveAndAdd);
            this.panelButtons.Controls.Add(this.buttonOK1);
            this.panelButtons.Location = new System.Drawing.Point(0, 18);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(511, 23);
            this.panelButtons.TabIndex = 7;
            // 
            // cmdISTGetValues
            // 
            this.cmdISTGetValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdISTGetValues.Location = new System.Drawing.Point(89, 6);
            this.cmdISTGetValues.Margin = new System.Windows.Forms.Padding(2);
            this.cmdISTGetValues.Name = "cmdISTGetValues";
            this.cmdISTGetValues.Size = new System.Drawing.Size(66, 40);
            this.cmdISTGetValues.TabIndex = 10;
            this.cmdISTGetValues.Text = "IST";
            this.cmdISTGetValues.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdISTGetValues.UseVisualStyleBackColor = true;
            this.cmdISTGetValues.Click += new System.EventHandler(this.cmdISTGetValues_Click);
            // 
            // buttonShowHiddenWindows
            // 
            this.buttonShowHiddenWindows.Image = ((System.Drawing.Image)(resources.GetObject("buttonShowHiddenWindows.Image")));
            this.buttonShowHiddenWindows.Location = new System.Drawing.Point(76, 6);
            this.buttonShowHiddenWindows.Name = "buttonShowHiddenWindows";
            this.buttonShowHiddenWindows.Size = new System.Drawing.Size(66, 40);
            this.buttonShowHiddenWindows.TabIndex = 9;
            this.buttonShowHiddenWindows.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonShowHiddenWindows.UseVisualStyleBackColor = true;
            this.buttonShowHiddenWindows.Click += new System.EventHandler(this.buttonShowHiddenWindows_Click);
            // 
            // buttonOSDResetDist
            // 
            this.buttonOSDResetDist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOSDResetDist.Image = ((System.Drawing.Image)(resources.GetObject("buttonOSDResetDist.Image")));
            this.buttonOSDResetDist.Location = new System.Drawing.Point(159, 6);
            this.buttonOSDResetDist.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOSDResetDist.Name = "buttonOSDResetDist";
            this.buttonOSDResetDist.Size = new System.Drawing.Size(66, 40);
            this.buttonOSDResetDist.TabIndex = 7;
            this.buttonOSDResetDist.UseVisualStyleBackColor = true;
            this.buttonOSDResetDist.Click += new System.EventHandler(this.buttonOSDResetDist_Click);
            // 
            // buttonSaveLayout
            // 
            this.buttonSaveLayout.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveLayout.Image")));
            this.buttonSaveLayout.Location = new System.Drawing.Point(6, 6);
            this.buttonSaveLayout.Name = "buttonSaveLayout";
            this.buttonSaveLayout.Size = new System.Drawing.Size(66, 40);
            this.buttonSaveLayout.TabIndex = 6;
            this.buttonSaveLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSaveLayout.UseVisualStyleBackColor = true;
            // 
            // cmdDisplayObsTextOnOSD
            // 
            this.cmdDisplayObsTextOnOSD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDisplayObsTextOnOSD.Image = ((System.Drawing.Image)(resources.GetObject("cmdDisplayObsTextOnOSD.Image")));
            this.cmdDisplayObsTextOnOSD.Location = new System.Drawing.Point(229, 6);
            this.cmdDisplayObsTextOnOSD.Margin = new System.Windows.Forms.Padding(2);
            this.cmdDisplayObsTextOnOSD.Name = "cmdDisplayObsTextOnOSD";
            this.cmdDisplayObsTextOnOSD.Size = new System.Drawing.Size(66, 40);
            this.cmdDisplayObsTextOnOSD.TabIndex = 5;
            this.cmdDisplayObsTextOnOSD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDisplayObsTextOnOSD.UseVisualStyleBackColor = true;
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(439, 6);
            this.buttonCancel1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(66, 40);
            this.buttonCancel1.TabIndex = 4;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // buttonSaveAndAdd
            // 
            this.buttonSaveAndAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveAndAdd.Enabled = false;
            this.buttonSaveAndAdd.Location = new System.Drawing.Point(299, 6);
            this.buttonSaveAndAdd.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSaveAndAdd.Name = "buttonSaveAndAdd";
            this.buttonSaveAndAdd.Size = new System.Drawing.Size(66, 40);
            this.buttonSaveAndAdd.TabIndex = 3;
            this.buttonSaveAndAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSaveAndAdd.UseVisualStyleBackColor = true;
            this.buttonSaveAndAdd.Click += new System.EventHandler(this.buttonSaveAndAdd_Click);
            // 
            // buttonOK1
            // 
            this.buttonOK1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(369, 6);
            this.buttonOK1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(66, 40);
            this.buttonOK1.TabIndex = 3;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            dockAreaPane1.DockedBefore = new System.Guid("0445fdd9-2ae0-4812-a1be-26d824d902b3");
            dockableControlPane1.Control = this.panelSearchObservation;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(72, 44, 160, 84);
            dockableControlPane1.Size = new System.Drawing.Size(100, 123);
            dockableControlPane1.Text = "panelSearchObservation";
            dockableControlPane2.Control = this.panelForVideo;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(416, 44, 160, 84);
            dockableControlPane2.Size = new System.Drawing.Size(100, 75);
            dockableControlPane2.Text = "panelForVideo";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2});
            dockAreaPane1.SelectedTabIndex = 1;
            dockAreaPane1.Size = new System.Drawing.Size(351, 396);
            dockAreaPane2.DockedBefore = new System.Guid("6fd734eb-1207-458e-a013-2378b0e64901");
            dockableControlPane3.Control = this.panelObservation;
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(508, 40, 160, 84);
            dockableControlPane3.Size = new System.Drawing.Size(100, 179);
            dockableControlPane3.Text = "panelObservation";
            dockableControlPane4.Control = this.panelButtons;
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(364, 176, 160, 48);
            dockableControlPane4.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Size = new System.Drawing.Size(100, 21);
            dockableControlPane4.Text = "panelButtons";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3,
            dockableControlPane4});
            dockAreaPane2.SelectedTabIndex = 1;
            dockAreaPane2.Size = new System.Drawing.Size(511, 396);
            dockAreaPane2.UnfilledSize = new System.Drawing.Size(712, 100);
            dockAreaPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane3.DockedBefore = new System.Guid("5b80ddc0-19e3-4d81-b536-d1934c71fcec");
            dockAreaPane3.FloatingLocation = new System.Drawing.Point(2209, 372);
            dockAreaPane3.Size = new System.Drawing.Size(712, 376);
            dockAreaPane3.UnfilledSize = new System.Drawing.Size(712, 376);
            dockAreaPane4.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(2360, 59);
            dockAreaPane4.Size = new System.Drawing.Size(712, 452);
            dockAreaPane4.UnfilledSize = new System.Drawing.Size(712, 100);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4});
            this.dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2008;
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2008;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaLeft
            // 
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Name = "_ObservationEntryDialogUnpinnedTabAreaLeft";
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 396);
            this._ObservationEntryDialogUnpinnedTabAreaLeft.TabIndex = 0;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaRight
            // 
            this._ObservationEntryDialogUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._ObservationEntryDialogUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaRight.Location = new System.Drawing.Point(867, 0);
            this._ObservationEntryDialogUnpinnedTabAreaRight.Name = "_ObservationEntryDialogUnpinnedTabAreaRight";
            this._ObservationEntryDialogUnpinnedTabAreaRight.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 396);
            this._ObservationEntryDialogUnpinnedTabAreaRight.TabIndex = 1;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaTop
            // 
            this._ObservationEntryDialogUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._ObservationEntryDialogUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._ObservationEntryDialogUnpinnedTabAreaTop.Name = "_ObservationEntryDialogUnpinnedTabAreaTop";
            this._ObservationEntryDialogUnpinnedTabAreaTop.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaTop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogUnpinnedTabAreaTop.Size = new System.Drawing.Size(867, 0);
            this._ObservationEntryDialogUnpinnedTabAreaTop.TabIndex = 2;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaBottom
            // 
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 396);
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Name = "_ObservationEntryDialogUnpinnedTabAreaBottom";
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaBottom.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Size = new System.Drawing.Size(867, 0);
            this._ObservationEntryDialogUnpinnedTabAreaBottom.TabIndex = 3;
            // 
            // _ObservationEntryDialogAutoHideControl
            // 
            this._ObservationEntryDialogAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._ObservationEntryDialogAutoHideControl.Name = "_ObservationEntryDialogAutoHideControl";
            this._ObservationEntryDialogAutoHideControl.Owner = this.dockManager;
            this._ObservationEntryDialogAutoHideControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._ObservationEntryDialogAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._ObservationEntryDialogAutoHideControl.TabIndex = 4;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow2);
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            this.windowDockingArea1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.windowDockingArea1.Size = new System.Drawing.Size(356, 396);
            this.windowDockingArea1.TabIndex = 8;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.panelSearchObservation);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(351, 243);
            this.dockableWindow2.TabIndex = 9;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.panelForVideo);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 248);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(351, 148);
            this.dockableWindow1.TabIndex = 10;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.panelObservation);
            this.dockableWindow4.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(511, 350);
            this.dockableWindow4.TabIndex = 11;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.panelButtons);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 355);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(511, 41);
            this.dockableWindow3.TabIndex = 12;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Controls.Add(this.dockableWindow3);
            this.windowDockingArea4.Controls.Add(this.dockableWindow4);
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(356, 0);
            this.windowDockingArea4.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.windowDockingArea4.Size = new System.Drawing.Size(511, 396);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.dockManager;
            this.windowDockingArea3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.windowDockingArea3.Size = new System.Drawing.Size(712, 376);
            this.windowDockingArea3.TabIndex = 0;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(247, 0);
            this.windowDockingArea5.Margin = new System.Windows.Forms.Padding(4);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.windowDockingArea5.Size = new System.Drawing.Size(712, 452);
            this.windowDockingArea5.TabIndex = 10;
            // 
            // toolTipGrids
            // 
            this.toolTipGrids.OwnerDraw = true;
            // 
            // ObservationEntryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel1;
            this.ClientSize = new System.Drawing.Size(867, 396);
            this.Controls.Add(this._ObservationEntryDialogAutoHideControl);
            this.Controls.Add(this.windowDockingArea4);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaBottom);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaTop);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaRight);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaLeft);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 700);
            this.Name = "ObservationEntryDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "0";
            this.panelObservation.ResumeLayout(false);
            this.contextMenuEdit.ResumeLayout(false);
            this.obsWrapperTableLayout.ResumeLayout(false);
            this.obsWrapperTableLayout.PerformLayout();
            this.obsTopRowTableLayout.ResumeLayout(false);
            this.obsTopRowTableLayout.PerformLayout();
            this.ObservationTableLayout.ResumeLayout(false);
            this.panelObsGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBaseCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCodeClass)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.windowDockingArea4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
