// Stand-in for gstreamer-sharp: Gst.Element over the GstElement functions the callers use.
using System;

namespace Gst;

public class Element : Object
{
    protected internal Element(IntPtr handle, bool owned = true) : base(handle, owned) { }

    /// <summary>Wraps an owned element in the most derived wrapper class, so casts to Pipeline or Bin hold.</summary>
    internal static Element Wrap(IntPtr handle)
    {
        if (Native.g_type_check_instance_is_a(handle, Native.gst_pipeline_get_type())) return new Pipeline(handle);
        if (Native.g_type_check_instance_is_a(handle, Native.gst_bin_get_type())) return new Bin(handle);
        return new Element(handle);
    }

    public Bus Bus => new Bus(Native.gst_element_get_bus(Handle), owned: true);

    public StateChangeReturn SetState(State state) => Native.gst_element_set_state(Handle, state);

    public Pad GetStaticPad(string name)
    {
        IntPtr pad = Native.gst_element_get_static_pad(Handle, Native.Utf8(name));
        return pad == IntPtr.Zero ? null! : new Pad(pad, owned: true);
    }
}
