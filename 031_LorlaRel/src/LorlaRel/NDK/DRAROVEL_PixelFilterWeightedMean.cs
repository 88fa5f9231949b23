using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Neighbourhood filter giving the mean of the cells around weighted by WeightMask
  ///   (BlockSize by BlockSize comma-separated weights, row by row; all 1 when the mask does
  ///   not fit the block).
  /// </summary>
  public class DRAROVEL_PixelFilterWeightedMean : DRAROVEL_PixelFilterAbstract
  {
    /// <summary>Weights of the block cells, row by row.</summary>
    public string WeightMask = "" ;

    protected override float[] blockWeights( int _size )
    {
      float[] w = base.blockWeights( _size ) ;
      string[] parts = ( WeightMask ?? "" ).Split( new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries ) ;
      if ( parts.Length != w.Length ) return w ;
      for ( int i = 0 ; i < w.Length ; i++ )
        w[i] = float.Parse( parts[i], System.Globalization.CultureInfo.InvariantCulture ) ;
      return w ;
    }

    protected override float compute( float[] _values, float[] _weights, int _count )
    {
      double s = 0, ws = 0 ;
      for ( int i = 0 ; i < _count ; i++ )
      {
        s += _values[i] * _weights[i] ;
        ws += _weights[i] ;
      }
      return ws == 0 ? 0 : (float)( s / ws ) ;
    }
  }
}
