using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Neighbourhood filter giving the mean of the cells around without the Alpha lowest and the
  ///   Alpha highest ones.
  /// </summary>
  public class DRAROVEL_PixelFilterAlphaTrimmedMean : DRAROVEL_PixelFilterAbstract
  {
    /// <summary>Number of values dropped at each end.</summary>
    public int Alpha = 1 ;

    protected override float compute( float[] _values, float[] _weights, int _count )
    {
      float[] v = new float[_count] ;
      Array.Copy( _values, v, _count ) ;
      Array.Sort( v ) ;
      int a = Math.Max( 0, Alpha ) ;
      if ( 2 * a >= _count ) a = ( _count - 1 ) / 2 ;
      double s = 0 ;
      for ( int i = a ; i < _count - a ; i++ ) s += v[i] ;
      return (float)( s / ( _count - 2 * a ) ) ;
    }
  }
}
