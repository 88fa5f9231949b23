using System.Collections;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Walks the pixel locks a pixel layer's Loop selected: one lock of the layer's pixels
    ///   over the extent (over the shape's extent when a shape is given), at the pixel size and
    ///   band asked for. The lock is released when the walk moves past it or ends.
    /// </summary>
    public class DRAROVEL_LayerPixelEnumerator : IEnumerator<DRAROVEL_LayerPixelLock>
    {
        internal readonly DRAROVEL_LayerPixelEnumeratorFactory FFactory;
        internal DRAROVEL_LayerPixelLock FCurrent;
        internal bool FDone;

        public DRAROVEL_LayerPixelEnumerator( DRAROVEL_LayerPixelEnumeratorFactory _factory )
        {
            FFactory = _factory;
        }

        public DRAROVEL_LayerPixelLock Current { get { return FCurrent; } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext()
        {
            release();
            if ( FDone ) return false;
            FDone = true;
            DRAROVEL_LayerPixel layer = FFactory.FLayer;
            DRAROVEL_Extent ext = FFactory.FShape != null ? FFactory.FShape.Extent : FFactory.FExtent;
            if ( FFactory.FBand > 0 )
                FCurrent = layer.LockPixels( ext, layer.CS, FFactory.FPixelSize, FFactory.FBand, FFactory.FWritable );
            else
                FCurrent = layer.LockPixels( ext, layer.CS, FFactory.FPixelSize, FFactory.FWritable );
            return FCurrent != null;
        }

        void release()
        {
            if ( FCurrent == null ) return;
            FFactory.FLayer.UnlockPixels( ref FCurrent );
            FCurrent = null;
        }

        public void Reset()
        {
            release();
            FDone = false;
        }

        public void Dispose()
        {
            release();
            FDone = true;
        }
    }

    /// <summary>
    ///   What a pixel layer's Loop returns: a source of enumerators over the selected pixel
    ///   locks (usable in foreach).
    /// </summary>
    public class DRAROVEL_LayerPixelEnumeratorFactory : IEnumerable<DRAROVEL_LayerPixelLock>
    {
        internal DRAROVEL_LayerPixel FLayer;
        internal DRAROVEL_Extent FExtent;
        internal double FPixelSize;
        internal bool FFatPixel;
        internal DRAROVEL_Shape FShape;
        internal string FDe9im = "";
        internal int FBand;
        internal bool FWritable;

        public void SetUp( DRAROVEL_LayerPixel _layer, DRAROVEL_Extent _extent, double _pixelsize, bool _fatpixel,
                           DRAROVEL_Shape _shape, string _de9im, bool _writable )
        {
            SetUp( _layer, _extent, _pixelsize, _fatpixel, _shape, _de9im, 0, _writable );
        }

        public void SetUp( DRAROVEL_LayerPixel _layer, DRAROVEL_Extent _extent, double _pixelsize, bool _fatpixel,
                           DRAROVEL_Shape _shape, string _de9im, int _band, bool _writable )
        {
            FLayer = _layer;
            FExtent = _extent;
            FPixelSize = _pixelsize;
            FFatPixel = _fatpixel;
            FShape = _shape;
            FDe9im = _de9im ?? "";
            FBand = _band;
            FWritable = _writable;
        }

        public DRAROVEL_LayerPixelEnumerator GetEnumerator()
        {
            return new DRAROVEL_LayerPixelEnumerator( this );
        }

        IEnumerator<DRAROVEL_LayerPixelLock> IEnumerable<DRAROVEL_LayerPixelLock>.GetEnumerator() { return GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
