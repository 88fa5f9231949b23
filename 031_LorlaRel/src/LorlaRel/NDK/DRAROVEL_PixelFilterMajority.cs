using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Neighbourhood filter giving the most frequent value of the cells around (the lowest of
  ///   equally frequent ones); the result is always one of the source values.
  /// </summary>
  public class DRAROVEL_PixelFilterMajority : DRAROVEL_PixelFilterAbstract
  {
    protected override float compute( float[] _values, float[] _weights, int _count )
    {
      float[] v = new float[_count] ;
      Array.Copy( _values, v, _count ) ;
      Array.Sort( v ) ;
      float best = v[0] ;
      int bestN = 0 ;
      for ( int i = 0 ; i < _count ; )
      {
        int j = i ;
        while ( j < _count && v[j] == v[i] ) j++ ;
        if ( j - i > bestN ) { bestN = j - i ; best = v[i] ; }
        i = j ;
      }
      return best ;
    }
  }
}
