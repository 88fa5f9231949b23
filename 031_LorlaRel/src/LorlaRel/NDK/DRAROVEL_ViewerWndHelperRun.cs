namespace LorlaRel.NDK
{
    /// <summary>
    ///   One background paint run of the viewer window: the size and extent it paints, the bitmap
    ///   it painted, handed to the window when the run reports an update (DoSynchronize).
    /// </summary>
    public class DRAROVEL_ViewerWndHelperRun
    {
        public object Bitmap;

        private readonly object FSender;
        private readonly DRAROVEL_ViewerWndHelperSynchronizeEvent FSynchronize;
        internal bool FBreak;

        public DRAROVEL_ViewerWndHelperRun()
        {
        }

        internal DRAROVEL_ViewerWndHelperRun( object _sender, DRAROVEL_ViewerWndHelperSynchronizeEvent _synchronize )
        {
            FSender = _sender;
            FSynchronize = _synchronize;
        }

        /// <summary>Canvas width of the run in pixels.</summary>
        public int Width { get; private set; }

        /// <summary>Canvas height of the run in pixels.</summary>
        public int Height { get; private set; }

        /// <summary>The map extent the run paints.</summary>
        public DRAROVEL_Extent Extent { get; private set; }

        /// <summary>Sets the canvas size and extent of the run before painting.</summary>
        public void Prepare( int _width, int _height, DRAROVEL_Extent _extent )
        {
            Width = _width;
            Height = _height;
            Extent = _extent;
        }

        /// <summary>True when the run was cancelled and its result must not be shown.</summary>
        public bool MustBreak()
        {
            return FBreak;
        }

        /// <summary>Hands the bitmap painted so far (_final: the finished one) to the window.</summary>
        public void DoSynchronize( bool _final )
        {
            FSynchronize?.Invoke( FSender, this, _final );
        }
    }
}
