using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

using Svg;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   An SVG picture (read by the Svg package) as a symbol draws it: its view box, centre and
  ///   shield boxes in the picture's units, and drawing at a pixel through a renderer, sized,
  ///   rotated, with an optional shadow and background.
  /// </summary>
  public class DRAROVEL_FileSVG : DRAROVEL_ObjectDisposable
  {
    private SvgDocument FDocument ;
    private RectangleF FViewBox = new RectangleF( 0, 0, 1, 1 ) ;

    /// <summary>
    ///   Reads the picture from _stream, or from the file _path when _stream is null.
    /// </summary>
    public void Load( string _path, Stream _stream )
    {
      FDocument = _stream != null ? SvgDocument.Open<SvgDocument>( _stream )
                                  : SvgDocument.Open<SvgDocument>( _path ) ;
      SvgViewBox vb = FDocument.ViewBox ;
      if ( vb.Width > 0 && vb.Height > 0 )
        FViewBox = new RectangleF( vb.MinX, vb.MinY, vb.Width, vb.Height ) ;
      else
      {
        SizeF sz = FDocument.GetDimensions() ;
        FViewBox = new RectangleF( 0, 0, Math.Max( 1, sz.Width ), Math.Max( 1, sz.Height ) ) ;
      }
    }

    /// <summary>The picture's box, in its units.</summary>
    public RectangleF SVGViewBox { get { return FViewBox ; } }

    /// <summary>Box a shield's label is written in: the whole picture.</summary>
    public RectangleF SVGLabelBox { get { return FViewBox ; } }

    /// <summary>Bounds of a shield: the whole picture.</summary>
    public RectangleF SVGBoundryBox { get { return FViewBox ; } }

    /// <summary>The point drawn at the symbol's point: the middle of the picture.</summary>
    public PointF SVGCenterPoint
    {
      get { return new PointF( FViewBox.Left + FViewBox.Width / 2, FViewBox.Top + FViewBox.Height / 2 ) ; }
    }

    /// <summary>Draws the picture centred at _pt shifted by _offset (pixels).</summary>
    public void Draw( DRAROVEL_RendererAbstract _renderer, Point _pt, Point _offset, int _size, double _rotation,
                      string _scaleAsText, int _shadowOffset, DRAROVEL_Color _shadowColor,
                      DRAROVEL_Color _color, DRAROVEL_Color _backgroundColor )
    {
      Draw( _renderer, new PointF( _pt.X, _pt.Y ), new PointF( _offset.X, _offset.Y ), _size, _rotation,
            _scaleAsText, _shadowOffset, _shadowColor, _color, _backgroundColor ) ;
    }

    /// <summary>
    ///   Draws the picture with its larger side _size pixels long, centred at _pt shifted by
    ///   _offset, rotated by _rotation (radians); currentColor paints in _color. A shadow in
    ///   _shadowColor lies _shadowOffset pixels to the lower right; _backgroundColor (not None)
    ///   fills the picture's box first. _scaleAsText is the size as the params wrote it.
    /// </summary>
    public void Draw( DRAROVEL_RendererAbstract _renderer, PointF _pt, PointF _offset, int _size, double _rotation,
                      string _scaleAsText, int _shadowOffset, DRAROVEL_Color _shadowColor,
                      DRAROVEL_Color _color, DRAROVEL_Color _backgroundColor )
    {
      if ( FDocument == null || _renderer == null || _size < 1 ) return ;
      float mx = Math.Max( FViewBox.Width, FViewBox.Height ) ;
      int w = Math.Max( 1, (int)Math.Round( FViewBox.Width * _size / mx ) ) ;
      int h = Math.Max( 1, (int)Math.Round( FViewBox.Height * _size / mx ) ) ;
      int shadow = _shadowColor.A == 0 ? 0 : Math.Max( 0, _shadowOffset ) ;
      // a square that holds the picture turned any way, and its shadow
      int side = (int)Math.Ceiling( Math.Sqrt( (double)w * w + (double)h * h ) ) + 2 * shadow + 2 ;

      if ( _color.A != 0 )
        FDocument.Color = new SvgColourServer( Color.FromArgb( (int)_color.ARGB ) ) ;

      using ( Bitmap pic = FDocument.Draw( w, h ) )
      using ( var bmp = new Bitmap( side, side, PixelFormat.Format32bppArgb ) )
      {
        using ( Graphics g = Graphics.FromImage( bmp ) )
        {
          g.SmoothingMode = SmoothingMode.AntiAlias ;
          g.TranslateTransform( side / 2f, side / 2f ) ;
          g.RotateTransform( (float)( _rotation * 180 / Math.PI ) ) ;
          var box = new RectangleF( -w / 2f, -h / 2f, w, h ) ;
          if ( _backgroundColor.A != 0 )
            using ( var br = new SolidBrush( Color.FromArgb( (int)_backgroundColor.ARGB ) ) )
              g.FillRectangle( br, box ) ;
          if ( shadow > 0 )
          {
            var cm = new ColorMatrix( new[] {
              new float[] { 0, 0, 0, 0, 0 },
              new float[] { 0, 0, 0, 0, 0 },
              new float[] { 0, 0, 0, 0, 0 },
              new float[] { 0, 0, 0, _shadowColor.A / 255f, 0 },
              new float[] { _shadowColor.R / 255f, _shadowColor.G / 255f, _shadowColor.B / 255f, 0, 1 } } ) ;
            using ( var ia = new ImageAttributes() )
            {
              ia.SetColorMatrix( cm ) ;
              g.DrawImage( pic, new Rectangle( (int)box.X + shadow, (int)box.Y + shadow, w, h ), 0, 0, w, h,
                           GraphicsUnit.Pixel, ia ) ;
            }
          }
          g.DrawImage( pic, new Rectangle( (int)box.X, (int)box.Y, w, h ) ) ;
        }

        var pixels = new int[ side * side ] ;
        BitmapData bd = bmp.LockBits( new Rectangle( 0, 0, side, side ), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb ) ;
        try
        {
          for ( int y = 0; y < side; y++ )
            System.Runtime.InteropServices.Marshal.Copy( bd.Scan0 + y * bd.Stride, pixels, y * side, side ) ;
        }
        finally
        {
          bmp.UnlockBits( bd ) ;
        }

        int x0 = (int)Math.Round( _pt.X + _offset.X - side / 2f ) ;
        int y0 = (int)Math.Round( _pt.Y + _offset.Y - side / 2f ) ;
        object hnd = _renderer.RenderBitmapBegin() ;
        try
        {
          _renderer.RenderBitmap( hnd, pixels, new Point( side, side ), new Rectangle( x0, y0, side, side ),
                                  DRAROVEL_BitmapFormat.ARGB, DRAROVEL_BitmapLinesOrder.Down ) ;
        }
        finally
        {
          _renderer.RenderBitmapEnd( hnd ) ;
        }
      }
    }

    protected internal override void doDestroy()
    {
      FDocument = null ;
      base.doDestroy() ;
    }
  }
}
