/*
 * Covers the report generator and CleverScan scan attachment against a project built in a fresh
 * temporary root. The constructor redirects process-wide settings to that root: the data root, the
 * template folder with one node catalog, and the CleverScan path variable. It then makes a new
 * project current, with a section template whose views match the report fields. Dispose puts those
 * settings back. Report tests either drive ReportGeneratorService directly or open the real dialog
 * on an STA thread through RunAndAnswer, which answers each modal window from a timer. Scan tests
 * build a node and a scan folder with NodeAndScan, then check what AttachScanService stored on
 * disk and in the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ReportGenerator;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The report generator (REPORT_GENERATOR: a project's rows to an Excel file, its quick filters
    /// and saved settings) and CleverScan (EXT_CS_SCANNER: the scanner start; a finished scan attached
    /// to its node's inspection with its files and media rows), on a project the test makes.
    /// </summary>
    public class ReportGeneratorAndCleverScanTests : IDisposable
    {
        /// <summary>
        /// Every file a test makes lives below this folder: data root, templates, project, scans,
        /// reports and settings.
        /// </summary>
        private readonly string _root = ProgramRun.NewFolder();
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the values from before
        /// the test changed them; Dispose restores them.
        /// </summary>
        private readonly string _templateFolderBefore = TemplateCatalogProvider.TemplateFolder;
        private readonly string _cleverScanPathBefore = Environment.GetEnvironmentVariable("CLEVERSCAN_PATH");
        /// <summary>
        /// The catalog's Id in nod.xml. It is also used as the node inspections' catalog and the
        /// default job's node catalog, and is removed from CatalogHelper.LoadedCatalogs in Dispose.
        /// </summary>
        private readonly Guid _catalogKey = Guid.NewGuid();
        private readonly WCProject _project;

        public ReportGeneratorAndCleverScanTests()
        {
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            // Cleared so that no scanner folder is set by default. The absent-scanner test relies
            // on this, and the version test sets its own folder.
            Environment.SetEnvironmentVariable("CLEVERSCAN_PATH", null);
            TemplateCatalogProvider.TemplateFolder = Path.Combine(_root, "Templates");
            Directory.CreateDirectory(Path.Combine(TemplateCatalogProvider.TemplateFolder, "Catalogs"));
            // A node catalog with one code a CleverScan observation maps to (TypeFlags 64).
            File.WriteAllText(Path.Combine(TemplateCatalogProvider.TemplateFolder, "Catalogs", "nod.xml"),
                $@"<Catalog Id=""{_catalogKey}"" Name=""Node catalog"" ObjectType=""NOD"" BaseType=""CUSTOM"" CustomType=""T"">
  <CodeClasses>
    <CodeClass Id=""{Guid.NewGuid()}"" Code=""D"" Text=""Manhole"">
      <Code Id=""{Guid.NewGuid()}"" Code=""DCS"" Text=""3D scan"" TypeFlags=""64"" />
    </CodeClass>
  </CodeClasses>
</Catalog>");
            // AttachScanService is built without a project, so the scan tests depend on this
            // project being current.
            _project = WCProject.Create(Path.Combine(_root, "project"), "RC");
            _project.SetCurrent();
            _project.ProjectModel = new ProjectModel();
            _project.ActiveSecLatNod = "SEC";
            // The view names and bound properties match the FieldControl keys in Fields
            // ("detail_s" with OBJ_Key, "detail_s_inspection" with INS_Key).
            _project.CurrentTemplateSection = new WCTemplate
            {
                Id = Guid.NewGuid(),
                Views =
                {
                    new TemplateView { Name = "detail_s", Columns = { Column("OBJ_Key") } },
                    new TemplateView { Name = "detail_s_inspection", Columns = { Column("INS_Key") } },
                },
            };
            _project.CurrentTemplateNode = new WCTemplate { Id = Guid.NewGuid() };
            // ReportTitle is static; it is cleared so that the "Pipes" title set by the settings
            // test does not carry into other tests.
            ReportGeneratorConfig.ReportTitle = null;
        }

        public void Dispose()
        {
            _project.UserDatabase.Dispose();
            // The current project is closed only if it is still this one, so a project another
            // test made current is left alone.
            if (WCProject.CurrentProject == _project)
                WCProject.CloseCurrent();
            WCProject.MainForm = null;
            CatalogHelper.LoadedCatalogs.Remove(_catalogKey);
            TemplateCatalogProvider.TemplateFolder = _templateFolderBefore;
            Environment.SetEnvironmentVariable("CLEVERSCAN_PATH", _cleverScanPathBefore);
            // Set back to null rather than to an earlier value.
            TORLATIXCommon.Application.Environment.DataRoot = null;
        }

        private static TemplateColumn Column(string property) =>
            new TemplateColumn { BoundProperty = new TemplateBoundProperty { PropertyName = property } };

        /// <summary>Sections S1 (inspections I1 of 2023 and I2 of 2024) and S2 (none).</summary>
        private void AddSections()
        {
            // I2 is inserted before I1, so the I1-before-I2 order in the exported report does not
            // come from insertion order.
            Guid prj = _project.ThisProject.PRJ_PK, s1 = Guid.NewGuid(), s2 = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.SECTION.AddObject(new SECTION { OBJ_PK = s1, OBJ_Project_FK = prj, OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_SortOrder = 1 });
                c.SECTION.AddObject(new SECTION { OBJ_PK = s2, OBJ_Project_FK = prj, OBJ_Key = "S2", OBJ_Type = "SEC", OBJ_SortOrder = 2 });
                c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = s1, INS_Key = "I2", INS_StartDate = new DateTime(2024, 3, 1) });
                c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = s1, INS_Key = "I1", INS_StartDate = new DateTime(2023, 3, 1) });
            });
            _project.UserDatabase.Commit();
        }

        /// <summary>
        /// Both fields start checked; their keys take the form "view.field", as in
        /// "detail_s_inspection.INS_Key".
        /// </summary>
        private List<FieldControl> Fields() => new List<FieldControl>
        {
            new FieldControl("detail_s", "OBJ_Key", "Key") { Checked = true },
            new FieldControl("detail_s_inspection", "INS_Key", "Inspection") { Checked = true },
        };

        /// <summary>The report's rows as the generator's XML gives them: the field values of each row.</summary>
        private static List<string> Rows(ReportGeneratorService service, List<FieldControl> fields) =>
            XDocument.Parse(service.CreateXml(fields).OuterXml).Root.Elements("Row")
                .Select(r => string.Join("|", r.Elements("Field").Select(f => f.Value))).ToList();

        /// <summary>
        /// Runs body on an STA thread with a window as the owner; each modal window it opens is recorded
        /// (caption: texts) and handed to answer, else closed.
        /// </summary>
        private static List<string> RunAndAnswer(Action<Form> body, Func<Form, bool> answer = null)
        {
            // Records "caption: texts" for each modal window seen. Exceptions on the UI thread are
            // kept in failure and rethrown on the calling thread.
            var seen = new List<string>();
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var owner = new Form())
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // Shown so that body has a visible owner window for the dialogs it opens.
                        owner.Show();
                        var answered = new HashSet<Form>();
                        // The WinForms timer ticks on this thread while body sits in a modal loop,
                        // which is how the dialogs get answered.
                        timer.Tick += (s, e) =>
                        {
                            // answered.Add is false for a window already handled, so each dialog
                            // is recorded and answered only once. ToList takes a copy before any
                            // dialog is closed.
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToList())
                            {
                                seen.Add(dialog.Text + ": " + string.Join(" ", AllTexts(dialog)));
                                // If there is no answer callback, or it returns false, the modal
                                // window is cancelled so body can continue.
                                if (answer == null || !answer(dialog))
                                    dialog.DialogResult = DialogResult.Cancel;
                            }
                        };
                        timer.Start();
                        body(owner);
                    }
                }
                catch (Exception ex) { failure = ex; }
            });
            // WinForms dialogs need a single-threaded apartment thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Fails the test if body hangs longer than a minute, for example on a dialog left
            // unanswered.
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
            if (failure != null) throw new Exception("UI thread failed", failure);
            return seen;
        }

        /// <summary>
        /// Collects the non-public string fields declared on the control's own type, plus every
        /// child's Text, recursively. This catches text a form keeps outside its child controls.
        /// </summary>
        private static IEnumerable<string> AllTexts(Control control) =>
            control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(control))
                .Concat(control.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(AllTexts(c))));

        /// <summary>
        /// Walks the tree depth-first, each control before its children.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        /// <summary>Answers a file dialog (Mono's window) with the file.</summary>
        private static bool ChooseFile(Form dialog, string file)
        {
            // Matches the exact ComboBox type with DropDown style, skipping derived combo boxes.
            // Together with the Save or Open button, this identifies the file-name box.
            ComboBox name = AllControls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            Button accept = AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
            // If either control is missing, returning false makes RunAndAnswer cancel the dialog.
            if (name == null || accept == null)
                return false;
            name.Text = file;
            accept.PerformClick();
            return true;
        }

        /// <summary>The cells of the first worksheet of an .xlsx file, row by row ("" for an empty cell).</summary>
        private static List<string> ReadWorkbook(string file)
        {
            // An .xlsx file is a zip archive; the first worksheet is read directly from
            // xl/worksheets/sheet1.xml.
            using (ZipArchive zip = ZipFile.OpenRead(file))
            using (Stream sheet = zip.GetEntry("xl/worksheets/sheet1.xml").Open())
            {
                XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
                return XDocument.Load(sheet).Descendants(ns + "row").Select(row =>
                {
                    // Trimming the digits from a cell reference such as "B3" leaves the column
                    // letters "B", which become the dictionary key.
                    var cells = row.Elements(ns + "c").ToDictionary(c => ((string)c.Attribute("r")).TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9'), c => c.Value);
                    // Only columns A and B are read; a missing cell gives "", so S2's row reads
                    // "|S2".
                    return string.Join("|", new[] { "A", "B" }.Select(col => cells.TryGetValue(col, out string v) ? v : ""));
                }).ToList();
            }
        }

        /// <summary>
        /// The dialog's own fields are checked, INS_Key then OBJ_Key, so the header row follows
        /// that click order and not the template order.
        /// </summary>
        [Fact]
        public void ReportGenerator_WritesTheChosenFieldsOfTheSectionsToAnExcelFileInTheOrderTheyWereChosen()
        {
            AddSections();
            string file = Path.Combine(_root, "report.xlsx");
            bool exported = false;

            // The generator dialog is handled in the first branch; any other modal window, which
            // here is the save dialog, gets the file name from ChooseFile.
            RunAndAnswer(owner => ReportGeneratorDialog.ShowFor(owner, _project), dialog =>
            {
                if (dialog is ReportGeneratorDialog generator)
                {
                    // The inspection's field first, then the section's: the report keeps that order.
                    generator.Fields.Single(f => f.FieldName == "INS_Key").Checked = true;
                    generator.Fields.Single(f => f.FieldName == "OBJ_Key").Checked = true;
                    // Clicked once this tick has ended, so the save dialog it opens gets answered.
                    generator.BeginInvoke(new Action(() =>
                    {
                        AllControls(generator).OfType<Button>().Single(b => b.Name == "Export").PerformClick();
                        // Read after PerformClick returns, by which point the save dialog has been
                        // answered on a later timer tick.
                        exported = File.Exists(file);
                        // Closing the generator ends ShowFor, so body returns and the thread ends.
                        generator.Close();
                    }));
                    // Returning true stops RunAndAnswer from cancelling the generator while the
                    // export is still queued.
                    return true;
                }
                return ChooseFile(dialog, file);
            });

            Assert.True(exported);
            Assert.Equal(new[] { "INS_Key|OBJ_Key", "I1|S1", "I2|S1", "|S2" }, ReadWorkbook(file));
        }

        [Fact]
        public void ReportGenerator_LastInspectionOnlyKeepsEachSectionsLatestInspectionAndSectionsWithout()
        {
            AddSections();
            // The service is built with null as its first argument and with this project.
            var service = new ReportGeneratorService(null, _project);
            List<FieldControl> fields = Fields();

            service.SetQuickFilterLastInspection(true);
            // LoadData returns true when data was loaded.
            Assert.True(service.LoadData(true, fields));

            // S1 keeps only I2 (dated 2024, over I1 from 2023); S2 has no inspection and stays
            // with an empty inspection field.
            Assert.Equal(new[] { "S1|I2", "S2|" }, Rows(service, fields));
        }

        /// <summary>
        /// The first load gives 3 rows: S1 twice, once per inspection, and S2 once. S3 is then
        /// added to the database.
        /// </summary>
        [Fact]
        public void ReportGenerator_ALoadIsReusedUntilAFilterChanges()
        {
            AddSections();
            var service = new ReportGeneratorService(null, _project);
            List<FieldControl> fields = Fields();
            Assert.True(service.LoadData(true, fields));
            _project.UserDatabase.ExecuteAction(c => c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = _project.ThisProject.PRJ_PK, OBJ_Key = "S3", OBJ_Type = "SEC", OBJ_SortOrder = 3 }));
            _project.UserDatabase.Commit();

            // With no filter change, this load keeps the earlier 3 rows and does not show S3.
            service.LoadData(true, fields);
            int reused = service.ReportGenerator.Data.Rows.Count;
            // A quick-filter call counts as a change, so the next load reads S3 too and gives 4
            // rows.
            service.SetQuickFilterCompleted(false);
            service.LoadData(true, fields);

            Assert.Equal(3, reused);
            Assert.Equal(4, service.ReportGenerator.Data.Rows.Count);
        }

        [Fact]
        public void ReportGenerator_NoChosenFieldGivesNoReport()
        {
            AddSections();
            var service = new ReportGeneratorService(null, _project);
            List<FieldControl> fields = Fields();
            fields.ForEach(f => f.Checked = false);

            // With no field checked, nothing is loaded and IsDataLoaded stays false.
            Assert.False(service.LoadData(true, fields));
            Assert.False(service.IsDataLoaded);
        }

        [Fact]
        public void ReportGenerator_SavedSettingsGiveBackTheChosenFieldsTheirOrderAndTheTitle()
        {
            // Settings need no rows, so no sections are added here.
            var service = new ReportGeneratorService(null, _project);
            List<FieldControl> fields = Fields();
            fields[0].Checked = false;
            ReportGeneratorConfig.ReportTitle = "Pipes";
            string file = Path.Combine(_root, "settings.xml");
            // Saved state: the OBJ_Key field unchecked, the title "Pipes", and an order list
            // holding only the INS_Key field.
            service.SaveSettings(file, fields, new[] { fields[1] });

            // A fresh list with both fields checked, so ApplyTo has to uncheck OBJ_Key to pass.
            List<FieldControl> loaded = Fields();
            ReportGeneratorSerializationFieldList settings = service.LoadSettings(file);
            List<FieldControl> order = settings.ApplyTo(loaded);

            Assert.Equal("Pipes", settings.Title);
            Assert.Equal(new[] { false, true }, loaded.Select(f => f.Checked));
            Assert.Equal(new[] { "detail_s_inspection.INS_Key" }, order.Select(f => f.Key));
        }

        /// <summary>Node M12 with an inspection of the node catalog; a scan folder M12 (export.x3d, location, a photo).</summary>
        private (Guid Node, Guid Inspection, string ScanFolder) NodeAndScan(string location = "X: 10,5 Y: 20.25 Z: 1.5")
        {
            // Loads the catalog written in the constructor, so the code DCS (TypeFlags 64) can be
            // found for the scan observation.
            ObservationCatalogs.EnsureLoaded(_catalogKey);
            Guid prj = _project.ThisProject.PRJ_PK, node = Guid.NewGuid(), inspection = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = node, OBJ_Project_FK = prj, OBJ_Key = "M12", OBJ_SortOrder = 1 });
                c.NODINSP.AddObject(new NODINSP { INS_PK = inspection, INS_Node_FK = node, INS_Catalog_REF = _catalogKey, INS_StartDate = new DateTime(2024, 1, 1) });
            });
            _project.UserDatabase.Commit();

            // The folder name M12 matches the node key and the ScanName used by the tests.
            string scan = Path.Combine(_root, "scans", "M12");
            Directory.CreateDirectory(Path.Combine(scan, "ExternalPhotos"));
            File.WriteAllText(Path.Combine(scan, "export.x3d"), "<X3D/>");
            // The X value uses a decimal comma ("10,5") and the others use points; the attach test
            // expects both to be read.
            File.WriteAllText(Path.Combine(scan, "location.txt"), location);
            File.WriteAllText(Path.Combine(scan, "ExternalPhotos", "p1.jpg"), "jpg");
            return (node, inspection, scan);
        }

        [Fact]
        public void CleverScan_AFinishedScanIsAttachedToItsNodesInspectionWithItsFilesMediaRowAndPhoto()
        {
            var (node, inspection, scan) = NodeAndScan();

            // The node exists, so the scan goes onto its existing inspection and WasNodeAdded
            // stays false.
            AttachScanResult result = new AttachScanService().AttachScan(new AttachScanMessage { ScanPath = scan, ScanName = "M12" });

            Assert.True(result.IsSuccess());
            Assert.False(result.WasNodeAdded);
            // The copy's folder name comes from the result and is checked again as the media row's
            // OMM_FilePath.
            string folder = Path.GetFileName(result.ScanFolderFullPath);
            Assert.True(File.Exists(Path.Combine(_project.ProjectPath, "Modules", "CleverScan", folder, "export.x3d")));
            Assert.True(File.Exists(Path.Combine(_project.ProjectPath, "Modules", "CleverScan", folder, "ExternalPhotos", "p1.jpg")));
            _project.UserDatabase.ExecuteAction(c =>
            {
                NODOBS observation = c.NODOBS.Single(o => o.OBS_Inspection_FK == inspection);
                Assert.Equal("DCS", observation.OBS_OpCode);
                NODOBSMM media = c.NODOBSMM.Single(m => m.OMM_Observation_FK == observation.OBS_PK);
                Assert.Equal(("CSC", "export.x3d", folder, "X3D"), (media.OMM_Type, media.OMM_FileName, media.OMM_FilePath, media.OMM_FileType));
                // Single: the photo under ExternalPhotos gives exactly one document row, of type
                // DOC_PIC_CS, on the inspection.
                DOCU photo = c.DOCU.Single();
                Assert.Equal(("DOC_PIC_CS", inspection), (photo.DOC_Type, photo.DOC_Record_REF));
                Assert.Equal(Path.Combine(folder, "ExternalPhotos", "p1.jpg"), photo.DOC_FilePath);
                // The node had no position: it takes the scan's location ("10,5" read as 10.5).
                Assert.Equal("POINT Z (10.5 20.25 1.5)", c.NODE.Single(n => n.OBJ_PK == node).OBJ_Shape_WKT);
            });
        }

        [Fact]
        public void CleverScan_AScanOfAManholeTheProjectLacksAddsTheNodeWithAnInspectionOfTheDefaultJob()
        {
            NodeAndScan();
            Guid job = Guid.NewGuid();
            // The default job supplies the catalog, job and type for a node the scan has to add.
            _project.UserDatabase.ExecuteAction(c => c.JOB.AddObject(new JOB { JOB_PK = job, JOB_Key = "J1", JOB_Type = "TVI", JOB_IsDefault = true, JOB_DefNodeCat_REF = _catalogKey }));
            _project.UserDatabase.Commit();
            // M13 has no matching node, and its folder holds only export.x3d.
            string scan = Path.Combine(_root, "scans2", "M13");
            Directory.CreateDirectory(scan);
            File.WriteAllText(Path.Combine(scan, "export.x3d"), "<X3D/>");

            AttachScanResult result = new AttachScanService().AttachScan(new AttachScanMessage { ScanPath = scan, ScanName = "M13" });

            Assert.True(result.IsSuccess());
            Assert.True(result.WasNodeAdded);
            _project.UserDatabase.ExecuteAction(c =>
            {
                NODE added = c.NODE.Single(n => n.OBJ_Key == "M13");
                // M12 already has sort order 1, so the added node gets 2.
                Assert.Equal(2, added.OBJ_SortOrder);
                NODINSP inspection = c.NODINSP.Single(i => i.INS_Node_FK == added.OBJ_PK);
                Assert.Equal((job, _catalogKey, "TVI"), (inspection.INS_Job_FK.Value, inspection.INS_Catalog_REF.Value, inspection.INS_Type));
                Assert.True(c.NODOBSMM.Any(m => m.OMM_Type == "CSC" && m.NODOBS.OBS_Inspection_FK == inspection.INS_PK));
            });
        }

        [Fact]
        public void TheFirstNodeAScanAddsIsNumberedOne()
        {
            // No node exists and none is added first, so the scanned node is the project's first.
            ObservationCatalogs.EnsureLoaded(_catalogKey);
            _project.UserDatabase.ExecuteAction(c => c.JOB.AddObject(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Type = "TVI", JOB_IsDefault = true, JOB_DefNodeCat_REF = _catalogKey }));
            _project.UserDatabase.Commit();
            string scan = Path.Combine(_root, "scans", "M1");
            Directory.CreateDirectory(scan);
            File.WriteAllText(Path.Combine(scan, "export.x3d"), "<X3D/>");

            AttachScanResult result = new AttachScanService().AttachScan(new AttachScanMessage { ScanPath = scan, ScanName = "M1" });

            Assert.True(result.IsSuccess());
            Assert.True(result.WasNodeAdded);
            Assert.Equal(1, _project.UserDatabase.ExecuteFunc(c => c.NODE.Single(n => n.OBJ_Key == "M1").OBJ_SortOrder));
        }

        [Fact]
        public void CleverScan_ScannerStartIsRefusedAndReportedWhenTheScannerProgramIsAbsent()
        {
            // Starts as Success so the assertion proves that StartScanner actually set the result.
            CleverscanStartResult result = CleverscanStartResult.Success;

            // Runs on the UI thread and blocks on the task there, so the "not installed" message
            // box is recorded and cancelled by the timer.
            List<string> seen = RunAndAnswer(owner => result = CleverScanStart.StartScanner(owner).GetAwaiter().GetResult());

            Assert.Equal(CleverscanStartResult.ExecutableNotFound, result);
            Assert.Contains(seen, s => s.Contains("CleverScan is not installed"));
        }

        [Fact]
        public void CleverScan_AScannerProgramOlderThanTheSupportedVersionIsNotStarted()
        {
            string folder = Path.Combine(_root, "cs");
            Directory.CreateDirectory(folder);
            // A text file named as the scanner program, so a program is found but it cannot be a
            // supported version.
            File.WriteAllText(Path.Combine(folder, "CleverScan.exe"), "not a program");
            Environment.SetEnvironmentVariable("CLEVERSCAN_PATH", folder);
            var runner = new CleverScanRunnerService(new NotificationService(), new CleverScanMessageSender(null), new VxModeProvider(), new CleverScanProtocolHandler(), new NodePartsService());

            CleverscanStartResult result = runner.StartCleverScan(CleverScanMode.Scanning).GetAwaiter().GetResult();

            Assert.Equal(CleverscanStartResult.UnsupportedVersion, result);
            // After the refused start, the runner no longer reports itself as starting.
            Assert.False(runner.IsStarting);
        }

        [Fact]
        public void CleverScan_ACancelledViewerStartIsNoLoadedScan()
        {
            // Built with the Cancelled factory and no scanner at all, so the check only concerns
            // how a cancelled result reports itself.
            LoadScanResult result = LoadScanResult.Cancelled();

            Assert.NotEqual(LoadScanResultType.Success, result.Type);
            Assert.Equal(CleverscanStartResult.Cancelled, result.CleverscanStartResult);
        }
    }
}
