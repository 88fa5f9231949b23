/*
 * Runs the converter wizard through a WizardHost helper that writes the mapping and the V8 source,
 * runs actions against the wizard and gathers its messages. The main test walks the four pages,
 * lets Next on the summary page convert, then opens the resulting user database. There it checks
 * the converted project, nodes, section, inspection and observations, as well as the options
 * stored in the program settings. The remaining tests check that an empty or unreadable source
 * blocks the first page, and how IsAccessDatabaseEngineMissing tells a missing Access engine apart
 * from other open errors.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.APPS.Converter;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using Xunit;

namespace TORLATIX.ValvaRia.APPS.Converter.Tests
{
  /// <summary>
  /// xUnit runs tests in one named collection one after another, never in parallel with each other.
  /// </summary>
  [Collection("Wizard")]
  public class ConverterWizardTests
  {
    [Fact]
    public void WizardWalksItsPagesAndConvertsAnSqliteProject()
    {
      var host = new WizardHost();
      host.WriteMapping();
      ConnectionInfo source = host.WriteV8Project();
      string[] pages = new string[4];

      host.Run(wizard =>
      {
        pages[0] = wizard.CurrentPanel;
        WizardHost.SetServerSource(wizard, source);
        // The assertions that follow need this call to have filled the mapping path and the
        // section catalog and template.
        wizard.SetSourceProject(source.ToString());
        Assert.Equal(host.MappingFile, wizard.MappingFilePath);
        Assert.Equal(WizardHost.SectionCatalog, wizard.comboNewSecCatalog.SelectedValue);
        Assert.Equal(WizardHost.SectionTemplate, wizard.comboNewSecTemplate.SelectedValue);
        WizardHost.Next(wizard);
        pages[1] = wizard.CurrentPanel;
        WizardHost.Next(wizard);
        pages[2] = wizard.CurrentPanel;
        WizardHost.Next(wizard);
        pages[3] = wizard.CurrentPanel;
        WizardHost.Next(wizard); // on the summary: converts
      });

      // The page names are recorded before each Next, so this is the order in which the pages were
      // visited.
      Assert.Equal(new[] { "panSource", "panOptions", "panTarget", "panSummary" }, pages);
      Assert.Contains(host.Messages, m => m.Contains("successfully converted"));

      // <ProjectRoot>/DEMO/DB holds the databases; the VX folders (Pictures…) are made beside it.
      string projectFolder = Path.Combine(TORLATIXCommon.Application.Environment.ProjectRoot, "DEMO");
      string databaseFolder = Path.Combine(projectFolder, "DB");
      string userFile = Path.Combine(databaseFolder, "DEMO.db3");
      Assert.True(File.Exists(Path.Combine(databaseFolder, "DEMO_Meta.db3")));
      Assert.True(File.Exists(Path.Combine(projectFolder, "project.vx")));
      Assert.True(File.Exists(Path.Combine(projectFolder, "Pictures", "S1.jpg")));
      // The VX folders are made beside DB, not inside it, so no nested DB folder appears.
      Assert.False(Directory.Exists(Path.Combine(databaseFolder, "DB")));
      using (var user = new UserDatabase(new DataConnector(DataConnector.ForSqliteFile(userFile), "WCUSER", true), false))
      {
        user.ExecuteAction(context =>
        {
          var project = context.PROJECT.Single();
          Assert.Equal(("Demo", "DE", "de", "DEMO_Meta.db3"), (project.PRJ_Key, project.PRJ_Country, project.PRJ_Language, project.PRJ_MetaDatabase));
          var nodes = context.NODE.ToList().ToDictionary(n => n.OBJ_Key);
          // Depths and lengths are read back as decimals, exactly as converted.
          Assert.Equal(2.5m, nodes["MH1"].OBJ_DepthToInvert);
          var section = context.SECTION.Single();
          Assert.Equal((42.5m, "PVC"), (section.OBJ_Length, section.OBJ_Material));
          // flow direction 2: the start node becomes MH2
          Assert.Equal((nodes["MH2"].OBJ_PK, nodes["MH1"].OBJ_PK), (section.OBJ_FromNode_REF.Value, section.OBJ_ToNode_REF.Value));
          var inspection = context.SECINSP.Single();
          Assert.Equal((WizardHost.SectionCatalog, WizardHost.SectionTemplate), (inspection.INS_Catalog_REF.Value, inspection.INS_Template_REF.Value));
          // Sorted, so the check does not depend on the order of insertion.
          Assert.Equal(new[] { "BAB", "BCA" }, context.SECOBS.Select(o => o.OBS_OpCode).OrderBy(c => c).ToArray());
        });
      }

      // the options of the run are stored in the settings and read back by a new instance
      var settings = new ProgramConfig(TORLATIXCommon.Application.Configuration.FileName);
      // Scalar picks entry 0 of the stored value array.
      Assert.Equal(host.MappingFile, BaseConfig.Scalar<string>(settings.Get("[ConverterCreateJob]", "MappingFile", null, false, true), 0));
      object[] target = settings.Get("[ConverterCreateJob]", "TargetConnection", null, false, true);
      // Entry 0 must be "SQLite" and entry 5 must be "_Meta".
      Assert.Equal(("SQLite", "_Meta"), (BaseConfig.Scalar<string>(target, 0), BaseConfig.Scalar<string>(target, 5)));
    }

    [Fact]
    public void EmptySourceIsRefusedAtTheSourcePage()
    {
      var host = new WizardHost();
      string page = null;
      bool nextEnabled = true;

      host.Run(wizard =>
      {
        // With no source set, Next must leave the wizard on panSource and disable the button.
        WizardHost.Next(wizard);
        page = wizard.CurrentPanel;
        nextEnabled = WizardHost.Button(wizard, "btnNext").Enabled;
      });

      Assert.Equal(("panSource", false), (page, nextEnabled));
    }

    [Fact]
    public void UnreadableSourceIsRefusedWithItsMessage()
    {
      var host = new WizardHost();
      host.WriteMapping();
      string mdb = Path.Combine(host.Root, "OLD.mdb");
      // A text file that is not an Access database.
      File.WriteAllText(mdb, "no database");
      bool complete = true;

      host.Run(wizard =>
      {
        wizard.SetSourceProject(mdb);
        // The refused source must leave the entries incomplete.
        complete = wizard.EntriesCompletely;
      });

      // Access (OLE DB) cannot be opened here, so the file reads as no V8 project.
      Assert.Contains(host.Messages, m => m.Contains("That seems to be no V8 project!"));
      Assert.False(complete);
    }

    /// <summary>
    /// Engine-missing means either an outer message naming the ACE provider as not registered, or
    /// one naming Jet with an inner "Class not registered". The same text alone, or a missing file,
    /// counts as another error.
    /// </summary>
    [Theory]
    [InlineData("The 'Microsoft.ACE.OLEDB.12.0' provider is not registered on the local machine.", null, true)]
    [InlineData("Microsoft.Jet.OLEDB.4.0 failed", "Class not registered", true)]
    [InlineData("Class not registered", null, false)]
    [InlineData("Could not find file 'x.mdb'.", null, false)]
    public void AccessEngineMissingIsToldApartFromOtherOpenErrors(string outer, string inner, bool missing)
    {
      // The inner exception is built only when inner text is given.
      Exception error = inner == null ? new Exception(outer) : new Exception(outer, new Exception(inner));
      Assert.Equal(missing, ConverterWizard.IsAccessDatabaseEngineMissing(error));
    }
  }
}
