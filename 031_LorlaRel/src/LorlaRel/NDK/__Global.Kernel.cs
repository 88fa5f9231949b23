using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Kernel helpers: points, extents and the resource string lookup.
  /// </summary>
  public static partial class __Global
  {
    public static DRAROVEL_Point GisPoint( double _x, double _y )
    {
      return new DRAROVEL_Point( _x, _y ) ;
    }

    public static DRAROVEL_Point3D GisPoint3D( double _x, double _y, double _z, double _m = 0 )
    {
      return new DRAROVEL_Point3D( _x, _y, _z, _m ) ;
    }

    public static DRAROVEL_Point   GisPoint2DFrom3D( DRAROVEL_Point3D _ptg ) { return new DRAROVEL_Point( _ptg.X, _ptg.Y ) ; }
    public static DRAROVEL_Point3D GisPoint3DFrom2D( DRAROVEL_Point   _ptg ) { return new DRAROVEL_Point3D( _ptg.X, _ptg.Y, 0 ) ; }

    public static bool GisIsSamePoint( DRAROVEL_Point _a, DRAROVEL_Point _b )
    {
      return _a.X == _b.X && _a.Y == _b.Y ;
    }

    public static DRAROVEL_Extent GisExtent( double _xmin, double _ymin, double _xmax, double _ymax )
    {
      return new DRAROVEL_Extent( _xmin, _ymin, _xmax, _ymax ) ;
    }

    public static DRAROVEL_Extent3D GisExtent3D( double _xmin, double _ymin, double _zmin,
                                                 double _xmax, double _ymax, double _zmax )
    {
      return new DRAROVEL_Extent3D { XMin = _xmin, YMin = _ymin, ZMin = _zmin, XMax = _xmax, YMax = _ymax, ZMax = _zmax } ;
    }

    /// <summary>The empty extent: minimum above maximum, so any union gives the other side.</summary>
    public static DRAROVEL_Extent GisNoWorld()
    {
      return new DRAROVEL_Extent( double.MaxValue, double.MaxValue, -double.MaxValue, -double.MaxValue ) ;
    }

    public static DRAROVEL_Extent3D GisNoWorld3D()
    {
      return new DRAROVEL_Extent3D { XMin = double.MaxValue, YMin = double.MaxValue, ZMin = double.MaxValue, MMin = double.MaxValue,
                                     XMax = -double.MaxValue, YMax = -double.MaxValue, ZMax = -double.MaxValue, MMax = -double.MaxValue } ;
    }

    /// <summary>The extent that holds everything.</summary>
    public static DRAROVEL_Extent GisWholeWorld()
    {
      return new DRAROVEL_Extent( -double.MaxValue, -double.MaxValue, double.MaxValue, double.MaxValue ) ;
    }

    public static bool GisIsNoWorld( DRAROVEL_Extent _ext )
    {
      return _ext.XMin > _ext.XMax || _ext.YMin > _ext.YMax ;
    }

    public static bool GisIsNoWorld3D( DRAROVEL_Extent3D _ext )
    {
      return _ext.XMin > _ext.XMax || _ext.YMin > _ext.YMax || _ext.ZMin > _ext.ZMax ;
    }

    public static bool GisIsWholeWorld( DRAROVEL_Extent _ext )
    {
      return _ext.XMin <= -double.MaxValue && _ext.YMin <= -double.MaxValue &&
             _ext.XMax >= double.MaxValue && _ext.YMax >= double.MaxValue ;
    }

    /// <summary>No area: no world, or collapsed to a line or a point.</summary>
    public static bool GisIsEmptyExtent( DRAROVEL_Extent _ext )
    {
      return GisIsNoWorld( _ext ) || _ext.XMin == _ext.XMax || _ext.YMin == _ext.YMax ;
    }

    public static bool GisIsSameExtent( DRAROVEL_Extent _a, DRAROVEL_Extent _b )
    {
      return _a.XMin == _b.XMin && _a.YMin == _b.YMin && _a.XMax == _b.XMax && _a.YMax == _b.YMax ;
    }

    /// <summary>The overlap of both extents; no world when they do not touch.</summary>
    public static DRAROVEL_Extent GisCommonExtent( DRAROVEL_Extent _a, DRAROVEL_Extent _b )
    {
      var r = new DRAROVEL_Extent( Math.Max( _a.XMin, _b.XMin ), Math.Max( _a.YMin, _b.YMin ),
                                   Math.Min( _a.XMax, _b.XMax ), Math.Min( _a.YMax, _b.YMax ) ) ;
      return GisIsNoWorld( r ) ? GisNoWorld() : r ;
    }

    public static bool GisIsCommonExtent( DRAROVEL_Extent _a, DRAROVEL_Extent _b )
    {
      return !GisIsNoWorld( _a ) && !GisIsNoWorld( _b ) && !GisIsNoWorld( GisCommonExtent( _a, _b ) ) ;
    }

    /// <summary>The extent that holds both; a no world side is ignored.</summary>
    public static DRAROVEL_Extent GisMaxExtent( DRAROVEL_Extent _a, DRAROVEL_Extent _b )
    {
      if ( GisIsNoWorld( _a ) ) return _b ;
      if ( GisIsNoWorld( _b ) ) return _a ;
      return new DRAROVEL_Extent( Math.Min( _a.XMin, _b.XMin ), Math.Min( _a.YMin, _b.YMin ),
                                  Math.Max( _a.XMax, _b.XMax ), Math.Max( _a.YMax, _b.YMax ) ) ;
    }

    /// <summary>True when _inner lies wholly inside _outer.</summary>
    public static bool GisIsContainExtent( DRAROVEL_Extent _inner, DRAROVEL_Extent _outer )
    {
      return !GisIsNoWorld( _inner ) &&
             _inner.XMin >= _outer.XMin && _inner.YMin >= _outer.YMin &&
             _inner.XMax <= _outer.XMax && _inner.YMax <= _outer.YMax ;
    }

    public static bool GisContainExtent( DRAROVEL_Extent _inner, DRAROVEL_Extent _outer )
    {
      return GisIsContainExtent( _inner, _outer ) ;
    }

    public static double GisExtentArea( DRAROVEL_Extent _ext )
    {
      return GisIsNoWorld( _ext ) ? 0 : ( _ext.XMax - _ext.XMin ) * ( _ext.YMax - _ext.YMin ) ;
    }

    /// <summary>
    ///   Text of a resource string id. No string table ships, so the id itself is returned; a
    ///   file dialog filter id gives a filter of all files described by the id (a filter must
    ///   read "description|pattern").
    /// </summary>
    public static string _rsrc( string _id )
    {
      if ( _id != null && _id.Contains( "_FILTER" ) )
        return _id + "|*.*" ;
      return _id ?? "" ;
    }

    /// <summary>Like _rsrc, without the '&amp;' accelerator marks.</summary>
    public static string _rsrcna( string _id )
    {
      return _rsrc( _id ).Replace( "&", "" ) ;
    }
  }
}
