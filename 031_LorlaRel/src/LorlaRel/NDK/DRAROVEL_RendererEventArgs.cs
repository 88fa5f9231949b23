namespace LorlaRel.NDK
{
    /// <summary>
    ///   Event data of a paint pass: the renderer that draws and what the pass draws.
    /// </summary>
    public class DRAROVEL_RendererEventArgs : System.EventArgs
    {
        public DRAROVEL_RendererEventArgs( DRAROVEL_RendererAbstract _renderer, DRAROVEL_DrawMode _mode )
        {
            Renderer = _renderer;
            Mode     = _mode;
        }

        public DRAROVEL_RendererAbstract Renderer { get; }

        public DRAROVEL_DrawMode Mode { get; }
    }
}
