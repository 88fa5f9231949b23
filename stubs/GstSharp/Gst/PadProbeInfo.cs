// Stand-in for gstreamer-sharp: Gst.PadProbeInfo, valid only inside the probe callback.
using System;

namespace Gst;

public class PadProbeInfo
{
    readonly IntPtr _handle;

    internal PadProbeInfo(IntPtr handle) => _handle = handle;

    /// <summary>The probed buffer, or null when the probe carries no buffer.</summary>
    public Buffer Buffer
    {
        get
        {
            IntPtr buffer = Native.gst_pad_probe_info_get_buffer(_handle);
            return buffer == IntPtr.Zero ? null! : new Buffer(buffer);
        }
    }
}
