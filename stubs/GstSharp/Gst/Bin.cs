// Stand-in for gstreamer-sharp: Gst.Bin over gst_bin_get_by_name.
using System;

namespace Gst;

public class Bin : Element
{
    protected internal Bin(IntPtr handle) : base(handle) { }

    /// <summary>Finds a child element by name, searching nested bins too; null when none has that name.</summary>
    public Element GetByName(string name)
    {
        IntPtr element = Native.gst_bin_get_by_name(Handle, Native.Utf8(name));
        return element == IntPtr.Zero ? null! : Wrap(element);
    }
}
