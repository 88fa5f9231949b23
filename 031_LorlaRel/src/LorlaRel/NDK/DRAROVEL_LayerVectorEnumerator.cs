/*
 * Implements the enumeration behind the vector layer's Loop. The factory keeps the layer, extent
 * and optional shape, and each GetEnumerator call builds a fresh enumerator, so one factory can be
 * walked several times. The enumerator steps through the layer's Items by index and skips shapes
 * that fail the filters. Items is not copied first, so the count is re-read at every step.
 */
using System.Collections;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Walks the shapes a layer's Loop selected: not deleted, meeting the extent and, when a
    ///   shape is given, meeting that shape's extent.
    /// </summary>
    public class DRAROVEL_LayerVectorEnumerator : IEnumerator<DRAROVEL_Shape>
    {
        internal readonly DRAROVEL_LayerVector FLayer;
        internal readonly DRAROVEL_Extent FExtent;
        internal readonly DRAROVEL_Shape FShape;
        /// <summary>
        /// -1 puts the cursor before the first shape, and Reset returns it there.
        /// </summary>
        internal int FIndex = -1;

        public DRAROVEL_LayerVectorEnumerator( DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_Shape _shape )
        {
            FLayer = _layer;
            FExtent = _extent;
            FShape = _shape;
        }

        public DRAROVEL_Shape Current { get { return FLayer.Items[ FIndex ]; } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext()
        {
            // Count is read on each pass, so shapes appended to Items during the walk are still
            // reached.
            while ( ++FIndex < FLayer.Items.Count )
            {
                var shp = FLayer.Items[ FIndex ];
                if ( shp.IsDeleted ) continue;
                // A shape with no points is not tested against FExtent; only the shape filter
                // below can drop it.
                if ( shp.GetNumPoints() > 0 && !__Global.GisIsCommonExtent( shp.Extent, FExtent ) ) continue;
                if ( FShape != null && !__Global.GisIsCommonExtent( shp.Extent, FShape.Extent ) ) continue;
                return true;
            }
            return false;
        }

        public void Reset() { FIndex = -1; }

        /// <summary>
        /// Moving the index to Count makes any later MoveNext return false until Reset is called.
        /// </summary>
        public void Dispose() { FIndex = FLayer.Items.Count; }
    }

    /// <summary>
    ///   What Loop returns: a source of enumerators over the selected shapes (usable in foreach).
    /// </summary>
    public class DRAROVEL_LayerVectorEnumeratorFactory : IEnumerable<DRAROVEL_Shape>
    {
        internal readonly DRAROVEL_LayerVector FLayer;
        internal readonly DRAROVEL_Extent FExtent;
        internal readonly DRAROVEL_Shape FShape;

        public DRAROVEL_LayerVectorEnumeratorFactory( DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_Shape _shape )
        {
            FLayer = _layer;
            FExtent = _extent;
            FShape = _shape;
        }

        public DRAROVEL_LayerVectorEnumerator GetEnumerator()
        {
            return new DRAROVEL_LayerVectorEnumerator( FLayer, FExtent, FShape );
        }

        IEnumerator<DRAROVEL_Shape> IEnumerable<DRAROVEL_Shape>.GetEnumerator() { return GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
