using System;

namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>True when lock level _a is below _b.</summary>
    public static bool GisLockLessThan( DRAROVEL_Lock _a, DRAROVEL_Lock _b )
    {
      return (int)_a < (int)_b ;
    }

    /// <summary>The 3D extent holding both; a no world side is ignored.</summary>
    public static DRAROVEL_Extent3D GisMaxExtent3D( DRAROVEL_Extent3D _a, DRAROVEL_Extent3D _b )
    {
      if ( GisIsNoWorld3D( _a ) ) return _b ;
      if ( GisIsNoWorld3D( _b ) ) return _a ;
      DRAROVEL_Extent3D r = GisExtent3D( Math.Min( _a.XMin, _b.XMin ), Math.Min( _a.YMin, _b.YMin ), Math.Min( _a.ZMin, _b.ZMin ),
                                         Math.Max( _a.XMax, _b.XMax ), Math.Max( _a.YMax, _b.YMax ), Math.Max( _a.ZMax, _b.ZMax ) ) ;
      r.MMin = Math.Min( _a.MMin, _b.MMin ) ;
      r.MMax = Math.Max( _a.MMax, _b.MMax ) ;
      return r ;
    }

    /// <summary>Centre of _extent.</summary>
    public static DRAROVEL_Point GisCenterPoint( DRAROVEL_Extent _extent )
    {
      return new DRAROVEL_Point( ( _extent.XMin + _extent.XMax ) / 2, ( _extent.YMin + _extent.YMax ) / 2 ) ;
    }

    /// <summary>
    ///   True when _ptg lies inside polygon _shp: within part _part, or for _part -1 within the
    ///   polygon as a whole (inside an odd number of its rings).
    /// </summary>
    public static bool GisIsPointInsidePolygon( DRAROVEL_Point _ptg, DRAROVEL_Shape _shp, int _part )
    {
      bool inside = false ;
      int first = _part < 0 ? 0 : _part, last = _part < 0 ? _shp.GetNumParts() - 1 : _part ;
      for ( int p = first; p <= last && p < _shp.GetNumParts(); p++ )
      {
        int n = _shp.GetPartSize( p ) ;
        for ( int i = 0, j = n - 1; i < n; j = i++ )
        {
          DRAROVEL_Point a = _shp.GetPoint( p, i ), b = _shp.GetPoint( p, j ) ;
          if ( ( a.Y > _ptg.Y ) != ( b.Y > _ptg.Y ) &&
               _ptg.X < ( b.X - a.X ) * ( _ptg.Y - a.Y ) / ( b.Y - a.Y ) + a.X )
            inside = !inside ;
        }
      }
      return inside ;
    }
  }
}
