// Stand-in for gstreamer-sharp: Gst.Application over gst_init.
namespace Gst;

public static class Application
{
    /// <summary>Initialises GStreamer without command-line arguments; later calls do nothing.</summary>
    public static void Init() => Native.gst_init(System.IntPtr.Zero, System.IntPtr.Zero);
}
