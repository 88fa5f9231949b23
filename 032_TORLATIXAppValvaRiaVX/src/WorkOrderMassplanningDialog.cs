/*
 * Runs a modal dialog where the user picks one method per row of damage data and then writes job
 * positions from those picks. The constructor passes its project context to a
 * WorkOrderMassplanningService. Initialize builds the controls and asks that service for a methods
 * table and a damage DataSet. grdMain binds to the DataSet, and the view buttons only change which
 * of its tables is shown. OK first adds section-general positions through the active planning
 * panel, then resolves or creates a JOB and JOBVAR and calls WOMMethods.DoMassplanning. A second
 * grid, grdOverview, lists existing positions per method and deletes them on request.
 */
using System;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvaRia.SharedResources;
using TORLATIX.Core.UI;
using EF = TORLATIX.ValvaRia.Data.EF;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX
{
  public class WorkOrderMassplanningDialog : Form
  {
    #region --- PROPERTIES ---

    /// <summary>
    /// Builds the controls without project context, so m_WCProject, m_damageDS's source and
    /// _service stay at their defaults; Initialize still runs.
    /// </summary>
    public WorkOrderMassplanningDialog()
    {
      this.Initialize();
    }

    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderMassplanningDialog";

    /// <summary>
    /// Set on the first Dispose call so handler removal and grid disposal run only once.
    /// </summary>
    private bool m_isDisposed;
    private DataSet m_catalogDS;
    private string m_scope;
    private IEnumerable<Guid> m_mainObjectIds;
    /// <summary>
    /// Built by the service and bound to grdMain; the grid switches between its tables by
    /// DataMember name, and the SectionGeneral table is also read directly when OK is pressed.
    /// </summary>
    private DataSet m_damageDS;
    private WCProject m_WCProject;
    private List<PanelForWorkOrderPlanning.RehabMETHODGROUP> m_methodGroups;
    /// <summary>
    /// Rows carry SM_PK and Text and feed the value list of the SingleMethodId column.
    /// </summary>
    private DataTable m_tblMethods;
    private WorkOrderMassplanningService _service;

    #endregion

    #region --- CONSTRUCTOR and HELPERS ---

    /// <summary>
    /// The service is created before Initialize because CreateInternalDataset calls it; the dialog
    /// keeps the same arguments in its own fields for RunMassPlanningSectionGeneral and
    /// RunMassPlanning.
    /// </summary>
    public WorkOrderMassplanningDialog(WCProject wcProject, DataSet catalogDS, IEnumerable<Guid> mainObjectIds, string scope, List<PanelForWorkOrderPlanning.RehabMETHODGROUP> methodGroups)
    {
      m_WCProject = wcProject;
      m_catalogDS = catalogDS;
      m_mainObjectIds = mainObjectIds;
      m_scope = scope;
      m_methodGroups = methodGroups;
      _service = new WorkOrderMassplanningService(wcProject, catalogDS, mainObjectIds, scope, methodGroups);

      this.Initialize();
    }

    private void Initialize()
    {
      this.InitializeComponent();

      // Register Event handlers here
      if (!this.DesignMode)
      {
        cmdOk.Text = "";
        cmdCancel.Text = "";
   
        this.InitializeEventHandlers();
        this.InitializeLanguage();
        // Runs last because it binds the grid, and the grid's final step is switching to the
        // section-general view.
        this.CreateInternalDataset();
      }
    }
    
    /// <summary>
    /// The Overview, structural-grade and service-grade buttons are wired in InitializeComponent
    /// instead; Dispose unhooks both sets.
    /// </summary>
    private void InitializeEventHandlers()
    {
      this.Shown += this.Form_Shown;
      this.cmdViewGroup.Click += this.cmdViewGroup_Click;
      this.cmdViewDetail.Click += this.cmdViewDetail_Click;
      this.cmdViewSectionGeneral.Click += this.cmdViewSectionGeneral_Click;
      this.grdMain.KeyUp += grdMain_KeyUp;
      this.grdMain.BeforeCellListDropDown += this.grdMain_BeforeCellListDropDown;
      this.cmdAlt1.Click += this.cmdAltX_Click;
      this.cmdAlt2.Click += this.cmdAltX_Click;
      this.cmdAlt3.Click += this.cmdAltX_Click;
      this.cmdOk.Click += this.cmdOk_Click;
      this.cboJob.SelectedIndexChanged += cboJob_SelectedIndexChanged;
    }

    /// <summary>
    /// Replaces the grid's own dropdown for SingleMethodId with the tree selection dialog; for that
    /// column e.Cancel ends up true on every path, so the list never opens.
    /// </summary>
    private void grdMain_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
    {
      if (e.Cell.Column.Key != "SingleMethodId")
        return;

      // The cast needs a non-null bool in IsAlreadyPlanned on every row this column appears in.
      bool alreadyPlanned = (bool)e.Cell.Row.GetCellValue("IsAlreadyPlanned");
      if (alreadyPlanned)
      {
        // No is the default button, so pressing Enter keeps the earlier plan and cancels.
        if (MessageDialogs.VXMessageBox.Show(Translation.Txt(CLASS_NAME,"AlreadyAssigned", "This code has already been planned previously.\r\nAre you sure you want to plan it again?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
        {
          grdMain.PerformAction(UltraGridAction.CloseDropdown);
          e.Cancel = true;
          return;
        }
      }

      var frm = new WorkOrderMethodTreeSelectionDialog();
      if (frm.ShowDialog(this) == DialogResult.OK)
      {
        // The picked key is stored as the cell value and the column's value list turns it into
        // display text.
        e.Cell.Value = frm.SelectedPk;
        
        if (grdMain.DataMember == "SectionGeneral")
        {
          // Only the first pick on a section-general row flags it and appends a blank DataRow to
          // the SectionGeneral table; grdMain has AllowAddNew set to No, so this table row is how
          // another row appears for a further method.
          if (!alreadyPlanned)
          {
            grdMain.ActiveRow.Cells["IsAlreadyPlanned"].SetValue(true, false);
            DataTable dataView = m_damageDS.Tables["SectionGeneral"];
            DataRow dataviewRow = dataView.NewRow();
            dataView.Rows.Add(dataviewRow);
          }
        }

        // Commits the edited cell into m_damageDS so later reads of the DataSet see the new key.
        grdMain.UpdateData();
      }

      grdMain.PerformAction(UltraGridAction.CloseDropdown);
      e.Cancel = true;
    }

    private void InitializeLanguage()
    {
      // Form caption

      string cmdAlterX = Translation.Txt(CLASS_NAME,"InitializeLanguage_CmdAltX", "Alt");

      this.Text = Translation.Txt(CLASS_NAME,"InitializeLanguage_FormText", "Work Order Massplanning");
      cmdViewGroup.Text = Translation.Txt(CLASS_NAME,"InitializeLanguage_CmdViewGroup", "Group view");
      cmdViewDetail.Text = Translation.Txt(CLASS_NAME,"InitializeLanguage_CmdViewDetail", "Detail view");
      cmdViewByStructuralGrade.Text = Translation.Txt(CLASS_NAME,"InitializeLanguage_CmdViewByStructuralGrade", "Structural grade");
      cmdViewByServiceGrade.Text = Translation.Txt(CLASS_NAME,"InitializeLanguage_CmdViewByServiceGrade", "Service grade");
      cmdViewSectionGeneral.Text = Translation.Txt(CLASS_NAME,"InitializeLanguage_CmdViewSectionGeneral", "Section general");
      cmdOverview.Text = Translation.Txt(CLASS_NAME,"InitializeLanguage_CmdOverview", "Overview");

      lblJobSelection.Text = Translation.Txt(CLASS_NAME,"InitializeLanguage_LblJobSelection", "Select job or enter a new one");
      lblJobVariantSelection.Text = Translation.Txt(CLASS_NAME,"InitializeLanguage_LblJobVariantSelection", "Select existing or enter a new variant for selected Job");

      // One translated prefix plus a number, e.g. "Alt" becomes "Alt 1", "Alt 2", "Alt 3".
      this.cmdAlt1.Text = cmdAlterX + " 1";
      this.cmdAlt2.Text = cmdAlterX + " 2";
      this.cmdAlt3.Text = cmdAlterX + " 3";

    }

    

    /// <summary>
    /// Reads the current job variant from the main form's WorkOrderCurrentJob tag and passes its
    /// key to the service; a null tag, or one of any other exact type such as a JOB, leaves
    /// Guid.Empty.
    /// </summary>
    private void CreateInternalDataset()
    {
      Guid currentJobVarPK = Guid.Empty;

      object currentJobJobVar = Super.TheMainForm.WorkOrderCurrentJob.Tag;
      if (currentJobJobVar != null && currentJobJobVar.GetType() == typeof(EF.JOBVAR))
      {
        currentJobVarPK = ((EF.JOBVAR)currentJobJobVar).JV_PK;
      }

      m_tblMethods = this._service.BuildMethodsTable();
      m_damageDS = this._service.BuildDamageDataSet(currentJobVarPK);

      grdMain.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
      grdMain.DataSource = m_damageDS;
      // Columns below are set up on band 0 of DamageGroups; SetColumnVisibility later uses the
      // same keys in every view, so each table needs OpCode, Text, AmountObs and SingleMethodId.
      grdMain.DataMember = "DamageGroups";
      // These helper columns stay in the data but are hidden from the user.
      grdMain.DisplayLayout.Bands[0].Columns["BaseCodeId"].Hidden = true;
      grdMain.DisplayLayout.Bands[0].Columns["CharExtId"].Hidden = true;
      grdMain.DisplayLayout.Bands[0].Columns["SecondaryMethodId1"].Hidden = true;
      grdMain.DisplayLayout.Bands[0].Columns["SecondaryMethodId2"].Hidden = true;
      grdMain.DisplayLayout.Bands[0].Columns["SecondaryMethodId3"].Hidden = true;
      grdMain.DisplayLayout.Bands[0].Columns["SecondaryMethodId4"].Hidden = true;
      grdMain.DisplayLayout.Bands[0].Columns["SecondaryMethodId5"].Hidden = true;
      grdMain.DisplayLayout.Bands[0].Columns["IsAlreadyPlanned"].Hidden = true;

      UltraGridColumn columnOpCode = grdMain.DisplayLayout.Bands[0].Columns["OpCode"];
      columnOpCode.Header.Caption = Translation.Txt(CLASS_NAME,"GridMain_ColOpCode", "OpCode");
      columnOpCode.Header.Appearance.TextHAlign = HAlign.Left;
      columnOpCode.CellAppearance.FontData.Name = "Consolas";
      columnOpCode.CellAppearance.FontData.SizeInPoints = this.Font.Size + 1;
      // With ResizeAllColumns the widths act as proportions: 10, 40, 10 and 40 add up to 100, so
      // OpCode gets about a tenth of the grid.
      columnOpCode.Width = 10;

      UltraGridColumn columnText = grdMain.DisplayLayout.Bands[0].Columns["Text"];
      columnText.Header.Caption = Translation.Txt(CLASS_NAME,"GridMain_ColText", "Text");
      columnText.Header.Appearance.TextHAlign = HAlign.Left;
      columnText.Width = 40;

      UltraGridColumn columnAmountObs = grdMain.DisplayLayout.Bands[0].Columns["AmountObs"];
      columnAmountObs.Header.Caption = Translation.Txt(CLASS_NAME,"GridMain_ColAmountObs", "Observations");
      columnAmountObs.CellAppearance.TextHAlign = HAlign.Right;
      columnAmountObs.Header.Appearance.TextHAlign = HAlign.Right;
      columnAmountObs.Width = 10;

      UltraGridColumn columnMethODAx = grdMain.DisplayLayout.Bands[0].Columns["SingleMethodId"];
      columnMethODAx.Header.Caption = Translation.Txt(CLASS_NAME,"GridMain_ColSingleMethodId", "Method"); 
      columnMethODAx.Header.Appearance.TextHAlign = HAlign.Left;

      
      var valueList = new ValueList();
      // Field<Guid> needs a non-null SM_PK in every methods row; the Guid is the stored value and
      // Text the shown one.
      var items = this.m_tblMethods.AsEnumerable().Select(t => new ValueListItem(t.Field<Guid>("SM_PK"), t.Field<String>("Text"))).ToArray();
      valueList.ValueListItems.AddRange(items);
      columnMethODAx.ValueList = valueList;
      // DropDownList allows only values from the list, no free text.
      columnMethODAx.Style = ColumnStyle.DropDownList; 
      columnMethODAx.Width = 40;

      // Every other column is disabled, so SingleMethodId is the only cell the user can change.
      foreach (UltraGridColumn column in grdMain.DisplayLayout.Bands[0].Columns)
      {
        if (column.Key != "SingleMethodId")
          column.CellActivation = Activation.Disabled;
      }

      // Opens in the section-general view, which hides the OpCode, Text and AmountObs columns.
      cmdViewSectionGeneral_Click(this, EventArgs.Empty);
    }

    #endregion

    #region cmdOk_Click()

    /// <summary>
    /// cmdOk has DialogResult.OK, so a modal dialog closes after this handler returns, including
    /// the early return below.
    /// </summary>
    private void cmdOk_Click(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      this.Enabled = false;
      this.Refresh();

      // Section-general positions are written before the job check, so they are saved even when no
      // job or variant is given.
      this.RunMassPlanningSectionGeneral();

      // All four pickers are empty, and they start hidden in the layout; the warning is only shown
      // outside the section-general view.
      if (cboJob.SelectedItem == null && cboJob.Text.Trim() == "" && cboJobVariant.SelectedItem == null && cboJobVariant.Text.Trim() == "")
      {
        this.Enabled = true;
        Cursor.Current = Cursors.Default;

        //only show this messagebox if select method is active
        if (grdMain.DataMember != "SectionGeneral")
        {
          MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME,"RunMassPlanning_JobMissing", "No job/variant selected or name to create a new one not defined.\r\nPlease specify Job and Variant first"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        return;
      }

      EF.JOB job;
      EF.JOBVAR jobVar;

      if (cboJob.SelectedItem == null)
      {
        // A typed name that matches no list item makes a new JOB of type "REH" with that name as
        // its key.
        job = (EF.JOB)m_WCProject.NewObject(typeof(EF.JOB));
        job.JOB_Type = "REH";
        job.JOB_Key = cboJob.Text.Trim();
      }
      else
        job = (EF.JOB)cboJob.SelectedItem;

      if (cboJobVariant.SelectedItem == null)
      {
        // A new variant gets a fresh key, links to the job by JOB_PK and is added to the context;
        // no save happens here.
        jobVar = this.m_WCProject.UserDatabase.Entity.CreateObject<EF.JOBVAR>();
        jobVar.JV_PK = Guid.NewGuid();
        jobVar.JV_Job_FK = job.JOB_PK;
        jobVar.JV_Type = "UKN";
        jobVar.JV_Key = cboJobVariant.Text.Trim();
        jobVar.JV_TimeStamp = DateTime.Now;
        this.m_WCProject.UserDatabase.Entity.JOBVAR.AddObject(jobVar);
      }
      else
        jobVar = (EF.JOBVAR)cboJobVariant.SelectedItem;

      RunMassPlanning(job, jobVar);

      this.Enabled = true;
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Applies to every scope except "NOD" and needs the active form's planning panel; without a
    /// panel or without any chosen method it returns before touching the database.
    /// </summary>
    private void RunMassPlanningSectionGeneral()
    {
      if (m_scope != "NOD")
      {

        var activeForm = FormBase.ActiveForm;

        PanelForWorkOrderPlanning _currentWorkOrderPlanningPanel = activeForm.CurrentWorkOrderPlanningPanel;
        if (_currentWorkOrderPlanningPanel == null)
          return;

        var sectionQuery = this.m_WCProject.UserDatabase.Entity.SECTION
            .Where(t => m_mainObjectIds.Contains(t.OBJ_PK));

        // Keeps every non-null SingleMethodId of the SectionGeneral rows, duplicates included, so
        // a method chosen twice yields two positions per section.
        var sectionPositions = m_damageDS.Tables["SectionGeneral"].AsEnumerable().Where(t => t["SingleMethodId"].Equals(DBNull.Value) == false).Select(t => t.Field<Guid>("SingleMethodId")).ToList();
        if (sectionPositions.Count == 0)
          return;

        int sortOrder;
        // Continues after the largest sort order of undeleted positions: a max of 7 gives 8, and a
        // null max from no such positions gives 0.
        var sortOrderHelper = this.m_WCProject.UserDatabase.Entity.JOBPOS.Where(x => x.POS_Deleted == null).Max(x => x.POS_SortOrder);
        sortOrder = (sortOrderHelper == null) ? 0 : 1 + (int)sortOrderHelper;

        foreach (var s in sectionQuery)
        {

          // Picks the latest undeleted inspection by start date, then time, then sort order;
          // sections with none get no positions.
          var actualInspection = s.SECINSP.Where(x => x.INS_Deleted == null)
                                   .OrderByDescending(x => x.INS_StartDate)
                                   .ThenByDescending(x => x.INS_StartTime)
                                   .ThenByDescending(x => x.INS_SortOrder)
                                   .FirstOrDefault();

          if (actualInspection == null)
            continue;

          // Switches the panel to this section's inspection before its New calls.
          _currentWorkOrderPlanningPanel.SetCurrentInspection(actualInspection);

          foreach (Guid posPK in sectionPositions)
          {
            var pos = _currentWorkOrderPlanningPanel.New(posPK, 0, -1, WOMMethods.WOMMethodType.SectionGeneral);
            // The counter runs across all sections: starting at 8, two sections with three methods
            // each get 8 to 13.
            pos.POS_SortOrder = sortOrder++;
          }
        }


        // All new positions are saved in one SaveChanges call after the loop.
        this.m_WCProject.UserDatabase.Entity.SaveChanges(false);
        _currentWorkOrderPlanningPanel.RefreshGrid(null);

        // Restores the panel to the inspection the active form is showing.
        _currentWorkOrderPlanningPanel.SetCurrentInspection((EF.SECINSP)activeForm.CurrentInspection);
      }
    }

    #endregion

    /// <summary>
    /// Maps the button name to "AT1", "AT2" or "AT3" and lets the service fill methods in
    /// m_damageDS; any other name passes an empty string.
    /// </summary>
    private void cmdAltX_Click(object sender, EventArgs e)
    {
      this.SwitchActiveGrid(this.grdMain);

      var altNumber = "";
      switch (((Control)sender).Name)
      {
        case "cmdAlt1":
          altNumber = "AT1";
          break;
        case "cmdAlt2":
          altNumber = "AT2";
          break;
        case "cmdAlt3":
          altNumber = "AT3";
          break;
      }

      _service.AssignAltMethods(m_damageDS, altNumber);
    }

    private void grdMain_KeyUp(object sender, KeyEventArgs e)
    {
      // Delete or Space without modifiers clears the active row's method; IsAlreadyPlanned is left
      // as it is.
      if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Space)
      {
        if (!e.Alt && !e.Shift && !e.Control && this.grdMain.ActiveRow != null)
        {
          this.grdMain.ActiveRow.Cells["SingleMethodId"].SetValue(DBNull.Value, false);
        }
      }
    }

    /// <summary>
    /// Each view handler makes grdMain visible, binds it to another table of m_damageDS and then
    /// resets the column layout.
    /// </summary>
    private void cmdViewDetail_Click(object sender, EventArgs e)
    {
      this.SwitchActiveGrid(grdMain);
      grdMain.DataMember = "Damages";
      SetColumnVisibility();
    }

    private void cmdViewGroup_Click(object sender, EventArgs e)
    {
      this.SwitchActiveGrid(grdMain);
      grdMain.DataMember = "DamageGroups";
      SetColumnVisibility();
    }

    private void cmdViewSectionGeneral_Click(object sender, EventArgs e)
    {
      this.SwitchActiveGrid(grdMain);
      grdMain.DataMember = "SectionGeneral";
      SetColumnVisibility();
    }

    private void cmdViewByStructuralGrade_Click(object sender, EventArgs e)
    {
      this.SwitchActiveGrid(grdMain);
      grdMain.DataMember = "ByStructuralGrades";
      SetColumnVisibility();
    }

    private void cmdViewByServiceGrade_Click(object sender, EventArgs e)
    {
      this.SwitchActiveGrid(grdMain);
      grdMain.DataMember = "ByServiceGrades";
      SetColumnVisibility();
    }

    /// <summary>
    /// The section-general view shows only the method column; the other views show the descriptive
    /// columns again with the 10/40/10/40 widths.
    /// </summary>
    private void SetColumnVisibility()
    {
      if (grdMain.DataMember == "SectionGeneral")
      {
        grdMain.DisplayLayout.Bands[0].Columns["OpCode"].Hidden = true;
        grdMain.DisplayLayout.Bands[0].Columns["Text"].Hidden = true;
        grdMain.DisplayLayout.Bands[0].Columns["AmountObs"].Hidden = true;
      }
      else
      {
        grdMain.DisplayLayout.Bands[0].Columns["OpCode"].Hidden = false;
        grdMain.DisplayLayout.Bands[0].Columns["Text"].Hidden = false;
        grdMain.DisplayLayout.Bands[0].Columns["AmountObs"].Hidden = false;
        grdMain.DisplayLayout.Bands[0].Columns["OpCode"].Width = 10;
        grdMain.DisplayLayout.Bands[0].Columns["Text"].Width = 40;
        grdMain.DisplayLayout.Bands[0].Columns["AmountObs"].Width = 10;
        grdMain.DisplayLayout.Bands[0].Columns["SingleMethodId"].Width = 40;
      }
    }

    /// <summary>
    /// Clears and reloads the variants for the chosen job, then preselects the main form's current
    /// job or variant. If the current tag is a JOBVAR of another job, selecting that job raises
    /// this handler again, and that second pass selects the variant.
    /// </summary>
    private void cboJob_SelectedIndexChanged(object sender, EventArgs e)
    {
      cboJobVariant.DataSource = null;
      cboJobVariant.Text = "";

      if (cboJob.SelectedItem == null)
        return;

      var job = (EF.JOB)cboJob.SelectedItem;

      this.cboJobVariant.DataSource = this._service.LoadJobVariants(job.JOB_PK);
      this.cboJobVariant.ValueMember = "JV_PK";
      this.cboJobVariant.DisplayMember = "JV_Key";

      //selects current Item
      if (Super.TheMainForm.WorkOrderCurrentJob != null && Super.TheMainForm.WorkOrderCurrentJob.Enabled && Super.TheMainForm.WorkOrderCurrentJob.Tag != null)
      {
        object jobJobVar = Super.TheMainForm.WorkOrderCurrentJob.Tag;
        if (jobJobVar.GetType() == typeof(EF.JOBVAR))
        {
          var jobWithVar = jobJobVar as EF.JOBVAR;
          if (job.JOB_PK != jobWithVar.JOB.JOB_PK)
            cboJob.SelectedItem = jobWithVar.JOB;
          else
            cboJobVariant.SelectedItem = jobWithVar;
        }
        else if (jobJobVar.GetType() == typeof(EF.JOB))
        {
          var currentJob = jobJobVar as EF.JOB;
          if (job.JOB_PK != currentJob.JOB_PK)
            cboJob.SelectedItem = currentJob;
        }
      }
    }

    /// <summary>
    /// The job list is loaded when the form is first shown.
    /// </summary>
    void Form_Shown(object sender, EventArgs e)
    {
      this.cboJob.DataSource = this._service.LoadJobs();
      this.cboJob.ValueMember = "JOB_PK";
      this.cboJob.DisplayMember = "JOB_Key";
    }

    private List<WOMMethods.SingleMethodDTO> GetSingleMethods(Guid id)
    {
      return _service.GetSingleMethods(id);
    }

    /// <summary>
    /// Reads m_damageDS, so pending grid edits must be committed first, as RunMassPlanning does.
    /// </summary>
    private Dictionary<List<WOMMethods.SingleMethodDTO>, List<WOMMethods.JobPosObservationData>> GetMethodObservations()
    {
      return _service.GetMethodObservations(m_damageDS);

    }

    public List<WOMMethods.JobPosObservationData> GetSecObsFromInspection(List<Guid> inspectionIds, Func<IQueryable<EF.SECOBS>, IQueryable<EF.SECOBS>> condition)
    {
      return _service.GetSecObsFromInspection(inspectionIds, condition);
    }

    public List<WOMMethods.JobPosObservationData> GetNodObsFromInspection(List<Guid> inspectionIds, Func<IQueryable<EF.NODOBS>, IQueryable<EF.NODOBS>> condition)
    {
			return _service.GetNodObsFromInspection(inspectionIds, condition);
    }

    public List<Guid> GetLatestInspectionsFromMainObjects(bool isNode)
    {
		  return _service.GetLatestInspectionsFromMainObjects(isNode);
    }

    /// <summary>
    /// Runs massplanning for the given job variant with the observations gathered from the grid.
    /// The progress bar is shown for its duration. The finished message appears in the finally
    /// block only when no exception occurred; otherwise the error is shown.
    /// </summary>
    private void RunMassPlanning(EF.JOB job, EF.JOBVAR jobVar)
    {
			bool failed = false;
			try
			{
				// Commits the pending grid edit before GetMethodObservations reads the DataSet.
				this.grdMain.UpdateData();

				// The range 0 to 100 matches the percent value passed to the progress callback.
				this.barProgress.Maximum = 100;
				this.barProgress.Minimum = 0;
				this.barProgress.Value = 0;
				this.barProgress.Visible = true;
				this.Refresh();

        // The observations are collected before the call, and WOMMethods_WOMActionProgress
        // receives the progress.
        WOMMethods.DoMassplanning(m_WCProject.UserDatabase.Entity, job, jobVar.JV_PK, this.GetMethodObservations(), WOMMethods_WOMActionProgress);


			}
			catch (Exception ex)
			{
				failed = true;
				MessageDialogs.VXMessageBox.Show(ex.Message, TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (!failed)
					MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME,"RunMassPlanning_Finished", "Massplanning finished"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);

				this.barProgress.Visible = false;
        this.Refresh();
      }
    }

    void WOMMethods_WOMActionProgress(WOMMethods.WOMActionTypes womActionType, int percent, bool finished)
    {
      // The value must stay within the 0 to 100 set in RunMassPlanning; Refresh repaints without
      // waiting for the message loop.
      this.barProgress.Value = percent;
      this.barProgress.Refresh();
      this.Refresh();
    }

    #region DISPOSE resources

    protected override void Dispose(bool disposing)
    {
      if (this.m_isDisposed)
        return;

      this.m_isDisposed = true;

      if (disposing)
      {
        // Unregister Event handlers here
        this.cmdViewByServiceGrade.Click -= this.cmdViewByServiceGrade_Click;
        this.cmdViewByStructuralGrade.Click -= this.cmdViewByStructuralGrade_Click;
        this.Shown -= this.Form_Shown;
        this.cmdViewGroup.Click -= this.cmdViewGroup_Click;
        this.cmdViewDetail.Click -= this.cmdViewDetail_Click;
        this.cmdViewSectionGeneral.Click -= this.cmdViewSectionGeneral_Click;
        this.grdMain.KeyUp -= this.grdMain_KeyUp;
        this.grdMain.BeforeCellListDropDown -= this.grdMain_BeforeCellListDropDown;
        this.cmdAlt1.Click -= this.cmdAltX_Click;
        this.cmdAlt2.Click -= this.cmdAltX_Click;
        this.cmdAlt3.Click -= this.cmdAltX_Click;
        this.cmdOk.Click -= this.cmdOk_Click;
        this.cboJob.SelectedIndexChanged -= this.cboJob_SelectedIndexChanged;

        // grdMain is disposed explicitly before the components container.
        this.grdMain.Dispose();

        if (this.components != null)
        {
          this.components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #endregion DISPOSE resources

    /// <summary>
    /// Rebinds grdOverview on every click to the items for the active form's main-object positions;
    /// the Delete column marks that the layout is already set up, so headers, widths and the button
    /// column are applied only once.
    /// </summary>
    private void cmdOverview_Click(object sender, EventArgs e)
    {
      SwitchActiveGrid(grdOverview);

        
      var currentActiveForm = WCProject.CurrentProject.GetActiveForm();
      
      var mainObjIds = currentActiveForm.CurrentMainObjectJobPosIds().ToList();

      grdOverview.DataSource = this._service.GetOverviewItems(mainObjIds);


      if (!grdOverview.DisplayLayout.Bands[0].Columns.Exists("Delete"))
      {
        grdOverview.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        grdOverview.DisplayLayout.Bands[0].Columns["Method"].Header.Caption = Translation.Txt(CLASS_NAME,"CmdOverviewMethodColumn", "Method");
        grdOverview.DisplayLayout.Bands[0].Columns["Method"].Header.Appearance.TextHAlign = HAlign.Left;
        grdOverview.DisplayLayout.Bands[0].Columns["Method"].Width = 70;
        grdOverview.DisplayLayout.Bands[0].Columns["Amount"].Header.Caption = Translation.Txt(CLASS_NAME,"CmdOverviewCountColumn", "Amount");
        grdOverview.DisplayLayout.Bands[0].Columns["Amount"].Header.Appearance.TextHAlign = HAlign.Right;
        grdOverview.DisplayLayout.Bands[0].Columns["Amount"].Width = 10;
        grdOverview.DisplayLayout.Bands[0].Columns["Amount"].CellAppearance.TextHAlign = HAlign.Right;

        UltraGridColumn delButtonColumn = grdOverview.DisplayLayout.Bands[0].Columns.Add("Delete");
        delButtonColumn.Style = ColumnStyle.Button;
        delButtonColumn.Header.Caption = Translation.Txt(CLASS_NAME,"CmdOverviewDeleteColumn", "Delete");
        
        delButtonColumn.CellAppearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon16x16("Delete");
        delButtonColumn.CellAppearance.ImageHAlign = HAlign.Center;

        // The button face uses the same delete icon as the cell.
        delButtonColumn.CellButtonAppearance.Image = delButtonColumn.CellAppearance.Image;
        delButtonColumn.CellButtonAppearance.ImageHAlign = HAlign.Center;
        delButtonColumn.Width = 20;
      }
    }

    /// <summary>
    /// Reads Method as a string and Amount as an int from the clicked row and asks for confirmation
    /// with both. On Yes it loads the JOBPOS rows whose keys are in the item's Positions, marks
    /// them deleted and saves, then removes the item from the bound list.
    /// </summary>
    private void OnGridOverviewClickCellButton(object sender, CellEventArgs e)
    {
      string method = (string)e.Cell.Row.GetCellValue("Method");
      int amount = (int)e.Cell.Row.GetCellValue("Amount");

      if (MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME,"OverviewDeleteConfirm", "Are you sure you want to delete {0} positions of method \"{1}\"", new []{amount.ToString(), method}), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
      {
        this.Enabled = false;
        this.Refresh();

        var overviewItem = e.Cell.Row.ListObject as OverviewItem;

        var positions = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOBPOS.Where(t => overviewItem.Positions.Contains(t.POS_PK)).ToArray());

        WCProject.CurrentProject.MarkDeletedAndSave(positions);

        ((grdOverview.DataSource as List<OverviewItem>)).Remove(overviewItem);

        grdOverview.Refresh();
        this.Enabled = true;
      }
    }

    private void SwitchActiveGrid(UltraGrid gridToActivate)
    {
      // Nothing changes if the target grid is already visible; otherwise the two grids, which
      // share pnlList, swap visibility.
      if (gridToActivate.Visible)
        return;

      
      if (gridToActivate == grdMain && !grdMain.Visible)
      {
        grdOverview.Visible = false;
        grdMain.Visible = true;
      }
      else if (gridToActivate == grdOverview && !grdOverview.Visible)
      {
        grdMain.Visible = false;
        grdOverview.Visible = true;
      }
    }

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.Panel pnlBottomRightButtons;
    private TORLATIX.Core.UI.ButtonCancel cmdCancel;
    private TORLATIX.Core.UI.ButtonOK cmdOk;
    private System.Windows.Forms.Panel pnlTopMethods;
    private System.Windows.Forms.Panel pnlRightMethods;
    private System.Windows.Forms.Panel pnlList;
    private Infragistics.Win.UltraWinGrid.UltraGrid grdMain;
    private System.Windows.Forms.Button cmdViewDetail;
    private System.Windows.Forms.Button cmdViewGroup;
    private System.Windows.Forms.Button cmdAlt3;
    private System.Windows.Forms.Button cmdAlt2;
    private System.Windows.Forms.Button cmdAlt1;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.ComboBox cboJob;
    private System.Windows.Forms.Label lblJobSelection;
    private System.Windows.Forms.ComboBox cboJobVariant;
    private System.Windows.Forms.Label lblJobVariantSelection;
    private System.Windows.Forms.Button cmdViewByServiceGrade;
    private System.Windows.Forms.Button cmdViewByStructuralGrade;
    private System.Windows.Forms.Button cmdViewSectionGeneral;
    private System.Windows.Forms.ProgressBar barProgress;
    private System.Windows.Forms.Button cmdOverview;
    private Infragistics.Win.UltraWinGrid.UltraGrid grdOverview;

    /// <summary>
    /// Lays out the view buttons on top, the Alt buttons on the right, the job pickers and
    /// OK/Cancel at the bottom, and both grids in pnlList. Only grdMain starts visible, and the job
    /// pickers and their labels start hidden; cmdCancel is the form's CancelButton.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderMassplanningDialog));
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.cboJob = new System.Windows.Forms.ComboBox();
      this.lblJobSelection = new System.Windows.Forms.Label();
      this.cboJobVariant = new System.Windows.Forms.ComboBox();
      this.lblJobVariantSelection = new System.Windows.Forms.Label();
      this.pnlBottomRightButtons = new System.Windows.Forms.Panel();
      this.cmdCancel = new TORLATIX.Core.UI.ButtonCancel();
      this.cmdOk = new TORLATIX.Core.UI.ButtonOK();
      this.pnlTopMethods = new System.Windows.Forms.Panel();
      this.cmdOverview = new System.Windows.Forms.Button();
      this.cmdViewByServiceGrade = new System.Windows.Forms.Button();
      this.cmdViewByStructuralGrade = new System.Windows.Forms.Button();
      this.cmdViewDetail = new System.Windows.Forms.Button();
      this.cmdViewSectionGeneral = new System.Windows.Forms.Button();
      this.cmdViewGroup = new System.Windows.Forms.Button();
      this.pnlRightMethods = new System.Windows.Forms.Panel();
      this.cmdAlt3 = new System.Windows.Forms.Button();
      this.cmdAlt2 = new System.Windows.Forms.Button();
      this.cmdAlt1 = new System.Windows.Forms.Button();
      this.pnlList = new System.Windows.Forms.Panel();
      this.grdOverview = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.grdMain = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.barProgress = new System.Windows.Forms.ProgressBar();
      this.pnlBottom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.pnlBottomRightButtons.SuspendLayout();
      this.pnlTopMethods.SuspendLayout();
      this.pnlRightMethods.SuspendLayout();
      this.pnlList.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdOverview)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlBottom
      // 
      this.pnlBottom.Controls.Add(this.splitContainer1);
      this.pnlBottom.Controls.Add(this.pnlBottomRightButtons);
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottom.Location = new System.Drawing.Point(0, 472);
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size(910, 50);
      this.pnlBottom.TabIndex = 5;
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.cboJob);
      this.splitContainer1.Panel1.Controls.Add(this.lblJobSelection);
      this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(10, 4, 4, 4);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.cboJobVariant);
      this.splitContainer1.Panel2.Controls.Add(this.lblJobVariantSelection);
      this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(4);
      this.splitContainer1.Size = new System.Drawing.Size(682, 50);
      this.splitContainer1.SplitterDistance = 329;
      this.splitContainer1.TabIndex = 1;
      // 
      // cboJob
      // 
      this.cboJob.Dock = System.Windows.Forms.DockStyle.Top;
      this.cboJob.FormattingEnabled = true;
      this.cboJob.Location = new System.Drawing.Point(10, 20);
      this.cboJob.MaxLength = 100;
      this.cboJob.Name = "cboJob";
      this.cboJob.Size = new System.Drawing.Size(315, 21);
      this.cboJob.TabIndex = 1;
      this.cboJob.Visible = false;
      // 
      // lblJobSelection
      // 
      this.lblJobSelection.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblJobSelection.Location = new System.Drawing.Point(10, 4);
      this.lblJobSelection.Name = "lblJobSelection";
      this.lblJobSelection.Size = new System.Drawing.Size(315, 16);
      this.lblJobSelection.TabIndex = 0;
      this.lblJobSelection.Text = "Select job or enter a new one";
      this.lblJobSelection.Visible = false;
      // 
      // cboJobVariant
      // 
      this.cboJobVariant.Dock = System.Windows.Forms.DockStyle.Top;
      this.cboJobVariant.FormattingEnabled = true;
      this.cboJobVariant.Location = new System.Drawing.Point(4, 20);
      this.cboJobVariant.MaxLength = 100;
      this.cboJobVariant.Name = "cboJobVariant";
      this.cboJobVariant.Size = new System.Drawing.Size(341, 21);
      this.cboJobVariant.TabIndex = 2;
      this.cboJobVariant.Visible = false;
      // 
      // lblJobVariantSelection
      // 
      this.lblJobVariantSelection.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblJobVariantSelection.Location = new System.Drawing.Point(4, 4);
      this.lblJobVariantSelection.Name = "lblJobVariantSelection";
      this.lblJobVariantSelection.Size = new System.Drawing.Size(341, 16);
      this.lblJobVariantSelection.TabIndex = 1;
      this.lblJobVariantSelection.Text = "Select variant for selected job or enter a new one";
      this.lblJobVariantSelection.Visible = false;
      // 
      // pnlBottomRightButtons
      // 
      this.pnlBottomRightButtons.Controls.Add(this.cmdCancel);
      this.pnlBottomRightButtons.Controls.Add(this.cmdOk);
      this.pnlBottomRightButtons.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlBottomRightButtons.Location = new System.Drawing.Point(682, 0);
      this.pnlBottomRightButtons.Name = "pnlBottomRightButtons";
      this.pnlBottomRightButtons.Size = new System.Drawing.Size(228, 50);
      this.pnlBottomRightButtons.TabIndex = 0;
      // 
      // cmdCancel
      // 
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
      this.cmdCancel.Location = new System.Drawing.Point(144, 8);
      this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(78, 36);
      this.cmdCancel.TabIndex = 6;
      this.cmdCancel.Text = "Cancel";
      this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.cmdCancel.UseVisualStyleBackColor = true;
      // 
      // cmdOk
      // 
      this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.cmdOk.Image = ((System.Drawing.Image)(resources.GetObject("cmdOk.Image")));
      this.cmdOk.Location = new System.Drawing.Point(66, 8);
      this.cmdOk.Margin = new System.Windows.Forms.Padding(2);
      this.cmdOk.Name = "cmdOk";
      this.cmdOk.Size = new System.Drawing.Size(75, 36);
      this.cmdOk.TabIndex = 5;
      this.cmdOk.Text = "OK";
      this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.cmdOk.UseVisualStyleBackColor = true;
      // 
      // pnlTopMethods
      // 
      this.pnlTopMethods.Controls.Add(this.cmdOverview);
      this.pnlTopMethods.Controls.Add(this.cmdViewByServiceGrade);
      this.pnlTopMethods.Controls.Add(this.cmdViewByStructuralGrade);
      this.pnlTopMethods.Controls.Add(this.cmdViewDetail);
      this.pnlTopMethods.Controls.Add(this.cmdViewGroup);
      this.pnlTopMethods.Controls.Add(this.cmdViewSectionGeneral);
      this.pnlTopMethods.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTopMethods.Location = new System.Drawing.Point(0, 0);
      this.pnlTopMethods.Name = "pnlTopMethods";
      this.pnlTopMethods.Padding = new System.Windows.Forms.Padding(8);
      this.pnlTopMethods.Size = new System.Drawing.Size(910, 48);
      this.pnlTopMethods.TabIndex = 6;
      // 
      // cmdOverview
      // 
      this.cmdOverview.AutoSize = true;
      this.cmdOverview.Dock = System.Windows.Forms.DockStyle.Left;
      this.cmdOverview.Location = new System.Drawing.Point(548, 8);
      this.cmdOverview.Name = "cmdOverview";
      this.cmdOverview.Size = new System.Drawing.Size(108, 32);
      this.cmdOverview.TabIndex = 12;
      this.cmdOverview.Text = "Overview";
      this.cmdOverview.UseVisualStyleBackColor = true;
      this.cmdOverview.Click += new System.EventHandler(this.cmdOverview_Click);
      // 
      // cmdViewByServiceGrade
      // 
      this.cmdViewByServiceGrade.AutoSize = true;
      this.cmdViewByServiceGrade.Dock = System.Windows.Forms.DockStyle.Left;
      this.cmdViewByServiceGrade.Location = new System.Drawing.Point(440, 8);
      this.cmdViewByServiceGrade.Name = "cmdViewByServiceGrade";
      this.cmdViewByServiceGrade.Size = new System.Drawing.Size(108, 32);
      this.cmdViewByServiceGrade.TabIndex = 11;
      this.cmdViewByServiceGrade.Text = "By service grade";
      this.cmdViewByServiceGrade.UseVisualStyleBackColor = true;
      this.cmdViewByServiceGrade.Click += new System.EventHandler(this.cmdViewByServiceGrade_Click);
      // 
      // cmdViewByStructuralGrade
      // 
      this.cmdViewByStructuralGrade.AutoSize = true;
      this.cmdViewByStructuralGrade.Dock = System.Windows.Forms.DockStyle.Left;
      this.cmdViewByStructuralGrade.Location = new System.Drawing.Point(332, 8);
      this.cmdViewByStructuralGrade.Name = "cmdViewByStructuralGrade";
      this.cmdViewByStructuralGrade.Size = new System.Drawing.Size(108, 32);
      this.cmdViewByStructuralGrade.TabIndex = 10;
      this.cmdViewByStructuralGrade.Text = "By structural grade";
      this.cmdViewByStructuralGrade.UseVisualStyleBackColor = true;
      this.cmdViewByStructuralGrade.Click += new System.EventHandler(this.cmdViewByStructuralGrade_Click);
      // 
      // cmdViewDetail
      // 
      this.cmdViewDetail.AutoSize = true;
      this.cmdViewDetail.Dock = System.Windows.Forms.DockStyle.Left;
      this.cmdViewDetail.Location = new System.Drawing.Point(224, 8);
      this.cmdViewDetail.Name = "cmdViewDetail";
      this.cmdViewDetail.Size = new System.Drawing.Size(108, 32);
      this.cmdViewDetail.TabIndex = 1;
      this.cmdViewDetail.Text = "Detailed view";
      this.cmdViewDetail.UseVisualStyleBackColor = true;
      // 
      // cmdViewSectionGeneral
      // 
      this.cmdViewSectionGeneral.AutoSize = true;
      this.cmdViewSectionGeneral.Dock = System.Windows.Forms.DockStyle.Left;
      this.cmdViewSectionGeneral.Location = new System.Drawing.Point(8, 8);
      this.cmdViewSectionGeneral.Name = "cmdViewSectionGeneral";
      this.cmdViewSectionGeneral.Size = new System.Drawing.Size(108, 32);
      this.cmdViewSectionGeneral.TabIndex = 0;
      this.cmdViewSectionGeneral.Text = "Section general";
      this.cmdViewSectionGeneral.UseVisualStyleBackColor = true;
      // 
      // cmdViewGroup
      // 
      this.cmdViewGroup.AutoSize = true;
      this.cmdViewGroup.Dock = System.Windows.Forms.DockStyle.Left;
      this.cmdViewGroup.Location = new System.Drawing.Point(116, 8);
      this.cmdViewGroup.Name = "cmdViewGroup";
      this.cmdViewGroup.Size = new System.Drawing.Size(108, 32);
      this.cmdViewGroup.TabIndex = 0;
      this.cmdViewGroup.Text = "Group view";
      this.cmdViewGroup.UseVisualStyleBackColor = true;
      // 
      // pnlRightMethods
      // 
      this.pnlRightMethods.Controls.Add(this.cmdAlt3);
      this.pnlRightMethods.Controls.Add(this.cmdAlt2);
      this.pnlRightMethods.Controls.Add(this.cmdAlt1);
      this.pnlRightMethods.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlRightMethods.Location = new System.Drawing.Point(824, 48);
      this.pnlRightMethods.Name = "pnlRightMethods";
      this.pnlRightMethods.Padding = new System.Windows.Forms.Padding(4);
      this.pnlRightMethods.Size = new System.Drawing.Size(86, 424);
      this.pnlRightMethods.TabIndex = 7;
      // 
      // cmdAlt3
      // 
      this.cmdAlt3.Dock = System.Windows.Forms.DockStyle.Top;
      this.cmdAlt3.Location = new System.Drawing.Point(4, 68);
      this.cmdAlt3.Name = "cmdAlt3";
      this.cmdAlt3.Size = new System.Drawing.Size(78, 32);
      this.cmdAlt3.TabIndex = 4;
      this.cmdAlt3.Text = "Alt 3";
      this.cmdAlt3.UseVisualStyleBackColor = true;
      // 
      // cmdAlt2
      // 
      this.cmdAlt2.Dock = System.Windows.Forms.DockStyle.Top;
      this.cmdAlt2.Location = new System.Drawing.Point(4, 36);
      this.cmdAlt2.Name = "cmdAlt2";
      this.cmdAlt2.Size = new System.Drawing.Size(78, 32);
      this.cmdAlt2.TabIndex = 3;
      this.cmdAlt2.Text = "Alt 2";
      this.cmdAlt2.UseVisualStyleBackColor = true;
      // 
      // cmdAlt1
      // 
      this.cmdAlt1.Dock = System.Windows.Forms.DockStyle.Top;
      this.cmdAlt1.Location = new System.Drawing.Point(4, 4);
      this.cmdAlt1.Name = "cmdAlt1";
      this.cmdAlt1.Size = new System.Drawing.Size(78, 32);
      this.cmdAlt1.TabIndex = 2;
      this.cmdAlt1.Text = "Alt 1";
      this.cmdAlt1.UseVisualStyleBackColor = true;
      // 
      // pnlList
      // 
      this.pnlList.Controls.Add(this.grdOverview);
      this.pnlList.Controls.Add(this.grdMain);
      this.pnlList.Controls.Add(this.barProgress);
      this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlList.Location = new System.Drawing.Point(0, 48);
      this.pnlList.Name = "pnlList";
      this.pnlList.Padding = new System.Windows.Forms.Padding(10, 4, 4, 4);
      this.pnlList.Size = new System.Drawing.Size(824, 424);
      this.pnlList.TabIndex = 8;
      // 
      // grdOverview
      // 
      this.grdOverview.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      this.grdOverview.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.grdOverview.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
      this.grdOverview.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.grdOverview.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.grdOverview.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
      this.grdOverview.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
      this.grdOverview.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
      this.grdOverview.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
      this.grdOverview.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
      this.grdOverview.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.grdOverview.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
      this.grdOverview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdOverview.Location = new System.Drawing.Point(10, 4);
      this.grdOverview.Name = "grdOverview";
      this.grdOverview.Size = new System.Drawing.Size(810, 396);
      this.grdOverview.TabIndex = 2;
      this.grdOverview.Text = "ultraGrid1";
      this.grdOverview.Visible = false;
      this.grdOverview.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.OnGridOverviewClickCellButton);
      // 
      // grdMain
      // 
      this.grdMain.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      this.grdMain.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.grdMain.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
      this.grdMain.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.grdMain.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.grdMain.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
      this.grdMain.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
      this.grdMain.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
      this.grdMain.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
      this.grdMain.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
      this.grdMain.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.grdMain.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
      this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdMain.Location = new System.Drawing.Point(10, 4);
      this.grdMain.Name = "grdMain";
      this.grdMain.Size = new System.Drawing.Size(810, 396);
      this.grdMain.TabIndex = 0;
      this.grdMain.Text = "ultraGrid1";
      // 
      // barProgress
      // 
      this.barProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barProgress.Location = new System.Drawing.Point(10, 400);
      this.barProgress.Name = "barProgress";
      this.barProgress.Size = new System.Drawing.Size(810, 20);
      this.barProgress.TabIndex = 1;
      this.barProgress.Visible = false;
      // 
      // WorkOrderMassplanningDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cmdCancel;
      this.ClientSize = new System.Drawing.Size(910, 522);
      this.Controls.Add(this.pnlList);
      this.Controls.Add(this.pnlRightMethods);
      this.Controls.Add(this.pnlTopMethods);
      this.Controls.Add(this.pnlBottom);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WorkOrderMassplanningDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "WorkOrderMassplanningDialog";
      this.pnlBottom.ResumeLayout(false);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.pnlBottomRightButtons.ResumeLayout(false);
      this.pnlTopMethods.ResumeLayout(false);
      this.pnlTopMethods.PerformLayout();
      this.pnlRightMethods.ResumeLayout(false);
      this.pnlList.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdOverview)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
