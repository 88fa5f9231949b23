using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Neighbourhood filter giving the arithmetic mean of the cells around.
  /// </summary>
  public class DRAROVEL_PixelFilterArithmeticMean : DRAROVEL_PixelFilterAbstract
  {
    protected override float compute( float[] _values, float[] _weights, int _count )
    {
      double s = 0 ;
      for ( int i = 0 ; i < _count ; i++ ) s += _values[i] ;
      return (float)( s / _count ) ;
    }
  }
}
