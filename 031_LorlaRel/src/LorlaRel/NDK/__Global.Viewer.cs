using System;
using System.Drawing;
using System.Globalization;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Helpers of the viewer and renderers: the units catalogue, the measuring system of the
  ///   user, plane distances, line and circle crossings and the symbol list.
  /// </summary>
  public static partial class __Global
  {
    private static readonly DRAROVEL_SymbolList symbolList = new DRAROVEL_SymbolList() ;

    /// <summary>The catalogue of coordinate system units.</summary>
    public static DRAROVEL_CSUnitsList CSUnitsList()
    {
      // as a catalogue list: its entries, which the constructor adds after Init ran
      if ( DRAROVEL_Utils.CSUnitsList.Count() == 0 )
        DRAROVEL_Utils.CSUnitsList.Init() ;
      return DRAROVEL_Utils.CSUnitsList ;
    }

    /// <summary>True when the user's region measures in metric units.</summary>
    public static bool GisIsMetricSystem()
    {
      try
      {
        return RegionInfo.CurrentRegion.IsMetric ;
      }
      catch ( ArgumentException )
      {
        return true ;
      }
    }

    /// <summary>Plane distance of two points.</summary>
    public static double GisPoint2Point( DRAROVEL_Point _ptA, DRAROVEL_Point _ptB )
    {
      double dx = _ptB.X - _ptA.X, dy = _ptB.Y - _ptA.Y ;
      return Math.Sqrt( dx * dx + dy * dy ) ;
    }

    /// <summary>The symbols known by name.</summary>
    public static DRAROVEL_SymbolList SymbolList()
    {
      return symbolList ;
    }

    public static void SinCos( float _val, ref float _sin, ref float _cos )
    {
      _sin = (float)Math.Sin( _val ) ;
      _cos = (float)Math.Cos( _val ) ;
    }

    /// <summary>
    ///   Crossings of the segment _p1-_p2 with the circle about _center of radius _radius
    ///   (pixels): their number (0, 1 or 2), nearest to _p1 first in _r1.
    /// </summary>
    public static int LineCircleIntersection( Point _p1, Point _p2, Point _center, float _radius,
                                              ref Point _r1, ref Point _r2 )
    {
      double dx = _p2.X - _p1.X, dy = _p2.Y - _p1.Y ;
      double fx = _p1.X - _center.X, fy = _p1.Y - _center.Y ;
      double a = dx * dx + dy * dy ;
      double b = 2 * ( fx * dx + fy * dy ) ;
      double c = fx * fx + fy * fy - (double)_radius * _radius ;
      if ( a == 0 ) return 0 ;
      double disc = b * b - 4 * a * c ;
      if ( disc < 0 ) return 0 ;
      disc = Math.Sqrt( disc ) ;
      double t1 = ( -b - disc ) / ( 2 * a ), t2 = ( -b + disc ) / ( 2 * a ) ;
      int n = 0 ;
      foreach ( double t in new[] { t1, t2 } )
      {
        if ( t < 0 || t > 1 ) continue ;
        var pt = new Point( (int)Math.Round( _p1.X + t * dx ), (int)Math.Round( _p1.Y + t * dy ) ) ;
        if ( n == 0 ) _r1 = pt ; else _r2 = pt ;
        n++ ;
        if ( disc == 0 ) break ;
      }
      return n ;
    }
  }
}

namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>Font files the renderers add to the installed fonts (null: none).</summary>
    public static System.Collections.Generic.IList<string> CustomFontList ;
  }
}
