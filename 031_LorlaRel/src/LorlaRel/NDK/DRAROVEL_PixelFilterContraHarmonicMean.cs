using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Neighbourhood filter giving the contra-harmonic mean of order Order: the sum of the values
  ///   to the power Order + 1 over the sum of them to the power Order.
  /// </summary>
  public class DRAROVEL_PixelFilterContraHarmonicMean : DRAROVEL_PixelFilterAbstract
  {
    /// <summary>Order of the mean (positive removes dark noise, negative light noise).</summary>
    public int Order = 2 ;

    protected override float compute( float[] _values, float[] _weights, int _count )
    {
      double num = 0, den = 0 ;
      for ( int i = 0 ; i < _count ; i++ )
      {
        if ( _values[i] == 0 && Order < 0 ) continue ;
        num += Math.Pow( _values[i], Order + 1 ) ;
        den += Math.Pow( _values[i], Order ) ;
      }
      return den == 0 ? 0 : (float)( num / den ) ;
    }
  }
}
