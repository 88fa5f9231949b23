using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LorlaRel.NDK;
using LorlaRel.NDK.SkiaSharp;
using global::SkiaSharp;

namespace Internal
{
  /// <summary>
  ///   Pen of the SkiaSharp renderer: colour, width (pixels), style, line cap and join, bitmap
  ///   or hatch fill and its origin; Prepare turns them into the stroke paint of a canvas.
  /// </summary>
  internal class SkiaPen : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    public SKPaint paint = new SKPaint { Style = SKPaintStyle.Stroke, IsAntialias = true } ;
    public SKPaint paintBitmap = new SKPaint { Style = SKPaintStyle.Fill, IsAntialias = true } ;
    public DRAROVEL_Color Color = DRAROVEL_Color.Black ;
    public int Width = 1 ;
    public DRAROVEL_PenStyle Style = DRAROVEL_PenStyle.Solid ;
    public DRAROVEL_Bitmap Bitmap ;
    public DRAROVEL_BrushStyle Pattern = DRAROVEL_BrushStyle.Solid ;
    public DRAROVEL_LineCap LineCap = DRAROVEL_LineCap.Round ;
    public DRAROVEL_LineJoin LineJoin = DRAROVEL_LineJoin.Round ;
    public Point Origin ;

    /// <summary>
    ///   Sets the stroke paint of _canvas for drawing _shp with _renderer: a clear pen or a zero
    ///   width skips the stroke; a bitmap or hatch strokes through a shader.
    /// </summary>
    public void Prepare( DRAROVEL_RendererSkiaSharp _renderer, T_CanvasEncapsulation _canvas, DRAROVEL_Shape _shp )
    {
      _canvas.skipStroke = Style == DRAROVEL_PenStyle.Clear || Width <= 0 || Pattern == DRAROVEL_BrushStyle.Clear ;
      paint.Color = SkiaHelper.ToSKColor( Color, _canvas.transparency ) ;
      paint.StrokeWidth = Width ;
      paint.StrokeCap = LineCap == DRAROVEL_LineCap.Flat ? SKStrokeCap.Butt :
                        LineCap == DRAROVEL_LineCap.Square ? SKStrokeCap.Square : SKStrokeCap.Round ;
      paint.StrokeJoin = LineJoin == DRAROVEL_LineJoin.Bevel ? SKStrokeJoin.Bevel :
                         LineJoin == DRAROVEL_LineJoin.Miter ? SKStrokeJoin.Miter : SKStrokeJoin.Round ;
      paint.PathEffect = _renderer.getPenPathEffect( Style, Width ) ;

      SKBitmap fill = null ;
      if ( !DRAROVEL_Bitmap.IsNilOrEmpty( Bitmap ) )
        fill = SkiaHelper.GDIImageToSKBitmap( Bitmap.NativeBitmap as System.Drawing.Bitmap ) ;
      else if ( Pattern != DRAROVEL_BrushStyle.Solid && Pattern != DRAROVEL_BrushStyle.Clear )
        fill = _renderer.getBrushPattern( Pattern, Color ) ;
      _canvas.isBitmapStroke = fill != null ;
      if ( fill != null )
        SkiaHelper.SetShader( paintBitmap, fill, Origin, _canvas.transparency ) ;
    }

