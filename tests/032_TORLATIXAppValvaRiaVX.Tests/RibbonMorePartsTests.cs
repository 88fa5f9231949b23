/*
 * Opens projects in the main window and triggers ribbon and menu commands that hand work to other
 * parts: the catalog editor, drawing, 3D measurement updates and wizard, project and settings
 * backups, and the converter. ClickAndAnswer clicks a button. When no button has the key, it sends
 * the toolbar tool through the form's private ToolClick, while a timer records each modal dialog's
 * texts and answers it. The catalog tests write an XML catalog whose id matches the default job's
 * section catalog, so the opened project uses it. Dispose closes the project through a private
 * method and restores the template folder, data root and license.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// More ribbon commands that start other parts from the main window, each on a project the test
    /// makes: the observation catalog editor, drawing, the 3D measurement, project backups and the converter.
    /// </summary>
    public class RibbonMorePartsTests : IDisposable
    {
        /// <summary>
        /// Static, so every test in the class uses one id: the XML catalog and the default job both
        /// carry it.
        /// </summary>
        private static readonly Guid CatalogId = Guid.NewGuid();

        private readonly string _root = ProgramRun.NewFolder();
        private readonly string _previousTemplates = TemplateCatalogProvider.TemplateFolder;
        private readonly TORLATIXLicense _previousLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;
        private readonly MainForm _form;

        public RibbonMorePartsTests()
        {
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            var license = new TORLATIXLicense(TORLATIXCommon.Application.Version);
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            // Templates go below the test folder; WriteCatalog puts its catalog in the Catalogs
            // folder under it.
            TemplateCatalogProvider.TemplateFolder = Path.Combine(_root, "Templates");
            _form = new MainForm();
            WCProject.MainForm = _form;
        }

        public void Dispose()
        {
            // Closes whatever project the test opened through the form's private close method
            // before the form is disposed.
            typeof(MainForm).GetMethod("RunFunction_ProjectClose", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_form, new object[] { false });
            _form.Dispose();
            WCProject.MainForm = null;
            TemplateCatalogProvider.TemplateFolder = _previousTemplates;
            TORLATIXCommon.Application.Environment.DataRoot = null;
            ValvaRiaCommon.Application.Environment.CurrentLicense = _previousLicense;
        }

        /// <summary>Makes a project with one section and inspection whose default job names the test's catalog (and what setup adds), and opens it.</summary>
        private WCProject OpenProject(Action<WCUSEREntities, Guid> setup = null)
        {
            // Project P1 lives in the made folder under the test folder.
            WCProject project = WCProject.Create(Path.Combine(_root, "made", "P1"), "P1");
            project.UserDatabase.ExecuteAction(c =>
            {
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "S1", OBJ_SortOrder = 1 };
                c.SECTION.AddObject(section);
                c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_SortOrder = 1 });
                // The default job names CatalogId as its section catalog.
                c.JOB.AddObject(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_IsDefault = true, JOB_DefSectionCat_REF = CatalogId });
                // setup gets the context and the project key; its extra rows go into the same
                // context before the single Commit.
                setup?.Invoke(c, project.ThisProject.PRJ_PK);
            });
            project.UserDatabase.Commit();
            string file = project.UserDatabase.Connector.FileName;
            // The file is released before the form opens it by registration.
            project.UserDatabase.Dispose();
            _form.ValvaRia_OpenProject(MainForm.RegisterProject(file));
            // The project the form opened, a different instance from the one created above.
            return WCProject.CurrentProject;
        }

        /// <summary>Clicks the ribbon button (or menu entry) of the tool key; answer handles each dialog it opens (OK when it does not); gives the dialogs' texts.</summary>
        private List<string> ClickAndAnswer(string key, Func<Form, bool> answer = null)
        {
            var seen = new List<string>();
            _form.Show();
            Application.DoEvents();
            // SingleOrDefault: when no Button has this name, the key belongs to a menu tool.
            var button = (Button)_form.Controls.Find(key, true).SingleOrDefault(c => c is Button);
            // Selects each enclosing tab page so the button is visible; PerformClick does nothing
            // on a button that cannot be selected.
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            // A menu's tool: the ribbon hands it to ToolClick like a button's.
            Action click = button != null ? (Action)button.PerformClick : () =>
            {
                // Reads the form's private toolbar manager and passes the tool with this key to
                // its private ToolClick handler.
                var tools = ((Infragistics.Win.UltraWinToolbars.UltraToolbarsManager)typeof(MainForm).GetField("tlbrManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_form)).Tools;
                typeof(MainForm).GetMethod("ToolClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_form, new object[] { tools[key] });
            };
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Unlike the filter tests' helper, a dialog is recorded and passed to answer
                    // on every tick while it stays open. So answers guard themselves with a flag,
                    // and Assert.Single on the result expects each dialog to close on its first
                    // tick.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        seen.Add(dialog.Text + ": " + string.Join(" ", Texts(dialog)));
                        if (answer == null || !answer(dialog))
                            dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // Lets the form settle before the click; the click then runs the modal loops in
                // which the timer ticks.
                Application.DoEvents();
                click();
            }
            return seen;
        }

        /// <summary>
        /// Dialog text: the non-public string fields of the control's type, found by reflection,
        /// then each child's Text, fields and children, recursively.
        /// </summary>
        private static IEnumerable<string> Texts(Control control) =>
            control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(control))
                .Concat(control.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(Texts(c))));

        private string WriteCatalog()
        {
            // The catalog folder sits under the template folder set in the constructor.
            string folder = Path.Combine(_root, "Templates", "Catalogs");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "cat.xml");
            // One code class B holding code BAB, which has a Width parameter (column OBS_Q1) with
            // item A, Small, and the nested code BABA; Templates holds one template entry. The
            // catalog test checks that all of these survive a save.
            new XElement("Catalog", new XAttribute("Id", CatalogId), new XAttribute("Name", "Test catalog"), new XAttribute("ObjectType", "SEC"),
                new XElement("Templates", new XElement("Template", new XAttribute("Id", Guid.NewGuid()))),
                new XElement("CodeClasses",
                    new XElement("CodeClass", new XAttribute("Code", "B"), new XAttribute("Text", "Damage"),
                        new XElement("Code", new XAttribute("Code", "BAB"), new XAttribute("Text", "Crack"),
                            new XElement("Param", new XAttribute("Column", "OBS_Q1"), new XAttribute("Text", "Width"),
                                new XElement("Item", new XAttribute("Key", "A"), new XAttribute("Text", "Small"))),
                            new XElement("Code", new XAttribute("Code", "BABA"), new XAttribute("Text", "Longitudinal")))))).Save(file);
            return file;
        }

        [Fact]
        public void Catalogs_OpensTheProjectsCatalog_AnEditedCodeIsSavedToItsFile()
        {
            string file = WriteCatalog();
            OpenProject();
            bool shown = false;

            List<string> seen = ClickAndAnswer("MAIN_CATALOGS", dialog =>
            {
                // The handler runs on every tick; the flag makes it act on the first editor only
                // and leave later dialogs to the default OK.
                if (!(dialog is CatalogEditorForm editor) || shown)
                    return false;
                shown = true;
                // The user opens the observations tab and picks the code class.
                TabControl tabs = (TabControl)dialog.Controls.Find("tabCatalog", true).Single();
                // Index 1 is the observations tab; DoEvents lets it build its grids.
                tabs.SelectedIndex = 1;
                Application.DoEvents();
                DataGridView classes = ((CatalogEditor)dialog.Controls.Find("editorObsClass", true).Single()).Grid;
                // Making the class current fills the code grid with that class's codes.
                classes.CurrentCell = classes.Rows[0].Cells["CLASS_Code"];
                DataGridView codes = ((CatalogEditor)dialog.Controls.Find("editorObsBC", true).Single()).Grid;
                DataRow crack = ((DataRowView)codes.Rows[0].DataBoundItem).Row;
                Assert.Equal("BAB", crack["BC_Code"]);
                // BC_Item is written to the file as the code's Text attribute.
                crack["BC_Item"] = "Crack, edited";
                var codeEditor = (CatalogEditor)dialog.Controls.Find("editorObsBC", true).Single();
                ((Button)codeEditor.Controls.Find("buttonNew", true).Single()).PerformClick();
                // A new code beside BAB.
                codeEditor.CurrentRow["BC_Code"] = "BAC";
                // The save button is on the first tool strip that is not a status strip;
                // StatusStrip derives from ToolStrip, so it has to be excluded.
                dialog.Controls.OfType<ToolStrip>().First(t => !(t is StatusStrip)).Items["buttonSave"].PerformClick();
                dialog.DialogResult = DialogResult.OK;
                return true;
            });

            // On failure, the message lists the dialog texts that appeared instead.
            Assert.True(shown, string.Join(" | ", seen));
            XElement code = XDocument.Load(file).Root.Element("CodeClasses").Element("CodeClass").Element("Code");
            Assert.Equal("Crack, edited", (string)code.Attribute("Text"));
            // The codes keep their order, with the new one after BAB; BABA stays nested under BAB,
            // the parameter item keeps its text and the Templates element is kept.
            Assert.Equal(new[] { "BAB", "BAC" }, code.Parent.Elements("Code").Select(c => (string)c.Attribute("Code")));
            Assert.Equal("BABA", (string)code.Element("Code").Attribute("Code"));
            Assert.Equal("Small", (string)code.Element("Param").Element("Item").Attribute("Text"));
            Assert.NotNull(XDocument.Load(file).Root.Element("Templates"));
        }

        [Fact]
        public void CatalogFile_AnEncryptedCatalogIsRefused_APlainExportIsImported()
        {
            string file = WriteCatalog();
            using (var editor = new ObservationCatalogEditor())
            {
                var errors = new List<string>();
                // Collects error messages; Assert.Single below also proves that the first import
                // raised none.
                editor.OnError += (s, error, module, method) => errors.Add(error.Message);
                Assert.True(editor.LoadCatalog(file));
                string export = Path.Combine(_root, "export.xml");
                // The export is a DataSet file with its schema, so it can be changed and written
                // back below.
                Assert.True(editor.ExportCatalog(export));

                Assert.True(editor.ImportCatalogFile(export), string.Join(" | ", errors));
                // The imported base code table holds the one row BAB.
                Assert.Equal("BAB", editor.CatalogBase.Live("BASECODE").Single()["BC_Code"]);

                // A catalog without the plain marker has encrypted texts.
                var encrypted = new DataSet();
                encrypted.ReadXml(export, XmlReadMode.ReadSchema);
                // Clearing CAT_Check on the catalog row makes the import treat the file as
                // encrypted.
                encrypted.Tables["CATALOG"].Rows[0]["CAT_Check"] = DBNull.Value;
                encrypted.WriteXml(export, XmlWriteMode.WriteSchema);
                // The refused import leaves the loaded catalog as it was.
                Assert.False(editor.ImportCatalogFile(export));
                Assert.Contains("Encrypted catalogs are not supported", Assert.Single(errors));
                Assert.Equal("BAB", editor.CatalogBase.Live("BASECODE").Single()["BC_Code"]);
            }
        }

        [Fact]
        public void ImportIgnoresAColumnTheTargetTableLacks()
        {
            string file = WriteCatalog();
            using (var editor = new ObservationCatalogEditor())
            {
                var errors = new List<string>();
                editor.OnError += (s, error, module, method) => errors.Add(error.Message);
                Assert.True(editor.LoadCatalog(file));
                string export = Path.Combine(_root, "export.xml");
                Assert.True(editor.ExportCatalog(export));
                // A catalog written by another version, with a column this one does not know.
                var source = new DataSet();
                source.ReadXml(export, XmlReadMode.ReadSchema);
                // An extra string column, filled on every row, that the editor's tables lack.
                source.Tables["BASECODE"].Columns.Add("BC_Extra", typeof(string));
                foreach (DataRow row in source.Tables["BASECODE"].Rows)
                    row["BC_Extra"] = "x";
                source.WriteXml(export, XmlWriteMode.WriteSchema);

                // The import succeeds with no error, and BAB still loads despite the unknown
                // column.
                Assert.True(editor.ImportCatalogFile(export), string.Join(" | ", errors));
                Assert.Empty(errors);
                Assert.Equal("BAB", editor.CatalogBase.Live("BASECODE").Single()["BC_Code"]);
            }
        }
            /// <summary>
            /// Keys shared by the measured section, its two nodes and the asserts; each test
            /// instance gets new ones.
            /// </summary>
            private readonly Guid _from = Guid.NewGuid(), _to = Guid.NewGuid(), _measured = Guid.NewGuid();

        /// <summary>Nodes MH1 and MH2 and the section between them, whose inspection has a 3D measurement from MH1 (three points).</summary>
        private void AddMeasuredSection(WCUSEREntities c, Guid project)
        {
            Guid inspection = Guid.NewGuid();
            // Each node shape holds two points at the same place, Z 102 and then Z 100; the
            // Z-update test reads the second point as the chamber height.
            c.NODE.AddObject(new NODE { OBJ_PK = _from, OBJ_Project_FK = project, OBJ_Key = "MH1", OBJ_Shape_WKT = "MULTIPOINT Z ((0 0 102), (0 0 100))" });
            c.NODE.AddObject(new NODE { OBJ_PK = _to, OBJ_Project_FK = project, OBJ_Key = "MH2", OBJ_Shape_WKT = "MULTIPOINT Z ((20 0 102), (20 0 100))" });
            c.SECTION.AddObject(new SECTION { OBJ_PK = _measured, OBJ_Project_FK = project, OBJ_Key = "MH1-MH2", OBJ_SortOrder = 2, OBJ_FromNode_REF = _from, OBJ_ToNode_REF = _to });
            c.SECINSP.AddObject(new SECINSP { INS_PK = inspection, INS_Section_FK = _measured, INS_SortOrder = 1 });
            // A 3D measurement from MH1 along the section: three points whose heights fall from
            // 99.5 to 99.2.
            c.SECMES.AddObject(new SECMES { MES_PK = Guid.NewGuid(), MES_Inspection_FK = inspection, MES_Type = "3DGS", MES_Method = "forward", MES_Date = DateTime.Now,
                MES_StartPoint = _from.ToString(), MES_TxtValues = "LINESTRING Z (0 0 99.5, 10 0.5 99.4, 20 0 99.2)" });
        }

        /// <summary>
        /// True for the progress dialog, so it is not answered and can close on its own; other
        /// dialogs get OK.
        /// </summary>
        private static Func<Form, bool> LetProgressRun => dialog => dialog is DIALOGS.ProgressBarDialog;

        [Fact]
        public void Update3DMeasurement_TheSectionTakesItsMeasuredPathAsShape()
        {
            WCProject project = OpenProject(AddMeasuredSection);

            // Only the measured section has a measurement, so exactly one section shape is
            // updated.
            string message = Assert.Single(ClickAndAnswer("ADMIN_UPDATE_3D_MEASUREMENT"));

            Assert.Contains("1 section shape(s)", message);
            string shape = project.UserDatabase.ExecuteFunc(c => c.SECTION.Single(s => s.OBJ_PK == _measured).OBJ_Shape_WKT);
            // The section shape takes the measured heights point by point, compared to three
            // decimals.
            Assert.Equal(new[] { 99.5, 99.4, 99.2 }, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.ShapeWKT.Parse(shape).Points.Select(p => Math.Round(p.Z, 3)));
        }

        [Fact]
        public void UpdateZOfNodes_TheNodesChambersTakeTheMeasuredHeightsAtTheirEnds()
        {
            WCProject project = OpenProject(AddMeasuredSection);
            // The node template the program loads with a project (the audit of node changes reads its lists).
            project.CurrentTemplateNode = new WCTemplate();

            // Messages whose caption starts with 3D measurement are left out; exactly one other
            // must remain.
            string message = Assert.Single(ClickAndAnswer("ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT", LetProgressRun).Where(t => !t.StartsWith("3D measurement")));
            Assert.True(message.Contains("The nodes of 1 section(s)"), message);

            // Z of a node's second point, its chamber.
            double Chamber(Guid node) => TORLATIX.ValvaRia.SDK.GIS.Infrastructure.ShapeWKT.Parse(project.UserDatabase.ExecuteFunc(c => c.NODE.Single(n => n.OBJ_PK == node).OBJ_Shape_WKT)).Points[1].Z;
            // The start node takes the first measured height, 99.5, and the end node the last,
            // 99.2, within three decimals.
            Assert.Equal(99.5, Chamber(_from), 3);
            Assert.Equal(99.2, Chamber(_to), 3);
        }

        [Fact]
        public void Wc3d_OpensThe3DMeasurementWizardOnTheSelectedSection()
        {
            OpenProject(AddMeasuredSection);
            string section = null;

            List<string> seen = ClickAndAnswer("GIS_WC3D", dialog =>
            {
                // Acts on the first wizard only; the section is read from the wizard's shared view
                // model before cancelling.
                if (!(dialog is global::ValvaRia.Measurement3D.UI.MeasurementWizardForm) || section != null)
                    return false;
                section = global::ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel.Instance.Section?.Key;
                dialog.DialogResult = DialogResult.Cancel;
                return true;
            });

            Assert.True(section != null, string.Join(" | ", seen));
            // The section selected in the project's section form must be the one the wizard opened
            // on.
            Guid selected = ((SectionForm)WCProject.CurrentProject.SectionForm).SelectedSection.Id;
            Assert.Equal(WCProject.CurrentProject.UserDatabase.ExecuteFunc(c => c.SECTION.Single(x => x.OBJ_PK == selected).OBJ_Key), section);
        }

        private static IEnumerable<Control> AllControls(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        /// <summary>Types the file name into a file dialog and presses its Open or Save button.</summary>
        private static bool ChooseFile(Form dialog, string file)
        {
            // With no Open or Save button the dialog is not a file dialog, and false lets it get
            // the default OK.
            Button button = AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
            if (button == null)
                return false;
            // The file name box is the plain ComboBox, exact type, with DropDown style.
            AllControls(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            button.PerformClick();
            return true;
        }

        [Theory]
        [InlineData("MISC_WCDRAW_PROJECT")]
        [InlineData("MISC_WCDRAW_OBJECT")]
        public void Draw_TellsThatTheDrawingProgramIsNotInstalled(string key)
        {
            OpenProject();

            // Exactly one dialog, the not-installed message, appears for both project and object
            // drawing.
            string message = Assert.Single(ClickAndAnswer(key));

            Assert.Contains("Can't find ValvaRia Draw application.", message);
        }

        [Fact]
        public void BackupProjectNow_CopiesTheDatabase_RestoreBringsItBack()
        {
            WCProject project = OpenProject();
            string database = project.UserDatabase.Connector.FileName;

            // One dialog reports where the backup was written, naming its folder.
            string done = Assert.Single(ClickAndAnswer("MENU_BACKUP_PROJECT_NOW"));
            // The backup makes a single new folder below the project's Backup folder.
            string backup = Assert.Single(Directory.GetDirectories(Path.Combine(project.ProjectPath, "Backup")));
            Assert.Contains(backup, done);
            Assert.True(File.Exists(Path.Combine(backup, Path.GetFileName(database))));

            // A section added after the backup is gone once the backup is restored.
            project.UserDatabase.ExecuteAction(c => c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "S2", OBJ_SortOrder = 2 }));
            project.UserDatabase.Commit();
            // Restoring reopens the project from the backup, so the section added after it
            // disappears.
            ClickAndAnswer("MENU_BACKUP_PROJECT_RESTORE", dialog =>
            {
                // The user picks the backup's folder in the folder dialog (the dialog window's owner is the FolderBrowserDialog).
                if (!(dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) is FolderBrowserDialog browser))
                    return false;
                // The chosen folder is set on the dialog component before the window closes with
                // OK.
                browser.SelectedPath = backup;
                dialog.DialogResult = DialogResult.OK;
                return true;
            });

            // After the restore the current project is a new instance.
            Assert.NotSame(project, WCProject.CurrentProject);
            Assert.Equal(new[] { "S1" }, WCProject.CurrentProject.UserDatabase.ExecuteFunc(c => c.SECTION.Select(x => x.OBJ_Key).ToList()));
        }

        [Fact]
        public void BackupFile_ZipsTheSettings_RestorePutsThemBack()
        {
            OpenProject();
            // A marker file in the configuration folder, which the settings backup is expected to
            // hold.
            string setting = Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "marker.txt");
            File.WriteAllText(setting, "before");
            string zip = Path.Combine(_root, "settings.zip");

            // The save dialog gets the zip path.
            ClickAndAnswer("MENU_BACKUP_CREATE_FILE", dialog => ChooseFile(dialog, zip));
            Assert.True(File.Exists(zip));
            // Changed after the backup, so the restore has something to undo.
            File.WriteAllText(setting, "after");
            ClickAndAnswer("MENU_BACKUP_RESTORE_FILE", dialog => ChooseFile(dialog, zip));

            Assert.Equal("before", File.ReadAllText(setting));
        }

        /// <summary>The processes this test process started whose command line names the program.</summary>
        private static List<int> ChildProcesses(string program) =>
            Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit)).Select(int.Parse).Where(pid =>
            {
                try
                {
                    // A stat line reads pid (name) state ppid and so on, and the name may contain
                    // spaces and parentheses, so parsing starts after the last ')'. For 4711
                    // (mono) S 4700 the text after ') ' is S 4700, and field 1 is the parent id,
                    // 4700.
                    string stat = File.ReadAllText($"/proc/{pid}/stat");
                    int parent = int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
                    // The process must be a child of this test process, and its command line must
                    // name the program.
                    return parent == System.Diagnostics.Process.GetCurrentProcess().Id && File.ReadAllText($"/proc/{pid}/cmdline").Contains(program);
                }
                catch (IOException) { return false; }
            }).ToList();

        [Fact]
        public void Converter_StartsTheConverter_TheGridsReloadWhenItEnds()
        {
            WCProject project = OpenProject();

            // No dialog appears; the converter runs as a child process.
            Assert.Empty(ClickAndAnswer("DATAEXCHANGE_CONVERTER"));
            // A started child names the converter only once it has exec'd it.
            for (int i = 0; i < 50 && ChildProcesses("ValvaRia.V8ToVxConverter.exe").Count == 0; i++)
                System.Threading.Thread.Sleep(100);
            // Single fails if, after waiting up to five seconds, no such child or more than one is
            // found.
            int converter = Assert.Single(ChildProcesses("ValvaRia.V8ToVxConverter.exe"));

            // The converter writes a section meanwhile; when it ends, the sections grid lists it.
            project.UserDatabase.ExecuteAction(c => c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "S2", OBJ_SortOrder = 2 }));
            project.UserDatabase.Commit();
            var sections = (SectionForm)project.SectionForm;
            // Counted before the converter ends, so the reload shows up as exactly one more row.
            int before = sections.Sections.Count;
            // Ending the converter process is what the program reacts to by reloading the grids.
            System.Diagnostics.Process.GetProcessById(converter).Kill();
            // Waits up to ten seconds, pumping messages so the window can carry out the reload.
            for (int i = 0; i < 100 && sections.Sections.Count == before; i++)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }

            Assert.Equal(before + 1, sections.Sections.Count);
        }
    }
}
