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
    /// The main window's project jobs on a data root of their own: the PROJECTS pane, a new project,
    /// opening a project file, the project list, refresh and close, login, about, layout profiles and
    /// a module's stand-in.
    /// </summary>
    public class MainWindowProjectsTests : IDisposable
    {
        private readonly string _root = ProgramRun.NewFolder();
        private readonly MainForm _form;

        public MainWindowProjectsTests()
        {
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            _form = new MainForm();
            WCProject.MainForm = _form;
        }

        public void Dispose()
        {
            Call("RunFunction_ProjectClose", false);
            _form.Dispose();
            TORLATIXCommon.Application.Environment.DataRoot = null;
        }

        private object Call(string method, params object[] args) =>
            typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(_form, args);

        private T Field<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_form);

        private string[] ListedProjects => Field<ListView>("listProjects").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        /// <summary>A project with nodes made outside the program; gives its database file.</summary>
        private string MakeProject(string key, params string[] nodes)
        {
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
            Application.DoEvents();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        seen.Add(dialog.Text + ": " + string.Join(" ", AllTexts(dialog)));
                        if (answer == null || !answer(dialog))
                            dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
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

        [Fact]
        public void ANewProjectIsCreatedListedAndOpensWithItsGrids()
        {
            ShowAndAnswer(() => { });
            using (var wizard = new NewProjectWizard { ProjectKey = "NEW1", ProjectFolder = Path.Combine(_root, "NEW1") })
            {
                wizard.Finish();
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                _form.ValvaRia_OpenProject(wizard.NewProjectDir.PrimaryKey, zoomInSection: true);
            }

            Assert.NotNull(_form.OpenProject);
            Assert.Equal("NEW1", WCProject.CurrentProject.ThisProject.PRJ_Key);
            Assert.True(File.Exists(Path.Combine(_root, "NEW1", "DB", "NEW1.db3")));
            Assert.Contains("NEW1", ListedProjects);
            Assert.IsType<SectionForm>(Field<Panel>("panelSections").Controls.Cast<Control>().Single());
            Assert.Same(WCProject.CurrentProject.SectionForm, FormBase.ActiveForm);
        }

        [Fact]
        public void AProjectFileOpensOnceListedWithItsNodesAndRefreshAndCloseFollowTheDatabase()
        {
            string file = MakeProject("F1", "N1", "N2");
            ShowAndAnswer(() => Call("RunFunction_OpenDatabaseFile", file));
            var nodes = (NodeForm)WCProject.CurrentProject.NodeForm;
            Assert.Equal(new[] { "N1", "N2" }, nodes.Nodes.Select(n => n.GetValue(nodes.Nodes.Columns[0])).Cast<string>().OrderBy(k => k));

            // PROJECT_REFRESH: a node added meanwhile is listed; opening the file again keeps one registration.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(c => c.NODE.AddObject(new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = WCProject.CurrentProject.ThisProject.PRJ_PK, OBJ_Key = "N3" }));
            WCProject.CurrentProject.UserDatabase.Commit();
            _form.RunFunction_ProjectRefresh();
            Assert.Equal(3, ((NodeForm)WCProject.CurrentProject.NodeForm).Nodes.Count);
            Call("RunFunction_OpenDatabaseFile", file);
            Assert.Single(ListedProjects, "F1");

            // PROJECT_CLOSE
            Call("RunFunction_ProjectClose", true);
            Assert.Null(WCProject.CurrentProject);
            Assert.Empty(Field<Panel>("panelNodes").Controls);
        }

        [Fact]
        public void TheProjectListOpensTheChosenProjectAndRemovesAndRestoresOne()
        {
            Guid p1 = MainForm.RegisterProject(MakeProject("L1"));
            MainForm.RegisterProject(MakeProject("L2"));
            using (var manager = new ProjectManager())
            {
                manager.Show();
                var list = (ListView)manager.Controls.Find("ListProjects", true).Single();
                list.Items[p1.ToString()].Selected = true;
                ((Button)manager.Controls.Find("ButtonRemove", true).Single()).PerformClick();
                Assert.True(manager.HasChanges);
                Assert.DoesNotContain(p1.ToString(), list.Items.Cast<ListViewItem>().Select(i => i.Name));

                ((CheckBox)manager.Controls.Find("ShowRemoved", true).Single()).Checked = true;
                list.Items[p1.ToString()].Selected = true;
                ((Button)manager.Controls.Find("ButtonRestore", true).Single()).PerformClick();
                Assert.True(manager.ObjectsUndeleted);

                list.Items[p1.ToString()].Selected = true;
                ((Button)manager.Controls.Find("ButtonOpen", true).Single()).PerformClick();
                Assert.Equal(DialogResult.OK, manager.DialogResult);
                Assert.Equal(p1, manager.CurrentProjectGuid);
            }

            // REFRESH_PROJECT_LIST after the list changed behind the window's back.
            ShowAndAnswer(() => { });
            MainForm.RegisterProject(MakeProject("L3"));
            _form.RefreshProjectsList();
            Assert.Equal(new[] { "L1", "L2", "L3" }, ListedProjects.OrderBy(n => n));
        }

        [Fact]
        public void InViewerModeTheProjectListCannotBeChanged()
        {
            Guid p1 = MainForm.RegisterProject(MakeProject("V1"));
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
        public void LoginTakesTheUserTheDialogGives()
        {
            ShowAndAnswer(() => Call("Login"), dialog =>
            {
                if (!(dialog is DIALOGS.Login.LoginDialog login))
                    return false;
                login.UserName = "Inspector";
                login.SetDialogResult(DialogResult.OK);
                return true;
            });

            Assert.Equal("Inspector", _form.LoggedUserName);
            Assert.Equal("Inspector", TORLATIXCommon.Application.CurrentUser.UserName);
        }

        [Fact]
        public void AboutTellsTheProgramsVersionAndLicence()
        {
            var shown = ShowAndAnswer(() => Call("OpenAboutDialog"));

            Assert.Contains(shown, s => s.Contains("Version " + TORLATIXCommon.Application.Version) && s.Contains("Licence: "));
        }

        [Fact]
        public void ALayoutSavedAsAProfileComesBackAndADeletedOneGoes()
        {
            ShowAndAnswer(() => { });
            var dock = _form.DockManager;
            dock["NODES"].Close();
            Super.SaveDockmanagerSettings("Mine");
            dock["NODES"].Show();

            LayoutProfile.GetByName("Mine").Apply(dock);
            Call("UpdateProfileList");

            Assert.True(dock["NODES"].Closed);
            Assert.Equal("Mine", Super.CurrentProfile);
            LayoutProfile.Current.Delete();
            Assert.Null(LayoutProfile.GetByName("Mine"));
            Assert.Equal(LayoutProfile.DefaultName, Super.CurrentProfile);
        }

        [Fact]
        public void AModuleOfTheLargerProgramSaysItIsNotPartOfThisProgram()
        {
            var shown = ShowAndAnswer(() => Call("RunFunction_Inclination"));

            Assert.Contains(shown, s => s.Contains("not part of this program"));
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
            var registry = new FakeProjectRegistry(registryHoldsProjects);
            RpcFeatures.SetDefaultRpcClient(() => registry);
            Guid r1 = MainForm.RegisterProject(MakeProject("R1"));
            string missing = MakeProject("GONE");
            MainForm.RegisterProject(missing);
            File.Delete(missing);

            ShowAndAnswer(() => _form.ValvaRia_OpenProject(r1));

            Assert.True(SpinWait.SpinUntil(() => registry.Registered.Count >= registered.Length, 10000));
            Thread.Sleep(500);
            Assert.Equal(registered, registry.Registered.ToArray());
        }

        private sealed class FakeProjectRegistry : IRpcClient, IApiProjectService
        {
            private readonly bool _holdsProjects;

            public FakeProjectRegistry(bool holdsProjects) => _holdsProjects = holdsProjects;

            public List<string> Registered { get; } = new List<string>();

            public Task<ProjectGetListResponse> GetProjectItemsAsync(ProjectGetListRequest request) => Task.FromResult(new ProjectGetListResponse
            {
                ApiCall = new ApiResponse { IsSuccess = true },
                ProjectItems = _holdsProjects ? new List<CalveFen.Api.FeatureInterfaces.Project.Model.ProjectItem> { new CalveFen.Api.FeatureInterfaces.Project.Model.ProjectItem { ProjectName = "OTHER" } } : new List<CalveFen.Api.FeatureInterfaces.Project.Model.ProjectItem>(),
            });

            public Task<ProjectRegisterOpenResponse> RegisterProjectOpenAsync(ProjectRegisterOpenRequest request)
            {
                lock (Registered)
                    Registered.Add(request.ProjectItem.ProjectName);
                return Task.FromResult(new ProjectRegisterOpenResponse { ApiCall = new ApiResponse { IsSuccess = true } });
            }

            public Task<ProjectRegisterDeletionResponse> RegisterDeletionAsync(ProjectRegisterDeletionRequest request) => throw new NotSupportedException();

            public Task<ProjectInitializeResponse> InitializeAsync(ProjectInitializeRequest request) => throw new NotSupportedException();

            public IApiProjectService GetProjectService() => this;

            public bool TryGetServiceClient<T>(out T client, out Exception exception) where T : class => throw new NotSupportedException();

            public IApiDatabaseService GetDatabaseService() => null;

            public IApiDataService GetDataService() => null;

            public IApiDeviceService GetDeviceService() => null;

            public CalveFen.Api.FeatureInterfaces.Video.IApiVideoGrabberService GetVideoGrabberService() => null;
        }
    }
}
