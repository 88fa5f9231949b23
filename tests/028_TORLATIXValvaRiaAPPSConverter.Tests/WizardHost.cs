/*
 * Test helper that builds everything a converter wizard run needs inside a fresh temp folder. The
 * constructor points the application's static data root, configuration and template folder there
 * and writes one section catalog with its template. WriteMapping adds a mapping file naming that
 * catalog and template, and WriteV8Project creates a small old-layout SQLite project. Run then
 * shows a real ConverterWizard modally and executes a test's steps on it, while static helpers
 * reach its private buttons and fields by reflection. Because these settings are static, each new
 * host replaces those of the one before.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using TORLATIX.Data;
using TORLATIX.ValvaRia.APPS.Converter;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.APPS.Converter.Tests
{
  /// <summary>
  /// Runs the wizard modally as the program does; the steps run once it is shown, message boxes are
  /// recorded and answered with No.
  /// </summary>
  internal sealed class WizardHost
  {
    /// <summary>
    /// A new folder name per host, so no two runs share files.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "conv028-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Texts of the message boxes closed by AnswerMessageBoxes, in the order they were met.
    /// </summary>
    public readonly List<string> Messages = new List<string>();
    public static readonly Guid SectionCatalog = new Guid("6f1c2d3e-0000-4000-8000-000000000001");
    public static readonly Guid SectionTemplate = new Guid("6f1c2d3e-0000-4000-8000-000000000002");

    public WizardHost()
    {
      Directory.CreateDirectory(Root);
      // Static settings: every later host or test in the same process sees these until they are
      // set again.
      TORLATIXCommon.Application.Environment.DataRoot = Path.Combine(Root, "Data");
      TORLATIXCommon.Application.Configuration = new ProgramConfig(Path.Combine(Root, "Data", "Config", "ValvaRia.ini"));
      string templates = Path.Combine(Root, "Templates");
      Directory.CreateDirectory(Path.Combine(templates, "Catalogs"));
      // The template Key EN13508_SEC and the catalog name "EN 13508-2 Sections" are the values
      // WriteMapping's _Template and _Standard entries point at, and the catalog lists this
      // template by the same Id.
      File.WriteAllText(Path.Combine(templates, "SEC_EN.xml"), $"<Template Id=\"{SectionTemplate}\" Key=\"EN13508_SEC\" />");
      File.WriteAllText(Path.Combine(templates, "Catalogs", "sec.xml"),
        $"<Catalog Id=\"{SectionCatalog}\" Name=\"EN 13508-2 Sections\" ObjectType=\"SEC\" Country=\"DE\" Language=\"de\" BaseType=\"EN13508\" CustomType=\"STD\"><Templates><Template Id=\"{SectionTemplate}\" /></Templates></Catalog>");
      TemplateCatalogProvider.TemplateFolder = templates;
    }

    public string MappingFile => Path.Combine(TORLATIXCommon.Application.Environment.MappingPath, "Mapping_EN13508.xml");

    public void WriteMapping()
    {
      // Maps the old language Deutsch to DE/de and the old standard EN13508 to the catalog written
      // by the constructor, plus four column renames for nodes, sections and observations.
      File.WriteAllText(MappingFile, @"<Mapping>
  <_Language><V8Language>Deutsch</V8Language><Country>DE</Country><Language>de</Language></_Language>
  <_Standard><V8Column>EN13508</V8Column><Country>DE</Country><Language>de</Language><ObjectType>SEC</ObjectType><V9Value>EN 13508-2 Sections</V9Value></_Standard>
  <_Template><V8Column>START</V8Column><Country>DE</Country><Language>de</Language><V9Value>EN13508_SEC</V9Value></_Template>
  <_Column><V8Table>N_T</V8Table><V8Column>N_Depth</V8Column><V9Column>OBJ_DepthToInvert</V9Column></_Column>
  <_Column><V8Table>S_T</V8Table><V8Column>S_Length</V8Column><V9Column>OBJ_Length</V9Column></_Column>
  <_Column><V8Table>S_T</V8Table><V8Column>S_Material</V8Column><V9Column>OBJ_Material</V9Column></_Column>
  <_Column><V8Table>SO_T</V8Table><V8Column>SO_Code</V8Column><V9Column>OBS_OpCode</V9Column></_Column>
</Mapping>");
    }

    /// <summary>An old-layout project database (SQLite) named DEMO in V8/DB, with its media folder V8.</summary>
    public ConnectionInfo WriteV8Project()
    {
      string v8 = Path.Combine(Root, "V8");
      Directory.CreateDirectory(Path.Combine(v8, "DB"));
      Directory.CreateDirectory(Path.Combine(v8, "Picture"));
      File.WriteAllText(Path.Combine(v8, "Picture", "S1.jpg"), "picture");
      using (var connection = new SqliteConnection("Data Source=" + Path.Combine(v8, "DB", "DEMO")))
      {
        connection.Open();
        using (var command = connection.CreateCommand())
        {
          // Two nodes, one section 10 running from node 1 to node 2, one inspection 100 on that
          // section and two observations on that inspection; the whole script runs in a single
          // ExecuteNonQuery call.
          command.CommandText = @"
CREATE TABLE P_T (P_Name TEXT, P_Language TEXT, P_DefCatalogSection TEXT, P_DefTemplateSection TEXT, P_Path TEXT, P_Date TEXT, P_Memo TEXT);
CREATE TABLE N_T (N_ID INTEGER, N_Name TEXT, N_Depth REAL);
CREATE TABLE S_T (S_ID INTEGER, S_Name TEXT, S_N1_ID INTEGER, S_N2_ID INTEGER, S_Length REAL, S_Material TEXT, S_FlowDir INTEGER);
CREATE TABLE SI_T (SI_ID INTEGER, SI_S_ID INTEGER);
CREATE TABLE SO_T (SO_ID INTEGER, SO_SI_ID INTEGER, SO_Code TEXT);
INSERT INTO P_T VALUES ('Demo', 'Deutsch', 'EN13508', 'SEC', @path, '2020-05-04', 'old project');
INSERT INTO N_T VALUES (1, 'MH1', 2.5), (2, 'MH2', 3.0);
INSERT INTO S_T VALUES (10, 'MH1-MH2', 1, 2, 42.5, 'PVC', 2);
INSERT INTO SI_T VALUES (100, 10);
INSERT INTO SO_T VALUES (1000, 100, 'BAB'), (1001, 100, 'BCA');";
          // P_Path holds the V8 folder, the one that also contains the Picture folder.
          command.Parameters.AddWithValue("@path", v8);
          command.ExecuteNonQuery();
        }
      }
      // The database file is named DEMO with no extension, so DatabaseName is exactly that and
      // DataSource is its folder.
      return new ConnectionInfo(DatabaseType.SqlLite) { DataSource = Path.Combine(v8, "DB"), DatabaseName = "DEMO" };
    }

    /// <summary>Shows the wizard and runs the steps on it once it is on screen.</summary>
    public void Run(Action<ConverterWizard> steps)
    {
      // A failure inside the steps is kept here and rethrown once ShowDialog has returned, wrapped
      // so the original stays as InnerException.
      Exception failure = null;
      using (var wizard = new ConverterWizard())
      using (var timer = new Timer { Interval = 100 })
      {
        // ShowDialog blocks this thread in a modal message loop; this Windows Forms timer ticks
        // inside that loop every 100 ms and closes any message box the wizard opened, which would
        // otherwise halt the steps.
        timer.Tick += (s, e) => AnswerMessageBoxes(wizard);
        timer.Start();
        // BeginInvoke queues the steps so they start after the Shown handling returns and the form
        // is on screen; Close in finally ends ShowDialog even when a step throws.
        wizard.Shown += (s, e) => wizard.BeginInvoke(new Action(() =>
        {
          try { steps(wizard); }
          catch (Exception ex) { failure = ex; }
          finally { wizard.Close(); }
        }));
        wizard.ShowDialog();
      }
      if (failure != null)
        throw new Exception("Wizard steps failed", failure);
    }

    /// <summary>
    /// PerformClick runs the same handler as a user's click, including the conversion on the last
    /// page.
    /// </summary>
    public static void Next(ConverterWizard wizard) => Button(wizard, "btnNext").PerformClick();

    /// <summary>
    /// The field is looked up on the base class WizardUI because reflection on ConverterWizard does
    /// not return private fields declared in a base type.
    /// </summary>
    public static Button Button(ConverterWizard wizard, string name) =>
      (Button)typeof(TORLATIX.Core.UI.WizardUI).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);

    /// <summary>
    /// Hands the wizard a source connection directly through its private field.
    /// </summary>
    public static void SetServerSource(ConverterWizard wizard, ConnectionInfo source) =>
      typeof(ConverterWizard).GetField("m_serverInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wizard, source);

    private void AnswerMessageBoxes(Form wizard)
    {
      // OpenForms is copied first, since closing a box while enumerating it would change the
      // collection.
      foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
      {
        if (form == wizard || !form.GetType().FullName.Contains("MessageBox"))
          continue;
        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        // Uses the box's private msgbox_text field when its type has one, otherwise the window
        // caption.
        Messages.Add(text?.GetValue(form) as string ?? form.Text);
        // Setting DialogResult on a modal form closes it; every question is answered No.
        form.DialogResult = DialogResult.No;
      }
    }
  }
}
