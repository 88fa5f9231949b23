// Stand-in for gstreamer-sharp: Gst.Buffer (borrowed, not owned) with map/unmap and its presentation time.
using System;
using System.Runtime.InteropServices;

namespace Gst;

public class Buffer
{
    public IntPtr Handle { get; }

    internal Buffer(IntPtr handle) => Handle = handle;

    /// <summary>Presentation time in nanoseconds; ulong.MaxValue (GST_CLOCK_TIME_NONE) when unknown.</summary>
    public ulong Pts => (ulong)Marshal.ReadInt64(Handle, (int)Marshal.OffsetOf(typeof(Native.BufferStruct), nameof(Native.BufferStruct.Pts)));

    public bool Map(ref MapInfo info, MapFlags flags) => Native.gst_buffer_map(Handle, ref info, flags);

    public void Unmap(MapInfo info) => Native.gst_buffer_unmap(Handle, ref info);
}
