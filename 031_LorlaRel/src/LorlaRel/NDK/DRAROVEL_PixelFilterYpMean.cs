using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Neighbourhood filter giving the Yp mean of order Order: the Order-th root of the mean of the
  ///   values to the power Order.
  /// </summary>
  public class DRAROVEL_PixelFilterYpMean : DRAROVEL_PixelFilterAbstract
  {
    /// <summary>Order of the mean (positive removes dark noise, negative light noise).</summary>
    public int Order = -2 ;

    protected override float compute( float[] _values, float[] _weights, int _count )
    {
      if ( Order == 0 ) return _values[0] ;
      double s = 0 ;
      int n = 0 ;
      for ( int i = 0 ; i < _count ; i++ )
      {
        if ( _values[i] == 0 && Order < 0 ) continue ;
        s += Math.Pow( _values[i], Order ) ;
        n++ ;
      }
      return n == 0 || s == 0 ? 0 : (float)Math.Pow( s / n, 1.0 / Order ) ;
    }
  }
}
