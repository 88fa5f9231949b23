/*
 * Two point value types, one planar and one with height and measure, each turned into text as its
 * coordinates joined by single spaces through DotFloatToStr.
 */
using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   A point in map units.
  /// </summary>
  public struct DRAROVEL_Point
  {
    public double X ;
    public double Y ;

    public DRAROVEL_Point( double _x, double _y )
    {
      X = _x ;
      Y = _y ;
    }

    public override string ToString()
    {
      return LorlaRel.RTL.__Global.DotFloatToStr( X ) + " " + LorlaRel.RTL.__Global.DotFloatToStr( Y ) ;
    }
  }

  /// <summary>
  ///   A point with height (Z) and measure (M).
  /// </summary>
  public struct DRAROVEL_Point3D
  {
    public double X ;
    public double Y ;
    public double Z ;
    public double M ;

    /// <summary>
    /// _m may be left out, giving a measure of 0.
    /// </summary>
    public DRAROVEL_Point3D( double _x, double _y, double _z, double _m = 0 )
    {
      X = _x ;
      Y = _y ;
      Z = _z ;
      M = _m ;
    }

    public override string ToString()
    {
      // Only X, Y and Z are written; M does not appear in the text.
      return LorlaRel.RTL.__Global.DotFloatToStr( X ) + " " + LorlaRel.RTL.__Global.DotFloatToStr( Y ) + " " +
             LorlaRel.RTL.__Global.DotFloatToStr( Z ) ;
    }
  }
}
