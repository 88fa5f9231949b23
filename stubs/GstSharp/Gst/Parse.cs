// Stand-in for gstreamer-sharp: Gst.Parse over gst_parse_launch.
using System;

namespace Gst;

public static class Parse
{
    /// <summary>Builds a pipeline from a gst-launch description; a parse error is thrown as GException.</summary>
    public static Element Launch(string pipelineDescription)
    {
        IntPtr element = Native.gst_parse_launch(Native.Utf8(pipelineDescription), out IntPtr error);
        if (error != IntPtr.Zero)
        {
            if (element != IntPtr.Zero) Native.gst_object_unref(Native.gst_object_ref_sink(element));
            throw new GLib.GException(error);
        }
        return element == IntPtr.Zero ? null! : Element.Wrap(Native.gst_object_ref_sink(element));
    }
}
