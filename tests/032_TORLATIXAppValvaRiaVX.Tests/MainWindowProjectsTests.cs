/*
 * Tests the main window through its ribbon tools, on a data root created for each test. The
 * constructor sets the data root and the current licence, then builds MainForm and sets
 * WCProject.MainForm; Dispose closes any project and puts these statics back. Call and Field reach
 * private members by reflection, and MakeProject writes a project database without the window.
 * ShowAndAnswer shows the window and runs a UI timer that records and answers each modal dialog
 * while the body runs; Click selects the tabs that hold a button before clicking it. Tests that
 * need the RPC registry install FakeProjectRegistry as the default client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Services;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.UI.NewProject;
using Xunit;
using Super = TORLATIX.App.ValvaRia.SHARED.Shared;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The main window's project jobs on a data root of their own, each from its ribbon tool (ToolClick):
    /// the PROJECTS pane, a new project, opening a project file, the project list, refresh and close,
    /// login, about, layout profiles, exit, a module's stand-in and a licence-guarded command; then the
    /// rules of the restore offer, the clean-up after restored settings and the project registration.
    /// </summary>
    public class MainWindowProjectsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string _root = ProgramRun.NewFolder();
        private readonly MainForm _form;
        /// <summary>
        /// Read before the constructor replaces the licence, and put back in Dispose.
        /// </summary>
        private readonly TORLATIXLicense _previousLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;

        public MainWindowProjectsTests()
        {
            // Set before MainForm is built; Dispose sets it back to null.
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            // The licence the program connects at its start (Shared.Init): the stand-in's, which refuses.
            var license = new TORLATIXLicense(TORLATIXCommon.Application.Version);
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            _form = new MainForm();
            WCProject.MainForm = _form;
        }

        public void Dispose()
        {
            // Closes any project the test left open before the form is disposed.
            Call("RunFunction_ProjectClose", false);
            _form.Dispose();
            WCProject.MainForm = null;
            TORLATIXCommon.Application.Environment.DataRoot = null;
            ValvaRiaCommon.Application.Environment.CurrentLicense = _previousLicense;
        }

        /// <summary>
        /// GetMethod throws AmbiguousMatchException if the name is overloaded; for a static method
        /// the _form target is ignored.
        /// </summary>
        private object Call(string method, params object[] args) =>
            typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(_form, args);

        /// <summary>
        /// Only instance non-public fields are found; a missing name makes GetValue throw a
        /// NullReferenceException.
        /// </summary>
        private T Field<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_form);

        /// <summary>
        /// Order is not fixed, so tests compare these texts after sorting or by membership.
        /// </summary>
        private string[] ListedProjects => Field<ListView>("listProjects").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        /// <summary>A project with nodes made outside the program; gives its database file.</summary>
        private string MakeProject(string key, params string[] nodes)
        {
            // The project goes under _root/made/key; its database is disposed before the file name
            // is returned, and tests open it again through the window.
            WCProject project = WCProject.Create(Path.Combine(_root, "made", key), key);
            Guid prj = project.ThisProject.PRJ_PK;
            project.UserDatabase.ExecuteAction(c =>
            {
                foreach (string node in nodes)
                    c.NODE.AddObject(new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = node });
            });
            project.UserDatabase.Commit();
            string file = project.UserDatabase.Connector.FileName;
            project.UserDatabase.Dispose();
            return file;
        }

        /// <summary>Shows the window; then answer handles each dialog it opens (a message box among them) until body ends.</summary>
        private List<string> ShowAndAnswer(Action body, Func<Form, bool> answer = null)
        {
            var seen = new List<string>();
            _form.Show();
            // Handles pending messages so the window is shown before the body runs.
            Application.DoEvents();
            // A WinForms timer ticks on the UI thread only while messages are pumped, so it fires
            // during the message loop of a modal dialog the body opens.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The open modal forms are copied into a list first, so closing one cannot
                    // change the sequence being walked.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        seen.Add(dialog.Text + ": " + string.Join(" ", AllTexts(dialog)));
                        // An answer returning true has handled the dialog itself; otherwise, or
                        // with no answer, the dialog is closed with OK.
                        if (answer == null || !answer(dialog))
                            dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // The body runs synchronously; disposing the timer afterwards stops answering
                // dialogs.
                body();
            }
            return seen;
        }

        /// <summary>The texts a dialog shows: those of its controls, and those it draws itself (a message box's text).</summary>
        private static IEnumerable<string> AllTexts(Control control) =>
            control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(control))
                .Concat(control.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(AllTexts(c))));

        [Fact]
        public void AtStartThePaneListsTheRegisteredProjects()
        {
            MainForm.RegisterProject(MakeProject("A1"));
            MainForm.RegisterProject(MakeProject("B2"));

            ShowAndAnswer(() => { });

            Assert.Equal(new[] { "A1", "B2" }, ListedProjects.OrderBy(n => n));
        }

        /// <summary>Clicks the ribbon button of the tool key, on its tab, as the user does.</summary>
        private void Click(string key)
        {
            // Find searches all descendants by name; other controls with the same name are
            // allowed, but exactly one Button must match.
            var button = (Button)_form.Controls.Find(key, true).Single(c => c is Button);
            // Selects every tab page up the parent chain, because Button.PerformClick does nothing
            // while the button cannot be selected, as on a hidden tab.
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            Application.DoEvents();
            button.PerformClick();
        }

        private static IEnumerable<Control> AllControls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        /// <summary>Answers an open-file dialog with file.</summary>
        private static bool ChooseFile(Form dialog, string file)
        {
            // Only the file dialog titled "Open" is handled; any other dialog falls back to OK.
            if (dialog.Text != "Open")
                return false;
            // The file name box is the first plain ComboBox with DropDown style; the full path is
            // typed into it.
            AllControls(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            AllControls(dialog).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            return true;
        }

        [Fact]
        public void ProjectNew_CreatesAProjectThatIsListedAndOpensWithItsGrids()
        {
            ShowAndAnswer(() => Click("PROJECT_NEW"), dialog =>
            {
                if (!(dialog is NewProjectWizard wizard))
                    return false;
                // The wizard's key and folder are set in code and Finish is called; returning true
                // keeps ShowAndAnswer from also setting OK.
                wizard.ProjectKey = "NEW1";
                wizard.ProjectFolder = Path.Combine(_root, "NEW1");
                wizard.Finish();
                return true;
            });

            Assert.NotNull(_form.OpenProject);
            Assert.Equal("NEW1", WCProject.CurrentProject.ThisProject.PRJ_Key);
            // The new database is expected at folder/DB/key.db3.
            Assert.True(File.Exists(Path.Combine(_root, "NEW1", "DB", "NEW1.db3")));
            Assert.Contains("NEW1", ListedProjects);
            // The sections panel must hold exactly one control, and it must be a SectionForm.
            Assert.IsType<SectionForm>(Field<Panel>("panelSections").Controls.Cast<Control>().Single());
            Assert.Same(WCProject.CurrentProject.SectionForm, FormBase.ActiveForm);
        }

        [Fact]
        public void ProjectOpen_OpensTheFileWithItsNodes_RefreshAndCloseFollowTheDatabase()
        {
            string file = MakeProject("F1", "N1", "N2");
            ShowAndAnswer(() => Click("PROJECT_OPEN"), dialog => ChooseFile(dialog, file));
            var nodes = (NodeForm)WCProject.CurrentProject.NodeForm;
            // The keys come from each node's first column, sorted because the order is not fixed.
            Assert.Equal(new[] { "N1", "N2" }, nodes.Nodes.Select(n => n.GetValue(nodes.Nodes.Columns[0])).Cast<string>().OrderBy(k => k));

            // PROJECT_REFRESH: a node added meanwhile is listed; opening the file again keeps one registration.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(c => c.NODE.AddObject(new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = WCProject.CurrentProject.ThisProject.PRJ_PK, OBJ_Key = "N3" }));
            WCProject.CurrentProject.UserDatabase.Commit();
            ShowAndAnswer(() => Click("PROJECT_REFRESH"));
            Assert.Equal(3, ((NodeForm)WCProject.CurrentProject.NodeForm).Nodes.Count);
            ShowAndAnswer(() => Click("PROJECT_OPEN"), dialog => ChooseFile(dialog, file));
            // Assert.Single with a value checks that "F1" appears exactly once after the second
            // open.
            Assert.Single(ListedProjects, "F1");

            ShowAndAnswer(() => Click("PROJECT_CLOSE"));
            Assert.Null(WCProject.CurrentProject);
            // Closing the project also empties the nodes panel.
            Assert.Empty(Field<Panel>("panelNodes").Controls);
        }

        [Fact]
        public void ProjectList_RemovesAndRestoresOneAndOpensTheChosenProject()
        {
            // The returned Guid is the key of the project's item in the manager's list.
            Guid p1 = MainForm.RegisterProject(MakeProject("L1"));
            MainForm.RegisterProject(MakeProject("L2"));
            bool changed = false, undeleted = false;
            ShowAndAnswer(() => Click("PROJECT_LIST"), dialog =>
            {
                if (!(dialog is ProjectManager manager))
                    return false;
                var list = (ListView)manager.Controls.Find("ListProjects", true).Single();
                list.Items[p1.ToString()].Selected = true;
                ((Button)manager.Controls.Find("ButtonRemove", true).Single()).PerformClick();
                // Checked at once, while the removal has not yet been saved or undone.
                changed = manager.HasChanges && !list.Items.ContainsKey(p1.ToString());
                ((CheckBox)manager.Controls.Find("ShowRemoved", true).Single()).Checked = true;
                list.Items[p1.ToString()].Selected = true;
                ((Button)manager.Controls.Find("ButtonRestore", true).Single()).PerformClick();
                undeleted = manager.ObjectsUndeleted;
                list.Items[p1.ToString()].Selected = true;
                ((Button)manager.Controls.Find("ButtonOpen", true).Single()).PerformClick();
                return true;
            });

            Assert.True(changed);
            Assert.True(undeleted);
            Assert.Equal("L1", WCProject.CurrentProject.ThisProject.PRJ_Key);

            // REFRESH_PROJECT_LIST after the list changed behind the window's back.
            MainForm.RegisterProject(MakeProject("L3"));
            ShowAndAnswer(() => Click("REFRESH_PROJECT_LIST"));
            Assert.Equal(new[] { "L1", "L2", "L3" }, ListedProjects.OrderBy(n => n));
        }

        [Fact]
        public void InViewerMode_ProjectNewIsOffWhileAProjectIsOpen_AndOnAgainAfterProjectClose()
        {
            string file = MakeProject("V1");
            PropertyInfo viewer = typeof(Super).GetProperty(nameof(Super.ViewerMode));
            // ViewerMode is set through reflection; the finally block sets it back to false, not
            // to its earlier value.
            viewer.SetValue(null, true);
            try
            {
                // Captured before the project is opened, so its Enabled state can be checked after
                // each step.
                var projectNew = (Button)_form.Controls.Find("PROJECT_NEW", true).Single(c => c is Button);
                ShowAndAnswer(() => Click("PROJECT_OPEN"), dialog => ChooseFile(dialog, file));
                Assert.False(projectNew.Enabled);

                ShowAndAnswer(() => Click("PROJECT_CLOSE"));
                Assert.True(projectNew.Enabled);
            }
            finally
            {
                viewer.SetValue(null, false);
            }
        }

        [Fact]
        public void InViewerModeTheProjectListCannotBeChanged()
        {
            Guid p1 = MainForm.RegisterProject(MakeProject("V1"));
            // The manager is shown on its own, without the main window, and switched to viewer
            // mode before the row is selected.
            using (var manager = new ProjectManager())
            {
                manager.Show();
                manager.SwitchToViewerMode();
                ((ListView)manager.Controls.Find("ListProjects", true).Single()).Items[p1.ToString()].Selected = true;

                Assert.False(manager.Controls.Find("ButtonRemove", true).Single().Enabled);
                Assert.True(manager.Controls.Find("ButtonOpen", true).Single().Enabled);
            }
        }

        [Fact]
        public void MainLogin_TakesTheUserTheDialogGives()
        {
            ShowAndAnswer(() => Click("MAIN_LOGIN"), dialog =>
            {
                if (!(dialog is DIALOGS.Login.LoginDialog login))
                    return false;
                login.UserName = "Inspector";
                // The user name is set on the dialog before its result is set to OK.
                login.SetDialogResult(DialogResult.OK);
                return true;
            });

            Assert.Equal("Inspector", _form.LoggedUserName);
            Assert.Equal("Inspector", TORLATIXCommon.Application.CurrentUser.UserName);
        }

        [Fact]
        public void MainAbout_TellsTheProgramsVersionAndLicence()
        {
            var shown = ShowAndAnswer(() => Click("MAIN_ABOUT"));

            // The About text is found among the recorded texts of the dialogs shown.
            Assert.Contains(shown, s => s.Contains("Version " + TORLATIXCommon.Application.Version) && s.Contains("Licence: "));
        }

        [Fact]
        public void WindowsDock_ALayoutSavedAsAProfileComesBackSavedAgainAndDeleted()
        {
            // An input box gets "Mine" and OK; every other dialog is answered Yes.
            Func<Form, bool> answer = dialog =>
            {
                if (dialog is BaseInputBox input)
                    input.Input = "Mine";
                dialog.DialogResult = dialog is BaseInputBox ? DialogResult.OK : DialogResult.Yes;
                return true;
            };
            ShowAndAnswer(() => { });
            var dock = _form.DockManager;
            // NODES is closed before the save, so a profile that brings back a closed pane proves
            // the layout was stored.
            dock["NODES"].Close();
            ShowAndAnswer(() => Click("WINDOWS_DOCK_SAVEAS"), answer);
            dock["NODES"].Show();
            LayoutProfile.GetByName("Mine").Apply(dock);
            Assert.True(dock["NODES"].Closed);
            Assert.Equal("Mine", Super.CurrentProfile);

            // Save overwrites the current profile, now with NODES open, so applying it keeps the
            // pane open.
            dock["NODES"].Show();
            ShowAndAnswer(() => Click("WINDOWS_DOCK_SAVE"), answer);
            dock["NODES"].Close();
            LayoutProfile.GetByName("Mine").Apply(dock);
            Assert.False(dock["NODES"].Closed);

            // After deletion, the current profile falls back to the default name.
            ShowAndAnswer(() => Click("WINDOWS_DOCK_DELETEPROFILE"), answer);
            Assert.Null(LayoutProfile.GetByName("Mine"));
            Assert.Equal(LayoutProfile.DefaultName, Super.CurrentProfile);
        }

        [Fact]
        public void MainExit_ClosesTheOpenProjectAndTheWindow()
        {
            Guid p1 = MainForm.RegisterProject(MakeProject("X1"));
            // Opening inside ShowAndAnswer means any dialog the open shows is answered.
            ShowAndAnswer(() => _form.ValvaRia_OpenProject(p1));

            ShowAndAnswer(() => Click("MAIN_EXIT"));

            Assert.Null(WCProject.CurrentProject);
            Assert.True(_form.IsDisposed);
        }

        [Fact]
        public void MainExit_AnsweredNoWhileRecording_KeepsTheProjectOpenAndTheWindow()
        {
            Guid p1 = MainForm.RegisterProject(MakeProject("X2"));
            ShowAndAnswer(() => _form.ValvaRia_OpenProject(p1));
            // The pane as a running recording leaves it (the recorder needs a device).
            VideoContainer pane = Super.MainVideoContainer;
            // The private m_RecordFile field and SetMode method put the pane into live video with
            // a record file set.
            FieldInfo recordFile = typeof(VideoContainer).GetField("m_RecordFile", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo setMode = typeof(VideoContainer).GetMethod("SetMode", BindingFlags.Instance | BindingFlags.NonPublic);
            setMode.Invoke(pane, new object[] { VideoContainer.ContainerMode.LiveVideo });
            recordFile.SetValue(pane, "run.mp4");

            // Every dialog is answered No, so exit is declined.
            var shown = ShowAndAnswer(() => Click("MAIN_EXIT"), dialog => { dialog.DialogResult = DialogResult.No; return true; });
            // The pane is reset before the asserts, so a failing assert does not leave it in
            // recording state.
            recordFile.SetValue(pane, "");
            setMode.Invoke(pane, new object[] { VideoContainer.ContainerMode.None });

            Assert.Contains(shown, s => s.Contains("stop video recording"));
            Assert.False(_form.IsDisposed);
            Assert.NotNull(WCProject.CurrentProject);
        }

        [Fact]
        public void AModuleOfTheLargerProgramSaysItIsNotPartOfThisProgram()
        {
            var shown = ShowAndAnswer(() => Click("MISC_PHOTORESIZE"));

            Assert.Contains(shown, s => s.Contains("not part of this program"));
        }

        [Fact]
        public void ACommandTheLicenceGuardsIsRefused()
        {
            var shown = ShowAndAnswer(() => Click("STATISTICS_REPORTS"));

            Assert.Contains(shown, s => s.Contains("Your licence does not include this function"));
        }

        [Fact]
        public void AdminClearSectionCoordinate_ClearsTheOpenProjectsSectionShapes()
        {
            string file = MakeProject("C1");
            // The project is opened directly to add a section with a shape, then released so the
            // window can open the file.
            WCProject project = WCProject.Open(file);
            Guid section = Guid.NewGuid();
            project.UserDatabase.ExecuteAction(c => c.SECTION.AddObject(new SECTION { OBJ_PK = section, OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_Shape_WKT = "LINESTRING (0 0, 1 1)" }));
            project.UserDatabase.Commit();
            project.UserDatabase.Dispose();
            ShowAndAnswer(() => _form.ValvaRia_OpenProject(MainForm.RegisterProject(file)));

            // A menu's tool: the ribbon hands it to ToolClick like a button's.
            var tools = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>("tlbrManager").Tools;
            // Call finds ToolClick by name, so an overload of it would make this throw.
            ShowAndAnswer(() => Call("ToolClick", tools["ADMIN_CLEAR_SECTION_COORDINATE"]));

            Assert.Null(WCProject.CurrentProject.UserDatabase.ExecuteFunc(c => c.SECTION.Single(s => s.OBJ_PK == section).OBJ_Shape_WKT));
        }

        /// <summary>
        /// Builds a PROJDIR row for name in folder, with database name + ".db3", and turns it into
        /// the metadata string a registry item carries.
        /// </summary>
        private static string Metadata(string name, string folder) =>
            new PROJDIR { PDIR_PK = Guid.NewGuid(), PDIR_Name = name, PDIR_DbServerOrPath = folder, PDIR_Database = name + ".db3", PDIR_Added = DateTime.Now }.ToMetadata();

        [Fact]
        public void OpeningFillsTheAxialReferenceOnlyWhereANodeInspectionLacksIt()
        {
            // One of the node templates whose inspections get the axial reference from a single outlet.
            Guid template = Guid.Parse("9511bd5b-4c04-4f0e-983f-f498cdbb22e8");
            // Four inspections: one without an axial reference, one already set to "2", one with a
            // different template, and one deleted; the last three all hold "2".
            Guid missing = Guid.NewGuid(), set = Guid.NewGuid(), otherTemplate = Guid.NewGuid(), deleted = Guid.NewGuid();
            WCProject project = WCProject.Create(Path.Combine(_root, "P1"), "P1");
            project.UserDatabase.ExecuteAction(c =>
            {
                var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "M1", OBJ_SortOrder = 1 };
                c.NODE.AddObject(node);
                // A single outlet dropping 0.05 gives the axial reference "1".
                c.NODENTRY.AddObject(new NODENTRY { NOE_PK = Guid.NewGuid(), NOE_Node_FK = node.OBJ_PK, NOE_Type = "OUL", NOE_Drop = 0.05m });
                c.NODINSP.AddObject(new NODINSP { INS_PK = missing, INS_Node_FK = node.OBJ_PK, INS_Template_REF = template, INS_InspectionDir = 1 });
                c.NODINSP.AddObject(new NODINSP { INS_PK = set, INS_Node_FK = node.OBJ_PK, INS_Template_REF = template, INS_InspectionDir = 1, INS_AxialRef = "2" });
                c.NODINSP.AddObject(new NODINSP { INS_PK = otherTemplate, INS_Node_FK = node.OBJ_PK, INS_Template_REF = Guid.NewGuid(), INS_InspectionDir = 1, INS_AxialRef = "2" });
                c.NODINSP.AddObject(new NODINSP { INS_PK = deleted, INS_Node_FK = node.OBJ_PK, INS_Template_REF = template, INS_InspectionDir = 1, INS_AxialRef = "2", INS_Deleted = new DateTime(2024, 1, 1) });
            });
            project.UserDatabase.Commit();
            string file = project.UserDatabase.Connector.FileName;
            project.UserDatabase.Dispose();

            _form.ValvaRia_OpenProject(MainForm.RegisterProject(file));

            WCProject.CurrentProject.UserDatabase.ExecuteAction(c =>
                Assert.Equal(new[] { "1", "2", "2", "2" }, new[] { missing, set, otherTemplate, deleted }.Select(pk => c.NODINSP.Single(i => i.INS_PK == pk).INS_AxialRef).ToArray()));
        }

        /// <summary>
        /// After a login, a project list that is empty while the registry holds projects is offered
        /// back; in viewer mode, without a user or with rows present nothing is offered.
        /// </summary>
        [Theory]
        [InlineData(false, "Inspector", false, true)]
        [InlineData(true, "Inspector", false, false)]
        [InlineData(false, "", false, false)]
        [InlineData(false, "Inspector", true, false)]
        public void RestoreProjectListIfPossible_OffersTheRegistrysProjectsOnlyToAUserOfAnEmptyList(bool viewerMode, string user, bool rowsPresent, bool offered)
        {
            // The fake registry holds one project, LOST, whose metadata points into this test's
            // root.
            RpcFeatures.SetDefaultRpcClient(() => new FakeProjectRegistry(new CalveFen.Api.FeatureInterfaces.Project.Model.ProjectItem { ProjectName = "LOST", ProjDirMetadata = Metadata("LOST", _root) }));
            if (rowsPresent)
                MainForm.RegisterProject(MakeProject("HERE"));
            // LoggedUserName is set by reflection; the theory treats "" as no user.
            typeof(MainForm).GetProperty(nameof(MainForm.LoggedUserName)).SetValue(_form, user);
            PropertyInfo viewer = typeof(Super).GetProperty(nameof(Super.ViewerMode));
            viewer.SetValue(null, viewerMode);
            try
            {
                // Every dialog is answered Yes, so an offer, when shown, is accepted.
                var shown = ShowAndAnswer(() => Call("RestoreProjectListIfPossible"), dialog => { dialog.DialogResult = DialogResult.Yes; return true; });

                // Offered means the "Restore Projects?" dialog was shown and LOST was then listed;
                // the theory expects both together.
                Assert.Equal(offered, shown.Any(s => s.Contains("Restore Projects?")));
                Assert.Equal(offered, ListedProjects.Contains("LOST"));
            }
            finally
            {
                viewer.SetValue(null, false);
            }
        }

        [Fact]
        public void AfterSettingsRestored_TheProjectsWhoseDatabaseCannotBeReachedLeaveTheList()
        {
            MainForm.RegisterProject(MakeProject("KEEP"));
            string gone = MakeProject("GONE");
            MainForm.RegisterProject(gone);
            // GONE's whole folder is deleted, so its database cannot be reached.
            Directory.Delete(Path.GetDirectoryName(gone), true);

            var shown = ShowAndAnswer(() => Call("AfterSettingsRestored"));

            Assert.Equal(new[] { "KEEP" }, ListedProjects);
            Assert.Contains(shown, s => s.Contains("VX settings restored"));
            // Exactly one PROJDIR row without a deletion date must remain.
            Assert.Equal(1, TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.Count(d => d.PDIR_Deleted == null));
        }

        /// <summary>
        /// Opening a project registers it with the RPC server's project registry; a registry that holds
        /// none of this workstation's projects first gets all it can reach.
        /// </summary>
        [Theory]
        [InlineData(false, new[] { "R1", "R1" })]
        [InlineData(true, new[] { "R1" })]
        public void OpeningAProjectRegistersIt_AnEmptyRegistryFirstGetsTheReachableProjects(bool registryHoldsProjects, string[] registered)
        {
            // The registry either holds one project (OTHER) or none.
            var registry = registryHoldsProjects ? new FakeProjectRegistry(new CalveFen.Api.FeatureInterfaces.Project.Model.ProjectItem { ProjectName = "OTHER" }) : new FakeProjectRegistry();
            RpcFeatures.SetDefaultRpcClient(() => registry);
            Guid r1 = MainForm.RegisterProject(MakeProject("R1"));
            string missing = MakeProject("GONE");
            MainForm.RegisterProject(missing);
            // Only GONE's database file is removed, which makes it unreachable.
            File.Delete(missing);

            ShowAndAnswer(() => _form.ValvaRia_OpenProject(r1));

            // Registration may run off the UI thread, so the test waits up to ten seconds for
            // enough names. For an empty registry that is R1 twice, from the bulk registration and
            // from the open; unreachable GONE is absent.
            Assert.True(SpinWait.SpinUntil(() => registry.Registered.Count >= registered.Length, 10000));
            // The extra pause lets any surplus registration arrive before the exact comparison.
            Thread.Sleep(500);
            Assert.Equal(registered, registry.Registered.ToArray());
        }

        private sealed class FakeProjectRegistry : IRpcClient, IApiProjectService
        {
            private readonly CalveFen.Api.FeatureInterfaces.Project.Model.ProjectItem[] _items;

            public FakeProjectRegistry(params CalveFen.Api.FeatureInterfaces.Project.Model.ProjectItem[] items) => _items = items;

            public List<string> Registered { get; } = new List<string>();

            /// <summary>
            /// Every call succeeds and returns the items given to the constructor.
            /// </summary>
            public Task<ProjectGetListResponse> GetProjectItemsAsync(ProjectGetListRequest request) => Task.FromResult(new ProjectGetListResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true },
                ProjectItems = _items.ToList(),
            });

            public Task<ProjectRegisterOpenResponse> RegisterProjectOpenAsync(ProjectRegisterOpenRequest request)
            {
                // The Add is done under a lock on the list itself.
                lock (Registered)
                    Registered.Add(request.ProjectItem.ProjectName);
                return Task.FromResult(new ProjectRegisterOpenResponse { ApiCall = new ApiResponse { IsSuccess = true } });
            }

            /// <summary>
            /// Calls the tests do not expect throw NotSupportedException, so a test that reaches
            /// them fails.
            /// </summary>
            public Task<ProjectRegisterDeletionResponse> RegisterDeletionAsync(ProjectRegisterDeletionRequest request) => throw new NotSupportedException();

            public Task<ProjectInitializeResponse> InitializeAsync(ProjectInitializeRequest request) => throw new NotSupportedException();

            /// <summary>
            /// Returns this object, so project-service calls made through the client land in this
            /// fake.
            /// </summary>
            public IApiProjectService GetProjectService() => this;

            public bool TryGetServiceClient<T>(out T client, out Exception exception) where T : class => throw new NotSupportedException();

            public IApiDatabaseService GetDatabaseService() => null;

            public IApiDataService GetDataService() => null;

            public IApiDeviceService GetDeviceService() => null;

            public CalveFen.Api.FeatureInterfaces.Video.IApiVideoGrabberService GetVideoGrabberService() => null;
        }
    }
}
