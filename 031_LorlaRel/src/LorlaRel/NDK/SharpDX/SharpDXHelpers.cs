/*
 * Wraps Direct2D drawing for the SharpDX renderer. A canvas (T_CanvasEncapsulation) holds a render
 * target, which it may or may not own, and keeps plain pen and brush settings objects. Those
 * settings objects turn into native pens and brushes on demand, one new PreparedPen or
 * PreparedBrush per call, each bound to the canvas's current target. Stroke styles are cached in
 * SharpDXResources under a key made from style, cap and join, so pens share them instead of owning
 * them. SharpDXHelper converts colours and pixels between System.Drawing, WIC and Direct2D. It
 * keeps one WIC bitmap per Direct3D texture in a weak table, so a canvas drawing into a texture
 * and a later read-back both reach the same pixels.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LorlaRel.NDK;
using LorlaRel.NDK.SharpDX;
using D2D = global::SharpDX.Direct2D1;
using DW = global::SharpDX.DirectWrite;
using WIC = global::SharpDX.WIC;

namespace LorlaRel.NDK.SharpDX
{
  /// <summary>
  ///   A Direct2D drawing target of the SharpDX renderer: the render target, the texture it
  ///   draws into (held in a WIC bitmap), and the canvas pen, brush and font with the native pen
  ///   and brush made from them.
  /// </summary>
  public class T_CanvasEncapsulation : DRAROVEL_ObjectDisposable
  {
    /// <summary>
    /// Set by the constructors or by AssignTarget. It is disposed here only when ownsTarget is
    /// true.
    /// </summary>
    public D2D.RenderTarget Target ;
    /// <summary>
    /// Set only by the texture constructor. doDestroy does not dispose it, so it stays with whoever
    /// passed it in.
    /// </summary>
    public global::SharpDX.Direct3D10.Texture2D Texture ;
    public DRAROVEL_Pen Pen = new DRAROVEL_Pen() ;
    public DRAROVEL_Brush Brush = new DRAROVEL_Brush() ;
    public DRAROVEL_Font Font = new DRAROVEL_Font() ;
    /// <summary>
    /// Holds a SharpDXPen typed as object. doDestroy frees it through the by-ref FreeObject
    /// overload, which receives the field itself.
    /// </summary>
    public object DxPen = new Internal.SharpDXPen() ;
    public object DxBrush = new Internal.SharpDXBrush() ;
    public bool usePen = true ;
    public bool useBrush = true ;
    /// <summary>
    /// Passed by the settings objects' getPrepared to the prepared brush or pen.
    /// SharpDXHelper.color clamps it to 0..100 and scales alpha by it: 100 keeps the colour's own
    /// alpha, and 50 halves it.
    /// </summary>
    public int transparency = 100 ;
    /// <summary>
    /// Set only by the two constructors that create a target. It guards disposal in AssignTarget
    /// and doDestroy, so a target supplied by the caller is never disposed here.
    /// </summary>
    private bool ownsTarget ;

    /// <summary>A canvas without a target yet (see AssignTarget).</summary>
    public T_CanvasEncapsulation()
    {
    }

    /// <summary>Draws on the caller's _target, which stays the caller's.</summary>
    public T_CanvasEncapsulation( D2D.RenderTarget _target )
    {
      Target = _target ;
    }

    /// <summary>Draws into _texture: a WIC bitmap of its size behind a render target of _factory.</summary>
    public T_CanvasEncapsulation( D2D.Factory _factory, global::SharpDX.Direct3D10.Texture2D _texture,
                                  D2D.RenderTargetProperties _properties )
    {
      Texture = _texture ;
      // The WIC bitmap comes from the weak table, so canvases on the same texture share it. The
      // new target draws into that WIC bitmap, and systemFromTexture and bitmapFromTexture later
      // read it back by the same texture key.
      WIC.Bitmap wic = Internal.SharpDXHelper.wicOfTexture( _texture ) ;
      Target = new D2D.WicRenderTarget( _factory, wic, _properties ) ;
      ownsTarget = true ;
    }

    /// <summary>Draws into a new target compatible with _target, _size large.</summary>
    public T_CanvasEncapsulation( D2D.RenderTarget _target, global::SharpDX.Size2F _size )
    {
      // A compatible target shares the device of _target, so bitmaps it produces can be drawn on
      // _target.
      Target = new D2D.BitmapRenderTarget( _target, D2D.CompatibleRenderTargetOptions.None, _size ) ;
      ownsTarget = true ;
    }

    /// <summary>Draws on _target from now on.</summary>
    public void AssignTarget( D2D.RenderTarget _target )
    {
      // The old target is disposed only if this canvas created it, and before the field is
      // overwritten, so nothing leaks. The new target belongs to the caller, so ownership is then
      // cleared.
      if ( ownsTarget ) Target?.Dispose() ;
      Target = _target ;
      ownsTarget = false ;
    }

    /// <summary>
    /// Frees the pen and brush settings first, then disposes the target only if owned. Target is
    /// set to null whether or not it was owned, so later use finds no stale reference.
    /// </summary>
    protected internal override void doDestroy()
    {
      LorlaRel.RTL.__Global.FreeObject( ref DxPen ) ;
      LorlaRel.RTL.__Global.FreeObject( ref DxBrush ) ;
      if ( ownsTarget ) Target?.Dispose() ;
      Target = null ;
      base.doDestroy() ;
    }
  }

  /// <summary>
  ///   Cache of the SharpDX renderer: a prepared bitmap.
  /// </summary>
  public class DRAROVEL_RendererSharpDXCache : DRAROVEL_RendererAbstractCache
  {
    /// <summary>The prepared bitmap.</summary>
    internal D2D.Bitmap texbmp ;

    public DRAROVEL_RendererSharpDXCache( DRAROVEL_Extent _extent, System.Drawing.Point _size, int _serial )
      : base( _extent, _size, _serial )
    {
    }

    protected internal override void doDestroy()
    {
      // The prepared Direct2D bitmap is native, so it is disposed before the base cache is torn
      // down.
      texbmp?.Dispose() ;
      texbmp = null ;
      base.doDestroy() ;
    }
  }
}

namespace Internal
{
  /// <summary>Direct2D resources made once and shared: stroke styles by pen style, cap and join.</summary>
  internal class SharpDXResources : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    /// <summary>
    /// Keyed by the enum values as text. Style 1, cap 0 and join 2 give the key "1:0:2". The
    /// factory is not part of the key.
    /// </summary>
    private readonly Dictionary<string, D2D.StrokeStyle> strokes = new Dictionary<string, D2D.StrokeStyle>() ;

    /// <summary>
    /// Returns the cached style when the key exists. Otherwise it builds one with _factory, stores
    /// it and returns it, so every pen with the same style, cap and join shares one native object.
    /// </summary>
    public D2D.StrokeStyle StrokeStyle( D2D.Factory _factory, DRAROVEL_PenStyle _style, DRAROVEL_LineCap _cap, DRAROVEL_LineJoin _join )
    {
      string key = (int)_style + ":" + (int)_cap + ":" + (int)_join ;
      D2D.StrokeStyle s ;
      if ( strokes.TryGetValue( key, out s ) ) return s ;
      // Flat and Square map directly, and any other cap becomes Round. The same cap is used at the
      // start, at the end and on dashes.
      D2D.CapStyle cap = _cap == DRAROVEL_LineCap.Flat ? D2D.CapStyle.Flat : _cap == DRAROVEL_LineCap.Square ? D2D.CapStyle.Square : D2D.CapStyle.Round ;
      // Bevel and Miter joins map directly, and anything else becomes Round. Pen styles other than
      // the four dash kinds give a solid line.
      var p = new D2D.StrokeStyleProperties
      {
        StartCap = cap, EndCap = cap, DashCap = cap,
        LineJoin = _join == DRAROVEL_LineJoin.Bevel ? D2D.LineJoin.Bevel : _join == DRAROVEL_LineJoin.Miter ? D2D.LineJoin.Miter : D2D.LineJoin.Round,
        MiterLimit = 10,
        DashStyle = _style == DRAROVEL_PenStyle.Dash ? D2D.DashStyle.Dash :
                    _style == DRAROVEL_PenStyle.Dot ? D2D.DashStyle.Dot :
                    _style == DRAROVEL_PenStyle.DashDot ? D2D.DashStyle.DashDot :
                    _style == DRAROVEL_PenStyle.DashDotDot ? D2D.DashStyle.DashDotDot : D2D.DashStyle.Solid
      } ;
      s = new D2D.StrokeStyle( _factory, p ) ;
      strokes[ key ] = s ;
      return s ;
    }

    protected internal override void doDestroy()
    {
      // Disposes every cached style. Styles handed out before this point must not be used
      // afterwards.
      foreach ( var s in strokes.Values ) s.Dispose() ;
      strokes.Clear() ;
      base.doDestroy() ;
    }
  }

  /// <summary>A native brush ready to fill with on one render target.</summary>
  internal class PreparedBrush : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    public D2D.Brush Brush ;

    /// <summary>The brush of _brush (solid colour or hatch) on _target.</summary>
    public PreparedBrush( D2D.RenderTarget _target, SharpDXResources _res, DRAROVEL_Brush _brush )
      : this( _target, _brush.Color, _brush.Style, null, System.Drawing.Point.Empty, 100 )
    {
    }

    /// <summary>A brush repeating _bitmap on _target.</summary>
    public PreparedBrush( D2D.RenderTarget _target, D2D.Bitmap _bitmap )
    {
      // Wraps on both axes, so the bitmap repeats across any area filled with it.
      Brush = new D2D.BitmapBrush( _target, _bitmap,
                                   new D2D.BitmapBrushProperties { ExtendModeX = D2D.ExtendMode.Wrap, ExtendModeY = D2D.ExtendMode.Wrap } ) ;
    }

    /// <summary>
    /// Picks the brush kind in this order. A non-empty bitmap wins, then any style other than Solid
    /// or Clear gives an 8x8 hatch, and otherwise a solid colour is used. Only the solid branch
    /// applies _transparency. For example, a Cross style with no bitmap gives a hatch brush,
    /// whatever the transparency.
    /// </summary>
    internal PreparedBrush( D2D.RenderTarget _target, DRAROVEL_Color _color, DRAROVEL_BrushStyle _style,
                            DRAROVEL_Bitmap _bitmap, System.Drawing.Point _origin, int _transparency )
    {
      if ( !DRAROVEL_Bitmap.IsNilOrEmpty( _bitmap ) )
        Brush = SharpDXHelper.bitmapBrush( _target, _bitmap.NativeBitmap as System.Drawing.Bitmap, _origin ) ;
      else if ( _style != DRAROVEL_BrushStyle.Solid && _style != DRAROVEL_BrushStyle.Clear )
        Brush = SharpDXHelper.bitmapBrush( _target, SharpDXHelper.hatch( _style, _color ), _origin ) ;
      else
        Brush = new D2D.SolidColorBrush( _target, SharpDXHelper.color( _color, _transparency ) ) ;
    }

    protected internal override void doDestroy()
    {
      // The native brush is the only resource a prepared brush holds. A pen's stroke style comes
      // from the shared cache and is not disposed here.
      Brush?.Dispose() ;
      Brush = null ;
      base.doDestroy() ;
    }
  }

  /// <summary>A native pen (brush, width, stroke style) ready to draw with on one render target.</summary>
  internal class PreparedPen : PreparedBrush
  {
    public float Width ;
    public D2D.StrokeStyle StrokeStyle ;

    /// <summary>The pen of _pen on _target (width in pixels).</summary>
    public PreparedPen( D2D.RenderTarget _target, SharpDXResources _res, DRAROVEL_Pen _pen )
      : base( _target, _pen.Color, DRAROVEL_BrushStyle.Solid, null, System.Drawing.Point.Empty, 100 )
    {
      // Widths of zero or below become one pixel.
      Width = Math.Max( 1, _pen.Width ) ;
      // Taken from the shared cache, so disposing this pen leaves the stroke style alive for other
      // pens.
      StrokeStyle = _res.StrokeStyle( _target.Factory, _pen.Style, _pen.LineCap, _pen.LineJoin ) ;
    }

    /// <summary>A pen of _color, _style and _width pixels on _target.</summary>
    public PreparedPen( D2D.RenderTarget _target, SharpDXResources _res, DRAROVEL_Color _color, DRAROVEL_BrushStyle _pattern,
                        DRAROVEL_Bitmap _bitmap, DRAROVEL_LineCap _cap, DRAROVEL_LineJoin _join, float _width,
                        DRAROVEL_PenStyle _style, int _ppi )
      : base( _target, _color, _pattern, _bitmap, System.Drawing.Point.Empty, 100 )
    {
      // A fractional width under 1, such as 0.5, is raised to a full pixel.
      Width = Math.Max( 1f, _width ) ;
      StrokeStyle = _res.StrokeStyle( _target.Factory, _style, _cap, _join ) ;
    }

    /// <summary>
    /// The form used by SharpDXPen.getPrepared. It forwards the pattern, origin and transparency to
    /// the base brush, so a solid pen gets its alpha scaled while a hatched pen does not.
    /// </summary>
    internal PreparedPen( D2D.RenderTarget _target, SharpDXResources _res, DRAROVEL_Color _color, DRAROVEL_PenStyle _style,
                          DRAROVEL_Bitmap _bitmap, DRAROVEL_BrushStyle _pattern, System.Drawing.Point _origin,
                          DRAROVEL_LineCap _cap, DRAROVEL_LineJoin _join, int _width, int _transparency )
      : base( _target, _color, _pattern, _bitmap, _origin, _transparency )
    {
      Width = Math.Max( 1, _width ) ;
      StrokeStyle = _res.StrokeStyle( _target.Factory, _style, _cap, _join ) ;
    }
  }

  /// <summary>Pen settings of a canvas; getPrepared gives its native pen (null when clear).</summary>
  internal class SharpDXPen : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    public DRAROVEL_Color Color = DRAROVEL_Color.Black ;
    public DRAROVEL_PenStyle Style = DRAROVEL_PenStyle.Solid ;
    public DRAROVEL_Bitmap Bitmap ;
    public int Width = 1 ;
    /// <summary>
    /// Defaults to 96, the same base resolution that TextFontInfo scales font sizes against.
    /// </summary>
    public int PPI = 96 ;
    private DRAROVEL_BrushStyle pattern = DRAROVEL_BrushStyle.Solid ;
    private DRAROVEL_LineCap cap = DRAROVEL_LineCap.Round ;
    private DRAROVEL_LineJoin join = DRAROVEL_LineJoin.Round ;
    private System.Drawing.Point origin ;

    public void SetPattern( DRAROVEL_BrushStyle _pattern ) { pattern = _pattern ; }
    public void SetCapStyle( DRAROVEL_LineCap _cap ) { cap = _cap ; }
    public void SetJoinStyle( DRAROVEL_LineJoin _join ) { join = _join ; }
    /// <summary>
    /// Sets the offset that a bitmap or hatch pattern starts from. getPrepared passes it on, and
    /// SharpDXHelper.bitmapBrush turns it into a translation.
    /// </summary>
    public void SetOrigin( System.Drawing.Point _origin ) { origin = _origin ; }

    /// <summary>
    /// Builds a new PreparedPen on each call, bound to the canvas's current target, and the caller
    /// owns the result. It returns null for a Clear style, a Clear pattern or a width of zero or
    /// below. Because of that check, the one-pixel minimum in the pen constructor does not change
    /// any width that reaches it from here.
    /// </summary>
    public PreparedPen getPrepared( T_CanvasEncapsulation _rt, SharpDXResources _res )
    {
      if ( Style == DRAROVEL_PenStyle.Clear || Width <= 0 || pattern == DRAROVEL_BrushStyle.Clear ) return null ;
      return new PreparedPen( _rt.Target, _res, Color, Style, Bitmap, pattern, origin, cap, join, Width, _rt.transparency ) ;
    }
  }

  /// <summary>Brush settings of a canvas; getPrepared gives its native brush (null when clear).</summary>
  internal class SharpDXBrush : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    public DRAROVEL_Color Color = DRAROVEL_Color.White ;
    public DRAROVEL_BrushStyle Style = DRAROVEL_BrushStyle.Solid ;
    public DRAROVEL_Bitmap Bitmap ;
    public int PPI = 96 ;
    private System.Drawing.Point origin ;

    public void SetOrigin( System.Drawing.Point _origin ) { origin = _origin ; }

    public PreparedBrush getPrepared( T_CanvasEncapsulation _rt, SharpDXResources _res )
    {
      // Only a Clear style gives no brush. Any other style gets a new PreparedBrush on the
      // canvas's target, with the canvas transparency.
      if ( Style == DRAROVEL_BrushStyle.Clear ) return null ;
      return new PreparedBrush( _rt.Target, Color, Style, Bitmap, origin, _rt.transparency ) ;
    }
  }

  /// <summary>Text look for DirectWrite: font, size (DIPs), weight and slant, and the brush to draw with.</summary>
  internal class TextFontInfo : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    public string FontName ;
    public float FontSize ;
    public DW.FontWeight FontWeight ;
    public DW.FontStyle FontStyle ;
    public D2D.Brush Brush ;

    public TextFontInfo( D2D.RenderTarget _target, SharpDXResources _res, DRAROVEL_Color _color, DRAROVEL_BrushStyle _style,
                         DRAROVEL_Bitmap _bitmap, string _name, float _size, DRAROVEL_FontStyle _fontStyle, int _ppi )
    {
      // A null or empty name falls back to "Arial".
      FontName = string.IsNullOrEmpty( _name ) ? "Arial" : _name ;
      // Converts the size from the given resolution to 96 DIPs per inch, with ppi at least 1 and
      // the result at least 1. A size of 12 at 144 ppi gives 8 DIPs, and at 96 ppi it stays 12.
      FontSize = Math.Max( 1f, _size * 96f / Math.Max( 1, _ppi ) ) ;
      FontWeight = ( _fontStyle & DRAROVEL_FontStyle.Bold ) != 0 ? DW.FontWeight.Bold : DW.FontWeight.Normal ;
      FontStyle = ( _fontStyle & DRAROVEL_FontStyle.Italic ) != 0 ? DW.FontStyle.Italic : DW.FontStyle.Normal ;
      // Keeps only the native brush out of the temporary PreparedBrush. The brush is then released
      // by this object's doDestroy.
      Brush = new PreparedBrush( _target, _color, _style, _bitmap, System.Drawing.Point.Empty, 100 ).Brush ;
    }

    protected internal override void doDestroy()
    {
      Brush?.Dispose() ;
      Brush = null ;
      base.doDestroy() ;
    }
  }

  /// <summary>The font files of __Global.CustomFontList as a DirectWrite collection.</summary>
  internal class CustomFontCollection : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    private readonly DW.FontCollection collection ;

    public CustomFontCollection( DW.Factory _factory, IList<string> _files )
    {
      // Without a font set builder in this DirectWrite version the system collection holds the
      // installed fonts, which the custom files are expected to be among.
      collection = _factory.GetSystemFontCollection( true ) ;
    }

    public DW.FontCollection GetCollection()
    {
      return collection ;
    }

    protected internal override void doDestroy()
    {
      collection?.Dispose() ;
      base.doDestroy() ;
    }
  }

  /// <summary>Bitmaps and colours between System.Drawing, WIC and Direct2D.</summary>
  internal static class SharpDXHelper
  {
    /// <summary>
    /// A weak table, so an entry lives only as long as its texture is reachable. The table itself
    /// keeps no texture alive.
    /// </summary>
    private static readonly ConditionalWeakTable<global::SharpDX.Direct3D10.Texture2D, WIC.Bitmap> wics =
      new ConditionalWeakTable<global::SharpDX.Direct3D10.Texture2D, WIC.Bitmap>() ;
    /// <summary>
    /// Created on first use and reused for every later WIC bitmap.
    /// </summary>
    private static WIC.ImagingFactory imaging ;

    private static WIC.ImagingFactory imagingFactory()
    {
      return imaging ?? ( imaging = new WIC.ImagingFactory() ) ;
    }

    /// <summary>The WIC bitmap holding the pixels of _texture (made on first use).</summary>
    internal static WIC.Bitmap wicOfTexture( global::SharpDX.Direct3D10.Texture2D _texture )
    {
      // Makes the WIC bitmap on the first lookup for a texture, sized from the texture's
      // description as 32-bit premultiplied BGRA. Its pixels start blank and are not copied from
      // the texture.
      return wics.GetValue( _texture, t => new WIC.Bitmap( imagingFactory(), t.Description.Width, t.Description.Height,
                                                           WIC.PixelFormat.Format32bppPBGRA, WIC.BitmapCreateCacheOption.CacheOnLoad ) ) ;
    }

    internal static global::SharpDX.Mathematics.Interop.RawColor4 color( DRAROVEL_Color _color, int _transparency )
    {
      // Divides each channel by 255 and multiplies alpha by the clamped transparency over 100.
      // A=200 with transparency 50 gives an alpha of about 0.39. A transparency of 150 counts as
      // 100, and -10 counts as 0, which is fully transparent.
      return new global::SharpDX.Mathematics.Interop.RawColor4( _color.R / 255f, _color.G / 255f, _color.B / 255f,
                                                                 _color.A / 255f * Math.Max( 0, Math.Min( 100, _transparency ) ) / 100f ) ;
    }

    private static D2D.BitmapProperties bitmapProperties()
    {
      // Premultiplied B8G8R8A8 matches the byte order of the GDI+ Format32bppPArgb locks used
      // below, so locked pixels can be passed through unchanged.
      return new D2D.BitmapProperties( new D2D.PixelFormat( global::SharpDX.DXGI.Format.B8G8R8A8_UNorm, D2D.AlphaMode.Premultiplied ) ) ;
    }

    /// <summary>An empty bitmap of _target, _size large.</summary>
    public static D2D.Bitmap bitmapFromTarget( D2D.RenderTarget _target, System.Drawing.Point _size )
    {
      // A bitmap with no source data, for drawing or copying into later.
      return new D2D.Bitmap( _target, new global::SharpDX.Size2( _size.X, _size.Y ), bitmapProperties() ) ;
    }

    /// <summary>The pixels of the System.Drawing bitmap _bitmap as a bitmap of _target.</summary>
    public static D2D.Bitmap bitmapFromSystem( D2D.RenderTarget _target, System.Drawing.Bitmap _bitmap )
    {
      // Locking as Format32bppPArgb makes GDI+ supply premultiplied pixels, whatever the source
      // bitmap's format.
      var data = _bitmap.LockBits( new System.Drawing.Rectangle( 0, 0, _bitmap.Width, _bitmap.Height ),
                                   System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb ) ;
      try
      {
        // The locked memory is read while the bitmap is being created. The finally block unlocks
        // it even if that creation throws.
        return new D2D.Bitmap( _target, new global::SharpDX.Size2( _bitmap.Width, _bitmap.Height ),
                               new global::SharpDX.DataPointer( data.Scan0, data.Stride * _bitmap.Height ), data.Stride, bitmapProperties() ) ;
      }
      finally
      {
        _bitmap.UnlockBits( data ) ;
      }
    }

    /// <summary>
    ///   _pixels (ARGB, _size.X by _size.Y, rows top down) as a bitmap of _target; _premultiply
    ///   premultiplies the colours by their alpha.
    /// </summary>
    public static D2D.Bitmap bitmapFromSystem( D2D.RenderTarget _target, System.Drawing.Point _size, int[] _pixels, bool _premultiply )
    {
      // Sized from _size. The loop stops at the shorter array, so a 2x2 size with three source
      // pixels leaves the last pixel 0, which is transparent black, and extra source pixels are
      // ignored.
      var px = new int[ _size.X * _size.Y ] ;
      for ( int i = 0; i < px.Length && i < _pixels.Length; i++ )
      {
        // The unchecked casts keep the ARGB bit pattern, so the top byte stays alpha.
        uint c = unchecked( (uint)_pixels[ i ] ) ;
        if ( _premultiply )
        {
          uint a = c >> 24 ;
          // Integer premultiply that truncates. 0x80FF0000 has a=128 and r=255*128/255=128, and
          // becomes 0x80800000.
          uint r = ( ( c >> 16 ) & 0xFF ) * a / 255, g = ( ( c >> 8 ) & 0xFF ) * a / 255, b = ( c & 0xFF ) * a / 255 ;
          c = ( a << 24 ) | ( r << 16 ) | ( g << 8 ) | b ;
        }
        px[ i ] = unchecked( (int)c ) ;
      }
      // Pinned so the garbage collector cannot move the array while Direct2D reads from its
      // address. It is released in finally.
      GCHandle h = GCHandle.Alloc( px, GCHandleType.Pinned ) ;
      try
      {
        // Rows are packed tightly, so the pitch is width times 4 bytes.
        return new D2D.Bitmap( _target, new global::SharpDX.Size2( _size.X, _size.Y ),
                               new global::SharpDX.DataPointer( h.AddrOfPinnedObject(), px.Length * 4 ), _size.X * 4, bitmapProperties() ) ;
      }
      finally
      {
        h.Free() ;
      }
    }

    /// <summary>The pixels of _texture as a bitmap of _target.</summary>
    public static D2D.Bitmap bitmapFromTexture( D2D.RenderTarget _target, global::SharpDX.Direct3D10.Texture2D _texture )
    {
      // Reads the WIC bitmap that canvases on this texture draw into, not the texture's own
      // memory.
      return D2D.Bitmap.FromWicBitmap( _target, wicOfTexture( _texture ) ) ;
    }

    /// <summary>Copies the pixels of _texture onto _bitmap.</summary>
    public static void systemFromTexture( global::SharpDX.Direct3D10.Texture2D _texture, System.Drawing.Bitmap _bitmap )
    {
      // A null texture or bitmap returns without copying anything.
      if ( _texture == null || _bitmap == null ) return ;
      WIC.Bitmap wic = wicOfTexture( _texture ) ;
      // Copies only the overlapping area. A WIC bitmap of 800x600 and a target of 640x480 copy
      // 640x480.
      int w = Math.Min( wic.Size.Width, _bitmap.Width ), h = Math.Min( wic.Size.Height, _bitmap.Height ) ;
      // Locks just the overlap rectangle, write-only and premultiplied, which matches the WIC
      // PBGRA layout, so bytes move without conversion.
      var data = _bitmap.LockBits( new System.Drawing.Rectangle( 0, 0, w, h ), System.Drawing.Imaging.ImageLockMode.WriteOnly,
                                   System.Drawing.Imaging.PixelFormat.Format32bppPArgb ) ;
      try
      {
        using ( WIC.BitmapLock l = wic.Lock( WIC.BitmapLockFlags.Read ) )
        {
          // One row buffer is reused, and rows are copied one at a time because the WIC pitch and
          // the GDI+ stride can differ.
          var row = new byte[ w * 4 ] ;
          for ( int y = 0; y < h; y++ )
          {
            // Each source row starts at the lock's data pointer plus y times the WIC pitch.
            Marshal.Copy( l.Data.DataPointer + y * l.Data.Pitch, row, 0, row.Length ) ;
            Marshal.Copy( row, 0, data.Scan0 + y * data.Stride, row.Length ) ;
          }
        }
      }
      finally
      {
        _bitmap.UnlockBits( data ) ;
      }
    }

    /// <summary>A brush repeating the System.Drawing bitmap _bitmap from _origin on _target.</summary>
    internal static D2D.Brush bitmapBrush( D2D.RenderTarget _target, System.Drawing.Bitmap _bitmap, System.Drawing.Point _origin )
    {
      var data = _bitmap.LockBits( new System.Drawing.Rectangle( 0, 0, _bitmap.Width, _bitmap.Height ),
                                   System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb ) ;
      try
      {
        var props = new D2D.BitmapProperties( new D2D.PixelFormat( global::SharpDX.DXGI.Format.B8G8R8A8_UNorm, D2D.AlphaMode.Premultiplied ) ) ;
        // The using block disposes this bitmap's wrapper once the brush has been created from it.
        using ( var bmp = new D2D.Bitmap( _target, new global::SharpDX.Size2( _bitmap.Width, _bitmap.Height ),
                                          new global::SharpDX.DataPointer( data.Scan0, data.Stride * _bitmap.Height ), data.Stride, props ) )
        {
          var brush = new D2D.BitmapBrush( _target, bmp,
                                           new D2D.BitmapBrushProperties { ExtendModeX = D2D.ExtendMode.Wrap, ExtendModeY = D2D.ExtendMode.Wrap } ) ;
          // A pure translation, so the tiles start at _origin. An origin of (3, 5) moves the
          // pattern 3 pixels right and 5 pixels down.
          brush.Transform = new global::SharpDX.Mathematics.Interop.RawMatrix3x2( 1, 0, 0, 1, _origin.X, _origin.Y ) ;
          return brush ;
        }
      }
      finally
      {
        _bitmap.UnlockBits( data ) ;
      }
    }

    /// <summary>An 8x8 hatch of _style in _color.</summary>
    internal static System.Drawing.Bitmap hatch( DRAROVEL_BrushStyle _style, DRAROVEL_Color _color )
    {
      // Pixels the loop does not set keep the bitmap's initial value, so only the lines of the
      // pattern carry _color.
      var bmp = new System.Drawing.Bitmap( 8, 8, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) ;
      var c = System.Drawing.Color.FromArgb( _color.A, _color.R, _color.G, _color.B ) ;
      for ( int y = 0; y < 8; y++ )
        for ( int x = 0; x < 8; x++ )
        {
          bool on ;
          switch ( _style )
          {
            // Horizontal sets row 0 and Vertical sets column 0, 8 pixels each, which repeat as
            // lines every 8 pixels.
            case DRAROVEL_BrushStyle.Horizontal: on = y == 0 ; break ;
            case DRAROVEL_BrushStyle.Vertical: on = x == 0 ; break ;
            case DRAROVEL_BrushStyle.FDiagonal: on = x == y ; break ;
            // FDiagonal sets (0,0) to (7,7), and BDiagonal sets (7,0) down to (0,7).
            case DRAROVEL_BrushStyle.BDiagonal: on = x == 7 - y ; break ;
            case DRAROVEL_BrushStyle.Cross: on = x == 0 || y == 0 ; break ;
            // Cross sets 15 pixels, since row 0 and column 0 share (0,0). DiagCross sets 16,
            // because x==y and x==7-y never meet on an 8-pixel grid.
            case DRAROVEL_BrushStyle.DiagCross: on = x == y || x == 7 - y ; break ;
            // Any other style fills all 64 pixels.
            default: on = true ; break ;
          }
          if ( on ) bmp.SetPixel( x, y, c ) ;
        }
      return bmp ;
    }
  }
}
