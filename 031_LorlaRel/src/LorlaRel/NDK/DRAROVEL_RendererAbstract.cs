namespace LorlaRel.NDK
{
    /// <summary>
    ///   Base of the map renderers (GDI+, SkiaSharp, SharpDX): each draws an extra paint pass
    ///   by handing itself to the caller's renderer event.
    /// </summary>
    public abstract class DRAROVEL_RendererAbstract
    {
        /// <summary>
        ///   Runs _event for _sender on the renderer's current _context (all layers).
        /// </summary>
        public abstract void PaintExtra( object _sender, object _context, DRAROVEL_RendererEvent _event );
    }
}
