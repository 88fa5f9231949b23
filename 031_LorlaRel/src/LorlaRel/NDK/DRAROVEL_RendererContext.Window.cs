namespace LorlaRel.NDK
{
    public partial class DRAROVEL_RendererContext
    {
        /// <summary>The paint run of a viewer window this pass belongs to (progressive updates).</summary>
        public DRAROVEL_ViewerWndHelperRun ProgressiveHelper { get; set; }

        /// <summary>Sets the drawing surfaces: their factory, a native surface and a source surface.</summary>
        public void AssignDrawContext( object _factory, object _native, object _source )
        {
            DrawContextFactory = _factory;
            NativeDrawContext = _native;
            SourceDrawContext = _source;
        }

        /// <summary>Forgets the drawing surfaces (the bitmaps stay).</summary>
        public void ClearDrawContext()
        {
            DrawContextFactory = null;
            NativeDrawContext = null;
            SourceDrawContext = null;
        }

        /// <summary>Hands what is painted so far to the window of the paint run.</summary>
        public void DoProgressiveUpdate()
        {
            ProgressiveHelper?.DoSynchronize( false );
        }
    }
}
