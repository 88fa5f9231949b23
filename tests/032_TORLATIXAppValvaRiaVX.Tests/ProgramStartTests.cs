using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TORLATIX.ValvaRia;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    public class ProgramStartTests
    {
        [Fact]
        public void Start_RootFolderNotAFullPath_ShowsMessageAndExitsWithOne()
        {
            // HOME "rel" makes the documents root the relative path rel/TORLATIX: it exists (below the
            // working folder), so no fallback is taken, but it is not a full path.
            var folder = ProgramRun.NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "rel", "TORLATIX"));

            var exitCode = ProgramRun.Run(folder, "rel", "Invalid root folder", TimeSpan.FromSeconds(60));

            Assert.Equal(1, exitCode);
        }

        [Fact]
        public void Start_GoodRootFolder_OpensMainFormWithRibbonAndPanesAndStartsRpcServer()
        {
            var home = ProgramRun.NewFolder();
            Directory.CreateDirectory(Path.Combine(home, "TORLATIX"));
            var urlFile = Path.Combine(home, "data", "ValvaRiaVX_Api_Url");
            var program = ProgramRun.Start(home, home);
            var servers = new Process[0];
            try
            {
                // A ribbon tool ("MAIN_EXIT"), a docked pane and the URL the started RPC server publishes.
                // The pane's window is made again during the start, so both windows are taken from one look.
                var until = DateTime.UtcNow.AddSeconds(120);
                bool shown;
                while (!(shown = ProgramRun.FindWindows("Main exit").Length > 0 && ProgramRun.FindWindows("Sections").Length > 0 && File.Exists(urlFile)) && DateTime.UtcNow < until && !program.HasExited)
                    Thread.Sleep(1000);
                // The servers this run started are those that inherited its XDG_DATA_HOME (others may end meanwhile).
                string Environ(Process p) { try { return "\0" + File.ReadAllText("/proc/" + p.Id + "/environ"); } catch (IOException) { return ""; } }
                servers = Process.GetProcessesByName("CalveFen.Rpc.Server")
                    .Where(p => Environ(p).Contains("\0XDG_DATA_HOME=" + Path.Combine(home, "data") + "\0")).ToArray();

                Assert.False(program.HasExited);
                Assert.True(shown);
                Assert.StartsWith("http://127.0.0.1:", File.ReadAllText(urlFile));
                Assert.Single(servers);
            }
            finally
            {
                if (!program.HasExited)
                    program.Kill();
                foreach (var server in servers)
                    server.Kill();
            }
            // Mono cannot wait for a process it did not start: the server is gone once /proc holds no live entry for it.
            Assert.All(servers, server => Assert.True(SpinWait.SpinUntil(() => !File.Exists("/proc/" + server.Id + "/stat") || File.ReadAllText("/proc/" + server.Id + "/stat").Contains(") Z "), 10000)));
        }

        [Fact]
        public void Start_SecondRunWithSameData_IsRefusedByTheLock()
        {
            var home = ProgramRun.NewFolder();
            Directory.CreateDirectory(Path.Combine(home, "TORLATIX"));
            // This test run holds the lock the program takes for a start without data (once the
            // processes of earlier runs, which may still hold it, have ended).
            var end = DateTime.UtcNow.AddSeconds(20);
            bool held;
            while (!(held = ValvaRiaCommon.CreateMutex("TORLATIX$App$ValvaRia VX$")) && DateTime.UtcNow < end)
                Thread.Sleep(250);
            Assert.True(held);
            try
            {
                // Refused: the program says it is already running and ends (exit code 0) once the
                // message is answered, without opening its main window.
                var exitCode = ProgramRun.Run(home, home, "ValvaRia VX", TimeSpan.FromSeconds(60));

                Assert.Equal(0, exitCode);
            }
            finally
            {
                ValvaRiaCommon.ReleaseMutex();
            }
        }

        [Theory]
        [InlineData(new[] { "/NoWindow", "Project1.vx" }, "Project1.vx", true, false, null)]
        [InlineData(new[] { "-viewer", "/LicenseActivationCode", "ABC-1" }, "", false, true, "ABC-1")]
        [InlineData(new[] { "/LicenseActivationCode=XYZ", "a", "/Unknown" }, "a|/Unknown", false, false, "XYZ")]
        public void CommandLine_SwitchesAndStartData(string[] args, string data, bool noWindow, bool viewerMode, string code)
        {
            var paramData = TORLATIX.Core.Core.CommandLine.Process(args);

            Assert.Equal(data, paramData);
            Assert.Equal(noWindow, TORLATIXCommon.CommandLine.NoWindow);
            Assert.Equal(viewerMode, TORLATIXCommon.CommandLine.ViewerMode);
            Assert.Equal(code, TORLATIX.Core.Core.CommandLine.LicenseActivationCode);
        }
    }
}
