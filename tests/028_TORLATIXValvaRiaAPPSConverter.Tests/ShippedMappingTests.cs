/*
 * Checks the converter end to end with only the shipped defaults. Program.InstallDefaults fills an
 * empty template folder and the mapping folder. A WizardHost-built old project is switched to
 * English, and the wizard is driven through its pages until it converts. Inside the wizard the
 * test asserts the preselected mapping file, section catalog, section template and node catalog.
 * Afterwards it opens the converted user database and checks country and language, section values,
 * the inspection's catalog and template references, and the observation codes.
 */
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using Xunit;

namespace TORLATIX.ValvaRia.APPS.Converter.Tests
{
  /// <summary>
  /// xUnit does not run tests of the same "Wizard" collection in parallel, which matters because
  /// the host and this test set static folders and application settings.
  /// </summary>
  [Collection("Wizard")]
  public class ShippedMappingTests
  {
    [Fact]
    public void TheProgramsStartBringsTheDefaultMappingWhichTheWizardOffersAndConvertsWith()
    {
      var host = new WizardHost();
      // Only the shipped defaults: an empty template folder and mapping folder, filled by the program's start step.
      TemplateCatalogProvider.TemplateFolder = Path.Combine(host.Root, "ShippedTemplates");
      Program.InstallDefaults();
      ConnectionInfo source = host.WriteV8Project();
      using (var connection = new SqliteConnection("Data Source=" + Path.Combine(source.DataSource, source.DatabaseName)))
      {
        connection.Open();
        using (var command = connection.CreateCommand())
        {
          // Every project row gets the language English, so the conversion takes the English
          // entries of the default mapping; the result below is country GB and language EN.
          command.CommandText = "UPDATE P_T SET P_Language = @language";
          command.Parameters.AddWithValue("@language", "English");
          command.ExecuteNonQuery();
        }
      }
      string mapping = Path.Combine(TORLATIXCommon.Application.Environment.MappingPath, "Mapping.xml");
      // GUIDs the wizard must preselect for new sections and that the converted inspection must
      // reference.
      var sectionCatalog = new Guid("3ff9fd7b-ff92-4410-babe-0073b7e4da49");
      var sectionTemplate = new Guid("e81f0de6-6ed2-4a42-8c91-3b3722af265a");
      string offered = null;

      host.Run(wizard =>
      {
        WizardHost.SetServerSource(wizard, source);
        wizard.SetSourceProject(source.ToString());
        // The mapping combo box is private, so its shown text is read by reflection; it is
        // asserted after Run, outside the callback.
        offered = ((System.Windows.Forms.ComboBox)typeof(ConverterWizard).GetField("comboMappingFile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(wizard)).Text;
        Assert.Equal(mapping, wizard.MappingFilePath);
        Assert.Equal((sectionCatalog, sectionTemplate), ((Guid)wizard.comboNewSecCatalog.SelectedValue, (Guid)wizard.comboNewSecTemplate.SelectedValue));
        Assert.Equal(new Guid("bd348bda-d446-4d93-b642-2037827d4918"), wizard.comboNewNodCatalog.SelectedValue);
        for (int page = 0; page < 4; page++)
          WizardHost.Next(wizard); // the last on the summary converts
      });

      Assert.Equal("Default Mapping", offered);
      Assert.Contains(host.Messages, m => m.Contains("successfully converted"));
      // The converter writes the user database under the project root, in a folder named after the
      // old project DEMO.
      string userFile = Path.Combine(TORLATIXCommon.Application.Environment.ProjectRoot, "DEMO", "DB", "DEMO.db3");
      using (var user = new UserDatabase(new DataConnector(DataConnector.ForSqliteFile(userFile), "WCUSER", true), false))
      {
        user.ExecuteAction(context =>
        {
          Assert.Equal(("GB", "EN"), (context.PROJECT.Single().PRJ_Country, context.PROJECT.Single().PRJ_Language));
          Assert.Equal((42.5m, "PVC"), (context.SECTION.Single().OBJ_Length, context.SECTION.Single().OBJ_Material));
          var inspection = context.SECINSP.Single();
          Assert.Equal((sectionCatalog, sectionTemplate), (inspection.INS_Catalog_REF.Value, inspection.INS_Template_REF.Value));
          Assert.Equal(new[] { "BAB", "BCA" }, context.SECOBS.Select(o => o.OBS_OpCode).OrderBy(c => c).ToArray());
        });
      }
    }
  }
}
