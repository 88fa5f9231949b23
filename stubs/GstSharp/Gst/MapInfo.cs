// Stand-in for gstreamer-sharp: Gst.MapInfo, laid out as the C GstMapInfo so gst_buffer_map fills it.
using System;
using System.Runtime.InteropServices;

namespace Gst;

[StructLayout(LayoutKind.Sequential)]
public struct MapInfo
{
    IntPtr _memory;
    MapFlags _flags;
    IntPtr _data;
    UIntPtr _size;
    UIntPtr _maxSize;
    IntPtr _user0, _user1, _user2, _user3;
    IntPtr _reserved0, _reserved1, _reserved2, _reserved3;

    public MapFlags Flags => _flags;

    public ulong Size => _size.ToUInt64();

    /// <summary>A copy of the mapped bytes.</summary>
    public byte[] Data
    {
        get
        {
            var bytes = new byte[(int)_size.ToUInt64()];
            if (bytes.Length > 0) Marshal.Copy(_data, bytes, 0, bytes.Length);
            return bytes;
        }
    }
}
