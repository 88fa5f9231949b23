using System.Drawing;

namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_RendererAbstract
    {
        /// <summary>Draws _bmp into _dst (pixels) within a RenderBitmapBegin/End pair.</summary>
        public abstract void RenderBitmap( object _handle, DRAROVEL_Bitmap _bmp, Rectangle _dst, bool _antialias );

        /// <summary>Draws _bmp into _dst on the canvas.</summary>
        public abstract void CanvasDrawBitmap( DRAROVEL_Bitmap _bmp, Rectangle _dst );
    }
}
