/*
 * Holds the state of one paint pass and the conversions that every concrete renderer shares.
 * CreateContext, or its tile and printer forms, fills in the target size, resolution, font scale
 * and map-to-pixel offsets. The abstract RenderXxx and Canvas members then draw with these values,
 * and ReleaseContext drops the viewer and targets but leaves the size and transformation in place.
 * The protected fields are read directly by helpers such as CalculateLabelPosition, which tests
 * label boxes against FWidth and FHeight, and renderChartInternal, which places pies with FZoom,
 * FExtentX and FExtentY. The paint hooks give System.Drawing defaults, and the unit methods turn
 * twips into pixels or points at the current PPI.
 */
using System;
using System.Drawing;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Base of the map renderers (GDI+, SkiaSharp, SharpDX). A paint pass opens a context
    ///   (CreateContext: the viewer, its targets and size), draws the layers' shapes, labels,
    ///   charts and bitmaps through RenderXxx and the canvas primitives, and closes it
    ///   (AfterDraw, ReleaseContext). Map coordinates become pixels as
    ///   x = (X + FExtentX) * FZoom, y = (-Y + FExtentY) * FZoom.
    /// </summary>
    public abstract partial class DRAROVEL_RendererAbstract : DRAROVEL_ObjectDisposable
    {
        /// <summary>Meta object: the renderer's type.</summary>
        public abstract class MetaClass
        {
            public abstract Type ActualType();

            /// <summary>A new renderer of this type.</summary>
            public virtual object @new()
            {
                // Activator.CreateInstance needs a public parameterless constructor on that type;
                // without one it throws MissingMethodException.
                return Activator.CreateInstance( ActualType() );
            }
        }

        /// <summary>
        /// Parent, viewer and context are set by CreateContext and set to null again by
        /// ReleaseContext.
        /// </summary>
        protected internal IGIS_ViewerParent FParent;
        protected internal IGIS_Viewer FViewer;
        protected internal DRAROVEL_RendererContext FContext;
        /// <summary>
        /// The pixel shift is already folded into FExtentX and FExtentY by CreateContext; it is
        /// kept here for the Shift property.
        /// </summary>
        protected internal Point FShift;
        protected internal int FWidth;
        protected internal int FHeight;
        /// <summary>
        /// 96 PPI and a 100 percent font scale are the values in force before any CreateContext,
        /// and CreateContext falls back to them for a resolution or scale of zero or less.
        /// </summary>
        protected internal int FPPI = 96;
        protected internal int FFontScale = 100;
        /// <summary>
        /// FTileRect covers the whole target unless the tile overload of CreateContext sets a
        /// smaller rectangle, in which case FTiled becomes true.
        /// </summary>
        protected internal Rectangle FTileRect;
        protected internal bool FTiled;
        /// <summary>
        /// Zoom and the two extents form the map-to-pixel transformation; all three stay 0 when
        /// there is no viewer or its zoom is not positive, so every map point then lands on pixel
        /// 0.
        /// </summary>
        protected internal double FZoom;
        protected internal double FExtentX;
        protected internal double FExtentY;
        /// <summary>
        /// Set only by CreatePrinterContext and cleared by ReleaseContext.
        /// </summary>
        protected internal object FPrinterCanvas;

        public abstract MetaClass GetMetaClass();

        /// <summary>A new renderer of the same kind.</summary>
        public abstract DRAROVEL_RendererAbstract CreateInstance();

        public IGIS_ViewerParent Parent { get { return FParent; } set { FParent = value; } }

        public IGIS_Viewer Viewer { get { return FViewer; } }

        public DRAROVEL_RendererContext Context { get { return FContext; } }

        public int Width { get { return FWidth; } }

        public int Height { get { return FHeight; } }

        public int PPI { get { return FPPI; } }

        public int FontScale { get { return FFontScale; } }

        public Point Shift { get { return FShift; } }

        public bool Tiled { get { return FTiled; } }

        public Rectangle TileRect { get { return FTileRect; } }

        public double Zoom { get { return FZoom; } }

        public string Info { get { return fget_Info(); } }

        /// <summary>
        /// The canvas pen, brush and font go through the abstract fget/fset pairs, so each renderer
        /// keeps them in its own native form.
        /// </summary>
        public DRAROVEL_Pen CanvasPen { get { return fget_CanvasPen(); } set { fset_CanvasPen( value ); } }

        public DRAROVEL_Brush CanvasBrush { get { return fget_CanvasBrush(); } set { fset_CanvasBrush( value ); } }

        public DRAROVEL_Font CanvasFont { get { return fget_CanvasFont(); } set { fset_CanvasFont( value ); } }

        protected internal abstract DRAROVEL_Pen fget_CanvasPen();
        protected internal abstract void fset_CanvasPen( DRAROVEL_Pen _value );
        protected internal abstract DRAROVEL_Brush fget_CanvasBrush();
        protected internal abstract void fset_CanvasBrush( DRAROVEL_Brush _value );
        protected internal abstract DRAROVEL_Font fget_CanvasFont();
        protected internal abstract void fset_CanvasFont( DRAROVEL_Font _value );
        protected internal abstract string fget_Info();

        #region context

        /// <summary>
        ///   Opens a paint pass for _viewer on _context: size, resolution and the map-to-pixel
        ///   transformation of the viewer's current viewport, moved by _shift pixels.
        /// </summary>
        public virtual void CreateContext( IGIS_ViewerParent _parent, IGIS_Viewer _viewer,
                                           DRAROVEL_RendererContext _context, Point _shift,
                                           int _width, int _height, int _ppi, int _fontscale )
        {
            FParent = _parent;
            FViewer = _viewer;
            FContext = _context;
            FShift = _shift;
            FWidth = _width;
            FHeight = _height;
            FPPI = _ppi > 0 ? _ppi : 96;
            FFontScale = _fontscale > 0 ? _fontscale : 100;
            // A plain context is never tiled: its tile covers the whole target until the tile
            // overload replaces it.
            FTiled = false;
            FTileRect = new Rectangle( 0, 0, _width, _height );
            // These are reset first, so that a pass without a usable viewer does not keep the
            // previous pass's transformation.
            FZoom = 0;
            FExtentX = 0;
            FExtentY = 0;
            if ( _viewer != null && _viewer.Zoom > 0 )
            {
                FZoom = _viewer.Zoom;
                DRAROVEL_Point vp = _viewer.fget_Viewport();
                // Worked example: viewport X 100, zoom 2 and shift X 10 give FExtentX = -100 - 5 =
                // -105, so map X 100 lands at (100 - 105) * 2 = -10; the viewport point is drawn
                // at minus the shift.
                FExtentX = -vp.X - _shift.X / FZoom;
                // Y works the same way but with its sign flipped by the class formula, so a larger
                // map Y moves up the bitmap.
                FExtentY = vp.Y - _shift.Y / FZoom;
            }
        }

        /// <summary>As above, for one tile _tilerect of the whole drawing.</summary>
        public virtual void CreateContext( IGIS_ViewerParent _parent, IGIS_Viewer _viewer,
                                           DRAROVEL_RendererContext _context, Point _shift,
                                           int _width, int _height, int _ppi, int _fontscale,
                                           Rectangle _tilerect )
        {
            CreateContext( _parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale );
            // Applied after the full setup, which has just set FTileRect to the whole target.
            FTileRect = _tilerect;
            // A tile equal to (0, 0, _width, _height) counts as untiled: with an 800 by 600
            // target, the tile (0,0,800,600) gives false and (400,0,400,600) gives true.
            FTiled = _tilerect.Width != _width || _tilerect.Height != _height ||
                     _tilerect.Left != 0 || _tilerect.Top != 0;
        }

        /// <summary>Opens a pass drawing straight on a printer canvas (no viewer).</summary>
        public virtual void CreatePrinterContext( object _canvas, int _width, int _height, int _ppi, int _fontscale )
        {
            // With no viewer, the zoom and extents stay 0 and the shift is zero, so map-based
            // placement such as renderChartInternal collapses to pixel 0.
            CreateContext( null, null, null, new Point( 0, 0 ), _width, _height, _ppi, _fontscale );
            // CreateContext does not touch FPrinterCanvas, so the canvas stays set until
            // ReleaseContext.
            FPrinterCanvas = _canvas;
        }

        public abstract void RestoreContext();

        /// <summary>Closes the pass: forgets the viewer and the targets.</summary>
        public virtual void ReleaseContext()
        {
            // Only the references are dropped; width, height, zoom and extents remain from the
            // last pass until the next CreateContext.
            FParent = null;
            FViewer = null;
            FContext = null;
            FPrinterCanvas = null;
        }

        public abstract void PrepareHourglassContext();

        /// <summary>Called before the layers are drawn.</summary>
        public virtual void BeforeDraw()
        {
        }

        public abstract void AfterDraw();

        public abstract void LockTransparent( int _transparency );

        public abstract void UnlockTransparent();

        #endregion

        #region rendering

        public abstract void RenderShape( object _shp, bool _selectionOnly = false,
                                          DRAROVEL_RendererMultipassMode _outlineMode = DRAROVEL_RendererMultipassMode.Single );

        public abstract void RenderShape( object _shp, object _source, bool _selectionOnly = false,
                                          DRAROVEL_RendererMultipassMode _outlineMode = DRAROVEL_RendererMultipassMode.Single );

        public abstract void RenderLabel( object _shp );

        public abstract void RenderLabel( object _shp, ref Point[] _points );

        public abstract void RenderChart( object _shp );

        public abstract void RenderShapeFlashed( object _shp );

        public abstract object RenderBitmapBegin();

        public abstract void RenderBitmapEnd( object _handle );

        public abstract void RenderBitmap( object _handle, int[] _bmp, Point _size, Rectangle _dst,
                                           DRAROVEL_BitmapFormat _format, DRAROVEL_BitmapLinesOrder _order );


        public abstract DRAROVEL_RendererAbstractCache PrepareBitmapCache( int[] _bmp, DRAROVEL_Extent _extent, Point _size,
                                                                       int _serial, DRAROVEL_BitmapFormat _format,
                                                                       DRAROVEL_BitmapLinesOrder _order );

        public abstract void RenderBitmapCache( object _handle, DRAROVEL_RendererAbstractCache _cache, Rectangle _dst );

        public abstract void RenderEditor( object _context );

        /// <summary>
        ///   Runs _event for _sender on the renderer's current _context (all layers).
        /// </summary>
        public abstract void PaintExtra( object _sender, object _context, DRAROVEL_RendererEvent _event );

        public abstract void Update();

        public abstract void Flush();

        #endregion

        #region canvas

        public abstract object CanvasNative();

        public abstract void CanvasFontMetrics( ref char _break_char, ref int _height, ref int _ascent, ref bool _true_type );

        public abstract Point CanvasTextExtent( string _text );

        public abstract void CanvasDrawText( Rectangle _rect, string _text );

        public abstract void CanvasDrawLine( int _x1, int _y1, int _x2, int _y2 );

        public abstract void CanvasDrawPolyLine( Point[] _points );
        public abstract void CanvasDrawPolyLine( DRAROVEL_Point[] _points );
        public abstract void CanvasDrawPolyLine( Point[] _points, int _count );
        public abstract void CanvasDrawPolyLine( DRAROVEL_Point[] _points, int _count );
        public abstract void CanvasDrawPolyLine( Point[] _points, int[] _parts );
        public abstract void CanvasDrawPolyLine( DRAROVEL_Point[] _points, int[] _parts );

        public abstract void CanvasDrawRectangle( Rectangle _rect );

        public abstract void CanvasDrawEllipse( int _x, int _y, int _width, int _height );

        public abstract void CanvasDrawPie( double _angle_0, double _angle_1, int _radius, int _origin_x, int _origin_y );

        public abstract void CanvasDrawArc( int _x, int _y, int _radius, float _startAngle, float _sweepAngle );

        public abstract void CanvasDrawArc( int _x, int _y, int _width, int _height,
                                            int _startX, int _startY, int _endX, int _endY );

        public abstract void CanvasDrawPolygon( Point[] _points );
        public abstract void CanvasDrawPolygon( DRAROVEL_Point[] _points );
        public abstract void CanvasDrawPolygon( Point[] _points, int _count );
        public abstract void CanvasDrawPolygon( DRAROVEL_Point[] _points, int _count );
        public abstract void CanvasDrawPolygon( Point[] _points, int[] _parts );
        public abstract void CanvasDrawPolygon( DRAROVEL_Point[] _points, int[] _parts );

        public abstract void CanvasDrawBitmap( int[] _bmp, Point _size, Rectangle _dst,
                                               DRAROVEL_BitmapFormat _format, DRAROVEL_BitmapLinesOrder _order );


        public abstract void CanvasSetTransformation( double _angle, int _origin_x, int _origin_y );

        public abstract void CanvasClearTransformation();

        #endregion


        #region paint hooks

        // The window viewer paints through these hooks in the renderer's own bitmap kind. The base
        // works on System.Drawing bitmaps and Graphics; a renderer with other bitmaps overrides them.

        public virtual void OnPaintDrawBackground( object _canvas, DRAROVEL_Color _color )
        {
            ( _canvas as Graphics )?.Clear( System.Drawing.Color.FromArgb( (int)_color.ARGB ) );
        }

        /// <summary>
        /// Expects a System.Drawing Image, as the other bitmap hooks here do.
        /// </summary>
        public virtual int OnPaintGetBitmapWidth( object _bmp )
        {
            return ( _bmp as Image ).Width;
        }

        public virtual int OnPaintGetBitmapHeight( object _bmp )
        {
            return ( _bmp as Image ).Height;
        }

        /// <summary>Runs a paint event (Graphics based) on _context.</summary>
        public virtual void OnPaintPaintExtraEx( object _sender, object _context, DRAROVEL_PaintEvent _event )
        {
            // Does nothing when there is no handler or the context is not a Graphics, so a
            // renderer with another canvas type skips Graphics-based paint events.
            var g = _context as Graphics;
            if ( _event != null && g != null ) _event( _sender, new DRAROVEL_PaintEventArgs( g ) );
        }

        public virtual object OnPaintCreateBitmap( int _width, int _height )
        {
            // 32-bit ARGB keeps an alpha channel, so transparent areas stay transparent when the
            // bitmap is composed.
            return new Bitmap( _width, _height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
        }

        public virtual object OnPaintCreateCanvasForBitmap( object _bitmap, DRAROVEL_Color _color )
        {
            // The Graphics is returned open; the caller holds it and has to dispose it.
            Graphics g = Graphics.FromImage( _bitmap as Image );
            g.Clear( System.Drawing.Color.FromArgb( (int)_color.ARGB ) );
            return g;
        }

        /// <summary>A System.Drawing bitmap in the renderer's kind (the same one here).</summary>
        public virtual object OnPaintBitmapToFrameworkBitmap( object _bitmap )
        {
            // The base's renderer bitmaps already are System.Drawing bitmaps, so both conversions
            // hand back the same object.
            return _bitmap;
        }

        public virtual object OnPaintFrameworkBitmapToBitmap( object _bitmap )
        {
            return _bitmap;
        }

        /// <summary>Copies the renderer bitmap _srcBitmap onto the System.Drawing bitmap _dstBitmap.</summary>
        public virtual void OnPaintFrameworkBitmapToBitmap( object _srcBitmap, object _dstBitmap )
        {
            // Drawing a bitmap onto itself is skipped.
            if ( ReferenceEquals( _srcBitmap, _dstBitmap ) ) return;
            using ( Graphics g = Graphics.FromImage( _dstBitmap as Image ) )
            {
                // SourceCopy replaces destination pixels, alpha included, instead of blending
                // them, so transparent source areas clear the destination; the copy is unscaled at
                // (0, 0), so only the overlapping area changes.
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                g.DrawImageUnscaled( _srcBitmap as Image, 0, 0 );
            }
        }

        public virtual void OnPaintDrawBitmap( object _canvas, object _bitmap, RectangleF _rect )
        {
            ( _canvas as Graphics ).DrawImage( _bitmap as Image, _rect );
        }

        public virtual void OnPaintDrawBitmap( object _canvas, object _bitmap, int _transparency )
        {
            var bmp = _bitmap as Bitmap;
            // Builds the full-bitmap rectangle and delegates, so overriding the four-argument
            // overload also changes this one; here _bitmap has to be a Bitmap, not just an Image.
            OnPaintDrawBitmap( _canvas, _bitmap, _transparency, new RectangleF( 0, 0, bmp.Width, bmp.Height ) );
        }

        public virtual void OnPaintDrawBitmap( object _canvas, object _bitmap )
        {
            // Draws at the bitmap's own pixel size from the top-left corner.
            var bmp = _bitmap as Image;
            ( _canvas as Graphics ).DrawImage( bmp, 0, 0, bmp.Width, bmp.Height );
        }

        /// <summary>Draws _bitmap into _rect at _transparency percent opacity.</summary>
        public virtual void OnPaintDrawBitmap( object _canvas, object _bitmap, int _transparency, RectangleF _rect )
        {
            var bmp = _bitmap as Bitmap;
            // The whole source bitmap is mapped into _rect, and DrawRendererTransparentBitmap
            // applies _transparency.
            LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( _canvas as Graphics, bmp, _rect,
                                                             new RectangleF( 0, 0, bmp.Width, bmp.Height ), _transparency );
        }

        /// <summary>True when the context's basemap is of this renderer's kind; one of another size is cleared.</summary>
        public virtual bool OnPaintClearTopContextBaseMap( DRAROVEL_RendererContext _context, int _width, int _height )
        {
            // A basemap that is not a System.Drawing Bitmap, a null one included, reports false
            // and leaves the context as it is.
            var bmp = _context.BaseMap as Bitmap;
            if ( bmp == null ) return false;
            // A size mismatch clears the whole context, freeing every target it owns and
            // forgetting the drawing surfaces; the method still reports true.
            if ( bmp.Width != _width || bmp.Height != _height ) _context.Clear();
            return true;
        }

        /// <summary>Clears _bitmap to transparent; false when it is not of this renderer's kind.</summary>
        public virtual bool OnPaintClearBitmap( object _bitmap )
        {
            var bmp = _bitmap as Bitmap;
            if ( bmp == null ) return false;
            // Color.Transparent gives every pixel zero alpha; the temporary Graphics is disposed
            // right after.
            using ( Graphics g = Graphics.FromImage( bmp ) ) g.Clear( System.Drawing.Color.Transparent );
            return true;
        }

        public virtual void OnPaintCreateContextEx( IGIS_ViewerParent _parent, IGIS_Viewer _viewer,
                                                    DRAROVEL_RendererContext _context, Point _shift,
                                                    int _width, int _height, int _ppi, int _fontscale )
        {
            // Same as CreateContext unless a renderer overrides this hook.
            CreateContext( _parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale );
        }

        public virtual object OnPaintCopyBitmap( object _bitmap )
        {
            // Clone gives a separate Bitmap, returned as object, for the caller to keep and
            // dispose.
            return ( _bitmap as Bitmap ).Clone();
        }

        /// <summary>True for a renderer that paints the window itself (SkiaSharp); GDI+ does not.</summary>
        public virtual bool OnPaintIsActive( IntPtr _handle )
        {
            return false;
        }

        public virtual bool OnPaintValidBitmap( object _bitmap )
        {
            var bmp = _bitmap as Image;
            // Objects that are not Images, and images of zero width or height, count as invalid.
            return bmp != null && bmp.Width > 0 && bmp.Height > 0;
        }

        /// <summary>Draws a control's System.Drawing bitmap at _x, _y on the Graphics _context.</summary>
        public virtual void OnPaintDrawTransparentControl( object _context, object _bitmap, int _x, int _y )
        {
            var g = _context as Graphics;
            var bmp = _bitmap as Image;
            // Nothing is drawn unless both a Graphics and an Image are given.
            if ( g == null || bmp == null ) return;
            g.DrawImageUnscaled( bmp, _x, _y );
        }

        #endregion

        #region units

        /// <summary>The shift (pixels) that _params ask for their drawing.</summary>
        protected internal Point getOffsetPoint( DRAROVEL_ParamsVisible _params )
        {
            // Without params there is no offset.
            if ( _params == null ) return new Point( 0, 0 );
            // Each offset is converted as a signed twips value.
            return new Point( signedPixels( _params.OffsetX ), signedPixels( _params.OffsetY ) );
        }

        /// <summary>A signed size in twips (or, negative below -1, pixels kept by sign) as pixels.</summary>
        private int signedPixels( int _size )
        {
            // Unlike TwipsToPixels, this reads a negative size as twips rather than pixels and
            // restores the sign afterwards, so -1440 at 96 PPI gives -96 rather than 1440.
            return _size >= 0 ? TwipsToPixels( _size ) : -TwipsToPixels( -_size );
        }

        /// <summary>As TwipsToPixels( _size ), at least _min.</summary>
        public int TwipsToPixels( int _size, int _min )
        {
            // For example, TwipsToPixels(0, 1) gives 1, which keeps a thin line or small symbol
            // visible.
            return Math.Max( _min, TwipsToPixels( _size ) );
        }

        /// <summary>Size in twips (negative: already in pixels) as pixels at the renderer's PPI.</summary>
        public int TwipsToPixels( int _size )
        {
            // A negative size is already in pixels and only loses its sign: -5 gives 5.
            if ( _size < 0 )
                return -_size;
            // 1440 twips make an inch, so at 96 PPI one pixel is 15 twips: 720 gives 48, 8 gives 1
            // and 7 gives 0.
            return (int)Math.Round( _size * (double)FPPI / 1440.0 );
        }

        /// <summary>Size in twips (negative: pixels) as points, scaled by the font scale (percent).</summary>
        public int TwipsToPoints( int _size )
        {
            // Twips divided by 20 are points (1440 twips and 72 points per inch); a negative pixel
            // size becomes points at the current PPI, so -96 at 96 PPI is 72 points.
            double pt = _size < 0 ? -_size * 72.0 / FPPI : _size / 20.0;
            // The font scale is a percentage: 200 twips (10 points) at scale 150 gives 15.
            return (int)Math.Round( pt * FFontScale / 100.0 );
        }

        #endregion
    }
}
