/*
 * Builds a MultiPatch shape on top of the polygon shape, passing every argument through unchanged.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    ///   A shape of type MultiPatch.
    /// </summary>
    public class DRAROVEL_ShapeMultiPatch : DRAROVEL_ShapePolygon
    {
        public DRAROVEL_ShapeMultiPatch( DRAROVEL_Shape _source, DRAROVEL_Bytes _ptr, bool _mapped, long _uid,
                                  DRAROVEL_LayerVector _layer, DRAROVEL_DimensionType _dim )
            : base( _source, _ptr, _mapped, _uid, _layer, _dim )
        {
            // Overwrites the Polygon type that the polygon constructor set just before.
            FShapeType = DRAROVEL_ShapeType.MultiPatch;
        }
    }
}
