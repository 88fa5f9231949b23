using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Pixel layer: reading pixel lines from the in-memory image, grid or temporary file, and
  ///   the colour tables its drawing applies (corrections, map zones, transparency, histogram
  ///   equalization, grey scale, contrast stretch, band mapping and colour ramps).
  /// </summary>
  public partial class DRAROVEL_LayerPixel
  {
    public override DRAROVEL_Extent Extent
    {
      get { return fget_Extent() ; }
    }

    /// <summary>
    ///   Reads _count ARGB pixels of line _linenr from column _start into _buffer at _offset;
    ///   returns the number of pixels read (clipped to the line). Grid cells are coloured by
    ///   the colour ramp, no-data cells take the no-data colour.
    /// </summary>
    protected internal virtual int getLinePixels( int[] _buffer, int _offset, int _linenr, int _start, int _count )
    {
      int k ;
      if ( oBitmap != null )
      {
        if ( _linenr < 0 || _linenr >= FBitHeight || _start < 0 ) return 0 ;
        k = Math.Min( _count, FBitWidth - _start ) ;
        if ( k <= 0 ) return 0 ;
        Array.Copy( oBitmap, _linenr * FBitWidth + _start, _buffer, _offset, k ) ;
        return k ;
      }
      if ( oGrid != null )
      {
        if ( _linenr < 0 || _linenr >= oGrid.Length || _start < 0 ) return 0 ;
        float[] row = oGrid[_linenr] ;
        k = Math.Min( _count, row.Length - _start ) ;
        if ( k <= 0 ) return 0 ;
        for ( int i = 0 ; i < k ; i++ )
        {
          float v = row[_start + i] ;
          if ( v == FNoDataValue )
          {
            makeTransparent = true ;
            _buffer[_offset + i] = (int)colorNoData.ARGB ;
          }
          else
            _buffer[_offset + i] = (int)GetColorRamp( v ).ARGB ;
        }
        return k ;
      }
      if ( tempFileStream != null && !FIsGridImage )
      {
        if ( _linenr < 0 || _linenr >= baseCellHeight || _start < 0 ) return 0 ;
        k = Math.Min( _count, baseCellWidth - _start ) ;
        if ( k <= 0 ) return 0 ;
        byte[] b = new byte[4 * k] ;
        tempFileStream.Position = ( (long)_linenr * baseCellWidth + _start ) * 4L ;
        k = tempFileStream.Read( b, 4 * k ) / 4 ;
        Buffer.BlockCopy( b, 0, _buffer, _offset * 4, 4 * k ) ;
        return k ;
      }
      return 0 ;
    }

    /// <summary>
    ///   Rearranges the channels of each pixel by bandsMap (entry 0 red, 1 green, 2 blue,
    ///   3 alpha, each the channel it is taken from; -1 leaves red, green or blue 0 and alpha
    ///   opaque).
    /// </summary>
    protected internal void finalARGBMap( int[] _bitmap, int _width, int _height )
    {
      int n = Math.Min( _bitmap.Length, _width * _height ) ;
      int[] shift = { 16, 8, 0, 24 } ;
      for ( int i = 0 ; i < n ; i++ )
      {
        int src = _bitmap[i] ;
        int dst = 0 ;
        for ( int c = 0 ; c < 4 ; c++ )
        {
          int m = bandsMap[c] ;
          int v ;
          if ( m < 0 || m > 3 ) v = c == 3 ? 255 : 0 ;
          else v = ( src >> shift[m] ) & 0xFF ;
          dst |= v << shift[c] ;
        }
        _bitmap[i] = dst ;
      }
    }

    /// <summary>
    ///   Turns the first _count pixels to grey by luminance (0.299 R + 0.587 G + 0.114 B),
    ///   keeping alpha.
    /// </summary>
    protected internal void ARGB2Gray( int[] _buffer, int _count )
    {
      int n = Math.Min( _count, _buffer.Length ) ;
      for ( int i = 0 ; i < n ; i++ )
      {
        int p = _buffer[i] ;
        int g = (int)Math.Round( 0.299 * ( ( p >> 16 ) & 0xFF ) + 0.587 * ( ( p >> 8 ) & 0xFF ) + 0.114 * ( p & 0xFF ) ) ;
        if ( g > 255 ) g = 255 ;
        _buffer[i] = ( p & unchecked( (int)0xFF000000 ) ) | ( g << 16 ) | ( g << 8 ) | g ;
      }
    }

    /// <summary>
    ///   Applies the final correction table (corRGB, from prepFinalCorTable) to each channel,
    ///   then the grey map zones to grey images.
    /// </summary>
    protected internal void fullCorrection( int[] _pix, int _width, int _height )
    {
      int n = Math.Min( _pix.Length, _width * _height ) ;
      bool grayMap = makeGrayMap && ( Params.Pixel.GrayScale || isGrayScaleImage ) ;
      for ( int i = 0 ; i < n ; i++ )
      {
        int p = _pix[i] ;
        int argb = p & unchecked( (int)0xFF000000 ) ;
        p = argb | ( corRGB[( p >> 16 ) & 0xFF] & 0xFF0000 ) | ( corRGB[( p >> 8 ) & 0xFF] & 0xFF00 ) | ( corRGB[p & 0xFF] & 0xFF ) ;
        if ( grayMap )
          p = argb | ( mapGray2RGB[( p >> 16 ) & 0xFF] & 0xFFFFFF ) ;
        _pix[i] = p ;
      }
    }

    /// <summary>
    ///   Stretches each channel of the visible (non transparent) pixels from its lowest to its
    ///   highest value over 0 to 255.
    /// </summary>
    protected internal void enhanceContrast( int[] _bitmap, int _width, int _height )
    {
      int n = Math.Min( _bitmap.Length, _width * _height ) ;
      int[] lo = { 255, 255, 255 }, hi = { 0, 0, 0 } ;
      int[] shift = { 16, 8, 0 } ;
      for ( int i = 0 ; i < n ; i++ )
      {
        if ( ( _bitmap[i] & unchecked( (int)0xFF000000 ) ) == 0 ) continue ;
        for ( int c = 0 ; c < 3 ; c++ )
        {
          int v = ( _bitmap[i] >> shift[c] ) & 0xFF ;
          if ( v < lo[c] ) lo[c] = v ;
          if ( v > hi[c] ) hi[c] = v ;
        }
      }
      for ( int i = 0 ; i < n ; i++ )
      {
        if ( ( _bitmap[i] & unchecked( (int)0xFF000000 ) ) == 0 ) continue ;
        int p = _bitmap[i] & unchecked( (int)0xFF000000 ) ;
        for ( int c = 0 ; c < 3 ; c++ )
        {
          int v = ( _bitmap[i] >> shift[c] ) & 0xFF ;
          if ( hi[c] > lo[c] ) v = ( v - lo[c] ) * 255 / ( hi[c] - lo[c] ) ;
          p |= v << shift[c] ;
        }
        _bitmap[i] = p ;
      }
    }

    /// <summary>
    ///   Colour of _val on the colour ramp _ramp spread from _min to _max (ramp indexes are
    ///   percents of that range), interpolated in RGB between the two stops around _val.
    ///   _hint is the ramp segment probed first and receives the segment found.
    /// </summary>
    protected internal DRAROVEL_Color ColorFromColorRamp( DRAROVEL_ColorMap[] _ramp, float _min, float _max,
                                                          float _val, ref int _hint )
    {
      if ( _ramp == null || _ramp.Length == 0 ) return colorNoData ;
      if ( _ramp.Length == 1 ) return _ramp[0].RGB ;
      double pc = _max > _min ? ( _val - _min ) / ( _max - _min ) * 100.0 : 0 ;
      if ( pc <= _ramp[0].Index ) return _ramp[0].RGB ;
      if ( pc >= _ramp[_ramp.Length - 1].Index ) return _ramp[_ramp.Length - 1].RGB ;
      int seg = ( _hint >= 0 && _hint < _ramp.Length - 1 && pc >= _ramp[_hint].Index && pc <= _ramp[_hint + 1].Index ) ? _hint : -1 ;
      if ( seg < 0 )
        for ( seg = 0 ; seg < _ramp.Length - 2 ; seg++ )
          if ( pc <= _ramp[seg + 1].Index ) break ;
      _hint = seg ;
      return __Global.GradientColor( _ramp[seg].RGB, _ramp[seg + 1].RGB, _ramp[seg].Index, _ramp[seg + 1].Index,
                                     pc, DRAROVEL_ColorInterpolationMode.RGB, 1.0 ) ;
    }

    /// <summary>
    ///   Numbers of a zone text ("10,20" or "10-20,30,40": any non-digit except a leading minus
    ///   separates) into _ctx.iarr, at most its length; returns how many were read.
    /// </summary>
    internal int parseZoneNumbers( ref BitmapBufferContext _ctx, string _text )
    {
      int cnt = 0 ;
      string s = _text ?? "" ;
      int i = 0 ;
      while ( i < s.Length && cnt < _ctx.iarr.Length )
      {
        while ( i < s.Length && !char.IsDigit( s[i] ) &&
                !( s[i] == '-' && i + 1 < s.Length && char.IsDigit( s[i + 1] ) && ( i == 0 || !char.IsDigit( s[i - 1] ) ) ) )
          i++ ;
        if ( i >= s.Length ) break ;
        int st = i ;
        i++ ;
        while ( i < s.Length && char.IsDigit( s[i] ) ) i++ ;
        int v ;
        if ( int.TryParse( s.Substring( st, i - st ), out v ) )
          _ctx.iarr[cnt++] = v ;
      }
      return cnt ;
    }

    /// <summary>
    ///   Identity table packed as red, green and blue bytes of each entry.
    /// </summary>
    static void identityTable( int[] _tbl )
    {
      for ( int i = 0 ; i < 256 ; i++ )
        _tbl[i] = ( i << 16 ) | ( i << 8 ) | i ;
    }

    /// <summary>
    ///   Maps, in the packed table _tbl, the byte at _shift of the values in each zone's source
    ///   range onto its target range (a zone "from,to,newfrom,newto"; "from,to,new" maps onto
    ///   one value).
    /// </summary>
    void applyMapZones( TStrings _zones, int[] _tbl, int _shift )
    {
      for ( int z = 0 ; z < _zones.Count ; z++ )
      {
        DRAROVEL_MapZone zone = new DRAROVEL_MapZone() ;
        if ( !getMapZoneVal( _zones[z], ref zone ) ) continue ;
        int x0 = Math.Max( 0, Math.Min( zone.X.Start, zone.X.Stop ) ), x1 = Math.Min( 255, Math.Max( zone.X.Start, zone.X.Stop ) ) ;
        for ( int v = x0 ; v <= x1 ; v++ )
        {
          int nv = x1 == x0 ? zone.Y.Start : zone.Y.Start + ( zone.Y.Stop - zone.Y.Start ) * ( v - x0 ) / ( x1 - x0 ) ;
          nv = Math.Max( 0, Math.Min( 255, nv ) ) ;
          _tbl[v] = ( _tbl[v] & ~( 0xFF << _shift ) ) | ( nv << _shift ) ;
        }
      }
    }

    /// <summary>
    ///   Builds corRGB, the per-channel table of the brightness, contrast and channel
    ///   adjustments of the params, and of the inversion.
    /// </summary>
    protected internal void prepCorTbl()
    {
      identityTable( corRGB ) ;
      if ( makeColorsByVals )
        applyColorsCorrectionByVals() ;
      if ( Params.Pixel.Inversion )
        for ( int i = 0 ; i < 256 ; i++ )
          corRGB[i] = ~corRGB[i] & 0xFFFFFF ;
    }

    /// <summary>
    ///   Sets corRGB from the channel adjustments _r, _g and _b (percent) and the contrast
    ///   _contrast (percent) applied to its present values.
    /// </summary>
    internal void applyFullCorrection( ref ChannelAdjustment _a, int _r, int _g, int _b, int _contrast )
    {
      _a.red = _r ;
      _a.green = _g ;
      _a.blue = _b ;
      for ( int i = 0 ; i < 256 ; i++ )
      {
        int c = corRGB[i] ;
        corRGB[i] = ( AdjustChannel( ref _a, ( c >> 16 ) & 0xFF, _a.red, _contrast ) << 16 ) |
                    ( AdjustChannel( ref _a, ( c >> 8 ) & 0xFF, _a.green, _contrast ) << 8 ) |
                      AdjustChannel( ref _a, c & 0xFF, _a.blue, _contrast ) ;
      }
    }

    /// <summary>
    ///   Builds mapGray2RGB from the grey map zones.
    /// </summary>
    protected internal void prepGrayMapTbl()
    {
      identityTable( mapGray2RGB ) ;
      applyMapZones( Params.Pixel.GrayMapZones, mapGray2RGB, 16 ) ;
      for ( int i = 0 ; i < 256 ; i++ )
      {
        int g = ( mapGray2RGB[i] >> 16 ) & 0xFF ;
        mapGray2RGB[i] = ( g << 16 ) | ( g << 8 ) | g ;
      }
    }

    /// <summary>
    ///   Builds mapRGB from the red, green and blue map zones.
    /// </summary>
    protected internal void prepColorMapTbl()
    {
      identityTable( mapRGB ) ;
      applyMapZones( Params.Pixel.RedMapZones,   mapRGB, 16 ) ;
      applyMapZones( Params.Pixel.GreenMapZones, mapRGB, 8 ) ;
      applyMapZones( Params.Pixel.BlueMapZones,  mapRGB, 0 ) ;
    }

    /// <summary>
    ///   Histogram equalization: maps each channel of corRGB through the cumulative histogram
    ///   of that channel (hisRed, hisGreen, hisBlue).
    /// </summary>
    protected internal void histEqPav()
    {
      int[][] his = { hisRed, hisGreen, hisBlue } ;
      int[] shift = { 16, 8, 0 } ;
      for ( int c = 0 ; c < 3 ; c++ )
      {
        long total = 0 ;
        for ( int i = 0 ; i < 256 ; i++ ) total += his[c][i] ;
        if ( total == 0 ) continue ;
        int[] eq = new int[256] ;
        long cum = 0 ;
        for ( int i = 0 ; i < 256 ; i++ )
        {
          cum += his[c][i] ;
          eq[i] = (int)( cum * 255 / total ) ;
        }
        for ( int i = 0 ; i < 256 ; i++ )
        {
          int v = ( corRGB[i] >> shift[c] ) & 0xFF ;
          corRGB[i] = ( corRGB[i] & ~( 0xFF << shift[c] ) ) | ( eq[v] << shift[c] ) ;
        }
      }
      isHistogram = true ;
    }

    /// <summary>
    ///   Builds the full-RGB map: zone k ("from,to,newfrom,newto") sets bit k of the masks of
    ///   the values in its source range on all three channels, and corFullRGB maps them.
    /// </summary>
    protected internal void prepFullRGBMapTbl()
    {
      TStrings zones = Params.Pixel.FullRGBMapZones ;
      identityTable( corFullRGB ) ;
      Array.Clear( isCorFullRGBred, 0, 256 ) ;
      Array.Clear( isCorFullRGBgreen, 0, 256 ) ;
      Array.Clear( isCorFullRGBblue, 0, 256 ) ;
      for ( int z = 0 ; z < zones.Count && z < 64 ; z++ )
      {
        DRAROVEL_MapZone zone = new DRAROVEL_MapZone() ;
        if ( !getMapZoneVal( zones[z], ref zone ) ) continue ;
        int x0 = Math.Max( 0, Math.Min( zone.X.Start, zone.X.Stop ) ), x1 = Math.Min( 255, Math.Max( zone.X.Start, zone.X.Stop ) ) ;
        for ( int v = x0 ; v <= x1 ; v++ )
        {
          isCorFullRGBred[v]   |= 1L << z ;
          isCorFullRGBgreen[v] |= 1L << z ;
          isCorFullRGBblue[v]  |= 1L << z ;
        }
      }
      applyMapZones( zones, corFullRGB, 16 ) ;
      for ( int i = 0 ; i < 256 ; i++ )
      {
        int g = ( corFullRGB[i] >> 16 ) & 0xFF ;
        corFullRGB[i] = ( g << 16 ) | ( g << 8 ) | g ;
      }
    }

    /// <summary>
    ///   Builds the transparency masks: zone k ("from,to" on all channels, or
    ///   "rfrom,rto,gfrom,gto,bfrom,bto") sets bit k for the values it covers; a transparent
    ///   internal colour (alpha 0) marks its own red, green and blue in the last bit.
    /// </summary>
    protected internal void prepTransparent()
    {
      Array.Clear( redTransp, 0, 256 ) ;
      Array.Clear( greenTransp, 0, 256 ) ;
      Array.Clear( blueTransp, 0, 256 ) ;
      TStrings zones = Params.Pixel.TransparentZones ;
      BitmapBufferContext ctx = new BitmapBufferContext() ;
      ctx.PixelLayer = this ;
      ctx.iarr = new int[6] ;
      for ( int z = 0 ; z < zones.Count && z < 63 ; z++ )
      {
        int n = parseZoneNumbers( ref ctx, zones[z] ) ;
        int[] r ;
        if ( n >= 6 ) r = new int[] { ctx.iarr[0], ctx.iarr[1], ctx.iarr[2], ctx.iarr[3], ctx.iarr[4], ctx.iarr[5] } ;
        else if ( n >= 2 ) r = new int[] { ctx.iarr[0], ctx.iarr[1], ctx.iarr[0], ctx.iarr[1], ctx.iarr[0], ctx.iarr[1] } ;
        else if ( n == 1 ) r = new int[] { ctx.iarr[0], ctx.iarr[0], ctx.iarr[0], ctx.iarr[0], ctx.iarr[0], ctx.iarr[0] } ;
        else continue ;
        long[][] masks = { redTransp, greenTransp, blueTransp } ;
        for ( int c = 0 ; c < 3 ; c++ )
          for ( int v = Math.Max( 0, r[2 * c] ) ; v <= Math.Min( 255, r[2 * c + 1] ) ; v++ )
            masks[c][v] |= 1L << z ;
      }
      if ( internalTransparentColor.A == 0 )
      {
        redTransp[internalTransparentColor.R]   |= 1L << 63 ;
        greenTransp[internalTransparentColor.G] |= 1L << 63 ;
        blueTransp[internalTransparentColor.B]  |= 1L << 63 ;
      }
    }
  }
}
