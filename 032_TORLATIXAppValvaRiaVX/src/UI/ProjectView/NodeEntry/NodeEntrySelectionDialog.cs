/*
 * Modal dialog that links an observation to a node entry of a parent node, either an existing one
 * picked in a grid or a newly created one. The constructor takes the observation and parent node
 * ids; on Load the grid is bound to an empty list and filled in the background with entries that
 * have no observation. OK or a double click writes the selected entry's key into the observation's
 * entry reference and saves; New creates an entry through NodeEntrySynchronizer, saves it, and
 * exposes it as NewlyCreatedNodeEntry. Both paths save through SaveAndSendMessages.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization;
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
using Infragistics.Win.Misc;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry
{
    // ReSharper disable once UnusedType.Global
    public class NodeEntrySelectionDialog : Form
    {
        /// <summary>
        /// Scope key for Translation lookups in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry.NodeEntrySelectionDialog";
        /// <summary>
        /// Observation whose entry reference is set on OK or New; it must exist in the database,
        /// since both paths look it up with First.
        /// </summary>
        private Guid _connectionObservationId;
        /// <summary>
        /// Parent node whose entries without an observation are offered for selection.
        /// </summary>
        private Guid _parentNodeId;
        private GridModelBindingList<NodeEntryRowModel> _nodeEntries;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton cmdCancel;
        private Infragistics.Win.Misc.UltraButton cmdOk;
        private Infragistics.Win.Misc.UltraButton cmdNew;
        private Infragistics.Win.UltraWinGrid.UltraGrid NodeEntryGrid;

        #region  Constructor

        public NodeEntrySelectionDialog(Guid obsId, Guid parentNodeId)
        {
            _connectionObservationId = obsId;
            _parentNodeId = parentNodeId;
            Initialize();
        }

        #endregion

        #region properties

        /// <summary>
        /// Set only by the New path; it remains null after OK or Cancel.
        /// </summary>
        public NODENTRY NewlyCreatedNodeEntry { get; private set; }

        #endregion

        #region methods

        private void Initialize()
        {
            InitializeComponent();
            // Event wiring and translated resources are skipped in the designer.
            if (!DesignMode)
            {
                InitializeLanguage();
                AttachEventHandlers();
            }
        }

        private void InitializeLanguage()
        {
            // Caption is the translated title followed by the application version in parentheses.
            Text = Translation.Txt(CLASS_NAME, "Caption", "Node Entry selection") + " (" +
                   TORLATIXCommon.Application.Version + ")";

            cmdNew.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("New");
            cmdNew.ImageSize = new Size(24, 24);
            cmdOk.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Ok");
            cmdOk.ImageSize = new Size(24, 24);
            cmdCancel.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");
            cmdCancel.ImageSize = new Size(24, 24);
        }

        private void AttachEventHandlers()
        {
            Load += Form_Load;
            Shown += Form_Shown;
            cmdNew.Click += cmdNew_Click;
            cmdCancel.Click += cmdCancel_Click;
            cmdOk.Click += cmdOk_Click;
        }

        private void DetachEventHandlers()
        {
            Load -= Form_Load;
            Shown -= Form_Shown;
            cmdNew.Click -= cmdNew_Click;
            cmdCancel.Click -= cmdCancel_Click;
            cmdOk.Click -= cmdOk_Click;
        }

        #endregion

        #region events

        private void Form_Load(object sender, EventArgs e)
        {
            // Busy cursor is reset in Form_Shown, which may run before the background load of the
            // grid has finished.
            Cursor.Current = Cursors.AppStarting;
            PrepareGrid();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            Refresh();
            Cursor.Current = Cursors.Default;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (AttachReferenceNodeEntry())
            {
                Close();
            }
        }

        /// <summary>
        /// Double-clicking a row behaves exactly like OK.
        /// </summary>
        private void NodeEntryGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (AttachReferenceNodeEntry())
            {
                Close();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            // The dialog closes after New without checking whether the creation succeeded.
            CreateNodeEntry();
            Close();
        }

        #endregion

        #region datahandlind

        private void PrepareGrid()
        {
            var nodeModel = ((ProjectModel)WCProject.CurrentProject.ProjectModel).NodeModel;
            // The list starts empty and is bound to the grid at once; LoadData fills it later.
            _nodeEntries = new GridModelBindingList<NodeEntryRowModel>(
                nodeModel.GetNodeEntryColumnsInfo(false));
            LoadData(nodeModel);

            NodeEntryGrid.DataSource = _nodeEntries;
            NodeEntryGrid.UpdateGridLayout(nodeModel.GridListFont, Color.LightSteelBlue);

            var gridConfig = new GridConfig
            {
                Columns = _nodeEntries.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };
            NodeEntryGrid.UpdateColumns(gridConfig);
        }

        private void LoadData(NodeModel nodeModel)
        {
            // The query runs on a worker task; the continuation is scheduled on the
            // synchronization context captured here (the UI thread during Load), so AddRange and
            // the grid refresh run on the UI thread.
            System.Threading.Tasks.Task.Factory.StartNew(() => nodeModel.GetNodeEntriesWithoutObs(_parentNodeId))
                .ContinueWith(x =>
                              {
                                  _nodeEntries.AddRange(x.Result);
                                  NodeEntryGrid.Refresh();
                              },
                              System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Attaches the the selected node entry as a reference node entry to the observation.
        /// </summary>
        /// <returns>if an entry is selected.</returns>
        private bool AttachReferenceNodeEntry()
        {
            // check if active row is a node entry row, if not, do not close the form
            if (NodeEntryGrid.ActiveRow != null)
            {
                var activeRowListObject = NodeEntryGrid.ActiveRow.ListObject;
                // Group-by rows or other list objects are ignored, so the method returns false and
                // the dialog stays open.
                if (activeRowListObject is NodeEntryRowModel nodeEntryRow)
                {
                    WCProject.CurrentProject.UserDatabase.ExecuteAction(
                        context =>
                        {
                            var refNodeEntry = (NODENTRY)nodeEntryRow.DataObject;
                            // The entry is attached to the new context because it was loaded
                            // elsewhere; only the observation's reference field is changed.
                            context.Attach(refNodeEntry);
                            var obs = context.NODOBS.First(x => x.OBS_PK == _connectionObservationId);
                            obs.OBS_Entry_REF = refNodeEntry.NOE_PK;
                            context.SaveAndSendMessages();
                        });
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The synchronizer builds the entry from the observation and updates the observation, and
        /// the entry is added under the "NODENTRY" set, so the single save stores both.
        /// </summary>
        private void CreateNodeEntry()
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var obs = context.NODOBS.First(n => n.OBS_PK == _connectionObservationId);
                NodeEntrySynchronizer renewer = new NodeEntrySynchronizer();
                var nodeEntry = renewer.CreateNodeEntryAndUpdateObservation(obs);
                NewlyCreatedNodeEntry = nodeEntry;
                context.AddObject("NODENTRY", nodeEntry);
                context.SaveAndSendMessages();
            });
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // Detaches the handlers attached in Initialize; the grid's DoubleClickRow handler
                // wired in InitializeComponent is not detached here.
                DetachEventHandlers();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the grid fills the upper panel and the three buttons sit in a fixed
        /// bottom strip. AcceptButton maps Enter to OK and CancelButton maps Escape to Cancel; only
        /// Cancel has a preset DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.NodeEntryGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
            this.cmdOk = new Infragistics.Win.Misc.UltraButton();
            this.cmdNew = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NodeEntryGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.NodeEntryGrid);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(10);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(1264, 570);
            this.splitContainer1.SplitterDistance = 525;
            this.splitContainer1.TabIndex = 0;
            // 
            // NodeEntryGrid
            // 
            this.NodeEntryGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.NodeEntryGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.NodeEntryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NodeEntryGrid.Location = new System.Drawing.Point(10, 10);
            this.NodeEntryGrid.Name = "NodeEntryGrid";
            this.NodeEntryGrid.Size = new System.Drawing.Size(1244, 505);
            this.NodeEntryGrid.TabIndex = 1;
            this.NodeEntryGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.NodeEntryGrid_DoubleClickRow);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdCancel);
            this.panel1.Controls.Add(this.cmdOk);
            this.panel1.Controls.Add(this.cmdNew);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(1029, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(235, 41);
            this.panel1.TabIndex = 0;
            // 
            // cmdCancel
            // 
            this.cmdCancel.AcceptsFocus = false;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(196, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(30, 30);
            this.cmdCancel.TabIndex = 17;
            // 
            // cmdOk
            // 
            this.cmdOk.AcceptsFocus = false;
            this.cmdOk.Location = new System.Drawing.Point(164, 4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(30, 30);
            this.cmdOk.TabIndex = 16;
            // 
            // cmdNew
            // 
            this.cmdNew.AcceptsFocus = false;
            this.cmdNew.Location = new System.Drawing.Point(132, 4);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(30, 30);
            this.cmdNew.TabIndex = 15;
            // 
            // NodeEntrySelectionDialog
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(1264, 570);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NodeEntrySelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NodeEntrySelectionDialog";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NodeEntryGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
