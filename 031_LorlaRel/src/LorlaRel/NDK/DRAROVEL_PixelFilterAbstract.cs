using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Neighbourhood filter from a source pixel layer to a destination one of the same size:
  ///   each cell takes a value computed from the BlockSize by BlockSize cells around it (cut at
  ///   the edges; no-data cells left out, a cell with only no-data around stays no-data).
  ///   Grids are filtered by value; images per channel in RGB (Band 1 to 3 picks one channel,
  ///   0 all three) or by lightness in HSL. The destination must be built (Build) or open.
  /// </summary>
  public abstract class DRAROVEL_PixelFilterAbstract
  {
    public DRAROVEL_LayerPixel SourceLayer ;
    public DRAROVEL_LayerPixel DestinationLayer ;
    public int Band = 1 ;
    public DRAROVEL_PixelFilterColorSpace ColorSpace = DRAROVEL_PixelFilterColorSpace.HSL ;
    public int BlockSize = 3 ;

    /// <summary>Progress, one step per row.</summary>
    public event DRAROVEL_BusyEvent BusyEvent ;

    /// <summary>
    ///   Value of a neighbourhood from its _count values; _weights gives each value's weight
    ///   in the block (row by row, 1 where the filter has no mask).
    /// </summary>
    protected abstract float compute( float[] _values, float[] _weights, int _count ) ;

    /// <summary>Weights of the block cells, row by row; all 1 unless a filter masks them.</summary>
    protected virtual float[] blockWeights( int _size )
    {
      float[] w = new float[_size * _size] ;
      for ( int i = 0 ; i < w.Length ; i++ ) w[i] = 1 ;
      return w ;
    }

    bool busy( long _pos, long _end )
    {
      if ( BusyEvent == null ) return false ;
      var e = new DRAROVEL_BusyEventArgs( _pos, _end ) ;
      BusyEvent( this, e ) ;
      return e.Abort ;
    }

    /// <summary>Filters _src (_h rows of _w) into a new array; _nodata cells are left out.</summary>
    float[][] filter( float[][] _src, int _w, int _h, float _nodata, bool _hasNoData )
    {
      int bs = Math.Max( 1, BlockSize ) ;
      int r = bs / 2 ;
      float[] weights = blockWeights( bs ) ;
      float[] vals = new float[bs * bs] ;
      float[] wts = new float[bs * bs] ;
      float[][] dst = __Global.InitializeGrid( _h, _w ) ;
      for ( int y = 0 ; y < _h ; y++ )
      {
        for ( int x = 0 ; x < _w ; x++ )
        {
          int n = 0 ;
          for ( int dy = -r ; dy < bs - r ; dy++ )
            for ( int dx = -r ; dx < bs - r ; dx++ )
            {
              int yy = y + dy, xx = x + dx ;
              if ( yy < 0 || yy >= _h || xx < 0 || xx >= _w ) continue ;
              float v = _src[yy][xx] ;
              if ( _hasNoData && v == _nodata ) continue ;
              vals[n] = v ;
              wts[n] = weights[( dy + r ) * bs + dx + r] ;
              n++ ;
            }
          dst[y][x] = n == 0 ? _nodata : compute( vals, wts, n ) ;
        }
        if ( busy( y + 1, _h ) ) break ;
      }
      return dst ;
    }

    public void Execute()
    {
      if ( SourceLayer == null || DestinationLayer == null )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "Execute", 0 ) ;
      int w = SourceLayer.BitWidth, h = SourceLayer.BitHeight ;
      if ( w <= 0 || h <= 0 ) return ;
      DRAROVEL_Extent ext = SourceLayer.Extent ;

      if ( SourceLayer.IsGridImage )
      {
        float[][] grid = __Global.InitializeGrid( h, w ) ;
        float nodata = SourceLayer.NoDataValue ;
        for ( int y = 0 ; y < h ; y++ )
          for ( int x = 0 ; x < w ; x++ ) grid[y][x] = nodata ;
        SourceLayer.GetGrid( ext, grid ) ;
        float[][] res = filter( grid, w, h, nodata, true ) ;
        DestinationLayer.PutGrid( ext, res ) ;
        busy( -1, -1 ) ;
        return ;
      }

      int[] bmp = new int[w * h] ;
      SourceLayer.GetBitmap( ext, bmp, w, h ) ;
      if ( ColorSpace == DRAROVEL_PixelFilterColorSpace.RGB )
      {
        int[] shift = { 16, 8, 0 } ;
        for ( int c = 0 ; c < 3 ; c++ )
        {
          if ( Band >= 1 && Band <= 3 && Band != c + 1 ) continue ;
          float[][] ch = __Global.InitializeGrid( h, w ) ;
          for ( int i = 0 ; i < w * h ; i++ ) ch[i / w][i % w] = ( bmp[i] >> shift[c] ) & 0xFF ;
          float[][] res = filter( ch, w, h, -1, false ) ;
          for ( int i = 0 ; i < w * h ; i++ )
          {
            int v = Math.Max( 0, Math.Min( 255, (int)Math.Round( res[i / w][i % w] ) ) ) ;
            bmp[i] = ( bmp[i] & ~( 0xFF << shift[c] ) ) | ( v << shift[c] ) ;
          }
        }
      }
      else
      {
        double[] hue = new double[w * h], sat = new double[w * h] ;
        float[][] lig = __Global.InitializeGrid( h, w ) ;
        for ( int i = 0 ; i < w * h ; i++ )
        {
          double hh = 0, ss = 0, ll = 0 ;
          DRAROVEL_Color.FromARGB( (uint)bmp[i] ).ToHSL( ref hh, ref ss, ref ll ) ;
          hue[i] = hh ; sat[i] = ss ; lig[i / w][i % w] = (float)ll ;
        }
        float[][] res = filter( lig, w, h, -1, false ) ;
        for ( int i = 0 ; i < w * h ; i++ )
        {
          double l = Math.Max( 0, Math.Min( 1, res[i / w][i % w] ) ) ;
          DRAROVEL_Color c = DRAROVEL_Color.FromAHSL( ( (uint)bmp[i] >> 24 ) / 255.0, hue[i], sat[i], l ) ;
          bmp[i] = (int)c.ARGB ;
        }
      }
      DRAROVEL_LayerPixelLock lck = DestinationLayer.LockPixels( ext, DestinationLayer.CS, true ) ;
      if ( lck != null )
      {
        if ( lck.Bitmap != null )
          Array.Copy( bmp, lck.Bitmap, Math.Min( bmp.Length, lck.Bitmap.Length ) ) ;
        DestinationLayer.UnlockPixels( ref lck ) ;
      }
      busy( -1, -1 ) ;
    }
  }
}
