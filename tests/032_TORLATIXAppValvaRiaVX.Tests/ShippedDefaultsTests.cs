/*
 * End-to-end tests that drive MainForm ribbon commands on a fresh data root holding only what the
 * start step ships. The field initialisers save the current static root folder, template folder
 * and license. The constructor then replaces them, runs ConfigurationUpdateRunner and builds the
 * main form, and Dispose closes the project and restores every saved static. Each test first calls
 * NewProjectWithObjects, then runs a command through RibbonClick.ClickAndAnswer. The callbacks
 * return true for a dialog they handled and false to let it pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using TORLATIX.App.ValvaRia.VX.LOGIC.AfterInstallation;
using TORLATIX.App.ValvaRia.VX.UI.ReportGenerator;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI.NewProject;
using ValvaRia.Measurement3D.VX;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The jobs on the shipped defaults only, as a new user meets them: a fresh data root gets the shipped
    /// templates and catalogs from the program's start step; PROJECT_NEW makes a project with the shipped
    /// template, sections and nodes are added, then MAIN_CATALOGS, REPORT_GENERATOR and DATAEXCHANGE_VALIDATION run,
    /// the 3D measurement's end-node page and the node wizard's new inspection read the shipped node template and job.
    /// </summary>
    public class ShippedDefaultsTests : IDisposable
    {
        /// <summary>
        /// These are the catalogs the shipped default job is expected to name. Dispose removes them
        /// from CatalogHelper.LoadedCatalogs so they do not stay loaded after this test.
        /// </summary>
        private static readonly Guid SectionCatalog = new Guid("3ff9fd7b-ff92-4410-babe-0073b7e4da49");
        private static readonly Guid NodeCatalog = new Guid("bd348bda-d446-4d93-b642-2037827d4918");

        /// <summary>
        /// Field initialisers run before the constructor body, so these hold the values from before
        /// the constructor overwrites them.
        /// </summary>
        private readonly string _root = ProgramRun.NewFolder();
        private readonly string _rootFolderBefore = V9DataStructure.RootFolder;
        private readonly string _templateFolderBefore = TemplateCatalogProvider.TemplateFolder;
        private readonly TORLATIXLicense _previousLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;
        private readonly MainForm _form;

        public ShippedDefaultsTests()
        {
            // A fresh data root; the template folder is its default (below the data root under Mono).
            V9DataStructure.RootFolder = Path.Combine(_root, "TORLATIX");
            Directory.CreateDirectory(V9DataStructure.RootFolder);
            TORLATIXCommon.Application.Environment.DataRoot = null;
            TemplateCatalogProvider.TemplateFolder = null;
            // The license is connected and installed before the start step and the main form are
            // created.
            var license = new TORLATIXLicense(TORLATIXCommon.Application.Version);
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            // The program's start step that brings the shipped defaults.
            ConfigurationUpdateRunner.Run();
            _form = new MainForm();
            // The static MainForm is set so project code finds the form that RibbonClick drives.
            WCProject.MainForm = _form;
        }

        public void Dispose()
        {
            // The project-close routine is private and is reached through reflection. It must run
            // before the form is disposed.
            typeof(MainForm).GetMethod("RunFunction_ProjectClose", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_form, new object[] { false });
            _form.Dispose();
            WCProject.MainForm = null;
            CatalogHelper.LoadedCatalogs.Remove(SectionCatalog);
            CatalogHelper.LoadedCatalogs.Remove(NodeCatalog);
            TORLATIXCommon.Application.Environment.DataRoot = null;
            V9DataStructure.RootFolder = _rootFolderBefore;
            TemplateCatalogProvider.TemplateFolder = _templateFolderBefore;
            ValvaRiaCommon.Application.Environment.CurrentLicense = _previousLicense;
        }

        /// <summary>
        /// Enumerates every descendant control depth-first, parent before children, for searches by
        /// type or text that Controls.Find by name cannot do.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        /// <summary>
        /// PROJECT_NEW with the shipped section template chosen, then two nodes and a section between them with an
        /// inspection whose crack's clock position (13) lies outside the catalog's range; gives the templates offered.
        /// </summary>
        private List<string> NewProjectWithObjects()
        {
            var offered = new List<string>();
            // The callback returns false for any dialog that is not the new-project wizard.
            RibbonClick.ClickAndAnswer(_form, "PROJECT_NEW", dialog =>
            {
                if (!(dialog is NewProjectWizard wizard))
                    return false;
                var templates = (ComboBox)wizard.Controls.Find("Template", true).Single();
                // Entries that are not a WCTemplate, such as "(no template)", fall back to
                // ToString.
                offered.AddRange(templates.Items.Cast<object>().Select(i => (i as WCTemplate)?.Name ?? i.ToString()));
                // Single throws unless exactly one offered template is named "Standard sections".
                templates.SelectedItem = templates.Items.OfType<WCTemplate>().Single(t => t.Name == "Standard sections");
                wizard.ProjectKey = "P1";
                wizard.ProjectFolder = Path.Combine(_root, "P1");
                wizard.Finish();
                return true;
            });
            WCProject project = WCProject.CurrentProject;
            Guid prj = project.ThisProject.PRJ_PK, n1 = Guid.NewGuid(), n2 = Guid.NewGuid(), s1 = Guid.NewGuid(), inspection = Guid.NewGuid();
            project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = n1, OBJ_Project_FK = prj, OBJ_Key = "MH1", OBJ_DepthToInvert = 2.5m });
                c.NODE.AddObject(new NODE { OBJ_PK = n2, OBJ_Project_FK = prj, OBJ_Key = "MH2", OBJ_DepthToInvert = 3m });
                c.SECTION.AddObject(new SECTION { OBJ_PK = s1, OBJ_Project_FK = prj, OBJ_Key = "MH1-MH2", OBJ_Type = "SEC", OBJ_SortOrder = 1, OBJ_Length = 42.5m, OBJ_Material = "PVC", OBJ_FromNode_REF = n1, OBJ_ToNode_REF = n2 });
                c.SECINSP.AddObject(new SECINSP { INS_PK = inspection, INS_Section_FK = s1, INS_Key = "I1", INS_SortOrder = 1, INS_Catalog_REF = SectionCatalog, INS_StartDate = new DateTime(2024, 3, 1) });
                // Clock position 13 lies above the catalog's clock range, which ends at 12
                // (checked in Catalogs_...). The validation test expects this as its one
                // observation error.
                c.SECOBS.AddObject(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection, OBS_OpCode = "BCR", OBS_ClockPos1 = 13, OBS_Q1_Value = "2", OBS_SortOrder = 1 });
            });
            project.UserDatabase.Commit();
            return offered;
        }

        [Fact]
        public void ProjectNew_OffersTheShippedTemplates_ItsProjectsDefaultJobNamesTheShippedCatalogs()
        {
            string templates = Path.Combine(_root, "TORLATIX", "Common", "Templates");
            // The start step in the constructor must have copied both shipped files below the new
            // root.
            Assert.True(File.Exists(Path.Combine(templates, "StandardSections.xml")) && File.Exists(Path.Combine(templates, "Catalogs", "StandardNodes.xml")));

            List<string> offered = NewProjectWithObjects();

            // Sorting makes the check independent of the order in which the combo box lists the
            // templates.
            Assert.Equal(new[] { "(no template)", "Standard nodes", "Standard sections" }, offered.OrderBy(t => t));
            JOB job = WCProject.CurrentProject.GetSelectedOrDefaultJob();
            Assert.Equal((SectionCatalog, NodeCatalog), (job.JOB_DefSectionCat_REF.Value, job.JOB_DefNodeCat_REF.Value));
            Assert.Equal(("STD_SEC", "STD_NOD"), (WCProject.CurrentProject.CurrentTemplateSection.Key, WCProject.CurrentProject.CurrentTemplateNode.Key));
        }

        [Fact]
        public void Wc3dEndNodePage_OffersTheShippedNodeTypes_TheChosenOneIsStored()
        {
            NewProjectWithObjects();
            WCProject project = WCProject.CurrentProject;
            // The template is passed as a function, so the provider reads the project's current
            // node template when it needs it.
            var template = new TemplateProvider(() => project.CurrentTemplateNode);
            var database = Measurement3DDatabaseHandler.Reinitialize(() => project.UserDatabase, null, template);

            string[] offered = template.NodeObjTypeAvailableOptions();
            Guid mh2 = project.UserDatabase.ExecuteFunc(c => c.NODE.Single(n => n.OBJ_Key == "MH2").OBJ_PK);
            // offered[0] is the user-facing value "NOD". It is mapped back to the stored value,
            // which the test expects to be "NOD" as well.
            database.UpdateNodeNamesAndTypes(mh2, "MH2", template.GetNodeObjTypeValueForUserValue(offered[0]));

            Assert.Equal(new[] { "NOD", "CON" }, offered);
            Assert.Equal("NOD", project.UserDatabase.ExecuteFunc(c => c.NODE.Single(n => n.OBJ_PK == mh2).OBJ_Type));
        }

        [Fact]
        public void NodeWizardsNewInspection_HasTheDefaultJobsCatalogAndTemplate_ABulkLoadAttachesAScanToIt()
        {
            NewProjectWithObjects();
            WCProject project = WCProject.CurrentProject;
            // What the node wizard saves for a new inspection of MH1.
            NODINSP inspection = null;
            // The new inspection is captured by the assignment inside the lambda, so its
            // references can be read after the commit.
            project.UserDatabase.ExecuteAction(c => c.NODINSP.AddObject(inspection = project.ObjectCreator.NewInspection(c.NODE.Single(n => n.OBJ_Key == "MH1"), true, "TVI")));
            project.UserDatabase.Commit();
            string scans = Path.Combine(_root, "scans");
            Directory.CreateDirectory(Path.Combine(scans, "MH1"));
            // One scan file sits in a folder named after node MH1, so the bulk load is expected to
            // report one attached scan.
            File.WriteAllText(Path.Combine(scans, "MH1", "export.x3d"), "<X3D/>");

            List<string> seen = RibbonClick.ClickAndAnswer(_form, "EXT_CS_SCANNER_BULKLOAD", RibbonClick.ChooseFolder(scans));

            Assert.Equal((project.GetDefaultJob("TVI").JOB_PK, NodeCatalog, project.CurrentTemplateNode.Id), (inspection.INS_Job_FK.Value, inspection.INS_Catalog_REF.Value, inspection.INS_Template_REF.Value));
            Assert.Contains(seen, s => s.Contains("New scan has been attached (1)"));
        }

        [Fact]
        public void Catalogs_OpensTheShippedSectionCatalogWithItsCodesAndRanges()
        {
            NewProjectWithObjects();
            string[] codes = null;
            decimal? clockTo = null;

            List<string> seen = RibbonClick.ClickAndAnswer(_form, "MAIN_CATALOGS", dialog =>
            {
                if (!(dialog is CatalogEditorForm editor))
                    return false;
                codes = editor.Editor.CatalogBase.Live("BASECODE").Select(r => (string)r["BC_Code"]).ToArray();
                // Takes the upper range of the first parameter row for column COL_ID_CLK1; the
                // test expects 12.
                clockTo = editor.Editor.CatalogBase.Live("PARAM").Where(r => (string)r["PARAM_Column_ID"] == "COL_ID_CLK1").Select(r => r["PARAM_RangeTo"] as decimal?).First();
                // Setting DialogResult closes the modal editor so ClickAndAnswer can return.
                dialog.DialogResult = DialogResult.OK;
                return true;
            });

            // If the editor never opened, the failure message lists the messages that were seen
            // instead.
            Assert.True(codes != null, string.Join(" | ", seen));
            Assert.Subset(new HashSet<string>(codes), new HashSet<string> { "AST", "AFN", "BCR", "BDE", "CRT" });
            Assert.Equal(12m, clockTo);
        }

        [Fact]
        public void ReportGenerator_ListsTheShippedTemplatesFieldsAndWritesTheSectionsToAnXlsx()
        {
            NewProjectWithObjects();
            string file = Path.Combine(_root, "report.xlsx");
            string[] fields = null;

            RibbonClick.ClickAndAnswer(_form, "REPORT_GENERATOR", dialog =>
            {
                if (dialog is ReportGeneratorDialog generator)
                {
                    fields = generator.Fields.Select(f => f.FieldName).ToArray();
                    generator.Fields.First(f => f.FieldName == "OBJ_Key").Checked = true;
                    generator.Fields.First(f => f.FieldName == "OBJ_Material").Checked = true;
                    // The export is queued with BeginInvoke so it runs after this callback
                    // returns, once the generator's message loop is running. The save dialog it
                    // opens is answered by the branch below, then the generator closes.
                    generator.BeginInvoke(new Action(() =>
                    {
                        AllControls(generator).OfType<Button>().Single(b => b.Name == "Export").PerformClick();
                        generator.Close();
                    }));
                    return true;
                }
                // The file-name box is recognised as a plain ComboBox, not a subclass, with the
                // editable DropDown style.
                ComboBox name = AllControls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                Button save = AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                if (name == null || save == null)
                    return false;
                name.Text = file;
                save.PerformClick();
                return true;
            });

            Assert.Subset(new HashSet<string>(fields), new HashSet<string> { "OBJ_Key", "OBJ_Length", "OBJ_Material", "INS_Key", "INS_StartDate" });
            // An xlsx file is a zip archive; the first worksheet is read straight from its XML
            // part.
            using (ZipArchive zip = ZipFile.OpenRead(file))
            using (Stream sheet = zip.GetEntry("xl/worksheets/sheet1.xml").Open())
            {
                XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
                // Each row becomes its cell values joined by "|". c.Value returns only the text
                // inside the cell element, so the expected strings hold only if the text is stored
                // in the cells and not in a shared-strings table.
                List<string> rows = XDocument.Load(sheet).Descendants(ns + "row").Select(r => string.Join("|", r.Elements(ns + "c").Select(c => c.Value))).ToList();
                Assert.Equal(new[] { "OBJ_Key|OBJ_Material", "MH1-MH2|PVC" }, rows);
            }
        }

        [Fact]
        public void Validation_WritesTheShippedCatalogsRuleFileAndReportsTheClockOutsideItsRange()
        {
            NewProjectWithObjects();

            // No callback is given, so only the messages shown are collected.
            List<string> seen = RibbonClick.ClickAndAnswer(_form, "DATAEXCHANGE_VALIDATION");

            Assert.True(File.Exists(Path.Combine(_root, "TORLATIX", "Common", "DataValidator", "Validation_STD_DEFAULT_GB_EN_SEC.xml")));
            // Exactly one message is expected. It must name the rule file written for the shipped
            // section catalog and count the one clock error.
            string message = Assert.Single(seen);
            Assert.True(message.Contains("'Validation_STD_DEFAULT_GB_EN_SEC.xml'") && message.Contains(" 1 observation error(s)"), message);
        }
    }
}
