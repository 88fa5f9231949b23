// Stand-in for gstreamer-sharp: base of the GstObject wrappers; holds one reference when it owns the handle.
using System;

namespace Gst;

public class Object : IDisposable
{
    readonly bool _owned;

    public IntPtr Handle { get; private set; }

    protected internal Object(IntPtr handle, bool owned)
    {
        Handle = handle;
        _owned = owned;
    }

    ~Object() => Release();

    public void Dispose()
    {
        Release();
        GC.SuppressFinalize(this);
    }

    void Release()
    {
        IntPtr handle = Handle;
        Handle = IntPtr.Zero;
        if (_owned && handle != IntPtr.Zero) Native.gst_object_unref(handle);
    }
}
