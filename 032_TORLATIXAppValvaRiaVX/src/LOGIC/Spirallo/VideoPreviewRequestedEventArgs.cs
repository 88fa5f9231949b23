using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Spirallo
{
    /// <summary>
    /// The spiral laser tool asks for live video in its window: the window handle and the device
    /// parameters (section name, then parameter name and value).
    /// </summary>
    public class VideoPreviewRequestedEventArgs : EventArgs
    {
        public VideoPreviewRequestedEventArgs(IntPtr liveVideoWindowHandle, Dictionary<string, Dictionary<string, int>> deviceParameters)
        {
            LiveVideoWindowHandle = liveVideoWindowHandle;
            DeviceParameters = deviceParameters;
        }

        public IntPtr LiveVideoWindowHandle { get; }

        public Dictionary<string, Dictionary<string, int>> DeviceParameters { get; }
    }
}
