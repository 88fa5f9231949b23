// Stand-in for gstreamer-sharp: Gst.Pad with buffer probes over gst_pad_add_probe.
using System;
using System.Runtime.InteropServices;

namespace Gst;

public class Pad : Object
{
    // The trampolines live as long as the process, since GStreamer may call them from any streaming thread.
    static readonly Native.PadProbeNative ProbeTrampoline = OnProbe;
    static readonly Native.DestroyNotify FreeTrampoline = FreeHandle;

    internal Pad(IntPtr handle, bool owned) : base(handle, owned) { }

    /// <summary>Installs a probe; the callback stays reachable until GStreamer drops the probe. Returns the probe id.</summary>
    public ulong AddProbe(PadProbeType mask, PadProbeCallback callback)
    {
        IntPtr data = GCHandle.ToIntPtr(GCHandle.Alloc(callback));
        return Native.gst_pad_add_probe(Handle, mask, ProbeTrampoline, data, FreeTrampoline).ToUInt64();
    }

    static int OnProbe(IntPtr pad, IntPtr info, IntPtr userData)
    {
        var callback = (PadProbeCallback)GCHandle.FromIntPtr(userData).Target!;
        return (int)callback(new Pad(pad, owned: false), new PadProbeInfo(info));
    }

    internal static void FreeHandle(IntPtr userData) => GCHandle.FromIntPtr(userData).Free();
}
