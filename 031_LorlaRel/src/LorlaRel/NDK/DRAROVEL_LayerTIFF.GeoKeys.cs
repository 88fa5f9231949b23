using System;
using BitMiracle.LibTiff.Classic;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   User-defined (and old-code) projected systems of GeoTIFF: the projection keys of the key
  ///   directory, turned into a projected system of the coordinate-system catalogue.
  /// </summary>
  public partial class DRAROVEL_LayerTIFF
  {
    const TiffTag TAG_GEODOUBLEPARAMS = (TiffTag)34736 ;
    const TiffTag TAG_GEOASCIIPARAMS  = (TiffTag)34737 ;

    /// <summary>The projection keys of a GeoTIFF; NaN (or null, -1) for a key not given.</summary>
    internal struct GeoKeys
    {
      public int    keyProjected ;
      public int    keyProjCoordTrans ;
      public string keyPCSCitation ;
      public double keyProjStdParallel1 ;
      public double keyProjStdParallel2 ;
      public double keyProjNatOriginLong ;
      public double keyProjNatOriginLat ;
      public double keyProjFalseEasting ;
      public double keyProjFalseNorthing ;
      public double keyProjFalseOriginLong ;
      public double keyProjFalseOriginLat ;
      public double keyProjCenterLong ;
      public double keyProjCenterLat ;
      public double keyProjCenterEasting ;
      public double keyProjCenterNorthing ;
      public double keyProjScaleAtNatOrigin ;
      public double keyProjScaleAtCenter ;
      public double keyProjAzimuthAngle ;
      public double keyProjStraightVertPoleLong ;
      /// <summary>Radians of one angular unit of the angles given (degrees by default).</summary>
      public double angularUnit ;
    }

    /// <summary>A projection method (EPSG code, -1 for none) and its parameters.</summary>
    internal struct ProjectionDefinition
    {
      public int prj ;
      public DRAROVEL_CSProjParameters prm ;
    }

    /// <summary>The first given (not NaN) of the angles _a, _b, _c in radians; else _default.</summary>
    internal static double AngularParameter( ref GeoKeys _keys, double _default, double _a, double _b, double _c )
    {
      double unit = _keys.angularUnit > 0 ? _keys.angularUnit : Math.PI / 180 ;
      if ( !double.IsNaN( _a ) ) return _a * unit ;
      if ( !double.IsNaN( _b ) ) return _b * unit ;
      if ( !double.IsNaN( _c ) ) return _c * unit ;
      return _default ;
    }

    /// <summary>The first given (not NaN) of the values _a, _b, _c; else _default.</summary>
    internal static double ProjectionParameter( ref GeoKeys _keys, double _default, double _a, double _b, double _c )
    {
      if ( !double.IsNaN( _a ) ) return _a ;
      if ( !double.IsNaN( _b ) ) return _b ;
      if ( !double.IsNaN( _c ) ) return _c ;
      return _default ;
    }

    /// <summary>
    ///   A projection method not given by its own key (ProjCoordTrans missing or user-defined):
    ///   the one of the projected system whose old GeoTIFF code the keys give.
    /// </summary>
    internal static void UnknownProjection( ref GeoKeys _keys, ref ProjectionDefinition _prj )
    {
      mapProjectedToEpsg( ref _keys, ref _prj ) ;
    }

    /// <summary>The geo key directory: for each key its location tag, count and value.</summary>
    static System.Collections.Generic.Dictionary<int, int[]> geoKeyEntries( Tiff _tif )
    {
      var res = new System.Collections.Generic.Dictionary<int, int[]>() ;
      FieldValue[] v = _tif.GetField( TAG_GEOKEYDIRECTORY ) ;
      if ( v == null || v.Length < 2 ) return res ;
      short[] d = v[1].ToShortArray() ;
      if ( d == null || d.Length < 4 ) return res ;
      for ( int i = 0 ; i < d[3] && 4 + 4 * i + 3 < d.Length ; i++ )
        res[ (ushort)d[4 + 4 * i] ] = new int[] { (ushort)d[4 + 4 * i + 1], (ushort)d[4 + 4 * i + 2], (ushort)d[4 + 4 * i + 3] } ;
      return res ;
    }

    /// <summary>Reads the projection keys of the GeoTIFF.</summary>
    static GeoKeys readGeoKeys( Tiff _tif )
    {
      var entries = geoKeyEntries( _tif ) ;
      double[] dbl = fieldDoubles( _tif, TAG_GEODOUBLEPARAMS ) ;
      FieldValue[] av = _tif.GetField( TAG_GEOASCIIPARAMS ) ;
      string ascii = av != null && av.Length > 1 ? av[1].ToString() : ( av != null && av.Length == 1 ? av[0].ToString() : "" ) ;

      Func<int, double> num = ( _key ) =>
      {
        int[] e ;
        if ( !entries.TryGetValue( _key, out e ) ) return double.NaN ;
        if ( e[0] == 0 ) return e[2] ;
        if ( e[0] == (int)TAG_GEODOUBLEPARAMS && dbl != null && e[2] < dbl.Length ) return dbl[ e[2] ] ;
        return double.NaN ;
      } ;
      Func<int, int> code = ( _key ) => { double d = num( _key ) ; return double.IsNaN( d ) ? -1 : (int)d ; } ;

      var k = new GeoKeys() ;
      k.keyProjected = code( 3072 ) ;
      k.keyProjCoordTrans = code( 3075 ) ;
      int[] ce ;
      if ( entries.TryGetValue( 3073, out ce ) && ce[0] == (int)TAG_GEOASCIIPARAMS && ce[2] + ce[1] <= ascii.Length )
        k.keyPCSCitation = ascii.Substring( ce[2], ce[1] ).TrimEnd( '|', '\0' ) ;
      k.keyProjStdParallel1 = num( 3078 ) ;
      k.keyProjStdParallel2 = num( 3079 ) ;
      k.keyProjNatOriginLong = num( 3080 ) ;
      k.keyProjNatOriginLat = num( 3081 ) ;
      k.keyProjFalseEasting = num( 3082 ) ;
      k.keyProjFalseNorthing = num( 3083 ) ;
      k.keyProjFalseOriginLong = num( 3084 ) ;
      k.keyProjFalseOriginLat = num( 3085 ) ;
      k.keyProjCenterLong = num( 3088 ) ;
      k.keyProjCenterLat = num( 3089 ) ;
      k.keyProjCenterEasting = num( 3090 ) ;
      k.keyProjCenterNorthing = num( 3091 ) ;
      k.keyProjScaleAtNatOrigin = num( 3092 ) ;
      k.keyProjScaleAtCenter = num( 3093 ) ;
      k.keyProjAzimuthAngle = num( 3094 ) ;
      k.keyProjStraightVertPoleLong = num( 3095 ) ;
      // GeogAngularUnitsGeoKey: 9101 radian, 9102 degree (the default), 9105 grad
      int au = code( 2054 ) ;
      k.angularUnit = au == 9101 ? 1 : au == 9105 ? Math.PI / 200 : Math.PI / 180 ;
      return k ;
    }

    /// <summary>
    ///   The projected system of a GeoTIFF whose projected-system key is user-defined (32767)
    ///   or an old code the catalogue does not know, over its geographic system and linear
    ///   units; null when its projection cannot be made.
    /// </summary>
    static DRAROVEL_CSProjectedCoordinateSystem userDefinedCS( Tiff _tif )
    {
      GeoKeys keys = readGeoKeys( _tif ) ;
      var entries = geoKeyEntries( _tif ) ;
      int[] e ;
      int geo = entries.TryGetValue( KEY_GEOGRAPHICTYPE, out e ) && e[0] == 0 && e[2] != 32767 ? e[2] : 4326 ;
      int lin = entries.TryGetValue( 3076, out e ) && e[0] == 0 && e[2] != 32767 ? e[2] : 9001 ;
      var geogcs = __Global.CSGeographicCoordinateSystemList().ByEPSG( geo ) as DRAROVEL_CSGeographicCoordinateSystem ;
      DRAROVEL_CSUnits units = DRAROVEL_Utils.CSUnitsList.ByEPSG( lin ) ;
      if ( geogcs == null || units == null ) return null ;

      return GetProjectedCoordinateSystem( ref keys, geogcs, units ) ;
    }
  }

  public static partial class __Global
  {
    /// <summary>
    ///   Default parameters of the projection method _proj (EPSG method code): zero origins
    ///   and offsets, scale 1.
    /// </summary>
    public static DRAROVEL_CSProjParameters DefaultParams( this DRAROVEL_CSProjectedCoordinateSystemList _list, int _proj )
    {
      return new DRAROVEL_CSProjParameters() ;
    }
  }
}
