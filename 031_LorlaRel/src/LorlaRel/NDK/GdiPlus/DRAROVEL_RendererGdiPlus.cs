/*
 * Renders map shapes, labels, bitmaps and editor overlays onto System.Drawing (GDI+) surfaces for
 * the DRAROVEL renderer framework. A rendering context wraps the context's bitmaps in canvases:
 * base, selection, charts, labels and an optional transparent layer. The field currentCanvas names
 * the canvas that the parameterless helpers and the Canvas* API draw on. Public entry points such
 * as RenderShape, RenderLabel and the Canvas* methods point currentCanvas at the right canvas and
 * restore it in finally blocks. Each shape goes through a ref context struct and static helpers
 * that convert map coordinates to pixels as (x + FExtentX) * FZoom and (-y + FExtentY) * FZoom.
 * Those helpers thin the vertices, then set up pen and brush on the canvas and draw through shared
 * primitives such as drawPolyPolygon and drawPolyline.
 */
namespace LorlaRel.NDK.GdiPlus
{
	using System;
	using System.Drawing;

	using LorlaRel.RTL;

	public partial class DRAROVEL_RendererGdiPlus : DRAROVEL_RendererAbstract
    {
        #region types
        /// <summary>
        /// State for one marker draw. It holds the pixel centre, the pixel size, the chosen style
        /// and the marker parameters. markerX, markerY and markerPoint read it to turn offsets in
        /// 1/128 of the size into pixels.
        /// </summary>
        internal struct MarkerContext
        {
            /// <summary>
            /// Marker centre in screen pixels; every marker vertex is an offset from it.
            /// </summary>
            public Point _pt;
            /// <summary>
            /// Marker size in pixels. An offset of 64 moves half of this value from the centre.
            /// </summary>
            public int isize;
            /// <summary>
            /// Style that is actually drawn; drawMarker forces Box when the size is below 3 pixels.
            /// </summary>
            public DRAROVEL_MarkerStyle style;
            public DRAROVEL_RendererGdiPlus renderer;
            public DRAROVEL_ParamsMarker _marker;
        }

        /// <summary>
        /// Screen position of the current point of a multipoint, plus the constant pixel shift from
        /// getOffsetPoint that is added to each point.
        /// </summary>
        internal struct MultiPointPosition
        {
            public int pt_x;
            public Point offset;
            public int pt_y;
        }

        /// <summary>
        /// Screen position of a single point shape, with the pixel shift from the marker parameters
        /// already folded into pt_x and pt_y.
        /// </summary>
        internal struct PointPosition
        {
            public int pt_x;
            public Point offset;
            public int pt_y;
        }

        /// <summary>
        /// Holds the GraphicsPath that addClipPolygon builds and hands to addClipRegion;
        /// addClipPolygon frees it.
        /// </summary>
        internal struct PathContext
        {
            public System.Drawing.Drawing2D.GraphicsPath graphics_path;
        }

        /// <summary>
        /// Per-part pixel buffer for an arc. draw_buf is grown to the part size before each
        /// prepareArcPart call and shrunk by it to the kept vertex count.
        /// </summary>
        internal struct ArcBuffer
        {
            public Point offset;
            public Point[] draw_buf;
        }

        /// <summary>
        /// Inputs for drawing one polygon; rect_screen is the full renderer area and is used to
        /// rebuild the clip after a symbol fill.
        /// </summary>
        internal struct PolygonContext
        {
            public DRAROVEL_ShapePolygon _shp;
            public DRAROVEL_RendererGdiPlus renderer;
            public RectangleF rect_screen;
            public DRAROVEL_ParamsArea params_area;
            public bool _selectionOnly;
        }

        /// <summary>
        /// Pixel vertices of all kept polygon parts stored back to back, plus per-part counts, so
        /// one buffer feeds drawPolyPolygon and the clip builder.
        /// </summary>
        internal struct PolygonBuffer
        {
            public Point offset;
            public Point[] draw_buf;
            /// <summary>
            /// Vertex count of each kept part in draw_buf order; the first num_parts entries are
            /// valid.
            /// </summary>
            public int[] part_buf;
            /// <summary>
            /// Per-part flag; preparePolygonClip adds a part to the clip region only when it is
            /// non-zero, and preparePolygonParts sets it to 1 for every kept part.
            /// </summary>
            public byte[] hole_buf;
            /// <summary>
            /// Number of kept parts, as returned by preparePolygonParts; parts that collapse to no
            /// vertices are not counted.
            /// </summary>
            public int num_parts;
        }

        /// <summary>
        /// Loop state for building the clip region from polygon parts; it is passed by ref between
        /// preparePolygonClip and preparePolygonClipPart.
        /// </summary>
        internal struct ClipPartContext
        {
            /// <summary>
            /// Index of the part being added to the clip.
            /// </summary>
            public int i;
            /// <summary>
            /// Offset in draw_buf where part i starts, summed from the earlier part counts.
            /// </summary>
            public int isize;
            /// <summary>
            /// Length of localBuf. It equals the part count, plus two when every vertex of the part
            /// coincides.
            /// </summary>
            public int part_len;
            /// <summary>
            /// Copy of the current part, padded for degenerate parts, handed to addClipPolygon.
            /// </summary>
            public Point[] localBuf;
        }

        /// <summary>
        /// Inputs for drawing a single point shape.
        /// </summary>
        internal struct PointContext
        {
            public DRAROVEL_ShapePoint _shp;
            public DRAROVEL_RendererGdiPlus renderer;
            public DRAROVEL_ParamsMarker params_marker;
            public bool _selectionOnly;
            /// <summary>
            /// Symbol rotation after the layer's symboling mode has added the viewer rotation or
            /// not; it is set only when a symbol is drawn.
            /// </summary>
            public double angle;
        }

        /// <summary>
        /// Inputs for drawing a multipoint shape; angle is filled in only on the symbol path.
        /// </summary>
        internal struct MultiPointContext
        {
            public DRAROVEL_ShapeMultiPoint _shp;
            public DRAROVEL_RendererGdiPlus renderer;
            public DRAROVEL_ParamsMarker params_marker;
            public double angle;
            public bool _selectionOnly;
        }

        /// <summary>
        /// Inputs for drawing an arc shape.
        /// </summary>
        internal struct ArcContext
        {
            public DRAROVEL_ShapeArc _shp;
            public DRAROVEL_RendererGdiPlus renderer;
            public DRAROVEL_ParamsLine params_line;
            public bool _selectionOnly;
            /// <summary>
            /// Bit flags that pick the passes. Outline draws the wider under-stroke, Line draws the
            /// line itself, and both may be set.
            /// </summary>
            public DRAROVEL_RendererMultipassMode _outlineMode;
        }

        /// <summary>
        /// Working state for placing one label. renderLabelShape fills it in step by step and
        /// passes it to the label helpers by ref.
        /// </summary>
        internal struct LabelContext
        {
            public DRAROVEL_RendererGdiPlus renderer;
            public DRAROVEL_Shape _shp;
            public double angle;
            /// <summary>
            /// Label anchor in screen pixels: the shape's PointOnShape converted with the zoom,
            /// plus the label offset. It is also the rotation origin when the angle is non-zero.
            /// </summary>
            public int pt_origin_x;
            public int pt_origin_y;
            public DRAROVEL_ParamsLabel params_label;
            public System.Drawing.Rectangle rct;
            /// <summary>
            /// Pixel distance between the anchor and the label. It grows with the marker, the chart
            /// and the label outline.
            /// </summary>
            public int gap;
            /// <summary>
            /// Sine and cosine of the label angle; they are set only when the angle is non-zero and
            /// stay zero otherwise.
            /// </summary>
            public double ssin;
            public double scos;
            public String txt;
            /// <summary>
            /// When true, the placement helpers may record the label outline points into _points,
            /// which renderLabelShape copies back to the caller in its finally block.
            /// </summary>
            public bool _savePoints;
            public System.Drawing.Point[] _points;
            public DRAROVEL_LabelAlignment label_alignment;
        }

        /// <summary>
        /// Inputs for drawing a shape's parts as edit outlines.
        /// </summary>
        internal struct EditedShapeContext
        {
            public DRAROVEL_Shape _shp;
            public DRAROVEL_RendererGdiPlus renderer;
            /// <summary>
            /// Reused pixel buffer: grown to the part size before prepareEditedPart and shrunk by
            /// it to the kept count.
            /// </summary>
            public Point[] draw_buf;
        }

        /// <summary>
        /// Units and coordinate system used to measure and print edge lengths in the editor.
        /// </summary>
        internal struct EdgeLengthsContext
        {
            public DRAROVEL_RendererGdiPlus renderer;
            public DRAROVEL_CSUnits lcs_units;
            public DRAROVEL_CSCoordinateSystem lcs;
            public DRAROVEL_Shape _shp;
            /// <summary>
            /// True when the layer's coordinate system has a non-zero EPSG code; edgeLength then
            /// measures with that system rather than with plain planar distance.
            /// </summary>
            public bool valid_cs;
        }
        #endregion  //types

        #region Class

        /// <inheritdoc/>
        public class MetaClass : DRAROVEL_RendererAbstract.MetaClass
        {
            #pragma warning disable 1591

            /// <summary>
            /// Protected constructor; outside code reaches the metaclass through the static
            /// Instance.
            /// </summary>
            protected internal MetaClass( )
                : base( ){
          
            }

            /// <summary>
            /// Builds the single shared metaclass once, when the type is first used.
            /// </summary>
            static MetaClass(){
              
                Instance = new DRAROVEL_RendererGdiPlus.MetaClass ( );
            }

            /// <summary>
            /// Shared metaclass returned by GetMetaClass for every renderer instance.
            /// </summary>
            public static readonly DRAROVEL_RendererGdiPlus.MetaClass Instance;


            /// <summary>
            /// Reports the renderer type that this metaclass describes.
            /// </summary>
            public override Type ActualType( ){ return typeof( DRAROVEL_RendererGdiPlus  ); }

            /// <summary>
            /// Factory that creates a fresh renderer with its own drawing cache.
            /// </summary>
            public object @new( ){
               return new DRAROVEL_RendererGdiPlus( );
            }

            #pragma warning restore 1591
        }
        #endregion  //Class

        /// <summary>
        /// Sentinel size. A marker size equal to it is replaced by the viewer's selection width,
        /// and line or outline widths equal to it are left out of the selection width sums.
        /// </summary>
        internal const int GIS_RENDER_SIZE = -268435455 ;

        #region internal variables
        /// <summary>
        /// Canvas over the context's base map bitmap, or over the printer Graphics. RenderShape
        /// does nothing while it is null.
        /// </summary>
        internal DRAROVEL_CanvasInternal baseCanvas ;
        /// <summary>
        /// Canvas for selection highlights. It is created lazily by prepareSelectionCanvas and may
        /// be the same object as baseCanvas.
        /// </summary>
        internal DRAROVEL_CanvasInternal selectionCanvas ;
        /// <summary>
        /// Canvas for charts. It is created lazily by prepareChartsCanvas and is baseCanvas when
        /// the context has no chart bitmap.
        /// </summary>
        internal DRAROVEL_CanvasInternal chartsCanvas ;
        /// <summary>
        /// Canvas for labels. It is created lazily by prepareLabelsCanvas and is baseCanvas when
        /// the context has no label bitmap.
        /// </summary>
        internal DRAROVEL_CanvasInternal labelsCanvas ;
        /// <summary>
        /// Canvas wrapped around the Graphics given to renderEditorShape; it is non-null only
        /// during that call.
        /// </summary>
        internal DRAROVEL_CanvasInternal editorCanvas ;
        /// <summary>
        /// Off-screen bitmap that exists between LockTransparent and UnlockTransparent, and is then
        /// blended into the base canvas.
        /// </summary>
        internal System.Drawing.Bitmap transparentBitmap = default(System.Drawing.Bitmap);
        internal System.Drawing.Graphics transparentGraphics = default(System.Drawing.Graphics);
        /// <summary>
        /// When set, RenderShape and RenderBitmap draw here instead of on the base canvas.
        /// </summary>
        internal DRAROVEL_CanvasInternal transparentCanvas = default(DRAROVEL_CanvasInternal);
        /// <summary>
        /// Colour used for selection pens and brushes; prepareSelectionCanvas may scale its alpha.
        /// </summary>
        internal DRAROVEL_Color selectionColor = default(DRAROVEL_Color);
        /// <summary>
        /// Target of every helper that takes no canvas argument and of the Canvas* API. Callers
        /// that swap it restore it in finally blocks.
        /// </summary>
        internal DRAROVEL_CanvasInternal currentCanvas = default(DRAROVEL_CanvasInternal);
        /// <summary>
        /// Manhattan pixel distance under which consecutive vertices are merged; RestoreContext
        /// sets it to 1.
        /// </summary>
        internal int simplifyTolerance;
        /// <summary>
        /// Lower bound for the selection simplification tolerance in drawPolygonShape;
        /// RestoreContext sets it to 2.
        /// </summary>
        internal int minSelectionTolerance;
        /// <summary>
        /// Set during renderEditorShape. While set, renderArc and renderPolygon draw edit outlines
        /// instead of the normal style.
        /// </summary>
        internal bool editorMode = false;
        /// <summary>
        /// Source shape of the shape being drawn. getSourceOrigin reads its extent to anchor pen
        /// and brush patterns, and it is null between shape draws.
        /// </summary>
        internal Object currentSource = default(Object);
        /// <summary>
        /// Cache of native brushes and pens passed to every GetNativeBrush and GetNativePen call;
        /// it is created in the constructor and freed in doDestroy.
        /// </summary>
        internal Object drawingCache = default(Object);
        /// <summary>
        /// True only inside RenderShapeFlashed; it changes how the selection canvas is prepared.
        /// </summary>
        internal bool flashing = false;
        /// <summary>
        /// True only while PaintExtra raises its event; it sends selection drawing to the base
        /// canvas.
        /// </summary>
        internal bool paintingExtra = false;
        #endregion internal variables

        /// <summary>
        /// Picks the canvas and colour for selection highlights, once per draw: an existing
        /// selectionCanvas is kept until AfterDraw clears it. With a separate selection bitmap the
        /// colour is used as is. On the base canvas the colour's alpha is scaled by a percentage.
        /// For example, alpha 200 at 60 percent gives 120.
        /// </summary>
        internal void prepareSelectionCanvas(bool _useTransparency , bool _onBaseCanvas ) {
          
            if ( selectionCanvas!= null)
                return;

            int selectionSize ;
            // With a viewer, the percentage is its SelectionTransparency when transparency is
            // requested and 100 otherwise. Without a viewer the colour is red and the percentage
            // is 60.
            if ( Viewer != null)
            {
                selectionColor = Viewer.SelectionGisColor;
                if ( _useTransparency)
                    selectionSize = Viewer.SelectionTransparency;
                else
                    selectionSize = 100 ;
            }
            else 
            {
                selectionColor = DRAROVEL_Color.Red;
                selectionSize = 60;
            }

            // A selection bitmap created on demand is handed to the context, so later calls see
            // Context.Selection as non-null.
            if ( !_onBaseCanvas && Context.SelectionOnDemand) {
              
                Context.AssignSelection ( __Global.CreateRendererTransparentBitmap( Width,Height), true) ;
            }

            // Drawing on the base canvas is requested when PaintExtra is active; otherwise a
            // separate bitmap is used whenever the context has one.
            if ( !_onBaseCanvas && (Context.Selection!= null) ) {
               
                selectionCanvas = new DRAROVEL_CanvasInternal ( Context.Selection as Image ) ;
                selectionCanvas.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                selectionCanvas.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // Clips to the renderer area and fixes pixel units so that coordinates match those
                // on the base canvas.
                selectionCanvas.Graphics.SetClip(new Rectangle (0,0,Width,Height));
                selectionCanvas.Graphics.PageUnit  = GraphicsUnit.Pixel;
            }
            else
            {
                // Sharing baseCanvas means AfterDraw must only drop this reference; the base
                // canvas is freed by ReleaseContext.
                selectionCanvas = baseCanvas ;
                selectionColor = DRAROVEL_Color.FromARGB( (byte)(( ( selectionColor.A *  (selectionSize)) / 100) ), selectionColor.R, selectionColor.G, selectionColor.B);
            }
        }

        /// <summary>
        /// Same lazy pattern as the selection canvas: the chart bitmap is created on demand when
        /// the context asks, and baseCanvas is the fallback. The result holds until AfterDraw
        /// resets it.
        /// </summary>
        internal void prepareChartsCanvas() {
          
            if ( chartsCanvas!= null)
            {
              
                return;
            }
            // AssignCharts stores the new bitmap in the context, so the Context.Charts check below
            // then succeeds.
            if (Context.ChartsOnDemand) {
              
                Context.AssignCharts ( __Global.CreateRendererTransparentBitmap( Width,Height), true) ;
            }

            if ( (Context.Charts!= null) )  {

                chartsCanvas = new DRAROVEL_CanvasInternal ( Context.Charts as Image ) ;
                chartsCanvas.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                chartsCanvas.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                chartsCanvas.Graphics.SetClip( new Rectangle (0,0,Width,Height));
                chartsCanvas.Graphics.PageUnit  = GraphicsUnit.Pixel;
            }
            else
                chartsCanvas = baseCanvas ;
        }

        /// <summary>
        /// Lazily binds labelsCanvas to the context's label bitmap, creating it when the context
        /// wants labels on demand, and falls back to baseCanvas.
        /// </summary>
        internal void prepareLabelsCanvas() {
          
            if ( labelsCanvas!= null)
                return;

            if ( Context.LabelsOnDemand)
                Context.AssignLabels ( __Global.CreateRendererTransparentBitmap(Width,Height), true  );

            if (Context.Labels!= null)
            {
              
                labelsCanvas = new DRAROVEL_CanvasInternal (Context.Labels as Image ) ;
                labelsCanvas.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                labelsCanvas.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                labelsCanvas.Graphics.SetClip(new Rectangle(0,0,Width,Height));
                labelsCanvas.Graphics.PageUnit  = GraphicsUnit.Pixel;
            }
            else
                labelsCanvas = baseCanvas ;
        }

        /// <summary>
        /// Canvas pen, brush and font properties read and write currentCanvas, so their values
        /// follow any canvas swap made by RenderLabel, RenderChart or the editor helpers.
        /// </summary>
        protected internal override DRAROVEL_Pen fget_CanvasPen()
        {
            DRAROVEL_Pen result =
                      currentCanvas.CanvasPen;
            return result;
        }

        protected internal override void fset_CanvasPen(DRAROVEL_Pen _value)
        { currentCanvas.CanvasPen = _value ; }

        protected internal override DRAROVEL_Brush fget_CanvasBrush()
        {
            DRAROVEL_Brush result =
                      currentCanvas.CanvasBrush;
            return result;
        }

        protected internal override void fset_CanvasBrush(DRAROVEL_Brush _value)
        {
              currentCanvas.CanvasBrush = _value;
        }

        protected internal override DRAROVEL_Font fget_CanvasFont()
        {
            DRAROVEL_Font result =
                      currentCanvas.CanvasFont;
            return result;
        }

        protected internal override void fset_CanvasFont(DRAROVEL_Font _value)
        {
              currentCanvas.CanvasFont = _value;
        }

        /// <summary>
        /// Fixed identification string for this renderer.
        /// </summary>
        protected internal override String fget_Info()
        {
          
              String result = "[DRAROVEL_RendererGdiPlus:System.Drawing.Graphics]" ;
              return result;
        }

        /// <summary>
        /// Gives the pixel position of the top-left corner of the current source shape's projected
        /// extent, or (0,0) when no source is set. setupPen and setupBrush use it as the pattern
        /// offset. Each coordinate is floored at -1073741824 before rounding so that the int cast
        /// stays in range. For example, XMin 10, FExtentX -5 and FZoom 2 give x = 10.
        /// </summary>
        internal Point getSourceOrigin(){
          
            if ( currentSource == null ) 
                return new System.Drawing.Point( 0, 0);
            else 
            {
                // currentSource is expected to be a DRAROVEL_Shape; the render* methods set it
                // from their _source argument.
                DRAROVEL_Extent e = (currentSource as DRAROVEL_Shape).ProjectedExtent;

                // Y is negated because map Y grows upwards while screen Y grows downwards.
                double _x = (e.XMin + FExtentX) * FZoom;
                double _y = (-e.YMax + FExtentY) * FZoom;
                int _xs = 0, _ys = 0 ;

                if ( (_x > -1073741824.0) && ( _y > -1073741824.0)  ){

                    _xs = (int)__Global.RoundS( _x ) ;
                    _ys = (int)__Global.RoundS( _y ) ;
                }
                else
                {  
                    // Max only raises the coordinate that is below the floor, so the other
                    // coordinate passes through unchanged.
                    _xs = (int)__Global.RoundS( __Global.Max( _x, -1073741824.0) ) ;
                    _ys = (int)__Global.RoundS( __Global.Max( _y, -1073741824.0) ) ;
                }

                return new System.Drawing.Point( _xs, _ys );
            }
        }

        /// <summary>
        /// Configures the canvas's native pen wrapper, creating it on first use. Width 0 gives a
        /// Clear pen whatever _style is. A non-empty bitmap replaces the pattern. The RenderColor
        /// sentinel becomes None. The pattern offset comes from getSourceOrigin, so the result
        /// depends on currentSource at call time.
        /// </summary>
        internal void setupPen(
                                DRAROVEL_CanvasInternal _cnv ,
                                DRAROVEL_Color _color ,
                                DRAROVEL_PenStyle _style ,
                                DRAROVEL_Bitmap _bitmap ,
                                DRAROVEL_BrushStyle _pattern ,
                                DRAROVEL_LineCap _line_cap,
                                DRAROVEL_LineJoin _line_join,
                                int _width 
                              ) {
          
            if ( _cnv.NativePen == null)
                _cnv.NativePen = new Internal.DRAROVEL_XPen () ;

            // Zero width is turned into a Clear style so that later draws with this pen produce no
            // stroke.
            if ( _width == 0)
                (_cnv.NativePen as Internal.DRAROVEL_XPen).Style = DRAROVEL_PenStyle.Clear ;
            else
                (_cnv.NativePen as Internal.DRAROVEL_XPen).Style = _style ;

            // When a bitmap is given, BrushStyle is left as it was; only the no-bitmap branch sets
            // the pattern.
            if ( !DRAROVEL_Bitmap.IsNilOrEmpty ( _bitmap) )
            {
              
                (_cnv.NativePen as Internal.DRAROVEL_XPen).Bitmap = _bitmap ;
            }
            else
            {
              
                (_cnv.NativePen as Internal.DRAROVEL_XPen).Bitmap = null ;
                (_cnv.NativePen as Internal.DRAROVEL_XPen).BrushStyle = _pattern ;
            }
            (_cnv.NativePen as Internal.DRAROVEL_XPen).Width = _width ;
            // Colours are compared by packed ARGB. A colour equal to the RenderColor sentinel is
            // stored as None and is not drawn literally.
            if (_color.ARGB == DRAROVEL_Color.RenderColor.ARGB)
            {
              
                (_cnv.NativePen as Internal.DRAROVEL_XPen).Color = DRAROVEL_Color.None ;
            }
            else{
              
                (_cnv.NativePen as Internal.DRAROVEL_XPen).Color = _color ;
            }
            (_cnv.NativePen as Internal.DRAROVEL_XPen).LineCap = _line_cap ;
            (_cnv.NativePen as Internal.DRAROVEL_XPen).LineJoin = _line_join ;
            (_cnv.NativePen as Internal.DRAROVEL_XPen).Offset = getSourceOrigin() ;
            (_cnv.NativePen as Internal.DRAROVEL_XPen).PPI = PPI ;
        }

