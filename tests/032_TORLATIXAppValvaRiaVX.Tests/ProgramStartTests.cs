using System;
using System.IO;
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
        public void Start_SecondRunWithSameData_IsRefusedByTheLock()
        {
            var home = ProgramRun.NewFolder();
            Directory.CreateDirectory(Path.Combine(home, "TORLATIX"));
            // This test run holds the lock the program takes for a start without data.
            Assert.True(ValvaRiaCommon.CreateMutex("TORLATIX$App$ValvaRia VX$"));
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
