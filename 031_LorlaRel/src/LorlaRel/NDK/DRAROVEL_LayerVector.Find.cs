using System.Collections.Generic;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_LayerVector
    {
        private IEnumerator<DRAROVEL_Shape> FFindCursor;

        /// <summary>
        ///   First shape within _extent (not deleted) meeting _query (see GisShapeMeetsQuery;
        ///   empty: all), or null; FindNext gives the next ones.
        /// </summary>
        public DRAROVEL_Shape FindFirst( DRAROVEL_Extent _extent, string _query )
        {
            var found = new List<DRAROVEL_Shape>();
            foreach ( DRAROVEL_Shape shp in Loop( _extent, "" ) )
                if ( __Global.GisShapeMeetsQuery( _query, shp ) ) found.Add( shp );
            FFindCursor = found.GetEnumerator();
            return FindNext();
        }

        /// <summary>The next shape of the search FindFirst started, or null at its end.</summary>
        public DRAROVEL_Shape FindNext()
        {
            if ( FFindCursor == null || !FFindCursor.MoveNext() ) return null;
            return FFindCursor.Current;
        }

        /// <summary>True when the layer's shapes carry Z or M.</summary>
        public bool IsVector3D()
        {
            return DefaultDimension == DRAROVEL_DimensionType.XYZ || DefaultDimension == DRAROVEL_DimensionType.XYM ||
                   DefaultDimension == DRAROVEL_DimensionType.XYZM;
        }

        /// <summary>Shape types the layer can hold: those CreateShape makes, or the default type once set.</summary>
        public virtual DRAROVEL_ShapeType SupportedShapesAll
        {
            get
            {
                if ( DefaultShapeType != DRAROVEL_ShapeType.Unknown ) return DefaultShapeType;
                return DRAROVEL_ShapeType.Point | DRAROVEL_ShapeType.MultiPoint | DRAROVEL_ShapeType.Arc |
                       DRAROVEL_ShapeType.Polygon | DRAROVEL_ShapeType.MultiPatch;
            }
        }
    }
}