        /// <summary>
        /// Configures the canvas's native brush wrapper in the same way as setupPen. It expects
        /// _cnv.NativeBrush to already hold a brush wrapper, because it never creates one.
        /// </summary>
        internal void setupBrush(
                                DRAROVEL_CanvasInternal _cnv ,
                                DRAROVEL_Color _color ,
                                DRAROVEL_Bitmap _bitmap ,
                                DRAROVEL_BrushStyle _pattern 
                              ) {
          
            // A bitmap brush always gets Solid style so that the bitmap is painted, ignoring
            // _pattern.
            if ( !DRAROVEL_Bitmap.IsNilOrEmpty ( _bitmap) )
            {
              
                (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Bitmap = _bitmap ;
                (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Style = DRAROVEL_BrushStyle.Solid ;
            }
            else
            {
              
                (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Bitmap = null ;
                (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Style = _pattern ;
            }
            // The RenderColor sentinel becomes None, as in setupPen.
            if (_color.ARGB == DRAROVEL_Color.RenderColor.ARGB)
            {
              
                (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Color = DRAROVEL_Color.None ;
            }
            else{
              
                (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Color = _color ;
            }
            (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Offset = getSourceOrigin() ;
            (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).PPI = PPI ;
        }

        /// <summary>
        /// Copies the four low style bits and sets up the native font. The size is converted from
        /// points at PPI to device units at the Graphics DPI, then scaled by FontScale percent,
        /// with a floor of 1. For example, 10 pt, PPI 192, DpiX 96 and FontScale 100 give 20.
        /// </summary>
        internal void setupFont(
                                DRAROVEL_CanvasInternal _cnv ,
                                String _fontName ,
                                int _fontSize ,
                                DRAROVEL_FontStyle _fontStyle ,
                                DRAROVEL_Color _fontColor 
                            ) {
            // Only bits 1, 2, 4 and 8 of _fontStyle are kept. For example, style 5 stays 5, while
            // a value of 16 alone becomes 0.
            DRAROVEL_FontStyle style = (DRAROVEL_FontStyle)0 ;
            if( ( 1 &  (int)_fontStyle ) != 0 )
                style = (DRAROVEL_FontStyle)((int)style + 1);
            if( ( 2 &  (int)_fontStyle ) != 0 )
                style =(DRAROVEL_FontStyle)((int)style + 2);
            if( ( 4 &  (int)_fontStyle ) != 0 )
                style =(DRAROVEL_FontStyle)((int)style + 4);
            if( ( 8 &  (int)_fontStyle ) != 0 )
                style =(DRAROVEL_FontStyle)((int)style + 8);

            // The font wrapper is created on first use and reused afterwards, so each call
            // overwrites name, size, style and colour.
            if ( _cnv.NativeFont == null)
                _cnv.NativeFont = new Internal.DRAROVEL_XFont () ;

            (_cnv.NativeFont as Internal.DRAROVEL_XFont ).Name = _fontName ;
            (_cnv.NativeFont as Internal.DRAROVEL_XFont ).Size = (int)Math.Max( 1, __Global.RoundS( ((_fontSize * PPI) / (double)_cnv.Graphics.DpiX) * FontScale / 100.0 )) ;
            (_cnv.NativeFont as Internal.DRAROVEL_XFont).Style = style ;
            (_cnv.NativeFont as Internal.DRAROVEL_XFont ).Color = _fontColor;
        }

        /// <summary>
        /// Draws on currentCanvas with its current pen and brush.
        /// </summary>
        internal void drawRectangle( int _x1 , int _y1 ,  int _x2 , int _y2 ) {
            drawRectangle ( _x1,_y1,_x2,_y2,currentCanvas );
        }

        /// <summary>
        /// Fills and outlines the rectangle whose corners are (_x1,_y1) and (_x2,_y2), honouring
        /// the canvas DrawFills and DrawOutlines switches. The caller must pass _x1 &lt;= _x2 and
        /// _y1 &lt;= _y2. CanvasDrawRectangle sorts the corners for this.
        /// </summary>
        internal void drawRectangle( int _x1 , int _y1 ,  int _x2 , int _y2, DRAROVEL_CanvasInternal _cnv ) {
            // The width and height are plain differences. For example, 10..20 gives 10, so the
            // fill covers x 10 to 19.
            int lenX = _x2-_x1;
            int lenY = _y2-_y1;
            // A null native brush, for example from a Clear style, skips the fill silently.
            if ( _cnv.DrawFills ) {
              
                Brush brush = (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).GetNativeBrush((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( brush != null)
                {
                    _cnv.Graphics.FillRectangle( brush, new Rectangle( _x1, _y1, lenX, lenY)) ;
                }
            }
            if ( _cnv.DrawOutlines ) {
              
                System.Drawing.Pen pen = (_cnv.NativePen as Internal.DRAROVEL_XPen).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                // Degenerate outlines: identical corners draw a 1x1 rectangle, and a zero width or
                // height draws a line, because DrawRectangle with a zero side would draw nothing
                // useful.
                if ( pen != null)
                    if ((lenX == 0) && (lenY == 0))
                        _cnv.Graphics.DrawRectangle(pen, new Rectangle(_x1, _y1, 1, 1));
                    else if ((lenX == 0) || (lenY == 0))
                        _cnv.Graphics.DrawLine(pen, _x1, _y1, _x2, _y2);
                    else
                        _cnv.Graphics.DrawRectangle(pen, new Rectangle(_x1, _y1, lenX, lenY));
            }
        }

        /// <summary>
        /// Draws on currentCanvas with its current pen and brush.
        /// </summary>
        internal void drawEllipse( int _x1 , int _y1 ,  int _x2 , int _y2 ){
          
            drawEllipse (_x1 , _y1 , _x2 , _y2 , currentCanvas ) ;
        }

        /// <summary>
        /// Fills and outlines the ellipse inside the inclusive box from (_x1,_y1) to (_x2,_y2). The
        /// ellipse is one pixel larger than the difference.
        /// </summary>
        internal void drawEllipse( int _x1 , int _y1 ,  int _x2 , int _y2, DRAROVEL_CanvasInternal _cnv ) {
            if ( _cnv.DrawFills )
            {
              
                Brush brush = (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).GetNativeBrush((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( brush!= null)
                {
                  
                    // The +1 makes the box inclusive. For example, x 10..20 gives width 11.
                    _cnv.Graphics.FillEllipse( brush, _x1 , _y1 , _x2-_x1+1, _y2-_y1+1 ) ;
                }
            }
            if ( _cnv.DrawOutlines )
            {
              
                System.Drawing.Pen pen = (_cnv.NativePen as Internal.DRAROVEL_XPen).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( pen!= null)
                    _cnv.Graphics.DrawEllipse( pen, _x1 , _y1 , _x2-_x1+1, _y2-_y1+1 );
            }
        }

        /// <summary>
        /// Fills and outlines a closed polygon on currentCanvas. A null or empty array, or fewer
        /// than three points, draws nothing.
        /// </summary>
        internal void drawPolygon( Point[] _points )
        {
          
            int length_ = default(int);;
            if (_points== null)
                length_ = 0 ;
            else
                length_ = _points.Length ;

            // The guard is equivalent to length_ < 3.
            if ( ( length_ -1+1) < 3) 
                return;

            if ( currentCanvas.DrawFills ) {
              
                Brush brush = (currentCanvas.NativeBrush as Internal.DRAROVEL_XBrush).GetNativeBrush((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( brush!= null)
                {
                  
                    currentCanvas.Graphics.FillPolygon( brush, _points ) ;
                }
            }
            if ( currentCanvas.DrawOutlines )
            {
              
                System.Drawing.Pen pen = (currentCanvas.NativePen as Internal.DRAROVEL_XPen).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( pen!= null)
                {
                  
                    currentCanvas.Graphics.DrawPolygon( pen, _points ) ;
                }
            }
        }

        /// <summary>
        /// Draws only the first _buffer_len entries of _points as a polygon on currentCanvas.
        /// _points must hold at least that many entries.
        /// </summary>
        internal void drawPolygonBuffer(Point[] _points ,
                              int    _buffer_len )
        {
            Point[] buf = null ;
            if ( _buffer_len < 3)
                return ;

            // Copies into an array of exactly _buffer_len entries, because FillPolygon and
            // DrawPolygon take the whole array.
            Array.Resize < Point > ( ref buf, (_buffer_len )) ;
            for( int i = 0 ; i <=  _buffer_len-1 ; i ++)
                buf[i] = _points[ i ];

            if ( currentCanvas.DrawFills )
            {
              
                Brush brush = (currentCanvas.NativeBrush as Internal.DRAROVEL_XBrush).GetNativeBrush((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( brush!= null)
                {
                  
                    currentCanvas.Graphics.FillPolygon( brush, buf);
                }
            }
            if ( currentCanvas.DrawOutlines )
            {
              
                System.Drawing.Pen pen = (currentCanvas.NativePen as Internal.DRAROVEL_XPen).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( pen!= null)
                {
                  
                    currentCanvas.Graphics.DrawPolygon( pen, buf) ;
                }
            }
        }

        /// <summary>
        /// Returns early when fewer than three vertices are declared; otherwise the whole _points
        /// array is filled and outlined on _cnv.
        /// </summary>
        internal void drawPolygonPart(Point[] _points ,
                              int    _start ,
                              int    _len ,
                              DRAROVEL_CanvasInternal _cnv)
        {
          
            if ( _len < 3)
                return ;

            if ( _cnv.DrawFills )
            {
              
                Brush brush = (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).GetNativeBrush((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( brush!= null)
                {
                  
                    _cnv.Graphics.FillPolygon( brush, _points ) ;
                }
            }
            if ( _cnv.DrawOutlines )
            {
              
                System.Drawing.Pen pen = (_cnv.NativePen as Internal.DRAROVEL_XPen).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( pen!= null)
                {
                  
                    _cnv.Graphics.DrawPolygon( pen, _points ) ;
                }
            }
        }

        /// <summary>
        /// Floating-point variant: it converts every DRAROVEL_Point to a PointF and then fills and
        /// outlines the polygon on _cnv.
        /// </summary>
        internal void drawPolygonPart(DRAROVEL_Point[] _points ,
                              int    _start ,
                              int    _len ,
                              DRAROVEL_CanvasInternal _cnv)
        {
            PointF[] buf = null ;
            if ( _len < 3)
                return ;

            // The conversion is skipped when nothing would be drawn.
            if ( _cnv.DrawFills || _cnv.DrawOutlines)
            {
              
                Array.Resize < PointF > ( ref buf, (_points!=null ? _points.Length : 0 )) ;
                if ( buf!= null)

                    for( int i = 0 ; i <=  buf.Length-1  ; i ++)
                        buf [i] = new PointF ( (float)_points[i].X, (float)_points[i].Y);
            }


            if ( _cnv.DrawFills )
            {

                Brush brush = (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).GetNativeBrush((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( brush!= null)
                {
                  
                    _cnv.Graphics.FillPolygon( brush, buf ) ;
                }
            }
            if ( _cnv.DrawOutlines )
            {
              
                System.Drawing.Pen pen = (_cnv.NativePen as Internal.DRAROVEL_XPen).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
                if ( pen!= null)
                {
                  
                    _cnv.Graphics.DrawPolygon( pen, buf) ;
                }
            }
        }

        /// <summary>
        /// Draws on currentCanvas.
        /// </summary>
        internal void drawPolyPolygon(Point[] _points ,
                              int[]  _parts ,
                              int    _num_parts )
        {
          
            drawPolyPolygon (_points , _parts , _num_parts , currentCanvas ) ;
        }

        /// <summary>
        /// Fills a multi-part polygon as one GDI+ polygon and then strokes each part separately.
        /// During the fill the pen width is set to 0, and it is restored in finally before the
        /// outlines are drawn. The outline pass runs even when the brush is Clear or the fill
        /// throws.
        /// </summary>
        internal void drawPolyPolygon(Point[] _points ,
                              int[]  _parts ,
                              int    _num_parts ,
                              DRAROVEL_CanvasInternal _cnv)
        {
            Point[] points = null;
            int len = default(int);
            int width ;
       
            // The original width is saved so that the finally block can restore it after the fill
            // pass.
            width = (_cnv.NativePen as Internal.DRAROVEL_XPen).Width ;
            try {
                // A Clear brush skips the merged fill entirely.
                if ( (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Style != DRAROVEL_BrushStyle.Clear)
                {
                    (_cnv.NativePen as Internal.DRAROVEL_XPen).Width = 0 ;
                    // Merged length: the sum of part sizes plus one return-to-start vertex for
                    // each part after the first. For example, parts {4,3} give 7 + 2 - 1 = 8
                    // vertices.
                    len = 0 ;
                    for ( int i = 0; i <  _num_parts ; i ++) 
                        len += _parts[i] ;

                    len = ( len  +  _num_parts ) - 1  ;

                    Array.Resize < Point > ( ref points, len) ;

                    int dst_offset = 0;
                    int src_offset = 0;
                    // Copies each part in turn; src_offset walks the input and dst_offset walks
                    // the merged array.
                    for ( int i = 0; i <  _num_parts ; i ++) {
                      
                        for (  int j =0 ;  j <= ((int)_parts[i])-1 ; j ++) {
                          
                            points[ (dst_offset+ j) ].X = _points[ src_offset + j ].X ;
                            points[ (dst_offset+ j) ].Y = _points[ src_offset + j ].Y ;
                        }
                      
                        // The first part is copied as is. Every later part is followed by a copy
                        // of the input's first vertex, so the joined outline runs back to the
                        // start between parts.
                        if (i == 0)
                            dst_offset +=  _parts[i] ;
                        else
                        {
                            // For parts {4,3} this writes index 4 + 3 = 7, the last slot of the
                            // 8-vertex buffer.
                            points[ dst_offset + _parts[i] ].X = _points[ 0 ].X;
                            points[ dst_offset + _parts[i] ].Y = _points[ 0 ].Y;
                   
                            dst_offset +=  _parts[i]+1;
                        }

                        src_offset +=  _parts[i] ;
                    }
                
                  
                    // The merged ring is filled once. GDI+ fills a single polygon with the
                    // alternate rule by default, so overlapping parts such as holes cancel out.
                    drawPolygonPart ( points , 0, len ,_cnv);

                }
            } finally {
                (_cnv.NativePen as Internal.DRAROVEL_XPen).Width = width ;
                // Part outlines are stroked individually so that the joining segments added for
                // the fill are never drawn.
                drawPolyPolyline ( _points, _parts, _num_parts,_cnv) ;
            }
        }

        /// <summary>
        /// Floating-point twin of the method above, with the same merge layout and the same
        /// fill-then-outline order.
        /// </summary>
        internal void drawPolyPolygon(DRAROVEL_Point[] _points ,
                              int[]  _parts ,
                              int    _num_parts ,
                              DRAROVEL_CanvasInternal _cnv)
        {
            DRAROVEL_Point[] points = null;
            int len = default(int);
            int width ;
       
            width = (_cnv.NativePen as Internal.DRAROVEL_XPen).Width ;
            try {
                if ( (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Style != DRAROVEL_BrushStyle.Clear)
                {
                    (_cnv.NativePen as Internal.DRAROVEL_XPen).Width = 0 ;
                    len = 0 ;
                    for ( int i = 0; i <  _num_parts ; i ++) 
                        len += _parts[i] ;

                    len = ( len  +  _num_parts ) - 1  ;

                    Array.Resize < DRAROVEL_Point > ( ref points, len) ;

                    int dst_offset = 0;
                    int src_offset = 0;
                    for ( int i = 0; i <  _num_parts ; i ++) {
                      
                        for (  int j =0 ;  j <= ((int)_parts[i])-1 ; j ++) {
                          
                            points[ (dst_offset+ j) ].X = _points[ src_offset + j ].X ;
                            points[ (dst_offset+ j) ].Y = _points[ src_offset + j ].Y ;
                        }
                      
                        if (i == 0)
                            dst_offset +=  _parts[i] ;
                        else
                        {
                            points[ dst_offset + _parts[i] ].X = _points[ 0 ].X;
                            points[ dst_offset + _parts[i] ].Y = _points[ 0 ].Y;
                   
                            dst_offset +=  _parts[i]+1;
                        }

                        src_offset +=  _parts[i] ;
                    }
                
                  
                    drawPolygonPart ( points , 0, len ,_cnv);

                }
            } finally {
                (_cnv.NativePen as Internal.DRAROVEL_XPen).Width = width ;
                drawPolyPolyline ( _points, _parts, _num_parts,_cnv) ;
            }
        }

        /// <summary>
        /// Draws one segment with the canvas pen. Odd integer pen widths use the coordinates as
        /// given, and any other width, such as 2 or 1.5, shifts both ends by half a pixel. For
        /// example, width 1 draws (3,4)-(9,4), while width 2 draws (3.5,4.5)-(9.5,4.5).
        /// </summary>
        internal void drawLine( int _x1 , int _y1 ,  int _x2 , int _y2, DRAROVEL_CanvasInternal _cnv) {
            PointF[] line = null;
            System.Drawing.Pen pen = (_cnv.NativePen as Internal.DRAROVEL_XPen).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
            if ( pen!= null)
            {
              
                float offs ;

                // Float modulo: for 3f the result is 1f, so no shift; for 2f the result is 0f, so
                // the points shift by 0.5.
                if (pen.Width % 2f == 1f)
                    offs = 0.0f;
                else {
                    offs = 0.5f;
                }
                Array.Resize < PointF > ( ref line, 2) ;
                line[0] = new PointF( _x1+offs, _y1+offs);
                line[1] = new PointF( _x2+offs, _y2+offs);
                _cnv.Graphics.DrawLines( pen, line) ;
            }
        }

        internal void drawPolyline(Point[] _points ,
                          int    _num_points )
        {
            drawPolyline ( _points, _num_points,currentCanvas);
        }

        /// <summary>
        /// Strokes one open polyline on _cnv. It needs at least two points and DrawOutlines.
        /// </summary>
        internal void drawPolyline(Point[] _points ,
                            int    _num_points, DRAROVEL_CanvasInternal _cnv )
        {
            if ( _num_points < 2)
                return ;
            if ( !_cnv.DrawOutlines )
                return;
            // Two identical points would stroke nothing, so a single pixel is filled in the pen
            // colour instead. This overwrites the canvas brush with a solid pen-coloured brush,
            // which later fills will use unless the brush is set up again.
            if (_num_points == 2 && _points[0].X == _points[1].X && _points[0].Y == _points[1].Y)
            {
                (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Bitmap = null;
                (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Color = (_cnv.NativePen as Internal.DRAROVEL_XPen).Color;
                (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).Style = DRAROVEL_BrushStyle.Solid;
                System.Drawing.Brush brush = (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).GetNativeBrush((drawingCache as Internal.DRAROVEL_HashBrushList));
                if (brush != null)
                    _cnv.Graphics.FillRectangle( brush, _points[0].X, _points[0].Y, 1, 1 );
            }
            else
            {
              
                // Longer lines are handed to drawPolyPolyline as a single part.
                int[] parts = null ;
                Array.Resize < int > ( ref parts, 1) ;
                parts[0] = _num_points;
                drawPolyPolyline ( _points, parts,1,_cnv) ;
            }
        }

        internal void drawPolyPolyline(Point[] _points ,
                          int[]  _parts ,
                          int    _num_parts )
        {
            drawPolyPolyline ( _points, _parts, _num_parts,currentCanvas) ;
        }

        /// <summary>
        /// Strokes each part of a multi-part polyline with the canvas pen, applying the same
        /// half-pixel rule as drawLine. Parts with fewer than two points are skipped, but their
        /// points still advance the read offset.
        /// </summary>
        internal void drawPolyPolyline(Point[] _points ,
                            int[]  _parts ,
                            int    _num_parts ,
                            DRAROVEL_CanvasInternal _cnv)
        {
            System.Drawing.Pen pen = default(System.Drawing.Pen);
            int num_points = default(int);
            int len = default(int);
            PointF[] local_buf = null ;
            float offs ;
            // An empty parts list or DrawOutlines off draws nothing.
            if (_num_parts == 0)
                return;
            if (!_cnv.DrawOutlines)
                return;
            pen = (_cnv.NativePen as Internal.DRAROVEL_XPen).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
            if ( pen != null)
            {

                if (pen.Width % 2f == 1f)
                    offs = 0.0f;
                else {
                    offs = 0.5f;
                }

                num_points = 0;
                for (int i = 0; i <= ((int)_num_parts)-1; i++)
                {
                    // A one-point part has nothing to stroke; num_points still moves past it
                    // below.
                    if (((int)_parts[i]) > 1)
                    {
                        Array.Resize < PointF > ( ref local_buf, ((int)_parts[i])) ;
                        len = (int)_parts[i] ;

                        for (int j = 0; j <= len-1 ; j++) {

                            local_buf[j].X = _points[num_points + j].X + offs;
                            local_buf[j].Y = _points[num_points + j].Y + offs;
                        }

                        _cnv.Graphics.DrawLines( pen, local_buf);
                    }
                    // The read offset is the running sum of part sizes. For example, parts {3,1,2}
                    // start at 0, 3 and 4.
                    num_points += _parts[i];
                }
            }
        }

        /// <summary>
        /// Floating-point variant: the same part walk, but coordinates are used as given with no
        /// half-pixel offset.
        /// </summary>
        internal void drawPolyPolyline(DRAROVEL_Point[] _points ,
                            int[]  _parts ,
                            int    _num_parts, DRAROVEL_CanvasInternal _cnv )
        {
            System.Drawing.Pen pen = default(System.Drawing.Pen);
            int num_points = default(int);
            int len = default(int);
            PointF[] local_buf = null ;
            if (_num_parts == 0)
                return;
            if (!_cnv.DrawOutlines)
                return;
            pen = (_cnv.NativePen as Internal.DRAROVEL_XPen).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
            if ( pen != null)
            {

                num_points = 0;
                for (int i = 0; i <= ((int)_num_parts)-1; i++)
                {
                    if (((int)_parts[i]) > 1)
                    {
                        Array.Resize < PointF > ( ref local_buf, ((int)_parts[i])) ;
                        len = (int)_parts[i] ;

                        for (int j = 0; j <= len-1 ; j++) {

                            // The double coordinates are narrowed to float for GDI+.
                            local_buf[j] = new PointF ( (float)_points[num_points + j].X, (float)_points[num_points + j].Y );
                        }

                        _cnv.Graphics.DrawLines( pen, local_buf);
                    }
                    num_points += _parts[i];
                }
            }
        }

        /// <summary>
        /// Draws text with its top-left corner at (_x,_y), using the canvas native font and brush.
        /// Callers set the brush colour to the text colour first.
        /// </summary>
        internal void drawText(
                                int       _x ,
                                int       _y ,
                                String    _text ,
                                DRAROVEL_CanvasInternal _cnv
                            ) {
          
            // Scale 1.0 uses the size already computed by setupFont.
            System.Drawing.Font  font = (_cnv.NativeFont as Internal.DRAROVEL_XFont).GetNativeFont(1.0f) ;
            System.Drawing.Brush brush = (_cnv.NativeBrush as Internal.DRAROVEL_XBrush).GetNativeBrush((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
            // GenericTypographic avoids the extra padding of the default format, keeping placement
            // consistent with CanvasTextExtent, which measures with the same base format.
            StringFormat _genericTypo = StringFormat.GenericTypographic;
            _cnv.Graphics.DrawString( _text, font, brush, _x, _y, _genericTypo );
        }

        /// <summary>
        /// Draws one marker on currentCanvas, or its selection box on selectionCanvas. The pen and
        /// brush are expected to be set up by the caller. A size of 0 draws nothing. Sizes below 3
        /// always draw as Box. Sizes below 8 use the simpler drawSmallMarker shapes.
        /// </summary>
        internal void drawMarker ( DRAROVEL_MarkerStyle _style,
				int    _size,
				Point _pt,
				bool   _selectionOnly,
				DRAROVEL_ParamsMarker _marker )
        {
            
                MarkerContext mtrx = new MarkerContext();
                mtrx._pt = _pt ;
                mtrx.renderer = this;
                mtrx._marker = _marker ;

                // The early return happens after the context is partly filled; nothing is drawn
                // for a zero size.
                if ( _size == 0)
                    return ;

                mtrx.isize = _size ;
                if ( !_selectionOnly)
                {
                  
                    // A marker under 3 pixels cannot show a recognisable shape, so a box is used.
                    if ( mtrx.isize < 3 )
                        mtrx.style = DRAROVEL_MarkerStyle.Box ;
                    else
                        mtrx.style  = _style ;
                  
                    // The 8-pixel threshold separates thin-line symbols (drawSmallMarker) from
                    // filled polygon symbols (drawLargeMarker).
                    if ( mtrx.isize < 8 )
                        drawSmallMarker ( ref mtrx ) ;
                    else
                        drawLargeMarker( ref mtrx ) ;
                }

                // The selection box spans offsets -64..64, that is half the size on each side, and
                // is drawn on selectionCanvas with the pen and brush that the caller prepared
                // there.
                if ( _selectionOnly)
                    drawRectangle ( markerX( ref mtrx, -64), markerY( ref mtrx, -64), markerX( ref mtrx, 64), markerY( ref mtrx, 64),selectionCanvas );
        }

        /// <summary>
        /// Returns the centre X plus _offset/128 of the size, using integer division that truncates
        /// toward zero. For example, size 10 and offset 64 give X + 5, and offset -64 gives X - 5.
        /// </summary>
        internal static int markerX( ref MarkerContext _ctx , int  _offset ){
          
            int result = default(int);
            if ( _offset != 0)
                result = ((_ctx._pt.X + (_ctx.isize * _offset) / 128) );
            else
                result = ( _ctx._pt.X );
            return result;
        }

        /// <summary>
        /// Same as markerX for Y. A positive offset moves down the screen here, unlike markerPoint.
        /// </summary>
        internal static int markerY( ref MarkerContext _ctx , int  _offset ){
          
            int result = default(int);
            if ( _offset != 0)
                result = ((_ctx._pt.Y + (_ctx.isize * _offset) / 128) );
            else
                result = ( _ctx._pt.Y );
            return result;
        }

        /// <summary>
        /// Returns the centre moved by offsets in 1/128 of the size. X grows to the right and Y is
        /// subtracted, so a positive _offset_y points up the screen. For example, size 20 and
        /// offsets (16,64) give (X + 2, Y - 10).
        /// </summary>
        internal static Point markerPoint( ref MarkerContext _ctx , int  _offset_x , int  _offset_y ){
          
            int i = default(int);
            int j = default(int);
            Point result = default(Point);
            if ( _offset_x != 0)
                i = ((_ctx._pt.X + (_ctx.isize * _offset_x) / 128) );
            else
                i = ( _ctx._pt.X );
            // Subtraction flips the axis so that the vertex tables below read with Y up.
            if ( _offset_y != 0)
                j = ((_ctx._pt.Y - (_ctx.isize * _offset_y) / 128) );
            else
                j = ( _ctx._pt.Y );
            result = __Global.Point ( i,j ) ;
            return result;
        }

        /// <summary>
        /// Draws filled marker shapes on currentCanvas through drawRectangle, drawEllipse and
        /// drawPolygon, using the pen and brush already set there. Any style not listed draws
        /// nothing.
        /// </summary>
        internal static void drawLargeMarker( ref MarkerContext _ctx )
        {
          
            switch ( _ctx.style )
            {
                case DRAROVEL_MarkerStyle.Box : {                  
                  
                    _ctx.renderer.drawRectangle ( markerX( ref _ctx, -64), markerY( ref _ctx, -64), markerX( ref _ctx, 64), markerY( ref _ctx, 64) );
                } break;
                case DRAROVEL_MarkerStyle.Circle : {                  
                  
                    _ctx.renderer.drawEllipse ( markerX( ref _ctx, -64), markerY( ref _ctx, -64), markerX( ref _ctx, 64), markerY( ref _ctx, 64) );
                } break;
                case DRAROVEL_MarkerStyle.Cross : 
                {
                  
                    // A plus-shaped 12-vertex outline with arms 32/128 of the size wide, reaching
                    // to the box edges at plus or minus 64.
                    Point[] _ptb = new Point[]{
                  
                        markerPoint( ref _ctx , -16,   64)
                       ,markerPoint( ref _ctx ,  16,   64)
                       ,markerPoint( ref _ctx ,  16,   16)
                       ,markerPoint( ref _ctx ,  64,   16)
                       ,markerPoint( ref _ctx ,  64,  -16)
                       ,markerPoint( ref _ctx ,  16,  -16)
                       ,markerPoint( ref _ctx ,  16,  -64)
                       ,markerPoint( ref _ctx , -16,  -64)
                       ,markerPoint( ref _ctx , -16,  -16)
                       ,markerPoint( ref _ctx , -64,  -16)
                       ,markerPoint( ref _ctx , -64,   16)
                       ,markerPoint( ref _ctx , -16,   16) };

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
                case DRAROVEL_MarkerStyle.DiagCross : 
                {
                  
                    // An X-shaped 12-vertex outline; the arm tips sit at plus or minus 56 and 34
                    // and the inner corners at 22 from the centre.
                    Point[] _ptb = new Point[]{
                  
                        markerPoint( ref _ctx , -56,    34)
                       ,markerPoint( ref _ctx , -34,    56)
                       ,markerPoint( ref _ctx ,   0,    22)
                       ,markerPoint( ref _ctx ,  34,    56)
                       ,markerPoint( ref _ctx ,  56,    34)
                       ,markerPoint( ref _ctx ,  22,     0)
                       ,markerPoint( ref _ctx ,  56,   -34)
                       ,markerPoint( ref _ctx ,  34,   -56)
                       ,markerPoint( ref _ctx ,   0,   -22)
                       ,markerPoint( ref _ctx , -34,   -56)
                       ,markerPoint( ref _ctx , -56,   -34)
                       ,markerPoint( ref _ctx , -22,     0)};

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
                case DRAROVEL_MarkerStyle.Triangle : 
                {
                  
                    // Apex at (0,64), which is up on screen because markerPoint flips Y.
                    Point[] _ptb = new Point[]{

                          markerPoint( ref _ctx , -64,    -64)
                         ,markerPoint( ref _ctx ,   0,     64)
                         ,markerPoint( ref _ctx ,  64,    -64) };

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
                case DRAROVEL_MarkerStyle.InvTriangle : 
                {
                  
                    // Apex at (0,-64), pointing down the screen.
                    Point[] _ptb = new Point[]{

                          markerPoint( ref _ctx ,   0,    -64)
                         ,markerPoint( ref _ctx , -64,     64)
                         ,markerPoint( ref _ctx ,  64,     64) };

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
                case DRAROVEL_MarkerStyle.LeftTriangle : 
                {
                  
                    // Apex at (-64,0), pointing left.
                    Point[] _ptb = new Point[]{
                  
                          markerPoint( ref _ctx , -64,      0)
                         ,markerPoint( ref _ctx ,  64,     64)
                         ,markerPoint( ref _ctx ,  64,    -64) };

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
                case DRAROVEL_MarkerStyle.RightTriangle : 
                {
                  
                    // Apex at (64,0), pointing right.
                    Point[] _ptb = new Point[]{

                          markerPoint( ref _ctx , -64,     64)
                         ,markerPoint( ref _ctx ,  64,      0)
                         ,markerPoint( ref _ctx , -64,    -64) };

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
            } // end switch
        }

        /// <summary>
        /// Draws markers of 3 to 7 pixels. Boxes, circles and triangles are filled as in the large
        /// version, while Cross and DiagCross become two thin strokes each. When the marker has no
        /// outline width, or the size is below 3, the pen is replaced by one in the marker fill
        /// colour so that the shape's outline matches its fill.
        /// </summary>
        internal static void drawSmallMarker( ref MarkerContext _ctx )
        {

            // The pen width is TwipsToPixels(-1), with round caps and joins.
            if (  (_ctx._marker.OutlineWidth == 0) || (_ctx.isize < 3))
                _ctx.renderer.setupPen(_ctx.renderer.currentCanvas, _ctx._marker.Color, DRAROVEL_PenStyle.Solid,
                                                  null,  _ctx._marker.Pattern, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, _ctx.renderer.TwipsToPixels(-1));

            switch ( _ctx.style )
            {
                case DRAROVEL_MarkerStyle.Box : {                  
                  
                    _ctx.renderer.drawRectangle ( markerX( ref _ctx, -64), markerY( ref _ctx, -64), markerX( ref _ctx, 64), markerY( ref _ctx, 64) );
                } break;
                case DRAROVEL_MarkerStyle.Circle : {                  
                  
                    _ctx.renderer.drawEllipse ( markerX( ref _ctx, -64), markerY( ref _ctx, -64), markerX( ref _ctx, 64), markerY( ref _ctx, 64) );
                } break;
                case DRAROVEL_MarkerStyle.Cross : 
                {
                  
                    // The vertical stroke, then the horizontal one below, both through
                    // drawPolyline on currentCanvas.
                    Point[] _ptb = new Point[]{
                  
                        markerPoint( ref _ctx , 0,   64)
                       ,markerPoint( ref _ctx , 0,  -64)
                    };
                    _ctx.renderer.drawPolyline( _ptb, 2) ;

                    Point[] _ptb2 = new Point[]{
                  
                        markerPoint( ref _ctx , -64,    0)
                       ,markerPoint( ref _ctx ,  64,    0)
                    };
                    _ctx.renderer.drawPolyline( _ptb2, 2) ;
                } break;
                case DRAROVEL_MarkerStyle.DiagCross : 
                {
                  
                    Point[] _ptb = new Point[]{
                  
                        markerPoint( ref _ctx , -56,   56)
                       ,markerPoint( ref _ctx ,  56,  -56) };

                    _ctx.renderer.drawPolyline( _ptb, 2) ;
                  
                    Point[] _ptb2 = new Point[]{
                  
                        markerPoint( ref _ctx , -56,  -56)
                       ,markerPoint( ref _ctx ,  56,   56) };

                    _ctx.renderer.drawPolyline( _ptb2, 2) ;
                } break;
                case DRAROVEL_MarkerStyle.Triangle : 
                {
                  
                    Point[] _ptb = new Point[]{

                          markerPoint( ref _ctx , -64,    -64)
                         ,markerPoint( ref _ctx ,   0,     64)
                         ,markerPoint( ref _ctx ,  64,    -64) };

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
                case DRAROVEL_MarkerStyle.InvTriangle : 
                {
                  
                    Point[] _ptb = new Point[]{

                          markerPoint( ref _ctx ,   0,    -64)
                         ,markerPoint( ref _ctx , -64,     64)
                         ,markerPoint( ref _ctx ,  64,     64) };

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
                case DRAROVEL_MarkerStyle.LeftTriangle : 
                {
                  
                    Point[] _ptb = new Point[]{
                  
                          markerPoint( ref _ctx , -64,      0)
                         ,markerPoint( ref _ctx ,  64,     64)
                         ,markerPoint( ref _ctx ,  64,    -64) };

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
                case DRAROVEL_MarkerStyle.RightTriangle : 
                {
                  
                    Point[] _ptb = new Point[]{

                          markerPoint( ref _ctx , -64,     64)
                         ,markerPoint( ref _ctx ,  64,      0)
                         ,markerPoint( ref _ctx , -64,    -64) };

                    _ctx.renderer.drawPolygon( _ptb) ;
                } break;
            } // end switch
        }

        /// <summary>
        /// Draws a point shape on currentCanvas. currentSource is set for the duration so that
        /// pattern origins anchor to _source, and it is cleared afterwards even on failure. A
        /// marker size of 0 draws nothing. Exceptions raised while drawing are caught and
        /// discarded.
        /// </summary>
        internal void renderPoint(   DRAROVEL_ShapePoint    _shp,
                            DRAROVEL_ShapePoint    _source,
                            bool               _selectionOnly
        )
        {
          
            DRAROVEL_RendererGdiPlus.PointContext mtrx = new PointContext();
            mtrx._shp            = _shp    ;
            mtrx.renderer        = this  ;
            mtrx._selectionOnly  = _selectionOnly;

            // A non-positive zoom would make every pixel conversion meaningless, so the call is
            // handed to __Global.Abort first.
            if (FZoom <= 0.0)
              __Global.Abort () ;

            {
              
                mtrx.params_marker          = mtrx._shp.Params.Marker           ;
                if ( mtrx.params_marker.Size == 0)
                    return ;
              
                // getSourceOrigin reads this through setupPen and setupBrush while the shape is
                // drawn.
                currentSource = _source ;
                try {
                    drawPointShape ( ref mtrx ) ;
                } catch( Exception ) 
                {
                  
                } finally {
                    currentSource = null ;
                }
            }
        }

        /// <summary>
        /// Multipoint version of renderPoint, with the same zoom check, zero-size exit, source
        /// handling and discarded exceptions.
        /// </summary>
        internal void renderMultiPoint(   DRAROVEL_ShapeMultiPoint    _shp,
							DRAROVEL_ShapeMultiPoint    _source,
							bool               _selectionOnly
        )
        {
          
            DRAROVEL_RendererGdiPlus.MultiPointContext mtrx = new MultiPointContext();
            mtrx._shp            = _shp    ;
            mtrx.renderer        = this  ;
            mtrx._selectionOnly  = _selectionOnly;

            if (FZoom <= 0.0)
              __Global.Abort () ;

            {
              
                mtrx.params_marker          = mtrx._shp.Params.Marker           ;
                if ( mtrx.params_marker.Size == 0)
                    return ;
              
                currentSource = _source ;
                try {
                    drawMultiPointShape ( ref mtrx ) ;
                } catch( Exception ) 
                {
                  
                } finally {
                    currentSource = null ;
                }
            }
        }

        /// <summary>
        /// Draws an arc (polyline) shape. In editor mode it draws only the edit outline through
        /// renderEditedShape. Otherwise it draws through drawArcShape with currentSource set, and
        /// exceptions are discarded.
        /// </summary>
        internal void renderArc(   DRAROVEL_ShapeArc    _shp,
							DRAROVEL_ShapeArc    _source,
							bool               _selectionOnly,
							DRAROVEL_RendererMultipassMode  _outlineMode
        )
        {
          
            DRAROVEL_RendererGdiPlus.ArcContext mtrx = new ArcContext();
            mtrx._shp            = _shp    ;
            mtrx.renderer        = this  ;
            mtrx._selectionOnly  = _selectionOnly;
            mtrx._outlineMode     = _outlineMode;

            if (FZoom <= 0.0)
              __Global.Abort () ;

            // renderEditorShape sets editorMode for its duration, and arcs drawn in that window
            // take this path.
            if(editorMode) {
            renderEditedShape ( mtrx._shp ) ;
              return;
            }
            
            {
              
                mtrx.params_line            = mtrx._shp.Params.Line          ;
                currentSource = _source ;
                try {
                  drawArcShape ( ref mtrx ) ;
                } catch( Exception ) 
                {
                  
                } finally {
                    currentSource = null ;
                }
            }
        }

        /// <summary>
        /// Merges a path's region into currentCanvas.ClipRegion. A region whose bounds have zero
        /// width and zero height is ignored. If no clip region exists yet, the new one becomes it.
        /// </summary>
        internal void addClipRegion(  System.Drawing.Drawing2D.GraphicsPath _gp,
                                int                      _mode
        )
        {
            System.Drawing.Region new_ =  new System.Drawing.Region( _gp);
            try {
                // The bounds are measured against the current Graphics.
                if(    ( new_.GetBounds( currentCanvas.Graphics)).Left 
                    ==
                       ( new_.GetBounds( currentCanvas.Graphics)).Right 
                    &&
                       ( new_.GetBounds( currentCanvas.Graphics)).Top 
                    ==
                       ( new_.GetBounds( currentCanvas.Graphics)).Bottom
                )
                    return ;

                // With no existing region, the mode is irrelevant and the new region is taken as
                // is.
                if(     currentCanvas.ClipRegion == null) 
                { 
                    currentCanvas.ClipRegion =
                    new_;
                    return;
                }
                // Mode 1 replaces, mode 0 unions, and any other value excludes the new region from
                // the existing one.
                if(     _mode == 1) 
                { 
                    currentCanvas.ClipRegion =
                      new_;
                    return;
                }
                if(     _mode == 0) 
                {
                    currentCanvas.ClipRegion.Union(
                     new_);
                    return;
                 }
                currentCanvas.ClipRegion.Exclude(
                 new_);
            
                return ;
            }
            finally
            {
                object obj = new_ ;
                __Global.FreeObject ( ref obj ) ;
                new_ = (System.Drawing.Region) obj ;
            }
        }

         /// <summary>
         /// Builds a winding-rule path from _len points of _points, starting at _start, and merges
         /// it into the clip region with addClipRegion using _mode. Fewer than three points are
         /// ignored.
         /// </summary>
         internal void addClipPolygon(Point[] _points ,
                            int    _start ,
                            int _len,
                            int    _mode) {

            PathContext mtrx = new PathContext();

              // graphic path for polygon
                      if (     _len < 3)
                                          return ;

                        // Winding fill mode makes self-overlapping rings count as inside once
                        // rather than cancelling out.
                        mtrx.graphics_path = new System.Drawing.Drawing2D.GraphicsPath (System.Drawing.Drawing2D.FillMode.Winding ) ;

                        try 
                        {                  
                            addPathPolygon ( ref mtrx, _points, _start, _len);
                            addClipRegion ( mtrx.graphics_path, _mode );
                        } finally {
                          
                            object obj = mtrx.graphics_path ;
                            __Global.FreeObject ( ref obj ) ;
                            mtrx.graphics_path = (System.Drawing.Drawing2D.GraphicsPath) obj ;
                        }
        }

        /// <summary>
        /// Draws a polygon shape. In editor mode it draws edit outlines through renderEditedShape.
        /// Otherwise drawPolygonShape runs with currentSource set and the whole renderer area as
        /// the screen rectangle, and exceptions are discarded.
        /// </summary>
        internal void renderPolygon(   DRAROVEL_ShapePolygon    _shp,
                            DRAROVEL_ShapePolygon    _source,
                            bool               _selectionOnly
        )
        {
          
            DRAROVEL_RendererGdiPlus.PolygonContext mtrx = new PolygonContext();
            mtrx._shp            = _shp    ;
            mtrx.renderer        = this  ;
            mtrx._selectionOnly  = _selectionOnly;

            if (FZoom <= 0.0)
              __Global.Abort () ;

            if(editorMode) {
            renderEditedShape ( mtrx._shp ) ;
              return;
            }
            
            {
              
                mtrx.params_area            = mtrx._shp.Params.Area          ;
                // rect_screen is later used by preparePolygonClip and drawPolygonSymbolFill to
                // reset or bound the clip.
                mtrx.rect_screen            = new System.Drawing.Rectangle(0, 0, Width, Height);;
                currentSource = _source ;
                try {
                    drawPolygonShape ( ref mtrx ) ;
                } catch( Exception ) 
                {
                  
                } finally {
                    currentSource = null ;
                }
            }
        }

        /// <summary>
        /// Renders every sub-shape of a complex shape through RenderShape, passing the complex
        /// shape's source along. Each nested call saves and restores currentCanvas itself.
        /// </summary>
        internal void renderComplex(DRAROVEL_ShapeComplex _shp,
							DRAROVEL_ShapeComplex _source,
							bool _selectionOnly,
							DRAROVEL_RendererMultipassMode _outlineMode)
        { int i = default(int);  
            for ( i=0;i<= _shp.ShapesCount-1; i++)
            {
              
                RenderShape(_shp.GetShape(i), _source, _selectionOnly, _outlineMode);
            }
         }

        /// <summary>
        /// Places and draws one label. It checks visibility, text and duplicates, then sets up the
        /// font, the anchor point and any rotation, and measures the text. It then tries the
        /// allowed positions in a fixed order until tryLabelPosition accepts one. A rotation, when
        /// used, is cleared in finally, and the recorded points are copied back to _points.
        /// </summary>
        internal void renderLabelShape( DRAROVEL_Shape    _shp ,
                    bool          _savePoints,
                    ref Point[]    _points )
        {

            LabelContext mtrx = new LabelContext();
            mtrx.renderer = this;
            mtrx._shp = _shp;
            mtrx._savePoints = _savePoints;
            mtrx._points = _points;

            Point l = default(Point);

            mtrx.params_label = mtrx._shp.Params.Labels;
            if (!mtrx.params_label.Visible)
                return;

            mtrx.txt = mtrx._shp.GetLabel();

            if (__Global.IsStringEmpty(mtrx.txt))
                return;

            // In untiled drawing, a label whose text the viewer's label registry already reports
            // is skipped unless the layer allows duplicates.
            if ((!FTiled && !mtrx.params_label.Duplicates) && Viewer.LabelsReg.IsDuplicated(mtrx.txt))
                return;

            // Labels always draw both fill and outline on the labels canvas, whatever an earlier
            // shape left in these switches.
            labelsCanvas.DrawOutlines = true;
            labelsCanvas.DrawFills = true;

            DRAROVEL_ParamsMarker marker = mtrx._shp.Params.Marker;

            mtrx.label_alignment = mtrx.params_label.Alignment;
            DRAROVEL_LabelPosition placementPoints = mtrx.params_label.Position;

            // The rectangle is the maximum label size in pixels; a zero or negative width or
            // height means there is no room, so nothing is drawn.
            mtrx.rct = __Global.Rect(0, 0, TwipsToPixels(mtrx.params_label.Width), TwipsToPixels(mtrx.params_label.Height));
            if ((mtrx.rct.Right - mtrx.rct.Left <= 0) || (mtrx.rct.Bottom - mtrx.rct.Top <= 0))
                return;

            // The anchor is the shape's own point on shape in map units, converted to pixels and
            // shifted by the label offset from getOffsetPoint.
            DRAROVEL_Point pt = mtrx._shp.PointOnShape();
            Point shift = getOffsetPoint(mtrx.params_label);
            mtrx.pt_origin_x = (int)(__Global.RoundS((pt.X + FExtentX) * FZoom) + shift.X);
            mtrx.pt_origin_y = (int)(__Global.RoundS((-pt.Y + FExtentY) * FZoom) + shift.Y);

            // The font is set through CanvasFont, so it lands on currentCanvas, which RenderLabel
            // has pointed at the labels canvas. A size below 1 point after twips conversion ends
            // the call.
            CanvasFont.Name = mtrx.params_label.FontName;
            CanvasFont.Size = TwipsToPoints(mtrx.params_label.FontSize);
            CanvasFont.Style = mtrx.params_label.FontStyle;
            if (mtrx.params_label.FontColor.ARGB == DRAROVEL_Color.RenderColor.ARGB)
                CanvasFont.Color = DRAROVEL_Color.None;
            else
                CanvasFont.Color = mtrx.params_label.FontColor;
            if (CanvasFont.Size < 1)
            {
                return;
            }

            mtrx.angle = mtrx.params_label.Rotate;
            // QGIS mode adds the viewer rotation only when the rotation is marked indirect.
            // GeoMedia mode adds it when indirect or when any own rotation is set. ArcMap mode
            // always adds it.
            switch (mtrx._shp.Layer.LabelingMode)
            {
                case DRAROVEL_LabelingMode.QGIS:
                    {
                        if (mtrx.params_label.RotateIndirect)
                            mtrx.angle = mtrx.params_label.Rotate + Viewer.RotationAngle;
                    }
                    break;
                case DRAROVEL_LabelingMode.GeoMedia:
                    {
                        if (mtrx.params_label.RotateIndirect || (mtrx.angle != 0.0))
                            mtrx.angle = mtrx.params_label.Rotate + Viewer.RotationAngle;
                    }
                    break;
                case DRAROVEL_LabelingMode.ArcMap:
                    {
                        mtrx.angle = mtrx.params_label.Rotate + Viewer.RotationAngle;
                    }
                    break;
            }
            // A non-zero angle rotates the canvas about the anchor, so the placement helpers can
            // work in unrotated label space. The matching clear happens in finally.
            if (mtrx.angle != 0.0)
            {
                CanvasSetTransformation(mtrx.angle, mtrx.pt_origin_x, mtrx.pt_origin_y);
                mtrx.ssin = Math.Sin(mtrx.angle);
                mtrx.scos = Math.Cos(mtrx.angle);
            }

            try
            {
                // The label is measured inside the maximum box; measureLabel returns the width and
                // height, each including the +1 pixel edge.
                l.X = mtrx.rct.Right;
                l.Y = mtrx.rct.Bottom;
                l = measureLabel ( ref mtrx, mtrx.txt, l, mtrx.label_alignment ) ;

                // The measured size minus one becomes the working rectangle; an empty result ends
                // the call, with the finally block still clearing the transform.
                mtrx.rct = new Rectangle (0, 0, l.X-1, l.Y-1);
                if (mtrx.rct.Right - mtrx.rct.Left <= 0 || mtrx.rct.Bottom - mtrx.rct.Top <= 0)
                    return;

                if (mtrx.rct.Right > TwipsToPixels(mtrx.params_label.Width))
                    l.X = TwipsToPixels(mtrx.params_label.Width);
                if (mtrx.rct.Bottom > TwipsToPixels(mtrx.params_label.Height))
                    l.Y = TwipsToPixels(mtrx.params_label.Height);
                    
                // Point-like shapes keep the label clear of the marker: half the marker size plus
                // its outline width. Other shapes start with no gap.
                switch (_shp.ShapeType) {
                case DRAROVEL_ShapeType.Point :
                case DRAROVEL_ShapeType.MultiPoint : {
              
                    mtrx.gap = TwipsToPixels(marker.Size) / 2;
                    mtrx.gap += TwipsToPixels (marker.OutlineWidth);
                } break;
                default : {
                    mtrx.gap = 0 ;
                } break ;
                }

                // A chart drawn on the shape can widen the gap to half the chart size. For
                // example, a marker of 10 px with a 1 px outline gives 6, and a 20 px chart raises
                // this to 10.
                if (
                        _shp.Params.Chart.Size!= 0 
                    &&
                       !__Global.IsStringEmpty(_shp.Params.Chart.Values)
                )
                {
                        int k = TwipsToPixels(_shp.Params.Chart.Size) / 2;
                        if (k > mtrx.gap)
                            mtrx.gap = k;
                }
                // The label outline width is added last. Continuing the example, a 2 px outline
                // gives a gap of 12.
                mtrx.gap += TwipsToPixels(mtrx.params_label.OutlineWidth);


                // Each position is tried only when its flag is set in Position. The order is
                // MiddleCenter, MiddleRight, MiddleLeft, UpCenter, DownCenter, UpRight, UpLeft,
                // DownRight, DownLeft, and the first accepted position wins.
                bool hasToAll = ( placementPoints & DRAROVEL_LabelPosition.MiddleCenter)!= 0;

                if (hasToAll && tryLabelPosition (ref mtrx, DRAROVEL_LabelPosition.MiddleCenter))
                    return;

                hasToAll = ( placementPoints & DRAROVEL_LabelPosition.MiddleRight)!= 0;

                if (hasToAll && tryLabelPosition(ref mtrx, DRAROVEL_LabelPosition.MiddleRight))
                    return;

                hasToAll = ( placementPoints & DRAROVEL_LabelPosition.MiddleLeft)!= 0;

                if (hasToAll && tryLabelPosition(ref mtrx, DRAROVEL_LabelPosition.MiddleLeft))
                    return;

                hasToAll = ( placementPoints & DRAROVEL_LabelPosition.UpCenter)!= 0;

                if (hasToAll &&tryLabelPosition(ref mtrx, DRAROVEL_LabelPosition.UpCenter))
                    return;

                hasToAll = ( placementPoints & DRAROVEL_LabelPosition.DownCenter)!= 0;

                if (hasToAll && tryLabelPosition(ref mtrx, DRAROVEL_LabelPosition.DownCenter))
                    return;

                hasToAll = ( placementPoints & DRAROVEL_LabelPosition.UpRight)!= 0;

                if (hasToAll && tryLabelPosition(ref mtrx, DRAROVEL_LabelPosition.UpRight))
                    return;

                hasToAll = ( placementPoints & DRAROVEL_LabelPosition.UpLeft)!= 0;

                if (hasToAll && tryLabelPosition(ref mtrx, DRAROVEL_LabelPosition.UpLeft))
                    return;

                hasToAll = ( placementPoints & DRAROVEL_LabelPosition.DownRight)!= 0;

                if (hasToAll && tryLabelPosition(ref mtrx, DRAROVEL_LabelPosition.DownRight))
                    return;

                hasToAll = ( placementPoints & DRAROVEL_LabelPosition.DownLeft)!= 0;

                if (hasToAll && tryLabelPosition(ref mtrx, DRAROVEL_LabelPosition.DownLeft))
                    return;
            }
            finally
            {
                // Runs on every exit after the transform was set, including the early returns
                // inside the try.
                if (mtrx.angle != 0.0)
                    CanvasClearTransformation();
                // Hands any points recorded during placement back through the ref parameter.
                _points = mtrx._points;
            }
        }


        /// <summary>
        /// Draws labels for an arc. Only the Follow alignment draws text along each part, through
        /// GisDrawArcLabel; any other alignment uses the general point-anchored placement.
        /// </summary>
        internal void renderArcLabel(DRAROVEL_ShapeArc _shp, bool _savePoints, ref Point[] _points)
        {
            DRAROVEL_ParamsLabel pl = _shp.Params.Labels;
            if (pl.Alignment != DRAROVEL_LabelAlignment.Follow)
            {
                renderLabelShape(_shp, _savePoints, ref _points);
                return;
            }      

            String txt = _shp.GetLabel();
            // Each part gets its own call with the same label text, so a multi-part line can show
            // the label once per part.
            for (int i = 0; i <= _shp.GetNumParts() - 1; i++)
                LorlaRel.NDK.__Global.GisDrawArcLabel(_shp, _shp, i, txt, FTiled, _savePoints, ref _points );
        }

        /// <summary>
        /// Draws each part of a shape as a thin polyline on editorCanvas in the editor's line
        /// style, merging vertices closer than simplifyTolerance. A null shape draws nothing.
        /// editorCanvas must already be set, which renderEditorShape does.
        /// </summary>
        internal void renderEditedShape( DRAROVEL_Shape _src_shp  )  {

            EditedShapeContext mtrx = new EditedShapeContext();
            mtrx.renderer = this ;
            DRAROVEL_Shape _shpEditable = mtrx._shp = _src_shp ;
            if( _shpEditable == null ) return;

            // The brush is set as well as the pen, because drawPolyline may fill a single pixel
            // for a two-point part whose points coincide.
            setupBrush(editorCanvas, Viewer.Editor.EditingLinesStyle.BrushColor, null, Viewer.Editor.EditingLinesStyle.BrushStyle);
            setupPen(editorCanvas, Viewer.Editor.EditingLinesStyle.PenColor, Viewer.Editor.EditingLinesStyle.PenStyle, null, DRAROVEL_BrushStyle.Solid, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, Viewer.Editor.EditingLinesStyle.PenWidth);

            for( int j = 0; j <= _shpEditable.GetNumParts() - 1; j++ ) {
                int len = mtrx._shp.GetPartSize(j);

                // The buffer is grown to the full part size before each call, because
                // prepareEditedPart shrinks it to the kept count.
                Array.Resize < Point > ( ref mtrx.draw_buf, len );

                int numPoints = prepareEditedPart(ref mtrx, simplifyTolerance, j);
                // A part that collapses to no vertices is skipped.
                if ( numPoints < 1 )
                    continue;

                drawPolyline(mtrx.draw_buf, numPoints, editorCanvas);
            }
        }

        /// <summary>
        /// Draws vertex handles, optional vertex numbers and optional Z values for a shape being
        /// edited, then redraws the selected vertex on top. Vertices outside the visible extent are
        /// skipped. A vertex is also skipped when it lies within twice the handle size, in
        /// Manhattan pixels, of the last drawn one. Numbers are thinned in the same way using the
        /// font height.
        /// </summary>
        internal void renderEditorPoints(DRAROVEL_Shape _shp)
        {

            DRAROVEL_Extent vExt = Viewer.VisibleExtent;
            // Handle half-size is 45 twips in pixels.
            int size = TwipsToPixels(45);
            int i, j, k;
            double x = 0, y = 0;
            // The starting positions lie far off-screen, so the first vertex always passes the
            // spacing tests. They are not reset per part, so spacing also applies across part
            // boundaries.
            int prevpt_x = -1000, prevpt_y = -1000;
            int prevpt2_x = -1000, prevpt2_y = -1000;
            setupEditorPointsFont();

            for (int i2 = 0; i2 <= _shp.GetNumParts() - 1 ; i2++) {

                if( _shp.GetPartSize(i2) <= 0)
                    continue;

                // For polygons the last vertex repeats the first, so it is not given its own
                // handle.
                if (_shp is DRAROVEL_ShapePolygon)
                    j = _shp.GetPartSize(i2) - 2;
                else
                    j = _shp.GetPartSize(i2) - 1;

                // The last index is copied before j is reused below as the screen Y of each
                // vertex.
                int j2end = j ;
                for (int j2 = 0; j2 <= j2end; j2++)
                {

                    _shp.GetPointEx(i2, j2, ref x, ref y);
                    DRAROVEL_Point3D point = _shp.GetPoint3D(i2, j2);

                    // The visible-extent test uses map coordinates, before conversion to pixels.
                    if ((x < vExt.XMin) || (x > vExt.XMax) || (y < vExt.YMin) || (y > vExt.YMax))
                        continue;

                    i = (int)__Global.RoundS((x + FExtentX) * FZoom);
                    j = (int)__Global.RoundS((-y + FExtentY) * FZoom);

                    if (i2 == Viewer.Editor.Part)
                        setupActivePoints();
                    else
                        setupInactivePoints();

                    // Manhattan spacing check against the last drawn handle. For example, with
                    // size 3, a vertex fewer than 6 pixels away is not drawn.
                    if (__Global.Abs(prevpt_x - i) + __Global.Abs(j - prevpt_y) < 2 * size)
                        continue;
                    prevpt_x = i;
                    prevpt_y = j;

                    drawEditorPoint(i - size + 1, j - size + 1, i + size - 1, j + size - 1);
                    // Text spacing is checked separately against the last numbered vertex, so
                    // handles can be denser than their numbers.
                    if (__Global.Abs(prevpt2_x - i) + __Global.Abs(j - prevpt2_y) < 2 * Math.Abs((editorCanvas.NativeFont as Internal.DRAROVEL_XFont).Height))
                        continue;

                    prevpt2_x = i;
                    prevpt2_y = j;

                    if (Viewer.Editor.ShowPointsNumbers)
                    {
                        drawEditorText(i + size, j + size, __Global.IntToStr(j2));
                        if (Viewer.Editor.ShowPoints3D)
                        {
                            // A Z value is shown in olive when its magnitude exceeds 1e-15 and in
                            // red when it is effectively zero, placed to the upper left of the
                            // handle.
                            setupPoint3DBrush(Math.Abs(point.Z) > 1e-15);
                            k = measureEditorText(__Global.Format("%.2f", point.Z));
                            drawEditorText(i - size * 2 - k, j - size * 2, __Global.Format("%.2f", point.Z));
                        }
                    }
                }
            }
            // The selected vertex is drawn last in the selected style so that it sits above the
            // ordinary handles. The bounds check uses the size of the active part.
            if ((Viewer.Editor.PointPos >= 0) && (Viewer.Editor.PointPos < _shp.GetPartSize( Viewer.Editor.Part)))
            {
                setupSelectedPoints();
                _shp.GetPointEx(Viewer.Editor.Part, Viewer.Editor.PointPos, ref x, ref y);
                if (!(x < vExt.XMin || x > vExt.XMax || y < vExt.YMin || y > vExt.YMax))
                {
                    i = (int)__Global.RoundS((x + FExtentX) * FZoom);
                    j = (int)__Global.RoundS((-y + FExtentY) * FZoom);
                    drawEditorPoint(i - size + 1, j - size + 1, i + size - 1, j + size - 1);
                }
            }
        }


        /// <summary>
        /// Writes the length of each edge of the edited shape at the midpoint between consecutive
        /// labelled vertices, optionally rotated along the edge. It does nothing unless the editor
        /// shows edge lengths. Lengths use the layer's coordinate system when it has an EPSG code,
        /// and the editor's chosen units.
        /// </summary>
        internal void renderEditorEdgeLengths(DRAROVEL_Shape _shp)
        {
            EdgeLengthsContext mtrx = new EdgeLengthsContext();
            mtrx.renderer = this;
            mtrx._shp = _shp;
            double x1 = 0, y1 = 0;
            DRAROVEL_Point3D prev_p3d = default(DRAROVEL_Point3D);

            if (!Viewer.Editor.ShowEdgesLengths)
                return;           

            int size = TwipsToPixels(45);
            bool followAngle = Viewer.Editor.EditingEdgeLengthsStyle.FollowEdgeAngle;

            prepareEdgeLengthsUnits(ref mtrx);
            int  prevpt_x = -1000, prevpt_y = -1000;
            int  prevpt2_x = -1000, prevpt2_y = -1000;

            for (int i2 = 0; i2 <= mtrx._shp.GetNumParts() - 1; i2++)
            {
                if (mtrx._shp.GetPartSize(i2) <= 0)
                    continue;

                // Every vertex of the part is visited, including a polygon's closing vertex, so
                // the closing edge gets a length too.
                int j2end = mtrx._shp.GetPartSize(i2) - 1;
                int counter = 0;
                for (int j2 = 0; j2 <= j2end; j2++)
                {
                    mtrx._shp.GetPointEx(i2, j2, ref x1, ref y1);
                    int i = (int)(__Global.RoundS((x1 + FExtentX) * FZoom));
                    int j = (int)(__Global.RoundS((-y1 + FExtentY) * FZoom));

                    // Vertices close to the previous one are skipped, and prev_p3d is not updated
                    // for them, so the next length spans the skipped vertices.
                    if (__Global.Abs(prevpt_x - i) + __Global.Abs(j - prevpt_y) < 2 * size)
                        continue;
                    prevpt_x = i;
                    prevpt_y = j;

                    // A second spacing check uses the font size, so short edges on screen get no
                    // text.
                    if (__Global.Abs(prevpt2_x - i) + __Global.Abs(j - prevpt2_y) < 2 * __Global.Abs(editorCanvas.CanvasFont.Size))
                        continue;

                    // The text position is the midpoint of the previous labelled vertex and this
                    // one, computed before both are updated.
                    int ptTextX = (prevpt2_x + i) / 2;
                    int ptTextY = (prevpt2_y + j) / 2;
                    prevpt2_x = i;
                    prevpt2_y = j;

                    DRAROVEL_Point3D p3d = mtrx._shp.GetPoint3D(i2, j2);

                    // counter is 0 for the first kept vertex of each part, so no edge is labelled
                    // that crosses from the previous part.
                    if ((mtrx.lcs != null) && (counter > 0))
                    {
                        double centerDis = edgeLength(ref mtrx, LorlaRel.NDK.__Global.GisPoint2DFrom3D(prev_p3d), LorlaRel.NDK.__Global.GisPoint2DFrom3D(p3d));
                        String txt = mtrx.lcs_units.AsLinear(centerDis, true);

                        setupEdgeLengthsFont(ref mtrx);
                        int p = measureEdgeLengthText(ref mtrx, txt) / 2;

                        // The angle is chosen so that the text always runs left to right. When the
                        // midpoint lies right of the vertex the vector points to the midpoint,
                        // otherwise it points to the vertex. For example, a vertex at (10,0) with
                        // the midpoint at (0,0) gives the angle of (10,0), that is 0.
                        if (followAngle)
                        {
                            double pAngle;

                            // After rotation about the midpoint the text is drawn at x = -p,
                            // centring it on the edge.
                            if (ptTextX > i)
                                pAngle = Math.Atan2(ptTextY - j, ptTextX - i);
                            else
                                pAngle = Math.Atan2(j - ptTextY, i - ptTextX);

                            setEdgeTransformation(ref mtrx, pAngle, ptTextX, ptTextY);
                            drawEdgeLengthText(ref mtrx, -p, 0, txt);
                            clearEdgeTransformation(ref mtrx);
                        }
                        else
                            drawEdgeLengthText(ref mtrx, ptTextX - p, ptTextY, txt);
                    }
                    // The previous 3D point advances only for vertices that passed the spacing
                    // checks.
                    prev_p3d = p3d;
                    counter++;
                }
            }
        }


        /// <summary>
        /// Draws the edit overlay for a shape on the given Graphics. Arcs and polygons are drawn
        /// through shp.Draw while editorMode is set, then vertex handles and edge lengths are
        /// added. editorMode and editorCanvas are cleared in finally. An empty shape draws nothing.
        /// </summary>
        internal void renderEditorShape(System.Drawing.Graphics g, DRAROVEL_Shape shp )
        {
          
            if (shp.IsEmpty) return;
            editorCanvas = new DRAROVEL_CanvasInternal ( g ) ;
            // While this is true, renderArc and renderPolygon send shapes to renderEditedShape
            // instead of their normal styles.
            editorMode = true;
            try
            {
              
                // Points and multipoints have no connecting lines, so only their handles are
                // drawn.
                if (( shp.ShapeType == DRAROVEL_ShapeType.Arc ) || (shp.ShapeType == DRAROVEL_ShapeType.Polygon))
                    shp.Draw();
                renderEditorPoints(shp);
                renderEditorEdgeLengths(shp);
            }
            finally
            {
              
                editorMode = false;
                object obj = editorCanvas ;
                __Global.FreeObject ( ref obj ) ;
                editorCanvas = (DRAROVEL_CanvasInternal) obj ;
            }
        }

        /// <summary>
        /// Frees the native brush and pen cache before the base class cleanup.
        /// </summary>
        protected internal override void doDestroy()
        {
            object obj = drawingCache ;
            __Global.FreeObject( ref obj ) ;
            drawingCache = obj ;
              base.doDestroy();
        }

        //---------------------- constructor ---------------------
        public DRAROVEL_RendererGdiPlus()
        {
          
            // Registers the available renderers before the cache is created.
            LorlaRel.NDK.__Global.SelfRegisterRenderers();
            drawingCache        = new Internal.DRAROVEL_HashBrushList ();
            flashing = false ;
            paintingExtra = false ;
        }

        //-------------------- public methods --------------------

        /// <inheritdoc/>
        public override DRAROVEL_RendererAbstract CreateInstance( )
        {
          
            // Returns a new independent renderer with its own cache and canvases.
            DRAROVEL_RendererAbstract result = 
                            new DRAROVEL_RendererGdiPlus();
            return result;
        }

        #region  "context"
        /// <inheritdoc/>
        public override void CreateContext ( IGIS_ViewerParent   _parent,
                                                      IGIS_Viewer             _viewer  ,
                                                      DRAROVEL_RendererContext         _context ,
                                                      Point _shift  ,
                                                      int                     _width   ,
                                                      int                     _height,
                                                      int _ppi ,
                                                      int _fontscale
                                                      )
        {
          
            // After the base class stores the viewer, size and scale settings, RestoreContext
            // builds the base canvas from them.
            base.CreateContext ( _parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale );
            RestoreContext();

        }

        /// <summary>
        /// Tiled variant: it also passes the tile rectangle to the base class, then builds the
        /// canvases the same way.
        /// </summary>
        public override void CreateContext          ( IGIS_ViewerParent   _parent,
                                                      IGIS_Viewer             _viewer  ,
                                                      DRAROVEL_RendererContext         _context ,
                                                      Point _shift  ,
                                                      int                     _width   ,
                                                      int                     _height  ,
                                                      int _ppi,
                                                      int _fontscale,
												      System.Drawing.Rectangle _tilerect
                                                                                   )       
        {
          
            base.CreateContext ( _parent, _viewer, _context, _shift, _width, _height, _ppi,_fontscale, _tilerect);
            RestoreContext() ;

        }

        /// <summary>
        /// Draws straight onto a printer Graphics. Only the base canvas is created, and it becomes
        /// the current canvas.
        /// </summary>
        public override void CreatePrinterContext ( Object             _canvas,         
                                                                 int                _width,
                                                                 int                _height,
                                                                 int _ppi, 
                                                                 int _fontscale
                                                   ) {
          
            base.CreatePrinterContext ( _canvas, _width, _height, _ppi, _fontscale );
            // _canvas must be a System.Drawing.Graphics; the canvas wraps it directly with no
            // bitmap.
            baseCanvas = new DRAROVEL_CanvasInternal ( _canvas as Graphics);
            currentCanvas = baseCanvas ;
        }

        /// <summary>
        /// Builds the base canvas from the context's base map bitmap and resets per-context state.
        /// It does nothing while a base canvas already exists, so repeated calls are harmless.
        /// </summary>
        public override void RestoreContext ( )
        {
            // The early return also skips the resets below, so an existing context keeps its
            // tolerances and transparent layer.
            if ( baseCanvas!= null) 
                return;

            // A base map bitmap is created on demand when the context asks for one.
            if ( Context.BaseMapOnDemand)
                Context.AssignBaseMap ( __Global.CreateRendererTransparentBitmap( Width,Height), true) ;

            if (  (Context.BaseMap!= null) )
            {
                baseCanvas = new DRAROVEL_CanvasInternal ( Context.BaseMap as Image ) ;
                baseCanvas.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                baseCanvas.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                baseCanvas.Graphics.SetClip ( new Rectangle (0,0, Width, Height) ) ;
                baseCanvas.Graphics.PageUnit  = GraphicsUnit.Pixel;
            }
            else
              baseCanvas = null ;

            // Without a base map bitmap, both canvases stay null and RenderShape returns without
            // drawing.
            currentCanvas = baseCanvas ;

            editorCanvas                = null        ;
            transparentBitmap              = null        ;
            transparentGraphics               = null        ;
            transparentCanvas       = null        ;
            currentSource          = null            ;

            // A simplify tolerance of 1 merges vertices one pixel apart; the selection tolerance
            // floor of 2 is used by drawPolygonShape.
            simplifyTolerance                = 1           ;
            minSelectionTolerance                = 2           ;
        }

        /// <summary>
        /// Frees the base canvas before the base class releases the context; RestoreContext can
        /// then create a new one.
        /// </summary>
        public override void ReleaseContext( )
        {
            object obj = baseCanvas ;
            __Global.FreeObject ( ref obj ) ;
            baseCanvas = (DRAROVEL_CanvasInternal) obj ;
            base.ReleaseContext();
        }

        public override void PrepareHourglassContext( ){
        }

        /// <summary>
        /// Ends a draw by dropping the lazily built selection, chart and label canvases, so the
        /// next draw builds them again. A canvas is freed only when the context holds its own
        /// bitmap. Otherwise the canvas may be baseCanvas itself and is only set to null.
        /// </summary>
        public override void AfterDraw( ) {

            object obj ;
            // Each of the three canvases follows the same rule: free it when the context holds its
            // bitmap, or just set it to null.
            if ( Context.Selection!= null)
            {
              obj = selectionCanvas ;
              __Global.FreeObject( ref obj ) ;
              selectionCanvas = (DRAROVEL_CanvasInternal ) obj ;
            }
            else
              selectionCanvas = null ;

            if ( Context.Charts!= null)
            {
              obj = chartsCanvas ;
              __Global.FreeObject( ref obj ) ;
              chartsCanvas = (DRAROVEL_CanvasInternal ) obj ;
            }
            else
              chartsCanvas = null ;

            if ( Context.Labels!= null)
            {
              obj = labelsCanvas ;
              __Global.FreeObject( ref obj ) ;
              labelsCanvas = (DRAROVEL_CanvasInternal ) obj ;
            }
            else
              labelsCanvas = null ;
        }

        /// <summary>
        /// Redirects drawing to a new off-screen bitmap that is blended onto the base canvas at
        /// _transparency percent when UnlockTransparent runs. A value of 100 means fully opaque, so
        /// drawing stays on the base canvas.
        /// </summary>
        public override void LockTransparent ( int _transparency ) {
          
            if (_transparency == 100)
                return ; // nothing to do

            transparentBitmap = __Global.CreateRendererTransparentBitmap ( Width, Height ) ;
            transparentGraphics = Graphics.FromImage( transparentBitmap);
            transparentCanvas = new DRAROVEL_CanvasInternal (transparentGraphics);
            transparentCanvas.Transparency = _transparency ;
            currentCanvas = transparentCanvas ;
        }

        /// <summary>
        /// Composites the transparent layer onto the base canvas, frees the layer's canvas,
        /// Graphics and bitmap, and points currentCanvas back at the base canvas. It does nothing
        /// when no layer is locked.
        /// </summary>
        public override void UnlockTransparent( ) 
        {
            if ( transparentBitmap != null)
            {
                object obj ;
                if ( transparentCanvas != null)
                {
                    int _transparency = transparentCanvas.Transparency;
                    obj = transparentCanvas ;
                    __Global.FreeObject( ref obj ) ;
                    transparentCanvas  = (DRAROVEL_CanvasInternal) obj ;
                    // The Graphics is disposed before the bitmap is blended, so all drawing on it
                    // is finished when the bitmap is read.
                    transparentGraphics.Dispose() ;
                    transparentGraphics = null ;
                    // The transparency value was saved before the canvas was freed, because it is
                    // needed here.
                    __Global.DrawRendererTransparentBitmap ( baseCanvas.Graphics, transparentBitmap, _transparency);
                }
              obj = transparentBitmap ;
              __Global.FreeObject( ref obj ) ;
              transparentBitmap = (System.Drawing.Bitmap ) obj ;
              currentCanvas = baseCanvas ;
            }
        }
        #endregion "context"

        /// <summary>
        /// Shorthand that renders with no separate source shape and in Single multipass mode.
        /// </summary>
        public override void RenderShape    ( object               _shp ,
                                              bool                 _selectionOnly = false,
                                              DRAROVEL_RendererMultipassMode _outlineMode = DRAROVEL_RendererMultipassMode.Single)
        {
          
            RenderShape(_shp, null, _selectionOnly, DRAROVEL_RendererMultipassMode.Single);
        }

        /// <summary>
        /// Draws a shape on the transparent layer when one is locked, otherwise on the base canvas,
        /// and restores the previous current canvas afterwards. Null shapes and a missing base
        /// canvas draw nothing. Dispatch is by ShapeType, and types not listed are ignored.
        /// </summary>
        public override void RenderShape    ( object               _shp    ,
                                              object               _source,
                                              bool                 _selectionOnly = false,
                                              DRAROVEL_RendererMultipassMode _outlineMode = DRAROVEL_RendererMultipassMode.Single
                                            )
        {
          
            if ( _shp == null)
                return ;

            // A context without a base map has nowhere to draw.
            if ( baseCanvas == null )
                return ;

            DRAROVEL_CanvasInternal prev = currentCanvas ;

            // The transparent layer takes precedence, so shapes drawn between LockTransparent and
            // UnlockTransparent blend together.
            if ( transparentCanvas!= null)
                currentCanvas = transparentCanvas ;
            else
              currentCanvas = baseCanvas ;

            try {
                DRAROVEL_ShapeType shpType = default(DRAROVEL_ShapeType);;
         
                // _shp must be a DRAROVEL_Shape; it is cast again to the matching subtype in each
                // case.
                shpType = (_shp as DRAROVEL_Shape).ShapeType   ;
                switch ( shpType )
                {
                    case DRAROVEL_ShapeType.Point : 
                    {
            renderPoint( _shp as DRAROVEL_ShapePoint, _source as DRAROVEL_ShapePoint, _selectionOnly );
                    } break;
                    case DRAROVEL_ShapeType.MultiPoint : 
                    {
          renderMultiPoint( _shp as DRAROVEL_ShapeMultiPoint, _source as DRAROVEL_ShapeMultiPoint, _selectionOnly );
                    } break;
                    case DRAROVEL_ShapeType.Arc : 
                    {
            renderArc( _shp as DRAROVEL_ShapeArc, _source as DRAROVEL_ShapeArc, _selectionOnly, _outlineMode );
                    } break;
                    case DRAROVEL_ShapeType.Polygon : 
                    {
            renderPolygon( _shp as DRAROVEL_ShapePolygon, _source as DRAROVEL_ShapePolygon, _selectionOnly );
                    } break;
                    // MultiPatch shapes are drawn by the polygon path.
                    case DRAROVEL_ShapeType.MultiPatch : 
                    {
            renderPolygon( _shp as DRAROVEL_ShapeMultiPatch, _source as DRAROVEL_ShapeMultiPatch, _selectionOnly );
                    } break;
                    default : 
                    {
                      if ( shpType == DRAROVEL_ShapeType.Complex)
                      {
            renderComplex( _shp as DRAROVEL_ShapeComplex, _source as DRAROVEL_ShapeComplex, _selectionOnly, _outlineMode);
                      }
                    }break;
                } //end switch
            } finally {
                // Restored even if dispatch throws, so nested calls, for example from
                // renderComplex, return the canvas as they found it.
                currentCanvas = prev ;
            }
        }

        /// <summary>
        /// Draws a label on the labels canvas without recording its outline points, and restores
        /// the previous current canvas afterwards.
        /// </summary>
        public override void RenderLabel(object _shp)
        {

            prepareLabelsCanvas();
            System.Drawing.Point[] points = null;
            DRAROVEL_CanvasInternal prevCanvas = currentCanvas;
            try {
                currentCanvas = labelsCanvas;
                DRAROVEL_ShapeType t = (_shp as DRAROVEL_Shape).ShapeType;
                switch (t)
                {
                    case DRAROVEL_ShapeType.Point:
                        {
                            renderLabelShape(_shp as DRAROVEL_Shape, false, ref points);
                        }
                        break;
                    case DRAROVEL_ShapeType.MultiPoint:
                        {
                            renderLabelShape(_shp as DRAROVEL_Shape, false, ref points);
                        }
                        break;
                    case DRAROVEL_ShapeType.Arc:
                        {
                            renderArcLabel(_shp as DRAROVEL_ShapeArc, false, ref points);
                        }
                        break;
                    case DRAROVEL_ShapeType.Polygon:
                        {
                            renderLabelShape(_shp as DRAROVEL_Shape, false, ref points);
                        }
                        break;
                    case DRAROVEL_ShapeType.MultiPatch:
                        {
                            renderLabelShape(_shp as DRAROVEL_Shape, false, ref points);
                        }
                        break;
                    default:
                        {
                            if (t == DRAROVEL_ShapeType.Complex)
                                renderLabelShape(_shp as DRAROVEL_Shape, false, ref points);
                        }
                        break;
                } //end switch
            } finally {
                currentCanvas = prevCanvas;
            }
        }

        /// <summary>
        /// Draws a label and returns the points recorded during placement in _points; the array is
        /// emptied first, so an unplaced label returns none.
        /// </summary>
        public override void RenderLabel(object _shp, ref Point[] _points)
        {
            prepareLabelsCanvas();

            DRAROVEL_CanvasInternal prevCanvas = currentCanvas;
            try {
                currentCanvas = labelsCanvas;
                // Emptying the array first keeps points from a previous call from leaking into
                // this result.
                Array.Resize <Point >(ref _points, 0);
                DRAROVEL_ShapeType t = (_shp as DRAROVEL_Shape).ShapeType;
                switch (t)
                {
                    case DRAROVEL_ShapeType.Point:
                        {
                            renderLabelShape(_shp as DRAROVEL_Shape, true, ref _points);
                        }
                        break;
                    case DRAROVEL_ShapeType.MultiPoint:
                        {
                            renderLabelShape(_shp as DRAROVEL_Shape, true, ref _points);
                        }
                        break;
                    case DRAROVEL_ShapeType.Arc:
                        {
                            renderArcLabel(_shp as DRAROVEL_ShapeArc, true, ref _points);
                        }
                        break;
                    case DRAROVEL_ShapeType.Polygon:
                        {
                            renderLabelShape(_shp as DRAROVEL_Shape, true, ref _points);
                        }
                        break;

                    case DRAROVEL_ShapeType.MultiPatch:
                        {
                            renderLabelShape(_shp as DRAROVEL_Shape, true, ref _points);
                        }
                        break;
                    default:
                        {
                            if (t == DRAROVEL_ShapeType.Complex)
                                renderLabelShape(_shp as DRAROVEL_Shape, true, ref _points);
                        }
                        break;
                } //end switch
            } finally {
                currentCanvas = prevCanvas;
            }
        }

        /// <summary>
        /// Draws a shape's chart on the charts canvas, building that canvas on first use in the
        /// draw, and restores the previous current canvas afterwards.
        /// </summary>
        public override void RenderChart(object _shp)
        {
            prepareChartsCanvas();

            DRAROVEL_CanvasInternal  prevCanvas = currentCanvas ;
            try {
                currentCanvas = chartsCanvas ;
                renderChart (_shp as DRAROVEL_Shape);
            } finally {
                currentCanvas = prevCanvas ;
            }
        }

        /// <summary>
        /// Draws only the selection highlight of a shape with flashing set. This changes the
        /// arguments the shape helpers pass to prepareSelectionCanvas.
        /// </summary>
        public override void RenderShapeFlashed(object _shp)
        {          
            flashing = true ;
            try {
                RenderShape(_shp, true, DRAROVEL_RendererMultipassMode.Single);
            } finally {
                flashing = false ;
            }
        }

        /// <summary>
        /// GDI+ drawing needs no bitmap session, so there is no handle to return.
        /// </summary>
        public override Object RenderBitmapBegin()
        {
            Object result =
                null ;
            return result;
		}

		public override void RenderBitmapEnd              ( Object              _handle 
                                             )
        {}

		/// <summary>
		/// Wraps a raw pixel array in a temporary bitmap, draws it scaled into _dst without
		/// smoothing, and frees it. _bmp must hold at least _size.X * _size.Y pixels in the given
		/// format and line order.
		/// </summary>
		public override void RenderBitmap          ( Object              _handle ,
													int[]               _bmp ,
													System.Drawing.Point          _size ,
													System.Drawing.Rectangle      _dst ,
                                                 	DRAROVEL_BitmapFormat        _format ,
													DRAROVEL_BitmapLinesOrder    _order
                                             )
        {
          
            DRAROVEL_Bitmap t = new DRAROVEL_Bitmap ( _size.X,_size.Y ) ;
			int[] data = null;
            try {
              t.LockPixels(ref data, true, _format, _order);
              try {
                // Copies exactly width times height ints. For example, a 4x3 image copies 12
                // pixels.
                Array.Copy(_bmp, data, _size.X * _size.Y); 
              } finally {
                t.UnlockPixels();
              }
              RenderBitmap(_handle, t, _dst , false );
            } finally {
              object obj = t ;
              __Global.FreeObject( ref obj ) ;
              t = (DRAROVEL_Bitmap) obj ;
            }
        }

        /// <summary>
        /// Draws a bitmap scaled into _dst on the transparent layer when one exists, otherwise on
        /// the current canvas. When _antialias is false the pixel offset and interpolation are
        /// switched for the draw and restored in finally.
        /// </summary>
        public override void RenderBitmap          ( Object              _handle,
                                                     DRAROVEL_Bitmap           _bmp, 
													System.Drawing.Rectangle      _dst,
													bool                 _antialias
                                            )
        {
          
            DRAROVEL_CanvasInternal _cnv = default(DRAROVEL_CanvasInternal);
            if ( transparentCanvas!=null)
                _cnv = transparentCanvas ;
            else
              _cnv = currentCanvas ;

            System.Drawing.Drawing2D.PixelOffsetMode prevPixelOffset = default(System.Drawing.Drawing2D.PixelOffsetMode);
            System.Drawing.Drawing2D.InterpolationMode prevInter  = default(System.Drawing.Drawing2D.InterpolationMode);

            // Half pixel offset with nearest-neighbour interpolation keeps scaled pixels sharp and
            // aligned to the pixel grid.
            if ( ! _antialias) {
              
                prevPixelOffset = _cnv.Graphics.PixelOffsetMode ;
                _cnv.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half ;
                prevInter = _cnv.Graphics.InterpolationMode;
                _cnv.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            }
            try
            {
              _cnv.Graphics.DrawImage ( _bmp.NativeBitmap as Image,_dst) ;
            } finally {
              if ( !_antialias) {
                _cnv.Graphics.InterpolationMode = prevInter;
                _cnv.Graphics.PixelOffsetMode = prevPixelOffset;
              }
            }
        }

        /// <summary>
        /// Converts a raw pixel array into a cached bitmap that RenderBitmapCache can draw
        /// repeatedly. The bitmap is kept by the returned cache object and is not freed here.
        /// </summary>
        public override DRAROVEL_RendererAbstractCache PrepareBitmapCache ( 
                                                                     int[] _bmp,
                                                                     DRAROVEL_Extent _extent,
                                                                     System.Drawing.Point _size,
													                 int _serial,
                                                                     DRAROVEL_BitmapFormat        _format ,
													                 DRAROVEL_BitmapLinesOrder    _order
                                                                      )
        {
          
            DRAROVEL_Bitmap t = new DRAROVEL_Bitmap ( _size.X, _size.Y);
			int[] data = null;
            t.LockPixels(ref data, true, _format, _order);
            try {
              Array.Copy(_bmp, data, _size.X * _size.Y ); 
            } finally {
               t.UnlockPixels();
            }

            Image nativeBitmap = t.NativeBitmap as Image;
 			// The cache holds both the wrapper and its native image; RenderBitmapCache draws the
 			// native image.
 			DRAROVEL_RendererAbstractCache result =
                new DRAROVEL_RendererGdiPlusCache(_extent,_size,_serial );
			(result as DRAROVEL_RendererGdiPlusCache ).Bit = t;
			(result as DRAROVEL_RendererGdiPlusCache ).Img = nativeBitmap;

            return result;
        }

        /// <summary>
        /// Draws a cached image into _dst on the transparent layer or current canvas, always
        /// without smoothing, restoring the Graphics modes afterwards.
        /// </summary>
        public override void RenderBitmapCache(
                                                Object                    _handle,
                                                DRAROVEL_RendererAbstractCache _cache,
                                                System.Drawing.Rectangle      _dst
                                                ) {

            DRAROVEL_CanvasInternal _cnv = default(DRAROVEL_CanvasInternal);
            if (transparentCanvas != null)
                _cnv = transparentCanvas;
            else
                _cnv = currentCanvas;

            System.Drawing.Drawing2D.PixelOffsetMode prevPixelOffset = _cnv.Graphics.PixelOffsetMode;
            _cnv.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            
            System.Drawing.Drawing2D.InterpolationMode prevInter = _cnv.Graphics.InterpolationMode;
            _cnv.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            try
            {
                _cnv.Graphics.DrawImage((_cache as DRAROVEL_RendererGdiPlusCache).Img, _dst);
            }
            finally
            {
                _cnv.Graphics.InterpolationMode = prevInter;
                _cnv.Graphics.PixelOffsetMode = prevPixelOffset;
            }
        }

        /// <summary>
        /// Draws the edit overlay for the viewer's current edit shape on a Graphics context. It
        /// does nothing unless a viewer is editing a shape and _context is a Graphics.
        /// Anti-aliasing is on during the draw and the previous smoothing mode is restored.
        /// </summary>
        public override void RenderEditor(object _context)
        {
          
          if ( ( Viewer!= null) && Viewer.Editor.InEdit && ( Viewer.Editor.CurrentShape!= null) ) {
            if(     _context is System.Drawing.Graphics)
            {
                System.Drawing.Drawing2D.SmoothingMode smooth = (_context as System.Drawing.Graphics).SmoothingMode;
                (_context as System.Drawing.Graphics).SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                try {
                    // Shapes without a layer are not drawn. The layer's renderer is pointed at
                    // this instance before the shape is drawn.
                    if ( ((DRAROVEL_Shape) (Viewer.Editor.CurrentShape as DRAROVEL_Shape)).Layer != null) {
                       ((DRAROVEL_Shape) (Viewer.Editor.CurrentShape as DRAROVEL_Shape)).Layer.Renderer = this;
                        renderEditorShape ( _context as System.Drawing.Graphics, 
                        (Viewer.Editor.CurrentShape as DRAROVEL_Shape)) ;
                        }
                }
                finally
                {
                  (_context as System.Drawing.Graphics).SmoothingMode = smooth;
                }
            }
          }
        }

        /// <summary>
        /// Raises a paint event so that outside code can draw extra content through this renderer.
        /// With a Graphics context, a temporary canvas stands in as both current and base canvas
        /// for the event, and all canvases are restored afterwards. Without one, the event draws on
        /// the current canvases. A null event does nothing.
        /// </summary>
        public override void PaintExtra     ( Object             _sender ,
                                                Object              _context ,
                                                DRAROVEL_RendererEvent   _event )
        {
            if (_event == null)
                return;
            if (_context != null)
            {
                DRAROVEL_CanvasInternal prevForeCanvas =  baseCanvas ;
                DRAROVEL_CanvasInternal prevCanvas = currentCanvas ;
                DRAROVEL_CanvasInternal prevCanvasSel = selectionCanvas ;
            
                // _context must be a System.Drawing.Graphics for this path.
                currentCanvas = new DRAROVEL_CanvasInternal ( _context as System.Drawing.Graphics ) ;
                try {
                    paintingExtra = true;
                    baseCanvas = currentCanvas;
                    selectionCanvas = null;
                    _event(_sender, new DRAROVEL_RendererEventArgs(this,DRAROVEL_DrawMode.All));
                } finally {
                    paintingExtra = false ;
                    // The temporary canvas is freed before the saved canvases are restored.
                    object obj = currentCanvas ;
                    __Global.FreeObject ( ref obj ) ;
                    currentCanvas = (DRAROVEL_CanvasInternal) obj ;
                    baseCanvas  = prevForeCanvas ;
                    currentCanvas = prevCanvas ;
                    selectionCanvas = prevCanvasSel ;
                }
            } else {
                // Without a context the event still runs with paintingExtra set, so selection
                // highlights go to the base canvas.
                try {
                  paintingExtra = true;
                  _event(_sender, new DRAROVEL_RendererEventArgs(this,DRAROVEL_DrawMode.All));
                } finally {
                  paintingExtra = false ; 
                }
            }
        }

      public override void Update( )
      {
          
      }

        public override void Flush ( ){
        }

        /// <summary>
        /// Exposes the Graphics of the current canvas for callers that draw with GDI+ directly.
        /// </summary>
        public override Object CanvasNative() {
                      
                      Object result = (currentCanvas.Graphics) as Object;
                      return result;
            }

        /// <summary>
        /// No metrics are reported; the ref values are left as the caller passed them.
        /// </summary>
        public override void CanvasFontMetrics ( ref char _break_char,
											ref int  _height     ,
											ref int  _ascent     ,
											ref bool _true_type   ) {

        }

        /// <summary>
        /// Measures text with the current canvas font set up through setupFont, returning width and
        /// height in pixels rounded to integers. Any exception during measuring yields (0,0).
        /// </summary>
        public override System.Drawing.Point CanvasTextExtent ( String _text )
        {
          
            System.Drawing.Font font = default(System.Drawing.Font);
            System.Drawing.StringFormat strFormat= default(System.Drawing.StringFormat);;
		    System.Drawing.SizeF size = default(System.Drawing.SizeF);;
            System.Drawing.Point result = default(System.Drawing.Point);
	        
            if (__Global.IsStringEmpty ( _text ) || ( currentCanvas.CanvasFont.Size == 0))
            {
              
                result.X = 0 ;
                result.Y = 0 ;
            }
	        try {
				setupFont(currentCanvas, currentCanvas.CanvasFont.Name ,currentCanvas.CanvasFont.Size,currentCanvas.CanvasFont.Style,currentCanvas.CanvasFont.Color);
				// The format copies GenericTypographic and adds MeasureTrailingSpaces, so trailing
				// blanks count toward the width.
				strFormat = new System.Drawing.StringFormat(StringFormat.GenericTypographic);
				strFormat.FormatFlags = strFormat.FormatFlags | StringFormatFlags.MeasureTrailingSpaces ;
				strFormat.LineAlignment = StringAlignment.Near ;
				strFormat.Alignment = StringAlignment.Near ;
				font = (currentCanvas.NativeFont as Internal.DRAROVEL_XFont ).GetNativeFont(1.0f) ;
			    try {
				  // The 10000-pixel layout width keeps ordinary single-line text from wrapping
				  // while it is measured.
				  size =
					currentCanvas.Graphics.MeasureString( _text, font, 10000, strFormat) ;
			    } finally {
                   object obj = strFormat ;
                   __Global.FreeObject ( ref obj ) ;
                   strFormat = (System.Drawing.StringFormat) obj ;
			    }
                // Sizes are rounded. For example, 41.6 by 12.4 becomes (42,12).
                result.X = (int)__Global.RoundS( size.Width );
                result.Y = (int)__Global.RoundS( size.Height );
	        } catch(Exception ) {
                result.X = 0 ; result.Y = 0 ;
            }

            return result;
        }

        /// <summary>
        /// Draws text at the rectangle's top-left corner in the current font, with the brush set to
        /// the font colour. Only the Left and Top of _rect are used, and a zero font size draws
        /// nothing.
        /// </summary>
        public override void CanvasDrawText ( System.Drawing.Rectangle _rect , String _text )
        {
          
            if ( currentCanvas.CanvasFont.Size == 0)
            {
              
                return ;
            }
            setupFont(currentCanvas, currentCanvas.CanvasFont.Name ,currentCanvas.CanvasFont.Size,currentCanvas.CanvasFont.Style,currentCanvas.CanvasFont.Color);
            setupBrush( currentCanvas, currentCanvas.CanvasFont.Color, null, DRAROVEL_BrushStyle.Solid ) ;
            drawText( _rect.Left, _rect.Top, _text, currentCanvas);
            
        }
      
        /// <summary>
        /// Draws a segment with the current canvas pen settings, using a solid pattern and no
        /// bitmap.
        /// </summary>
        public override void CanvasDrawLine  ( int _x1, int _y1, int _x2, int _y2)
        {
          
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null,
                                           DRAROVEL_BrushStyle.Solid,  currentCanvas.CanvasPen.LineCap, currentCanvas.CanvasPen.LineJoin, currentCanvas.CanvasPen.Width ) ;
            drawLine( _x1, _y1, _x2, _y2 , currentCanvas) ;
        }

        /// <summary>
        /// Treats the whole array as a single part; a null array gives a part of size 0.
        /// </summary>
        public override void CanvasDrawPolyLine(Point[] _points)
        {
          
            CanvasDrawPolyLine ( _points, new int[] {_points != null ? _points.Length : 0} );
        }

        public override void CanvasDrawPolyLine(DRAROVEL_Point[] _points)
        {
          
            CanvasDrawPolyLine ( _points, new int[] {_points != null ? _points.Length : 0} );
        }

        public override void CanvasDrawPolyLine(Point[] _points , int _count) {
          
          CanvasDrawPolyLine( _points, new int [] {_count});
        }

        public override void CanvasDrawPolyLine(DRAROVEL_Point[] _points , int _count) {
          
          CanvasDrawPolyLine( _points, new int [] {_count});
        }

        /// <summary>
        /// Strokes each part with the current canvas pen settings. A null _parts array gives zero
        /// parts and draws nothing.
        /// </summary>
        public override void CanvasDrawPolyLine(Point[] _points ,
												int [] _parts )
        {
          
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null,
                                           DRAROVEL_BrushStyle.Solid,  currentCanvas.CanvasPen.LineCap , currentCanvas.CanvasPen.LineJoin, currentCanvas.CanvasPen.Width ) ;
            drawPolyPolyline( _points, _parts, _parts != null ?_parts.Length : 0, currentCanvas) ;
        }

        public override void CanvasDrawPolyLine(DRAROVEL_Point[] _points ,
												int [] _parts )
        {
          
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null,
                                           DRAROVEL_BrushStyle.Solid,  currentCanvas.CanvasPen.LineCap, currentCanvas.CanvasPen.LineJoin, currentCanvas.CanvasPen.Width ) ;
            drawPolyPolyline( _points, _parts, _parts != null ?_parts.Length : 0, currentCanvas) ;
        }

        /// <summary>
        /// Fills and outlines a rectangle with the current brush and pen, using square caps and
        /// mitred joins. The corners are sorted first so that an inverted rectangle still draws.
        /// </summary>
        public override void CanvasDrawRectangle( System.Drawing.Rectangle _rect )
        {
          
            setupBrush( currentCanvas, currentCanvas.CanvasBrush.Color, null, currentCanvas.CanvasBrush.Style ) ;
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null,
                                           DRAROVEL_BrushStyle.Solid,  DRAROVEL_LineCap.Square, DRAROVEL_LineJoin.Miter, currentCanvas.CanvasPen.Width ) ;
            // Sorting ensures that drawRectangle receives the top-left and bottom-right corners.
            // For example, Left 20 and Right 10 become 10..20.
            drawRectangle(
                 __Global.Min(_rect.Left, _rect.Right),
                 __Global.Min(_rect.Top, _rect.Bottom),
                 __Global.Max(_rect.Left, _rect.Right),
                 __Global.Max(_rect.Top, _rect.Bottom) );
        }

        /// <summary>
        /// Fills and outlines an ellipse in the box at (_x,_y). Because drawEllipse treats its
        /// corners as inclusive, the drawn box is _width + 1 by _height + 1.
        /// </summary>
        public override void CanvasDrawEllipse( int _x,
											  int _y,
											  int _width,
											  int _height)
        {
          
            setupBrush( currentCanvas, currentCanvas.CanvasBrush.Color, null, currentCanvas.CanvasBrush.Style ) ;
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null,
                                           DRAROVEL_BrushStyle.Solid,  DRAROVEL_LineCap.Round, currentCanvas.CanvasPen.LineJoin, currentCanvas.CanvasPen.Width ) ;
            drawEllipse ( _x, _y, _x + _width, _y + _height, currentCanvas) ;
        }

        /// <summary>
        /// Draws a filled pie slice centred at the origin, with angles in radians measured from the
        /// top. The brush and pen come from the current canvas, and a null brush or pen skips that
        /// part.
        /// </summary>
        public override void CanvasDrawPie(  double _angle_0,
											 double _angle_1,
											 int    _radius,
											 int    _origin_x,
											 int    _origin_y)
        {
          
            System.Drawing.Pen pen = default(System.Drawing.Pen);
            System.Drawing.Brush brush = default(System.Drawing.Brush);
            System.Drawing.Point ul = default(System.Drawing.Point);
            System.Drawing.Point lr = default(System.Drawing.Point);

            int deg_0 ;
            int deg_rng ;

            setupBrush( currentCanvas, currentCanvas.CanvasBrush.Color, null, currentCanvas.CanvasBrush.Style ) ;
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null, 
                                           DRAROVEL_BrushStyle.Solid,  DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, currentCanvas.CanvasPen.Width ) ;
           
            // ul and lr are the bounding box corners with Y swapped, so the box's top is lr.Y and
            // its height is ul.Y - lr.Y = 2 * radius.
            ul  = __Global.Point((int)(_origin_x - _radius), (int)(_origin_y + _radius)); // swap Y to inverted canvas coordinate system
            lr  = __Global.Point((int)(_origin_x + _radius), (int)(_origin_y - _radius)); // swap Y to inverted canvas coordinate system

            // Degrees minus 90 moves zero from the GDI+ x-axis to the top. For example, angles 0
            // to pi/2 give start -90 and sweep 90, a clockwise quarter from the top to the right.
            deg_0   = (int)__Global.RoundS(((_angle_0 * 180) / Math.PI) - 90); // shift rad to deg and - 90 to swap with top zero
            deg_rng = (int)__Global.RoundS(((_angle_1 - _angle_0) * 180) / Math.PI); // shift rad to deg;
		 
            pen   = (currentCanvas.NativePen  as Internal.DRAROVEL_XPen ).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;
            brush = (currentCanvas.NativeBrush as Internal.DRAROVEL_XBrush ).GetNativeBrush((drawingCache as Internal.DRAROVEL_HashBrushList)) ;

            // Filled first, then outlined, so the outline stays visible over the fill.
            if ( brush!= null)
                currentCanvas.Graphics.FillPie( brush, ul.X, lr.Y, lr.X-ul.X , ul.Y-lr.Y, deg_0, deg_rng);

            if ( pen!= null)
                currentCanvas.Graphics.DrawPie( pen, ul.X, lr.Y, lr.X-ul.X , ul.Y-lr.Y, deg_0, deg_rng);
        }

        /// <summary>
        /// Draws an elliptical arc in the given box from the direction of the start point to the
        /// direction of the end point, both measured from the box centre. Only the pen is used for
        /// drawing.
        /// </summary>
        public override void CanvasDrawArc(    int _x,
											  int _y,
											  int _width,
											  int _height,
											  int _startX,
											  int _startY,
											  int _endX,
											  int _endY)
        {
          
            float sDeg;
            float rng;

            setupBrush( currentCanvas, currentCanvas.CanvasBrush.Color, null, currentCanvas.CanvasBrush.Style ) ;
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null,
                                           DRAROVEL_BrushStyle.Solid,  DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, currentCanvas.CanvasPen.Width ) ;

            System.Drawing.Pen pen = default(System.Drawing.Pen);;
            // Integer division puts the centre of an odd-sized box at the lower pixel.
            Point center = __Global.Point( _x +_width/2, _y+_height/2);
            double fAng, lAng, fRng;
            fAng = Math.Atan2((_startY-center.Y),(_startX - center.X));
            lAng = Math.Atan2((_endY-center.Y),(_endX - center.X));
            // The sweep is end minus start in screen angles. For example, centre (50,50), start
            // (100,50) and end (50,100) give 0 and 90 degrees, a clockwise sweep on screen. A
            // negative difference sweeps the other way.
            fRng =  lAng-fAng;
            sDeg = (float)__Global.RadToDeg(fAng);
            rng   = (float)__Global.RadToDeg(fRng);
          
            pen   = (currentCanvas.NativePen  as Internal.DRAROVEL_XPen ).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;

            if ( pen!= null)
                currentCanvas.Graphics.DrawArc(pen, _x,_y,_width,_height, sDeg, rng);
        }

        /// <summary>
        /// Draws a circular arc around (_x,_y) with the given radius. The start angle is used as
        /// given and the sweep is negated before it goes to GDI+.
        /// </summary>
        public override void CanvasDrawArc(  int _x,
										   int _y,
										   int _radius,
										   float _startAngle,
										   float _sweepAngle)
        {
          
            setupBrush( currentCanvas, currentCanvas.CanvasBrush.Color, null, currentCanvas.CanvasBrush.Style ) ;
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null,
                                           DRAROVEL_BrushStyle.Solid,  DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, currentCanvas.CanvasPen.Width ) ;

            System.Drawing.Pen pen = (currentCanvas.NativePen  as Internal.DRAROVEL_XPen ).GetNativePen((drawingCache as Internal.DRAROVEL_HashBrushList)) ;

            if ( pen!= null)
                currentCanvas.Graphics.DrawArc(pen, _x - _radius, _y-_radius,2*_radius,2*_radius, _startAngle, -(_sweepAngle));
        }

        /// <summary>
        /// Treats the whole array as one ring; a null array gives a part of size 0.
        /// </summary>
        public override void CanvasDrawPolygon(Point[] _points)
        {
          
            CanvasDrawPolygon ( _points, new int[] {_points != null ? _points.Length : 0});
        }

        public override void CanvasDrawPolygon(DRAROVEL_Point[] _points)
        {
          
            CanvasDrawPolygon ( _points, new int[] {_points != null ? _points.Length : 0});
        }

        public override void CanvasDrawPolygon(Point[] _points , int _count) {
          
          CanvasDrawPolygon( _points, new int [] {_count});
        }

        public override void CanvasDrawPolygon(DRAROVEL_Point[] _points , int _count) {
          
          CanvasDrawPolygon( _points, new int [] {_count});
        }

        /// <summary>
        /// Closes any open ring by appending its first point, then fills and outlines all rings
        /// through drawPolyPolygon with the current brush and pen. The caller's _parts array is
        /// changed in place: each closed part's count grows by one.
        /// </summary>
        public override void CanvasDrawPolygon(Point[] _points , 
											int[] _parts)
        {
          
            #region  variable definitions
            int i, j , counter;
            System.Drawing.Point first , last;
            int local_count;
            Point[] points = null;
			#endregion  //variable definitions

            setupBrush( currentCanvas, currentCanvas.CanvasBrush.Color, null, currentCanvas.CanvasBrush.Style ) ;
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null,
                                           DRAROVEL_BrushStyle.Solid,  DRAROVEL_LineCap.Round, currentCanvas.CanvasPen.LineJoin, currentCanvas.CanvasPen.Width ) ;

            counter = 0;
            j = 0;

            // First pass: counts the rings whose first and last points differ, to size the closed
            // copy.
            if ( _parts != null) {

                for ( i = 0 ; i <= _parts.Length - 1; i ++) {
                    first = _points[j];
                    last = _points[j + _parts[i] - 1];

                    if (((first.X != last.X) || (first.Y != last.Y)))
                        counter++;
                    j += _parts[i];
                }
            }

            // Only open rings force a copy; already closed input is passed through unchanged.
            if (counter > 0) {

                local_count = (_points != null ? _points.Length : 0) + counter;

                Array.Resize < Point > ( ref points, local_count) ;
                j = 0;
                int offs = 0;
                if ( _parts != null) {
                    for ( i = 0; i <= _parts.Length -1 ; i ++)
                    {
                        first = _points[offs];
                        last = _points[ offs + _parts[i] - 1];
         
                        for( int j2 =0 ; j2 <= ((int)_parts[i])-1 ; j2 ++)
                        {
                            points[j+j2].X = _points[ offs + j2].X ;
                            points[j+j2].Y = _points[ offs + j2].Y ;
                        }
                        offs += _parts[i];

                        // For example, a part {(0,0),(5,0),(5,5),(0,5)} of size 4 gets (0,0) at
                        // index 4 and its count becomes 5.
                        if ((first.X != last.X) || (first.Y != last.Y))
                        {
                            points[j + _parts[i]].X = first.X; 
                            points[j + _parts[i]].Y = first.Y; 
                            // Incrementing before j advances makes the next part start after the
                            // appended point.
                            _parts[i]++;
                        }
                        j += _parts[i];
                    }
                }
                drawPolyPolygon ( points, _parts, _parts != null ? _parts.Length : 0,currentCanvas) ;
            } else {
                drawPolyPolygon ( _points, _parts, _parts != null ? _parts.Length : 0,currentCanvas) ;
            }

        }

        /// <summary>
        /// Floating-point twin of the method above. It closes open rings the same way and also
        /// changes _parts in place.
        /// </summary>
        public override void CanvasDrawPolygon(DRAROVEL_Point[] _points , 
											int[] _parts)
        {
          
            #region  variable definitions
            int i, j , counter;
            DRAROVEL_Point first , last;
            int local_count;
            DRAROVEL_Point[] points = null;
			#endregion  //variable definitions

            setupBrush( currentCanvas, currentCanvas.CanvasBrush.Color, null, currentCanvas.CanvasBrush.Style ) ;
            setupPen(currentCanvas, currentCanvas.CanvasPen.Color, currentCanvas.CanvasPen.Style, null,
                                           DRAROVEL_BrushStyle.Solid,  DRAROVEL_LineCap.Round, currentCanvas.CanvasPen.LineJoin, currentCanvas.CanvasPen.Width ) ;

            counter = 0;
            j = 0;

            if ( _parts != null) {

                for ( i = 0 ; i <= _parts.Length - 1; i ++) {
                    first = _points[j];
                    last = _points[j + _parts[i] - 1];

                    if (((first.X != last.X) || (first.Y != last.Y)))
                        counter++;
                    j += _parts[i];
                }
            }

            if (counter > 0) {

                local_count = (_points != null ? _points.Length : 0) + counter;
              
                Array.Resize < DRAROVEL_Point > ( ref points, local_count) ;
                j = 0;
                int offs = 0;
                if ( _parts != null) {
                    for ( i = 0; i <= _parts.Length -1 ; i ++)
                    {
                        first = _points[offs];
                        last = _points[ offs + _parts[i] - 1];
         
                        for( int j2 =0 ; j2 <= ((int)_parts[i])-1 ; j2 ++)
                        {
                            points[j+j2].X = _points[ offs + j2].X ;
                            points[j+j2].Y = _points[ offs + j2].Y ;
                        }
                        offs += _parts[i];

                        if ((first.X != last.X) || (first.Y != last.Y))
                        {
                            points[j + _parts[i]].X = first.X; 
                            points[j + _parts[i]].Y = first.Y; 
                            _parts[i]++;
                        }
                        j += _parts[i];
                    }
                }
                drawPolyPolygon ( points, _parts, _parts != null ? _parts.Length : 0,currentCanvas) ;
            } else {
                drawPolyPolygon ( _points, _parts, _parts != null ? _parts.Length : 0,currentCanvas) ;
            }
        }

        /// <summary>
        /// Draws a raw pixel array into _dst on the current or transparent canvas, without
        /// smoothing.
        /// </summary>
        public override void CanvasDrawBitmap    ( int[]               _bmp,
													System.Drawing.Point          _size,
													System.Drawing.Rectangle      _dst,
                                                 	DRAROVEL_BitmapFormat        _format ,
													DRAROVEL_BitmapLinesOrder    _order)
        {
            RenderBitmap( null, _bmp, _size, _dst, _format, _order ) ;
        }

        /// <summary>
        /// Draws a bitmap into _dst with smoothing, because antialias is true.
        /// </summary>
        public override void CanvasDrawBitmap    ( DRAROVEL_Bitmap           _bmp, 
													System.Drawing.Rectangle      _dst
                                            )
        { 
            RenderBitmap( null, _bmp, _dst, true ) ;
        }

        /// <summary>
        /// Saves the current transform, then moves the origin to (_origin_x,_origin_y) and rotates
        /// by the angle. Set and clear calls must be paired, because a second set before a clear
        /// overwrites the saved matrix.
        /// </summary>
        public override void CanvasSetTransformation(
            double _angle, int _origin_x, int _origin_y)
        {
            currentCanvas.SavedTransform = currentCanvas.Graphics.Transform ;
            currentCanvas.Graphics.TranslateTransform((float)_origin_x, (float)_origin_y);
            // 360 - RadToDeg(-angle) equals 360 + RadToDeg(angle). For example, pi/6 gives 390,
            // the same as a 30-degree clockwise turn on screen.
            currentCanvas.Graphics.RotateTransform((float)(360 - __Global.RadToDeg( -_angle))) ;            
        }

        /// <summary>
        /// Puts back the transform saved by CanvasSetTransformation on the current canvas and
        /// releases the saved matrix, leaving SavedTransform as FreeObject returns it.
        /// </summary>
        public override void CanvasClearTransformation() {
            if ( currentCanvas.SavedTransform == null )
                currentCanvas.Graphics.Transform.Reset();
            else
                currentCanvas.Graphics.Transform = currentCanvas.SavedTransform ;
            object obj = currentCanvas.SavedTransform ;
            __Global.FreeObject ( ref obj ) ;
            currentCanvas.SavedTransform = (System.Drawing.Drawing2D.Matrix) obj ;
        }

          /// <inheritdoc/>
          public override DRAROVEL_RendererAbstract.MetaClass GetMetaClass(){

            return DRAROVEL_RendererGdiPlus.MetaClass.Instance; 
         }

        #region shape drawing helpers

        /// <summary>
        /// Draws a point shape's marker or symbol on currentCanvas, then its selection box when the
        /// shape is selected or only the selection is wanted. Marker size and outline are converted
        /// from twips, and the sentinel size uses the viewer's selection width.
        /// </summary>
        internal static void drawPointShape( ref PointContext _ctx )
        {
            PointPosition pos = new PointPosition();
            int size ;

            _ctx.renderer.currentCanvas.DrawOutlines = true ;
            _ctx.renderer.currentCanvas.DrawFills = true ;
            // The pixel shift from the marker parameters is computed once and applied to the
            // converted point.
            pos.offset = _ctx.renderer.getOffsetPoint( _ctx.params_marker ) ;

            computePointPosition( ref _ctx, ref pos ) ;
            // The selection highlight reuses this size, so a sentinel size also sets the selection
            // box size.
            if ( _ctx.params_marker.Size != GIS_RENDER_SIZE )
                size = _ctx.renderer.TwipsToPixels( _ctx.params_marker.Size ) ;
            else
                size = _ctx.renderer.TwipsToPixels( _ctx.renderer.Viewer.SelectionWidth ) ;

            if ( !_ctx._selectionOnly )
            {
                // A symbol takes priority over the built-in marker styles. It is prepared with the
                // final angle, drawn at the point and unprepared again.
                if ( _ctx.params_marker.Symbol != null )
                {
                    _ctx.angle = _ctx.params_marker.SymbolRotate ;
                    // The rotation rules match the label rules: QGIS adds the viewer rotation only
                    // when indirect, GeoMedia also when an own rotation is set, and ArcMap always.
                    switch ( _ctx._shp.Layer.SymbolingMode )
                    {
                        case DRAROVEL_SymbolingMode.QGIS :
                        {
                            if ( _ctx.params_marker.SymbolRotateIndirect )
                                _ctx.angle = _ctx.params_marker.SymbolRotate + _ctx.renderer.Viewer.RotationAngle ;
                        } break ;
                        case DRAROVEL_SymbolingMode.GeoMedia :
                        {
                            if ( _ctx.params_marker.SymbolRotateIndirect || ( _ctx.angle != 0.0 ) )
                                _ctx.angle = _ctx.params_marker.SymbolRotate + _ctx.renderer.Viewer.RotationAngle ;
                        } break ;
                        case DRAROVEL_SymbolingMode.ArcMap :
                        {
                            _ctx.angle = _ctx.params_marker.SymbolRotate + _ctx.renderer.Viewer.RotationAngle ;
                        } break ;
                    }
                    _ctx.params_marker.Symbol.Prepare( _ctx.renderer.Viewer, _ctx.params_marker.Size, _ctx.params_marker.Color, _ctx.params_marker.OutlineColor, _ctx.angle, 0, DRAROVEL_LabelPosition.MiddleCenter, true, _ctx.renderer ) ;
                    _ctx.params_marker.Symbol.Draw( pos.pt_x, pos.pt_y ) ;
                    _ctx.params_marker.Symbol.Unprepare() ;
                }
                else
                {
                    // Built-in markers use the marker fill, pattern or bitmap for the brush, and
                    // the outline settings, converted to pixels, for the pen. An outline width of
                    // 0 gives a Clear pen through setupPen.
                    _ctx.renderer.setupBrush( _ctx.renderer.currentCanvas, _ctx.params_marker.Color, _ctx.params_marker.Bitmap, _ctx.params_marker.Pattern ) ;
                    _ctx.renderer.setupPen( _ctx.renderer.currentCanvas, _ctx.params_marker.OutlineColor, _ctx.params_marker.OutlineStyle, _ctx.params_marker.OutlineBitmap, _ctx.params_marker.OutlinePattern, DRAROVEL_LineCap.Square, DRAROVEL_LineJoin.Miter, _ctx.renderer.TwipsToPixels( _ctx.params_marker.OutlineWidth ) ) ;
                    _ctx.renderer.drawMarker( _ctx.params_marker.Style, size, __Global.Point( pos.pt_x, pos.pt_y ), false, _ctx.params_marker ) ;
                }
            }

            // Selected shapes and selection-only draws add a box on the selection canvas in the
            // selection colour.
            if ( _ctx._shp.IsSelected || _ctx._selectionOnly )
            {
                // The first argument enables transparency, and it equals paintingExtra for cached
                // or flashing layers and is true otherwise. The second argument puts the selection
                // on the base canvas only during PaintExtra.
                _ctx.renderer.prepareSelectionCanvas( ( _ctx._shp.Layer.CachedPaint || _ctx.renderer.flashing ) ? _ctx.renderer.paintingExtra : true, _ctx.renderer.paintingExtra ) ;
                _ctx.renderer.setupPen( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, DRAROVEL_PenStyle.Solid, null, DRAROVEL_BrushStyle.Solid, DRAROVEL_LineCap.Square, DRAROVEL_LineJoin.Miter, _ctx.renderer.TwipsToPixels( _ctx.renderer.Viewer.SelectionWidth ) ) ;
                if ( _ctx.renderer.Viewer.SelectionOutlineOnly )
                    _ctx.renderer.setupBrush( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, null, DRAROVEL_BrushStyle.Clear ) ;
                else
                    _ctx.renderer.setupBrush( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, null, DRAROVEL_BrushStyle.Solid ) ;
                // With _selectionOnly true, drawMarker draws only the selection rectangle on
                // selectionCanvas.
                _ctx.renderer.drawMarker( _ctx.params_marker.Style, size, __Global.Point( pos.pt_x, pos.pt_y ), true, _ctx.params_marker ) ;
            }
        }

        /// <summary>
        /// Converts the first vertex of part 0 to screen pixels and adds the stored shift. For
        /// example, x 100, FExtentX -50 and FZoom 2 give pt_x 100 plus offset.X.
        /// </summary>
        internal static void computePointPosition( ref PointContext _ctx, ref PointPosition _pos )
        {
            double x = 0, y = 0 ;
            _ctx._shp.GetPointEx( 0, 0, ref x, ref y ) ;
            _pos.pt_x = (int)( __Global.RoundS( ( x + _ctx.renderer.FExtentX ) * _ctx.renderer.FZoom ) + _pos.offset.X ) ;
            _pos.pt_y = (int)( __Global.RoundS( ( -y + _ctx.renderer.FExtentY ) * _ctx.renderer.FZoom ) + _pos.offset.Y ) ;
        }

        /// <summary>
        /// Multipoint version of drawPointShape. Each point gets the same marker or symbol,
        /// prepared once and drawn at every vertex of part 0, and the selection boxes are added
        /// afterwards when needed.
        /// </summary>
        internal static void drawMultiPointShape( ref MultiPointContext _ctx )
        {
            MultiPointPosition pos = new MultiPointPosition();
            int size ;

            _ctx.renderer.currentCanvas.DrawOutlines = true ;
            _ctx.renderer.currentCanvas.DrawFills = true ;
            pos.offset = _ctx.renderer.getOffsetPoint( _ctx.params_marker ) ;

            if ( _ctx.params_marker.Size != GIS_RENDER_SIZE )
                size = _ctx.renderer.TwipsToPixels( _ctx.params_marker.Size ) ;
            else
                size = _ctx.renderer.TwipsToPixels( _ctx.renderer.Viewer.SelectionWidth ) ;

            if ( _ctx.params_marker.Symbol != null )
            {
                _ctx.angle = _ctx.params_marker.SymbolRotate ;
                switch ( _ctx._shp.Layer.SymbolingMode )
                {
                    case DRAROVEL_SymbolingMode.QGIS :
                    {
                        if ( _ctx.params_marker.SymbolRotateIndirect )
                            _ctx.angle = _ctx.params_marker.SymbolRotate + _ctx.renderer.Viewer.RotationAngle ;
                    } break ;
                    case DRAROVEL_SymbolingMode.GeoMedia :
                    {
                        if ( _ctx.params_marker.SymbolRotateIndirect || ( _ctx.angle != 0.0 ) )
                            _ctx.angle = _ctx.params_marker.SymbolRotate + _ctx.renderer.Viewer.RotationAngle ;
                    } break ;
                    case DRAROVEL_SymbolingMode.ArcMap :
                    {
                        _ctx.angle = _ctx.params_marker.SymbolRotate + _ctx.renderer.Viewer.RotationAngle ;
                    } break ;
                }
                // The symbol is prepared once before the loop and unprepared after it, so every
                // point uses the same size, colours and angle.
                _ctx.params_marker.Symbol.Prepare( _ctx.renderer.Viewer, _ctx.params_marker.Size, _ctx.params_marker.Color, _ctx.params_marker.OutlineColor, _ctx.angle, 0, DRAROVEL_LabelPosition.MiddleCenter, true, _ctx.renderer ) ;
                for ( int i = 0 ; i <= _ctx._shp.GetNumPoints() - 1 ; i ++ )
                {
                    computeMultiPointPosition( ref _ctx, ref pos, i ) ;
                    _ctx.params_marker.Symbol.Draw( pos.pt_x, pos.pt_y ) ;
                }
                _ctx.params_marker.Symbol.Unprepare() ;
            }
            else
            {
                // Multipoint outlines use round caps and joins.
                _ctx.renderer.setupBrush( _ctx.renderer.currentCanvas, _ctx.params_marker.Color, _ctx.params_marker.Bitmap, _ctx.params_marker.Pattern ) ;
                _ctx.renderer.setupPen( _ctx.renderer.currentCanvas, _ctx.params_marker.OutlineColor, _ctx.params_marker.OutlineStyle, _ctx.params_marker.OutlineBitmap, _ctx.params_marker.OutlinePattern, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, _ctx.renderer.TwipsToPixels( _ctx.params_marker.OutlineWidth ) ) ;
                for ( int i = 0 ; i <= _ctx._shp.GetNumPoints() - 1 ; i ++ )
                {
                    computeMultiPointPosition( ref _ctx, ref pos, i ) ;
                    _ctx.renderer.drawMarker( _ctx.params_marker.Style, size, __Global.Point( pos.pt_x, pos.pt_y ), false, _ctx.params_marker ) ;
                }
            }

            if ( _ctx._shp.IsSelected || _ctx._selectionOnly )
            {
                _ctx.renderer.prepareSelectionCanvas( ( _ctx._shp.Layer.CachedPaint || _ctx.renderer.flashing ) ? _ctx.renderer.paintingExtra : true, _ctx.renderer.paintingExtra ) ;
                _ctx.renderer.setupPen( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, DRAROVEL_PenStyle.Solid, null, DRAROVEL_BrushStyle.Solid, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, _ctx.renderer.TwipsToPixels( _ctx.renderer.Viewer.SelectionWidth ) ) ;
                if ( _ctx.renderer.Viewer.SelectionOutlineOnly )
                    _ctx.renderer.setupBrush( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, null, DRAROVEL_BrushStyle.Clear ) ;
                else
                    _ctx.renderer.setupBrush( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, null, DRAROVEL_BrushStyle.Solid ) ;
                for ( int i = 0 ; i <= _ctx._shp.GetNumPoints() - 1 ; i ++ )
                {
                    computeMultiPointPosition( ref _ctx, ref pos, i ) ;
                    _ctx.renderer.drawMarker( _ctx.params_marker.Style, size, __Global.Point( pos.pt_x, pos.pt_y ), true, _ctx.params_marker ) ;
                }
            }
        }

        /// <summary>
        /// Converts vertex _index of part 0 to screen pixels plus the stored shift.
        /// </summary>
        internal static void computeMultiPointPosition( ref MultiPointContext _ctx, ref MultiPointPosition _pos, int _index )
        {
            double x = 0, y = 0 ;
            _ctx._shp.GetPointEx( 0, _index, ref x, ref y ) ;
            _pos.pt_x = (int)( __Global.RoundS( ( x + _ctx.renderer.FExtentX ) * _ctx.renderer.FZoom ) + _pos.offset.X ) ;
            _pos.pt_y = (int)( __Global.RoundS( ( -y + _ctx.renderer.FExtentY ) * _ctx.renderer.FZoom ) + _pos.offset.Y ) ;
        }

        /// <summary>
        /// Draws each part of an arc. An optional wider outline stroke is drawn first, then the
        /// line itself, by pen or along a symbol, and then the selection stroke when needed. Parts
        /// are simplified with the renderer tolerance, and parts that simplify to nothing are
        /// skipped.
        /// </summary>
        internal static void drawArcShape( ref ArcContext _ctx )
        {
            ArcBuffer buf = new ArcBuffer();
            int num_points ;
            int sel_width ;

            _ctx.renderer.currentCanvas.DrawOutlines = true ;
            _ctx.renderer.currentCanvas.DrawFills = true ;
            buf.offset = _ctx.renderer.getOffsetPoint( _ctx.params_line ) ;

            for ( int part = 0 ; part <= _ctx._shp.GetNumParts() - 1 ; part ++ )
            {
                // The buffer is grown to the full part size before each call, because
                // prepareArcPart shrinks it to the number of kept points.
                Array.Resize < Point > ( ref buf.draw_buf, _ctx._shp.GetPartSize( part ) ) ;
                num_points = prepareArcPart( ref _ctx, ref buf, _ctx.renderer.simplifyTolerance, part ) ;
                if ( num_points < 1 )
                    continue ;

                if ( !_ctx._selectionOnly )
                {
                    // The outline pass needs the Outline flag, a non-zero outline width and no
                    // line symbol, because symbols draw their own outline.
                    if ( ( ( _ctx._outlineMode & DRAROVEL_RendererMultipassMode.Outline ) != 0 ) &&
                         ( _ctx.params_line.OutlineWidth != 0 ) &&
                         ( _ctx.params_line.Symbol == null )
                       )
                    {
                        DRAROVEL_LineCap cap ;
                        // In an outline-only pass the under-stroke gets round caps. When the line
                        // is drawn in the same pass, flat caps keep the outline from showing past
                        // the line ends.
                        if ( ( _ctx._outlineMode & DRAROVEL_RendererMultipassMode.Line ) == 0 )
                            cap = DRAROVEL_LineCap.Round ;
                        else
                            cap = DRAROVEL_LineCap.Flat ;
                        // The outline pen is the line width plus an outline on each side. For
                        // example, a 3 px line with a 1 px outline gives 5 px.
                        _ctx.renderer.setupPen( _ctx.renderer.currentCanvas, _ctx.params_line.OutlineColor, _ctx.params_line.OutlineStyle, _ctx.params_line.OutlineBitmap, _ctx.params_line.OutlinePattern, cap, DRAROVEL_LineJoin.Round, _ctx.renderer.TwipsToPixels( _ctx.params_line.Width ) + 2 * _ctx.renderer.TwipsToPixels( _ctx.params_line.OutlineWidth ) ) ;
                        _ctx.renderer.drawPolyline( buf.draw_buf, num_points ) ;
                    }
                    if ( ( _ctx._outlineMode & DRAROVEL_RendererMultipassMode.Line ) != 0 )
                    {
                        // A line symbol is prepared with the line settings and repeated along the
                        // points by DRAROVEL_SymbolLineHelper.
                        if ( _ctx.params_line.Symbol != null )
                        {
                            _ctx.params_line.Symbol.Prepare( _ctx.renderer.Viewer, _ctx.params_line.Width, _ctx.params_line.Color, _ctx.params_line.OutlineColor, _ctx.params_line.SymbolRotate, _ctx.params_line.SymbolGap, DRAROVEL_LabelPosition.MiddleCenter, false, _ctx.renderer ) ;
                            DRAROVEL_SymbolLineHelper.DrawLine( _ctx.renderer.Viewer, buf.draw_buf, _ctx.params_line.Symbol, num_points ) ;
                            _ctx.params_line.Symbol.Unprepare() ;
                        }
                        else
                        {
                            _ctx.renderer.setupPen( _ctx.renderer.currentCanvas, _ctx.params_line.Color, _ctx.params_line.Style, _ctx.params_line.Bitmap, _ctx.params_line.Pattern, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, _ctx.renderer.TwipsToPixels( _ctx.params_line.Width ) ) ;
                            _ctx.renderer.drawPolyline( buf.draw_buf, num_points ) ;
                        }
                    }
                }

                // The selection stroke is drawn for the same part right after its normal passes.
                if ( _ctx._shp.IsSelected || _ctx._selectionOnly )
                {
                    _ctx.renderer.prepareSelectionCanvas( ( _ctx._shp.Layer.CachedPaint || _ctx.renderer.flashing ) ? _ctx.renderer.paintingExtra : true, _ctx.renderer.paintingExtra ) ;
                    sel_width = _ctx.renderer.TwipsToPixels( _ctx.renderer.Viewer.SelectionWidth ) ;
                    // The selection pen is the selection width plus the full line and outline
                    // widths, so the highlight surrounds the stroke. Sentinel widths leave just
                    // the selection width.
                    if ( ( _ctx.params_line.Width != GIS_RENDER_SIZE ) && ( _ctx.params_line.OutlineWidth != GIS_RENDER_SIZE ) )
                        sel_width = sel_width + _ctx.renderer.TwipsToPixels( _ctx.params_line.Width ) + 2 * _ctx.renderer.TwipsToPixels( _ctx.params_line.OutlineWidth ) ;

                    // The part is prepared again because the earlier call shrank the buffer and a
                    // symbol draw may have used it.
                    Array.Resize < Point > ( ref buf.draw_buf, _ctx._shp.GetPartSize( part ) ) ;
                    num_points = prepareArcPart( ref _ctx, ref buf, _ctx.renderer.simplifyTolerance, part ) ;
                    if ( num_points < 1 )
                        continue ;

                    _ctx.renderer.setupPen( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, DRAROVEL_PenStyle.Solid, null, DRAROVEL_BrushStyle.Solid, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, sel_width ) ;
                    _ctx.renderer.drawPolyline( buf.draw_buf, num_points, _ctx.renderer.selectionCanvas ) ;
                }
            }
        }

        /// <summary>
        /// Converts one arc part to screen pixels and drops middle vertices whose Manhattan
        /// distance from the last kept one does not exceed the tolerance. The first and last
        /// vertices are always kept. Returns the kept count and trims the buffer to it. For
        /// example, with tolerance 1, (0,0),(1,0),(3,0),(3,0) keeps (0,0),(3,0),(3,0).
        /// </summary>
        internal static int prepareArcPart( ref ArcContext _ctx, ref ArcBuffer _buf, int _tolerance, int _part )
        {
            double x = 0, y = 0 ;
            int last_x = 0, last_y = 0 ;
            int count ;
            int size = _ctx._shp.GetPartSize( _part ) ;
            // An empty part returns 0 and the buffer is left as it was.
            if ( size <= 0 )
                return 0 ;

            int tolerance = _tolerance ;
            // The pass repeats with the tolerance raised by one while the count reaches 20000000,
            // so very dense parts are thinned until they fall below that count.
            do {
                count = 0 ;
                for ( int i = 0 ; i <= size - 1 ; i ++ )
                {
                    _ctx._shp.GetPointEx( _part, i, ref x, ref y ) ;
                    int px = (int)( __Global.RoundS( ( x + _ctx.renderer.FExtentX ) * _ctx.renderer.FZoom ) + _buf.offset.X ) ;
                    int py = (int)( __Global.RoundS( ( -y + _ctx.renderer.FExtentY ) * _ctx.renderer.FZoom ) + _buf.offset.Y ) ;
                    // The first vertex always starts the line and becomes the reference for the
                    // distance test.
                    if ( i == 0 )
                    {
                        _buf.draw_buf[ count ] = __Global.Point( px, py ) ;
                        last_x = px ;
                        last_y = py ;
                        count ++ ;
                    }
                    else if ( i < size - 1 )
                    {
                        // A vertex is kept only when it is more than the tolerance away in
                        // Manhattan distance, that is |dx| + |dy|, from the last kept vertex.
                        if ( __Global.Abs( px - last_x ) + __Global.Abs( py - last_y ) > tolerance )
                        {
                            _buf.draw_buf[ count ] = __Global.Point( px, py ) ;
                            last_x = px ;
                            last_y = py ;
                            count ++ ;
                        }
                    }
                    else
                    {
                        // The last vertex is always appended, even when it coincides with the
                        // previous kept one, so the line ends exactly.
                        _buf.draw_buf[ count ] = __Global.Point( px, py ) ;
                        count ++ ;
                    }
                }
                // Raised after each pass; it only takes effect when the loop repeats.
                tolerance ++ ;
            } while ( count >= 20000000 ) ;

            // Trimming makes the array length equal the count, which matters because drawPolyline
            // callers pass the count but the array is reused.
            Array.Resize < Point > ( ref _buf.draw_buf, count ) ;
            return count ;
        }

        /// <summary>
        /// Copies _len points starting at _start into a new array and adds them to the path as one
        /// closed polygon.
        /// </summary>
        internal static void addPathPolygon( ref PathContext _ctx, Point[] _points, int _start, int _len )
        {
            Point[] buf = null ;
            Array.Resize < Point > ( ref buf, _len ) ;
            for ( int i = 0 ; i <= _len - 1 ; i ++ )
                buf[ i ] = _points[ _start + i ] ;
            _ctx.graphics_path.AddPolygon( buf ) ;
        }

        /// <summary>
        /// Draws a polygon shape: a fill pass, by brush or by repeated symbol, then an outline
        /// pass, by pen or along a symbol, then the selection shape when needed. Each pass switches
        /// off the other half of the draw with the DrawFills or DrawOutlines flags and restores it
        /// in finally.
        /// </summary>
        internal static void drawPolygonShape( ref PolygonContext _ctx )
        {
            PolygonBuffer buf = new PolygonBuffer();
            Point[] part_points = null ;
            int tolerance ;
            int sel_width ;

            // Buffers are sized for the worst case of keeping every vertex and every part.
            Array.Resize < Point > ( ref buf.draw_buf, _ctx._shp.GetNumPoints() ) ;
            Array.Resize < int > ( ref buf.part_buf, _ctx._shp.GetNumParts() ) ;
            Array.Resize < byte > ( ref buf.hole_buf, _ctx._shp.GetNumParts() ) ;
            _ctx.renderer.currentCanvas.DrawOutlines = true ;
            _ctx.renderer.currentCanvas.DrawFills = true ;
            buf.offset = _ctx.renderer.getOffsetPoint( _ctx.params_area ) ;

            if ( !_ctx._selectionOnly )
            {
                // Normal drawing simplifies with the renderer tolerance; a shape with no kept
                // parts draws nothing, not even a selection.
                buf.num_parts = preparePolygonParts( ref _ctx, ref buf, _ctx.renderer.simplifyTolerance ) ;
                if ( buf.num_parts < 1 )
                    return ;

                if ( _ctx.params_area.Symbol != null )
                    drawPolygonSymbolFill( ref _ctx, ref buf ) ;
                else
                {
                    // Outlines are switched off so that drawPolyPolygon only fills here; its
                    // per-part outline call then draws nothing.
                    _ctx.renderer.currentCanvas.DrawOutlines = false ;
                    try {
                        // A bitmap fill is used only when the shape has a layer that is not a DEM
                        // in 3D view; otherwise the plain colour and pattern are used.
                        if ( !DRAROVEL_Bitmap.IsNilOrEmpty( _ctx.params_area.Bitmap ) &&
                             ( _ctx._shp.Layer != null ) &&
                             ( _ctx._shp.Layer.View3D.Mode != DRAROVEL_3DLayerType.Dem )
                           )
                            _ctx.renderer.setupBrush( _ctx.renderer.currentCanvas, _ctx.params_area.Color, _ctx.params_area.Bitmap, _ctx.params_area.Pattern ) ;
                        else
                            _ctx.renderer.setupBrush( _ctx.renderer.currentCanvas, _ctx.params_area.Color, null, _ctx.params_area.Pattern ) ;
                        _ctx.renderer.drawPolyPolygon( buf.draw_buf, buf.part_buf, buf.num_parts ) ;
                    } finally {
                        _ctx.renderer.currentCanvas.DrawOutlines = true ;
                    }
                }

                // An outline symbol is drawn separately along each kept part, copying that part
                // out of the shared buffer first.
                if ( _ctx.params_area.OutlineSymbol != null )
                {
                    _ctx.params_area.OutlineSymbol.Prepare( _ctx.renderer.Viewer, _ctx.params_area.OutlineWidth, _ctx.params_area.OutlineColor, _ctx.params_area.OutlineColor, _ctx.params_area.OutlineSymbolRotate, _ctx.params_area.OutlineSymbolGap, DRAROVEL_LabelPosition.MiddleCenter, false, _ctx.renderer ) ;
                    int offset = 0 ;
                    for ( int i = 0 ; i <= buf.num_parts - 1 ; i ++ )
                    {
                        Array.Resize < Point > ( ref part_points, buf.part_buf[ i ] ) ;
                        for ( int j = 0 ; j <= buf.part_buf[ i ] - 1 ; j ++ )
                            part_points[ j ] = buf.draw_buf[ offset + j ] ;
                        DRAROVEL_SymbolLineHelper.DrawLine( _ctx.renderer.Viewer, part_points, _ctx.params_area.OutlineSymbol, buf.part_buf[ i ] ) ;
                        offset += buf.part_buf[ i ] ;
                    }
                    _ctx.params_area.OutlineSymbol.Unprepare() ;
                }
                else
                {
                    // Fills are switched off so that drawPolyPolygon only strokes the part
                    // outlines.
                    _ctx.renderer.currentCanvas.DrawFills = false ;
                    try {
                        // A shape with no visible outline and a plain solid fill gets a 1-twip
                        // stroke in the fill colour, but only when that colour is fully opaque.
                        if ( ( ( _ctx.params_area.OutlineWidth == 0 ) || ( _ctx.params_area.OutlineStyle == DRAROVEL_PenStyle.Clear ) ) &&
                             ( _ctx.params_area.Symbol == null ) &&
                             ( _ctx.params_area.Bitmap == null ) &&
                             ( _ctx.params_area.Pattern == DRAROVEL_BrushStyle.Solid )
                           )
                        {
                            // Alpha 255 only: with a translucent colour the stroke would overlap
                            // the fill and show darker edges.
                            if ( _ctx.params_area.Color.A == 255 )
                            {
                                _ctx.renderer.setupPen( _ctx.renderer.currentCanvas, _ctx.params_area.Color, DRAROVEL_PenStyle.Solid, null, DRAROVEL_BrushStyle.Solid, DRAROVEL_LineCap.Flat, DRAROVEL_LineJoin.Round, _ctx.renderer.TwipsToPixels( 1 ) ) ;
                                _ctx.renderer.drawPolyPolygon( buf.draw_buf, buf.part_buf, buf.num_parts ) ;
                            }
                        }
                        else if ( ( _ctx.params_area.OutlineWidth != 0 ) && ( _ctx.params_area.OutlineStyle != DRAROVEL_PenStyle.Clear ) )
                        {
                            _ctx.renderer.setupPen( _ctx.renderer.currentCanvas, _ctx.params_area.OutlineColor, _ctx.params_area.OutlineStyle, _ctx.params_area.OutlineBitmap, _ctx.params_area.OutlinePattern, DRAROVEL_LineCap.Flat, DRAROVEL_LineJoin.Round, _ctx.renderer.TwipsToPixels( _ctx.params_area.OutlineWidth ) ) ;
                            _ctx.renderer.drawPolyPolygon( buf.draw_buf, buf.part_buf, buf.num_parts ) ;
                        }
                    } finally {
                        _ctx.renderer.currentCanvas.DrawFills = true ;
                    }
                }
            }

            // The selection outline or fill is drawn on the selection canvas after the normal
            // draw, or alone when only the selection is wanted.
            if ( _ctx._shp.IsSelected || _ctx._selectionOnly )
            {
                _ctx.renderer.prepareSelectionCanvas( ( _ctx._shp.Layer.CachedPaint || _ctx.renderer.flashing ) ? _ctx.renderer.paintingExtra : true, _ctx.renderer.paintingExtra ) ;
                sel_width = _ctx.renderer.TwipsToPixels( _ctx.renderer.Viewer.SelectionWidth ) ;
                // For a filled selection the shape is simplified more coarsely: the tolerance is
                // the larger of minSelectionTolerance and the smaller of a quarter of the
                // selection width and a tenth of the visible shape's larger screen span. For
                // example, floor 2, width 12 and span 50 px give max(2, min(3, 5)) = 3.
                if ( !_ctx.renderer.Viewer.SelectionOutlineOnly )
                {
                    DRAROVEL_Extent ext = LorlaRel.NDK.__Global.GisCommonExtent( _ctx.renderer.Viewer.VisibleExtent, _ctx._shp.Extent ) ;
                    // sel_width / 4 is integer division, so widths below 4 give 0 and the floor
                    // decides.
                    tolerance = (int)__Global.TruncS(
                                  __Global.Max( (double)_ctx.renderer.minSelectionTolerance,
                                                __Global.Min( (double)( sel_width / 4 ),
                                                              __Global.Max( ext.XMax - ext.XMin, ext.YMax - ext.YMin ) * _ctx.renderer.FZoom / 10.0
                                                            )
                                              )
                                ) ;
                }
                else
                    tolerance = _ctx.renderer.simplifyTolerance ;

                // The selection stroke widens by the area's outline width unless that width is the
                // sentinel.
                if ( _ctx.params_area.OutlineWidth != GIS_RENDER_SIZE )
                    sel_width += _ctx.renderer.TwipsToPixels( _ctx.params_area.OutlineWidth ) ;

                // The buffer is refilled at the selection tolerance; a result with no parts ends
                // the method.
                buf.num_parts = preparePolygonParts( ref _ctx, ref buf, tolerance ) ;
                if ( buf.num_parts < 1 )
                    return ;

                if ( _ctx.renderer.Viewer.SelectionOutlineOnly )
                    _ctx.renderer.setupBrush( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, null, DRAROVEL_BrushStyle.Clear ) ;
                else
                    _ctx.renderer.setupBrush( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, null, DRAROVEL_BrushStyle.Solid ) ;
                _ctx.renderer.setupPen( _ctx.renderer.selectionCanvas, _ctx.renderer.selectionColor, DRAROVEL_PenStyle.Solid, null, DRAROVEL_BrushStyle.Solid, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, sel_width ) ;
                _ctx.renderer.drawPolyPolygon( buf.draw_buf, buf.part_buf, buf.num_parts, _ctx.renderer.selectionCanvas ) ;
            }
        }

        /// <summary>
        /// Converts every polygon part to screen pixels, stores the kept ones back to back in the
        /// shared buffer, and records their counts. Returns the number of kept parts. The first
        /// vertex is written only once a later vertex is far enough from it, so a part whose middle
        /// vertices all stay within the tolerance keeps nothing and is dropped.
        /// </summary>
        internal static int preparePolygonParts( ref PolygonContext _ctx, ref PolygonBuffer _buf, int _tolerance )
        {
            double x = 0, y = 0 ;
            int last_x = 0, last_y = 0 ;
            int first_x = 0, first_y = 0 ;
            int part_count = 0 ;
            int pos = 0 ;
            int start = 0 ;
            int count ;

            for ( int part = 0 ; part <= _ctx._shp.GetNumParts() - 1 ; part ++ )
            {
                int size = _ctx._shp.GetPartSize( part ) ;
                if ( size <= 0 )
                    continue ;

                // Each part repeats with a raised tolerance while its count reaches 20000000,
                // restarting at the same buffer position.
                int tolerance = _tolerance ;
                do {
                    pos = start ;
                    count = 0 ;
                    for ( int i = 0 ; i <= size - 1 ; i ++ )
                    {
                        _ctx._shp.GetPointEx( part, i, ref x, ref y ) ;
                        int px = (int)( __Global.RoundS( ( x + _ctx.renderer.FExtentX ) * _ctx.renderer.FZoom ) + _buf.offset.X ) ;
                        int py = (int)( __Global.RoundS( ( -y + _ctx.renderer.FExtentY ) * _ctx.renderer.FZoom ) + _buf.offset.Y ) ;
                        // The first vertex is held back; it is written only when the first distant
                        // middle vertex appears.
                        if ( i == 0 )
                        {
                            first_x = px ;
                            first_y = py ;
                            last_x  = px ;
                            last_y  = py ;
                        }
                        else if ( i < size - 1 )
                        {
                            if ( __Global.Abs( px - last_x ) + __Global.Abs( py - last_y ) > tolerance )
                            {
                                // For example, with tolerance 1 and part (0,0),(5,0),(5,5),(0,0):
                                // at (5,0) the held (0,0) is written, then (5,0), then (5,5), and
                                // the closing (0,0) makes 4 points.
                                if ( count == 0 )
                                {
                                    _buf.draw_buf[ pos ].X = first_x ;
                                    _buf.draw_buf[ pos ].Y = first_y ;
                                    pos ++ ;
                                    count ++ ;
                                }
                                _buf.draw_buf[ pos ].X = px ;
                                _buf.draw_buf[ pos ].Y = py ;
                                last_x = px ;
                                last_y = py ;
                                pos ++ ;
                                count ++ ;
                            }
                        }
                        else
                        {
                            if ( pos == 0 )
                            {
                                if ( __Global.Abs( px - last_x ) + __Global.Abs( py - last_y ) > tolerance )
                                {
                                    _buf.draw_buf[ pos ] = __Global.Point( first_x, first_y ) ;
                                    pos ++ ;
                                }
                            }
                            // The last vertex closes the ring only when the part already has
                            // points.
                            if ( count > 0 )
                            {
                                _buf.draw_buf[ pos ].X = px ;
                                _buf.draw_buf[ pos ].Y = py ;
                                pos ++ ;
                                count ++ ;
                            }
                        }
                    }
                    tolerance ++ ;
                } while ( count >= 20000000 ) ;

                // The next part starts where this one ended.
                start = pos ;
                if ( count > 0 )
                {
                    _buf.part_buf[ part_count ] = count ;
                    // Every kept part is flagged for the clip built by preparePolygonClip.
                    _buf.hole_buf[ part_count ] = 1 ;
                    part_count ++ ;
                }
            }

            // The buffer is trimmed to the total of kept points across all parts.
            Array.Resize < Point > ( ref _buf.draw_buf, pos ) ;
            return part_count ;
        }

        /// <summary>
        /// Replaces the current canvas clip region with the union of the polygon's flagged parts
        /// and applies it to the Graphics, limited to the screen rectangle grown by one pixel.
        /// drawPolygonSymbolFill calls it so that repeated symbols stay inside the polygon.
        /// </summary>
        internal static void preparePolygonClip( ref PolygonContext _ctx, ref PolygonBuffer _buf )
        {
            ClipPartContext clip = new ClipPartContext();

            object obj = _ctx.renderer.currentCanvas.ClipRegion ;
            __Global.FreeObject( ref obj ) ;
            _ctx.renderer.currentCanvas.ClipRegion = (System.Drawing.Region) obj ;
            // Starts from an empty region so that the first part sets the region rather than
            // joining an older clip.
            _ctx.renderer.currentCanvas.ClipRegion = new System.Drawing.Region( new Rectangle( 0, 0, 0, 0 ) ) ;

            clip.isize = 0 ;
            // isize keeps moving over every part, including unflagged ones, so it always points at
            // the start of part i in draw_buf.
            for ( clip.i = 0 ; clip.i <= _buf.num_parts - 1 ; clip.i ++ )
            {
                if ( _buf.hole_buf[ clip.i ] != 0 )
                {
                    preparePolygonClipPart( ref _ctx, ref _buf, ref clip ) ;
                    _ctx.renderer.addClipPolygon( clip.localBuf, 0, clip.part_len, 0 ) ;
                }
                clip.isize = clip.isize + _buf.part_buf[ clip.i ] ;
            }

            // The clip region becomes the Graphics clip, then is intersected with the screen
            // rectangle.
            _ctx.renderer.currentCanvas.Graphics.Clip = _ctx.renderer.currentCanvas.ClipRegion ;
            // The RectangleF is built from Left - 1, Top - 1, Right + 1, Bottom + 1 as position
            // and size. For a screen at (0,0) sized W by H this is (-1,-1) with size W + 1 by H +
            // 1.
            _ctx.renderer.currentCanvas.Graphics.IntersectClip(
                new RectangleF( _ctx.rect_screen.Left - 1f, _ctx.rect_screen.Top - 1f, _ctx.rect_screen.Right + 1f, _ctx.rect_screen.Bottom + 1f )
            ) ;
        }

        /// <summary>
        /// Copies part i of the buffer into localBuf for clipping. A part whose vertices all equal
        /// its first vertex gets a point before and after it, so that the region covers at least a
        /// pixel.
        /// </summary>
        internal static void preparePolygonClipPart( ref PolygonContext _ctx, ref PolygonBuffer _buf, ref ClipPartContext _clip )
        {
            int degenerated = 1 ;
            Point first = _buf.draw_buf[ _clip.isize ] ;

            // The search stops at the first vertex that differs from the first; only a part of
            // identical vertices stays degenerated.
            for ( int i = 1 ; i <= _buf.part_buf[ _clip.i ] - 1 ; i ++ )
            {
                if ( ( _buf.draw_buf[ _clip.isize + i ].X != first.X ) || ( _buf.draw_buf[ _clip.isize + i ].Y != first.Y ) )
                {
                    degenerated = 0 ;
                    break ;
                }
            }

            // Degenerate parts grow by two. For example, three copies of (10,10) become
            // (10,9),(10,10),(10,10),(10,10),(11,11).
            _clip.part_len = _buf.part_buf[ _clip.i ] + 2 * degenerated ;
            Array.Resize < Point > ( ref _clip.localBuf, _clip.part_len ) ;

            for ( int i = 0 ; i <= _clip.part_len - 1 ; i ++ )
            {
                // The added start point is moved up one pixel and kept at or above 0, and the
                // added end point moves one pixel right and down. The inner points are shifted by
                // one slot.
                if ( ( degenerated == 1 ) && ( i == 0 ) )
                    _clip.localBuf[ i ] = __Global.Point( __Global.Max( 0, first.X ), __Global.Max( 0, first.Y - 1 ) ) ;
                else if ( ( degenerated == 1 ) && ( i == _clip.part_len - 1 ) )
                    _clip.localBuf[ i ] = __Global.Point( first.X + 1, first.Y + 1 ) ;
                else
                    _clip.localBuf[ i ] = _buf.draw_buf[ _clip.isize + i - degenerated ] ;
            }
        }

        /// <summary>
        /// Fills a polygon by repeating its area symbol on a grid inside the polygon clip. The grid
        /// step is the symbol size plus the gap, and the grid covers the shape's screen extent cut
        /// to the clip bounds. The clip is reset to the screen rectangle afterwards, and the symbol
        /// is always unprepared.
        /// </summary>
        internal static void drawPolygonSymbolFill( ref PolygonContext _ctx, ref PolygonBuffer _buf )
        {
            Point step = new Point() ;
            Point origin = new Point() ;
            DRAROVEL_Extent ext ;
            double left, top, right, bottom ;
            RectangleF clip ;
            Rectangle rct ;
            int x1, y1, x2, y2 ;

            _ctx.params_area.Symbol.Prepare( _ctx.renderer.Viewer, _ctx.params_area.SymbolSize, _ctx.params_area.Color, _ctx.params_area.Color, _ctx.params_area.SymbolRotate, 0, DRAROVEL_LabelPosition.MiddleCenter, false, _ctx.renderer ) ;
            // The clip must be in place before any Draw call, otherwise symbols would cover the
            // whole extent rectangle.
            preparePolygonClip( ref _ctx, ref _buf ) ;

            if ( _ctx.renderer.currentCanvas.ClipRegion != null )
            {
                // Grid step in pixels: the prepared symbol's width and height plus the gap
                // converted from twips.
                step.X = _ctx.params_area.Symbol.Width  + _ctx.renderer.TwipsToPixels( _ctx.params_area.SymbolGap ) ;
                step.Y = _ctx.params_area.Symbol.Height + _ctx.renderer.TwipsToPixels( _ctx.params_area.SymbolGap ) ;

                ext  = _ctx._shp.ProjectedExtent ;
                left = ( ext.XMin + _ctx.renderer.FExtentX ) * _ctx.renderer.FZoom ;
                top  = ( -ext.YMax + _ctx.renderer.FExtentY ) * _ctx.renderer.FZoom ;

                if ( ( _ctx.params_area.SymbolSize != 0 ) && ( step.X > 0 ) && ( step.Y > 0 ) )
                {
                    // origin is left and top minus a whole number of steps, as computed by
                    // __Global.Int, and is used as the grid start when the extent begins
                    // off-screen.
                    origin.X = (int)__Global.TruncS( left - __Global.Int( left / step.X ) * step.X ) ;
                    origin.Y = (int)__Global.TruncS( top  - __Global.Int( top  / step.Y ) * step.Y ) ;

                    right  = ( ext.XMax + _ctx.renderer.FExtentX ) * _ctx.renderer.FZoom ;
                    bottom = ( -ext.YMin + _ctx.renderer.FExtentY ) * _ctx.renderer.FZoom ;

                    clip = _ctx.renderer.currentCanvas.Graphics.ClipBounds ;

                    // An extent starting left of the screen starts the grid at origin.X; otherwise
                    // the grid starts at the rounded left edge.
                    if ( left < 0.0 )
                        x1 = origin.X ;
                    else
                        x1 = (int)__Global.RoundS( left ) ;

                    // The right and bottom ends are cut to the clip bounds so that no columns or
                    // rows are drawn past the visible area.
                    if ( right > clip.Right )
                        x2 = (int)__Global.RoundS( clip.Right ) ;
                    else
                        x2 = (int)__Global.RoundS( right ) ;

                    if ( top < 0.0 )
                        y1 = origin.Y ;
                    else
                        y1 = (int)__Global.RoundS( top ) ;

                    if ( bottom > clip.Bottom )
                        y2 = (int)__Global.RoundS( clip.Bottom ) ;
                    else
                        y2 = (int)__Global.RoundS( bottom ) ;

                    rct = __Global.Rect( x1, y1, x2, y2 ) ;

                    // Symbols are drawn at cell centres, starting half a symbol in from the
                    // rectangle and running half a step past its far edge so that partly clipped
                    // cells still show.
                    for ( int y = rct.Top + _ctx.params_area.Symbol.Height / 2 ; y <= rct.Bottom + step.Y / 2 ; y += step.Y )
                        for ( int x = rct.Left + _ctx.params_area.Symbol.Width / 2 ; x <= rct.Right + step.X / 2 ; x += step.X )
                            _ctx.params_area.Symbol.Draw( x, y ) ;
                }
                // Restores the plain screen clip so that the outline pass and later shapes are not
                // limited to this polygon.
                _ctx.renderer.currentCanvas.Graphics.SetClip( _ctx.rect_screen ) ;
            }
            _ctx.params_area.Symbol.Unprepare() ;
        }

        #endregion shape drawing helpers

        #region label helpers

        /// <summary>
        /// Measures text laid out as a label within _size and returns the bounding box width and
        /// height, each inclusive. For example, a box from 0 to 39 gives 40. The temporary label is
        /// freed even if measuring fails.
        /// </summary>
        internal static Point measureLabel( ref LabelContext _ctx, String _text, Point _size, DRAROVEL_LabelAlignment _align )
        {
            Rectangle box ;
            Point result = new Point() ;
            DRAROVEL_HtmlLabel label = new DRAROVEL_HtmlLabel( _ctx.renderer, _text, _align, _size.X, _size.Y ) ;
            try {
                box = label.BoundingBox ;
            } finally {
                object obj = label ;
                __Global.FreeObject( ref obj ) ;
            }
            // The +1 turns inclusive edges into a count of pixels.
            result.X = box.Right - box.Left + 1 ;
            result.Y = box.Bottom - box.Top + 1 ;
            return result ;
        }

        /// <summary>
        /// Draws a label in _rect with the shape's label colour, offset by _offset; with _outline
        /// the halo width is PPI / 96 with a minimum of 1, for example 2 at 192 PPI. It always
        /// returns an empty rectangle.
        /// </summary>
        internal static Rectangle drawLabel( ref LabelContext _ctx, String _text, Rectangle _rect, bool _outline, DRAROVEL_LabelAlignment _align, double _angle, Point _offset )
        {
            int outline_width ;
            DRAROVEL_HtmlLabel label = new DRAROVEL_HtmlLabel( _ctx.renderer, _text, _align, _rect.Right - _rect.Left + 1, _rect.Bottom - _rect.Top + 1 ) ;
            try {
                outline_width = 0 ;
                // Integer division: 144 PPI gives 1, 192 PPI gives 2.
                if ( _outline )
                    outline_width = __Global.Max( 1, _ctx.renderer.PPI / 96 ) ;
                label.Draw( _rect, 0.0, _offset, outline_width, _ctx._shp.Params.Labels.Color ) ;
            } finally {
                object obj = label ;
                __Global.FreeObject( ref obj ) ;
            }
            // Callers receive an empty rectangle rather than the drawn bounds.
            return new Rectangle() ;
        }

        /// <summary>
        /// Groups labels by layer: sublayers report their parent layer's hash, so labels of a
        /// parent and its sublayers share one value.
        /// </summary>
        internal static int labelLayerHash( ref LabelContext _ctx )
        {
            if ( _ctx._shp.Layer.ParentLayer != null )
                return _ctx._shp.Layer.ParentLayer.GetHashCode() ;
            else
                return _ctx._shp.Layer.GetHashCode() ;
        }

        #endregion label helpers

        #region editor helpers

        /// <summary>
        /// Converts one part to screen pixels with no label or marker shift and thins it like
        /// preparePolygonParts. The first vertex is written when the first far vertex appears, and
        /// the last vertex is appended when any point was written. Returns the count and trims the
        /// buffer to it.
        /// </summary>
        internal static int prepareEditedPart( ref EditedShapeContext _ctx, int _tolerance, int _part )
        {
            double x = 0, y = 0 ;
            int last_x = 0, last_y = 0 ;
            int first_x = 0, first_y = 0 ;
            int count ;
            int size = _ctx._shp.GetPartSize( _part ) ;
            if ( size <= 0 )
                return 0 ;

            int tolerance = _tolerance ;
            do {
                count = 0 ;
                for ( int i = 0 ; i <= size - 1 ; i ++ )
                {
                    _ctx._shp.GetPointEx( _part, i, ref x, ref y ) ;
                    int px = (int)__Global.RoundS( ( x + _ctx.renderer.FExtentX ) * _ctx.renderer.FZoom ) ;
                    int py = (int)__Global.RoundS( ( -y + _ctx.renderer.FExtentY ) * _ctx.renderer.FZoom ) ;
                    if ( i == 0 )
                    {
                        first_x = px ;
                        first_y = py ;
                        last_x  = px ;
                        last_y  = py ;
                    }
                    else if ( i < size - 1 )
                    {
                        if ( __Global.Abs( px - last_x ) + __Global.Abs( py - last_y ) > tolerance )
                        {
                            // The held first vertex is written just before the first vertex that
                            // passes the distance test.
                            if ( count == 0 )
                            {
                                _ctx.draw_buf[ count ] = __Global.Point( first_x, first_y ) ;
                                count ++ ;
                            }
                            _ctx.draw_buf[ count ] = __Global.Point( px, py ) ;
                            last_x = px ;
                            last_y = py ;
                            count ++ ;
                        }
                    }
                    else
                    {
                        // A two-vertex part has no middle vertices, so its first vertex is written
                        // here when the last one is far enough away; otherwise the part yields
                        // nothing.
                        if ( count == 0 )
                        {
                            if ( __Global.Abs( px - last_x ) + __Global.Abs( py - last_y ) > tolerance )
                            {
                                _ctx.draw_buf[ count ] = __Global.Point( first_x, first_y ) ;
                                count ++ ;
                            }
                        }
                        if ( count > 0 )
                        {
                            _ctx.draw_buf[ count ] = __Global.Point( px, py ) ;
                            count ++ ;
                        }
                    }
                }
                // The pass repeats with a higher tolerance while the count reaches 20000000.
                tolerance ++ ;
            } while ( count >= 20000000 ) ;

            Array.Resize < Point > ( ref _ctx.draw_buf, count ) ;
            return count ;
        }

        /// <summary>
        /// Sets the editor canvas native font from the editor's vertex number font.
        /// </summary>
        internal void setupEditorPointsFont()
        {
            setupFont( editorCanvas,
                       Viewer.Editor.EditingPointsStyle.PointsFont.Name,
                       Viewer.Editor.EditingPointsStyle.PointsFont.Size,
                       Viewer.Editor.EditingPointsStyle.PointsFont.Style,
                       Viewer.Editor.EditingPointsStyle.PointsFont.Color ) ;
        }

        /// <summary>
        /// Pen and brush for handles of the part being edited.
        /// </summary>
        internal void setupActivePoints()
        {
            setupBrush( editorCanvas, Viewer.Editor.EditingPointsStyle.ActivePoints.BrushColor, null, Viewer.Editor.EditingPointsStyle.ActivePoints.BrushStyle ) ;
            setupPen( editorCanvas, Viewer.Editor.EditingPointsStyle.ActivePoints.PenColor, Viewer.Editor.EditingPointsStyle.ActivePoints.PenStyle, null, DRAROVEL_BrushStyle.Solid, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, Viewer.Editor.EditingPointsStyle.ActivePoints.PenWidth ) ;
        }

        /// <summary>
        /// Pen and brush for handles of the other parts.
        /// </summary>
        internal void setupInactivePoints()
        {
            setupBrush( editorCanvas, Viewer.Editor.EditingPointsStyle.InactivePoints.BrushColor, null, Viewer.Editor.EditingPointsStyle.InactivePoints.BrushStyle ) ;
            setupPen( editorCanvas, Viewer.Editor.EditingPointsStyle.InactivePoints.PenColor, Viewer.Editor.EditingPointsStyle.InactivePoints.PenStyle, null, DRAROVEL_BrushStyle.Solid, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, Viewer.Editor.EditingPointsStyle.InactivePoints.PenWidth ) ;
        }

        /// <summary>
        /// Pen and brush for the single selected vertex, drawn last by renderEditorPoints.
        /// </summary>
        internal void setupSelectedPoints()
        {
            setupBrush( editorCanvas, Viewer.Editor.EditingPointsStyle.SelectedPoints.BrushColor, null, Viewer.Editor.EditingPointsStyle.SelectedPoints.BrushStyle ) ;
            setupPen( editorCanvas, Viewer.Editor.EditingPointsStyle.SelectedPoints.PenColor, Viewer.Editor.EditingPointsStyle.SelectedPoints.PenStyle, null, DRAROVEL_BrushStyle.Solid, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, Viewer.Editor.EditingPointsStyle.SelectedPoints.PenWidth ) ;
        }

        /// <summary>
        /// Sets the editor brush colour for a Z label: olive when the point has a Z value, red
        /// otherwise. The current brush style is kept.
        /// </summary>
        internal void setupPoint3DBrush( bool _hasZ )
        {
            DRAROVEL_Color color ;
            if ( _hasZ )
                color = DRAROVEL_Color.Olive ;
            else
                color = DRAROVEL_Color.Red ;
            setupBrush( editorCanvas, color, null, ( editorCanvas.NativeBrush as Internal.DRAROVEL_XBrush ).Style ) ;
        }

        /// <summary>
        /// Draws a vertex handle as a filled and outlined ellipse on the editor canvas with the pen
        /// and brush set by the setup*Points methods.
        /// </summary>
        internal void drawEditorPoint( int _x1, int _y1, int _x2, int _y2 )
        {
            drawEllipse( _x1, _y1, _x2, _y2, editorCanvas ) ;
        }

        /// <summary>
        /// Text width measured with the editor canvas font; currentCanvas is swapped because
        /// CanvasTextExtent always reads it, and is restored afterwards.
        /// </summary>
        internal int measureEditorText( String _text )
        {
            DRAROVEL_CanvasInternal prevCanvas = currentCanvas ;
            currentCanvas = editorCanvas ;
            try {
                return CanvasTextExtent( _text ).X ;
            } finally {
                currentCanvas = prevCanvas ;
            }
        }

        /// <summary>
        /// Draws editor text at (_x,_y) on a background box, unless the background colour equals
        /// the text colour, and then draws the text in the font colour.
        /// </summary>
        internal void drawEditorText( int _x, int _y, String _text )
        {
            // A matching background would hide nothing, so the box is skipped.
            if ( Viewer.Editor.EditingPointsStyle.PointsFont.Color != Viewer.Editor.EditingPointsStyle.PointsBackground )
            {
                Point size ;
                DRAROVEL_CanvasInternal prevCanvas = currentCanvas ;
                try {
                    currentCanvas = editorCanvas ;
                    size = CanvasTextExtent( _text ) ;
                } finally {
                    currentCanvas = prevCanvas ;
                }
                setupBrush( editorCanvas, Viewer.Editor.EditingPointsStyle.PointsBackground, null, DRAROVEL_BrushStyle.Solid ) ;
                // The box reaches one 15-twip margin beyond the text on the left and right.
                int margin = TwipsToPixels( 15 ) ;
                drawRectangle( _x - margin, _y, _x + size.X + margin, _y + size.Y, editorCanvas ) ;
            }
            setupBrush( editorCanvas, Viewer.Editor.EditingPointsStyle.PointsFont.Color, null, DRAROVEL_BrushStyle.Solid ) ;
            drawText( _x, _y, _text, editorCanvas ) ;
        }

        /// <summary>
        /// Copies the edge-length font settings into the editor canvas font, then builds the native
        /// font from them, so that CanvasTextExtent and drawText both use the same font.
        /// </summary>
        internal static void setupEdgeLengthsFont( ref EdgeLengthsContext _ctx )
        {
            DRAROVEL_RendererGdiPlus rnd = _ctx.renderer ;
            rnd.editorCanvas.CanvasFont.Name  = rnd.Viewer.Editor.EditingEdgeLengthsStyle.Font.Name ;
            rnd.editorCanvas.CanvasFont.Size  = rnd.Viewer.Editor.EditingEdgeLengthsStyle.Font.Size ;
            rnd.editorCanvas.CanvasFont.Style = rnd.Viewer.Editor.EditingEdgeLengthsStyle.Font.Style ;
            rnd.editorCanvas.CanvasFont.Color = rnd.Viewer.Editor.EditingEdgeLengthsStyle.Font.Color ;
            rnd.setupFont( rnd.editorCanvas, rnd.editorCanvas.CanvasFont.Name, rnd.editorCanvas.CanvasFont.Size, rnd.editorCanvas.CanvasFont.Style, rnd.editorCanvas.CanvasFont.Color ) ;
        }

        /// <summary>
        /// Text width in the edge-length font, measured on the editor canvas with currentCanvas
        /// swapped and restored.
        /// </summary>
        internal static int measureEdgeLengthText( ref EdgeLengthsContext _ctx, String _text )
        {
            DRAROVEL_CanvasInternal prevCanvas = _ctx.renderer.currentCanvas ;
            _ctx.renderer.currentCanvas = _ctx.renderer.editorCanvas ;
            try {
                return _ctx.renderer.CanvasTextExtent( _text ).X ;
            } finally {
                _ctx.renderer.currentCanvas = prevCanvas ;
            }
        }

        /// <summary>
        /// Draws an edge length at (_x,_y) on the editor canvas. A background box is drawn first,
        /// unless its colour equals the text colour.
        /// </summary>
        internal static void drawEdgeLengthText( ref EdgeLengthsContext _ctx, int _x, int _y, String _text )
        {
            DRAROVEL_RendererGdiPlus rnd = _ctx.renderer ;
            // The brush is set before measuring because CanvasTextExtent rebuilds only the font,
            // and the same brush then fills the box below.
            if ( rnd.Viewer.Editor.EditingEdgeLengthsStyle.Font.Color != rnd.Viewer.Editor.EditingEdgeLengthsStyle.Background.BrushColor )
            {
                Point size ;
                DRAROVEL_CanvasInternal prevCanvas = rnd.currentCanvas ;
                try {
                    rnd.currentCanvas = rnd.editorCanvas ;
                    rnd.setupBrush( rnd.editorCanvas, rnd.Viewer.Editor.EditingEdgeLengthsStyle.Background.BrushColor, null, rnd.Viewer.Editor.EditingEdgeLengthsStyle.Background.BrushStyle ) ;
                    size = rnd.CanvasTextExtent( _text ) ;
                } finally {
                    rnd.currentCanvas = prevCanvas ;
                }
                int margin = rnd.TwipsToPixels( 15 ) ;
                // The box starts two margins left of the text and stops one margin short of the
                // text bottom.
                rnd.drawRectangle( _x - 2 * margin, _y, _x + size.X, _y + size.Y - margin, rnd.editorCanvas ) ;
            }
            rnd.setupBrush( rnd.editorCanvas, rnd.Viewer.Editor.EditingEdgeLengthsStyle.Font.Color, null, DRAROVEL_BrushStyle.Solid ) ;
            rnd.drawText( _x, _y, _text, rnd.editorCanvas ) ;
        }

        /// <summary>
        /// Chooses the display units and coordinate system for edge lengths. Units come from the
        /// editor's EPSG setting. When that setting is 0, one of two fixed unit codes is used,
        /// depending on whether the system is metric. The layer's coordinate system is used for
        /// measuring only when it has an EPSG code.
        /// </summary>
        internal static void prepareEdgeLengthsUnits( ref EdgeLengthsContext _ctx )
        {
            int epsg = _ctx.renderer.Viewer.Editor.EditingEdgeLengthsStyle.UnitsEPSG ;
            // 0 means no unit was chosen in the editor style.
            if ( epsg == 0 )
            {
                if ( LorlaRel.NDK.__Global.GisIsMetricSystem() )
                    _ctx.lcs_units = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( 904201 ) ;
                else
                    _ctx.lcs_units = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( 904202 ) ;
            }
            else
                _ctx.lcs_units = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( epsg ) ;

            // The shape must have a layer; its coordinate system decides how lengths are measured.
            _ctx.lcs = _ctx._shp.Layer.CS ;
            _ctx.valid_cs = _ctx.lcs.EPSG != 0 ;
        }

        /// <summary>
        /// Measures an edge in the layer's coordinate system when it is valid, and with plain
        /// point-to-point distance otherwise.
        /// </summary>
        internal static double edgeLength( ref EdgeLengthsContext _ctx, DRAROVEL_Point _ptA, DRAROVEL_Point _ptB )
        {
            if ( _ctx.valid_cs )
                return _ctx.lcs.Distance( _ptA, _ptB ) ;
            else
                return LorlaRel.NDK.__Global.GisPoint2Point( _ptA, _ptB ) ;
        }

        /// <summary>
        /// Rotates the editor canvas about the text position; currentCanvas is swapped because
        /// CanvasSetTransformation acts on it, then restored.
        /// </summary>
        internal static void setEdgeTransformation( ref EdgeLengthsContext _ctx, double _angle, int _origin_x, int _origin_y )
        {
            DRAROVEL_CanvasInternal prevCanvas = _ctx.renderer.currentCanvas ;
            try {
                _ctx.renderer.currentCanvas = _ctx.renderer.editorCanvas ;
                _ctx.renderer.CanvasSetTransformation( _angle, _origin_x, _origin_y ) ;
            } finally {
                _ctx.renderer.currentCanvas = prevCanvas ;
            }
        }

        /// <summary>
        /// Undoes setEdgeTransformation on the editor canvas, again by swapping currentCanvas for
        /// the call.
        /// </summary>
        internal static void clearEdgeTransformation( ref EdgeLengthsContext _ctx )
        {
            DRAROVEL_CanvasInternal prevCanvas = _ctx.renderer.currentCanvas ;
            try {
                _ctx.renderer.currentCanvas = _ctx.renderer.editorCanvas ;
                _ctx.renderer.CanvasClearTransformation() ;
            } finally {
                _ctx.renderer.currentCanvas = prevCanvas ;
            }
        }

        #endregion editor helpers
    }
}
