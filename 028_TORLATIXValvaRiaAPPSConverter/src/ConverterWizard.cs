/*
 * Runs a four-step Windows Forms wizard that converts a V8 project database (an Access .mdb, an
 * .mdf attached to the local SQLEXPRESS instance, or a server database) into a new VX user
 * database and meta database. The source step checks the project, the media folder and the mapping
 * file. The options step fills new catalog and template combos from that mapping and the project's
 * old catalog names. The target step turns loginProperties into m_targetInfo, and Next on the
 * summary step saves the options and calls ConvertDirect. Four OK flags are shared state that
 * ButtonHandler turns into Next and panel permissions, and m_onLoad mutes validation and cascading
 * combo events while controls are being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.WinApi;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Converter;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using ValvaRia.SharedResources;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;

namespace TORLATIX.ValvaRia.APPS.Converter
{
  public partial class ConverterWizard : WizardUI
  {
    #region Private fields
    /// <summary>
    /// Translation scope passed to every Translation.Txt/Msg/Tip/Alt call, so all strings of this
    /// form are looked up under one key prefix.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Converter.ConverterWizard";
    /// <summary>
    /// Set by the first Dispose call so that later calls return before unhooking handlers a second
    /// time.
    /// </summary>
    private bool m_isDisposed = false;
    /// <summary>
    /// Upper-cased old section catalog name of the loaded project, used to filter mapping files. It
    /// is null until the first source validation and string.Empty when no project is loaded, and
    /// SetMappingPath treats only string.Empty as "no filter".
    /// </summary>
    private string m_mappingKey = null;

    /// <summary>
    /// Mapping loaded from MappingFilePath by SetCatalogMapping. It is read again by
    /// comboNewCatalog_SelectedIndexChanged for template lookups, so it must be loaded before the
    /// template combos are refreshed.
    /// </summary>
    MappingDataSet m_mapping = null;
    /// <summary>
    /// Country and language derived from the mapping and the source project language.
    /// SetCatalogMapping falls back to the application's country and language types after its own
    /// lookups, so the fallback only affects later catalog changes.
    /// </summary>
    string m_country = null;
    string m_language = null;
    /// <summary>
    /// Target database name computed by SetFinalTarget. ServerOrPathChanged appends it to a chosen
    /// folder as "&lt;name&gt;\DB".
    /// </summary>
    string m_databaseName = null;

    /// <summary>
    /// Non-null only when the source was chosen through the server connection dialog. Null means
    /// file-based, so every source derivation branches on it; buttonSourceProject_Click resets it
    /// to null.
    /// </summary>
    private ConnectionInfo m_serverInfo = null;
    /// <summary>
    /// Target connection filled from config in GetDefaults and overwritten from loginProperties in
    /// SetFinalTarget. ConvertDirect copies it for the user and meta databases.
    /// </summary>
    private ConnectionInfo m_targetInfo = new ConnectionInfo();

    /// <summary>
    /// Appended to the target database name to form the meta database name, for example "Kanal"
    /// becomes "Kanal_Meta". It can be overridden by the sixth value of the TargetConnection config
    /// entry.
    /// </summary>
    private string m_metaSuffix = "_Meta";

    /// <summary>
    /// True from construction until ShowDialog starts loading defaults, and briefly again inside
    /// SetCatalogMapping. While it is true, GetDefaults, SetFinalTarget,
    /// comboMappingFile_Validated, SetCatalogMapping and comboNewCatalog_SelectedIndexChanged do
    /// nothing, so data binding does not trigger validation or template reloads.
    /// </summary>
    private bool m_onLoad = true;
    /// <summary>
    /// Conversion switches passed to the Converter in ConvertDirect. GetDefaults (mask bit 4)
    /// reloads them from config, including after the settings dialog closes with OK; the cover and
    /// lateral model flags are forced to fixed values there.
    /// </summary>
    private bool m_2ndSectionKeyIsLegAndKey = true;
    private bool m_2ndNodeKeyIsLegAndKey = true;
    private bool m_satNameIsSectionName = false;
    private bool m_createDefaultJob = true;
    private bool m_createDefaultTEA = true;
    private bool m_useOldCoverModel = false;
    private bool m_useOldGEOModel = false;
    private bool m_useOldLateralModel = true;
    private bool m_createBatchCopy = false;
    private bool m_normalizeFlowDir = true;


    /// <summary>
    /// One item per *.xml file found in the mapping folder. Combo data sources are either a
    /// filtered copy of this list or this list itself.
    /// </summary>
    private List<MappingFileItem> m_mappingAssignment = null;

    /// <summary>
    /// One catalog joined to a country/language key by the [CatalogJoining] config section. It is
    /// added as an extra choice to the new-catalog combos that match its object type.
    /// </summary>
    private class Join
    {
      public string ObjectType { get; set; }
      public Guid CatalogGuid { get; set; }
      public string CatalogName { get; set; }
    }

    /// <summary>
    /// Both are keyed by the text before the first '.' of a config key. m_standardJoins holds
    /// distinct "BaseType_CustomType" strings, and m_catalogJoins holds every joined catalog,
    /// duplicates included.
    /// </summary>
    private Dictionary<string, List<string>> m_standardJoins = null;
    private Dictionary<string, List<Join>> m_catalogJoins = null;

    /// <summary>
    /// Validation results of the source step. EntriesCompletely ANDs the first three, and
    /// TargetCompletely returns the fourth.
    /// </summary>
    bool m_sourceProjectOK = false;
    bool m_sourceMediaOK = false;
    bool m_mappingFileOK = false;
    bool m_targetConnOK = false;

    private bool m_showConsole = false;
    /// <summary>
    /// Progress scaling: m_maxRecords is the source record count, m_cntRecords counts ShowProgress
    /// calls, and m_cntDivider maps that count onto a bar of roughly 500 steps.
    /// </summary>
    private double m_maxRecords = 0.0;
    private double m_cntRecords = 0.0;
    private double m_cntDivider = 1.0;

    /// <summary>
    /// Defaults to Application.Configuration in ShowDialog when the caller did not set it through
    /// the Configuration property.
    /// </summary>
    private ProgramConfig m_configuration = null;
    private SystemDatabase m_systemDatabase = null;

    /// <summary>
    /// Start folder for the media folder browser. It is read from config under V8RootFolder or
    /// defaults to C:\V8_Projects.
    /// </summary>
    private string m_v8RootFolder = null;
    /// <summary>
    /// Root under which target project folders are built as "&lt;root&gt;\&lt;db&gt;\DB". It is
    /// taken from Application.Environment.ProjectRoot when the caller did not set it.
    /// </summary>
    private string m_projectRoot = null;
    #endregion

    /// <summary>
    /// Builds the controls, titles and translated labels only. Defaults, mapping files and catalog
    /// joins are loaded later in ShowDialog.
    /// </summary>
    public ConverterWizard()
    {
      // Keeps every validation handler inert while InitializeComponent and Init raise change
      // events on the new controls.
      m_onLoad = true;

      InitializeComponent();
      SuspendLayout();

      // The main title is reused as the caption of file dialogs and message boxes throughout the
      // wizard.
      m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitle", "ValvaRia Converter, Version ") + Application.Version;
      m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia VX conversion wizard");
      m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard guides you through the conversion process.");

      // auto generated initialization and localization of the controls on the user interface
      Init();
      // Both switches are wizard base-class settings. The settings button they enable ends up in
      // wizardSettingsButton_Click, which reloads the conversion options.
      SetPropertiesBtnWizardSettings(true);
      // switch to advanced wizard functionality
      SetWizardAdvanceMode(true);

      //panSource -->
      labelSourceProject.Text = Translation.Txt(CLASS_NAME, "lblSourceProject", "Source project database file:");
      labelSourceMediaPath.Text = Translation.Txt(CLASS_NAME, "lblSourceMediaPath", "Source media file path:");
      labelMappingFile.Text = Translation.Txt(CLASS_NAME, "lblMappingFile", "Mapping file:");

      buttonSourceProject.Image = Resources.ButtonIcon32x32("FileAndFolder");
      buttonServerProject.Image = Resources.ButtonIcon32x32("Connect2");
      buttonSourceMediaPath.Image = Resources.ButtonIcon32x32("OpenFolder");
      buttonMappingFile.Image = Resources.ButtonIcon32x32("FileAndFolder");

      groupBoxProjectInfo.Text = Translation.Txt(CLASS_NAME, "grpProjectInfo", "Source project info"); ;
      labelName.Text = Translation.Txt(CLASS_NAME, "lblSourceName", "Name:");
      labelLanguage.Text = Translation.Txt(CLASS_NAME, "lblSourceLang", "Language:");
      labelDate.Text = Translation.Txt(CLASS_NAME, "lblSourceDate", "Date:");
      labelDescription.Text = Translation.Txt(CLASS_NAME, "lblSourceDescr", "Description:");

      checkCreateObjectHistory.Text = Translation.Txt(CLASS_NAME, "chkObjectHistory", "Create object history");
      checkSimulate.Text = Translation.Txt(CLASS_NAME, "chkSimulateConverting", "Simulate converting!");
      labelSimQuota.Text = Translation.Txt(CLASS_NAME, "lblSimulateQuota", "Quota:");

      groupBoxOverrideCatalog.Text = Translation.Txt(CLASS_NAME, "grpOverrideCatalog", "Override catalog and template mapping"); ;
      labelCatalog1.Text = Translation.Txt(CLASS_NAME, "lblCatalog1", "Old section catalog:");
      labelCatalog2.Text = Translation.Txt(CLASS_NAME, "lblCatalog2", "Old manhole catalog:");
      labelCatalog3.Text = Translation.Txt(CLASS_NAME, "lblCatalog3", "Old lateral catalog:");
      labelNewSecCatalog.Text = Translation.Txt(CLASS_NAME, "lblNewSecCatalog", "New section catalog:");
      labelNewNodCatalog.Text = Translation.Txt(CLASS_NAME, "lblNewNodCatalog", "New manhole catalog:");
      labelNewLatCatalog.Text = Translation.Txt(CLASS_NAME, "lblNewLatCatalog", "New lateral catalog:");
      labelTemplate1.Text = Translation.Txt(CLASS_NAME, "lblTemplate1", "Old section template:");
      labelTemplate2.Text = Translation.Txt(CLASS_NAME, "lblTemplate2", "Old manhole template:");
      labelTemplate3.Text = Translation.Txt(CLASS_NAME, "lblTemplate3", "Old lateral template:");
      labelNewSecTemplate.Text = Translation.Txt(CLASS_NAME, "lblNewSecTemplate", "New section template:");
      labelNewNodTemplate.Text = Translation.Txt(CLASS_NAME, "lblNewNodTemplate", "New manhole template:");
      labelNewLatTemplate.Text = Translation.Txt(CLASS_NAME, "lblNewLatTemplate", "New lateral template:");
      // auto generated initialization and localization of the controls on the user interface

      ResumeLayout(false);
    }

    /// <summary>
    /// Hides the base ShowDialog so that the joins, the mapping file list and the defaults are
    /// loaded right before the form opens. Callers must use this overload, through a
    /// ConverterWizard-typed reference, for the wizard to be prepared.
    /// </summary>
    public new DialogResult ShowDialog()
    {
      #region Read catalog joining
      m_standardJoins = new Dictionary<string, List<string>>();
      m_catalogJoins = new Dictionary<string, List<Join>>();

      // Reads every entry of the [CatalogJoining] section; each entry is expected to hold a key
      // and a catalog GUID separated by '='.
      object[] rv = Application.Configuration.Get("[CatalogJoining]", "%", null, false, false, true, false);
      if (rv != null && rv.Length > 0)
      {
        foreach (object o in rv)
        {
          Guid catId;
          // The text before '=' is the key and the text after it is parsed as a GUID. A key like
          // "DE_de.extra" is cut at the first '.' down to "DE_de", which matches the
          // country_language key built in SetCatalogMapping.
          string keyValue = CoreLib.PartOf(1, o?.ToString() ?? "", "=", false);
          // A value that does not parse leaves catId as Guid.Empty, which normally matches no
          // catalog header, so the entry is skipped below.
          Guid.TryParse(CoreLib.PartOf(2, o?.ToString() ?? "", "=", true), out catId);
          keyValue = CoreLib.PartOf(1, keyValue, ".", false);

          // Entries whose GUID is not among the known catalog headers are ignored, so only
          // installed catalogs can be joined.
          CatalogHeader catalog = TemplateCatalogProvider.Instance.CatalogHeaders?.FirstOrDefault(x => x.CAT_PK == catId);
          if (catalog == null)
            continue;

          List<string> catList;
          if (m_standardJoins.ContainsKey(keyValue))
            catList = m_standardJoins[keyValue];
          else
          {
            catList = new List<string>();
            m_standardJoins.Add(keyValue, catList);
          }
          // Only distinct base/custom type pairs are kept per key.
          if (!catList.Contains(catalog.CAT_BaseType + "_" + catalog.CAT_CustomType))
            catList.Add(catalog.CAT_BaseType + "_" + catalog.CAT_CustomType);


          List<Join> joinList;
          if (m_catalogJoins.ContainsKey(keyValue))
            joinList = m_catalogJoins[keyValue];
          else
          {
            joinList = new List<Join>();
            m_catalogJoins.Add(keyValue, joinList);
          }
          // Unlike the standard list, this list is not de-duplicated; two entries for one catalog
          // produce two combo items later.
          joinList.Add(new Join
          {
            ObjectType = catalog.CAT_ObjectType,
            CatalogGuid = catalog.CAT_PK,
            CatalogName = catalog.CatalogName
          });
        }
      }
      #endregion

      // Must run before any source validation, because textSourceProject_Validated filters
      // m_mappingAssignment.
      LoadMappingFilesList();

      // Cleared before GetDefaults, because GetDefaults does nothing while m_onLoad is true.
      m_onLoad = false;
      if (m_configuration == null)
        m_configuration = Application.Configuration;
      // SetOnce creates the ShowConsole entry with false, judging by the name only when it is
      // missing, so GetDefaults can read it.
      m_configuration.SetOnce("[ConverterCreateJob]", "ShowConsole", ConfigControl.Scalar, false);
      m_configuration.Save();

      // 31 sets bits 1, 2, 4, 8 and 16; GetDefaults uses the first four to load paths, mapping,
      // conversion options and the target connection.
      GetDefaults(31);
      // Validates whatever mapping file SetDefaultMapping selected so that m_mappingFileOK matches
      // the combo before the form is shown.
      comboMappingFile_Validated(this, null);
      SetPropertiesBtnNext(true);

      SetPropertiesBtnFinish(true);
      return base.ShowDialog();
    }

    private void LoadMappingFilesList()
    {
      // Only the top level of the mapping folder is scanned; a missing folder makes
      // Directory.GetFiles throw here.
      m_mappingAssignment = Enumerable.Select(Directory.GetFiles(Application.Environment.MappingPath, "*.xml", SearchOption.TopDirectoryOnly), x => new MappingFileItem(x)).ToList();
    }

    /// <summary>
    /// Set source project path.
    /// </summary>
    public void SetSourceProject(string sourceProjectFilename)
    {
      // Lets a caller preselect a project; calling the Validated handler runs the same checks as
      // leaving the text box.
      textSourceProject.Text = sourceProjectFilename;
      textSourceProject_Validated(textSourceProject, new EventArgs());
    }

    #region WizardUI implementation
    /// <summary>
    /// Registers the four steps by index; the panel names must match the cases in ShowPanel and the
    /// names used in ButtonHandler.
    /// </summary>
    protected override void FillStepsTable()
    {
      base.FillStepsTable();
      AddPanel(0, 1, Translation.Txt(CLASS_NAME, "panSource", "Source"), "panSource", true);
      AddPanel(1, 1, Translation.Txt(CLASS_NAME, "panOptions", "Converting options"), "panOptions");
      AddPanel(2, 2, Translation.Txt(CLASS_NAME, "panTarget", "Target database"), "panTarget");
      AddPanel(3, 1, Translation.Txt(CLASS_NAME, "panSummary", "Summary"), "panSummary");
    }

    protected override void SetDefaultTitles()
    {
      base.SetDefaultTitles();
    }

    /// <summary>
    /// Panels are disabled as well as hidden so that controls on a hidden step cannot hold focus or
    /// raise Validated.
    /// </summary>
    protected override void HideAllPanels()
    {
      base.HideAllPanels();
      panSource.Visible = false;
      panSource.Enabled = false;
      panOptions.Visible = false;
      panOptions.Enabled = false;
      panTarget.Visible = false;
      panTarget.Enabled = false;
    }

    /// <summary>
    /// Dispatches on the panel name chosen by the base wizard. Source and target refresh the Next
    /// button, and target and summary recompute the target connection first, so the summary always
    /// shows current loginProperties values.
    /// </summary>
    protected override void ShowPanel()
    {
      switch (m_currentPanel)
      {
        case "panSource":
          panSource.Visible = true;
          panSource.Enabled = true;
          ButtonHandler();
          break;
        case "panOptions":
          panOptions.Visible = true;
          panOptions.Enabled = true;
          break;
        case "panTarget":
          // Preset 1 fills in names and paths but keeps a server name the user already typed.
          SetFinalTarget(1);
          panTarget.Visible = true;
          panTarget.Enabled = true;
          ButtonHandler();
          break;

        case "panSummary":
          SetFinalTarget(1);
          base.ShowPanel();
          // The numbers are geometry values passed to the base class for the summary layout.
          AdjustProgressAndStatusBarGeometry(350, 70, 105);
          SetSummary();
          break;

        default:
          base.ShowPanel();
          break;
      }
    }

    /// <summary>
    /// Shows or hides the advanced source controls together: server source, media path, history,
    /// simulation and project info.
    /// </summary>
    private void ToggleExpertMode(bool advanced)
    {
      buttonServerProject.Visible = advanced;
      labelSourceMediaPath.Visible = advanced;
      textSourceMediaPath.Visible = advanced;
      buttonSourceMediaPath.Visible = advanced;
      checkCreateObjectHistory.Visible = advanced;
      checkSimulate.Visible = advanced;
      labelSimQuota.Visible = advanced;
      textSimQuota.Visible = advanced;
      groupBoxProjectInfo.Visible = advanced;
    }
    #endregion

    #region SourceProject stuff
    /// <summary>
    /// Opens a file dialog for a V8 project file. On OK the source switches to file mode and is
    /// validated at once.
    /// </summary>
    private void buttonSourceProject_Click(object sender, EventArgs e)
    {
      openFileDialog.Title = m_mainTitle;
      openFileDialog.CheckFileExists = true;
      openFileDialog.CheckPathExists = true;
      openFileDialog.Multiselect = false;
      openFileDialog.RestoreDirectory = true;
      if (!string.IsNullOrEmpty(textSourceProject.Text))
      {
        // Starts the dialog in the folder of the current path so that a repeated pick stays near
        // the last project.
        openFileDialog.InitialDirectory = Path.GetDirectoryName(textSourceProject.Text);
      }
      openFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltV8FileFilter", "V8 Access project files (*.mdb)|{0}|V8 SQL project files (*.mdf)|{1}|All files (*.*)|{2}",
                                              "*.mdb", "*.mdf", "*.*");
      // Filter index 1 selects the first pair of the filter string, the Access .mdb entry.
      openFileDialog.FilterIndex = 1;
      openFileDialog.DefaultExt = ".mdf".Substring(1);
      if (!string.IsNullOrEmpty(textSourceProject.Text))
        openFileDialog.FileName = Path.GetFileName(textSourceProject.Text);

      if (openFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        // Cleared before validation so the chosen file, not an earlier server connection, is
        // treated as the source.
        m_serverInfo = null;
        textSourceProject.Text = openFileDialog.FileName;
        textSourceProject_Validated(textSourceProject, new EventArgs());
      }
    }

    /// <summary>
    /// Central source check. It opens the V8 project, reads the project row into the info and old
    /// catalog/template boxes, sets m_sourceProjectOK, validates the media path and then picks
    /// matching mapping files and new catalogs. It runs on Validated, after a file or server pick
    /// and from SetSourceProject.
    /// </summary>
    private void textSourceProject_Validated(object sender, EventArgs e)
    {
      // Flag and mapping key are reset first, so every early exit leaves the source marked invalid
      // and unfiltered.
      m_sourceProjectOK = false;
      m_mappingKey = string.Empty;
      if (!string.IsNullOrEmpty(textSourceProject.Text))
      {
        // Only the file name without extension is limited; longer names take the error branch at
        // the bottom.
        if (Path.GetFileNameWithoutExtension(textSourceProject.Text).Length <= 255)
        {
          Cursor.Current = Cursors.WaitCursor;

          #region Derive source path, database and filename
          string sourcePath = null;
          string v8Root = null;
          string database = null;
          string extension = null;
          string source = null;

          if (m_serverInfo == null)
          {
            // Example: "C:\V8\Kanal\DB\Kanal.mdb" gives sourcePath "C:\V8\Kanal\DB", v8Root
            // "C:\V8\Kanal" (the "\DB" leaf removed), database "Kanal.mdb" and extension ".mdb".
            sourcePath = Path.GetDirectoryName(textSourceProject.Text);
            v8Root = sourcePath.EndsWith("\\DB") ? Path.GetDirectoryName(sourcePath) : sourcePath;
            database = Path.GetFileName(textSourceProject.Text);
            extension = Path.GetExtension(textSourceProject.Text);
          }
          #endregion

          // ClearInputs also empties the media path, so it is refilled right after for file
          // sources. Server sources get it from the P_Path column below.
          ClearInputs();
          if (m_serverInfo == null)
          {
            textSourceMediaPath.Text = v8Root;
          }

          DataConnector v8Conn = null;
          #region Open V8 project database
          if (m_serverInfo == null)
          {
            // An .mdf file is attached to the local SQLEXPRESS instance; any other extension is
            // opened as an Access file from its folder.
            if (extension.Equals(".mdf", StringComparison.OrdinalIgnoreCase))
              // SQL Server based V8 project
              v8Conn = new DataConnector(DatabaseType.Standard, ".\\SQLEXPRESS", textSourceProject.Text, null, null, true, false, "ATTACH");
            else // Extension = .mdb
              // access based V8 project
              v8Conn = new DataConnector(DatabaseType.Access, sourcePath, database, null, null, true);
          }
          else // server based V8 project 
          {
            v8Conn = new DataConnector(m_serverInfo);
          }
          #endregion

          // Only a missing Access engine fails here; the user has already seen a message box, and
          // the error is also shown beside the text box.
          if (!TryOpenV8SourceConnection(v8Conn, out var connectionError))
          {
            ClearInputs();
            errorProvider.SetError(textSourceProject, connectionError);
            if (v8Conn != null)
            {
              v8Conn.Close();
            }
            Cursor.Current = Cursors.Default;
            comboMappingFile.Enabled = false;
            buttonMappingFile.Enabled = false;
            return;
          }

          V8ProjectDataSet v8Project = new V8ProjectDataSet();
          // A load count of zero means the database holds none of the expected V8 data, which is
          // reported as "no V8 project"; a load without a P_T row is reported as an empty project.
          if (v8Project.Load(v8Conn, 0) > 0)
          {
            DataRow[] pRows = v8Project.DataRows("P_T", "", "");
            if (pRows.Length > 0)
            {
              if (m_serverInfo != null)
              {
                textSourceMediaPath.Text = V8ProjectDataSet.GetValue(pRows[0], "P_Path")?.ToString() ?? "";
              }
              textSourceName.Text = V8ProjectDataSet.GetValue(pRows[0], "P_Name")?.ToString() ?? "";
              textSourceLanguage.Text = V8ProjectDataSet.GetValue(pRows[0], "P_Language")?.ToString() ?? "";

              // For each object type the default catalog column wins and the numbered catalog
              // column is the fallback when it is empty. Templates have no fallback.
              source = V8ProjectDataSet.GetValue(pRows[0], "P_DefCatalogSection")?.ToString() ?? "";
              if (string.IsNullOrEmpty(source))
                source = V8ProjectDataSet.GetValue(pRows[0], "P_CatalogName1")?.ToString() ?? "";
              textSourceCatalog1.Text = source;

              source = V8ProjectDataSet.GetValue(pRows[0], "P_DefTemplateSection")?.ToString() ?? "";
              textSourceTemplate1.Text = source;

              source = V8ProjectDataSet.GetValue(pRows[0], "P_DefCatalogMH")?.ToString() ?? "";
              if (string.IsNullOrEmpty(source))
                source = V8ProjectDataSet.GetValue(pRows[0], "P_CatalogName2")?.ToString() ?? "";
              textSourceCatalog2.Text = source;

              source = V8ProjectDataSet.GetValue(pRows[0], "P_DefTemplateMH")?.ToString() ?? "";
              textSourceTemplate2.Text = source;

              source = V8ProjectDataSet.GetValue(pRows[0], "P_DefCatalogSat")?.ToString() ?? "";
              if (string.IsNullOrEmpty(source))
                source = V8ProjectDataSet.GetValue(pRows[0], "P_CatalogName3")?.ToString() ?? "";
              textSourceCatalog3.Text = source;

              source = V8ProjectDataSet.GetValue(pRows[0], "P_DefTemplateSat")?.ToString() ?? "";
              textSourceTemplate3.Text = source;

              textSourceDate.Text = V8ProjectDataSet.GetValue(pRows[0], "P_Date")?.ToString() ?? "";
              textSourceDescription.Text = V8ProjectDataSet.GetValue(pRows[0], "P_Memo")?.ToString() ?? "";

              errorProvider.SetError(textSourceProject, null);
              m_sourceProjectOK = true;
            }
            else
            {
              ClearInputs();
              source = Translation.Msg(CLASS_NAME, "MsgEmptyV8Project", "It seems to be an empty V8 project!");
              errorProvider.SetError(textSourceProject, source);
              VXMessageBox.Show(source, m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
          else
          {
            ClearInputs();
            source = Translation.Msg(CLASS_NAME, "MsgIllegalV8Project", "That seems to be no V8 project!");
            errorProvider.SetError(textSourceProject, source);
            VXMessageBox.Show(source, m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          // The connection is only needed to read the project row and is closed on every path that
          // reaches here.
          if (v8Conn != null) v8Conn.Close();

          if (m_sourceProjectOK)
          {
            // Stores the parent of the project folder, for example "C:\V8" for "C:\V8\Kanal", as
            // the future default for the media folder browser.
            Application.Configuration.Set("[ConverterCreateJob]", "V8RootFolder", ConfigControl.Write, Path.GetDirectoryName(v8Root));
            Application.Configuration.Save();
          }
          Cursor.Current = Cursors.Default;
        }
        else // if (Path.GetFileNameWithoutExtension(textSourceProject.Text).Length <= 255)
        {
          string source = Translation.Msg(CLASS_NAME, "MsgNameTooLong", "The project / file name is too long! Rename this project.");
          errorProvider.SetError(textSourceProject, source);
          VXMessageBox.Show(source, m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
          // Emptying the box makes the next validation skip the check, so the same message does
          // not come back on every focus change.
          textSourceProject.Text = "";

          ButtonHandler();
        }
      }

      if (!m_sourceProjectOK)
      {
        comboMappingFile.Enabled = false;
        buttonMappingFile.Enabled = false;
      }
      else
      {
        // Validating the media path refreshes m_sourceMediaOK and the Next button after a new
        // project was read.
        textSourceMediaPath_Validated(textSourceMediaPath, new EventArgs());
        if (!string.IsNullOrEmpty(textSourceCatalog1.Text))
        {
          // Upper-casing makes the key case-insensitive for MappingFileItem.IsMatching, at least
          // on this side.
          m_mappingKey = textSourceCatalog1.Text.ToUpper();

          List<MappingFileItem> preList = Enumerable.Where(m_mappingAssignment, x => x.IsMatching(m_mappingKey)).ToList();
          if (preList.Count == 0)
          {
            // With no match the full list itself becomes the data source, so files later added by
            // SetMappingPath also stay in m_mappingAssignment.
            preList = m_mappingAssignment;
          }
          comboMappingFile.DataSource = preList;
          // Selects the configured or fallback mapping file. SetCatalogMapping then fills the new
          // catalog combos from it and the project's language.
          SetDefaultMapping();

          comboMappingFile.Focus();
          SetCatalogMapping();
        }

        comboMappingFile.Enabled = true;
        buttonMappingFile.Enabled = true;
      }
    }

    /// <summary>
    /// Lets the user pick a V8 project database on a server. A valid connection is stored in
    /// m_serverInfo, its text is shown in the now read-only project box, and validation runs in
    /// server mode.
    /// </summary>
    private void buttonServerProject_Click(object sender, EventArgs e)
    {
      using (ConnectionManager conn = new ConnectionManager(m_mainTitle))
      {
        // Reopening the dialog starts from the last chosen server connection; a first open starts
        // from a new Standard connection.
        ConnectionInfo connBase = m_serverInfo == null ? new ConnectionInfo(DatabaseType.Standard) : m_serverInfo;

        conn.ConnectionInfo = connBase;
        conn.ValidDatabaseTypes = 3;
        if (conn.ShowDialog(ShowMode.Presetting, PresetMode.Class, Application.Configuration) == DialogResult.OK)
        {
          connBase = conn.ConnectionInfo;
          if (ConnectionInfo.IsValid(connBase))
          {
            textSourceProject.Text = connBase.ToString();
            textSourceProject.Enabled = false;
            m_serverInfo = connBase;
            textSourceProject_Validated(textSourceProject, new EventArgs());
          }
        }
      }
    }

    /// <summary>
    /// Without a current media path the browser starts at m_v8RootFolder; otherwise it starts at
    /// the parent of the current path, one level above it.
    /// </summary>
    private void buttonSourceMediaPath_Click(object sender, EventArgs e)
    {
      folderBrowserDialog.SelectedPath = string.IsNullOrEmpty(textSourceMediaPath.Text) ? m_v8RootFolder : Path.GetDirectoryName(textSourceMediaPath.Text);
      folderBrowserDialog.Description = Translation.Msg(CLASS_NAME, "MsgChooseMediaFolder", "Choose the appropriate source media folder");
      folderBrowserDialog.ShowNewFolderButton = false;

      if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
      {
        textSourceMediaPath.Text = folderBrowserDialog.SelectedPath;
        textSourceMediaPath_Validated(textSourceMediaPath, new EventArgs());
      }
    }
    /// <summary>
    /// Sets m_sourceMediaOK only when the folder exists. An empty path leaves the flag false
    /// without a message, and the Next button is refreshed in both cases.
    /// </summary>
    private void textSourceMediaPath_Validated(object sender, EventArgs e)
    {
      m_sourceMediaOK = false;
      if (!string.IsNullOrEmpty(textSourceMediaPath.Text))
      {
        Cursor.Current = Cursors.WaitCursor;
        string InvalidFolder = null;

        #region Check V8 folder structure
        DirectoryInfo di = new DirectoryInfo(textSourceMediaPath.Text);
        if (di.Exists)
        {
          errorProvider.SetError(textSourceMediaPath, null);
          m_sourceMediaOK = true;
        }
        else
        {
          InvalidFolder = Translation.Msg(CLASS_NAME, "MsgInvalidMediafolder", "Invalid source media path!");
          errorProvider.SetError(textSourceMediaPath, InvalidFolder);
          VXMessageBox.Show(InvalidFolder, m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        Cursor.Current = Cursors.Default;
      }
      ButtonHandler();
    }

    /// <summary>
    /// Lets the user pick any mapping file. SetMappingPath rejects a file that does not match the
    /// current project's catalog key, and the user is told so.
    /// </summary>
    private void buttonMappingFile_Click(object sender, EventArgs e)
    {
      openFileDialog.Title = m_mainTitle;
      openFileDialog.CheckFileExists = true;
      openFileDialog.CheckPathExists = true;
      openFileDialog.Multiselect = false;
      openFileDialog.RestoreDirectory = true;
      openFileDialog.InitialDirectory = Application.Environment.MappingPath;
      openFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltMapFileFilter", "VX mapping files (*.xml)|{0}|All files (*.*)|{1}", "*.xml", "*.*");
      openFileDialog.FilterIndex = 1;
      openFileDialog.DefaultExt = ".xml".Substring(1);
      openFileDialog.FileName = MappingFilePath;


      if (openFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        if (!SetMappingPath(openFileDialog.FileName))
        {
          VXMessageBox.Show(Translation.Msg(CLASS_NAME, "NotMatchingMappingFile", "Selected mapping file is not valid for selected project"));
        }
      }
    }

    /// <summary>
    /// Selects the mapping file at path in the combo, adding it when it is new, and validates it.
    /// It returns false, and clears the selection only in the first case, when the path is null,
    /// missing, the combo has no list yet, or a new file fails the catalog key.
    /// </summary>
    private bool SetMappingPath(string path)
    {
      if (path == null || !File.Exists(path) || comboMappingFile.DataSource == null)
      {
        comboMappingFile.SelectedItem = null;
        return false;
      }

      List<MappingFileItem> itemList = (List<MappingFileItem>)comboMappingFile.DataSource;
      MappingFileItem item = itemList.FirstOrDefault(x => x.Path == path);
      if (item == null)
      {
        item = new MappingFileItem(path);
        // An empty key means no project is loaded, so any file is accepted; otherwise a file
        // outside the list must match the key.
        if (m_mappingKey != string.Empty && !item.IsMatching(m_mappingKey))
        {
          return false;
        }
        itemList.Add(item);
        // A new list instance is assigned so the combo rebinds and shows the added item.
        comboMappingFile.DataSource = itemList.ToList();
      }

      comboMappingFile.SelectedItem = item;
      comboMappingFile_Validated(comboMappingFile, new EventArgs());
      return true;
    }

    /// <summary>
    /// Checks that the selected mapping file exists and, if so, rebuilds the catalog mapping. It is
    /// skipped entirely while m_onLoad is true, leaving m_mappingFileOK false until the next call.
    /// </summary>
    private void comboMappingFile_Validated(object sender, EventArgs e)
    {
      m_mappingFileOK = false;

      if (m_onLoad)
      {
        return;
      }

      // An empty selection leaves the flag false without a message; only a selected path that does
      // not exist is reported.
      if (!string.IsNullOrEmpty(MappingFilePath))
      {
        if (File.Exists(MappingFilePath))
        {
          errorProvider.SetError(comboMappingFile, null);
          m_mappingFileOK = true;
          SetCatalogMapping();
        }
        else
        {
          string InvalidFile = Translation.Msg(CLASS_NAME, "MsgInvalidMappingFile", "Invalid mapping file!");
          errorProvider.SetError(comboMappingFile, InvalidFile);
          VXMessageBox.Show(InvalidFile, m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      ButtonHandler();
    }

    /// <summary>
    /// Each selection change is validated at once, so new catalogs follow the chosen mapping file
    /// without leaving the combo.
    /// </summary>
    private void comboMappingFile_SelectedIndexChanged(object sender, EventArgs e)
    {
      comboMappingFile_Validated(sender, e);
    }

    /// <summary>
    /// Rebuilds the three new-catalog combos. It loads the mapping file, narrows the catalogs to
    /// the mapped country and language, adds the joined catalogs, preselects the catalog that the
    /// mapping assigns to each old catalog name and then reloads each template combo.
    /// </summary>
    private void SetCatalogMapping()
    {
      if (m_onLoad)
        return;

      m_country = null;
      m_language = null;

      #region allow changing cat/temp per input
      textSourceCatalog1.Text = textSourceCatalog1.Text;
      textSourceCatalog2.Text = textSourceCatalog2.Text;
      textSourceCatalog3.Text = textSourceCatalog3.Text;
      #endregion
      m_mapping = new MappingDataSet();

      // With no catalog headers available the combos end up empty instead of failing.
      IQueryable<CatalogHeader> catalogHeaders = (TemplateCatalogProvider.Instance.CatalogHeaders ?? Enumerable.Empty<CatalogHeader>())
                                                  .AsQueryable();

      // The catalog filter applies only when the mapping loads and gives both a country and a
      // language for the project language; otherwise all catalogs are offered.
      if (m_mapping.Load(MappingFilePath))
      {
        m_country = MappingDataSet.MapCountry(m_mapping, textSourceLanguage.Text);
        m_language = MappingDataSet.MapLanguage(m_mapping, textSourceLanguage.Text);
        if (!string.IsNullOrEmpty(m_country) && !string.IsNullOrEmpty(m_language))
        {
          catalogHeaders = catalogHeaders.Where(x => x.CAT_Country == m_country && x.CAT_Language == m_language);
        }
      }

      var catalogHeaderList = catalogHeaders.ToList();

      // Suppresses comboNewCatalog_SelectedIndexChanged while the data sources are swapped, so
      // templates are loaded once at the end instead of per binding event.
      m_onLoad = true;
      List<AdvancedItem> dataSource1 = catalogHeaderList
                                              .Where(r => r.CAT_ObjectType == "SEC")
                                              .Select(r => new AdvancedItem(new[] { r.CatalogName }, r.CAT_PK))
                                              .ToList();

      List<AdvancedItem> dataSource2 = catalogHeaderList
                                              .Where(r => r.CAT_ObjectType == "NOD")
                                              .Select(r => new AdvancedItem(new[] { r.CatalogName }, r.CAT_PK))
                                              .ToList();

      // The lateral list offers section catalogs as well as lateral catalogs.
      List<AdvancedItem> dataSource3 = catalogHeaderList
                                              .Where(r => r.CAT_ObjectType == "SEC" || r.CAT_ObjectType == "LAT")
                                              .Select(r => new AdvancedItem(new[] { r.CatalogName }, r.CAT_PK))
                                              .ToList();

      #region Add joins from config
      // The key uses the country and language from the mapping as "country_language", the same
      // form as the [CatalogJoining] keys cut at '.' in ShowDialog.
      if (m_catalogJoins.ContainsKey(m_country + "_" + m_language))
      {
        List<Join> joins = m_catalogJoins[m_country + "_" + m_language];
        foreach (Join join in joins)
        {
          if (join.ObjectType == "SEC")
          {
            dataSource1.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
            dataSource3.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
          }
          if (join.ObjectType == "NOD") dataSource2.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
          // Joined lateral catalogs go into the section list and the lateral list, just like
          // joined section catalogs.
          if (join.ObjectType == "LAT")
          {
            dataSource1.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
            dataSource3.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
          }
        }
      }
      #endregion

      comboNewSecCatalog.DataSource = dataSource1;
      comboNewNodCatalog.DataSource = dataSource2;
      comboNewLatCatalog.DataSource = dataSource3;

      #region set new template from mapping
      if (!string.IsNullOrEmpty(m_country) && !string.IsNullOrEmpty(m_language))
      {
        string key = null;

        // MapStandard can return several names separated by commas; only the first, trimmed, is
        // used. For example "Sections A, Sections B" selects the item displayed as "Sections A"
        // when the list has one.
        key = MappingDataSet.MapStandard(m_mapping, m_country, m_language, textSourceCatalog1.Text, "SEC");
        if (!string.IsNullOrEmpty(key))
        {
          key = key.Split(new char[] { ',' })[0].Trim();
          if (!string.IsNullOrEmpty(key))
          {
            // A name not found in the list gives Guid.Empty, and the combo keeps its current
            // selection.
            Guid catalog = dataSource1.FirstOrDefault(x => x.Display == key)?.Value as Guid? ?? Guid.Empty;
            if (catalog != Guid.Empty)
            {
              comboNewSecCatalog.GotoValueOrFirst(catalog);
            }
          }
        }

        key = null;

        key = MappingDataSet.MapStandard(m_mapping, m_country, m_language, textSourceCatalog2.Text, "NOD");
        if (!string.IsNullOrEmpty(key))
        {
          key = key.Split(new char[] { ',' })[0].Trim();
          if (!string.IsNullOrEmpty(key))
          {
            Guid catalog = dataSource2.FirstOrDefault(x => x.Display == key)?.Value as Guid? ?? Guid.Empty;
            if (catalog != Guid.Empty)
            {
              comboNewNodCatalog.GotoValueOrFirst(catalog);
            }
          }
        }

        key = null;

        key = MappingDataSet.MapStandard(m_mapping, m_country, m_language, textSourceCatalog3.Text, "LAT");
        if (!string.IsNullOrEmpty(key))
        {
          key = key.Split(new char[] { ',' })[0].Trim();
          if (!string.IsNullOrEmpty(key))
          {
            Guid catalog = dataSource3.FirstOrDefault(x => x.Display == key)?.Value as Guid? ?? Guid.Empty;
            if (catalog != Guid.Empty)
            {
              comboNewLatCatalog.GotoValueOrFirst(catalog);
            }
          }
        }
      }
      #endregion

      // Template combos are refreshed explicitly in section, node, lateral order because their
      // change events were muted during binding.
      m_onLoad = false;
      comboNewCatalog_SelectedIndexChanged(comboNewSecCatalog, new EventArgs());
      comboNewCatalog_SelectedIndexChanged(comboNewNodCatalog, new EventArgs());
      comboNewCatalog_SelectedIndexChanged(comboNewLatCatalog, new EventArgs());

      // These fallbacks are set only after the mapping lookups above, so they affect later catalog
      // changes, not the selections just made.
      if (string.IsNullOrEmpty(m_country))
        m_country = Application.CountryType;
      if (string.IsNullOrEmpty(m_language))
        m_language = Application.LanguageType;
    }

    /// <summary>
    /// Reloads the template combo that belongs to the changed new-catalog combo with the templates
    /// of that catalog. It then preselects the template the mapping assigns to the old template
    /// name, or the mapping's "START" entry when that gives nothing.
    /// </summary>
    private void comboNewCatalog_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_onLoad)
      {
        AdvancedCombo comboCatalog = (AdvancedCombo)sender;
        if (comboCatalog.SelectedValue == null)
        {
          return;
        }
        // Section is the default pair; the lateral and node combos switch to their own template
        // combo and old-template box.
        TextBox textTemplate = textSourceTemplate1;
        AdvancedCombo comboTemplate = comboNewSecTemplate;

        if (comboCatalog == comboNewLatCatalog)
        {
          comboTemplate = comboNewLatTemplate;
          textTemplate = textSourceTemplate3;
        }

        else if (comboCatalog == comboNewNodCatalog)
        {
          comboTemplate = comboNewNodTemplate;
          textTemplate = textSourceTemplate2;
        }


        // Only catalogs known to the provider get templates; for any other catalog the template
        // combo keeps its previous list.
        Guid catalogId = (Guid)comboCatalog.SelectedValue;
        if (TemplateCatalogProvider.Instance.CatalogHeaders?.Any(x => x.CAT_PK == catalogId) == true)
        {
          SYSTPL[] templates = XmlTemplates.GetAllSYSTPL().Where(t =>
                                                                 TemplateCatalogProvider.GetEntriesForACatalog(catalogId)
                                                                                  .Select(x => x.TemplateId)
                                                                                  .Contains(t.TPL_PK))
                                                         .ToArray();

          // Two fixed template ids are left out of every template list.
          comboTemplate.DataSource = templates.Where(r => !r.TPL_PK.Equals(new Guid("{54147c93-1dbc-4eee-ada1-e1d246126b36}"))
                                                  && !r.TPL_PK.Equals(new Guid("{04a3f412-2d83-4ed5-ac48-4d7ce4a07afc}")))
                                             .ToArray();

          // Without both country and language only the list is filled, and no template is
          // preselected.
          if (!string.IsNullOrEmpty(m_country) && !string.IsNullOrEmpty(m_language))
          {
            string key;

            key = null;

            if (!string.IsNullOrEmpty(textTemplate.Text))
            {
              key = MappingDataSet.MapTemplate(m_mapping, m_country, m_language, textTemplate.Text);
            }
            if (string.IsNullOrEmpty(key))
            {
              key = MappingDataSet.MapTemplate(m_mapping, m_country, m_language, "START");
            }
            if (!string.IsNullOrEmpty(key))
            {
              // As with catalogs, only the first comma-separated key is used. It is compared to
              // TemplateKey without regard to case, and the first match wins.
              key = key.Split(new char[] { ',' })[0].Trim();

              if (!string.IsNullOrEmpty(key))
              {
                var assignTemplate = TemplateCatalogProvider.Instance.TemplateFiles
                                                                     .FirstOrDefault(t => t.TemplateKey.Equals(key, StringComparison.OrdinalIgnoreCase));
                if (assignTemplate != null)
                {
                  comboTemplate.GotoValueOrFirst(assignTemplate.TemplateId);
                }
              }
            }
          }
        }
      }
    }
    #endregion

    #region TargetProject stuff

    /// <summary>
    /// Builds the target database name from the source and writes matching server, path and
    /// database fields into loginProperties, then copies them into m_targetInfo and sets
    /// m_targetConnOK from its validity. Preset 0 only copies; 1 keeps a typed server name; 2
    /// resets it.
    /// </summary>
    private void SetFinalTarget(int preset)
    {
      m_targetConnOK = false;
      if (!m_onLoad)
      {
        if (preset > 0)
        {
          String dbName;
          if (m_serverInfo != null)
          {
            // For server sources the target is named after the source database; for Express
            // sources without a database name, the user name is used instead.
            dbName = BaseProvider.ValidDatabaseName(m_serverInfo.DatabaseName, loginProperties.ConnectionInfo.DatabaseType);
            if (string.IsNullOrEmpty(dbName) && m_serverInfo.DatabaseType == DatabaseType.Express)
            {
              dbName = BaseProvider.ValidDatabaseName(m_serverInfo.UserName, loginProperties.ConnectionInfo.DatabaseType);
            }
          }
          else
            dbName = BaseProvider.ValidDatabaseName(Path.GetFileNameWithoutExtension(textSourceProject.Text), loginProperties.ConnectionInfo.DatabaseType);

          if (loginProperties.ConnectionInfo.DatabaseType == DatabaseType.SqlCe40)
          {
            loginProperties.comboAuthentication.SelectedValue = AuthenticationType.NotApplicable;
            // File-based targets live in "<project root>\<name>\DB" and get their extension
            // appended once, for example "Kanal" becomes "Kanal.sdf" for SqlCe40 or "Kanal.db3"
            // for SqlLite, while a name already ending in it stays as is.
            loginProperties.textServerOrPathName.Text = Path.Combine(m_projectRoot, dbName, "DB");
            if (!dbName.EndsWith(".sdf"))
              loginProperties.textDatabaseName.Text = dbName + ".sdf";
            else
              loginProperties.textDatabaseName.Text = dbName;
          }
          else if (loginProperties.ConnectionInfo.DatabaseType == DatabaseType.SqlLite)
          {
            loginProperties.comboAuthentication.SelectedValue = AuthenticationType.NotApplicable;
            loginProperties.textServerOrPathName.Text = Path.Combine(m_projectRoot, dbName, "DB");
            if (!dbName.EndsWith(".db3"))
              loginProperties.textDatabaseName.Text = dbName + ".db3";
            else
              loginProperties.textDatabaseName.Text = dbName;
          }
          else if (preset == 1)
          {
            if (string.IsNullOrEmpty(loginProperties.textServerOrPathName.Text))
            {
              // ".\SQLEXPRESS" is split at the backslash into the server "." and the instance
              // "SQLEXPRESS".
              loginProperties.textServerOrPathName.Text = CoreLib.PartOf(1, ".\\SQLEXPRESS", @"\");
              loginProperties.textServiceNameOrTNS.Text = CoreLib.PartOf(2, ".\\SQLEXPRESS", @"\", true);
            }
            if (loginProperties.ConnectionInfo.DatabaseType == DatabaseType.Express)
              loginProperties.comboAuthentication.SelectedValue = AuthenticationType.UseLoginID;
            loginProperties.textDatabaseName.Text = dbName;
          }
          else if (preset == 2)
          {
            loginProperties.textServerOrPathName.Text = CoreLib.PartOf(1, ".\\SQLEXPRESS", @"\");
            loginProperties.textServiceNameOrTNS.Text = CoreLib.PartOf(2, ".\\SQLEXPRESS", @"\", true);
            if (loginProperties.ConnectionInfo.DatabaseType == DatabaseType.Express)
              loginProperties.comboAuthentication.SelectedValue = AuthenticationType.UseLoginID;
            loginProperties.textDatabaseName.Text = dbName;
          }

          // The local data folder always points to the project subfolder, whatever the target
          // type.
          loginProperties.textLocalDataFolder.Text = Path.Combine(m_projectRoot, dbName + @"\DB");

          m_databaseName = dbName;
        }

        // Field-by-field copy into the existing m_targetInfo object, so the instance used in
        // SaveOptions and ConvertDirect stays the same.
        m_targetInfo.DatabaseType = loginProperties.ConnectionInfo.DatabaseType;
        m_targetInfo.Authentication = loginProperties.ConnectionInfo.Authentication;
        m_targetInfo.DataSource = loginProperties.ConnectionInfo.DataSource;
        m_targetInfo.DatabaseName = loginProperties.ConnectionInfo.DatabaseName;
        m_targetInfo.UserName = loginProperties.ConnectionInfo.UserName;
        m_targetInfo.Password = loginProperties.ConnectionInfo.Password;
        m_targetInfo.Options = loginProperties.ConnectionInfo.Options;
        if (ConnectionInfo.IsValid(m_targetInfo)) m_targetConnOK = true;
      }
    }

    /// <summary>
    /// A change of target type in loginProperties recomputes the target with preset 2, which resets
    /// the server to the local SQLEXPRESS.
    /// </summary>
    private void DatabaseTypeChanged(object sender, DatabaseType dbType)
    {
      SetFinalTarget(2);
    }

    /// <summary>
    /// Ensures that a chosen folder ends in "&lt;database&gt;\DB". For example "D:\Projects" with
    /// m_databaseName "Kanal" becomes "D:\Projects\Kanal\DB", while "D:\Projects\Kanal\DB" is kept
    /// as it is. An empty input falls back to the current local data folder.
    /// </summary>
    private void ServerOrPathChanged(object sender, string pathIn, out string pathOut)
    {
      if (!string.IsNullOrEmpty(pathIn))
      {
        if (pathIn.EndsWith(m_databaseName + "\\DB", StringComparison.OrdinalIgnoreCase))
        {
          pathOut = pathIn;
        }
        else
        {
          pathOut = Path.Combine(pathIn, m_databaseName + "\\DB");
        }
      }
      else
      {
        pathOut = loginProperties.textLocalDataFolder.Text;
      }
    }

    #endregion

    /// <summary>
    /// Rebuilds the summary table from the current control values, options and m_targetInfo, so it
    /// must run after SetFinalTarget, as ShowPanel does.
    /// </summary>
    private void SetSummary()
    {
      m_summary.Rows.Clear();

      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary01", "V8 source project"), textSourceProject.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary02", "V8 source media path"), textSourceMediaPath.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary03", "VX mapping file"), comboMappingFile.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary04", "Create object history"), checkCreateObjectHistory.Checked.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary05", "Simulate converting"), checkSimulate.Checked.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary06", "Simulation quota"), textSimQuota.Text);

      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary10", "Old V8 section catalog"), textSourceCatalog1.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary11", "New VX section catalog"), comboNewSecCatalog.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary12", "New VX section template"), comboNewSecTemplate.Text);

      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary13", "Old V8 node catalog"), textSourceCatalog2.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary14", "New VX node catalog"), comboNewNodCatalog.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary15", "New VX node template"), comboNewNodTemplate.Text);

      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary16", "Old V8 lateral catalog"), textSourceCatalog3.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary17", "New VX lateral catalog"), comboNewLatCatalog.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary18", "New VX lateral template"), comboNewLatTemplate.Text);

      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary20", "The 2nd section key is composed of Leg + Section Name"), m_2ndSectionKeyIsLegAndKey.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary21", "The 2nd node key is composed of Leg + Node Name"), m_2ndNodeKeyIsLegAndKey.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary211", "Satelite name is equal to section name"), m_satNameIsSectionName.ToString(CoreLib.CHECKY));

      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary22", "Create Default Job"), m_createDefaultJob.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary23", "Create Default Technical Asset"), m_createDefaultTEA.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary24", "Use old Cover Model (v8 Cover Model)"), m_useOldCoverModel.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary25", "Use old GEO Model (v8 GEO Model)"), m_useOldGEOModel.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary26", "Use old Lateral Model (v8 Lateral Model)"), m_useOldLateralModel.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary27", "Create Batch instead of copy Files"), m_createBatchCopy.ToString(CoreLib.CHECKY));
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary28", "Normalize flow direction (start node to downstream)"), m_normalizeFlowDir.ToString(CoreLib.CHECKY));

      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary30", "VX target database type"), m_targetInfo.DatabaseTypeText);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary31", "VX target authentication"), m_targetInfo.Authentication.ToString());
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary32", "VX target data source"), m_targetInfo.DataSource);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary33", "VX target database"), m_targetInfo.DatabaseName);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary34", "VX target user name"), m_targetInfo.UserName);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary35", "VX target project path"), loginProperties.textLocalDataFolder.Text);
      AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary36", "VX meta suffix"), m_metaSuffix);
    }

    /// <summary>
    /// Loads defaults from the [ConverterCreateJob] config section for the blocks selected by
    /// panelMask: 1 paths and console, 2 mapping and simulation controls, 4 conversion options, 8
    /// target connection. It does nothing while m_onLoad is true.
    /// </summary>
    private void GetDefaults(int panelMask)
    {
      if (!m_onLoad)
      {
        if ((panelMask & 1) != 0)
        {
          // A folder already set through the V8RootFolder property wins over the config value and
          // the hard default.
          if (string.IsNullOrEmpty(m_v8RootFolder)) m_v8RootFolder = BaseConfig.Scalar<string>(m_configuration.Get("[ConverterCreateJob]", "V8RootFolder", null, true, true), 0);

          if (string.IsNullOrEmpty(m_v8RootFolder)) m_v8RootFolder = @"C:\V8_Projects";

          m_showConsole = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "ShowConsole", false, true, true), 0);
        }
        if ((panelMask & 2) != 0)
        {
          SetDefaultMapping();

          checkCreateObjectHistory.Checked = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "CreateObjectHistory", false, true, true), 0);

          // Simulation is never restored from config; each run starts unchecked, while the quota
          // is restored.
          checkSimulate.Checked = false;

          textSimQuota.Text = BaseConfig.Scalar<int>(m_configuration.Get("[ConverterCreateJob]", "SimulatingQuota", 10, true, true), 0).ToString() ?? "";
        }

        if ((panelMask & 4) != 0)
        {
          m_2ndSectionKeyIsLegAndKey = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "2ndSectionKeyIsLegAndKey", true, true, true), 0);
          m_2ndNodeKeyIsLegAndKey = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "2ndNodeKeyIsLegAndKey", true, true, true), 0);
          m_satNameIsSectionName = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "SatNameIsSectionName", false, true, true), 0);
          m_createDefaultJob = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "CreateDefaultJob", true, true, true), 0);
          m_createDefaultTEA = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "CreateDefaultTEA", true, true, true), 0);
          m_configuration.Get("[ConverterCreateJob]", "UseOldCoverModel", false, true, true);
          // The config entry is read, which may create it, but the value is not used; this option
          // is always false.
          m_useOldCoverModel = false;  // option hidden; always native VX model
          m_useOldGEOModel = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "UseOldGEOModel", false, true, true), 0);
          m_configuration.Get("[ConverterCreateJob]", "UseOldLateralModel", true, true, true);
          m_useOldLateralModel = true;  // option hidden; always v8 Lateral Model
          m_createBatchCopy = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "CreateBatchCopy", false, true, true), 0);
          m_normalizeFlowDir = BaseConfig.Scalar<bool>(m_configuration.Get("[ConverterCreateJob]", "NormalizeFlowDir", true, true, true), 0);
        }

        if ((panelMask & 8) != 0)
        {
          if (string.IsNullOrEmpty(m_projectRoot)) m_projectRoot = Application.Environment.ProjectRoot;

          object[] rv = m_configuration.Get("[ConverterCreateJob]", "TargetConnection", null, true, true);
          // The stored connection is used only when it has at least six values, in the order
          // SaveOptions writes them: type, data source, user, scrambled password, integrated
          // security, meta suffix.
          if (rv.Length > 5)
          {
            m_targetInfo.DatabaseTypeText = BaseConfig.Scalar<string>(rv, 0);
            m_targetInfo.DataSource = BaseConfig.Scalar<string>(rv, 1);
            // The stored database name is not restored; SetFinalTarget later derives it from the
            // source project.
            m_targetInfo.DatabaseName = "<none>";
            m_targetInfo.UserName = BaseConfig.Scalar<string>(rv, 2);
            string scrambledPassword = BaseConfig.Scalar<string>(rv, 3);
            if (!string.IsNullOrEmpty(scrambledPassword))
              m_targetInfo.Password = new CryptoCoder().DecryptString(scrambledPassword);
            else
              m_targetInfo.Password = null;
            m_targetInfo.IntegratedSecurity = BaseConfig.Scalar<bool>(rv, 4);
            m_metaSuffix = BaseConfig.Scalar<string>(rv, 5);
            if (string.IsNullOrEmpty(m_metaSuffix)) m_metaSuffix = "_Meta";
          }
          if (!ConnectionInfo.IsValid(m_targetInfo))
          {
            // Falls back to the connection saved by the ConnectionManager when the converter's own
            // entry is missing or invalid.
            m_targetInfo = LoginProperties.LoadFromConfig(m_configuration, "ConnectionManager");
          }

          // Whatever was loaded, the target is forced to a local SqlLite file with no server or
          // credentials; only values such as the meta suffix survive.
          m_targetInfo.DatabaseType = DatabaseType.SqlLite;
          m_targetInfo.DataSource = null;
          m_targetInfo.Authentication = AuthenticationType.NotApplicable;
          m_targetInfo.UserName = null;
          m_targetInfo.Password = null;
          loginProperties.BeforePreset(m_mainTitle, 35);
          loginProperties.Preset(m_targetInfo);
          loginProperties.ProjectsPath = m_projectRoot;
          loginProperties.AfterPreset(PresetMode.None, m_configuration);

          // The handlers are subscribed each time block 8 runs, which ShowDialog does once;
          // Dispose removes them.
          loginProperties.OnServerOrPathChanged += ServerOrPathChanged;
          loginProperties.OnDatabaseTypeChanged += DatabaseTypeChanged;
        }
      }
    }

    /// <summary>
    /// Picks a mapping file in this order: the one saved in config, the first listed file whose
    /// path does not end in "Mapping.xml", then "Mapping.xml" in the mapping folder. Nothing
    /// happens while the combo has no list.
    /// </summary>
    private void SetDefaultMapping()
    {
      if (comboMappingFile.DataSource == null || SetMappingPath(BaseConfig.Scalar<string>(m_configuration.Get("[ConverterCreateJob]", "MappingFile", null, true, true), 0)))
      {
        return;
      }

      var itemList = (List<MappingFileItem>)comboMappingFile.DataSource;
      // For example, with "DE.xml" and "Mapping.xml" listed and no saved path, "DE.xml" is chosen;
      // with only "Mapping.xml", the last step selects it.
      var fallback = itemList.FirstOrDefault(x => !x.Path.EndsWith("Mapping.xml"));

      if (SetMappingPath(fallback?.Path) == false)
      {
        SetMappingPath(Path.Combine(Application.Environment.MappingPath, "Mapping.xml"));
      }
    }

    /// <summary>
    /// Clears the media path and project info only; old catalog and template boxes keep their
    /// values until the next successful load.
    /// </summary>
    private void ClearInputs()
    {
      textSourceMediaPath.Text = "";
      textSourceName.Text = "";
      textSourceLanguage.Text = "";
      textSourceDate.Text = "";
      textSourceDescription.Text = "";
    }

    /// <summary>
    /// Opens the source with OleDb once, only for Access connections, to find out whether the
    /// Access engine is installed. Other types and a null connector pass; other open errors are
    /// ignored here and returns true, so only a missing engine stops the caller.
    /// </summary>
    private bool TryOpenV8SourceConnection(DataConnector v8Conn, out string errorMessage)
    {
      errorMessage = null;
      if (v8Conn == null || v8Conn.GetDatabaseType() != DatabaseType.Access && v8Conn.GetDatabaseType() != DatabaseType.Access2007)
      {
        return true;
      }

      try
      {
        using (OleDbConnection conn = new OleDbConnection(v8Conn.ToString()))
        {
          conn.Open();
        }
      }
      catch (Exception ex)
      {
        if (IsAccessDatabaseEngineMissing(ex))
        {
          errorMessage = Translation.Msg(CLASS_NAME, "MsgAccessEngineNotInstalled", "Microsoft Access Database Engine is not installed on this machine. Install Microsoft Access or Microsoft 365 Access, then try the V8 to VX Converter again.");
          VXMessageBox.Show(this, errorMessage, m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Walks the exception and its inner exceptions. "provider is not registered" at any level is
    /// enough, while "class not registered" counts only after an ACE or Jet provider name was seen
    /// at the same or an outer level.
    /// </summary>
    internal static bool IsAccessDatabaseEngineMissing(Exception exception)
    {
      bool isOleDbProviderError = false;

      while (exception != null)
      {
        string message = exception.Message;
        if (!string.IsNullOrEmpty(message))
        {
          // Example: an outer message naming Microsoft.ACE.OLEDB and an inner message "Class not
          // registered" give true; "Class not registered" alone gives false.
          if (message.IndexOf("Microsoft.ACE.OLEDB", StringComparison.OrdinalIgnoreCase) >= 0
              || message.IndexOf("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase) >= 0)
          {
            isOleDbProviderError = true;
          }

          if (message.IndexOf("provider is not registered", StringComparison.OrdinalIgnoreCase) >= 0)
          {
            return true;
          }

          if (isOleDbProviderError && message.IndexOf("class not registered", StringComparison.OrdinalIgnoreCase) >= 0)
          {
            return true;
          }
        }

        exception = exception.InnerException;
      }

      return false;
    }

    /// <summary>
    /// Tooltips are set on first hover, so their text comes from the translation current at that
    /// moment.
    /// </summary>
    private void button_MouseHover(object sender, EventArgs e)
    {
      if (sender == buttonSourceProject)
        toolTip.SetToolTip(buttonSourceProject, Translation.Tip(CLASS_NAME, "cmdSourceProject", "Choose the V8 source project file"));
      else if (sender == buttonServerProject)
        toolTip.SetToolTip(buttonServerProject, Translation.Tip(CLASS_NAME, "cmdServerProject", "Choose the V8 server project database"));
      else if (sender == buttonSourceMediaPath)
        toolTip.SetToolTip(buttonSourceMediaPath, Translation.Tip(CLASS_NAME, "cmdSourceMediaPath", "Choose the V8 source media path"));
      else if (sender == buttonMappingFile)
        toolTip.SetToolTip(buttonMappingFile, Translation.Tip(CLASS_NAME, "cmdMappingFile", "Choose the V8->V9 converter mapping file"));
    }

    #region Control handling

    /// <summary>
    /// Uses non-short-circuit &amp; on bools, which gives the same result as &amp;&amp; here since
    /// the operands are plain fields.
    /// </summary>
    public bool EntriesCompletely
    {
      get { return m_sourceProjectOK & m_sourceMediaOK & m_mappingFileOK; }
    }

    public bool TargetCompletely
    {
      get { return m_targetConnOK; }
    }

    /// <summary>
    /// Enables Next on the source and target steps only when their checks pass. It then grants
    /// loading of later steps: options and target need a complete source, and the summary needs
    /// both source and target.
    /// </summary>
    private void ButtonHandler()
    {
      switch (m_currentPanel)
      {

        case "panSource":
          if (EntriesCompletely)
            SetPropertiesBtnNext(true, true);
          else
            SetPropertiesBtnNext(true, false);
          break;
        case "panTarget":
          if (TargetCompletely)
            SetPropertiesBtnNext(true, true);
          else
            SetPropertiesBtnNext(true, false);
          break;
        default:

          break;
      }


      if (EntriesCompletely && TargetCompletely)
      {
        UpdatePermissionToLoad("panOptions", true);
        UpdatePermissionToLoad("panTarget", true);
        UpdatePermissionToLoad("panSummary", true);
      }
      else if (EntriesCompletely)
      {
        UpdatePermissionToLoad("panOptions", true);
        UpdatePermissionToLoad("panTarget", true);
        UpdatePermissionToLoad("panSummary", false);
      }
      else
      {
        UpdatePermissionToLoad("panOptions", false);
        UpdatePermissionToLoad("panTarget", false);
        UpdatePermissionToLoad("panSummary", false);
      }
    }

    /// <summary>
    /// Persists the mapping file, history, quota and target connection. The TargetConnection value
    /// order must match the indices GetDefaults reads.
    /// </summary>
    private void SaveOptions()
    {
      m_configuration.Set("[ConverterCreateJob]", "MappingFile", ConfigControl.Write, MappingFilePath);
      m_configuration.Set("[ConverterCreateJob]", "CreateObjectHistory", ConfigControl.Write, checkCreateObjectHistory.Checked);
      // A quota that is not a number is stored as whatever CoreLib.ToInt returns for it.
      m_configuration.Set("[ConverterCreateJob]", "SimulatingQuota", ConfigControl.Write, CoreLib.ToInt(textSimQuota.Text));

      string scrambledPassword = null;
      if (!string.IsNullOrEmpty(m_targetInfo.Password))
      {
        // The password is stored only in encrypted form, and an empty password is stored as null.
        scrambledPassword = new CryptoCoder().EncryptString(m_targetInfo.Password);
      }
      m_configuration.Set("[ConverterCreateJob]", "TargetConnection", ConfigControl.Write,
                                                                      m_targetInfo.DatabaseTypeText,
                                                                      m_targetInfo.DataSource,
                                                                      m_targetInfo.UserName,
                                                                      scrambledPassword,
                                                                      m_targetInfo.IntegratedSecurity,
                                                                      m_metaSuffix);
      m_configuration.Save();
    }
    #region wizardSettingsButton_Click
    /// <summary>
    /// After the settings dialog closes with OK, only the conversion options (mask 4) are reloaded
    /// from config, which that dialog presumably edits.
    /// </summary>
    protected override void wizardSettingsButton_Click(object sender, EventArgs e)
    {
      ConverterSettings wizardSettings = new ConverterSettings();
      if (wizardSettings.ShowDialog() == DialogResult.OK)
      {
        GetDefaults(4);
      }
    }
    #endregion

    protected override void btnBack_Click(object sender, EventArgs e)
    {
      base.btnBack_Click(sender, e);
    }

    /// <summary>
    /// Before the summary step is loaded, Next just moves forward. On the summary step it locks the
    /// wizard, saves the options and runs the conversion directly.
    /// </summary>
    protected override void btnNext_Click(object sender, EventArgs e)
    {
      if (!m_panSummaryOnLoaded)
      {
        base.btnNext_Click(sender, e);
        return;
      }

      SetAllButtonEnable();
      SetAllPanelLoadPermissionToFalse();

      //setting last site button permission and panel permision
      SaveOptions();
      // Jump directly to converting we want this always now
      SetProgressBarValues(null);
      ConvertDirect();
    }

    protected override void btnFinish_Click(object sender, EventArgs e)
    {
      base.btnFinish_Click(sender, e);
    }

    public bool ShowConsole
    {
      get { return m_showConsole; }
      set { m_showConsole = false; }
    }

    /// <summary>
    /// Each call counts one step; the bar value is count divided by m_cntDivider. The text goes to
    /// the console window when m_showConsole is set, otherwise to the status label.
    /// </summary>
    private void ShowProgress(object sender, string text, System.Drawing.Color foreColor, System.Drawing.FontStyle style, int option)
    {
      m_cntRecords++;
      UpdateProgressBar(sender, (int)(m_cntRecords / m_cntDivider));
      if (m_showConsole)
      {
        ConsoleDebugger.WriteSpecial(text, foreColor);
      }
      else
      {
        UpdateStatusLabel(text);
      }
    }

    /// <summary>
    /// Returns true when the named database does not exist on the target server or was dropped. It
    /// returns false on an invalid connection, when the user declines a drop, when the drop fails
    /// or when the database is on a remote server.
    /// </summary>
    private bool CheckDatabase(ConnectionInfo serverInfo, string databaseName)
    {
      ShowProgress(this, Translation.Txt(CLASS_NAME, "txtCheckServer", "Checking server for existing project..."), Color.Black, FontStyle.Regular, 0);

      if (!ConnectionInfo.IsValid(serverInfo))
      {
        VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgInvalidConnection", "Invalid connection parameter! Enter the correct parameters on page 3."), m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        return false;
      }

      // A copy without a database name is used so that the check connects at server level, not to
      // the database being checked.
      ConnectionInfo serverInfo2 = new ConnectionInfo(serverInfo);
      serverInfo2.DatabaseName = null;

      DataConnectorUI serverConn = new DataConnectorUI(serverInfo2);
      if (serverConn.Exists(databaseName))
      {
        // Dropping is offered only for file databases and for SQLEXPRESS on this machine, meaning
        // "." or the workstation name; other servers must be cleaned up by hand.
        if (serverInfo2.DatabaseType == DatabaseType.SqlCe40 || serverInfo2.DatabaseType == DatabaseType.SqlLite
             || (serverInfo2.ServerOrPath.ToUpperInvariant().In(".", Application.WorkstationName)
                 && serverInfo2.Service.ToUpperInvariant() == "SQLEXPRESS"))
        {
          if (VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgDatabaseExists", "The database [{0}] exists already! Do you want to drop the database?", databaseName),
                                m_mainTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
          {
            Exception e = null;
            if (DataConnector.DropDatabase(serverInfo2.DatabaseType, serverInfo2.DataSource, databaseName, serverInfo2.UserName, serverInfo2.Password, ref e))
            {
              return true;
            }
            string errMsg = e == null ? "<none>" : e.Message;
            VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgCannotDrop", "Cannot drop the database! $ERR: {0}", errMsg),
                              m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
        else
        {
          VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgDropItManually", "The database [{0}] exists already! Drop it manually from far server!", databaseName),
                            m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        return false;
      }

      serverConn.Close();

      return true;
    }

    /// <summary>
    /// Runs the conversion. It derives source and target paths, refuses to overwrite existing
    /// target databases, opens the V8 source, creates the VX folder tree and both databases,
    /// configures the Converter from the wizard state and runs it. On success it offers to register
    /// the new project.
    /// </summary>
    private void ConvertDirect()
    {
      ShowProgress(this, Translation.Txt(CLASS_NAME, "txtStartConvert", "Starting project conversion..."), Color.Black, FontStyle.Regular, 0);
      #region Derive source path, database and filename
      string sourcePath = null;
      string v8Root = null;
      string database = null;
      string extension = null;

      string databasePath = null;

      if (m_serverInfo == null)
      {
        sourcePath = Path.GetDirectoryName(textSourceProject.Text);
        // File sources use the project file's folder; server sources use the media path. A
        // trailing "\DB" leaf is removed in both cases to get the V8 root.
        if (sourcePath.EndsWith(@"\DB"))
          v8Root = Path.GetDirectoryName(sourcePath);
        else
          v8Root = sourcePath;

        database = Path.GetFileNameWithoutExtension(textSourceProject.Text);
        extension = Path.GetExtension(textSourceProject.Text);
      }
      else
      {
        sourcePath = textSourceMediaPath.Text;
        if (sourcePath.EndsWith("\\DB"))
          v8Root = Path.GetDirectoryName(sourcePath);
        else
          v8Root = sourcePath;

        // Unlike textSourceProject_Validated, database is the file name without extension here,
        // for example "Kanal"; it becomes the file-based target names and the Convert argument.
        database = m_serverInfo.DatabaseName;
        if (string.IsNullOrEmpty(database) && m_serverInfo.DatabaseType == DatabaseType.Express) database = m_serverInfo.UserName;
      }
      #endregion

      #region Derive target path from connection
      // For file-based targets the data source, for example "C:\VX\Kanal\DB", gives the project
      // folder "C:\VX\Kanal"; server targets use "<project root>\<database name>".
      if (m_targetInfo.DatabaseType == DatabaseType.SqlCe40 || m_targetInfo.DatabaseType == DatabaseType.SqlLite)
      {
        // The "DB" leaf that SetFinalTarget appends (with either separator) is stripped, so the project
        // root and not its DB subfolder becomes the VX file structure root.
        if (m_targetInfo.DataSource.EndsWith("\\DB") || m_targetInfo.DataSource.EndsWith("/DB")) //Derived from ValvaRia "Create New Account" Page
          databasePath = Path.GetDirectoryName(m_targetInfo.DataSource);
        else  //Manual settings
          databasePath = m_targetInfo.DataSource;
      }
      else //SQL Server or Access
      {
        databasePath = Path.Combine(Application.Environment.ProjectRoot, m_targetInfo.DatabaseName);
      }
      #endregion

      String ext = null;
      ShowProgress(this, Translation.Txt(CLASS_NAME, "txtCheckDatabases", "Checking databases..."), Color.Black, FontStyle.Regular, 0);
      // ext stays null for server targets, which appends nothing when concatenated below.
      if (m_targetInfo.DatabaseType == DatabaseType.SqlCe40) ext = ".sdf";
      else if (m_targetInfo.DatabaseType == DatabaseType.SqlLite) ext = ".db3";

      if (ConnectionInfo.IsValid(m_targetInfo))
      {
        // Both the user and the meta database must be free. For example "Kanal.db3" checks
        // "Kanal.db3" and "Kanal_Meta.db3", while a server target "Kanal" checks "Kanal" and
        // "Kanal_Meta".
        if (!CheckDatabase(m_targetInfo, Path.GetFileNameWithoutExtension(m_targetInfo.DatabaseName) + ext))
        {
          SetAbortMessage(Translation.Txt(CLASS_NAME, "txtFinishAbort", "Process has been aborted by the user!"));
          return;
        }
        if (!CheckDatabase(m_targetInfo, Path.GetFileNameWithoutExtension(m_targetInfo.DatabaseName) + m_metaSuffix + ext))
        {
          SetAbortMessage(Translation.Txt(CLASS_NAME, "txtFinishAbort", "Process has been aborted by the user!"));
          return;
        }
      }

      DataConnector v8Conn;
      if (m_serverInfo != null)
      {
        v8Conn = new DataConnector(m_serverInfo);
      }
      else
      {
        // File based
        if (extension.Equals(".mdf", StringComparison.OrdinalIgnoreCase))
          // SQL Server based V8 project
          v8Conn = new DataConnector(DatabaseType.Standard, ".\\SQLEXPRESS", textSourceProject.Text, null, null, true, false, "ATTACH");
        else // Extension = .mdb
          // access based V8 project
          v8Conn = new DataConnector(DatabaseType.Access, sourcePath, database + extension, null, null, true);
      }

      // Progress restarts at zero for each run; the Converter's own events later advance the same
      // counter.
      m_cntRecords = 0;

      if (!TryOpenV8SourceConnection(v8Conn, out var connectionError))
      {
        SetAbortMessage(connectionError);
        // The early return happens before the try block, so the connection is closed here instead
        // of in finally.
        v8Conn.Close();
        return;
      }

      try
      {
        // Counts the records of the listed V8 tables, and adds the SI_T and NI_T tables a second
        // time. A source with no records skips conversion entirely and only the connection is
        // closed.
        m_maxRecords = v8Conn.CountRecords(new string[] { "P_T", "C_T", "S_T", "SI_T", "SO_T", "SF_T", "N_T", "NI_T", "NO_T", "NF_T", "NE_T", "NC_T", "R_T", "DR_T" })
                     + v8Conn.CountRecords(new string[] { "SI_T", "NI_T" });
        #region Convert project, if possible
        if (m_maxRecords > 0)
        {
          // Scales progress to about 500 steps. 12,345 records give 24.69, ceiled to 25, so the
          // last record shows about 494. 200 records give 0.4, which is not ceiled, so each step
          // advances the bar by 2.5.
          m_cntDivider = m_maxRecords / 500.0; //SimulationQuota
          if (m_cntDivider > 1) m_cntDivider = Math.Ceiling(m_cntDivider);

          V8FileStructure v8Files = new V8FileStructure(textSourceMediaPath.Text);
          V9FileStructure v9Files = new V9FileStructure(databasePath);
          // The VX folder tree is created before the databases, because their files go to
          // v9Files.DatabasePath.
          v9Files.Create();

          using (TORLATIX.ValvaRia.Converter.Converter convert = new TORLATIX.ValvaRia.Converter.Converter())
          {
            convert.ProtocolRoot = Application.Environment.ProtocolPath;
            convert.ShowProgress += ShowProgress;
            convert.V8Connector = v8Conn;
            convert.V8ProjectPath = v8Root;
            convert.V8DatabasePath = sourcePath;
            convert.V8PicturePath = v8Files.PicturePath;
            convert.V8VideoPath = v8Files.VideoPath;
            convert.V8InclinationPath = v8Files.InclinationPath;
            convert.V8DocumentPath = v8Files.DocumentPath;
            convert.V8DrawingPath = v8Files.DrawingPath;
            convert.V8SketchPath = v8Files.SketchPath;
            convert.V8DiscLabelPath = v8Files.DiscLabelPath;
            convert.V8LogoPath = v8Files.LogoPath;
            convert.V8PdfPath = v8Files.PdfPath;
            convert.V8ScanExplorer = v8Files.ScanExplorer;
            convert.V8TextPath = v8Files.TextPath;
            convert.V9FileStructure = v9Files;

            convert.SystemDatabase = Application.Environment.SystemDatabase;

            // Works on a copy so that m_targetInfo, which SaveOptions stores, keeps its original
            // values.
            ConnectionInfo userDatabase = new ConnectionInfo(m_targetInfo);
            if (userDatabase.DatabaseType == DatabaseType.Express)
            {
              userDatabase.IntegratedSecurity = false;
              userDatabase.MultiDB = true;
            }

            // File-based user databases are named after the source project, for example
            // "Kanal.db3", not after the name typed in the target step.
            if (userDatabase.DatabaseType == DatabaseType.SqlCe40 || userDatabase.DatabaseType == DatabaseType.SqlLite) userDatabase.DatabaseName = database + ext;

            #region Create or connect to user and meta database
            ShowProgress(this, Translation.Txt(CLASS_NAME, "txtCreateUserDatabase", "Creating user database..."), Color.Black, FontStyle.Regular, 0);
            UserDatabase.Create(20, userDatabase, v9Files.DatabasePath);

            if (userDatabase.DatabaseType == DatabaseType.Express)
            {
              // After creation, Express databases are opened as a login named after the database,
              // for example "KANAL" with password "kanal", and the database name is cleared.
              userDatabase.UserName = userDatabase.DatabaseName.ToUpperInvariant();
              userDatabase.Password = userDatabase.UserName.ToLowerInvariant();
              userDatabase.DatabaseName = null;
            }

            DataConnector connUserDB = new DataConnector(userDatabase);
            // The simulation flag is passed to the database wrappers as well as to the Converter.
            UserDatabase myUserDatabase = new UserDatabase(new DataConnector(connUserDB, "WCUSER", true), checkSimulate.Checked);
            convert.UserDatabase = myUserDatabase;
            //
            ConnectionInfo metaDatabase = new ConnectionInfo(m_targetInfo);
            if (userDatabase.DatabaseType == DatabaseType.Express)
            {
              metaDatabase.IntegratedSecurity = false;
              metaDatabase.MultiDB = true;
            }
            // The meta name is the user name plus the suffix: "Kanal_Meta.db3" for file targets
            // and "Kanal_Meta" for Standard and Express targets.
            if (userDatabase.DatabaseType == DatabaseType.SqlCe40 || userDatabase.DatabaseType == DatabaseType.SqlLite) metaDatabase.DatabaseName = database + m_metaSuffix + ext;
            else if (userDatabase.DatabaseType == DatabaseType.Standard || userDatabase.DatabaseType == DatabaseType.Express)
              metaDatabase.DatabaseName += m_metaSuffix;

            ShowProgress(this, Translation.Txt(CLASS_NAME, "txtCreateMetaDatabase", "Checking meta base..."), Color.Black, FontStyle.Regular, 0);
            MetaDatabase.Create(20, metaDatabase, v9Files.DatabasePath);

            if (metaDatabase.DatabaseType == DatabaseType.Express)
            {
              metaDatabase.UserName = metaDatabase.DatabaseName.ToUpperInvariant();
              metaDatabase.Password = metaDatabase.UserName.ToLowerInvariant();
              metaDatabase.DatabaseName = null;
            }

            DataConnector connMetaDB = new DataConnector(metaDatabase);
            MetaDatabase myMetaDatabase = new MetaDatabase(new DataConnector(connMetaDB, "WCMETA", true), checkSimulate.Checked);
            convert.MetaDatabase = myMetaDatabase;
            #endregion
            convert.WorkstationID = Application.WorkstationID;
            convert.ProjectOwner = BaseObjects.IsValid(Application.CurrentUser) ? Application.CurrentUser.UserName : @"<System>";

            convert.FullCopyMode = false;
            convert.CreateObjectHistory = checkCreateObjectHistory.Checked;
            convert.LogDuplicates = true;
            convert.SimulationMode = checkSimulate.Checked;
            convert.SimulationQuota = CoreLib.ToInt(textSimQuota.Text);
            convert.SectionKeyIsLegAndKey = m_2ndSectionKeyIsLegAndKey;
            convert.NodeKeyIsLegAndKey = m_2ndNodeKeyIsLegAndKey;
            convert.SatNameIsSectionName = m_satNameIsSectionName;
            convert.CreateTechAsset = m_createDefaultTEA;
            convert.CreateJob = m_createDefaultJob;
            convert.OldCoverModel = false;  // hidden option: always use native VX cover model
            convert.OldGEOModel = m_useOldGEOModel;
            convert.OldLateralModel = true;  // hidden option: always use v8 Lateral Model
            convert.CreateCopyBatch = m_createBatchCopy;
            convert.NormalizeFlowDir = m_normalizeFlowDir;
            // A catalog or template is handed over only when its combo has a selection; otherwise
            // the Converter's own value is left unchanged.
            if (comboNewSecCatalog.SelectedValue != null) convert.SecCatalogGuid = (Guid?)comboNewSecCatalog.SelectedValue;
            if (comboNewSecTemplate.SelectedValue != null) convert.SecTemplateGuid = (Guid?)comboNewSecTemplate.SelectedValue;
            if (comboNewNodCatalog.SelectedValue != null) convert.NodCatalogGuid = (Guid?)comboNewNodCatalog.SelectedValue;
            if (comboNewNodTemplate.SelectedValue != null) convert.NodTemplateGuid = (Guid?)comboNewNodTemplate.SelectedValue;
            if (comboNewLatCatalog.SelectedValue != null) convert.LatCatalogGuid = (Guid?)comboNewLatCatalog.SelectedValue;
            if (comboNewLatTemplate.SelectedValue != null) convert.LatTemplateGuid = (Guid?)comboNewLatTemplate.SelectedValue;
            convert.CatalogFilePath = Application.Environment.CatalogPath;
            convert.SchemaFilePath = Application.Environment.SchemaPath;
            convert.GlobalMetaDatabase = ValvaRia.ValvaRiaCommon.Application.GlobalMeta();

            if (m_showConsole) ConsoleDebugger.Open(false, "Start debugging...");
            Cursor.Current = Cursors.WaitCursor;

            DateTime start = DateTime.Now;

            // A false return from Convert is treated as success here, and true leads to the
            // error-log branch.
            if (!convert.Convert(database, MappingFilePath))
            {
              #region Set database information
              // Records the meta database in the user database and writes the project file only
              // after a successful conversion.
              myUserDatabase.SetMetaDbInfo(connMetaDB, Application.WorkstationID);
              #endregion

              #region Create project info file
              WCProject.CreateProjectVxFile(myUserDatabase, AutoNaming.DefaultInstance.CreateModel());
              #endregion
              ProgressMaximum();

              DateTime end = DateTime.Now;

              m_finishText = Translation.Txt(CLASS_NAME, "txtFinishSuccess", "Process has been successfully finished.");
              LinkFilePath = convert.ProcessLogFile;
              m_projectLogFile = convert.ProcessLogFile;
              SetSuccessfulMessage();

              string finishMessage = Translation.Msg(CLASS_NAME, "MsgRegisterDatabase", "V8 Project successfully converted (time used: {0}). Do you want to register the new project?", end - start);

              DialogResult res = VXMessageBox.Show(this, finishMessage,
                                                    m_mainTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
              // Registration is optional; choosing Yes registers both databases in the system
              // database and sets the process exit code to 1.
              if (res == DialogResult.Yes)
              {
                Application.Environment.SystemDatabase.RegisterUserDb(userDatabase, Translation.Txt(CLASS_NAME, "txtConverting", "Converting"), true, true);
                Application.Environment.SystemDatabase.RegisterMetaDb(metaDatabase, Translation.Txt(CLASS_NAME, "txtConverting", "Converting"), true, true);
                Environment.ExitCode = 1;
              }
            }
            else
            {
              m_finishText = Translation.Txt(CLASS_NAME, "txtFinishErrors", "Process has been finished with erros. Please check the ");
              LinkFilePath = convert.ErrorLogFile;
              m_projectLogFile = convert.ErrorLogFile;
              SetErrorsMessage();
              VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgConvertingFails", "Converting of v8 project fails, see error logfile for more information!"), m_mainTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The handler is detached before the Converter is disposed, because it holds a
            // reference to this form.
            convert.ShowProgress -= ShowProgress;
            if (m_showConsole) ConsoleDebugger.Close(false);
          }
        }
        #endregion
      }
      finally // Always close
      {
        // The source connection is closed even when the conversion throws; the Converter is
        // disposed by its using block.
        v8Conn.Close();
      }
    }

    public ProgramConfig Configuration
    {
      get { return m_configuration; }
      set { m_configuration = value; }
    }

    public SystemDatabase SystemDatabase
    {
      get { return m_systemDatabase; }
      set { m_systemDatabase = value; }
    }

    public string V8RootFolder
    {
      get { return m_v8RootFolder; }
      set { m_v8RootFolder = value; }
    }

    /// <summary>
    /// Reads the Path value of the selected MappingFileItem, since the combo's ValueMember is
    /// "Path"; it is null when nothing is selected.
    /// </summary>
    public string MappingFilePath
    {
      get { return comboMappingFile.SelectedValue as string; }
    }

    public string ProjectRoot
    {
      get { return m_projectRoot; }
      set { m_projectRoot = value; }
    }

    #endregion Control handling

    #region Dispose
    /// <summary>
    /// The handlers removed here are the designer subscriptions plus the two loginProperties events
    /// subscribed in GetDefaults; components holds the error provider and tooltip.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (m_isDisposed)
      {
        return;
      }
      m_isDisposed = true;

      if (disposing)
      {
        // Unhook event handlers
        buttonServerProject.Click -= new EventHandler(this.buttonServerProject_Click);
        buttonServerProject.MouseHover -= new EventHandler(this.button_MouseHover);
        

        comboMappingFile.SelectedIndexChanged -= new EventHandler(this.comboMappingFile_SelectedIndexChanged);
        comboMappingFile.Validated -= new EventHandler(this.comboMappingFile_Validated);
        buttonMappingFile.Click -= new EventHandler(this.buttonMappingFile_Click);
        buttonMappingFile.MouseHover -= new EventHandler(this.button_MouseHover);

        textSourceProject.Validated -= new EventHandler(this.textSourceProject_Validated);
        buttonSourceMediaPath.Click -= new EventHandler(this.buttonSourceMediaPath_Click);
        buttonSourceMediaPath.MouseHover -= new EventHandler(this.button_MouseHover);
        textSourceMediaPath.Validated -= new EventHandler(this.textSourceMediaPath_Validated);
        buttonSourceProject.Click -= new EventHandler(this.buttonSourceProject_Click);
        buttonSourceProject.MouseHover -= new EventHandler(this.button_MouseHover);

        comboNewLatCatalog.SelectedIndexChanged -= new EventHandler(this.comboNewCatalog_SelectedIndexChanged);
        comboNewNodCatalog.SelectedIndexChanged -= new EventHandler(this.comboNewCatalog_SelectedIndexChanged);
        comboNewSecCatalog.SelectedIndexChanged -= new EventHandler(this.comboNewCatalog_SelectedIndexChanged);

        loginProperties.OnServerOrPathChanged -= ServerOrPathChanged;
        loginProperties.OnDatabaseTypeChanged -= DatabaseTypeChanged;

        components?.Dispose();
      }
      base.Dispose(disposing);

    }
    #endregion

  }
}
