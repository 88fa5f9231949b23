using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Base of the OpenGIS SQL layers: the geometry column holds the shape as OGC WKB (storage
  ///   "OpenGisBlob").
  /// </summary>
  public abstract class DRAROVEL_LayerSqlOgisAbstract : DRAROVEL_LayerSqlAbstract
  {
    protected internal override void macroParseConfig()
    {
      base.macroParseConfig() ;
      if ( storageName != LorlaRel.RTL.__Global.UpperCase( "OpenGisBlob" ) )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ),
                                  FSQLParameters.get_Values( "Storage" ), 0 ) ;
    }

    protected internal override void sqlTablePost( int _id )
    {
      oGisDb.sqlTablePost( _id ) ;
    }

    /// <summary>
    ///   Sets the geometry column _name to the WKB of _shp.
    /// </summary>
    protected internal override void sqlTableSetGeometry( int _id, string _name, DRAROVEL_Shape _shp )
    {
      object wkb = null ;
      _shp.ExportToWKB( ref wkb ) ;
      oGisDb.sqlTableSetGeometry( _id, _name, wkb, null ) ;
    }

    /// <summary>
    ///   Reads the WKB of the current row of _cursor into the cursor's shape of its type. A
    ///   geometry that is missing or is not WKB leaves the cursor with no current shape.
    /// </summary>
    protected internal override void sqlQueryGetGeometry( long _uid, DRAROVEL_ShapeType _shapetype, int _cursor,
                                                          DRAROVEL_DimensionType _dim )
    {
      int size = 0 ;
      DRAROVEL_Shape shp = null ;
      cursorSql[_cursor].currShape = null ;
      DRAROVEL_Bytes wkb = oGisDb.sqlQueryGetGeomPtr( getCmdGEOMETRY(), "", _cursor, ref size ) ;
      try {
        try {
          shp = DRAROVEL_GeometryFactory.GisCreateShapeFromWKB( wkb, this, _uid ) ;
        }
        catch ( EGIS_Exception ) {
          shp = null ;
        }
        if ( shp == null ) return ;

        recreateCursorShape( _cursor, shp, _uid ) ;
      }
      finally {
        if ( shp != null ) shp.Dispose() ;
        oGisDb.sqlQueryUnPrepareGetGeom( _cursor ) ;
      }
    }

    public new abstract class MetaClass : DRAROVEL_LayerSqlAbstract.MetaClass
    {
      protected internal MetaClass()
      {
      }
    }
  }
}
