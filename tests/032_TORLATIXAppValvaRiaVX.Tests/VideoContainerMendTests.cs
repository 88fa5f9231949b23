using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Tech.Multimedia;
using ValvaRia.VideoInterfaces;
using Xunit;
using Super = TORLATIX.App.ValvaRia.SHARED.Shared;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The video pane's overlay menu (the SetArrow button) and what it asks of the OSD device.</summary>
    public class VideoContainerMendTests
    {
        /// <summary>An OSD device that answers every function and notes what it was asked.</summary>
        private sealed class Device : clsVCR, IDevice
        {
            public readonly List<(Functions f, int i1)> Calls = new List<(Functions, int)>();
            ReturnCodes IDevice.ExecuteFunction(Functions functionID, int i1, int i2, int i3, string s) { Calls.Add((functionID, i1)); return ReturnCodes.NoError; }
            ReturnCodes IDevice.PreInit() => ReturnCodes.NoError;
            ReturnCodes IDevice.Init() => ReturnCodes.NoError;
            void IDevice.Shutdown() { }
            ReturnCodes IDevice.CheckFunction(Functions functionID) => ReturnCodes.NoError;
            ReturnCodes IDevice.CheckValue(Values valueID) => ReturnCodes.FunctionNotSupported;
            ReturnCodes IDevice.CheckValueSet(Values valueID) => ReturnCodes.FunctionNotSupported;
            double IDevice.GetValue(Values valueID, out bool isValid) { isValid = false; return DeviceConstants.ERR_RETVALUE; }
            MeasuringUnits IDevice.GetValueUnit(Values valueID) => MeasuringUnits.none;
            ReturnCodes IDevice.SetValue(Values valueID, double value) => ReturnCodes.FunctionNotSupported;
            ObjectTableEntry IDevice.CheckObject(OSDObjects objectID) => null;
            void IDevice.BackgroundTask(int tickCount) { }
        }

        [Fact]
        public void ClickingTheCheckedOverlayItemAgainTurnsTheOverlayOffOnTheDevice()
        {
            var device = new Device();
            TORLATIXCommon.Application.Environment.DataRoot = ProgramRun.NewFolder();
            try
            {
                using (var host = new Form())
                {
                    VideoContainer pane = Super.CreateMainVideoContainer(host);
                    Super.StartValvaRiaCOMM(device);
                    try
                    {
                        var menu = (ContextMenu)typeof(VideoContainer).GetField("m_ContextMenuOSDMouseObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pane);
                        MenuItem arrow = menu.MenuItems.Cast<MenuItem>().Single(m => (OSDObjects)m.Tag == OSDObjects.Arrow);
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

            Assert.Equal(new[] { OSDObjects.Arrow, OSDObjects.None }, device.Calls.Where(c => c.f == Functions.fctOSD_MouseObject).Select(c => (OSDObjects)c.i1).ToArray());
        }
    }
}
