/*
 * Drives the main window end to end against a project each test builds in its own folder. The
 * constructor points the program's data root, template folder and license at that folder and
 * writes a node catalog with a per-instance id; Dispose closes the project and puts those static
 * settings back. OpenProject seeds nodes M1 and M2, plus any rows a test adds, commits, and
 * reopens the file through the form, so assertions run against the form's project. Ribbon commands
 * go through RibbonClick. Dialogs are answered from a timer or a dialog callback while the command
 * still runs. The 3D measurement test also runs a local MQTT broker and makes the next RPC call
 * start a fresh server that reads its settings from environment variables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// From the main window on a project the test makes: the bulk load of CleverScan scans, a new
    /// inspection saved by the node wizard, and the 3D measurement wizard on the RPC server's MQTT device.
    /// </summary>
    public class BulkLoadNodeWizardDeviceTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder, and with it
        /// its own data root and project.
        /// </summary>
        private readonly string _root = ProgramRun.NewFolder();
        /// <summary>
        /// The static template folder and license are captured before the constructor overwrites
        /// them, so Dispose can restore them for later test classes.
        /// </summary>
        private readonly string _previousTemplates = TemplateCatalogProvider.TemplateFolder;
        private readonly TORLATIXLicense _previousLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;
        /// <summary>
        /// A random catalog id for each instance. It goes into the catalog file and into every
        /// seeded inspection, and Dispose evicts it from the shared catalog cache.
        /// </summary>
        private readonly Guid _catalog = Guid.NewGuid();
        private readonly MainForm _form;

        public BulkLoadNodeWizardDeviceTests()
        {
            // The program's data root points at the test folder, so what the program keeps under
            // that root stays inside this test's folder.
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            var license = new TORLATIXLicense(TORLATIXCommon.Application.Version);
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            TemplateCatalogProvider.TemplateFolder = Path.Combine(_root, "Templates");
            // A node catalog (nothing loads it before the program asks) with a code CleverScan scans map to (TypeFlags 64).
            Directory.CreateDirectory(Path.Combine(_root, "Templates", "Catalogs"));
            // The catalog's Id attribute is the per-instance guid, so the inspections OpenProject
            // seeds with INS_Catalog_REF = _catalog refer to this file's catalog.
            File.WriteAllText(Path.Combine(_root, "Templates", "Catalogs", "nod.xml"), $@"<Catalog Id=""{_catalog}"" Name=""Nodes"" ObjectType=""NOD"" BaseType=""CUSTOM"">
  <CodeClasses><CodeClass Code=""D"" Text=""Manhole""><Code Code=""DCS"" Text=""3D scan"" TypeFlags=""64"" /></CodeClass></CodeClasses>
</Catalog>");
            // The form is created only after the environment above is set. It is registered as
            // WCProject.MainForm for code that reaches the form through that static.
            _form = new MainForm();
            WCProject.MainForm = _form;
        }

        public void Dispose()
        {
            // Closes the open project through the form's non-public close routine while the form
            // still exists. If that method's name or binding changes, GetMethod returns null and
            // the call throws.
            typeof(MainForm).GetMethod("RunFunction_ProjectClose", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_form, new object[] { false });
            _form.Dispose();
            WCProject.MainForm = null;
            // Evicting this instance's catalog keeps the static cache from carrying it into other
            // tests.
            CatalogHelper.LoadedCatalogs.Remove(_catalog);
            TemplateCatalogProvider.TemplateFolder = _previousTemplates;
            TORLATIXCommon.Application.Environment.DataRoot = null;
            ValvaRiaCommon.Application.Environment.CurrentLicense = _previousLicense;
        }

        /// <summary>Makes and opens a project with nodes M1 and M2, each with an inspection of the node catalog.</summary>
        private WCProject OpenProject(Action<WCUSEREntities, Guid> setup = null)
        {
            WCProject project = WCProject.Create(Path.Combine(_root, "made", "P1"), "P1");
            project.UserDatabase.ExecuteAction(c =>
            {
                foreach (int i in new[] { 1, 2 })
                {
                    // Sort orders 1 and 2 put M1 before M2. The node wizard test selects grid row
                    // 0 and then expects the new rows on M1.
                    var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "M" + i, OBJ_SortOrder = i };
                    c.NODE.AddObject(node);
                    // Each node starts with one inspection of the test catalog, so a node that
                    // gets one more from the wizard ends with two.
                    c.NODINSP.AddObject(new NODINSP { INS_PK = Guid.NewGuid(), INS_Node_FK = node.OBJ_PK, INS_Catalog_REF = _catalog, INS_StartDate = new DateTime(2024, 1, i) });
                }
                // The caller's extra rows join the same action, keyed to the new project, and are
                // committed together with M1 and M2.
                setup?.Invoke(c, project.ThisProject.PRJ_PK);
            });
            project.UserDatabase.Commit();
            string file = project.UserDatabase.Connector.FileName;
            // The handle used for seeding is committed and disposed before the form opens the same
            // file through RegisterProject. The returned project is the form's current one, not
            // the object created above.
            project.UserDatabase.Dispose();
            _form.ValvaRia_OpenProject(MainForm.RegisterProject(file));
            return WCProject.CurrentProject;
        }

        [Fact]
        public void BulkLoad_AttachesTheScansOfAFolderToTheirNodes_AFolderWithoutScansIsReported()
        {
            WCProject project = OpenProject();
            // The node template the program loads with a project (the audit of node changes reads its lists).
            project.CurrentTemplateNode = new WCTemplate();
            string scans = Path.Combine(_root, "scans");
            foreach (string name in new[] { "M1", "M2" })
            {
                // One subfolder per node, named by its key, each with a scan export and a location
                // text. The expected shapes below come from these texts, e.g. "X: 10 Y: 20 Z: 1.5"
                // becomes POINT Z (10 20 1.5) on M1.
                Directory.CreateDirectory(Path.Combine(scans, name));
                File.WriteAllText(Path.Combine(scans, name, "export.x3d"), "<X3D/>");
                File.WriteAllText(Path.Combine(scans, name, "location.txt"), name == "M1" ? "X: 10 Y: 20 Z: 1.5" : "X: 30 Y: 40 Z: 2");
            }

            // The same ribbon command runs twice. On the folder with two scans the message reports
            // 2 attached; on the empty folder it reports a failure with count 0.
            List<string> seen = RibbonClick.ClickAndAnswer(_form, "EXT_CS_SCANNER_BULKLOAD", RibbonClick.ChooseFolder(scans));
            Directory.CreateDirectory(Path.Combine(_root, "empty"));
            List<string> empty = RibbonClick.ClickAndAnswer(_form, "EXT_CS_SCANNER_BULKLOAD", RibbonClick.ChooseFolder(Path.Combine(_root, "empty")));

            Assert.Contains(seen, s => s.Contains("New scan has been attached (2)"));
            Assert.Contains(empty, s => s.Contains("Failed to attach scan (0)"));
            // Both exports are copied into the project's module folder, searched recursively so
            // that any subfolders the program makes are covered.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(project.ProjectPath, "Modules", "CleverScan"), "export.x3d", SearchOption.AllDirectories).Length);
            project.UserDatabase.ExecuteAction(c =>
            {
                // One media row of type CSC for each attached scan.
                Assert.Equal(2, c.NODOBSMM.Count(m => m.OMM_Type == "CSC"));
                Assert.Equal(new[] { "POINT Z (10 20 1.5)", "POINT Z (30 40 2)" }, c.NODE.OrderBy(n => n.OBJ_Key).Select(n => n.OBJ_Shape_WKT).ToArray());
            });
        }

        [Fact]
        public void NodeWizard_SavesANewInspectionAndPartOfTheNode()
        {
            WCProject project = OpenProject();
            // The node template's views the wizard edits (the program reads them from the project's template).
            project.CurrentTemplateNode = new WCTemplate
            {
                Id = Guid.NewGuid(),
                Views = new[] { ("detail_n", nameof(NODE.OBJ_Key)), ("detail_n_inspection", nameof(NODINSP.INS_StartDate)), ("detail_n_part_ukn", nameof(NODPART.NOP_Type)) }
                    .Select(v => new TemplateView { Name = v.Item1, Columns = { new TemplateColumn { BoundProperty = new TemplateBoundProperty { PropertyName = v.Item2 } } } }).ToList(),
            };
            _form.Show();
            var nodes = (NodeForm)project.NodeForm;
            DataGridView grid = nodes.GetMainObjectGridContainer().Grid;
            // Making the first row current chooses the node the wizard opens on; the assertions
            // below expect it to be M1.
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Application.DoEvents();
            bool saved = false;

            // OpenNodeWizard does not return until the wizard is handled, so the wizard is driven
            // from this timer's ticks, which run while that call is still on the stack.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Each tick looks for a visible wizard. Until one appears, the tick returns
                    // and the timer fires again 100 ms later.
                    var wizard = Application.OpenForms.OfType<NodeWizardDialog>().FirstOrDefault(f => f.Visible);
                    if (wizard == null)
                        return;
                    // Stopped before acting, so a later tick cannot act on the same wizard again
                    // while Save runs.
                    timer.Stop();
                    var tree = (UltraTree)wizard.Controls.Find("NodeWizardTree", true).Single();
                    // Selecting the add-inspection node and then the add-part node is what the
                    // later assertions count: one more inspection and one part on M1.
                    tree.SelectedNode = tree.Nodes.Find("INSPECTION_ADD_NODE", true).Single();
                    tree.SelectedNode = tree.Nodes.Find("PART_ADD_NODE", true).Single();
                    ((Button)wizard.Controls.Find("cmdSave", true).Single()).PerformClick();
                    // Saved is read straight after the click. The wizard is closed here only if
                    // saving left it open.
                    saved = wizard.Saved;
                    if (wizard.Visible)
                        wizard.Close();
                };
                timer.Start();
                // Called after Start, so the ticks can reach the wizard. Once the using block
                // disposes the timer, a wizard that never appeared leaves saved false and fails
                // the assertion.
                nodes.OpenNodeWizard();
            }

            Assert.True(saved);
            project.UserDatabase.ExecuteAction(c =>
            {
                // Two inspections on M1: the seeded one plus the one the wizard saved.
                Assert.Equal(2, c.NODINSP.Count(i => i.NODE.OBJ_Key == "M1"));
                Assert.Equal(1, c.NODPART.Count(p => p.NOP_Node_FK == c.NODE.FirstOrDefault(n => n.OBJ_Key == "M1").OBJ_PK));
            });
        }

        /// <summary>The processes named as the RPC server (all, or those this test process started).</summary>
        private static List<int> RpcServers(bool startedHere) =>
            Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit)).Select(int.Parse).Where(pid =>
            {
                try
                {
                    // A process can exit between listing /proc and reading its files. The
                    // resulting IOException drops it from the list.
                    string stat = File.ReadAllText($"/proc/{pid}/stat");
                    // The stat line reads "pid (name) state ppid ...". Cutting after the last ')'
                    // and its space skips a name that holds spaces or brackets. Example: "1234 (x
                    // y) S 1000 ..." gives "S 1000 ...", and field 1 is parent 1000.
                    int parent = int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
                    // With startedHere set, the process must be a direct child of this test
                    // process. In either case its command line must name the RPC server.
                    return (!startedHere || parent == Process.GetCurrentProcess().Id) && File.ReadAllText($"/proc/{pid}/cmdline").Contains("CalveFen.Rpc.Server");
                }
                catch (IOException) { return false; }
            }).ToList();

        /// <summary>Ends the RPC client and the servers this process started (the next call starts a server afresh), then waits for any other to stop.</summary>
        private static void EndRpcServers()
        {
            CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient.Instance.Dispose();
            foreach (int pid in RpcServers(true))
                using (Process server = Process.GetProcessById(pid))
                {
                    // Only children of this process are killed, each given up to 10 s to exit.
                    // Servers other programs started are left to stop on their own in the wait
                    // below.
                    server.Kill();
                    server.WaitForExit(10000);
                }
            // A server another program left stops 20 s after its last heartbeat.
            for (DateTime until = DateTime.UtcNow.AddSeconds(45); RpcServers(false).Count > 0 && DateTime.UtcNow < until;)
                System.Threading.Thread.Sleep(250);
        }

        private static void Pump(Func<bool> until, string what)
        {
            // The condition is checked before each pass, so one that is already true returns at
            // once. Otherwise messages are pumped every 20 ms, and after 15 s the assertion fails
            // with the given text.
            for (DateTime end = DateTime.UtcNow.AddSeconds(15); !until(); System.Threading.Thread.Sleep(20))
            {
                Assert.True(DateTime.UtcNow < end, what);
                Application.DoEvents();
            }
        }

        [Fact]
        public void Wc3d_TheWizardReadsTheServersMqttDevice_AndSavesAMeasurementOfTheSelectedSection()
        {
            string folder = Path.Combine(_root, "broker");
            Directory.CreateDirectory(folder);
            // Binding to port 0 lets the OS choose a free port. The listener is stopped straight
            // away so the broker can take that port.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The broker listens only on loopback at that port and accepts clients without
            // credentials.
            File.WriteAllText(Path.Combine(folder, "mosquitto.conf"), $"listener {port} 127.0.0.1\nallow_anonymous true\n");
            // The server's Mqtt settings, as a user gives them to the program it starts.
            var settings = new Dictionary<string, string>
            {
                ["Mqtt__BrokerHost"] = "127.0.0.1", ["Mqtt__BrokerPort"] = port.ToString(), ["Mqtt__ClientId"] = "vx032-test",
                ["Mqtt__TopicMappings__0__Topic"] = "crawler/distance", ["Mqtt__TopicMappings__0__Value"] = "DistCurrent",
                ["Mqtt__TopicMappings__1__Topic"] = "crawler/inclination", ["Mqtt__TopicMappings__1__Value"] = "InclinationL",
            };
            // from and to are the section's end nodes; the measurement is expected to start at
            // from.
            Guid from = Guid.NewGuid(), to = Guid.NewGuid(), section = Guid.NewGuid(), inspection = Guid.NewGuid();
            // Uses the broker binary under /usr/sbin when present, otherwise whatever mosquitto
            // the PATH finds.
            using (Process broker = Process.Start(new ProcessStartInfo(File.Exists("/usr/sbin/mosquitto") ? "/usr/sbin/mosquitto" : "mosquitto", $"-c \"{Path.Combine(folder, "mosquitto.conf")}\"") { UseShellExecute = false, RedirectStandardError = true }))
            using (MQTTnet.IMqttClient publisher = new MQTTnet.MqttClientFactory().CreateMqttClient())
            {
                try
                {
                    // Running servers are ended before the settings are set. The server the
                    // wizard's RPC call starts next is then a new child process that inherits
                    // these environment variables.
                    EndRpcServers();
                    foreach (var setting in settings)
                        Environment.SetEnvironmentVariable(setting.Key, setting.Value);
                    System.Threading.Thread.Sleep(500);
                    publisher.ConnectAsync(new MQTTnet.MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", port).Build()).GetAwaiter().GetResult();
                    // Values are formatted with the invariant culture, so 1.5 is sent as "1.5".
                    // The retain flag makes the broker hand the last value to clients that
                    // subscribe later.
                    void Publish(string topic, double value) => publisher.PublishAsync(new MQTTnet.MqttApplicationMessageBuilder()
                        .WithTopic(topic).WithPayload(value.ToString(System.Globalization.CultureInfo.InvariantCulture)).WithRetainFlag().Build()).GetAwaiter().GetResult();
                    // Published before any server is running. Because it is retained, the server
                    // still receives 1.5 when it subscribes, and the wizard's inclination reading
                    // must show it.
                    Publish("crawler/inclination", 1.5);

                    WCProject project = OpenProject((c, prj) =>
                    {
                        // MH1 sits at 0 0 and MH2 at 0 20, each as two points at heights 102 and
                        // 100, so the section between them runs 20 units along Y.
                        c.NODE.AddObject(new NODE { OBJ_PK = from, OBJ_Project_FK = prj, OBJ_Key = "MH1", OBJ_SortOrder = 3, OBJ_Shape_WKT = "MULTIPOINT Z ((0 0 102), (0 0 100))" });
                        c.NODE.AddObject(new NODE { OBJ_PK = to, OBJ_Project_FK = prj, OBJ_Key = "MH2", OBJ_SortOrder = 4, OBJ_Shape_WKT = "MULTIPOINT Z ((0 20 102), (0 20 100))" });
                        c.SECTION.AddObject(new SECTION { OBJ_PK = section, OBJ_Project_FK = prj, OBJ_Key = "MH1-MH2", OBJ_SortOrder = 1, OBJ_FromNode_REF = from, OBJ_ToNode_REF = to });
                        c.SECINSP.AddObject(new SECINSP { INS_PK = inspection, INS_Section_FK = section, INS_SortOrder = 1, INS_StartDate = new DateTime(2024, 5, 1) });
                    });
                    project.CurrentTemplateNode = new WCTemplate();
                    string status = null;
                    double inclination = 0;

                    // The callback gets each dialog the command opens. It returns false for
                    // anything but the measurement wizard, and true once it has driven that one.
                    List<string> seen = RibbonClick.ClickAndAnswer(_form, "GIS_WC3D", dialog =>
                    {
                        if (!(dialog is global::ValvaRia.Measurement3D.UI.MeasurementWizardForm wizard))
                            return false;
                        var vm = global::ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel.Instance;
                        // Status and inclination are captured while the wizard is open and
                        // asserted after the command returns.
                        status = vm.StatusText;
                        global::TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.GeoSensorWrapper.Instance.TryGetInclination(out inclination);
                        void Click(string name)
                        {
                            var button = (Button)wizard.Controls.Find(name, true).Single();
                            // When a button is disabled, the test fails with the wizard's status
                            // text, which states why the step cannot go on.
                            Assert.True(button.Enabled, name + ": " + vm.StatusText);
                            button.PerformClick();
                        }
                        ((RadioButton)wizard.Controls.Find("upstreamRadioButton", true).Single()).Checked = true;
                        ((RadioButton)wizard.Controls.Find("forwardRadioButton", true).Single()).Checked = true;
                        // Upstream and forward are chosen first. After four Next clicks, Start
                        // must be enabled, or Click fails.
                        for (int i = 0; i < 4; i++)
                            Click("nextButton");
                        Click("startButton");
                        // Each distance is published and then pumped until the view model shows
                        // it. Stop is clicked only after both 4 and 10 have arrived.
                        Publish("crawler/distance", 4);
                        Pump(() => vm.CurrentDistance == 4, "the published distance did not arrive");
                        Publish("crawler/distance", 10);
                        Pump(() => vm.CurrentDistance == 10, "the second distance did not arrive");
                        Click("stopButton");
                        // The dialog closes with Cancel, yet the measurement recorded by Stop is
                        // still expected in the database below.
                        wizard.DialogResult = DialogResult.Cancel;
                        return true;
                    });

                    // status stays null only if the measurement wizard never reached the callback.
                    // The message then lists what was seen instead.
                    Assert.True(status != null, string.Join(" | ", seen));
                    Assert.Equal(1.5, inclination);
                    SECMES measurement = project.UserDatabase.ExecuteFunc(c => c.SECMES.Single(m => m.MES_Inspection_FK == inspection));
                    Assert.Equal("3DGS", measurement.MES_Type);
                    Assert.Equal(from.ToString(), measurement.MES_StartPoint);
                    // The stored values parse as points whose Y, rounded to 3 places, is 0 at the
                    // start and then each published distance, 4 and 10.
                    Assert.Equal(new[] { 0.0, 4.0, 10.0 }, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.ShapeWKT.Parse(measurement.MES_TxtValues).Points.Select(p => Math.Round(p.Y, 3)));
                }
                finally
                {
                    // Runs even when the test fails. The server that read this broker's settings
                    // is ended, the variables are removed by setting them to null, and the broker
                    // is killed, so later servers start without them.
                    EndRpcServers();
                    foreach (var setting in settings)
                        Environment.SetEnvironmentVariable(setting.Key, null);
                    broker.Kill();
                    broker.WaitForExit();
                }
            }
        }
    }
}
