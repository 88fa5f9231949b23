/*
 * These tests drive the two-point laser and measurement paths between the program and an OSD
 * device by plugging in a recorder that is both the video recorder (clsVCR) and the IDevice. The
 * recorder logs each device function it is asked to run and answers with a chosen return code.
 * Tests that touch the UI run through RunAnsweringMessages, which gives them an STA thread and a
 * fresh log folder, closes modal boxes as they appear, and returns the UI log so messages can be
 * asserted. Communication started with StartValvaRiaCOMM is stopped in a finally block, and
 * created projects dispose their user database afterwards, so neither outlives its test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.Core.Logs;
using TORLATIX.LaserScan;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.VideoInterfaces;
using Xunit;
using Super = TORLATIX.App.ValvaRia.SHARED.Shared;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The ribbon's two-point laser measurement (MEASSUREMENT_2POINTLASER → TwoPointLaser.Start with
    /// the OSD panel) and the result the device hands back through its panel.
    /// </summary>
    public class TwoPointLaserTests
    {
        /// <summary>
        /// A video recorder whose grabber is the OSD device itself: it answers every device function
        /// with Answer and notes what it was asked.
        /// </summary>
        private sealed class DeviceRecorder : clsVCR, IDevice
        {
            /// <summary>
            /// ExecuteFunction and CheckFunction both return this one value, so a single setting
            /// decides whether the program sees a function as supported and whether it succeeds.
            /// </summary>
            public ReturnCodes Answer = ReturnCodes.NoError;
            /// <summary>
            /// Only the function id and the first integer argument are kept; i2, i3 and the string
            /// are dropped, so assertions compare pairs such as (LaserScanStartStop, 1).
            /// </summary>
            public readonly List<(Functions f, int i1)> Calls = new List<(Functions, int)>();
            ReturnCodes IDevice.ExecuteFunction(Functions functionID, int i1, int i2, int i3, string s) { Calls.Add((functionID, i1)); return Answer; }
            ReturnCodes IDevice.PreInit() => ReturnCodes.NoError;
            ReturnCodes IDevice.Init() => ReturnCodes.NoError;
            void IDevice.Shutdown() { }
            ReturnCodes IDevice.CheckFunction(Functions functionID) => Answer;
            /// <summary>
            /// Every value query is unsupported and GetValue reports isValid false, so in these
            /// tests results reach the program only through panel functions or ReportMeasurement,
            /// never by reading values.
            /// </summary>
            ReturnCodes IDevice.CheckValue(Values valueID) => ReturnCodes.FunctionNotSupported;
            ReturnCodes IDevice.CheckValueSet(Values valueID) => ReturnCodes.FunctionNotSupported;
            double IDevice.GetValue(Values valueID, out bool isValid) { isValid = false; return DeviceConstants.ERR_RETVALUE; }
            MeasuringUnits IDevice.GetValueUnit(Values valueID) => MeasuringUnits.none;
            ReturnCodes IDevice.SetValue(Values valueID, double value) => ReturnCodes.FunctionNotSupported;
            ObjectTableEntry IDevice.CheckObject(OSDObjects objectID) => null;
            void IDevice.BackgroundTask(int tickCount) { }
        }

        /// <summary>
        /// Runs body on an STA thread with the logs in a fresh folder; the message boxes it shows are
        /// closed at once. Returns what the program's message box wrote to the UI log.
        /// </summary>
        private static string RunAnsweringMessages(Action body)
        {
            // A new folder means the UI log holds only this run's messages; the old folder is
            // saved so it can be put back afterwards.
            string logs = ProgramRun.NewFolder();
            string previousLogs = LoggerConfiguration.LogFolder;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // The worker switches the log folder before the body runs, and the calling thread
                // restores it once the worker has joined.
                LoggerConfiguration.LogFolder = logs;
                // A Windows Forms timer ticks only while its thread pumps messages, which a modal
                // box's own loop does, so every 200 ms all open modal forms are closed. ToList
                // copies them first because closing a form changes Application.OpenForms.
                using (var closer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                            box.Close();
                    };
                    closer.Start();
                    // An exception on this worker thread would not fail the test, so it is stored
                    // here and rethrown, wrapped, on the test thread.
                    try { body(); }
                    catch (Exception ex) { failure = ex; }
                }
            });
            // Windows Forms windows and modal dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A body that hangs fails the test after one minute instead of blocking the run.
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
            LoggerConfiguration.LogFolder = previousLogs;
            if (failure != null) throw new Exception("UI thread failed", failure);
            string uiLog = Path.Combine(logs, VXComponent.UI + ".log");
            // An empty string is returned when nothing was written to the UI log.
            return File.Exists(uiLog) ? File.ReadAllText(uiLog) : "";
        }

        /// <summary>
        /// With NoError, Start returns true and the laser-scan message is logged; with
        /// FunctionNotSupported, Start returns false and no such message appears.
        /// </summary>
        [Theory]
        [InlineData(ReturnCodes.NoError, true)]
        [InlineData(ReturnCodes.FunctionNotSupported, false)]
        public void RibbonStartRunsTheDiameterFunctionOnTheDeviceAndOpensTheLaserScanOnlyWhenItAnswersOk(ReturnCodes answer, bool opened)
        {
            var device = new DeviceRecorder { Answer = answer };
            bool started = false;
            string messages = RunAnsweringMessages(() =>
            {
                Super.StartValvaRiaCOMM(device);
                try
                {
                    // StartValvaRiaCOMM makes the shared CurrentOSDPanel available, and that panel
                    // is what Start receives.
                    started = TwoPointLaser.Start(Super.CurrentOSDPanel);
                }
                finally
                {
                    Super.StopValvaRiaCOMM();
                }
            });

            // Both answers produce exactly one call, LaserScanStartStop with 1, so Start sends it
            // whatever the device replies and sends nothing else.
            Assert.Equal(new[] { (Functions.LaserScanStartStop, 1) }, device.Calls);
            Assert.Equal(opened, started);
            Assert.Equal(opened, messages.Contains("Laser scan is not part of this program."));
        }

        /// <summary>
        /// A successful result with a diameter of 312 goes through the Diameter2 panel function.
        /// The test expects "Diameter = 312mm" in the UI log and exactly one JPEG in the project's
        /// Picture folder.
        /// </summary>
        [Fact]
        public void MeasurementTheDeviceHandsBackIsShownAndItsScanPictureStoredAsPhoto()
        {
            string folder = ProgramRun.NewFolder();
            WCProject project = WCProject.Create(folder, "TPL");
            try
            {
                string messages = RunAnsweringMessages(() =>
                {
                    using (var home = new Form())
                    {
                        // The main video container is created on a host form before communication
                        // starts, and it is disposed only after communication stops.
                        Super.CreateMainVideoContainer(home);
                        Super.StartValvaRiaCOMM(new DeviceRecorder());
                        try
                        {
                            Assert.NotNull(Super.CurrentOSDPanel);
                            var result = new ParallelLaserResult { MeasurementSuccessful = true, CalculatedDiameter = 312, ScanImage = new Bitmap(8, 8) };
                            Assert.Equal(ReturnCodes.NoError, Super.ValvaRiaCOMM.ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions.Diameter2, result, null));
                        }
                        finally
                        {
                            Super.StopValvaRiaCOMM();
                        }
                        Super.MainVideoContainer.Dispose();
                    }
                });

                Assert.Contains("Diameter = 312mm", messages);
                Assert.Single(Directory.GetFiles(Path.Combine(folder, "Picture"), "*.jpg"));
            }
            finally
            {
                project.UserDatabase.Dispose();
            }
        }

        /// <summary>
        /// The same picture is reported twice: once between Start and Stop, and once after Stop.
        /// Exactly one stored JPEG shows that only the first report reached the pane.
        /// </summary>
        [Fact]
        public void IbakMeasurementPictureReachesThePaneAsPhotoUntilStopped()
        {
            string folder = ProgramRun.NewFolder();
            WCProject project = WCProject.Create(folder, "IBK");
            string picture = Path.Combine(folder, "measurement.png");
            // The source picture is a PNG in the project folder, while the stored photo is
            // expected as a JPEG under Picture.
            using (var bitmap = new Bitmap(8, 8))
                bitmap.Save(picture);
            try
            {
                RunAnsweringMessages(() =>
                {
                    using (var home = new Form())
                    {
                        Super.CreateMainVideoContainer(home);
                        // The communication object is built directly rather than through
                        // StartValvaRiaCOMM, so there is no shared instance to stop afterwards.
                        var comm = new ValvaRiaCOMM(new DeviceRecorder());
                        iBAKSoftControlMeasurement.Start(comm);
                        comm.ReportMeasurement(ValvaRiaCOMM.MeasurementCompleted.Diameter, 312, 0, 0, 0, picture);
                        iBAKSoftControlMeasurement.Stop(comm);
                        comm.ReportMeasurement(ValvaRiaCOMM.MeasurementCompleted.Diameter, 313, 0, 0, 0, picture);
                        Super.MainVideoContainer.Dispose();
                    }
                });

                Assert.Single(Directory.GetFiles(Path.Combine(folder, "Picture"), "*.jpg"));
            }
            finally
            {
                project.UserDatabase.Dispose();
            }
        }

        [Fact]
        public void ClickingTheCheckedOverlayItemAgainTurnsTheOverlayOffOnTheDevice()
        {
            var device = new DeviceRecorder();
            // A fresh data root is set for the pane and reset to null in the finally block.
            TORLATIXCommon.Application.Environment.DataRoot = ProgramRun.NewFolder();
            try
            {
                using (var host = new Form())
                {
                    VideoContainer pane = Super.CreateMainVideoContainer(host);
                    Super.StartValvaRiaCOMM(device);
                    try
                    {
                        // The pane's OSD context menu is read from its private field by
                        // reflection.
                        var menu = (ContextMenu)typeof(VideoContainer).GetField("m_ContextMenuOSDMouseObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pane);
                        // Single fails unless exactly one menu item is tagged OSDObjects.Arrow.
                        MenuItem arrow = menu.MenuItems.Cast<MenuItem>().Single(m => (OSDObjects)m.Tag == OSDObjects.Arrow);
                        // The first click checks Arrow and sends it to the device; the second
                        // click on the checked item sends None.
                        arrow.PerformClick();
                        arrow.PerformClick();
                        Assert.False(arrow.Checked);
                    }
                    finally
                    {
                        Super.StopValvaRiaCOMM();
                    }
                    pane.Dispose();
                }
            }
            finally
            {
                TORLATIXCommon.Application.Environment.DataRoot = null;
            }

            // Only mouse-object calls are kept, with i1 cast back to OSDObjects, and they must be
            // Arrow then None in that order.
            Assert.Equal(new[] { OSDObjects.Arrow, OSDObjects.None }, device.Calls.Where(c => c.f == Functions.fctOSD_MouseObject).Select(c => (OSDObjects)c.i1).ToArray());
        }
    }
}
