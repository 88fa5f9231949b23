namespace LorlaRel.NDK
{
    /// <summary>
    ///   One background paint run of the viewer window: the bitmap it painted, handed to the
    ///   window when the run reports an update.
    /// </summary>
    public class DRAROVEL_ViewerWndHelperRun
    {
        public object Bitmap;
    }
}
