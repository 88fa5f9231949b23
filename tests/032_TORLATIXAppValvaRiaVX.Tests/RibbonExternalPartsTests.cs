/*
 * Drives ribbon commands that hand work to separate programs, and checks what the user is told or
 * what gets written. RunAndAnswer runs each command on its own STA thread with a shown owner
 * window. A timer on that thread records and cancels every modal dialog, so the tests assert on
 * the recorded captions and texts. The merger and Spirallo tests change process-wide state (the
 * data root, HOME, the documents root, an executable in the build folder) and put it back in
 * finally blocks. They read /proc and run bash, so they need a Linux host.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Text.Json;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC.Integration;
using TORLATIX.App.ValvaRia.VX.LOGIC.Spirallo;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The ribbon keys that start other parts (asset management exchange, merger, map, spiral laser),
    /// through the classes the ribbon calls, on a project the test makes.
    /// </summary>
    public class RibbonExternalPartsTests
    {
        /// <summary>
        /// Runs body on an STA thread with a window as the owner; every message box or dialog it opens
        /// is recorded (caption: texts) and closed.
        /// </summary>
        private static List<string> RunAndAnswer(Action<Form> body)
        {
            // Filled by the timer on the UI thread and read only after Join has returned, so the
            // caller sees every entry.
            var seen = new List<string>();
            // An exception on the UI thread would otherwise end that thread unseen; it is kept
            // here and rethrown on the test thread after Join.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // The timer is created on this thread, so its Tick runs here too, but only
                    // while a message loop is pumping: the modal loop of a dialog the body opens,
                    // or Application.DoEvents inside the body.
                    using (var owner = new Form())
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // The body gets this shown window to pass as the owner of whatever it
                        // opens.
                        owner.Show();
                        timer.Tick += (s, e) =>
                        {
                            // Checked every 100 ms; ToList copies the open forms first because a
                            // dialog may close and leave Application.OpenForms while the loop
                            // runs.
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                            {
                                // A dialog still open on the next tick is recorded again, so the
                                // list can hold the same text twice; the tests here use Contains
                                // and Empty, not counts.
                                seen.Add(dialog.Text + ": " + string.Join(" ", AllTexts(dialog)));
                                // Setting DialogResult on a modal form ends its ShowDialog loop,
                                // which then returns Cancel to the code under test.
                                dialog.DialogResult = DialogResult.Cancel;
                            }
                        };
                        timer.Start();
                        body(owner);
                    }
                }
                catch (Exception ex) { failure = ex; }
            });
            // WinForms controls and common dialogs expect a single-threaded apartment thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A body that never returns, such as a dialog the timer cannot close, fails the test
            // after one minute instead of hanging the run.
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
            if (failure != null) throw new Exception("UI thread failed", failure);
            return seen;
        }

        /// <summary>
        /// Collects a dialog's text: the values of its non-public string instance fields found by
        /// reflection, then each child's Text and, recursively, that child's fields and children.
        /// Text held in a field of the dialog class, not in any child control, is still captured;
        /// null values become empty in string.Join.
        /// </summary>
        private static IEnumerable<string> AllTexts(Control control) =>
            control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(control))
                .Concat(control.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(AllTexts(c))));

        /// <summary>
        /// Each call gets a new folder under the temp directory named by a 32-digit hex GUID, so no
        /// two projects share a folder. The export test relies on the created project being the
        /// current one.
        /// </summary>
        private static WCProject NewProject(string key) =>
            WCProject.Create(Path.Combine(Path.GetTempPath(), "vxribbon-" + Guid.NewGuid().ToString("N")), key);

        [Theory]
        [InlineData("DATAEXCHANGE_LUCITY_IMPORT", "Lucity")]
        [InlineData("DATAEXCHANGE_CITYWORKS_IMPORT", "Cityworks")]
        [InlineData("DATAEXCHANGE_CARTEGRAPH_IMPORT", "Cartegraph")]
        [InlineData("DATAEXCHANGE_TYLER_IMPORT", "Tyler")]
        public void AssetImportKeyOpensItsModuleWhichIsNotPartOfThisProgram_NothingIsImported(string key, string module)
        {
            // Assigned on the UI thread; read here only after RunAndAnswer has joined that thread.
            AmeExchangeToolbarHandler.Options options = null;

            List<string> seen = RunAndAnswer(owner => options = AmeExchangeToolbarHandler.Handle(key, owner));

            // The module name from InlineData and the fixed sentence must appear in the same
            // recorded dialog text.
            Assert.Contains(seen, s => s.Contains(module) && s.Contains("is not part of this program"));
            Assert.False(options.ProjectImported);
        }

        [Fact]
        public void AssetExportKeyOpensItsModuleOnlyWhileAProjectIsOpen()
        {
            // Makes sure no earlier test left a project open, so the first call sees the
            // no-project case.
            WCProject.CloseCurrent();
            List<string> withoutProject = RunAndAnswer(owner => AmeExchangeToolbarHandler.Handle("DATAEXCHANGE_LUCITY_EXPORT", owner));

            WCProject project = NewProject("PA");
            List<string> withProject = RunAndAnswer(owner => AmeExchangeToolbarHandler.Handle("DATAEXCHANGE_CITYWORKS_EXPORT", owner));
            // The database is released and the project closed before the asserts, so a failing
            // assertion cannot leave it current for later tests.
            project.UserDatabase.Dispose();
            WCProject.CloseCurrent();

            // With no project the export key shows nothing at all; with one it shows the module's
            // not-installed message.
            Assert.Empty(withoutProject);
            Assert.Contains(withProject, s => s.Contains("Cityworks export is not part of this program"));
        }

        [Fact]
        public void MergerKeyTellsTheUserTheMergerIsNotInstalled()
        {
            // The other merger test deletes the folder it writes, so here the program finds no
            // merger executable.
            List<string> seen = RunAndAnswer(owner => ValvaRiaMerger.StartValvaRiaMerger());

            Assert.Contains(seen, s => s.Contains("Can't find ValvaRia Merger application."));
        }

        [Fact]
        public void MergerMessageBackRegistersTheMergedProjectAsTheCurrentOne()
        {
            // Kept so the finally block can put the process-wide data root back.
            string previousRoot = TORLATIXCommon.Application.Environment.DataRoot;
            WCProject project = NewProject("PM");
            // Full path of the project's SQLite database, which the script below reports back as
            // the merged result.
            string database = project.UserDatabase.Connector.FileName;
            // The database is released and no project is current, so only registering the merged
            // project can make one current again.
            project.UserDatabase.Dispose();
            WCProject.CloseCurrent();
            // A merger that reports the merged database over TCP the way 040 does, then ends.
            string mergerFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValvaRiaMerger");
            // The file name the program starts as the merger; here it is a bash script.
            string merger = Path.Combine(mergerFolder, "Valvaria.Merger.App.exe");
            Directory.CreateDirectory(mergerFolder);
            // The script connects over TCP to localhost on its second argument, the port the
            // program listens on, writes the line MERGER_FINISHED;SQLITE;<database path> and
            // exits.
            File.WriteAllText(merger, "#!/bin/bash\nexec 3<>/dev/tcp/127.0.0.1/$2\necho \"MERGER_FINISHED;SQLITE;" + database + "\" >&3\n");
            // The script runs as a program only once it has the execute bit; WaitForExit makes
            // chmod finish before the merger is started.
            Process.Start(new ProcessStartInfo("chmod", "+x \"" + merger + "\"") { UseShellExecute = false }).WaitForExit();
            try
            {
                // A new, empty data root, so the Single query below can only find the entry this
                // run registers.
                TORLATIXCommon.Application.Environment.DataRoot = Path.Combine(Path.GetTempPath(), "vxribbon-root-" + Guid.NewGuid().ToString("N"));
                RunAndAnswer(owner =>
                {
                    ValvaRiaMerger.StartValvaRiaMerger();
                    // Polls for up to 20 seconds; DoEvents keeps the dialog timer and anything
                    // posted to this thread running while the reply is awaited.
                    DateTime end = DateTime.UtcNow.AddSeconds(20);
                    while (DateTime.UtcNow < end && !TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.Any(d => d.PDIR_Category == "Merging"))
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                });

                // Single fails if registering made no Merging entry or more than one.
                PROJDIR merged = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.Single(d => d.PDIR_Category == "Merging");
                // The reported path is split: its folder goes into DbServerOrPath and its file
                // name into Database.
                Assert.Equal(Path.GetDirectoryName(database), merged.PDIR_DbServerOrPath);
                Assert.Equal(Path.GetFileName(database), merged.PDIR_Database);
                // The meta database name comes from the project key: key PM gives PM_Meta.db3.
                Assert.Equal("PM_Meta.db3", merged.PDIR_MetaDatabase);
                Assert.True(merged.PDIR_Current);
            }
            finally
            {
                // Removes the executable so the merger-missing test still finds none, then
                // restores the data root.
                Directory.Delete(mergerFolder, true);
                TORLATIXCommon.Application.Environment.DataRoot = previousRoot;
            }
        }

        [Fact]
        public void MapKeyTellsTheUserTheMapViewerIsNotInstalled()
        {
            List<string> seen = RunAndAnswer(owner => ValvaRiaMap.StartValvaRiaMap());

            Assert.Contains(seen, s => s.Contains("Can't find ValvaRiaMapVX application"));
        }

        [Fact]
        public void SpiralloKeyWritesTheStartupFileOfTheSelectedSectionAndStartsSpirallo()
        {
            WCProject project = NewProject("PS");
            Guid prj = project.ThisProject.PRJ_PK, from = Guid.NewGuid(), to = Guid.NewGuid();
            // S1 runs from N1 to N2 with size 300, which the startup file reports as the expected
            // inner diameter in millimetres.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "S1", OBJ_FromNode_REF = from, OBJ_ToNode_REF = to, OBJ_Size1 = 300 };
            project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = from, OBJ_Project_FK = prj, OBJ_Key = "N1" });
                c.NODE.AddObject(new NODE { OBJ_PK = to, OBJ_Project_FK = prj, OBJ_Key = "N2" });
                c.SECTION.AddObject(section);
                // The manhole order asserted at the end is checked for an inspection with this
                // direction.
                c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_InspectionDir = 2 });
            });
            project.UserDatabase.Commit();
            // Spirallo reads its startup file below the documents root, $HOME/TORLATIX under Mono: both get a fresh home.
            string home = Path.Combine(Path.GetTempPath(), "vxribbon-home-" + Guid.NewGuid().ToString("N"));
            // Both values are saved before they change; HOME is process-wide, and the finally
            // block restores both.
            string previousHome = System.Environment.GetEnvironmentVariable("HOME"), previousRoot = VXRootPathsProvider.DocumentsRootPath;
            System.Environment.SetEnvironmentVariable("HOME", home);
            VXRootPathsProvider.DocumentsRootPath = Path.Combine(home, "TORLATIX");
            // The startup file is read from this path under the new documents root.
            string startupFile = Path.Combine(home, "TORLATIX", "ValvaRia.Spirallo2", "spirallo_startup.json");

            List<string> seen;
            try
            {
                seen = RunAndAnswer(owner =>
                {
                    // The section form is hosted in the owner window and loaded; row 0, the only
                    // section, is made current so the interface starts on S1.
                    using (var sections = new SectionForm(project))
                    {
                        owner.Controls.Add(sections);
                        sections.LoadRows();
                        DataGridView grid = sections.GetMainObjectGridContainer().Grid;
                        grid.CurrentCell = grid.Rows[0].Cells[0];
                        sections.MakeActive();
                        // Starting the interface writes the startup file and launches the tool as
                        // a separate process.
                        SpiralloInteraction.StartInterface();
                    }
                });
                // Runs on the test thread after the UI thread has ended; the tool may take a
                // moment to show up in /proc.
                Assert.True(WaitFor(() => SpiralloProcesses().Any(), TimeSpan.FromSeconds(10)), "Spirallo did not start");
            }
            finally
            {
                // Kills every matching process even when the wait failed, then stops the interface
                // and restores HOME and the documents root so later tests do not inherit them.
                foreach (Process spirallo in SpiralloProcesses())
                    spirallo.Kill();
                SpiralloInteraction.StopInterface();
                project.UserDatabase.Dispose();
                WCProject.CloseCurrent();
                System.Environment.SetEnvironmentVariable("HOME", previousHome);
                VXRootPathsProvider.DocumentsRootPath = previousRoot;
            }

            // Starting the tool must not have shown any dialog.
            Assert.Empty(seen);
            JsonElement settings = JsonDocument.Parse(File.ReadAllText(startupFile)).RootElement;
            JsonElement application = settings.GetProperty("SpiralloApplication");
            Assert.Equal(prj, application.GetProperty("ProjectPrimaryKey").GetGuid());
            Assert.Equal(section.OBJ_PK, application.GetProperty("PipePrimaryKey").GetGuid());
            Assert.Equal(project.ProjectPath, application.GetProperty("ProjectPath").GetString());
            // Inspected against the flow: the tool gets the manholes the other way round.
            Assert.Equal(("N2", "N1"), (application.GetProperty("MhStartName").GetString(), application.GetProperty("MhEndName").GetString()));
            Assert.Equal(300, application.GetProperty("ExpectedInnerDiameterMM").GetInt32());
            // A positive port tells the tool where to connect back to the program.
            Assert.True(settings.GetProperty("VxConnectionPort").GetInt32() > 0);
        }

        private static bool WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            // Polls every 100 ms; the condition is checked once more after the loop, so one that
            // turns true right at the deadline still counts.
            DateTime end = DateTime.UtcNow + timeout;
            while (!condition() && DateTime.UtcNow < end)
                Thread.Sleep(100);
            return condition();
        }

        /// <summary>The running Spirallo programs started from this build's folder (Mono runs them as "mono ... ValvaRia.Spirallo2.exe").</summary>
        private static List<Process> SpiralloProcesses()
        {
            // Full path of the tool in this build; matching on it ignores copies started from
            // other folders.
            string exe = TORLATIXCommon.Application.Environment.ValvaRiaSpiralloVxFullPath;
            var found = new List<Process>();
            // Each numeric entry under /proc is a running process; entries such as self or sys
            // fail TryParse and are skipped.
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                string commandLine;
                if (!int.TryParse(Path.GetFileName(dir), out pid))
                    continue;
                // cmdline holds the arguments separated by NUL characters, and Contains finds the
                // path in any of them, including as the mono host's argument. A process that exits
                // between listing and reading throws and is skipped.
                try { commandLine = File.ReadAllText(Path.Combine(dir, "cmdline")); }
                catch (IOException) { continue; }
                catch (UnauthorizedAccessException) { continue; }
                if (commandLine.Contains(exe))
                    found.Add(Process.GetProcessById(pid));
            }
            return found;
        }
    }
}
