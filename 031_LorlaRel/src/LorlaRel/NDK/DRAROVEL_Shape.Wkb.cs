namespace LorlaRel.NDK
{
    /// <summary>
    ///   The shape's geometry as the binary values the SQL layers store: WKB and the VAR array.
    /// </summary>
    public partial class DRAROVEL_Shape
    {
        /// <summary>
        ///   True for a shape its layer holds (created or edited there); false for a shape read
        ///   through a layer's cursor.
        /// </summary>
        public bool IsEditable
        {
            get { return FLayer != null && FLayer.FItems.Contains( this ); }
        }

        /// <summary>
        ///   Export the shape to a WKB byte array.
        /// </summary>
        public virtual void ExportToWKB( ref object _wkb )
        {
            switch ( ShapeType )
            {
                case DRAROVEL_ShapeType.Point      : DRAROVEL_GeometryFactory.GisExportPointToWKB( this, ref _wkb ); break;
                case DRAROVEL_ShapeType.MultiPoint : DRAROVEL_GeometryFactory.GisExportMultiPointToWKB( this, ref _wkb ); break;
                case DRAROVEL_ShapeType.Arc        : DRAROVEL_GeometryFactory.GisExportArcToWKB( this, ref _wkb ); break;
                case DRAROVEL_ShapeType.Polygon    : DRAROVEL_GeometryFactory.GisExportPolygonToWKB( this, ref _wkb ); break;
                default :
                    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), ShapeType.ToString(), 0 );
            }
        }

        /// <summary>
        ///   Export the shape to a VAR byte array (the points block, then Z and M).
        /// </summary>
        public virtual void ExportToVAR( ref object _var )
        {
            switch ( ShapeType )
            {
                case DRAROVEL_ShapeType.Point      : DRAROVEL_GeometryFactory.GisExportPointToVAR( this, ref _var ); break;
                case DRAROVEL_ShapeType.MultiPoint : DRAROVEL_GeometryFactory.GisExportMultiPointToVAR( this, ref _var ); break;
                default :
                    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), ShapeType.ToString(), 0 );
            }
        }
    }
}
