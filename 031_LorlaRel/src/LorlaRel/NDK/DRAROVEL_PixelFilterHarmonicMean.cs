using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Neighbourhood filter giving the harmonic mean of the cells around (0 when one is 0).
  /// </summary>
  public class DRAROVEL_PixelFilterHarmonicMean : DRAROVEL_PixelFilterAbstract
  {
    protected override float compute( float[] _values, float[] _weights, int _count )
    {
      double s = 0 ;
      for ( int i = 0 ; i < _count ; i++ )
      {
        if ( _values[i] == 0 ) return 0 ;
        s += 1.0 / _values[i] ;
      }
      return (float)( _count / s ) ;
    }
  }
}
