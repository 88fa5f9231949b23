// Stand-in for gstreamer-sharp: Gst.Pipeline, the top-level bin that gst_parse_launch returns.
using System;

namespace Gst;

public class Pipeline : Bin
{
    protected internal Pipeline(IntPtr handle) : base(handle) { }
}
