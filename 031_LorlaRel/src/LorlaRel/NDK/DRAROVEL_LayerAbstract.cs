namespace LorlaRel.NDK
{
    /// <summary>
    ///   What a viewer lists and draws: any layer. The viewer hands the layer its renderer for
    ///   the time of a paint and calls DrawEx with the extent to draw.
    /// </summary>
    public abstract class DRAROVEL_LayerAbstract
    {
        /// <summary>Shown (drawn) when true.</summary>
        public bool Active { get; set; } = true;

        /// <summary>The renderer of the paint in progress (null outside a paint).</summary>
        public object Renderer { get; set; }

        /// <summary>
        ///   Draws the part of the layer within _extent through Renderer; false when nothing was
        ///   to be drawn. The base only tells whether the layer is shown.
        /// </summary>
        public virtual bool DrawEx( DRAROVEL_Extent _extent )
        {
            return Active && Renderer != null;
        }

        /// <summary>Draws the layer flashed (highlight); the base draws nothing.</summary>
        public virtual void DrawFlash()
        {
        }
    }
}
