using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   A rectangle in map units. An extent whose minimum lies above its maximum is empty
  ///   ("no world", see __Global.GisNoWorld).
  /// </summary>
  public struct DRAROVEL_Extent
  {
    public double XMin ;
    public double YMin ;
    public double XMax ;
    public double YMax ;

    public DRAROVEL_Extent( double _xmin, double _ymin, double _xmax, double _ymax )
    {
      XMin = _xmin ;
      YMin = _ymin ;
      XMax = _xmax ;
      YMax = _ymax ;
    }

    public override string ToString()
    {
      return LorlaRel.RTL.__Global.Format( "%s %s, %s %s",
        LorlaRel.RTL.__Global.DotFloatToStr( XMin ), LorlaRel.RTL.__Global.DotFloatToStr( YMin ),
        LorlaRel.RTL.__Global.DotFloatToStr( XMax ), LorlaRel.RTL.__Global.DotFloatToStr( YMax ) ) ;
    }
  }

  /// <summary>
  ///   A box in map units with height and measure ranges.
  /// </summary>
  public struct DRAROVEL_Extent3D
  {
    public double XMin ;
    public double YMin ;
    public double ZMin ;
    public double MMin ;
    public double XMax ;
    public double YMax ;
    public double ZMax ;
    public double MMax ;
  }
}
