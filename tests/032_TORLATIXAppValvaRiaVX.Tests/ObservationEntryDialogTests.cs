/*
 * Drives the modal observation entry dialog the way a user does and checks the saved SECOBS row.
 * The constructor redirects the data root and template folder to a new folder and writes an XML
 * catalog there. It then creates the main form, video container, project and a section with one
 * inspection referring to that catalog, and activates a section form. The test enters codes,
 * distance and parameter values from a callback queued when the dialog is shown, because
 * ShowDialog blocks until the dialog closes. Dispose puts back the global state the constructor
 * changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using Xunit;
using Super = TORLATIX.App.ValvaRia.SHARED.Shared;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// Entering an observation in the observation entry dialog (CUSTOM_CREATE_OBS) on a project the
    /// test makes, with an observation catalog of the template catalog: class "B" (structural) with
    /// base code "BA" (pipe) and its extension "BAB" (crack, clock position and width, the clock mandatory).
    /// </summary>
    public class ObservationEntryDialogTests : IDisposable
    {
        /// <summary>
        /// Each test class instance gets its own root folder for data and templates.
        /// </summary>
        private readonly string _root = ProgramRun.NewFolder();
        /// <summary>
        /// The previous template folder is kept so that Dispose can restore it for other tests.
        /// </summary>
        private readonly string _templateFolderBefore = TemplateCatalogProvider.TemplateFolder;
        /// <summary>
        /// This key is used as the catalog's Id in the XML and as the inspection's INS_Catalog_REF,
        /// which ties the inspection to this catalog.
        /// </summary>
        private readonly Guid _catalogKey = Guid.NewGuid();
        /// <summary>
        /// The crack code's Id is fixed here so the test can check OBS_Code_REF after saving.
        /// </summary>
        private readonly Guid _crackKey = Guid.NewGuid();
        private readonly Guid _inspection = Guid.NewGuid();
        private readonly MainForm _mainForm;
        private readonly WCProject _project;
        private readonly SectionForm _sectionForm;

        public ObservationEntryDialogTests()
        {
            // The data root has to point at the new folder before the project is created under it.
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            TemplateCatalogProvider.TemplateFolder = Path.Combine(_root, "Templates");
            // The catalog file must sit in a "Catalogs" subfolder of the template folder.
            Directory.CreateDirectory(Path.Combine(TemplateCatalogProvider.TemplateFolder, "Catalogs"));
            File.WriteAllText(Path.Combine(TemplateCatalogProvider.TemplateFolder, "Catalogs", "obs.xml"),
                $@"<Catalog Id=""{_catalogKey}"" Name=""Test catalog"" ObjectType=""SEC"" BaseType=""CUSTOM"" CustomType=""T"">
  <CodeClasses>
    <CodeClass Id=""{Guid.NewGuid()}"" Code=""B"" Text=""Structural"">
      <Code Id=""{Guid.NewGuid()}"" Code=""BA"" Text=""Pipe"">
        <Code Id=""{_crackKey}"" Code=""BAB"" Text=""Crack"" TypeFlags=""0"">
          <Param Column=""COL_ID_CLK1"" Text=""Clock"" Type=""Integer"" Mandatory=""true"" />
          <Param Column=""COL_ID_QUANT1"" Text=""Width"" Type=""Text"" />
        </Code>
      </Code>
    </CodeClass>
  </CodeClasses>
</Catalog>");

            // The main form is registered globally on WCProject before the project is created, and
            // a video container is created on a bare panel.
            _mainForm = new MainForm();
            WCProject.MainForm = _mainForm;
            Super.CreateMainVideoContainer(new Panel());
            _project = WCProject.Create(Path.Combine(_root, "obsproject"), "PD");
            // A template is assigned by hand so that the dialog's model has a template section to
            // use.
            _project.CurrentTemplateSection = new WCTemplate { Id = Guid.NewGuid(), Name = "DWA" };
            Guid prj = _project.ThisProject.PRJ_PK, n1 = Guid.NewGuid(), n2 = Guid.NewGuid(), s1 = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = n1, OBJ_Project_FK = prj, OBJ_Key = "N1" });
                c.NODE.AddObject(new NODE { OBJ_PK = n2, OBJ_Project_FK = prj, OBJ_Key = "N2" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = s1, OBJ_Project_FK = prj, OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_FromNode_REF = n1, OBJ_ToNode_REF = n2 });
                // The inspection points at the catalog through _catalogKey, so the dialog shows
                // the BA/BAB codes.
                c.SECINSP.AddObject(new SECINSP { INS_PK = _inspection, INS_Section_FK = s1, INS_Catalog_REF = _catalogKey });
            });
            _project.UserDatabase.Commit();
            _sectionForm = new SectionForm(_project);
            // The section form is made active for the project before any dialog opens.
            _sectionForm.MakeActive();
        }

        public void Dispose()
        {
            // Teardown closes forms and databases first, then clears the global main form, catalog
            // cache, template folder and data root.
            _sectionForm.Dispose();
            _project.UserDatabase.Dispose();
            _mainForm.Dispose();
            WCProject.MainForm = null;
            // The catalog is removed from the loaded cache, so a later test with a new key does
            // not find this one.
            CatalogHelper.LoadedCatalogs.Remove(_catalogKey);
            TemplateCatalogProvider.TemplateFolder = _templateFolderBefore;
            TORLATIXCommon.Application.Environment.DataRoot = null;
        }

        private ObservationEntryDialog OpenDialog(ObservationModelStub model)
        {
            // The inspection is read back from the database, so the dialog gets the stored entity.
            SECINSP inspection = _project.UserDatabase.ExecuteFunc(c => c.SECINSP.Single());
            _project.SetCurrent(); // the main window may have made another open project current
            // EnsureLoaded loads the catalog written in the constructor, keyed by _catalogKey.
            return new ObservationEntryDialog(_project.UserDatabase, model, ObservationCatalogs.EnsureLoaded(_catalogKey), false, null, inspection, null);
        }

        /// <summary>
        /// Searches the whole control tree and requires exactly one match, so a missing or repeated
        /// field fails the test.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control =>
            parent.Controls.Find(name, true).OfType<T>().Single();

        [Fact]
        public void AnObservationEnteredInTheDialogIsSavedWithItsCodeDistanceAndValues()
        {
            // The model's InspectionId ties the saved observation to the constructor's inspection.
            var model = new ObservationModelStub { Template = _project.CurrentTemplateSection, IsPipe = true, InspectionId = _inspection };
            bool saved = false;
            Exception failure = null;
            using (ObservationEntryDialog dialog = OpenDialog(model))
            {
                // Entered as the user does: in the shown (modal) window, which the save closes.
                dialog.Shown += (s, e) => dialog.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        dialog.OpenCode("BA");
                        Assert.Empty(dialog.Controls.Find("COL_ID_CLK1", true)); // a step with extensions is no code yet
                        dialog.OpenCode("BAB");
                        dialog.Distance = 3.5m;
                        // Clock is the mandatory parameter. Giving it "3" lets the save pass
                        // validation.
                        Find<TextBox>(dialog, "COL_ID_CLK1").Text = "3";
                        Find<TextBox>(dialog, "COL_ID_QUANT1").Text = "2";
                        // Save returns whether it stored the observation. A successful save also
                        // closes the dialog.
                        saved = dialog.Save();
                    }
                    catch (Exception ex)
                    {
                        // An exception raised inside the message loop would not reach the test
                        // method, so it is kept and checked after ShowDialog returns.
                        failure = ex;
                    }
                    finally
                    {
                        // The dialog is closed only if it is still open, for example after a
                        // failure, so that ShowDialog returns.
                        if (dialog.Visible)
                            dialog.Close();
                    }
                }));
                dialog.ShowDialog(_mainForm);
                Assert.Null(failure);
                Assert.True(saved);
                // Only the first clock position was entered, so the result is a point clock.
                Assert.Equal(ObservationResultType.Success, dialog.Result.Type);
                Assert.Equal(ObservationClockType.Point, dialog.Result.ClockType);
            }

            // The model saw exactly one reading of observations.
            Assert.Equal(1, model.ObservationsRead);
            _project.UserDatabase.ExecuteAction(c =>
            {
                SECOBS saved = c.SECOBS.Single();
                // The width was entered as text and is stored as "2". The sort order is 1 because
                // this is the inspection's first observation.
                Assert.Equal(("BAB", "Crack", 3.5m, 3, "2", 1), (saved.OBS_OpCode, saved.OBS_Observation, saved.OBS_Distance.Value, saved.OBS_ClockPos1.Value, saved.OBS_Q1_Value, saved.OBS_SortOrder.Value));
                Assert.Equal((_inspection, _crackKey), (saved.OBS_Inspection_FK, saved.OBS_Code_REF.Value));
                // The inspected length follows the new observation's distance of 3.5.
                Assert.Equal(3.5m, c.SECINSP.Single().INS_InspectedLength);
            });
        }
    }
}
