// Stand-in for glib-sharp: GLib.MainLoop on the default main context.
using System;

namespace GLib;

public class MainLoop : IDisposable
{
    IntPtr _handle = Gst.Native.g_main_loop_new(IntPtr.Zero, false);

    ~MainLoop() => Release();

    /// <summary>Dispatches the default context's sources (bus watches) until Quit is called.</summary>
    public void Run() => Gst.Native.g_main_loop_run(_handle);

    public void Quit() => Gst.Native.g_main_loop_quit(_handle);

    public void Dispose()
    {
        Release();
        GC.SuppressFinalize(this);
    }

    void Release()
    {
        if (_handle != IntPtr.Zero) Gst.Native.g_main_loop_unref(_handle);
        _handle = IntPtr.Zero;
    }
}
