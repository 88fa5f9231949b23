using System.Drawing;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   A bitmap prepared once by a renderer (PrepareBitmapCache) for drawing again and again
    ///   (RenderBitmapCache): the map extent it covers, its size in pixels and the serial of the
    ///   source it was made from, so that a caller can tell whether it is still current.
    /// </summary>
    public abstract class DRAROVEL_RendererAbstractCache : DRAROVEL_ObjectDisposable
    {
        private readonly DRAROVEL_Extent FExtent;
        private readonly Point FSize;
        private int FSerial;

        protected DRAROVEL_RendererAbstractCache( DRAROVEL_Extent _extent, Point _size, int _serial )
        {
            FExtent = _extent;
            FSize = _size;
            FSerial = _serial;
        }

        public DRAROVEL_Extent Extent { get { return FExtent; } }

        public Point Size { get { return FSize; } }

        public int Serial { get { return FSerial; } }

        /// <summary>
        ///   Marks the cache as no longer current (its source changed): its serial then matches
        ///   no source serial.
        /// </summary>
        public void ResetSerial()
        {
            FSerial = -1;
        }
    }
}
