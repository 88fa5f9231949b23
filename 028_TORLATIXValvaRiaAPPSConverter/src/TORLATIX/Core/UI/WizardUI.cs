/*
 * Builds a step wizard on one form, where steps are panels inside panContent and only one is
 * visible at a time. A derived constructor sets the title fields and then calls Init, whose
 * FillStepsTable override adds steps with AddPanel. OnLoad opens the start step. Every move goes
 * through GotoPanel, which calls the derived HideAllPanels and ShowPanel overrides around the
 * change of m_currentPanel. m_steps, sorted by Index, and the items of listSteps share positions:
 * Back, Next, list clicks and drawing all look steps up by that position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
  /// <summary>
  /// Base form of the step wizards: a title bar, the list of steps on the left, the content area
  /// (panContent) that holds one panel per step, and Back/Next/Finish plus a settings button. A
  /// derived wizard names its steps in FillStepsTable (AddPanel), shows and hides its own panels in
  /// ShowPanel/HideAllPanels and unlocks steps with UpdatePermissionToLoad. The step named
  /// "panSummary" is the base's own page: the summary table, a progress bar, a status line and a
  /// link to the log file of the run.
  /// </summary>
  public class WizardUI : Form
  {
    /// <summary>
    /// One entry of the step list: Index fixes its order, Start marks the step OnLoad opens, and
    /// CanLoad decides whether a click in the list reaches it and whether its title is drawn grey.
    /// </summary>
    private class Step
    {
      public int Index;
      public string Title;
      public string Panel;
      public bool Start;
      public bool CanLoad;
    }

    /// <summary>
    /// Kept sorted by Index and mirrored item for item in listSteps, so a list index is also an
    /// index into this list.
    /// </summary>
    private readonly List<Step> m_steps = new List<Step>();

    protected string m_mainTitle = string.Empty;
    protected string m_wizardTitle = string.Empty;
    protected string m_wizardSubtitle = string.Empty;
    protected string m_currentPanel;
    /// <summary>
    /// Cleared on every GotoPanel and set only when ShowPanel shows the summary page, so it is true
    /// just while that page is on show.
    /// </summary>
    protected bool m_panSummaryOnLoaded;
    /// <summary>
    /// Text that SetSuccessfulMessage and SetErrorsMessage show; SetAbortMessage replaces it.
    /// </summary>
    protected string m_finishText;
    protected string m_projectLogFile;
    protected bool m_advancedMode;
    /// <summary>
    /// Two string columns, Item and Value; gridSummary is bound to it, so rows added by
    /// AddInfoToSummaryTable appear in the grid.
    /// </summary>
    protected readonly DataTable m_summary = new DataTable("Summary");

    protected Panel panContent;
    private readonly Panel panHeader;
    private readonly Label labelTitle;
    private readonly Label labelSubtitle;
    private readonly ListBox listSteps;
    private readonly Panel panButtons;
    protected Button btnBack;
    protected Button btnNext;
    protected Button btnFinish;
    protected Button wizardSettingsButton;
    private readonly Panel panSummary;
    private readonly DataGridView gridSummary;
    private readonly ProgressBar progressBar;
    private readonly Label labelStatus;
    private readonly LinkLabel linkLogFile;

    public WizardUI()
    {
      m_summary.Columns.Add("Item", typeof(string));
      m_summary.Columns.Add("Value", typeof(string));

      SuspendLayout();
      ClientSize = new Size(974, 580);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      StartPosition = FormStartPosition.CenterScreen;

      panHeader = new Panel { Location = new Point(0, 0), Size = new Size(974, 60), BackColor = Color.White };
      labelTitle = new Label { Location = new Point(12, 8), Size = new Size(940, 22), Font = new Font(Font.FontFamily, 11F, FontStyle.Bold) };
      labelSubtitle = new Label { Location = new Point(24, 34), Size = new Size(928, 20) };
      panHeader.Controls.Add(labelTitle);
      panHeader.Controls.Add(labelSubtitle);

      // SelectionMode.None keeps the list from showing a selection of its own; the current step is
      // highlighted by listSteps_DrawItem instead, which OwnerDrawFixed makes run.
      listSteps = new ListBox { Location = new Point(0, 60), Size = new Size(190, 472), IntegralHeight = false, SelectionMode = SelectionMode.None, DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 24 };
      listSteps.DrawItem += listSteps_DrawItem;
      listSteps.MouseClick += listSteps_MouseClick;

      panContent = new Panel { Location = new Point(190, 60), Size = new Size(784, 472) };

      // ShowPanel compares m_currentPanel with this Name, so a derived wizard must add its summary
      // step under the panel name "panSummary".
      panSummary = new Panel { Location = new Point(0, 0), Size = new Size(784, 472), Visible = false, Name = "panSummary" };
      gridSummary = new DataGridView
      {
        Location = new Point(8, 8), Size = new Size(768, 350), ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
        RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, DataSource = m_summary
      };
      // A maximum of 500 matches the default that SetProgressBarValues uses when it gets no
      // maximum.
      progressBar = new ProgressBar { Location = new Point(8, 366), Size = new Size(768, 20), Minimum = 0, Maximum = 500 };
      labelStatus = new Label { Location = new Point(8, 392), Size = new Size(768, 40) };
      linkLogFile = new LinkLabel { Location = new Point(8, 436), Size = new Size(768, 20), Visible = false };
      // Starts the path kept in LinkFilePath; with no path set, the click does nothing.
      linkLogFile.LinkClicked += (s, e) => { if (!string.IsNullOrEmpty(LinkFilePath)) Process.Start(LinkFilePath); };
      panSummary.Controls.AddRange(new Control[] { gridSummary, progressBar, labelStatus, linkLogFile });
      panContent.Controls.Add(panSummary);

      panButtons = new Panel { Location = new Point(0, 532), Size = new Size(974, 48) };
      wizardSettingsButton = new Button { Location = new Point(12, 10), Size = new Size(100, 28), Text = Translation.Txt("TORLATIX.Core.UI.WizardUI", "btnSettings", "Settings..."), Visible = false };
      btnBack = new Button { Location = new Point(646, 10), Size = new Size(100, 28), Text = Translation.Txt("TORLATIX.Core.UI.WizardUI", "btnBack", "< Back") };
      btnNext = new Button { Location = new Point(752, 10), Size = new Size(100, 28), Text = Translation.Txt("TORLATIX.Core.UI.WizardUI", "btnNext", "Next >") };
      btnFinish = new Button { Location = new Point(862, 10), Size = new Size(100, 28), Text = Translation.Txt("TORLATIX.Core.UI.WizardUI", "btnFinish", "Finish") };
      // Each lambda calls the virtual handler, so an override in a derived wizard receives the
      // click.
      wizardSettingsButton.Click += (s, e) => wizardSettingsButton_Click(s, e);
      btnBack.Click += (s, e) => btnBack_Click(s, e);
      btnNext.Click += (s, e) => btnNext_Click(s, e);
      btnFinish.Click += (s, e) => btnFinish_Click(s, e);
      panButtons.Controls.AddRange(new Control[] { wizardSettingsButton, btnBack, btnNext, btnFinish });

      Controls.AddRange(new Control[] { panHeader, listSteps, panContent, panButtons });
      ResumeLayout(false);
    }

    /// <summary>Name of the panel on show.</summary>
    public string CurrentPanel => m_currentPanel;

    /// <summary>The log file the link on the summary page opens.</summary>
    public string LinkFilePath
    {
      // The path lives in the link's Tag, and the link's text shows the same path.
      get { return linkLogFile.Tag as string; }
      set
      {
        linkLogFile.Tag = value;
        linkLogFile.Text = value ?? string.Empty;
        linkLogFile.Visible = !string.IsNullOrEmpty(value);
      }
    }

    /// <summary>Text of the status line of the summary page.</summary>
    public string StatusText => labelStatus.Text;

    /// <summary>Builds the step list and the titles; called once by the derived constructor.</summary>
    protected void Init()
    {
      FillStepsTable();
      SetDefaultTitles();
    }

    protected virtual void FillStepsTable()
    {
      // A derived override should call this first; otherwise AddPanel appends to the steps already
      // listed.
      m_steps.Clear();
      listSteps.Items.Clear();
    }

    /// <summary>Adds a step: its place, its level (kept for the callers' layout), title and panel name; the start step is unlocked.</summary>
    protected void AddPanel(int index, int level, string title, string panelName, bool start = false)
    {
      m_steps.Add(new Step { Index = index, Title = title, Panel = panelName, Start = start, CanLoad = start });
      // Sorting after each add lets callers add steps in any order: AddPanel(2, …) followed by
      // AddPanel(1, …) lists step 1 first. List.Sort is not stable, so two steps with the same
      // Index may end up in either order.
      m_steps.Sort((a, b) => a.Index.CompareTo(b.Index));
      listSteps.Items.Clear();
      // The items are rebuilt from the sorted titles so that list positions keep matching m_steps.
      listSteps.Items.AddRange(m_steps.Select(s => (object)s.Title).ToArray());
    }

    protected virtual void SetDefaultTitles()
    {
      Text = m_mainTitle;
      labelTitle.Text = m_wizardTitle;
      labelSubtitle.Text = m_wizardSubtitle;
    }

    /// <summary>
    /// A derived override hides its own panels and should call this method as well, so that the
    /// summary page is hidden too.
    /// </summary>
    protected virtual void HideAllPanels()
    {
      panSummary.Visible = false;
    }

    protected virtual void ShowPanel()
    {
      // The base knows only the summary panel; a derived override shows its own panels for the
      // other names.
      if (m_currentPanel == panSummary.Name)
      {
        panSummary.Visible = true;
        panSummary.BringToFront();
        m_panSummaryOnLoaded = true;
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The first step marked Start, else the first step by Index; with no steps at all, no panel
      // is shown.
      Step start = m_steps.FirstOrDefault(s => s.Start) ?? m_steps.FirstOrDefault();
      if (start != null)
        GotoPanel(start.Panel);
    }

    private void GotoPanel(string panelName)
    {
      // Hiding comes before m_currentPanel changes, so the panel that was on show is hidden before
      // the next one appears.
      HideAllPanels();
      m_panSummaryOnLoaded = false;
      m_currentPanel = panelName;
      ShowPanel();
      int index = m_steps.FindIndex(s => s.Panel == panelName);
      // Back is disabled on the first step and also when the panel is not in the list (index -1).
      // Next is left as it is.
      btnBack.Enabled = index > 0;
      // Repaints the list so that the highlight moves to the new current step.
      listSteps.Invalidate();
    }

    /// <summary>Unlocks or locks a step; a locked step cannot be reached with Next.</summary>
    protected void UpdatePermissionToLoad(string panelName, bool canLoad)
    {
      Step step = m_steps.FirstOrDefault(s => s.Panel == panelName);
      if (step != null)
      {
        step.CanLoad = canLoad;
        listSteps.Invalidate();
      }
    }

    /// <summary>
    /// After this call, clicks in the step list lead nowhere; Back and Next keep working, because
    /// they ignore CanLoad.
    /// </summary>
    protected void SetAllPanelLoadPermissionToFalse()
    {
      foreach (Step step in m_steps)
        step.CanLoad = false;
      listSteps.Invalidate();
    }

    /// <summary>Locks the navigation for a run: only Finish stays usable.</summary>
    protected void SetAllButtonEnable()
    {
      btnBack.Enabled = false;
      btnNext.Enabled = false;
      wizardSettingsButton.Enabled = false;
      btnFinish.Enabled = true;
    }

    protected void SetPropertiesBtnNext(bool visible, bool enabled = true)
    {
      btnNext.Visible = visible;
      btnNext.Enabled = enabled;
    }

    protected void SetPropertiesBtnFinish(bool visible, bool enabled = true)
    {
      btnFinish.Visible = visible;
      btnFinish.Enabled = enabled;
    }

    protected void SetPropertiesBtnWizardSettings(bool visible)
    {
      wizardSettingsButton.Visible = visible;
    }

    /// <summary>Advanced mode offers the wizard's settings dialog.</summary>
    protected void SetWizardAdvanceMode(bool advanced)
    {
      m_advancedMode = advanced;
      wizardSettingsButton.Enabled = advanced;
    }

    protected void AddInfoToSummaryTable(string item, string value)
    {
      m_summary.Rows.Add(item, value);
    }

    /// <summary>Heights of the summary table and the status line, and the top of the log link below them.</summary>
    protected void AdjustProgressAndStatusBarGeometry(int summaryHeight, int statusHeight, int linkOffset)
    {
      // For example, a summaryHeight of 300 puts the grid bottom at 308 and the progress bar at
      // 316–336, so the status line starts at 342. A linkOffset of 70 puts the link top at 406.
      gridSummary.Height = summaryHeight;
      progressBar.Top = gridSummary.Bottom + 8;
      labelStatus.Top = progressBar.Bottom + 6;
      labelStatus.Height = statusHeight;
      linkLogFile.Top = progressBar.Bottom + linkOffset;
    }

    /// <summary>Resets the progress bar: 0 of 500 steps, or 0 of the given maximum.</summary>
    protected void SetProgressBarValues(int? maximum)
    {
      progressBar.Minimum = 0;
      // A null maximum gives the default of 500.
      progressBar.Maximum = maximum ?? 500;
      progressBar.Value = 0;
    }

    protected void UpdateProgressBar(object sender, int value)
    {
      // The value is clamped to the bar's range: with a maximum of 500, 620 shows as 500 and -3 as
      // 0. Refresh repaints at once, so progress shows during long work on the UI thread.
      progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value));
      progressBar.Refresh();
    }

    protected void ProgressMaximum()
    {
      progressBar.Value = progressBar.Maximum;
    }

    protected void UpdateStatusLabel(string text)
    {
      // Resets the colour that a previous finish message may have set.
      labelStatus.ForeColor = SystemColors.ControlText;
      labelStatus.Text = text;
      labelStatus.Refresh();
    }

    protected void SetSuccessfulMessage()
    {
      ShowFinish(m_finishText, Color.DarkGreen);
    }

    protected void SetErrorsMessage()
    {
      ShowFinish(m_finishText, Color.DarkRed);
    }

    protected void SetAbortMessage(string text)
    {
      // The abort text is stored, so a later SetSuccessfulMessage or SetErrorsMessage shows this
      // same text in its own colour.
      m_finishText = text;
      ShowFinish(text, Color.DarkRed);
    }

    private void ShowFinish(string text, Color color)
    {
      labelStatus.ForeColor = color;
      labelStatus.Text = text;
      // Enables Finish so that the dialog can be closed after a run.
      btnFinish.Enabled = true;
    }

    protected virtual void wizardSettingsButton_Click(object sender, EventArgs e)
    {
      // Toggles the mode. Because the button's Enabled state follows the mode, a click in advanced
      // mode also disables the button.
      SetWizardAdvanceMode(!m_advancedMode);
    }

    protected virtual void btnBack_Click(object sender, EventArgs e)
    {
      // Steps back by position in the sorted list, not by Index value; nothing happens on the
      // first step.
      int index = m_steps.FindIndex(s => s.Panel == m_currentPanel);
      if (index > 0)
        GotoPanel(m_steps[index - 1].Panel);
    }

    /// <summary>Goes to the next step (the Next button is enabled only when the page is complete).</summary>
    protected virtual void btnNext_Click(object sender, EventArgs e)
    {
      int index = m_steps.FindIndex(s => s.Panel == m_currentPanel);
      // Moves to the next position in the sorted list; nothing happens on the last step or when
      // the current panel is not listed.
      if (index >= 0 && index < m_steps.Count - 1)
        GotoPanel(m_steps[index + 1].Panel);
    }

    /// <summary>A click on an unlocked step in the list goes there.</summary>
    private void listSteps_MouseClick(object sender, MouseEventArgs e)
    {
      // IndexFromPoint returns -1 for a click below the last item, and the range check rejects it.
      int index = listSteps.IndexFromPoint(e.Location);
      if (index >= 0 && index < m_steps.Count && m_steps[index].CanLoad)
        GotoPanel(m_steps[index].Panel);
    }

    protected virtual void btnFinish_Click(object sender, EventArgs e)
    {
      // Sets OK as the result of ShowDialog before the form closes.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void listSteps_DrawItem(object sender, DrawItemEventArgs e)
    {
      // Ignores paint requests for positions that have no step.
      if (e.Index < 0 || e.Index >= m_steps.Count)
        return;
      Step step = m_steps[e.Index];
      bool current = step.Panel == m_currentPanel;
      e.Graphics.FillRectangle(current ? SystemBrushes.Highlight : SystemBrushes.Window, e.Bounds);
      // The current step uses highlight colours; other steps are black when unlocked and grey when
      // locked.
      Color color = current ? SystemColors.HighlightText : step.CanLoad ? SystemColors.ControlText : SystemColors.GrayText;
      // The number drawn is the list position plus one, not Step.Index: steps with Index 10 and 20
      // appear as "1." and "2.".
      TextRenderer.DrawText(e.Graphics, (e.Index + 1) + ". " + step.Title, e.Font, e.Bounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
    }
  }
}
