// Stand-in for gstreamer-sharp/glib-sharp: the native entry points of GStreamer 1.0 and GLib 2.0 that the wrappers use.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Gst;

internal static class Native
{
    const string GstLib = "libgstreamer-1.0.so.0";
    const string GLibLib = "libglib-2.0.so.0";
    const string GObjectLib = "libgobject-2.0.so.0";

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int PadProbeNative(IntPtr pad, IntPtr info, IntPtr userData);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int BusFuncNative(IntPtr bus, IntPtr message, IntPtr userData);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DestroyNotify(IntPtr userData);

    [DllImport(GstLib)] internal static extern void gst_init(IntPtr argc, IntPtr argv);
    [DllImport(GstLib)] internal static extern IntPtr gst_parse_launch(byte[] description, out IntPtr error);
    [DllImport(GstLib)] internal static extern IntPtr gst_object_unref(IntPtr obj);
    [DllImport(GstLib)] internal static extern IntPtr gst_object_ref_sink(IntPtr obj);
    [DllImport(GstLib)] internal static extern IntPtr gst_pipeline_get_type();
    [DllImport(GstLib)] internal static extern IntPtr gst_bin_get_type();
    [DllImport(GstLib)] internal static extern IntPtr gst_bin_get_by_name(IntPtr bin, byte[] name);
    [DllImport(GstLib)] internal static extern IntPtr gst_element_get_static_pad(IntPtr element, byte[] name);
    [DllImport(GstLib)] internal static extern IntPtr gst_element_get_bus(IntPtr element);
    [DllImport(GstLib)] internal static extern StateChangeReturn gst_element_set_state(IntPtr element, State state);
    [DllImport(GstLib)] internal static extern UIntPtr gst_pad_add_probe(IntPtr pad, PadProbeType mask, PadProbeNative callback, IntPtr userData, DestroyNotify destroy);
    [DllImport(GstLib)] internal static extern IntPtr gst_pad_probe_info_get_buffer(IntPtr info);
    [DllImport(GstLib)] internal static extern uint gst_bus_add_watch_full(IntPtr bus, int priority, BusFuncNative func, IntPtr userData, DestroyNotify notify);
    [DllImport(GstLib)] internal static extern void gst_message_parse_error(IntPtr message, out IntPtr error, out IntPtr debug);
    [DllImport(GstLib)] internal static extern bool gst_buffer_map(IntPtr buffer, ref MapInfo info, MapFlags flags);
    [DllImport(GstLib)] internal static extern void gst_buffer_unmap(IntPtr buffer, ref MapInfo info);

    [DllImport(GObjectLib)] internal static extern bool g_type_check_instance_is_a(IntPtr instance, IntPtr type);

    [DllImport(GLibLib)] internal static extern IntPtr g_main_loop_new(IntPtr context, bool isRunning);
    [DllImport(GLibLib)] internal static extern void g_main_loop_run(IntPtr loop);
    [DllImport(GLibLib)] internal static extern void g_main_loop_quit(IntPtr loop);
    [DllImport(GLibLib)] internal static extern void g_main_loop_unref(IntPtr loop);
    [DllImport(GLibLib)] internal static extern void g_error_free(IntPtr error);
    [DllImport(GLibLib)] internal static extern void g_free(IntPtr mem);

    /// <summary>NUL-terminated UTF-8, as the C functions take their strings.</summary>
    internal static byte[] Utf8(string text) => Encoding.UTF8.GetBytes(text + "\0");

    internal static string? FromUtf8(IntPtr text)
    {
        if (text == IntPtr.Zero) return null;
        int length = 0;
        while (Marshal.ReadByte(text, length) != 0) length++;
        var bytes = new byte[length];
        Marshal.Copy(text, bytes, 0, length);
        return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>Takes a C string that the caller owns, copies it and frees it.</summary>
    internal static string? TakeUtf8(IntPtr text)
    {
        string? result = FromUtf8(text);
        if (text != IntPtr.Zero) g_free(text);
        return result;
    }

    // Public layouts of GstMiniObject, GstMessage and GstBuffer, read for fields that have no getter function.
    [StructLayout(LayoutKind.Sequential)]
    internal struct MiniObject
    {
        public IntPtr Type;
        public int RefCount;
        public int LockState;
        public uint Flags;
        public IntPtr Copy, Dispose, Free;
        public uint PrivUint;
        public IntPtr PrivPointer;
    }

    /// <summary>
    /// Ends at SeqNum, unlike the C GstMessage, which goes on with a private lock and condition, so
    /// only the offsets of these fields match the native struct, not its size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct MessageStruct
    {
        public MiniObject Mini;
        public MessageType Type;
        public ulong Timestamp;
        public IntPtr Src;
        public uint SeqNum;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct BufferStruct
    {
        public MiniObject Mini;
        public IntPtr Pool;
        public ulong Pts;
        public ulong Dts;
        public ulong Duration;
        public ulong Offset;
        public ulong OffsetEnd;
    }
}
