/*
 * Wires a project, the wizard's collaborators and a simulated device together in a fixed order,
 * then hands control to the Windows Forms message loop until the window closes. One SimulatedRun
 * is shared three ways: as the device behind ValvaRiaCOMM, as the factory's simulated sensor, and
 * as the progress that auto mode waits on. The wizard and HostMessageHandler refer to each other,
 * so the handler is built first and given the wizard afterwards. In auto mode a background thread
 * drives the window and routes every read and click through form.Invoke onto the UI thread. After
 * the window closes, Main reads the saved measurement back.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.Measurement3D.UI;
using ValvaRia.Measurement3D.ViewModel;
using ValvaRia.Measurement3D.VX;
using Step = ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel.WizardStep;

namespace Measurement3DExample
{
    /// <summary>
    /// Plays the host of the 3D measurement wizard: opens a SQLite project (or makes a demo project
    /// with the nodes MH1 and MH2 and the section MH1-MH2 between them), joins the wizard to the
    /// project through 004's database handler, feeds the geo-sensor from a simulated run and opens
    /// the wizard's window. With --auto the window's buttons step the wizard forward to the saved
    /// measurement, which is then read back from the project.
    /// Usage: mono Measurement3DExample.exe [--auto] [project.db3 sectionKey]
    /// </summary>
    internal static class Program
    {
        private const string DemoSection = "MH1-MH2";

        [STAThread]
        private static int Main(string[] args)
        {
            // --auto may stand anywhere and the other arguments keep their order, so "--auto p.db3
            // S7" gives the paths p.db3 and S7, while no paths at all builds the demo project.
            bool auto = args.Contains("--auto");
            string[] paths = args.Where(a => a != "--auto").ToArray();
            WCProject project = paths.Length > 0 ? WCProject.Open(paths[0]) : CreateDemoProject();
            // With only a project path, the demo key MH1-MH2 is still looked up, and a project
            // without that section ends with exit code 1.
            string sectionKey = paths.Length > 1 ? paths[1] : DemoSection;
            // A template node already set on the project is kept; only a null one is replaced.
            project.CurrentTemplateNode = project.CurrentTemplateNode ?? NodeTemplate();
            Console.WriteLine("Project: " + project.UserDatabase.Connector.FileName);

            // The lambda reads CurrentTemplateNode each time it is invoked, not once here.
            var template = new TemplateProvider(() => project.CurrentTemplateNode);
            var database = Measurement3DDatabaseHandler.Reinitialize(() => project.UserDatabase, null, template);
            // Sections with OBJ_Deleted set are skipped; if several live sections share the key,
            // the first is taken.
            SECTION section = project.UserDatabase.ExecuteFunc(c => c.SECTION.FirstOrDefault(s => s.OBJ_Key == sectionKey && s.OBJ_Deleted == null));
            if (section == null)
            {
                Console.WriteLine("The project has no section " + sectionKey + ".");
                return 1;
            }

            var run = new SimulatedRun();
            var gis = new ProjectGisDataProvider(database);
            var messages = new HostMessageHandler(database, gis, run);
            var settings = new HostSettings();
            DeviceInterfaceFactory.SelectedDevice = ValvaRiaCOMM.Devices.Simulator;
            DeviceInterfaceFactory.SimulatedSensor = run.Sensor;
            // The run goes in twice: its sensor through the factory statics set just above, and
            // the run itself as the IDevice wrapped by ValvaRiaCOMM.
            var sensor = GeoSensorWrapper.Reinitialize(Logger.Get<SimulatedRun>(), new ValvaRiaCOMM(run), messages, database, gis);
            try
            {
                var wizard = MeasurementWizardViewModel.Reinitialize(database, messages, sensor, gis, new ProjectValidationHandler(database), template, settings);
                // This is set after construction because the wizard already needs messages when it
                // is built.
                messages.Wizard = wizard;
                messages.SelectSection(section.OBJ_PK);

                Application.EnableVisualStyles();
                using (var form = new MeasurementWizardForm(wizard, settings, new HostLicenseProvider()))
                {
                    if (auto)
                    {
                        // Starting on Shown means the window exists before the first Invoke. A
                        // background thread leaves the UI thread free to run those Invokes and
                        // does not keep the process alive.
                        form.Shown += (s, e) => new Thread(() => StepToSave(form, wizard, messages, run)) { IsBackground = true }.Start();
                    }
                    // This blocks until the form closes, either by the user or by StepToSave.
                    Application.Run(form);
                }
            }
            finally
            {
                // This runs even when building the wizard or the window throws.
                GeoSensorWrapper.DisposeInstance();
            }

            if (!auto)
            {
                return 0;
            }

            // Read back from the project database: the measurement the wizard saved and the section shape.
            var saved = database.GetMeasurements(section.OBJ_PK).FirstOrDefault(m => m.PK == messages.SavedMeasurement);
            if (saved == null)
            {
                Console.WriteLine("No measurement was saved.");
                return 1;
            }
            Console.WriteLine($"Saved {(saved.IsForward ? "forward" : "backward")} measurement {saved.PK} of section {sectionKey}:");
            foreach (var point in saved.GetCurrentMeasurementPoints())
            {
                // Key is the distance, right-aligned in six characters with two decimals, so 3.5
                // prints as "  3.50 m:".
                Console.WriteLine($"  {point.Key,6:0.00} m: {point.Value.X:0.000} {point.Value.Y:0.000} {point.Value.Z:0.000}");
            }
            var shape = database.GetSectionShape(section.OBJ_PK);
            // A null shape prints 0 points and empty coordinates.
            Console.WriteLine($"Section shape from the project: {shape?.Points.Count ?? 0} points, ending at {shape?.Points.Last().X:0.000} {shape?.Points.Last().Y:0.000} {shape?.Points.Last().Z:0.000}");
            return 0;
        }

        /// <summary>Clicks the window's buttons as a user would, until the measurement is saved.</summary>
        private static void StepToSave(MeasurementWizardForm form, MeasurementWizardViewModel wizard, HostMessageHandler messages, SimulatedRun run)
        {
            // Invoke runs func on the UI thread and waits for it, returning its result as object,
            // which is cast back to T.
            T OnForm<T>(Func<T> func) => (T)form.Invoke(func);
            void Click(string name)
            {
                Console.WriteLine($"{OnForm(() => wizard.CurrentStep)}: {name}");
                OnForm(() =>
                {
                    // Find also searches nested controls; Single throws unless exactly one control
                    // has that name.
                    var control = form.Controls.Find(name, true).Single();
                    // Radio buttons are checked rather than clicked; every other name must be a
                    // Button, or the cast throws.
                    if (control is RadioButton radioButton) radioButton.Checked = true;
                    else ((Button)control).PerformClick();
                    return true;
                });
                Thread.Sleep(300);
            }

            // The loop makes at most 20 passes. If nothing is saved by then, the window is closed
            // anyway and Main reports that no measurement was saved.
            for (int i = 0; i < 20 && messages.SavedMeasurement == null; i++)
            {
                switch (OnForm(() => wizard.CurrentStep))
                {
                    case Step.InsertionPreview:
                        Click("upstreamRadioButton");
                        Click("forwardRadioButton");
                        Click("nextButton");
                        break;
                    case Step.Measurement:
                        Click("startButton");
                        // This waits until the run reports Finished and the wizard's
                        // CurrentDistance equals the run's Distance exactly, so the wizard has
                        // seen the last counter value before Stop is clicked.
                        while (!run.Finished || OnForm(() => wizard.CurrentDistance) != run.Distance)
                        {
                            Thread.Sleep(100);
                        }
                        Thread.Sleep(300);
                        Click("stopButton");
                        break;
                    case Step.OverwriteSectionShapeQuestion:
                        Click("saveShapeButton");
                        break;
                    default:
                        Click("nextButton");
                        break;
                }
            }
            Console.WriteLine($"{OnForm(() => wizard.CurrentStep)}: closing the window");
            // Close must run on the UI thread; closing the form ends Application.Run in Main.
            form.Invoke(new Action(form.Close));
        }

        /// <summary>A new project in a temporary folder: two manholes 20 m apart, the section between them and its inspection.</summary>
        private static WCProject CreateDemoProject()
        {
            // The millisecond timestamp keeps repeated runs in separate folders.
            var project = WCProject.Create(Path.Combine(Path.GetTempPath(), "measurement3d-example-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff")), "Demo");
            // All keys are made up front so the section can point at both nodes.
            Guid projectPk = project.ThisProject.PRJ_PK, upstream = Guid.NewGuid(), downstream = Guid.NewGuid(), sectionPk = Guid.NewGuid();
            project.UserDatabase.ExecuteAction(c =>
            {
                // Each node's two points share X and Y and differ by 2 m in Z. From (1000, 2000)
                // to (1012, 2016) is sqrt(12² + 16²) = 20 m.
                c.NODE.AddObject(new NODE { OBJ_PK = upstream, OBJ_Project_FK = projectPk, OBJ_Key = "MH1", OBJ_Type = "NOD", OBJ_Shape_WKT = "MULTIPOINT Z ((1000 2000 102), (1000 2000 100))" });
                c.NODE.AddObject(new NODE { OBJ_PK = downstream, OBJ_Project_FK = projectPk, OBJ_Key = "MH2", OBJ_Type = "NOD", OBJ_Shape_WKT = "MULTIPOINT Z ((1012 2016 101.8), (1012 2016 99.8))" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = sectionPk, OBJ_Project_FK = projectPk, OBJ_Key = DemoSection, OBJ_FromNode_REF = upstream, OBJ_ToNode_REF = downstream, OBJ_Offset = 0.5m });
                c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = sectionPk, INS_InspectionDir = 1, INS_StartDate = DateTime.Today });
            });
            project.UserDatabase.Commit();
            return project;
        }

        /// <summary>The node template the program would load: node types from a value list.</summary>
        private static WCTemplate NodeTemplate()
        {
            var template = new WCTemplate { Key = "Example" };
            template.Views.Add(new TemplateView { Name = "detail_n_part" });
            // The OBJ_Type column takes its values from the NodeTypes list below, which holds NOD,
            // the type both demo nodes use.
            template.Views[0].Columns.Add(new TemplateColumn { BoundProperty = new TemplateBoundProperty { PropertyName = "OBJ_Type" }, ValueListName = "NodeTypes" });
            template.ValueLists.Add(new TemplateValueList { Name = "NodeTypes" });
            template.ValueLists[0].Items.Add(new TemplateValueListItem { Key = "NOD" });
            template.ValueLists[0].Items.Add(new TemplateValueListItem { Key = "CON" });
            return template;
        }
    }
}
