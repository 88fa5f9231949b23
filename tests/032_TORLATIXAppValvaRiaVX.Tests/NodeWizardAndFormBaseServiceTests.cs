/*
 * Exercises the node form's entry list and node wizard on projects seeded by NodeProject. It also
 * tests FormBaseService's rule files, written from a catalog file the test saves under its own
 * data root. The constructor points the data root at a fresh folder and connects a licence.
 * Dispose resets the main form, removes the test catalog from the loaded catalogs, and restores
 * the template folder, data root and earlier licence, since these settings are static. UI work
 * runs on an STA thread, and the wizard is reached through a timer that looks for a visible
 * NodeWizardDialog. The validation tests seed a clock position of 13, outside the catalog's range
 * of 1 to 12, and expect exactly one observation error.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataValidator;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The node form's entry list and node wizard on a project the test makes, and the validation
    /// rules FormBaseService writes from an inspection catalog.
    /// </summary>
    public class NodeWizardAndFormBaseServiceTests : IDisposable
    {
        /// <summary>
        /// Data root for this test instance; the catalog, the rule files and most of the projects
        /// are created below it.
        /// </summary>
        private readonly string _root = ProgramRun.NewFolder();
        /// <summary>
        /// Captured when the instance is built, so Dispose can put these static settings back.
        /// </summary>
        private readonly TORLATIXLicense _previousLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;
        private readonly string _templateFolderBefore = TemplateCatalogProvider.TemplateFolder;
        /// <summary>
        /// Written as the catalog's Id in the XML and stored as the inspections' INS_Catalog_REF;
        /// Dispose removes it from CatalogHelper.LoadedCatalogs.
        /// </summary>
        private readonly Guid _catalogKey = Guid.NewGuid();

        public NodeWizardAndFormBaseServiceTests()
        {
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            // The licence the program connects at its start (Shared.Init): the stand-in's, which refuses.
            var license = new TORLATIXLicense(TORLATIXCommon.Application.Version);
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            ValvaRiaCommon.Application.Environment.CurrentLicense = license;
        }

        public void Dispose()
        {
            WCProject.MainForm = null;
            CatalogHelper.LoadedCatalogs.Remove(_catalogKey);
            TemplateCatalogProvider.TemplateFolder = _templateFolderBefore;
            TORLATIXCommon.Application.Environment.DataRoot = null;
            ValvaRiaCommon.Application.Environment.CurrentLicense = _previousLicense;
        }

        /// <summary>
        /// Runs the action on an STA thread and rethrows any exception it raised, wrapped, on the
        /// test thread; a thread still running after one minute fails the test.
        /// </summary>
        private static void OnUiThread(Action action)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
            if (failure != null) throw new Exception("UI thread failed", failure);
        }

        /// <summary>
        /// Builds a named template view with one column for each given property name, in the order
        /// given.
        /// </summary>
        private static TemplateView View(string name, params string[] properties) =>
            new TemplateView { Name = name, Columns = properties.Select(p => new TemplateColumn { BoundProperty = new TemplateBoundProperty { PropertyName = p } }).ToList() };

        /// <summary>A project with node N1 (an inspection, a part and two entries) under a node template with the given views.</summary>
        private WCProject NodeProject(out NODE node, params TemplateView[] views)
        {
            WCProject project = WCProject.Create(Path.Combine(_root, "nodes-" + Guid.NewGuid().ToString("N")), "P1");
            project.ProjectModel = new ProjectModel();
            project.CurrentTemplateNode = new WCTemplate { Id = Guid.NewGuid(), Views = views.ToList() };
            // Only the node is made through the project's object creator; its children are built
            // directly and point at it through its OBJ_PK.
            NODE made = project.ObjectCreator.New<NODE>(true);
            made.OBJ_Key = "N1";
            made.OBJ_SortOrder = 1;
            project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(made);
                c.NODINSP.AddObject(new NODINSP { INS_PK = Guid.NewGuid(), INS_Node_FK = made.OBJ_PK, INS_StartDate = new DateTime(2024, 3, 1) });
                c.NODPART.AddObject(new NODPART { NOP_PK = Guid.NewGuid(), NOP_Node_FK = made.OBJ_PK, NOP_Type = "CON", NOP_SortOrder = 1 });
                // Entries E1 and E2 take sort orders 1 and 2, so a third entry added by the wizard
                // is expected at sort order 3.
                c.NODENTRY.AddObject(new NODENTRY { NOE_PK = Guid.NewGuid(), NOE_Node_FK = made.OBJ_PK, NOE_Key = "E1", NOE_Type = "INL", NOE_SortOrder = 1 });
                c.NODENTRY.AddObject(new NODENTRY { NOE_PK = Guid.NewGuid(), NOE_Node_FK = made.OBJ_PK, NOE_Key = "E2", NOE_Type = "OUL", NOE_SortOrder = 2 });
            });
            project.UserDatabase.Commit();
            node = made;
            return project;
        }

        /// <summary>
        /// One view for the node and one for each of its detail kinds; the second wizard test drops
        /// detail_n_entry to show that the wizard then offers no new entry.
        /// </summary>
        private static readonly TemplateView[] AllNodeViews =
        {
            View("detail_n", nameof(NODE.OBJ_Key)),
            View("detail_n_inspection", nameof(NODINSP.INS_StartDate)),
            View("detail_n_part_ukn", nameof(NODPART.NOP_Type)),
            View("detail_n_entry", nameof(NODENTRY.NOE_Key), nameof(NODENTRY.NOE_Type)),
        };

        /// <summary>Shows the node form with its first node selected, opens the node wizard on it and runs the action in the wizard.</summary>
        private static void InWizardOfFirstNode(WCProject project, Action<NodeForm> beforeWizard, Action<NodeWizardDialog> inWizard, Action<NodeForm> afterWizard)
        {
            // The caller's actions run in order: beforeWizard on the loaded form, inWizard inside
            // the open wizard, then afterWizard once OpenNodeWizard has returned.
            OnUiThread(() =>
            {
                using (var window = new Form())
                using (var nodes = new NodeForm(project))
                {
                    window.Controls.Add(nodes);
                    window.Show();
                    nodes.LoadRows();
                    DataGridView nodeGrid = nodes.GetMainObjectGridContainer().Grid;
                    nodeGrid.CurrentCell = nodeGrid.Rows[0].Cells[0];
                    // Lets pending window messages run after N1 is selected and before
                    // beforeWizard inspects the form.
                    Application.DoEvents();
                    beforeWizard(nodes);
                    Exception failure = null;
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // The timer is started before OpenNodeWizard is called. Each tick looks
                        // for a visible wizard; once one is found, the timer stops so inWizard
                        // runs only once, and the wizard is closed if the action left it open.
                        timer.Tick += (s, e) =>
                        {
                            var wizard = Application.OpenForms.OfType<NodeWizardDialog>().FirstOrDefault(f => f.Visible);
                            if (wizard == null)
                                return;
                            timer.Stop();
                            // A failure is kept rather than thrown from the tick handler, and is
                            // rethrown wrapped once OpenNodeWizard has returned.
                            try { inWizard(wizard); }
                            catch (Exception ex) { failure = ex; }
                            if (wizard.Visible)
                                wizard.Close();
                        };
                        timer.Start();
                        nodes.OpenNodeWizard();
                    }
                    if (failure != null) throw new Exception("in the wizard", failure);
                    afterWizard(nodes);
                }
            });
        }

        [Fact]
        public void TheNodeFormListsTheNodesEntriesAndTheWizardAddsAnEntry()
        {
            WCProject project = NodeProject(out NODE node, AllNodeViews);

            InWizardOfFirstNode(project,
                nodes => Assert.Equal(new[] { "E1", "E2" }, nodes.NodeEntryControl.Grid.Rows.Select(r => ((NODENTRY)((NodeEntryRowModel)r.ListObject).DataObject).NOE_Key)),
                wizard =>
                {
                    var tree = (UltraTree)wizard.Controls.Find("NodeWizardTree", true).Single();
                    // Collects the keys of the tree nodes two levels below NODE: one level of
                    // groups, then their children. Each kind also has its own ADD_NODE item, which
                    // the counts below exclude.
                    string[] keys = tree.Nodes.Find("NODE", false).Single().Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<UltraTreeNode>()).Select(n => n.Key).ToArray();
                    Assert.Equal(1, keys.Count(k => k.StartsWith("INSPECTION_") && !k.EndsWith("ADD_NODE")));
                    Assert.Equal(1, keys.Count(k => k.StartsWith("PART_") && !k.EndsWith("ADD_NODE")));
                    // One inspection, one part and two entries, as seeded by NodeProject.
                    Assert.Equal(2, keys.Count(k => k.StartsWith("ENTRY_") && !k.EndsWith("ADD_NODE")));
                    // Selecting the entry add item puts a new entry into the editor; its sort
                    // order 3 follows E1 at 1 and E2 at 2.
                    tree.SelectedNode = tree.Nodes.Find("ENTRY_ADD_NODE", true).Single();
                    var editor = (NodeWizardObjectEditDesignerControl)wizard.Controls.Find("NodeWizardEditor", true).Single();
                    Assert.Equal(3, ((NODENTRY)editor.DataSource.Single().DataObject).NOE_SortOrder);
                    ((Button)wizard.Controls.Find("cmdSave", true).Single()).PerformClick();
                    Assert.True(wizard.Saved);
                },
                nodes => Assert.Equal(3, nodes.NodeEntryControl.Grid.Rows.Count));

            project.UserDatabase.ExecuteAction(c =>
                Assert.Equal(new int?[] { 1, 2, 3 }, c.NODENTRY.Where(e => e.NOE_Node_FK == node.OBJ_PK).OrderBy(e => e.NOE_SortOrder).Select(e => e.NOE_SortOrder).ToArray()));
            project.UserDatabase.Dispose();
        }

        [Fact]
        public void WithoutAnEntriesViewInTheTemplateTheWizardOffersNoNewEntry()
        {
            WCProject project = NodeProject(out _, AllNodeViews.Where(v => v.Name != "detail_n_entry").ToArray());

            InWizardOfFirstNode(project, nodes => { },
                wizard =>
                {
                    var tree = (UltraTree)wizard.Controls.Find("NodeWizardTree", true).Single();
                    // Without detail_n_entry the tree has no ENTRY_ADD_NODE item; PART_ADD_NODE
                    // stays, since detail_n_part_ukn is still in the template.
                    Assert.Empty(tree.Nodes.Find("ENTRY_ADD_NODE", true));
                    Assert.Single(tree.Nodes.Find("PART_ADD_NODE", true));
                },
                nodes => { });
            project.UserDatabase.Dispose();
        }

        [Fact]
        public void UnderTheRefusingLicenceTheEntryListOffersNoAdding()
        {
            WCProject project = NodeProject(out _, AllNodeViews);

            // Under the licence connected in the constructor, the entry list's ACTION_ADD tool
            // strip item is expected to be disabled.
            OnUiThread(() =>
            {
                using (var window = new Form())
                using (var nodes = new NodeForm(project))
                {
                    window.Controls.Add(nodes);
                    window.Show();
                    nodes.LoadRows();
                    DataGridView nodeGrid = nodes.GetMainObjectGridContainer().Grid;
                    nodeGrid.CurrentCell = nodeGrid.Rows[0].Cells[0];
                    Application.DoEvents();
                    // Searches every ToolStrip nested anywhere below the entry control and expects
                    // exactly one item named ACTION_ADD.
                    ToolStripItem addButton = nodes.NodeEntryControl.Controls.OfType<Control>().SelectMany(AllToolStrips).SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "ACTION_ADD");
                    Assert.False(addButton.Enabled);
                }
            });
            project.UserDatabase.Dispose();
        }

        /// <summary>
        /// Yields the control itself when it is a ToolStrip, then the tool strips of all its
        /// descendants, depth first.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<ToolStrip> AllToolStrips(Control control) =>
            (control is ToolStrip strip ? new[] { strip } : new ToolStrip[0]).Concat(control.Controls.Cast<Control>().SelectMany(AllToolStrips));

        /// <summary>A catalog whose crack code BAB takes a clock position from 1 to 12 and a required width.</summary>
        private CatalogHelper RangeCatalog()
        {
            // Points the template folder below the data root and writes Catalogs/obs.xml keyed
            // with _catalogKey; EnsureLoaded then returns the loaded catalog. The BaseType,
            // CustomType, Country, Language and ObjectType attributes are the parts of the file
            // name Validation_CUSTOM_T_CH_DE_SEC.xml that the ribbon test checks.
            TemplateCatalogProvider.TemplateFolder = Path.Combine(_root, "Templates");
            Directory.CreateDirectory(Path.Combine(TemplateCatalogProvider.TemplateFolder, "Catalogs"));
            File.WriteAllText(Path.Combine(TemplateCatalogProvider.TemplateFolder, "Catalogs", "obs.xml"),
                $@"<Catalog Id=""{_catalogKey}"" Name=""Test catalog"" ObjectType=""SEC"" BaseType=""CUSTOM"" CustomType=""T"" Country=""CH"" Language=""DE"">
  <CodeClasses>
    <CodeClass Id=""{Guid.NewGuid()}"" Code=""B"" Text=""Structural"">
      <Code Id=""{Guid.NewGuid()}"" Code=""BAB"" Text=""Crack"" TypeFlags=""0"">
        <Param Column=""COL_ID_CLK1"" Text=""Clock"" Type=""Integer"" RangeFrom=""1"" RangeTo=""12"" Steps=""1"" />
        <Param Column=""COL_ID_QUANT1"" Text=""Width"" Type=""Text"" Mandatory=""true"" Unit=""mm"" />
      </Code>
    </CodeClass>
  </CodeClasses>
</Catalog>");
            return ObservationCatalogs.EnsureLoaded(_catalogKey);
        }

        [Fact]
        public void RulesWrittenFromTheCatalogAreTheStandardsRuleFileAndRefuseAClockOutsideItsRange()
        {
            CatalogHelper catalog = RangeCatalog();
            // The DataValidator folder under Common is created before any rules are written.
            Directory.CreateDirectory(Path.Combine(_root, "Common", "DataValidator"));
            WCProject project = WCProject.Create(Path.Combine(_root, "sections"), "P1");
            Guid inspection = Guid.NewGuid();
            project.UserDatabase.ExecuteAction(c =>
            {
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "S1", OBJ_SortOrder = 1 };
                c.SECTION.AddObject(section);
                c.SECINSP.AddObject(new SECINSP { INS_PK = inspection, INS_Section_FK = section.OBJ_PK, INS_Catalog_REF = _catalogKey, INS_SortOrder = 1 });
                // Both BAB observations fill the mandatory width. Clock 5 lies inside 1 to 12 and
                // clock 13 lies outside it, so exactly one observation error is expected.
                c.SECOBS.AddObject(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection, OBS_OpCode = "BAB", OBS_ClockPos1 = 5, OBS_Q1_Value = "2", OBS_SortOrder = 1 });
                c.SECOBS.AddObject(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection, OBS_OpCode = "BAB", OBS_ClockPos1 = 13, OBS_Q1_Value = "2", OBS_SortOrder = 2 });
            });
            project.UserDatabase.Commit();

            // Writes rules from the catalog for a new template and returns the file's path, which
            // must match the file PanelForValidationService looks up for sections of that catalog.
            string ruleFile = FormBaseService.CreateRulesFromCatalog(false, _catalogKey, new WCTemplate { Id = Guid.NewGuid() });

            var validation = new PanelForValidationService();
            Assert.Equal(Path.GetFullPath(validation.GetValidationFile(catalog, TORLATIX.Core.SewerItemType.kSEWERITEM_SECTION, false)), Path.GetFullPath(ruleFile));
            // Validates the project database against the written rule file, with a connection to
            // the meta database as the third argument.
            var validator = new ProjectValidator(project.UserDatabase.Connector.CreateStoreConnection(), new FileInfo(ruleFile), project.UserDatabase.MetaDatabase.Connector.CreateStoreConnection());
            validator.Validate();
            // Of the counts GenerateRuleFailsValidationResult gives, only the observation errors
            // are checked.
            validation.GenerateRuleFailsValidationResult(validator.LastValidationResult, out _, out _, out int observationErrors, out _);
            Assert.Equal(1, observationErrors);
            project.UserDatabase.Dispose();
        }

        [Fact]
        public void TheRibbonsValidationWritesTheCatalogsRuleFileAndReportsTheClockOutsideItsRange()
        {
            RangeCatalog();
            WCProject project = WCProject.Create(Path.Combine(_root, "made", "P1"), "P1");
            project.UserDatabase.ExecuteAction(c =>
            {
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "S1", OBJ_SortOrder = 1 };
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_Catalog_REF = _catalogKey, INS_SortOrder = 1 };
                c.SECTION.AddObject(section);
                c.SECINSP.AddObject(inspection);
                c.SECOBS.AddObject(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_OpCode = "BAB", OBS_ClockPos1 = 13, OBS_Q1_Value = "2", OBS_SortOrder = 1 });
                // The default job names the test catalog as its default section catalog, as the
                // section's inspection does.
                c.JOB.AddObject(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Type = "TVI", JOB_IsDefault = true, JOB_DefSectionCat_REF = _catalogKey });
            });
            project.UserDatabase.Commit();
            string file = project.UserDatabase.Connector.FileName;
            // The database is closed after the commit, and the main form then opens the same file
            // as a registered project.
            project.UserDatabase.Dispose();

            var seen = new System.Collections.Generic.List<string>();
            var form = new MainForm();
            WCProject.MainForm = form;
            try
            {
                form.ValvaRia_OpenProject(MainForm.RegisterProject(file));
                WCProject.CurrentProject.CurrentTemplateSection = new WCTemplate { Id = Guid.NewGuid() };
                form.Show();
                Application.DoEvents();
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // Each tick answers every modal dialog with OK, after recording its control
                    // texts and the values of its private string fields. This way the message text
                    // is captured even when the dialog keeps it in a field.
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            seen.Add(string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)) + " " + string.Join(" ", dialog.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog))));
                            dialog.DialogResult = DialogResult.OK;
                        }
                    };
                    timer.Start();
                    Application.DoEvents();
                    // DATAEXCHANGE_VALIDATION's run function
                    typeof(MainForm).GetMethod("ValidateOpenProject", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, null);
                }
            }
            finally
            {
                // The project is closed and the form disposed even when the run fails, leaving no
                // project open and no main form alive.
                typeof(MainForm).GetMethod("RunFunction_ProjectClose", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { false });
                form.Dispose();
            }

            Assert.True(File.Exists(Path.Combine(_root, "Common", "DataValidator", "Validation_CUSTOM_T_CH_DE_SEC.xml")));
            string message = Assert.Single(seen);
            // Exactly one modal dialog appears, naming the rule file and reporting one observation
            // error.
            Assert.True(message.Contains("'Validation_CUSTOM_T_CH_DE_SEC.xml'") && message.Contains(" 1 observation error(s)"), message);
        }

        [Fact]
        public void ASecondRuleFileForTheSameCatalogNeverOverwritesTheFirst()
        {
            RangeCatalog();
            Directory.CreateDirectory(Path.Combine(_root, "Common", "DataValidator"));

            string first = FormBaseService.CreateRulesFromCatalog(false, _catalogKey, new WCTemplate { Id = Guid.NewGuid() });
            string second = FormBaseService.CreateRulesFromCatalog(false, _catalogKey, new WCTemplate { Id = Guid.NewGuid() });

            // The second file for the same catalog gets the suffix _1 before its extension, and
            // the first file is still there.
            Assert.Equal(Path.GetFileNameWithoutExtension(first) + "_1.xml", Path.GetFileName(second));
            Assert.True(File.Exists(first));
        }
    }
}