    protected internal override void doDestroy()
    {
      paint.Dispose() ;
      paintBitmap.Dispose() ;
      base.doDestroy() ;
    }
  }

  /// <summary>
  ///   Brush of the SkiaSharp renderer: colour, style (solid, clear, hatch), bitmap and origin;
  ///   Prepare turns them into the fill paint of a canvas.
  /// </summary>
  internal class SkiaBrush : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    public SKPaint paint = new SKPaint { Style = SKPaintStyle.Fill, IsAntialias = true } ;
    public DRAROVEL_Color Color = DRAROVEL_Color.White ;
    public DRAROVEL_BrushStyle Style = DRAROVEL_BrushStyle.Solid ;
    public DRAROVEL_Bitmap Bitmap ;
    public Point Origin ;

    /// <summary>Sets the fill paint of _canvas; a clear brush skips the fill.</summary>
    public void Prepare( DRAROVEL_RendererSkiaSharp _renderer, T_CanvasEncapsulation _canvas, DRAROVEL_Shape _shp )
    {
      _canvas.skipFill = Style == DRAROVEL_BrushStyle.Clear ;
      paint.Shader = null ;
      paint.Color = SkiaHelper.ToSKColor( Color, _canvas.transparency ) ;
      SKBitmap fill = null ;
      if ( !DRAROVEL_Bitmap.IsNilOrEmpty( Bitmap ) )
        fill = _renderer.prepareTiledBitmap( _shp, SkiaHelper.GDIImageToSKBitmap( Bitmap.NativeBitmap as System.Drawing.Bitmap ) ) ;
      else if ( Style != DRAROVEL_BrushStyle.Solid && Style != DRAROVEL_BrushStyle.Clear )
        fill = _renderer.getBrushPattern( Style, Color ) ;
      _canvas.isBitmapFill = fill != null ;
      if ( fill != null )
        SkiaHelper.SetShader( paint, fill, Origin, _canvas.transparency ) ;
    }

    /// <summary>Fills with _bitmap repeated from _origin.</summary>
    public void PrepareBitmap( T_CanvasEncapsulation _canvas, SKBitmap _bitmap, Point _origin )
    {
      _canvas.skipFill = false ;
      _canvas.isBitmapFill = true ;
      SkiaHelper.SetShader( paint, _bitmap, _origin, _canvas.transparency ) ;
    }

    protected internal override void doDestroy()
    {
      paint.Dispose() ;
      base.doDestroy() ;
    }
  }

  /// <summary>
  ///   Font of the SkiaSharp renderer: name, size (pixels), style and colour; Prepare sets the
  ///   text paint of a canvas, with a typeface that has the glyph of a given character.
  /// </summary>
  internal class SkiaFont : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    public SKPaint paint = new SKPaint { IsAntialias = true } ;
    public string Name = "Arial" ;
    public int Size = 12 ;
    public DRAROVEL_FontStyle Style ;
    public DRAROVEL_Color Color = DRAROVEL_Color.Black ;

    public void Prepare( DRAROVEL_RendererSkiaSharp _renderer, T_CanvasEncapsulation _canvas )
    {
      Prepare( _renderer, _canvas, ' ' ) ;
    }

    public void Prepare( DRAROVEL_RendererSkiaSharp _renderer, T_CanvasEncapsulation _canvas, char _ch )
    {
      var weight = ( Style & DRAROVEL_FontStyle.Bold ) != 0 ? SKFontStyleWeight.Bold : SKFontStyleWeight.Normal ;
      var slant = ( Style & DRAROVEL_FontStyle.Italic ) != 0 ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright ;
      var fs = new SKFontStyle( weight, SKFontStyleWidth.Normal, slant ) ;
      SKTypeface tf = SKTypeface.FromFamilyName( Name, fs ) ;
      if ( tf == null || ( _ch > ' ' && !tf.ContainsGlyph( _ch ) ) )
        tf = SKFontManager.Default.MatchCharacter( Name, fs, null, _ch ) ?? tf ?? SKTypeface.Default ;
      paint.Typeface = tf ;
      paint.TextSize = Size ;
      paint.Color = SkiaHelper.ToSKColor( Color, _canvas.transparency ) ;
    }

    protected internal override void doDestroy()
    {
      paint.Dispose() ;
      base.doDestroy() ;
    }
  }

  /// <summary>
  ///   Conversions between the renderer's SkiaSharp bitmaps and colours and System.Drawing.
  /// </summary>
  internal static class SkiaHelper
  {
    public static SKColor ToSKColor( DRAROVEL_Color _color )
    {
      return new SKColor( _color.R, _color.G, _color.B, _color.A ) ;
    }

    /// <summary>_color with its alpha scaled by _transparency percent.</summary>
    public static SKColor ToSKColor( DRAROVEL_Color _color, int _transparency )
    {
      return new SKColor( _color.R, _color.G, _color.B, (byte)( _color.A * Math.Max( 0, Math.Min( 100, _transparency ) ) / 100 ) ) ;
    }

    public static void SetShader( SKPaint _paint, SKBitmap _bitmap, Point _origin, int _transparency )
    {
      _paint.Color = new SKColor( 0, 0, 0, (byte)( 255 * Math.Max( 0, Math.Min( 100, _transparency ) ) / 100 ) ) ;
      _paint.Shader = SKShader.CreateBitmap( _bitmap, SKShaderTileMode.Repeat, SKShaderTileMode.Repeat,
                                             SKMatrix.CreateTranslation( _origin.X, _origin.Y ) ) ;
    }

    /// <summary>Empties _path: frees it and puts a new, empty one in its place.</summary>
    public static void ResetPath( ref SKPath _path )
    {
      _path?.Dispose() ;
      _path = new SKPath() ;
    }

    /// <summary>Clears _bitmap to transparent.</summary>
    public static void Clear( SKBitmap _bitmap )
    {
      if ( _bitmap == null ) return ;
      _bitmap.Erase( SKColors.Empty ) ;
    }

    /// <summary>A SkiaSharp copy of the System.Drawing image _bitmap (32 bpp, premultiplied).</summary>
    public static SKBitmap GDIImageToSKBitmap( System.Drawing.Bitmap _bitmap )
    {
      if ( _bitmap == null ) return null ;
      var result = new SKBitmap( new SKImageInfo( _bitmap.Width, _bitmap.Height, SKColorType.Bgra8888, SKAlphaType.Premul ) ) ;
      BitmapData data = _bitmap.LockBits( new Rectangle( 0, 0, _bitmap.Width, _bitmap.Height ),
                                          ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb ) ;
      try
      {
        int rowBytes = result.RowBytes ;
        var row = new byte[ Math.Abs( data.Stride ) ] ;
        IntPtr dst = result.GetPixels() ;
        for ( int y = 0; y < _bitmap.Height; y++ )
        {
          Marshal.Copy( data.Scan0 + y * data.Stride, row, 0, row.Length ) ;
          Marshal.Copy( row, 0, dst + y * rowBytes, Math.Min( row.Length, rowBytes ) ) ;
        }
      }
      finally
      {
        _bitmap.UnlockBits( data ) ;
      }
      return result ;
    }

    /// <summary>A System.Drawing copy of _bitmap.</summary>
    public static System.Drawing.Bitmap SKBitmapToGDIImage( SKBitmap _bitmap )
    {
      if ( _bitmap == null ) return null ;
      var result = new System.Drawing.Bitmap( _bitmap.Width, _bitmap.Height, PixelFormat.Format32bppArgb ) ;
      CopySKBitmapToGDIImage( _bitmap, result ) ;
      return result ;
    }

    /// <summary>Copies the pixels of _src onto _dst (the same size).</summary>
    public static void CopySKBitmapToGDIImage( SKBitmap _src, System.Drawing.Bitmap _dst )
    {
      if ( _src == null || _dst == null ) return ;
      using ( SKBitmap conv = new SKBitmap( new SKImageInfo( _src.Width, _src.Height, SKColorType.Bgra8888, SKAlphaType.Premul ) ) )
      {
        _src.CopyTo( conv, SKColorType.Bgra8888 ) ;
        int w = Math.Min( _src.Width, _dst.Width ), h = Math.Min( _src.Height, _dst.Height ) ;
        BitmapData data = _dst.LockBits( new Rectangle( 0, 0, w, h ), ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb ) ;
        try
        {
          var row = new byte[ w * 4 ] ;
          IntPtr src = conv.GetPixels() ;
          for ( int y = 0; y < h; y++ )
          {
            Marshal.Copy( src + y * conv.RowBytes, row, 0, row.Length ) ;
            Marshal.Copy( row, 0, data.Scan0 + y * data.Stride, row.Length ) ;
          }
        }
        finally
        {
          _dst.UnlockBits( data ) ;
        }
      }
    }
  }

  /// <summary>Process-wide SkiaSharp state, made before the first canvas.</summary>
  internal static class SkiaGlobal
  {
    private static bool created ;

    /// <summary>Loads the native library once (a first typeface), so later failures show early.</summary>
    public static void emptyCreate()
    {
      if ( created ) return ;
      created = SKTypeface.Default != null ;
    }
  }

  /// <summary>Dash patterns of the pen styles by width, made once each.</summary>
  internal class PenDashCache : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    private readonly Dictionary<long, SKPathEffect> cache = new Dictionary<long, SKPathEffect>() ;

    /// <summary>The dash effect of _style at _width pixels; null for solid and clear.</summary>
    public SKPathEffect GetDashEffect( DRAROVEL_PenStyle _style, int _width )
    {
      float w = Math.Max( 1, _width ) ;
      float[] intervals ;
      switch ( _style )
      {
        case DRAROVEL_PenStyle.Dash: intervals = new[] { 3 * w, w } ; break ;
        case DRAROVEL_PenStyle.Dot: intervals = new[] { w, w } ; break ;
        case DRAROVEL_PenStyle.DashDot: intervals = new[] { 3 * w, w, w, w } ; break ;
        case DRAROVEL_PenStyle.DashDotDot: intervals = new[] { 3 * w, w, w, w, w, w } ; break ;
        default: return null ;
      }
      long key = ( (long)_style << 32 ) | (uint)_width ;
      SKPathEffect e ;
      if ( !cache.TryGetValue( key, out e ) )
      {
        e = SKPathEffect.CreateDash( intervals, 0 ) ;
        cache[ key ] = e ;
      }
      return e ;
    }

    protected internal override void doDestroy()
    {
      foreach ( var e in cache.Values ) e.Dispose() ;
      cache.Clear() ;
      base.doDestroy() ;
    }
  }

  /// <summary>8x8 hatch bitmaps of the brush styles by colour, made once each.</summary>
  internal class BrushHatchCache : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    private readonly Dictionary<string, SKBitmap> cache = new Dictionary<string, SKBitmap>() ;

    public SKBitmap GetHatchBitmap( DRAROVEL_BrushStyle _style, DRAROVEL_Color _color )
    {
      string key = (int)_style + ":" + _color.ARGB ;
      SKBitmap b ;
      if ( cache.TryGetValue( key, out b ) ) return b ;
      b = new SKBitmap( 8, 8, SKColorType.Bgra8888, SKAlphaType.Premul ) ;
      b.Erase( SKColors.Empty ) ;
      SKColor c = SkiaHelper.ToSKColor( _color ) ;
      for ( int y = 0; y < 8; y++ )
        for ( int x = 0; x < 8; x++ )
        {
          bool on ;
          switch ( _style )
          {
            case DRAROVEL_BrushStyle.Horizontal: on = y == 0 ; break ;
            case DRAROVEL_BrushStyle.Vertical: on = x == 0 ; break ;
            case DRAROVEL_BrushStyle.FDiagonal: on = x == y ; break ;
            case DRAROVEL_BrushStyle.BDiagonal: on = x == 7 - y ; break ;
            case DRAROVEL_BrushStyle.Cross: on = x == 0 || y == 0 ; break ;
            case DRAROVEL_BrushStyle.DiagCross: on = x == y || x == 7 - y ; break ;
            default: on = true ; break ;
          }
          if ( on ) b.SetPixel( x, y, c ) ;
        }
      cache[ key ] = b ;
      return b ;
    }

    protected internal override void doDestroy()
    {
      foreach ( var b in cache.Values ) b.Dispose() ;
      cache.Clear() ;
      base.doDestroy() ;
    }
  }

  /// <summary>The EGL calls that release an OpenGL context and surface the renderer drew into.</summary>
  internal static class EglRelease
  {
    [DllImport( "libEGL.so.1", EntryPoint = "eglGetCurrentDisplay" )]
    private static extern IntPtr eglGetCurrentDisplay() ;

    [DllImport( "libEGL.so.1", EntryPoint = "eglMakeCurrent" )]
    private static extern bool eglMakeCurrent( IntPtr _display, IntPtr _draw, IntPtr _read, IntPtr _context ) ;

    [DllImport( "libEGL.so.1", EntryPoint = "eglDestroyContext" )]
    private static extern bool eglDestroyContext( IntPtr _display, IntPtr _context ) ;

    [DllImport( "libEGL.so.1", EntryPoint = "eglDestroySurface" )]
    private static extern bool eglDestroySurface( IntPtr _display, IntPtr _surface ) ;

    /// <summary>Makes _surface with _context current (zeros: none).</summary>
    public static void MakeCurrent( IntPtr _surface, IntPtr _context )
    {
      IntPtr d = eglGetCurrentDisplay() ;
      if ( d != IntPtr.Zero ) eglMakeCurrent( d, _surface, _surface, _context ) ;
    }

    /// <summary>Destroys _context.</summary>
    public static void DestroyContext( IntPtr _context )
    {
      IntPtr d = eglGetCurrentDisplay() ;
      if ( d != IntPtr.Zero ) eglDestroyContext( d, _context ) ;
    }

    /// <summary>Destroys _surface of _display.</summary>
    public static void DestroySurface( IntPtr _display, IntPtr _surface )
    {
      if ( _display != IntPtr.Zero ) eglDestroySurface( _display, _surface ) ;
    }
  }
}

namespace LorlaRel.NDK.SkiaSharp
{
  /// <summary>
  ///   Cache of the SkiaSharp renderer: a prepared bitmap.
  /// </summary>
  public class DRAROVEL_RendererSkiaSharpCache : DRAROVEL_RendererAbstractCache
  {
    internal DRAROVEL_Bitmap Bitmap ;

    public DRAROVEL_RendererSkiaSharpCache( DRAROVEL_Extent _extent, Point _size, int _serial )
      : base( _extent, _size, _serial )
    {
    }

    protected internal override void doDestroy()
    {
      LorlaRel.RTL.__Global.FreeObject( ref Bitmap ) ;
      base.doDestroy() ;
    }
  }
}
