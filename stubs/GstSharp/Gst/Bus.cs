// Stand-in for gstreamer-sharp: Gst.Bus with a watch on the default GLib main context.
using System;
using System.Runtime.InteropServices;

namespace Gst;

public class Bus : Object
{
    static readonly Native.BusFuncNative WatchTrampoline = OnMessage;
    static readonly Native.DestroyNotify FreeTrampoline = Pad.FreeHandle;

    internal Bus(IntPtr handle, bool owned) : base(handle, owned) { }

    /// <summary>
    /// Calls the function for each message while a main loop runs the default context; the watch is
    /// removed when the function returns false. Returns the GLib source id.
    /// </summary>
    public uint AddWatch(BusFunc function)
    {
        IntPtr data = GCHandle.ToIntPtr(GCHandle.Alloc(function));
        return Native.gst_bus_add_watch_full(Handle, 0, WatchTrampoline, data, FreeTrampoline);
    }

    static int OnMessage(IntPtr bus, IntPtr message, IntPtr userData)
    {
        var function = (BusFunc)GCHandle.FromIntPtr(userData).Target!;
        return function(new Bus(bus, owned: false), new Message(message)) ? 1 : 0;
    }
}
