using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Neighbourhood filter giving the geometric mean of the cells around (0 when one is 0 or
  ///   less).
  /// </summary>
  public class DRAROVEL_PixelFilterGeometricMean : DRAROVEL_PixelFilterAbstract
  {
    protected override float compute( float[] _values, float[] _weights, int _count )
    {
      double s = 0 ;
      for ( int i = 0 ; i < _count ; i++ )
      {
        if ( _values[i] <= 0 ) return 0 ;
        s += Math.Log( _values[i] ) ;
      }
      return (float)Math.Exp( s / _count ) ;
    }
  }
}
