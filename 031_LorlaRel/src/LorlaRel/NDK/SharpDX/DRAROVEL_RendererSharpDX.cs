/*
 * Draws map shapes, labels, charts, selection highlights and editing overlays onto SharpDX
 * Direct2D render targets. It keeps several T_CanvasEncapsulation targets: a base target, plus
 * selection, charts, labels, transparency and edit targets that are prepared as needed. rtCurrent
 * points at whichever of these the drawing calls use, and the public entry points swap it and
 * restore it in finally blocks. RestoreContext or RestoreContextEx builds the base target with
 * drawing already begun, and AfterDraw or Flush ends drawing and copies each target back into the
 * context's bitmaps. Shape coordinates become pixels as (x + FExtentX) * FZoom and (-y + FExtentY)
 * * FZoom, and applyPen and applyBrush set a target's pen and brush before geometry is built and
 * then filled or stroked.
 */
using System;

using LorlaRel.RTL;

namespace LorlaRel.NDK.SharpDX
{
	/// <summary> 
	/// Helper class representing a renderable canvas. 
	/// </summary> 
	public partial class DRAROVEL_RendererSharpDX
		: DRAROVEL_RendererAbstract
	{
		#region MetaClass

		/// <summary>
		/// Metaclass.
		/// </summary>
		public class MetaClass : DRAROVEL_RendererAbstract.MetaClass
		{
			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly DRAROVEL_RendererSharpDX.MetaClass Instance = new DRAROVEL_RendererSharpDX.MetaClass();

			/// <summary>
			/// Constructor.
			/// </summary>
			protected internal MetaClass()
			{ }

			public override Type ActualType()
			{
				return typeof( DRAROVEL_RendererSharpDX );
			}

			/// <summary>
			/// Each call runs the full renderer constructor, so every instance made here creates
			/// its own Direct2D factory, Direct3D device, DirectWrite factory and resource cache.
			/// </summary>
			public object @new()
			{
			  return new DRAROVEL_RendererSharpDX();
			}
		 }
		#endregion MetaClass

		#region privates

		/// <summary>
		/// Sentinel size. Where a marker size matches it, the viewer's selection width is used
		/// instead. Where a line or area width matches it, that width is left out when sizing the
		/// selection pen.
		/// </summary>
		private const int UNDEFINED_SIZE = -268435455 ;

		/// <summary>
		/// Main drawing target. It is null until RestoreContext or RestoreContextEx builds it, and
		/// outside the editor RenderShape returns at once while it is null.
		/// </summary>
		internal T_CanvasEncapsulation baseRt;
		/// <summary>
		/// Selection target, set once per draw by prepareRtls. It is either a separate target
		/// backed by the context's selection bitmap or the same object as baseRt. AfterDraw sets it
		/// back to null, which lets the next draw prepare it again.
		/// </summary>
		internal T_CanvasEncapsulation rtSelect;
		/// <summary>
		/// Charts target, built by prepareRtcs on the same pattern as the selection target and
		/// cleared by AfterDraw.
		/// </summary>
		internal T_CanvasEncapsulation rtCharts;
		/// <summary>
		/// Labels target, built by prepareRtlbs and made current by RenderLabel while labels are
		/// drawn.
		/// </summary>
		internal T_CanvasEncapsulation rtLabels;
		/// <summary>
		/// Editing overlay target. It exists only while renderEditingShape runs and is freed at the
		/// end of that call.
		/// </summary>
		internal T_CanvasEncapsulation rtEdit;
		/// <summary>
		/// Transparency layer created by LockTransparent. While it is non-null, RenderShape and
		/// RenderBitmap draw into it instead of baseRt, and UnlockTransparent blends it back.
		/// </summary>
		internal T_CanvasEncapsulation rtTrans;
		internal object customFontCollection;
		/// <summary>
		/// Computed by prepareRtls. When the selection shares baseRt, its alpha is scaled by the
		/// selection transparency.
		/// </summary>
		internal DRAROVEL_Color selectionColor;
		/// <summary>
		/// The target used by the Canvas* methods, the pen, brush and font properties, and the
		/// render helpers. Entry points swap it and restore the previous value in finally blocks,
		/// so nested calls return to the caller's target.
		/// </summary>
		internal T_CanvasEncapsulation rtCurrent;
		/// <summary>
		/// True only inside renderEditingShape. It makes RenderShape draw on rtEdit and turns arcs
		/// and polygons into plain editing outlines through renderVector.
		/// </summary>
		internal bool drawingEditor;
		/// <summary>
		/// Minimum Manhattan pixel distance from the last kept vertex for the next vertex to be
		/// kept when arc and polygon geometry is built. Context restore sets it to 1.
		/// </summary>
		internal int minDist;
		internal int labelMinDist;
		/// <summary>
		/// Source shape of the render call in progress. The render methods set it before drawing
		/// and clear it in finally, and translateOriginToPixelOffset anchors pattern origins to it.
		/// </summary>
		internal object poOffsetAt;
		/// <summary>
		/// Set only while RenderShapeFlashed runs, and it feeds the transparency choice passed to
		/// prepareRtls.
		/// </summary>
		internal bool fastDrawingEnabled;
		/// <summary>
		/// True while PaintExtra runs the caller's event. It is passed to prepareRtls as both the
		/// transparency flag and the overall flag.
		/// </summary>
		internal bool drawingOverlay;
		/// <summary>
		/// True when dxfactory was created by this renderer and so must be disposed or freed here.
		/// RestoreContextEx frees an owned factory, borrows the context's factory and sets this to
		/// false, and RestoreContext then creates a new owned one.
		/// </summary>
		internal bool fontScaleOverride;
		internal global::SharpDX.Direct2D1.Factory dxfactory;
		internal global::SharpDX.Direct3D10.Device1 dev;
		/// <summary>
		/// Template for texture-backed targets. Its Width and Height are overwritten to match the
		/// base map or the control before real textures are created.
		/// </summary>
		internal global::SharpDX.Direct3D10.Texture2DDescription tex2dd;
		/// <summary>
		/// Render target properties shared by every texture-backed target this class creates.
		/// </summary>
		internal global::SharpDX.Direct2D1.RenderTargetProperties rtp;
		internal object resourceCache;
		internal global::SharpDX.DirectWrite.Factory wfactory;
		internal global::SharpDX.Direct2D1.RenderTarget target;

		/// <summary>
		/// Prepares the selection target once per draw; later calls return at once until AfterDraw
		/// clears rtSelect. _canvas selects the viewer's selection transparency instead of 100.
		/// _overall stops a separate selection bitmap from being used, so the selection then draws
		/// straight onto baseRt with a scaled alpha. With a Direct2D base map the selection shares
		/// the shared render target; otherwise a new texture target of tex2dd size is created and
		/// seeded with the existing selection bitmap.
		/// </summary>
		internal void prepareRtls( bool _canvas, bool _overall )
		{
			int trs ;
			bool clear ;

			if ( rtSelect != null )
				return;

			if ( Viewer != null )
			{
				selectionColor = Viewer.SelectionGisColor;
				if ( _canvas )
					trs = Viewer.SelectionTransparency ;
				else
					trs = 100 ;
			}
			else
			{
				// Without a viewer, the selection is red with a transparency value of 60.
				selectionColor = DRAROVEL_Color.Red;
				trs = 60 ;
			}

			if ( Context.BaseMap is global::SharpDX.Direct2D1.Bitmap )
			{
				clear = false ;
				// An on-demand selection gets a new bitmap taken from the target. clear then
				// records that the target must start transparent instead of being seeded with old
				// selection pixels.
				if ( !_overall && Context.SelectionOnDemand )
				{
					Context.AssignSelection( Internal.SharpDXHelper.bitmapFromTarget( target, new System.Drawing.Point( Width, Height ) ), true ) ;
					clear = true ;
				}
				if ( !_overall && ( Context.Selection != null ) )
				{
					rtSelect = new T_CanvasEncapsulation( target ) ;
					// Drawing on this target is left open; AfterDraw ends it and copies the result
					// back into Context.Selection.
					rtSelect.Target.BeginDraw();
					if ( clear )
						rtSelect.Target.Clear( new global::SharpDX.Mathematics.Interop.RawColor4( 0, 0, 0, 0 ) ) ;
					else
						rtSelect.Target.DrawBitmap( Context.Selection as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
				}
				else
				{
					rtSelect = baseRt ;
					// The alpha is scaled by trs percent. An opaque color with trs 60 gets alpha
					// 255 * 60 / 100 = 153; with trs 100 the alpha is unchanged.
					selectionColor = DRAROVEL_Color.FromARGB( ( byte )( selectionColor.A * trs / 100 ), selectionColor.R, selectionColor.G, selectionColor.B ) ;
				}
			}
			else
			{
				if ( !_overall && Context.SelectionOnDemand )
					Context.AssignSelection( LorlaRel.RTL.__Global.CreateRendererTransparentBitmap( Width, Height ), true ) ;

				if ( !_overall && ( Context.Selection != null ) )
				{
					// Texture target of tex2dd size, seeded with the current System.Drawing
					// selection bitmap after converting it through the base target. The converted
					// temporary bitmap is disposed right after it is drawn.
					rtSelect = new T_CanvasEncapsulation( dxfactory, new global::SharpDX.Direct3D10.Texture2D( dev, tex2dd ), rtp ) ;
					using ( var nbm = Internal.SharpDXHelper.bitmapFromSystem( baseRt.Target, Context.Selection as System.Drawing.Bitmap ) )
					{
						rtSelect.Target.BeginDraw();
						rtSelect.Target.DrawBitmap( nbm, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
					}
				}
				else
				{
					rtSelect = baseRt ;
					selectionColor = DRAROVEL_Color.FromARGB( ( byte )( selectionColor.A * trs / 100 ), selectionColor.R, selectionColor.G, selectionColor.B ) ;
				}
			}
		 }

		/// <summary>
		/// Prepares the charts target once per draw on the same pattern as prepareRtls, but with no
		/// transparency step. Without a charts bitmap, charts draw straight onto baseRt.
		/// </summary>
		internal void prepareRtcs()
		{
			bool clear ;

			if ( rtCharts != null )
				return;

			if ( Context.BaseMap is global::SharpDX.Direct2D1.Bitmap )
			{
				clear = false ;
				if ( Context.ChartsOnDemand )
				{
					Context.AssignCharts( Internal.SharpDXHelper.bitmapFromTarget( target, new System.Drawing.Point( Width, Height ) ), true ) ;
					clear = true ;
				}
				if ( Context.Charts != null )
				{
					rtCharts = new T_CanvasEncapsulation( target ) ;
					rtCharts.Target.BeginDraw();
					if ( clear )
						rtCharts.Target.Clear( new global::SharpDX.Mathematics.Interop.RawColor4( 0, 0, 0, 0 ) ) ;
					else
						rtCharts.Target.DrawBitmap( Context.Charts as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
				}
				else
					rtCharts = baseRt ;
			}
			else
			{
				if ( Context.ChartsOnDemand )
					Context.AssignCharts( LorlaRel.RTL.__Global.CreateRendererTransparentBitmap( Width, Height ), true ) ;

				if ( Context.Charts != null )
				{
					rtCharts = new T_CanvasEncapsulation( dxfactory, new global::SharpDX.Direct3D10.Texture2D( dev, tex2dd ), rtp ) ;
					using ( var nbm = Internal.SharpDXHelper.bitmapFromSystem( baseRt.Target, Context.Charts as System.Drawing.Bitmap ) )
					{
						rtCharts.Target.BeginDraw();
						rtCharts.Target.DrawBitmap( nbm, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
					}
				}
				else
					rtCharts = baseRt ;
			}
		}

		/// <summary>
		/// Prepares the labels target once per draw. Unlike the selection and charts versions, it
		/// also takes the shared-target branch when there is no base map at all.
		/// </summary>
		internal void prepareRtlbs()
		{
			bool clear ;

			if ( rtLabels != null )
				return;

			if ( ( Context.BaseMap == null ) || ( Context.BaseMap is global::SharpDX.Direct2D1.Bitmap ) )
			{
				clear = false ;
				if ( Context.LabelsOnDemand )
				{
					Context.AssignLabels( Internal.SharpDXHelper.bitmapFromTarget( target, new System.Drawing.Point( Width, Height ) ), true ) ;
					clear = true ;
				}
				if ( Context.Labels != null )
				{
					rtLabels = new T_CanvasEncapsulation( target ) ;
					rtLabels.Target.BeginDraw();
					if ( clear )
						rtLabels.Target.Clear( new global::SharpDX.Mathematics.Interop.RawColor4( 0, 0, 0, 0 ) ) ;
					else
						rtLabels.Target.DrawBitmap( Context.Labels as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
				}
				else
					rtLabels = baseRt ;
			}
			else
			{
				if ( Context.LabelsOnDemand )
					Context.AssignLabels( LorlaRel.RTL.__Global.CreateRendererTransparentBitmap( Width, Height ), true ) ;

				if ( Context.Labels != null )
				{
					rtLabels = new T_CanvasEncapsulation( dxfactory, new global::SharpDX.Direct3D10.Texture2D( dev, tex2dd ), rtp ) ;
					using ( var nbm = Internal.SharpDXHelper.bitmapFromSystem( baseRt.Target, Context.Labels as System.Drawing.Bitmap ) )
					{
						rtLabels.Target.BeginDraw();
						rtLabels.Target.DrawBitmap( nbm, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
					}
				}
				else
					rtLabels = baseRt ;
			}
		}
		#endregion privates

		/// <summary>
		/// The pen, brush and font accessors read and write whichever target is current. A value
		/// set while one target is current does not carry over after rtCurrent is switched.
		/// </summary>
		protected internal override DRAROVEL_Pen fget_CanvasPen()
		{
		  DRAROVEL_Pen result = rtCurrent.Pen;
		  return result;
		} // get_CanvasPen

		protected internal override void fset_CanvasPen(DRAROVEL_Pen _value)
		{
		  rtCurrent.Pen = _value;
		} // set_CanvasPen

		protected internal override DRAROVEL_Brush fget_CanvasBrush()
		{
		  DRAROVEL_Brush result = rtCurrent.Brush;
		  return result;
		} // get_CanvasBrush

		protected internal override void fset_CanvasBrush(DRAROVEL_Brush _value)
		{
		  rtCurrent.Brush = _value;
		} // set_CanvasBrush

		protected internal override DRAROVEL_Font fget_CanvasFont()
		{
		  DRAROVEL_Font result = rtCurrent.Font;
		  return result;
		} // get_CanvasFont

		protected internal override void fset_CanvasFont(DRAROVEL_Font _value)
		{
		  rtCurrent.Font = _value;
		} // set_CanvasFont

		/// <summary>
		/// Returns a fixed identifying string, the same for every instance.
		/// </summary>
		protected internal override string fget_Info()
		{
			string result = "[DRAROVEL_RendererSharpDX:Direct2D1.RenderTarget]";

			return result;
		}  // fget_Info

		/// <summary>
		/// Calculate pixel origin of the shape being used as an offset source.
		/// </summary>
		internal System.Drawing.Point translateOriginToPixelOffset()
		{
			// Pixel position of the source shape's projected top-left corner, used as the origin
			// of pen and brush patterns so patterns line up with the source shape. Example: XMin
			// 10, FExtentX -5 and FZoom 2 give dx = 10; YMax 20 and FExtentY 30 give dy = 20.
			System.Drawing.Point result;
			if ( poOffsetAt == null )
				result = new System.Drawing.Point( 0, 0 ) ;
			else
			{
				DRAROVEL_Extent ext ;
				int newx ;
				int newy ;
				double dx ;
				double dy ;
				ext = ( poOffsetAt as DRAROVEL_Shape ).ProjectedExtent;
				dx = ( ext.XMin + this.FExtentX ) * this.FZoom;
				dy = ( -ext.YMax + this.FExtentY ) * this.FZoom ;

				// Values at or below -2^30 (-1073741824) are clamped to it before rounding, which
				// keeps the int cast in range on the negative side. Positive values are not
				// clamped.
				if ( ( dx > -1073741824 ) && ( dy > -1073741824 ) ) {
					newx = ( int )LorlaRel.RTL.__Global.RoundS( dx ) ;
					newy = ( int )LorlaRel.RTL.__Global.RoundS( dy ) ;
				} else {
					newx = ( int )LorlaRel.RTL.__Global.RoundS( LorlaRel.RTL.__Global.Max( dx, -1073741824.0 ) ) ;
					newy = ( int )LorlaRel.RTL.__Global.RoundS( LorlaRel.RTL.__Global.Max( dy, -1073741824.0 ) ) ;
				}

				result = new System.Drawing.Point( newx, newy );
			}
			return result;
		} // translateOriginToPixelOffset

		/// <summary>
		/// Calculate offset for currently drawing point in pixel.
		/// </summary>
		internal global::SharpDX.Vector2 translatePointToPixelOffset( DRAROVEL_Shape _shp,
																	   int _part,
																	   int _index
																	 )
		{
			double Px = 0 ;
			double Py = 0 ;
			global::SharpDX.Vector2 result ;
			// Passing negative values for both part and index selects the shape's centroid;
			// otherwise the vertex at that part and index is read.
			if ( ( _part < 0 ) && ( _index < 0 ) ) {
				Px = _shp.Centroid().X;
				Py = _shp.Centroid().Y;
			}
			else {
				_shp.GetPointEx( _part, _index, ref Px, ref Py ) ;
			}

			// Maps to pixels with y flipped. Px 100, FExtentX -90 and FZoom 3 give x = 30; Py 50
			// and FExtentY 60 give y = (-50 + 60) * 3 = 30. A larger map y therefore means a
			// smaller screen y.
			float newx = ( float )( ( Px + FExtentX ) * FZoom ) ;
			float newy = ( float )( ( -Py + FExtentY ) * FZoom ) ;

			result = new global::SharpDX.Vector2( newx, newy );

			return result;
		} // translatePointToPixelOffset

		/// <summary>
		/// Return font used to draw text.
		/// </summary>
		/// <param name="_context">
		/// font info
		/// </param>
		/// <returns>
		/// text format
		/// </returns>
		internal global::SharpDX.DirectWrite.TextFormat createWFont( object _context )
		{
			// _context must be a TextFontInfo, whose name, weight, style and size feed the text
			// format. A name found in the custom font collection uses that collection; any other
			// name goes to the system fonts through the shorter constructor.
			Internal.TextFontInfo lbl = _context as Internal.TextFontInfo ;
			global::SharpDX.DirectWrite.TextFormat result;
			// tryGetFontFamilyName also builds the custom collection the first time one is
			// available.
			if ( tryGetFontFamilyName( lbl.FontName ) ) {
				result = new global::SharpDX.DirectWrite.TextFormat( wfactory, lbl.FontName, ( customFontCollection as Internal.CustomFontCollection ).GetCollection(), lbl.FontWeight, lbl.FontStyle, global::SharpDX.DirectWrite.FontStretch.Normal, lbl.FontSize ) ;
			} else {
				result = new global::SharpDX.DirectWrite.TextFormat( wfactory, lbl.FontName, lbl.FontWeight, lbl.FontStyle, lbl.FontSize ) ;
			}
			return result;
		}

		/// <summary>
		/// Calculate bounds for specified text.
		/// </summary>
		/// <param name="_txt">
		/// text</param>
		/// <param name="_wFont">
		/// font</param>
		/// <param name="_width">
		/// width to be calculated
		/// </param>
		/// <param name="_height">
		/// height to be calculated
		/// </param>
		internal global::SharpDX.DirectWrite.TextLayout createWTextLayout(string _txt,
										  global::SharpDX.DirectWrite.TextFormat _wFont,
										  float _width,
										  float _height)
		{
			// The layout box is the given width and height. Measuring callers pass generous boxes,
			// and drawing callers pass the target rectangle.
			global::SharpDX.DirectWrite.TextLayout result = new global::SharpDX.DirectWrite.TextLayout( wfactory , _txt, _wFont, _width, _height) ;
			// DWrite.WriteView fails to update its height until you call any of property getters.
			try
			{
				// Any exception from this metrics read is ignored, and the layout is returned
				// anyway.
				global::SharpDX.DirectWrite.TextMetrics tm = result.Metrics;
			}
			catch (Exception)
			{
			}
			return result;
		} // CreateWLayout

		/// <summary>
		/// Apply pen parameters to a destination pen object.
		/// </summary>
		/// <param name="_rt">
		/// Destination rtl object.</param>
		/// <param name="_color">
		/// Pen color.</param>
		/// <param name="_style">
		/// Pen style.</param>
		/// <param name="_bmp">
		/// Pen bitmap.</param>
		/// <param name="_pattern">
		/// Pattern if bitmap not defined.</param>
		/// <param name="_origin">
		/// Origin point to calculate offset.</param>
		/// <param name="_cap">
		/// Cap style.</param>
		/// <param name="_join">
		/// Join style.</param>
		/// <param name="_width">
		/// Pen width.</param>
		internal void applyPen( T_CanvasEncapsulation _rt,
								DRAROVEL_Color  _color,
								DRAROVEL_PenStyle _style,
								DRAROVEL_Bitmap  _bmp,
								DRAROVEL_BrushStyle _pattern,
								System.Drawing.Point _origin,
								DRAROVEL_LineCap _cap,
								DRAROVEL_LineJoin _join,
								int _width
							  ) {
			// A zero width forces the Clear style, so the pen strokes nothing whatever style was
			// asked for.
			if ( _width == 0 ) {
				(_rt.DxPen as Internal.SharpDXPen).Style = DRAROVEL_PenStyle.Clear;
			} else {
				(_rt.DxPen as Internal.SharpDXPen).Style = _style;
			}

			// A non-empty bitmap takes precedence. Otherwise the bitmap is removed and the hatch
			// pattern is used.
			if (!DRAROVEL_Bitmap.IsNilOrEmpty( _bmp ) ) {
				(_rt.DxPen as Internal.SharpDXPen).Bitmap = _bmp ;
			} else {
				(_rt.DxPen as Internal.SharpDXPen).Bitmap = null;
				(_rt.DxPen as Internal.SharpDXPen).SetPattern( _pattern );
			}

			(_rt.DxPen as Internal.SharpDXPen).Width = _width;

			// The RenderColor value, compared by ARGB, is turned into None; any other color is
			// used as given.
			if (_color.ARGB == DRAROVEL_Color.RenderColor.ARGB)
				(_rt.DxPen as Internal.SharpDXPen).Color = DRAROVEL_Color.None;
			else
				(_rt.DxPen as Internal.SharpDXPen).Color = _color;
			(_rt.DxPen as Internal.SharpDXPen).SetCapStyle( _cap );
			(_rt.DxPen as Internal.SharpDXPen).SetJoinStyle( _join );
			(_rt.DxPen as Internal.SharpDXPen).SetOrigin( _origin );
			(_rt.DxPen as Internal.SharpDXPen).PPI = this.PPI;
		} // ApplyPen

		/// <summary>
		/// The same steps as applyPen, applied to the brush. A bitmap forces the Solid style so the
		/// bitmap is what fills; without a bitmap the pattern becomes the style.
		/// </summary>
		internal void applyBrush(T_CanvasEncapsulation _rt,
								 DRAROVEL_Color  _color,
								 DRAROVEL_Bitmap _bmp,
								 DRAROVEL_BrushStyle _pattern,
								 System.Drawing.Point _origin)
		{
			if (!DRAROVEL_Bitmap.IsNilOrEmpty(_bmp))
			{
				(_rt.DxBrush as Internal.SharpDXBrush).Bitmap = _bmp;
				(_rt.DxBrush as Internal.SharpDXBrush).Style = DRAROVEL_BrushStyle.Solid;
			}
			else
			{
				(_rt.DxBrush as Internal.SharpDXBrush).Bitmap = null;
				(_rt.DxBrush as Internal.SharpDXBrush).Style = _pattern;
			}

			if (_color.ARGB == DRAROVEL_Color.RenderColor.ARGB)
				(_rt.DxBrush as Internal.SharpDXBrush).Color = DRAROVEL_Color.None;
			else
				(_rt.DxBrush as Internal.SharpDXBrush).Color = _color;

			(_rt.DxBrush as Internal.SharpDXBrush).SetOrigin( _origin );
			(_rt.DxBrush as Internal.SharpDXBrush).PPI = PPI;
		} // ApplyBrush

		/// <summary>
		/// Draw rectangle.
		/// </summary>
		/// <param name="_x1">
		/// X position of a upper left corner.
		/// </param>
		/// <param name="_y1">
		/// Y position of a upper left corner.
		/// </param>
		/// <param name="_x2">
		/// Width.
		/// </param>
		/// <param name="_y2">
		/// Height.
		/// </param>
		internal void renderRectangle(float _x1,
									  float _y1,
									  float _x2,
									  float _y2)
		{
			// Draws on the current target.
			renderRectangle(_x1, _y1, _x2, _y2, rtCurrent);
		}

		/// <summary>
		/// Draw rectangle.
		/// </summary>
		/// <param name="_x1">
		/// X position of a upper left corner.
		/// </param>
		/// <param name="_y1">
		/// Y position of a upper left corner.
		/// </param>
		/// <param name="_x2">
		/// Width.
		/// </param>
		/// <param name="_y2">
		/// Height.
		/// </param>
		/// <param name="_rt">
		/// Drawing target.
		/// </param>
		internal void renderRectangle(float _x1,
									  float _y1,
									  float _x2,
									  float _y2,
									  T_CanvasEncapsulation _rt)
		{
			// _x2 and _y2 are passed to RectangleF as width and height, not as a corner. The fill
			// runs before the outline so the outline ends up on top, and a null prepared brush or
			// pen skips that pass.
			if (_rt.useBrush)
			{
				Internal.PreparedBrush brush = (_rt.DxBrush as Internal.SharpDXBrush).getPrepared(_rt, resourceCache as Internal.SharpDXResources);
				if (brush != null)
					_rt.Target.FillRectangle(new global::SharpDX.RectangleF(_x1, _y1, _x2, _y2), brush.Brush);
			}
			if (_rt.usePen)
			{
				Internal.PreparedPen pen = (_rt.DxPen as Internal.SharpDXPen).getPrepared(_rt, resourceCache as Internal.SharpDXResources);
				if (pen != null)
					_rt.Target.DrawRectangle(new global::SharpDX.RectangleF(_x1, _y1, _x2, _y2), pen.Brush, pen.Width, pen.StrokeStyle);
			}
		}

		/// <summary>
		/// Draw ellipse.
		/// </summary>
		/// <param name="_x1">
		/// X position of the center.
		/// </param>
		/// <param name="_y1">
		/// Y position of the center.
		/// </param>
		/// <param name="_x2">
		/// Width.
		/// </param>
		/// <param name="_y2">
		/// Height.
		/// </param>
		internal void renderEllipse(float _x1,
									float _y1,
									float _x2,
									float _y2)
		{
			renderEllipse(_x1, _y1, _x2, _y2, rtCurrent);
		}

		/// <summary>
		/// _x1 and _y1 are the center and _x2 and _y2 the full width and height, halved into radii.
		/// A 10 by 6 size gives radii 5 and 3.
		/// </summary>
		internal void renderEllipse(float _x1,
									float _y1,
									float _x2,
									float _y2,
									T_CanvasEncapsulation _rt)
		{
			if (_rt.useBrush)
			{
				Internal.PreparedBrush brush = (_rt.DxBrush as Internal.SharpDXBrush).getPrepared(_rt, resourceCache as Internal.SharpDXResources);
				if (brush != null)
					_rt.Target.FillEllipse(new global::SharpDX.Direct2D1.Ellipse(new global::SharpDX.Vector2(_x1, _y1), _x2 / 2, _y2 / 2), brush.Brush);
			}
			if (_rt.usePen)
			{
				Internal.PreparedPen pen = (_rt.DxPen as Internal.SharpDXPen).getPrepared(_rt, resourceCache as Internal.SharpDXResources);
				if (pen != null)
					_rt.Target.DrawEllipse(new global::SharpDX.Direct2D1.Ellipse(new global::SharpDX.Vector2(_x1, _y1), _x2 / 2, _y2 / 2), pen.Brush, pen.Width, pen.StrokeStyle);
			}
		}

		/// <summary>
		/// Draw a closed set of lines.
		/// </summary>
		/// <param name="_points">
		/// Array containing set of (x,y) coordinates.
		/// </param>
		internal void renderLines(global::SharpDX.Vector2[] _points)
		{
			// Builds one closed, filled figure from the points and draws it on rtCurrent; fewer
			// than two points draws nothing. The brush pass fills the figure and also strokes its
			// edge with the brush at default width, and the pen pass then strokes it again.
			global::SharpDX.Direct2D1.PathGeometry polyline = null ;

			if ( _points.Length < 2 )
				return ;

			// buildGeometry assigns polyline, so it must run before any of the drawing below uses
			// it.
			buildGeometry() ;

			if (rtCurrent.useBrush)
			{
				Internal.PreparedBrush brush = (rtCurrent.DxBrush as Internal.SharpDXBrush).getPrepared(rtCurrent, resourceCache as Internal.SharpDXResources);
				if (brush != null)
				{
					rtCurrent.Target.FillGeometry(polyline, brush.Brush);
					rtCurrent.Target.DrawGeometry(polyline, brush.Brush);
				}
			}

			if (rtCurrent.usePen)
			{
				Internal.PreparedPen pen = (rtCurrent.DxPen as Internal.SharpDXPen).getPrepared(rtCurrent, resourceCache as Internal.SharpDXResources);
				if (pen != null)
					rtCurrent.Target.DrawGeometry(polyline, pen.Brush, pen.Width, pen.StrokeStyle);
			}
			polyline.Dispose();

			void buildGeometry()
			{
				int cnt = _points.Length ;
				global::SharpDX.Mathematics.Interop.RawVector2[] a = null;
				// Point 0 starts the figure, so this array holds only points 1 to cnt-1. For three
				// points it has two entries, and EndFigure with Closed adds the edge back to the
				// start.
				Array.Resize( ref a, cnt - 1 );
				for ( int i = 0 ; i <= cnt - 2 ; i++ )
					a[ i ] = _points[ i + 1 ];

				polyline = new global::SharpDX.Direct2D1.PathGeometry(dxfactory) ;
				using (global::SharpDX.Direct2D1.GeometrySink geo = polyline.Open())
				{
					geo.SetSegmentFlags(global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin);
					geo.BeginFigure(_points[ 0 ], global::SharpDX.Direct2D1.FigureBegin.Filled);
					geo.AddLines(a);
					geo.EndFigure(global::SharpDX.Direct2D1.FigureEnd.Closed);
					geo.Close();
				}
			}
		}

		/// <summary>
		/// Fills and then strokes a prebuilt path on the current target. The caller keeps ownership
		/// of the path and disposes it.
		/// </summary>
		internal void renderPath(global::SharpDX.Direct2D1.PathGeometry _path)
		{
			renderPath(_path, rtCurrent);
		}

		internal void renderPath(global::SharpDX.Direct2D1.PathGeometry _path, T_CanvasEncapsulation _rt)
		{
			if (_rt.useBrush)
			{
				Internal.PreparedBrush brush = (_rt.DxBrush as Internal.SharpDXBrush).getPrepared(_rt, resourceCache as Internal.SharpDXResources);
				if (brush != null)
				{
					_rt.Target.FillGeometry(_path, brush.Brush);
				}
			}

			if (_rt.usePen)
			{
				Internal.PreparedPen pen = (_rt.DxPen as Internal.SharpDXPen).getPrepared(_rt, resourceCache as Internal.SharpDXResources);
				if (pen != null)
					_rt.Target.DrawGeometry(_path, pen.Brush, pen.Width, pen.StrokeStyle);
			}
		}

		internal void renderPointPath(global::SharpDX.Direct2D1.PathGeometry _path)
		{
			renderPointPath(_path, rtCurrent);
		}

		/// <summary>
		/// Strokes only and ignores the brush flag. Arcs use this because their figures are open
		/// and hollow.
		/// </summary>
		internal void renderPointPath(global::SharpDX.Direct2D1.PathGeometry _path, T_CanvasEncapsulation _rt)
		{
			if (_rt.usePen)
			{
				Internal.PreparedPen pen = (_rt.DxPen as Internal.SharpDXPen).getPrepared(_rt, resourceCache as Internal.SharpDXResources);
				if (pen != null)
					_rt.Target.DrawGeometry(_path, pen.Brush, pen.Width, pen.StrokeStyle);
			}
		}

		/// <summary>
		/// Draw point.
		/// </summary>
		/// <param name="_vec">
		/// Position.
		/// </param>
		/// <param name="_style">
		/// Point style.
		/// </param>
		/// <param name="_size">
		/// Point size.
		/// </param>
		/// <param name="_pointerOnly">
		/// If true only the bounding rectangle will be drawn on the selection target.
		/// </param>
		internal void renderPoint(global::SharpDX.Vector2 _vec,
								  DRAROVEL_MarkerStyle _style,
								  int _size,
								  bool _pointerOnly
								 )
		{
			// Draws a marker scaled from a 128-unit design square, where an offset of 64 moves
			// half the size: a 20 pixel marker at x = 100 spans 90 to 110. With _pointerOnly set,
			// only the marker's bounding box is drawn on the selection target, using the pen and
			// brush already applied there; otherwise the marker shape is drawn on rtCurrent. A
			// zero size draws nothing.
			int isize ;
			float x0, y0, w, h ;

			if ( _size == 0 )
				return ;

			isize = _size ;
			if ( !_pointerOnly )
				preparePoint() ;

			if ( _pointerOnly ) {
				x0 = calcPointX( -64 ) ;
				y0 = calcPointY( -64 ) ;
				w = calcPointX( 64 ) - x0 ;
				// A zero width or height is raised to 1 so the selection box still covers a pixel.
				if ( w == 0 )
					w = 1 ;
				h = calcPointY( 64 ) - y0 ;
				if ( h == 0 )
					h = 1 ;
				renderRectangle( x0, y0, w, h, rtSelect );
			}

			float calcPointX( int _offset )
			{
				if ( _offset != 0 )
					return ( float )( _vec.X + isize * _offset / 128.0 ) ;
				else
					return _vec.X ;
			}

			float calcPointY( int _offset )
			{
				if ( _offset != 0 )
					return ( float )( _vec.Y + isize * _offset / 128.0 ) ;
				else
					return _vec.Y ;
			}

			// The y offset is subtracted, so positive design y goes up on screen: with size 20, _y
			// = 64 puts the point 10 pixels above the center.
			global::SharpDX.Vector2 calcPolynomicPoint( int _x, int _y )
			{
				float px ;
				float py ;
				if ( _x != 0 )
					px = ( float )( _vec.X + isize * _x / 128.0 ) ;
				else
					px = _vec.X ;
				if ( _y != 0 )
					py = ( float )( _vec.Y - isize * _y / 128.0 ) ;
				else
					py = _vec.Y ;
				return new global::SharpDX.Vector2( px, py ) ;
			}

			void preparePoint()
			{
				// Styles without a case here draw nothing.
				switch ( _style )
				{
					case DRAROVEL_MarkerStyle.Box :
						// The box has its top-left corner half the size up and to the left of the
						// center, and a side of isize.
						renderRectangle( calcPointX( -64 ), calcPointY( -64 ), isize, isize ) ;
						break ;
					case DRAROVEL_MarkerStyle.Circle :
						renderEllipse( _vec.X, _vec.Y, isize, isize ) ;
						break ;
					case DRAROVEL_MarkerStyle.Cross :
						// Cross drawn as one twelve-vertex closed outline, with arms a quarter of
						// the size thick.
						renderLines( new global::SharpDX.Vector2[] {
										calcPolynomicPoint( -16,  64 ),
										calcPolynomicPoint(  16,  64 ),
										calcPolynomicPoint(  16,  16 ),
										calcPolynomicPoint(  64,  16 ),
										calcPolynomicPoint(  64, -16 ),
										calcPolynomicPoint(  16, -16 ),
										calcPolynomicPoint(  16, -64 ),
										calcPolynomicPoint( -16, -64 ),
										calcPolynomicPoint( -16, -16 ),
										calcPolynomicPoint( -64, -16 ),
										calcPolynomicPoint( -64,  16 ),
										calcPolynomicPoint( -16,  16 )
									 } ) ;
						break ;
					case DRAROVEL_MarkerStyle.DiagCross :
						// Diagonal cross drawn as one twelve-vertex closed outline.
						renderLines( new global::SharpDX.Vector2[] {
										calcPolynomicPoint( -56,  34 ),
										calcPolynomicPoint( -34,  56 ),
										calcPolynomicPoint(   0,  22 ),
										calcPolynomicPoint(  34,  56 ),
										calcPolynomicPoint(  56,  34 ),
										calcPolynomicPoint(  22,   0 ),
										calcPolynomicPoint(  56, -34 ),
										calcPolynomicPoint(  34, -56 ),
										calcPolynomicPoint(   0, -22 ),
										calcPolynomicPoint( -34, -56 ),
										calcPolynomicPoint( -56, -34 ),
										calcPolynomicPoint( -22,   0 )
									 } ) ;
						break ;
					case DRAROVEL_MarkerStyle.TriangleUp :
						renderLines( new global::SharpDX.Vector2[] {
										calcPolynomicPoint( -64, -64 ),
										calcPolynomicPoint(   0,  64 ),
										calcPolynomicPoint(  64, -64 )
									 } ) ;
						break ;
					case DRAROVEL_MarkerStyle.TriangleDown :
						renderLines( new global::SharpDX.Vector2[] {
										calcPolynomicPoint(   0, -64 ),
										calcPolynomicPoint( -64,  64 ),
										calcPolynomicPoint(  64,  64 )
									 } ) ;
						break ;
					case DRAROVEL_MarkerStyle.TriangleLeft :
						renderLines( new global::SharpDX.Vector2[] {
										calcPolynomicPoint( -64,   0 ),
										calcPolynomicPoint(  64,  64 ),
										calcPolynomicPoint(  64, -64 )
									 } ) ;
						break ;
					case DRAROVEL_MarkerStyle.TriangleRight :
						renderLines( new global::SharpDX.Vector2[] {
										calcPolynomicPoint( -64,  64 ),
										calcPolynomicPoint(  64,   0 ),
										calcPolynomicPoint( -64, -64 )
									 } ) ;
						break ;
				}
			} // preparePoint
		} // RenderPoint

		/// <summary>
		/// Draw shape point.
		/// </summary>
		/// <param name="_shp">
		/// Point to be drawn.</param>
		/// <param name="_source">
		/// source point if shape is a result of lazy operation.
		/// </param>
		/// <param name="_selectionOnly">
		/// If true only selection lines will be drawn.
		/// </param>
		internal void renderShapePoint(DRAROVEL_ShapePoint _shp,
									   DRAROVEL_ShapePoint _source,
									   bool _selectionOnly
									  )
		{
			// Draws one point shape. Unless _selectionOnly is set, it draws the marker or symbol
			// on rtCurrent; when the shape is selected or _selectionOnly is set, it also draws a
			// selection box on the selection target. A zero marker size draws nothing, and any
			// exception thrown while drawing is discarded.
			DRAROVEL_ParamsMarker params_marker ;
			double angle = 0 ;

			// prevent memory error if zoom is undefined
			if ( FZoom <= 0 ) LorlaRel.RTL.__Global.Abort();

			params_marker = _shp.Params.Marker;
			if ( params_marker.Size == 0 )
				return;

			// poOffsetAt lets translateOriginToPixelOffset anchor patterns to the source shape.
			// The finally clears it even when drawing throws.
			poOffsetAt = _source;
			try
			{
				try
				{
					doRender() ;
				}
				catch ( Exception )
				{
				}
			}
			finally
			{
				poOffsetAt = null ;
			}

			void doRender()
			{
				global::SharpDX.Vector2 vpoint = new global::SharpDX.Vector2() ;
				System.Drawing.Point offset ;
				int pt_x = 0 ;
				int pt_y = 0 ;
				int s ;
				long pass1 ;
				long pass2 ;

				// Both the fill and outline passes are enabled on the current target before the
				// marker styles are applied.
				rtCurrent.usePen = true;
				rtCurrent.useBrush = true;

				System.Drawing.Point origin = translateOriginToPixelOffset();
				offset = getOffsetPoint(params_marker);

				// Must run after offset is computed, since it adds offset to the converted
				// position. It also fills pt_x and pt_y, truncated to integers, for symbol
				// drawing.
				prepareRendererGenericCoord() ;

				// The sentinel size falls back to the viewer's selection width.
				if (params_marker.Size != UNDEFINED_SIZE)
					s = TwipsToPixels(params_marker.Size);
				else
					s = TwipsToPixels(Viewer.SelectionWidth);

				if (!_selectionOnly)
				{
					if (params_marker.Symbol != null)
					{ // if symbol
						angle = params_marker.SymbolRotate;
						// The symbol angle picks up the viewer rotation according to the layer
						// mode: in QGIS only when indirect, in GeoMedia when indirect
						// or already rotated, and in ArcMap always.
						switch (_shp.Layer.SymbolingMode)
						{
							case DRAROVEL_SymbolingMode.QGIS:
								if (params_marker.SymbolRotateIndirect)
									angle += Viewer.RotationAngle;
								break;
							case DRAROVEL_SymbolingMode.GeoMedia:
								if ( params_marker.SymbolRotateIndirect || ( angle != 0) )
									angle += Viewer.RotationAngle;
								break;
							case DRAROVEL_SymbolingMode.ArcMap:
								angle += Viewer.RotationAngle;
								break;
						}

						// The symbol is prepared with the marker size, colors and angle, drawn at
						// the truncated pixel position, then unprepared.
						params_marker.Symbol.Prepare(
							Viewer,
							params_marker.Size,
							params_marker.Color,
							params_marker.OutlineColor,
							angle,
							0,
							DRAROVEL_LabelPosition.MiddleCenter,
							true,
							this );

						params_marker.Symbol.Draw(pt_x, pt_y);
						params_marker.Symbol.Unprepare();
					}// if symbol
					else
					{
						applyBrush(rtCurrent, params_marker.Color, params_marker.Bitmap,
							params_marker.Pattern, origin);
						applyPen(rtCurrent, params_marker.OutlineColor,
							params_marker.OutlineStyle, params_marker.OutlineBitmap,
							params_marker.OutlinePattern, origin,
							DRAROVEL_LineCap.Square,
							DRAROVEL_LineJoin.Miter,
							TwipsToPixels(params_marker.OutlineWidth));

						renderPoint(vpoint, params_marker.Style, s, false);
					}
					// Submits the batched commands on the current target before the selection pass
					// begins.
					rtCurrent.Target.Flush( out pass1, out pass2 );
				}

				if (_shp.IsSelected || _selectionOnly)
				{// if selection
					// The first flag is true when the layer is not cached and fast drawing is off,
					// or when an overlay is drawn. When it is false and a viewer exists,
					// transparency 100 is used and the selection alpha is left unchanged. The
					// second flag is true only for overlays.
					prepareRtls( ( !_shp.Layer.CachedPaint && !fastDrawingEnabled ) || drawingOverlay, drawingOverlay ) ;
					// The selection pen width comes from the viewer's selection width, and its
					// square caps and miter joins match the single-point marker outline.
					applyPen(rtSelect, selectionColor,
							 DRAROVEL_PenStyle.Solid, null,
							 DRAROVEL_BrushStyle.Solid, new System.Drawing.Point(0, 0),
							 DRAROVEL_LineCap.Square,
							 DRAROVEL_LineJoin.Miter,
							 TwipsToPixels(Viewer.SelectionWidth));

					// An outline-only selection uses a Clear brush, so only the pen draws the box.
					if (Viewer.SelectionOutlineOnly)
						applyBrush(rtSelect, selectionColor,
							null, DRAROVEL_BrushStyle.Clear , new System.Drawing.Point(0, 0));
					else
						applyBrush(rtSelect, selectionColor,
							null, DRAROVEL_BrushStyle.Solid, new System.Drawing.Point(0, 0));

					// Only the bounding box goes to rtSelect, drawn with the selection pen and
					// brush set above.
					renderPoint(vpoint, params_marker.Style, s, true); // create halo

					rtSelect.Target.Flush( out pass1, out pass2 );
				}

				/// Prepare common for a whole renderer shape-point local variables.
				void prepareRendererGenericCoord()
				{
					vpoint = translatePointToPixelOffset( _shp, 0, 0 );
					vpoint.X = vpoint.X + offset.X ;
					vpoint.Y = vpoint.Y + offset.Y ;

					pt_x = ( int )LorlaRel.RTL.__Global.TruncS( vpoint.X );
					pt_y = ( int )LorlaRel.RTL.__Global.TruncS( vpoint.Y );
				} // PrepareRendererGenericCoord
			}
		} // RenderShapePoint

		/// <summary>
		/// Draw multi-point.
		/// </summary>
		/// <param name="_shp">
		/// Multi-point to be drawn.</param>
		/// <param name="_source">
		/// source multi-point if shape is a result of lazy operation.
		/// </param>
		/// <param name="_selectionOnly">
		/// If true only selection lines will be drawn.
		/// </param>
		internal void renderShapeMultipoint(DRAROVEL_ShapeMultiPoint _shp,
											DRAROVEL_ShapeMultiPoint _source,
											bool _selectionOnly
										   )
		{
			// Draws a multi-point shape like renderShapePoint, but loops over the points of part
			// 0. A symbol is prepared once and drawn at each point. Default markers use round caps
			// and joins instead of the square caps used for single points.
			DRAROVEL_ParamsMarker params_marker ;
			double angle = 0 ;

			// prevent memory error if zoom is undefined
			if ( FZoom <= 0 ) LorlaRel.RTL.__Global.Abort();

			params_marker = _shp.Params.Marker;
			if ( params_marker.Size == 0 )
				return;

			poOffsetAt = _source;
			try
			{
				try
				{
					doRender() ;
				}
				catch ( Exception )
				{
				}
			}
			finally
			{
				poOffsetAt = null ;
			}

			void doRender()
			{
				global::SharpDX.Vector2 vpoint = new global::SharpDX.Vector2() ;
				System.Drawing.Point offset ;
				int pt_x = 0 ;
				int pt_y = 0 ;
				int s ;
				long pass1 ;
				long pass2 ;

				rtCurrent.usePen = true;
				rtCurrent.useBrush = true;
				System.Drawing.Point origin = translateOriginToPixelOffset();
				offset = getOffsetPoint(params_marker);

				if (params_marker.Size != UNDEFINED_SIZE)
					s = TwipsToPixels(params_marker.Size);
				else
					s = TwipsToPixels(Viewer.SelectionWidth);

				if (!_selectionOnly)
				{					// draw markers
					if (params_marker.Symbol != null)
					{ // if symbol
						angle = params_marker.SymbolRotate;

						switch (_shp.Layer.SymbolingMode)
						{
							case DRAROVEL_SymbolingMode.QGIS:
								if (params_marker.SymbolRotateIndirect)
									angle += Viewer.RotationAngle;
								break;
							case DRAROVEL_SymbolingMode.GeoMedia:
								if ( params_marker.SymbolRotateIndirect || ( angle != 0) )
									angle += Viewer.RotationAngle;
								break;
							case DRAROVEL_SymbolingMode.ArcMap:
								angle += Viewer.RotationAngle;
								break;
						}

						params_marker.Symbol.Prepare(
							Viewer,
							params_marker.Size,
							params_marker.Color,
							params_marker.OutlineColor,
							angle,
							0,
							DRAROVEL_LabelPosition.MiddleCenter,
							true,
							this
							);
						// When GetNumPoints is zero the loop does not run, so no markers are
						// drawn, but the flush below still runs.
						for (int si = 0 ; si <= _shp.GetNumPoints() - 1 ; si++) {
							prepareRendererGenericCoord( si ) ;
							params_marker.Symbol.Draw(pt_x, pt_y);
						}

						params_marker.Symbol.Unprepare();
					}
					else // default markers
					{
						applyBrush(rtCurrent, params_marker.Color, params_marker.Bitmap,
							params_marker.Pattern, origin);
						applyPen(rtCurrent, params_marker.OutlineColor,
							params_marker.OutlineStyle, params_marker.OutlineBitmap,
							params_marker.OutlinePattern, origin,
							DRAROVEL_LineCap.Round,
							DRAROVEL_LineJoin.Round,
							TwipsToPixels(params_marker.OutlineWidth));

						for (int si = 0 ; si <= _shp.GetNumPoints() - 1 ; si++) {
							prepareRendererGenericCoord( si ) ;
							renderPoint(vpoint, params_marker.Style, s, false);
						}
					}			// default markers

					rtCurrent.Target.Flush( out pass1, out pass2 );
				}  // selectiononly

				if (_shp.IsSelected || _selectionOnly)
				{// if selection
					prepareRtls( ( !_shp.Layer.CachedPaint && !fastDrawingEnabled ) || drawingOverlay, drawingOverlay ) ;
					applyPen(rtSelect, selectionColor,
								DRAROVEL_PenStyle.Solid, null,
								DRAROVEL_BrushStyle.Solid, new System.Drawing.Point(0, 0),
								DRAROVEL_LineCap.Round,
								DRAROVEL_LineJoin.Round,
								TwipsToPixels(Viewer.SelectionWidth));

					if (Viewer.SelectionOutlineOnly)
						applyBrush(rtSelect, selectionColor,
							null, DRAROVEL_BrushStyle.Clear , new System.Drawing.Point(0, 0));
					else
						applyBrush(rtSelect, selectionColor,
							null, DRAROVEL_BrushStyle.Solid, new System.Drawing.Point(0, 0));

					// The selection loop converts each point with the same offset, and each point
					// gets its own bounding box on rtSelect.
					for (int si = 0; si <= _shp.GetNumPoints() - 1; si++)
					{
						vpoint = translatePointToPixelOffset(_shp, 0, si);
						vpoint.X = vpoint.X + offset.X ;
						vpoint.Y = vpoint.Y + offset.Y ;

						renderPoint(vpoint, params_marker.Style, s, true); // create halo
					}

					rtSelect.Target.Flush( out pass1, out pass2 );
				}// if selection

				/// Prepare common for a whole renderer shape-multipoint local variables.
				void prepareRendererGenericCoord( int _index )
				{
					vpoint = translatePointToPixelOffset(_shp, 0, _index);
					vpoint.X = vpoint.X + offset.X ;
					vpoint.Y = vpoint.Y + offset.Y ;

					pt_x = ( int )LorlaRel.RTL.__Global.TruncS( vpoint.X );
					pt_y = ( int )LorlaRel.RTL.__Global.TruncS( vpoint.Y );
				} // prepareRendererGenericCoord
			}
		} // RenderShapeMultipoint

		/// <summary>
		/// Draw shape arc.
		/// </summary>
		/// <param name="_shp">
		/// Arc to be drawn.
		/// </param>
		/// <param name="_source">
		/// Source arc if shape is a result of lazy operation.
		/// </param>
		/// <param name="_selectionOnly">
		/// If true only selection lines will be drawn.
		/// </param>
		/// <param name="_outlineMode">
		/// Multipass mode.
		/// </param>
		internal void renderShapeArc(DRAROVEL_ShapeArc _shp,
									 DRAROVEL_ShapeArc _source,
									 bool _selectionOnly,
									 DRAROVEL_RendererMultipassMode _outlineMode)
		{
			// Draws an arc shape. Inside the editor it becomes a plain editing outline instead.
			// Otherwise one path geometry is built and reused by the outline, line and selection
			// passes, and _outlineMode chooses which of the outline and line passes run.
			DRAROVEL_ParamsLine params_line ;

			// prevent memory error if zoom is undefined
			if ( FZoom <= 0 ) LorlaRel.RTL.__Global.Abort();

			if (drawingEditor)
			{
				renderVector( _shp );
				return ;
			}
			params_line = _shp.Params.Line;

			poOffsetAt = _source;
			try
			{
				try
				{
					doRender() ;
				}
				catch ( Exception )
				{
				}
			}
			finally
			{
				poOffsetAt = null ;
			}

			void doRender()
			{
				System.Drawing.Point[] arr = null ;
				global::SharpDX.Mathematics.Interop.RawVector2[] arrv = null ;
				System.Drawing.Point offset ;
				global::SharpDX.Direct2D1.PathGeometry geo ;
				long pass1 ;
				long pass2 ;
				int w ;

				rtCurrent.usePen = true;
				rtCurrent.useBrush = true;

				System.Drawing.Point origin = translateOriginToPixelOffset();
				offset = getOffsetPoint(params_line);
				geo = new global::SharpDX.Direct2D1.PathGeometry(dxfactory) ;

				try
				{
					// Built before the branches because the selection pass needs it even when
					// _selectionOnly is set.
					buildGeometry( minDist ) ;

					if (!_selectionOnly)
					{ // if not selection
						if (params_line.Symbol != null)
						{ // with marker symbol
							renderShapeArcSymbolic();
						} // with marker symbol
						else
						{ // with normal marker
							// Outline pass: the pen is the line width plus twice the outline
							// width, for example 3 + 2 * 1 = 5 pixels, so one pixel shows on each
							// side once the line pass draws over it. It is skipped when the
							// outline style is Clear or its width is zero.
							if ( ( _outlineMode & DRAROVEL_RendererMultipassMode.Outline ) != 0 ) {
								if ( (params_line.OutlineStyle != DRAROVEL_PenStyle.Clear ) && ( params_line.OutlineWidth != 0 ) ) {
									// draw outline border
									if (( _outlineMode & DRAROVEL_RendererMultipassMode.Line ) == 0 ) {
										// An outline drawn alone uses round caps; when the line
										// pass follows, flat caps are used.
										applyPen(rtCurrent,
											params_line.OutlineColor,
											params_line.OutlineStyle,
											params_line.OutlineBitmap,
											params_line.OutlinePattern, origin,
											DRAROVEL_LineCap.Round,
											DRAROVEL_LineJoin.Round,
											TwipsToPixels(params_line.Width) + 2 * TwipsToPixels( params_line.OutlineWidth ));
									} else {
										applyPen(rtCurrent,
											params_line.OutlineColor,
											params_line.OutlineStyle,
											params_line.OutlineBitmap,
											params_line.OutlinePattern, origin,
											DRAROVEL_LineCap.Flat,
											DRAROVEL_LineJoin.Round,
											TwipsToPixels(params_line.Width) + 2 * TwipsToPixels( params_line.OutlineWidth ));
									}
									renderPointPath(geo);
								}// if outline border
							}
							// Line pass with the line's own color, style and width, drawn over the
							// outline.
							if ( ( _outlineMode & DRAROVEL_RendererMultipassMode.Line ) != 0 ) {
								applyPen(rtCurrent,
									params_line.Color,
									params_line.Style,
									params_line.Bitmap,
									params_line.Pattern, origin,
									DRAROVEL_LineCap.Round,
									DRAROVEL_LineJoin.Round,
									TwipsToPixels(params_line.Width));

								renderPointPath(geo);
							}
						} // with normal marker

						rtCurrent.Target.Flush( out pass1, out pass2 );
					} // if not selection

					if (_shp.IsSelected || _selectionOnly)
					{// if selection
						prepareRtls( ( !_shp.Layer.CachedPaint && !fastDrawingEnabled ) || drawingOverlay, drawingOverlay ) ;
						// Selection pen width is the selection width, plus the line width and
						// twice the outline width when both are defined; 2 + 3 + 2 * 1 gives 7
						// pixels.
						w = TwipsToPixels( Viewer.SelectionWidth ) ;
						if ( ( params_line.Width != UNDEFINED_SIZE ) && ( params_line.OutlineWidth != UNDEFINED_SIZE ) ) {
							w = w + TwipsToPixels( params_line.Width ) + 2 * TwipsToPixels( params_line.OutlineWidth ) ;
						}
						applyPen(rtSelect, selectionColor,
									DRAROVEL_PenStyle.Solid, null, DRAROVEL_BrushStyle.Solid, new System.Drawing.Point( 0, 0 ),
									DRAROVEL_LineCap.Round,
									DRAROVEL_LineJoin.Round,
									w);
						renderPointPath(geo, rtSelect);

						rtSelect.Target.Flush( out pass1, out pass2 );
					}// if selection
				} // try
				finally
				{
					// Disposes the geometry whether or not drawing threw.
					geo.Dispose() ;
				}

				/// Prepare arc's part for rendering; returns number of points or zero if error.
				int prepareRendererArcs( int _minDist, int _part )
				{
					// Fills arr with the integer pixel points of one part for symbol drawing and
					// returns how many were kept, or zero for an empty part. The first and last
					// points are always kept; a middle point is kept when the rounded Manhattan
					// distance from the last kept point is greater than _minDist. With _minDist 1,
					// the points (0,0), (0.4,0.3), (3,0), (5,5) keep (0,0), (3,0) and (5,5),
					// because the second point has distance round(0.7) = 1, which is not greater
					// than 1.
					int pp;
					int j = 0;
					global::SharpDX.Vector2 P1 ;
					global::SharpDX.Vector2 P0 = new global::SharpDX.Vector2() ;
					float fL;

					pp = _shp.GetPartSize(_part);
					if (pp <= 0)
					{
						return 0;
					}

					Array.Resize(ref arr, pp);

					for ( int i = 0; i <= pp - 1; i++ )
					{
						P1 = translatePointToPixelOffset( _shp, _part, i);
						P1.X = P1.X + offset.X ;
						P1.Y = P1.Y + offset.Y ;

						if (i == 0)
						{
							arr[j] = LorlaRel.RTL.__Global.Point( ( int )LorlaRel.RTL.__Global.TruncS( P1.X ), ( int )LorlaRel.RTL.__Global.TruncS( P1.Y ) );
							P0 = P1;
							j += 1;
						}
						else if (i < pp - 1)
						{
							fL = LorlaRel.RTL.__Global.RoundS( LorlaRel.RTL.__Global.Abs( ( double )( P1.X - P0.X ) ) + LorlaRel.RTL.__Global.Abs( ( double )( P1.Y - P0.Y ) ) ) ;
							if ( fL > _minDist )
							{
								arr[ j ] = LorlaRel.RTL.__Global.Point( ( int )LorlaRel.RTL.__Global.TruncS( P1.X ), ( int )LorlaRel.RTL.__Global.TruncS( P1.Y ) );
								P0 = P1;
								j += 1;
							}
						}
						else
						{
							arr[ j ] = LorlaRel.RTL.__Global.Point( ( int )LorlaRel.RTL.__Global.TruncS( P1.X ), ( int )LorlaRel.RTL.__Global.TruncS( P1.Y ) );
							j += 1;
						}
					}

					// truncate the array if points were skipped
					Array.Resize(ref arr, j);

					return j;
				} // PrepareRendererArcs

				/// Build geometry of all arc parts.
				void buildGeometry( int _minDist )
				{
					// Builds one open, hollow figure per part, using float points and the same
					// thinning as prepareRendererArcs. A part with no points or a single point
					// adds no figure.
					global::SharpDX.Vector2 pt ;
					global::SharpDX.Vector2 pt0 = new global::SharpDX.Vector2() ;
					int size ;
					int cnt ;
					float fL ;

					using (global::SharpDX.Direct2D1.GeometrySink sink = geo.Open())
					{
						sink.SetSegmentFlags(global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin);
						sink.SetFillMode(global::SharpDX.Direct2D1.FillMode.Winding);
						for (int part = 0; part <= _shp.GetNumParts() - 1; part++)
						{
							size = _shp.GetPartSize(part);
							cnt = 0;
							if ( size > 0 )
							{
								// The first point goes to BeginFigure, so at most size - 1 points
								// follow it.
								Array.Resize(ref arrv, size - 1);
								for ( int j = 0 ; j <= size - 1 ; j++ )
								{
									pt = translatePointToPixelOffset( _shp, part, j ) ;
									pt.X = pt.X + offset.X ;
									pt.Y = pt.Y + offset.Y ;

									if ( j == 0 )
									{
										pt0 = pt ;
									}
									else if ( j < size - 1 )
									{
										fL = LorlaRel.RTL.__Global.RoundS( LorlaRel.RTL.__Global.Abs( ( double )( pt.X - pt0.X ) ) + LorlaRel.RTL.__Global.Abs( ( double )( pt.Y - pt0.Y ) ) ) ;
										if ( fL > _minDist )
										{
											arrv[ cnt ] = pt ;
											pt0 = pt ;
											cnt += 1 ;
										}
									}
									else
									{
										arrv[ cnt ] = pt ;
										cnt += 1 ;
									}
								}
							}

							if (cnt == 0)
							{
								continue;
							}
							Array.Resize(ref arrv, cnt);
							// The start point is recomputed because pt was overwritten inside the
							// loop.
							pt = translatePointToPixelOffset(_shp, part, 0);
							pt.X = pt.X + offset.X ;
							pt.Y = pt.Y + offset.Y ;

							sink.BeginFigure(pt, global::SharpDX.Direct2D1.FigureBegin.Hollow);
							sink.AddLines(arrv);
							sink.EndFigure(global::SharpDX.Direct2D1.FigureEnd.Open);
						}
						sink.Close();
					}
				} // buildGeometry

				/// Draw arc when symboling enabled.
				void renderShapeArcSymbolic()
				{
					// The symbol is prepared once with the line width, colors, rotation and gap,
					// and then each part's thinned points go to
					// DRAROVEL_SymbolLineHelper.DrawLine.
					params_line.Symbol.Prepare(Viewer,
						params_line.Width, params_line.Color, params_line.OutlineColor,
						params_line.SymbolRotate, params_line.SymbolGap, DRAROVEL_LabelPosition.MiddleCenter, false, this);

					for ( int part = 0; part <= _shp.GetNumParts() - 1; part++ )
					{
						if ( prepareRendererArcs( minDist, part ) > 0 )
						{
							DRAROVEL_SymbolLineHelper.DrawLine( Viewer,
															arr,
															params_line.Symbol,
															arr != null ? arr.Length : 0
														  );
						}
					} // of part for each

					params_line.Symbol.Unprepare();
				} // RenderShapeArcSymbolic
			}
		} // RenderShapeArc

		/// <summary>
		/// Draw shape polygon.
		/// </summary>
		/// <param name="_shp">
		/// Polygon to be drawn.
		/// </param>
		/// <param name="_source">
		/// Source polygon if shape is a result of lazy operation.
		/// </param>
		/// <param name="_selectionOnly">
		/// If true only selection lines will be drawn.
		/// </param>
		internal void renderShapePolygon(DRAROVEL_ShapePolygon _shp,
										 DRAROVEL_ShapePolygon _source,
										 bool _selectionOnly)
		{
			// Draws a polygon or multipatch shape. Inside the editor it becomes an editing
			// outline. Otherwise one filled, closed geometry is built and reused by the fill,
			// outline and selection passes, and nothing at all is drawn, selection included, when
			// no vertex survives thinning.
			DRAROVEL_ParamsArea params_area ;

			// prevent memory error if zoom is undefined
			if ( FZoom <= 0 ) LorlaRel.RTL.__Global.Abort();

			if (drawingEditor)
			{
				renderVector( _shp );
				return ;
			}

			params_area = _shp.Params.Area;

			poOffsetAt = _source;
			try
			{
				try
				{
					doRender() ;
				}
				catch ( Exception )
				{
				}
			}
			finally
			{
				poOffsetAt = null ;
			}

			void doRender()
			{
				System.Drawing.Point[] arr = null ;
				System.Drawing.Point offset ;
				System.Drawing.Point origin ;
				global::SharpDX.Direct2D1.PathGeometry geo ;
				long pass1 ;
				long pass2 ;
				int w ;

				rtCurrent.usePen = true;
				rtCurrent.useBrush = true;
				origin = translateOriginToPixelOffset();
				offset = getOffsetPoint(params_area);
				geo = new global::SharpDX.Direct2D1.PathGeometry(dxfactory) ;

				try
				{
					// This return still runs the finally that disposes geo.
					if ( buildGeometry( minDist ) < 1 )
						return ;

					if (!_selectionOnly)
					{// if not selection
						if ( params_area.Symbol != null)
						{// if symbol
							renderShapePolygonSymbolic() ;
						}// if symbol
						else
						{// if default marker
							// Fill pass with the pen turned off; the pen is turned back on in
							// finally even if the fill throws.
							rtCurrent.usePen = false;
							try
							{
								// The bitmap fill is used only when the shape has a layer whose 3D
								// mode is not Dem; otherwise the color and pattern fill is used.
								if (!DRAROVEL_Bitmap.IsNilOrEmpty( params_area.Bitmap) &&
									( _shp.Layer != null ) &&
									( _shp.Layer.View3D.Mode != DRAROVEL_3DLayerType.Dem )
								   )
									applyBrush(rtCurrent, params_area.Color, params_area.Bitmap,
										params_area.Pattern, origin);
								else
									applyBrush(rtCurrent, params_area.Color, null,
										params_area.Pattern, origin);

								renderPath(geo);
							}
							finally
							{
								rtCurrent.usePen = true;
							}
						}// if default marker

						rtCurrent.Target.Flush( out pass1, out pass2 );

						// outline symbol
						if ( params_area.OutlineSymbol != null)
						{// if symbol
							renderShapePolygonOutlineSymbolic() ;
						}// if symbol
						else
						{// if default marker
							// Outline pass with the brush turned off; the brush is turned back on
							// in finally.
							rtCurrent.useBrush = false;
							try
							{
								// With no visible outline and a plain solid fill, an opaque fill
								// (alpha 255) gets an edge stroked in the fill color with width
								// TwipsToPixels(1). A translucent fill gets no edge.
								if (  ( (params_area.OutlineWidth == 0) ||
										(params_area.OutlineStyle == DRAROVEL_PenStyle.Clear) ) &&
									  (params_area.Symbol == null) &&
									  (params_area.Bitmap == null) &&
									  (params_area.Pattern == DRAROVEL_BrushStyle.Solid)
									)
								{
									if ( params_area.Color.A == 255 )
									{
										applyPen(rtCurrent, params_area.Color,
											DRAROVEL_PenStyle.Solid, null, DRAROVEL_BrushStyle.Solid, origin,
											DRAROVEL_LineCap.Flat,
											DRAROVEL_LineJoin.Round,
											TwipsToPixels(1));
										renderPath(geo);
									}
								}
								else if (  ( params_area.OutlineWidth != 0 ) &&
										   ( params_area.OutlineStyle != DRAROVEL_PenStyle.Clear  )
										 )
								{
									applyPen(rtCurrent, params_area.OutlineColor,
										params_area.OutlineStyle, params_area.OutlineBitmap,
										params_area.OutlinePattern, origin,
										DRAROVEL_LineCap.Flat,
										DRAROVEL_LineJoin.Round,
										TwipsToPixels(params_area.OutlineWidth));
									renderPath(geo);
								}
							}
							finally
							{
								rtCurrent.useBrush = true;
							}
						}
					}// if not selection

					// This flush runs even for selection-only calls.
					rtCurrent.Target.Flush( out pass1, out pass2 );

					if (_shp.IsSelected || _selectionOnly)
					{// if selection
						prepareRtls( ( !_shp.Layer.CachedPaint && !fastDrawingEnabled ) || drawingOverlay, drawingOverlay ) ;
						// Selection pen width is the selection width plus the outline width, when
						// the outline width is defined.
						w = TwipsToPixels(Viewer.SelectionWidth) ;

						if ( params_area.OutlineWidth != UNDEFINED_SIZE )
						{
							w += TwipsToPixels( params_area.OutlineWidth ) ;
						}
						if (Viewer.SelectionOutlineOnly)
							applyBrush(rtSelect, selectionColor,
								null, DRAROVEL_BrushStyle.Clear , new System.Drawing.Point(0, 0));
						else
							applyBrush(rtSelect, selectionColor,
								null, DRAROVEL_BrushStyle.Solid, new System.Drawing.Point(0, 0));

						applyPen(rtSelect, selectionColor,
									DRAROVEL_PenStyle.Solid, null,
									DRAROVEL_BrushStyle.Solid, new System.Drawing.Point(0, 0),
									DRAROVEL_LineCap.Round,
									DRAROVEL_LineJoin.Round,
									w);

						renderPath(geo, rtSelect);

						rtSelect.Target.Flush( out pass1, out pass2 );
					}// if selection
				} // try
				finally
				{
					geo.Dispose() ;
				}

				/// Build geometry of all polygon parts; returns number of accepted points.
				int buildGeometry( int _minDist )
				{
					// Builds one closed, filled figure per part and returns the total number of
					// kept vertices. A vertex after the first is kept when its Manhattan distance
					// from the last kept one is at least _minDist, with no rounding. A part that
					// keeps fewer than two vertices is skipped, though its kept vertices still
					// count. With _minDist 1, the points (0,0), (0.5,0), (2,0), (2,2), (0,0) keep
					// three vertices after the start.
					global::SharpDX.Mathematics.Interop.RawVector2[] points = null ;
					global::SharpDX.Vector2 pt ;
					global::SharpDX.Vector2 pt2 ;
					int i ;
					float fL ;
					int count = 0 ;

					using (global::SharpDX.Direct2D1.GeometrySink sink = geo.Open())
					{
						sink.SetSegmentFlags(global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin);
						sink.SetFillMode(global::SharpDX.Direct2D1.FillMode.Winding);

						for ( int part = 0; part <= _shp.GetNumParts() - 1; part++ )
						{
							if ( _shp.GetPartSize( part ) <= 0 )
							{
								continue;
							}

							Array.Resize( ref points, _shp.GetPartSize( part ) - 1 );
							i = 0;

							pt = translatePointToPixelOffset( _shp, part, 0 );
							pt.X = pt.X + offset.X ;
							pt.Y = pt.Y + offset.Y ;

							for ( int j = 1; j <= _shp.GetPartSize( part ) - 1; j++ )
							{
								pt2 = translatePointToPixelOffset( _shp, part, j );
								pt2.X = pt2.X + offset.X ;
								pt2.Y = pt2.Y + offset.Y ;

								fL = ( float )( LorlaRel.RTL.__Global.Abs( ( double )( pt2.X - pt.X ) ) + LorlaRel.RTL.__Global.Abs( ( double )( pt2.Y - pt.Y ) ) ) ;

								if ( fL < _minDist )
									continue;

								points[ i ] = pt2;
								pt = pt2;
								i += 1;
								count += 1;
							}

							if ( i < 2 )
							{
								continue;
							}

							Array.Resize( ref points, i );
							pt = translatePointToPixelOffset( _shp, part, 0 );
							pt.X = pt.X + offset.X ;
							pt.Y = pt.Y + offset.Y ;

							// Closed adds the edge back to the part's first point.
							sink.BeginFigure(pt, global::SharpDX.Direct2D1.FigureBegin.Filled);
							sink.AddLines(points);
							sink.EndFigure(global::SharpDX.Direct2D1.FigureEnd.Closed);
						}

						sink.Close();
					}
					return count ;
				} // buildGeometry

				/// Prepare polygon's part for rendering; returns number of points or zero if error.
				int prepareRendererPolygons( int _minDist, int _part )
				{
					// Builds arr for symbol outlines: the first point, each point that passes the
					// distance test stored one step behind, and the last kept point appended after
					// the loop. It returns the number of segments. For (0,0), (5,0), (5,5) with
					// _minDist 1, arr holds all three points and the result is 2; with no kept
					// point arr becomes empty and the result is 0.
					global::SharpDX.Vector2 P1 ;
					global::SharpDX.Vector2 P0 ;
					int j ;
					int pp = _shp.GetPartSize( _part ) ;
					float fL ;

					if (pp <= 0)
					{
						return 0;
					}

					Array.Resize(ref arr, pp);

					P1 = translatePointToPixelOffset(_shp, _part, 0);
					P1.X = P1.X + offset.X ;
					P1.Y = P1.Y + offset.Y ;

					j = 0;

					for (int i = 1; i <= pp - 1; i++)
					{
						P0 = translatePointToPixelOffset(_shp, _part, i);
						P0.X = P0.X + offset.X ;
						P0.Y = P0.Y + offset.Y ;

						fL = ( float )( LorlaRel.RTL.__Global.Abs( ( double )( P0.X - P1.X ) ) + LorlaRel.RTL.__Global.Abs( ( double )( P0.Y - P1.Y ) ) ) ;

						if (fL < _minDist)
							continue;
						arr[j] = LorlaRel.RTL.__Global.Point( ( int )LorlaRel.RTL.__Global.TruncS( P1.X ), ( int )LorlaRel.RTL.__Global.TruncS( P1.Y ) );
						P1 = P0;
						j++;
					}

					if ( j > 0 )
					{
						arr[j] = LorlaRel.RTL.__Global.Point( ( int )LorlaRel.RTL.__Global.TruncS( P1.X ), ( int )LorlaRel.RTL.__Global.TruncS( P1.Y ) );
						Array.Resize(ref arr, j + 1);
					}
					else
						Array.Resize(ref arr, 0);

					return j;
				} // prepareRendererPolygons

				/// Fill polygon with a symbol pattern.
				void renderShapePolygonSymbolic()
				{
					// Fills the polygon with a repeating symbol. The symbol is drawn once onto a
					// tile the size of the symbol plus the gap, and the tile becomes a bitmap
					// brush that fills geo. A Direct2D base map, or no base map, uses a compatible
					// bitmap target made from the current target; otherwise a texture target is
					// drawn and its pixels are copied into a bitmap.
					T_CanvasEncapsulation nrt ;
					T_CanvasEncapsulation oldRt ;
					object o ;

					params_area.Symbol.Prepare(
						Viewer,
						params_area.SymbolSize,
						params_area.Color,
						params_area.Color,
						params_area.SymbolRotate,
						0,
						DRAROVEL_LabelPosition.MiddleCenter,
						false,
						this
						);
					try {
						// The same gap is used on both axes, so a 20 by 20 symbol with a 4 pixel
						// gap gives a 24 by 24 tile, with the gap on the right and bottom.
						int gap_x = TwipsToPixels( params_area.SymbolGap );
						int gap_y = TwipsToPixels( params_area.SymbolGap );

						int width = params_area.Symbol.Width + gap_x;
						int height = params_area.Symbol.Height + gap_y;

						if ( Context.BaseMap is global::SharpDX.Direct2D1.Bitmap || Context.BaseMap == null)
						{
							nrt = new T_CanvasEncapsulation( rtCurrent.Target, new global::SharpDX.Size2F( width, height ) );
							nrt.Pen.Assign( rtCurrent.Pen );
							nrt.Brush.Assign( rtCurrent.Brush );
							nrt.Font.Assign( rtCurrent.Font );
							try {
								// rtCurrent is swapped because Symbol.Draw draws through this
								// renderer. It is restored before the tile fills the geometry on
								// the original target.
								oldRt = rtCurrent;
								rtCurrent = nrt ;
								try {
									rtCurrent.Target.BeginDraw() ;
									params_area.Symbol.Draw( params_area.Symbol.Width / 2, params_area.Symbol.Height / 2 );
									rtCurrent.Target.EndDraw() ;
								} finally {
									rtCurrent = oldRt;
								}
								using ( var b = ( nrt.Target as global::SharpDX.Direct2D1.BitmapRenderTarget ).Bitmap ) {
									Internal.PreparedBrush brush = new Internal.PreparedBrush( rtCurrent.Target, b );
									try {
										// Translating the brush by origin anchors the tile pattern
										// to the source shape, or to (0,0), instead of to each
										// shape's own position.
										brush.Brush.Transform = global::SharpDX.Matrix3x2.Translation( new global::SharpDX.Vector2( ( float )origin.X, ( float )origin.Y ) );
										rtCurrent.Target.FillGeometry( geo, brush.Brush );
									} finally {
										( brush as IDisposable )?.Dispose();
									}
								}
							} finally {
								// The tile target is released through FreeObject even if filling
								// throws.
								o = nrt ;
								LorlaRel.RTL.__Global.FreeObject( ref o );
								nrt = ( T_CanvasEncapsulation )o ;
							}
						} else {
							global::SharpDX.Direct3D10.Texture2DDescription desc = tex2dd ;
							desc.Width = width ;
							desc.Height = height ;
							nrt = new T_CanvasEncapsulation( dxfactory, new global::SharpDX.Direct3D10.Texture2D( dev, desc ), rtp );
							nrt.Pen.Assign( rtCurrent.Pen );
							nrt.Brush.Assign( rtCurrent.Brush );
							nrt.Font.Assign( rtCurrent.Font );
							try {
								// Bitmap of tile size, compatible with the original target. After
								// the symbol is drawn, the tile's content is copied into it.
								using ( var b = Internal.SharpDXHelper.bitmapFromTarget( rtCurrent.Target, LorlaRel.RTL.__Global.Point( width, height ) ) ) {
									oldRt = rtCurrent ;
									rtCurrent = nrt ;
									try {
										rtCurrent.Target.BeginDraw() ;
										params_area.Symbol.Draw( params_area.Symbol.Width / 2, params_area.Symbol.Height / 2 );
										rtCurrent.Target.EndDraw() ;

										b.CopyFromRenderTarget( rtCurrent.Target );
									} finally {
										rtCurrent = oldRt ;
									}
									Internal.PreparedBrush brush = new Internal.PreparedBrush( rtCurrent.Target, b );
									try {
										brush.Brush.Transform = global::SharpDX.Matrix3x2.Translation( new global::SharpDX.Vector2( ( float )origin.X, ( float )origin.Y ) );
										rtCurrent.Target.FillGeometry( geo, brush.Brush );
									} finally {
										( brush as IDisposable )?.Dispose();
									}
								}
							} finally {
								o = nrt ;
								LorlaRel.RTL.__Global.FreeObject( ref o );
								nrt = ( T_CanvasEncapsulation )o ;
							}
						}
					} finally {
						params_area.Symbol.Unprepare();
					}
				} // renderShapePolygonSymbolic

				/// Draw polygon outline with a line symbol.
				void renderShapePolygonOutlineSymbolic()
				{
					// The outline symbol is prepared once, and then each part's points from
					// prepareRendererPolygons are drawn along the ring by the symbol line helper.
					params_area.OutlineSymbol.Prepare(
						Viewer,
						params_area.OutlineWidth,
						params_area.OutlineColor,
						params_area.OutlineColor,
						params_area.OutlineSymbolRotate,
						params_area.OutlineSymbolGap,
						DRAROVEL_LabelPosition.MiddleCenter,
						false,
						this);

					for ( int part = 0; part <= _shp.GetNumParts() - 1; part++ )
					{
						if ( prepareRendererPolygons( minDist, part ) > 0 )
						{
							DRAROVEL_SymbolLineHelper.DrawLine( Viewer,
															arr,
															params_area.OutlineSymbol,
															arr != null ? arr.Length : 0
														  ) ;
						}
					} // of part for each

					params_area.OutlineSymbol.Unprepare();
				} // renderShapePolygonOutlineSymbolic
			}
		} // renderShapePolygon

		internal void renderInternalComplex(DRAROVEL_ShapeComplex _shp,
											DRAROVEL_ShapeComplex _source,
											bool _selectionOnly,
											DRAROVEL_RendererMultipassMode _outlineMode
										   )
		{
			// Renders each sub-shape through RenderShape, which picks the target and restores
			// rtCurrent for each one. The complex shape's source, selection flag and multipass
			// mode are passed to each sub-shape.
			int i ;
			for( i = 0 ; i <= _shp.ShapesCount - 1 ; i++ )
				RenderShape( _shp.GetShape( i ), _source, _selectionOnly,  _outlineMode ) ;

		} // RenderInternalComplex

		/// <summary>
		/// Generic for all shapes.
		/// </summary>
		/// <param name="_shp">
		/// Shape to be labeled.
		/// </param>
		/// <param name="_savePoints">
		/// If true, intermediate string position points will be added to the _points array.
		/// </param>
		/// <param name="_points">
		/// String position points array.
		/// </param>
		internal void renderLabelInternalGeneric( DRAROVEL_Shape _shp,
												  bool _savePoints,
												  ref System.Drawing.Point[] _points
												)
		{
			// Draws a shape's label on the current target, normally rtLabels. It returns early for
			// hidden or empty labels, for duplicates when not tiled and duplicates are off, for a
			// zero label box, and for fonts under one point. The label is placed at PointOnShape
			// plus the offset, the canvas is rotated about that point when needed, the text is
			// measured, and the allowed positions are tried in a fixed order until
			// CalculateLabelPosition accepts one.
			System.Drawing.Point ext = default( System.Drawing.Point ) ;
			System.Drawing.Point offset ;
			System.Drawing.Point oext ;
			System.Drawing.Rectangle rct ;
			int gap ;
			int chart_gap ;
			int pt_origin_x ;
			int pt_origin_y ;
			double angle ;
			double ssin = 0 ;
			double scos = 0 ;
			DRAROVEL_Point ptg ;
			DRAROVEL_ParamsLabel params_label;
			DRAROVEL_ParamsMarker marker ;
			DRAROVEL_Color label_color ;
			DRAROVEL_LabelAlignment label_alignment ;
			DRAROVEL_LabelPosition lposition ;
			string txt;

			params_label = _shp.Params.Labels;
			if (!params_label.Visible)
				return;
			txt = _shp.GetLabel();
			if (LorlaRel.RTL.__Global.IsStringEmpty(txt))
				return;
			// do not draw labels on tiles if duplicates not allowed
			if ( !FTiled && ( !params_label.Duplicates ) && ( Viewer.LabelsReg.IsDuplicated( txt ) ) )
				return ;

			marker = _shp.Params.Marker ;

			label_color = params_label.Color ;
			label_alignment = params_label.Alignment ;
			lposition = params_label.Position ;

			// Label box in pixels from the label width and height; a zero or negative side ends
			// the call here.
			rct = LorlaRel.RTL.__Global.Rect(0, 0, this.TwipsToPixels(params_label.Width, 0), this.TwipsToPixels(params_label.Height, 0)) ;

			if ( rct.Right - rct.Left <= 0 || rct.Bottom - rct.Top <= 0 )
				return;

			ptg = _shp.PointOnShape() ;
			offset = getOffsetPoint(params_label);
			// The pixel origin is rounded after zooming, and then the integer offset is added.
			pt_origin_x = ( int )( LorlaRel.RTL.__Global.RoundS( ( ptg.X + this.FExtentX ) * this.FZoom ) + offset.X ) ;
			pt_origin_y = ( int )( LorlaRel.RTL.__Global.RoundS( ( -ptg.Y + this.FExtentY ) * this.FZoom ) + offset.Y ) ;

			// CanvasFont is rtCurrent's font, so these settings go to whichever target is current.
			CanvasFont.Name = params_label.FontName;
			CanvasFont.Size = this.TwipsToPoints(params_label.FontSize);
			CanvasFont.Style = params_label.FontStyle;
			if ( params_label.FontColor.ARGB == DRAROVEL_Color.RenderColor.ARGB )
				CanvasFont.Color = DRAROVEL_Color.None;
			else
				CanvasFont.Color = params_label.FontColor;

			if (CanvasFont.Size < 1)
				return; // cannot draw so small letters

			// Rotation follows the layer's labeling mode. QGIS adds the viewer rotation only for
			// indirect rotation, GeoMedia also adds it when the label has its own angle, and
			// ArcMap always adds it; other modes keep the label's own angle.
			angle = params_label.Rotate;
			switch (_shp.Layer.LabelingMode)
			{
				case DRAROVEL_LabelingMode.QGIS:
					if (params_label.RotateIndirect)
						angle = params_label.Rotate + Viewer.RotationAngle;
					break;
				case DRAROVEL_LabelingMode.GeoMedia:
					if ( params_label.RotateIndirect || ( angle != 0)  )
						angle = params_label.Rotate + Viewer.RotationAngle;
					break;
				case DRAROVEL_LabelingMode.ArcMap:
					angle = params_label.Rotate + Viewer.RotationAngle;
					break;
			}

			// set transformation
			if (angle != 0)
			{
				// The canvas is rotated about the label origin. ssin and scos stay zero when there
				// is no rotation, and both are handed to CalculateLabelPosition.
				CanvasSetTransformation(angle, pt_origin_x, pt_origin_y);

				ssin = LorlaRel.RTL.__Global.Sin(angle);
				scos = LorlaRel.RTL.__Global.Cos(angle);
			}
			try
			{
				ext.X = rct.Right;
				ext.Y = rct.Bottom;
				// ext comes back as the box size plus one, so the rectangle is made one smaller: a
				// result of 100 by 20 gives a rectangle of width 99 and height 19.
				ext = labelFromTwips(txt, ext, label_alignment);
				rct = new System.Drawing.Rectangle( 0, 0, ext.X - 1, ext.Y - 1) ;
				if ( rct.Right - rct.Left <= 0 || rct.Bottom - rct.Top <= 0 )
					return;

				oext = CanvasTextExtent(txt);

				// if label to big; cut it
				if ( rct.Right > this.TwipsToPixels(params_label.Width, 0) )
					ext.X = this.TwipsToPixels(params_label.Width, 0);
				if (rct.Bottom > this.TwipsToPixels(params_label.Height, 0))
					ext.Y = this.TwipsToPixels(params_label.Height, 0);

				DRAROVEL_ShapeType st = _shp.ShapeType;
				// For points and multi-points the gap is half the marker plus its outline, so a 10
				// pixel marker with a 1 pixel outline gives 10 / 2 + 1 = 6. Other shapes start
				// from a gap of zero.
				if ( st == DRAROVEL_ShapeType.Point || st == DRAROVEL_ShapeType.MultiPoint ) {
					gap = TwipsToPixels( marker.Size ) / 2 ;
					gap = gap + TwipsToPixels( marker.OutlineWidth ) ;
				} else {
					gap = 0 ;
				}

				// Half the size of a drawn chart replaces the gap when it is larger.
				if ( ( _shp.Params.Chart.Size != 0 ) && !LorlaRel.RTL.__Global.IsStringEmpty( _shp.Params.Chart.Values ) ) {
					chart_gap = TwipsToPixels( _shp.Params.Chart.Size ) / 2 ;
					if ( chart_gap > gap )
						gap = chart_gap ;
				}

				gap = gap + TwipsToPixels( params_label.OutlineWidth ) ;

				// Positions are tried in this order: middle-center, middle-right, middle-left,
				// up-center, down-center, up-right, up-left, down-right, down-left. The first
				// accepted position returns, and if none is accepted nothing more happens.
				if ( ( ( DRAROVEL_LabelPosition.MiddleCenter & lposition ) != 0 ) &&
					 CalculateLabelPosition( DRAROVEL_LabelPosition.MiddleCenter, _shp, params_label, txt, label_color, label_alignment, rct, angle, pt_origin_x, pt_origin_y, gap, ssin, scos, _savePoints, ref _points ) )
					return;

				if ( ( ( DRAROVEL_LabelPosition.MiddleRight & lposition ) != 0 ) &&
					 CalculateLabelPosition( DRAROVEL_LabelPosition.MiddleRight, _shp, params_label, txt, label_color, label_alignment, rct, angle, pt_origin_x, pt_origin_y, gap, ssin, scos, _savePoints, ref _points ) )
					return;

				if ( ( ( DRAROVEL_LabelPosition.MiddleLeft & lposition ) != 0 ) &&
					 CalculateLabelPosition( DRAROVEL_LabelPosition.MiddleLeft, _shp, params_label, txt, label_color, label_alignment, rct, angle, pt_origin_x, pt_origin_y, gap, ssin, scos, _savePoints, ref _points ) )
					return;

				if ( ( ( DRAROVEL_LabelPosition.UpCenter & lposition ) != 0 ) &&
					 CalculateLabelPosition( DRAROVEL_LabelPosition.UpCenter, _shp, params_label, txt, label_color, label_alignment, rct, angle, pt_origin_x, pt_origin_y, gap, ssin, scos, _savePoints, ref _points ) )
					return;

				if ( ( ( DRAROVEL_LabelPosition.DownCenter & lposition ) != 0 ) &&
					 CalculateLabelPosition( DRAROVEL_LabelPosition.DownCenter, _shp, params_label, txt, label_color, label_alignment, rct, angle, pt_origin_x, pt_origin_y, gap, ssin, scos, _savePoints, ref _points ) )
					return;

				if ( ( ( DRAROVEL_LabelPosition.UpRight & lposition ) != 0 ) &&
					 CalculateLabelPosition( DRAROVEL_LabelPosition.UpRight, _shp, params_label, txt, label_color, label_alignment, rct, angle, pt_origin_x, pt_origin_y, gap, ssin, scos, _savePoints, ref _points ) )
					return;

				if ( ( ( DRAROVEL_LabelPosition.UpLeft & lposition ) != 0 ) &&
					 CalculateLabelPosition( DRAROVEL_LabelPosition.UpLeft, _shp, params_label, txt, label_color, label_alignment, rct, angle, pt_origin_x, pt_origin_y, gap, ssin, scos, _savePoints, ref _points ) )
					return;

				if ( ( ( DRAROVEL_LabelPosition.DownRight & lposition ) != 0 ) &&
					 CalculateLabelPosition( DRAROVEL_LabelPosition.DownRight, _shp, params_label, txt, label_color, label_alignment, rct, angle, pt_origin_x, pt_origin_y, gap, ssin, scos, _savePoints, ref _points ) )
					return;

				if ( ( ( DRAROVEL_LabelPosition.DownLeft & lposition ) != 0 ) &&
					 CalculateLabelPosition( DRAROVEL_LabelPosition.DownLeft, _shp, params_label, txt, label_color, label_alignment, rct, angle, pt_origin_x, pt_origin_y, gap, ssin, scos, _savePoints, ref _points ) )
					return;
			}
			finally
			{
				// Clears the rotation on every exit path once it has been set.
				if (angle != 0)
					CanvasClearTransformation();
			}
		} // renderLabelInternalGeneric

		/// <summary>
		/// Draw arc label; labels which follow the line are drawn for each part.
		/// </summary>
		internal void renderLabelInternalArc( DRAROVEL_Shape _shp,
											  bool _savePoints,
											  ref System.Drawing.Point[] _points
											)
		{
			// Follow alignment draws the label along the line, once per part, through
			// GisDrawArcLabel; any other alignment goes through the generic placement.
			DRAROVEL_ParamsLabel params_label = _shp.Params.Labels ;
			string txt ;

			if ( params_label.Alignment != DRAROVEL_LabelAlignment.Follow )
			{
				renderLabelInternalGeneric( _shp, _savePoints, ref _points ) ;
				return ;
			}

			txt = _shp.GetLabel() ;
			for ( int part = 0 ; part <= _shp.GetNumParts() - 1 ; part++ )
				__Global.GisDrawArcLabel( _shp, _shp, part, txt, FTiled, _savePoints, ref _points ) ;
		} // RenderLabelInternalArc

		/// <summary>
		/// Calculate the extent of a html label.
		/// </summary>
		internal System.Drawing.Point labelFromTwips(String _txt, System.Drawing.Point _pt, DRAROVEL_LabelAlignment _alignment)
		{
			// Measures an HTML label laid out in the given box and returns the inclusive size of
			// its bounding box, so a box from (0,0) to (99,19) gives (100,20). The label object is
			// freed even if measuring throws.
			DRAROVEL_HtmlLabel lbl = new DRAROVEL_HtmlLabel( this, _txt, _alignment, _pt.X, _pt.Y );
			System.Drawing.Rectangle extext ;
			object oHtml ;
			try
			{
				extext = lbl.BoundingBox;
			}
			finally
			{
				oHtml = lbl;
				LorlaRel.RTL.__Global.FreeObject(ref oHtml);
				lbl = (DRAROVEL_HtmlLabel)oHtml;
			}

			System.Drawing.Point result = new System.Drawing.Point(extext.Right - extext.Left + 1, extext.Bottom - extext.Top + 1);

			return result ;
		} // labelFromTwips

		internal System.Drawing.Rectangle renderLabel(String _txt, System.Drawing.Rectangle _bounds, bool _pixelSize,
				DRAROVEL_LabelAlignment _alignment, double _angle, System.Drawing.Point _offset, DRAROVEL_Color _labelColor)
		{
			// Draws an HTML label into _bounds, sized inclusively from its corners. For
			// pixel-sized labels a quality factor is computed as max(1, round(PPI / desktop DPI *
			// FontScale / 100)): PPI 192, DPI 96 and FontScale 100 give 2. Otherwise the factor
			// stays 0.
			DRAROVEL_HtmlLabel lbl = new DRAROVEL_HtmlLabel( this, _txt, _alignment, _bounds.Right - _bounds.Left + 1, _bounds.Bottom - _bounds.Top + 1 );
			object oHtml ;

			int lblQlt;
			try
			{
				lblQlt = 0;
				if ( _pixelSize )
				{
					global::SharpDX.Direct2D1.Factory f = rtLabels.Target.Factory;
					try
					{
						global::SharpDX.Size2F dpi = f.DesktopDpi ;
						lblQlt = ( int )LorlaRel.RTL.__Global.Max( 1L, LorlaRel.RTL.__Global.RoundS( ( double )PPI / dpi.Width * FontScale / 100.0 ) );
					}
					finally
					{
						( f as IDisposable )?.Dispose();
					}
				}

				lbl.Draw(_bounds, 0.0, _offset, lblQlt, _labelColor);
			}
			finally
			{
				oHtml = lbl;
				LorlaRel.RTL.__Global.FreeObject(ref oHtml);
				lbl = (DRAROVEL_HtmlLabel)oHtml;
			}

			System.Drawing.Rectangle result = new System.Drawing.Rectangle();

			return result ;
		} // renderLabel

		internal int getLayerHash( DRAROVEL_Shape _shp )
		{
			// A sublayer reports its parent's hash, so shapes on sublayers are grouped with the
			// parent layer.
			if ( _shp.Layer.ParentLayer != null )
				return _shp.Layer.ParentLayer.GetHashCode() ;
			else
				return _shp.Layer.GetHashCode() ;
		} // getLayerHash

		/// <summary>
		/// Draw shape outline while editing.
		/// </summary>
		/// <param name="_shp">
		/// Shape to be drawn.
		/// </param>
		internal void renderVector( DRAROVEL_Shape _shp )
		{
			// Draws an editing outline of every part as open, hollow figures on rtCurrent, styled
			// from the editor's line style through CanvasPen and CanvasBrush. Unlike shape
			// rendering, no label or marker offset is added. A null shape draws nothing.
			global::SharpDX.Direct2D1.PathGeometry geo = null ;

			if ( _shp == null )
				return ;

			buildGeometry() ;

			CanvasBrush.Color = Viewer.Editor.EditingLinesStyle.BrushColor ;
			CanvasBrush.Style = Viewer.Editor.EditingLinesStyle.BrushStyle ;
			CanvasPen.Color   = Viewer.Editor.EditingLinesStyle.PenColor ;
			CanvasPen.Style   = Viewer.Editor.EditingLinesStyle.PenStyle ;
			CanvasPen.Width   = Viewer.Editor.EditingLinesStyle.PenWidth ;

			drawGeometry() ;
			geo.Dispose() ;

			void drawGeometry()
			{
				// The prepared pen is freed right after the single stroke.
				Internal.PreparedPen pen = new Internal.PreparedPen( rtCurrent.Target, resourceCache as Internal.SharpDXResources, CanvasPen ) ;
				rtCurrent.Target.DrawGeometry( geo, pen.Brush, pen.Width, pen.StrokeStyle ) ;
				object a_pen = pen ;
				LorlaRel.RTL.__Global.FreeObject( ref a_pen ) ;
				pen = ( Internal.PreparedPen )a_pen ;
			}

			void buildGeometry()
			{
				global::SharpDX.Mathematics.Interop.RawVector2[] points = null ;
				global::SharpDX.Vector2 pt ;
				global::SharpDX.Vector2 pt2 ;
				int n ;

				geo = new global::SharpDX.Direct2D1.PathGeometry( dxfactory ) ;
				using ( global::SharpDX.Direct2D1.GeometrySink sink = geo.Open() )
				{
					sink.SetSegmentFlags( global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin ) ;
					sink.SetFillMode( global::SharpDX.Direct2D1.FillMode.Winding ) ;
					for ( int part = 0 ; part <= _shp.GetNumParts() - 1 ; part++ )
					{
						if ( _shp.GetPartSize( part ) <= 0 )
							continue ;

						Array.Resize( ref points, _shp.GetPartSize( part ) - 1 ) ;
						n = 0 ;
						pt = translatePointToPixelOffset( _shp, part, 0 ) ;
						for ( int j = 1 ; j <= _shp.GetPartSize( part ) - 1 ; j++ )
						{
							pt2 = translatePointToPixelOffset( _shp, part, j ) ;
							// Only a point at exactly the same pixel position as the last kept
							// point is dropped. (10,10) followed by (10,10) keeps one point;
							// (10,10) followed by (10,10.5) keeps both.
							if ( ( pt2.X == pt.X ) && ( pt2.Y == pt.Y ) )
								continue ;
							points[ n ] = pt2 ;
							pt = pt2 ;
							n++ ;
						}
						Array.Resize( ref points, n ) ;
						// A part whose points all coincide adds no figure.
						if ( n == 0 )
							continue ;

						sink.BeginFigure( translatePointToPixelOffset( _shp, part, 0 ), global::SharpDX.Direct2D1.FigureBegin.Hollow ) ;
						sink.AddLines( points ) ;
						sink.EndFigure( global::SharpDX.Direct2D1.FigureEnd.Open ) ;
					}
					sink.Close() ;
				}
			}
		} // renderVector

		/// <summary>
		/// Draw edited shape points.
		/// </summary>
		/// <param name="_shp">
		/// Shape to be drawn.
		/// </param>
		internal void renderShapeExtra(DRAROVEL_Shape _shp)
		{
			// Draws vertex handles for the edited shape on the current target, with vertex numbers
			// and optional Z values, and then the handle of the selected vertex. Vertices outside
			// the visible extent are skipped, and a handle is drawn only when it is far enough
			// from the previous handle, so dense vertices do not pile up.
			DRAROVEL_Extent sext = Viewer.VisibleExtent;

			double xx = 0;
			double yy = 0;
			DRAROVEL_Point3D tmpPoint3D;
			// Handle radius, from 45 twips.
			int pixelSize = TwipsToPixels(45);
			canvasEditingPointPrepareFont();
			// The start values lie far off-screen so the first visible vertex passes the distance
			// tests.
			int lastPixelX = -1000;
			int lastPixelY = -1000;
			int old_numlabelx = -1000;
			int old_numlabely = -1000;
			int numparts = _shp.GetNumParts() - 1;
			for (int i = 0; i <= numparts; i++)
			{
				if (_shp.GetPartSize(i) <= 0) continue;
				// Polygons skip their last vertex, which closes the ring back onto the first.
				int stop = (_shp is DRAROVEL_ShapePolygon) ? (_shp.GetPartSize(i) - 2) : (_shp.GetPartSize(i) - 1);
				for (int j = 0; j <= stop; j++)
				{
					_shp.GetPointEx(i, j, ref xx, ref yy);
					tmpPoint3D = _shp.GetPoint3D(i, j);
					bool bP = (xx < sext.XMin) || (xx > sext.XMax) || (yy < sext.YMin) || (yy > sext.YMax);

					if (bP)
						continue;

					int pixelX = (int)LorlaRel.RTL.__Global.RoundS((xx + FExtentX) * FZoom);
					int pixelY = (int)LorlaRel.RTL.__Global.RoundS((-yy + FExtentY) * FZoom);

					// The editor's active part gets the active style, and every other part gets
					// the inactive style.
					if (i == Viewer.Editor.Part)
						canvasEditingPointPrepareBrushActive();
					else
						canvasEditingPointPrepareBrushInactive();

					// A new handle needs a Manhattan distance of at least twice the radius from
					// the last handle; with radius 3, that is 6 pixels.
					if (LorlaRel.RTL.__Global.Abs(lastPixelX - pixelX) + LorlaRel.RTL.__Global.Abs(pixelY - lastPixelY) >= 2 * pixelSize)
					{
						lastPixelX = pixelX;
						lastPixelY = pixelY;

						// rendEllipse takes inclusive corners, so radius 3 at x = 100 spans 98 to
						// 102, a 5 pixel circle.
						rendEllipse(pixelX - pixelSize + 1, pixelY - pixelSize + 1, pixelX + pixelSize - 1,
							pixelY + pixelSize - 1);

						// A vertex number needs a Manhattan gap of at least the font size from the
						// last numbered vertex.
						if (LorlaRel.RTL.__Global.Abs(old_numlabelx - pixelX) + LorlaRel.RTL.__Global.Abs(pixelY - old_numlabely) >= 2.0 * LorlaRel.RTL.__Global.Abs(CanvasFont.Size / 2.0))
						{
							old_numlabelx = pixelX;
							old_numlabely = pixelY;

							if (Viewer.Editor.ShowPointsNumbers)
							{
								canvasEditingPointDrawText(pixelX + pixelSize, pixelY + pixelSize, LorlaRel.RTL.__Global.IntToStr(j));

								if (Viewer.Editor.ShowPoints3D)
								{
									// A Z value away from zero is drawn in olive, otherwise in
									// red.
									canvasEditingPointPrepareBrush3D(LorlaRel.RTL.__Global.Abs(tmpPoint3D.Z) > 1e-15);
									int textsize = getCanvasTextExtendX(LorlaRel.RTL.__Global.Format("%.2f", new object[] { tmpPoint3D.Z }));
									// The Z text sits up and to the left of the handle, with its
									// right edge placed using its measured width.
									canvasEditingPointDrawText(pixelX - pixelSize * 2 - textsize, pixelY - pixelSize * 2,
										LorlaRel.RTL.__Global.Format("%.2f", new object[] { tmpPoint3D.Z }));
								}
							}
						}
					}
				}
			}

			// The selected vertex of the editor's current part is drawn with the selected style.
			if ((Viewer.Editor.PointPos >= 0) && (Viewer.Editor.PointPos < _shp.GetPartSize(Viewer.Editor.Part)))
			{
				canvasEditingPointPrepareBrushSelect();
				_shp.GetPointEx(Viewer.Editor.Part, Viewer.Editor.PointPos, ref xx, ref yy);

				if ((xx >= sext.XMin) || (xx <= sext.XMax) || (yy >= sext.YMin) || (yy <= sext.YMax))
				{
					int pixelX = (int)LorlaRel.RTL.__Global.RoundS((xx + FExtentX) * FZoom);
					int pixelY = (int)LorlaRel.RTL.__Global.RoundS((-yy + FExtentY) * FZoom);

					rendEllipse(pixelX - pixelSize + 1, pixelY - pixelSize + 1, pixelX + pixelSize - 1,
						pixelY + pixelSize - 1);
				}
			}
		} // renderShapeExtra

		/// <summary>
		/// Draw length of edited shape part.
		/// </summary>
		/// <param name="_shp">
		/// Shape to be drawn.
		/// </param>
		internal void renderShapeLength(DRAROVEL_Shape _shp)
		{
			// Draws edge lengths for the edited shape when the editor is set to show them. It
			// walks each part's vertices, keeps those far enough from the last kept one, and
			// writes the length between consecutive kept vertices at their midpoint, either level
			// or rotated along the edge. The first kept vertex of each part only records its
			// position.
			DRAROVEL_Extent sext ;
			DRAROVEL_CSUnits lcs_units = null ;
			DRAROVEL_CSCoordinateSystem lcs = null ;
			bool valid_cs = false ;
			DRAROVEL_Point3D p3 ;
			DRAROVEL_Point3D tmp_p3 = default( DRAROVEL_Point3D ) ;
			string units_text ;
			double len ;
			double segm_angle ;
			int textSize ;
			int pixelSize ;
			int sc ;
			int sy ;
			int ew ;
			int pixelX ;
			int pixelY ;
			double xx = 0;
			double yy = 0;

			if (!Viewer.Editor.ShowEdgesLengths)
				return;

			sext = Viewer.VisibleExtent;
			pixelSize = TwipsToPixels(45);

			bool drawLenghtAlongSegment = Viewer.Editor.EditingEdgeLengthsStyle.FollowEdgeAngle;

			// Units and coordinate system must be set before the loop, because segmentLength and
			// AsLinear read them.
			editLengthPrepareUnits();

			int lastPixelX = -1000;
			int lastPixelY = -1000;
			int ox = -1000;
			int oy = -1000;

			for (int i = 0; i <= _shp.GetNumParts() - 1; i++)
			{
				if (_shp.GetPartSize(i) <= 0)
					continue;

				int stops = _shp.GetPartSize(i) - 1;
				ew = 0;
				for (int j = 0; j <= stops; j++)
				{
					_shp.GetPointEx(i, j, ref xx, ref yy);

					pixelX = (int)LorlaRel.RTL.__Global.RoundS((xx + FExtentX) * FZoom);
					pixelY = (int)LorlaRel.RTL.__Global.RoundS((-yy + FExtentY) * FZoom);

					if (LorlaRel.RTL.__Global.Abs(lastPixelX - pixelX) + LorlaRel.RTL.__Global.Abs(pixelY - lastPixelY) >= 2 * pixelSize)
					{
						lastPixelX = pixelX;
						lastPixelY = pixelY;

						// A length label needs a Manhattan distance of at least twice the edit
						// font size from the previously labelled vertex.
						if (LorlaRel.RTL.__Global.Abs(ox - pixelX) + LorlaRel.RTL.__Global.Abs(pixelY - oy) >= 2 * LorlaRel.RTL.__Global.Abs(rtEdit.Font.Size))
						{
							// Midpoint between the previously labelled vertex and this one: x
							// values 100 and 140 give 120.
							sc = (ox + pixelX) / 2;
							sy = (oy + pixelY) / 2;
							ox = pixelX;
							oy = pixelY;

							p3 = _shp.GetPoint3D(i, j);

							// ew counts the vertices recorded in this part; the first one has no
							// earlier vertex to measure from.
							if ((lcs != null) && (ew > 0))
							{
								len = segmentLength(__Global.GisPoint2DFrom3D(tmp_p3), __Global.GisPoint2DFrom3D(p3));
								units_text = lcs_units.AsLinear(len, true);
								editLengthPrepareBrush();
								textSize = editLengthTextWidth(units_text) / 2;

								if (drawLenghtAlongSegment)
								{
									// The direction is reversed when needed so its x component is
									// not negative. The angle then stays within a quarter turn of
									// horizontal, and the text is never upside down.
									if (sc > pixelX)
										segm_angle = LorlaRel.RTL.__Global.ArcTan2((double)(sy - pixelY), (double)(sc - pixelX));
									else
										segm_angle = LorlaRel.RTL.__Global.ArcTan2((double)(pixelY - sy), (double)(pixelX - sc));

									editLengthSetTransformation(segm_angle, sc, sy);
									// With the origin moved to the midpoint, starting the text at
									// minus half its width centers it there.
									editLengthDrawText(-textSize, 0, units_text);
									editLengthClearTransformation();
								}
								else
									editLengthDrawText(sc - textSize, sy, units_text);
							}
							// This vertex becomes the start of the next measured edge.
							tmp_p3 = p3;
							ew += 1;
						}
					}
				}
			}// for parts

			void editLengthPrepareUnits()
			{
				// A unit code of zero picks one of two default unit entries, depending on whether
				// the system is metric; any other code is looked up directly. Lengths use the
				// layer's coordinate system when its EPSG code is non-zero.
				int epsg = Viewer.Editor.EditingEdgeLengthsStyle.UnitsEPSG ;
				if ( epsg == 0 )
				{
					if ( __Global.GisIsMetricSystem() )
						lcs_units = __Global.CSUnitsList().ByEPSG( 904201 ) ;
					else
						lcs_units = __Global.CSUnitsList().ByEPSG( 904202 ) ;
				}
				else
					lcs_units = __Global.CSUnitsList().ByEPSG( epsg ) ;

				lcs = _shp.Layer.CS ;
				valid_cs = lcs.EPSG != 0 ;
			}

			double segmentLength( DRAROVEL_Point _ptA, DRAROVEL_Point _ptB )
			{
				// Distances go through the coordinate system when it is valid, and otherwise are
				// the planar distance between the two points.
				if ( valid_cs )
					return lcs.Distance( _ptA, _ptB ) ;
				else
					return __Global.GisPoint2Point( _ptA, _ptB ) ;
			}

			void editLengthPrepareBrush()
			{
				// Text and background styles come from the editor's edge-length style and are
				// applied directly to rtEdit.
				rtEdit.Font.Name  = Viewer.Editor.EditingEdgeLengthsStyle.Font.Name ;
				rtEdit.Font.Size  = Viewer.Editor.EditingEdgeLengthsStyle.Font.Size ;
				rtEdit.Font.Style = Viewer.Editor.EditingEdgeLengthsStyle.Font.Style ;
				rtEdit.Font.Color = Viewer.Editor.EditingEdgeLengthsStyle.Font.Color ;
				applyBrush( rtEdit, Viewer.Editor.EditingEdgeLengthsStyle.Background.BrushColor, null,
							Viewer.Editor.EditingEdgeLengthsStyle.Background.BrushStyle, LorlaRel.RTL.__Global.Point( 0, 0 ) ) ;
				applyPen( rtEdit, Viewer.Editor.EditingEdgeLengthsStyle.Background.PenColor,
						  Viewer.Editor.EditingEdgeLengthsStyle.Background.PenStyle, null, DRAROVEL_BrushStyle.Solid,
						  LorlaRel.RTL.__Global.Point( 0, 0 ), DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round,
						  Viewer.Editor.EditingEdgeLengthsStyle.Background.PenWidth ) ;
			}

			int editLengthTextWidth( string _text )
			{
				// CanvasTextExtent measures with rtCurrent's font, so rtEdit is made current for
				// the measurement and restored afterwards.
				T_CanvasEncapsulation oldrt = rtCurrent ;
				rtCurrent = rtEdit ;
				try
				{
					return CanvasTextExtent( _text ).X ;
				}
				finally
				{
					rtCurrent = oldrt ;
				}
			}

			void editLengthDrawText( int _x, int _y, string _text )
			{
				System.Drawing.Point ext ;
				T_CanvasEncapsulation oldrt = rtCurrent ;
				try
				{
					rtCurrent = rtEdit ;
					ext = CanvasTextExtent( _text ) ;
					// The background box is drawn only when the font and background colors differ,
					// padded by 15 twips on the left and right.
					if ( Viewer.Editor.EditingEdgeLengthsStyle.Font.Color != Viewer.Editor.EditingEdgeLengthsStyle.Background.BrushColor )
					{
						applyPen( rtEdit, Viewer.Editor.EditingEdgeLengthsStyle.Background.PenColor,
								  Viewer.Editor.EditingEdgeLengthsStyle.Background.PenStyle, null, DRAROVEL_BrushStyle.Solid,
								  LorlaRel.RTL.__Global.Point( 0, 0 ), DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round,
								  Viewer.Editor.EditingEdgeLengthsStyle.Background.PenWidth ) ;
						applyBrush( rtEdit, Viewer.Editor.EditingEdgeLengthsStyle.Background.BrushColor, null,
									Viewer.Editor.EditingEdgeLengthsStyle.Background.BrushStyle, LorlaRel.RTL.__Global.Point( 0, 0 ) ) ;
						int margin = TwipsToPixels( 15 ) ;
						CanvasDrawRectangle( new System.Drawing.Rectangle( _x - margin, _y, ext.X + 2 * margin, ext.Y ) ) ;
					}
					applyBrush( rtEdit, Viewer.Editor.EditingEdgeLengthsStyle.Font.Color, null, DRAROVEL_BrushStyle.Solid, LorlaRel.RTL.__Global.Point( 0, 0 ) ) ;
					rtCurrent = rtEdit ;
					CanvasDrawText( new System.Drawing.Rectangle( _x, _y, ext.X, ext.Y ), _text ) ;
				}
				finally
				{
					rtCurrent = oldrt ;
				}
			}

			void editLengthSetTransformation( double _angle, int _x, int _y )
			{
				// The rotation, and its later clearing, apply to rtEdit, the target the length
				// text is drawn on.
				T_CanvasEncapsulation oldrt = rtCurrent ;
				try
				{
					rtCurrent = rtEdit ;
					CanvasSetTransformation( _angle, _x, _y ) ;
				}
				finally
				{
					rtCurrent = oldrt ;
				}
			}

			void editLengthClearTransformation()
			{
				T_CanvasEncapsulation oldrt = rtCurrent ;
				try
				{
					rtCurrent = rtEdit ;
					CanvasClearTransformation() ;
				}
				finally
				{
					rtCurrent = oldrt ;
				}
			}
		}// end of RenderShapeLength

		/// <summary>
		/// Draws editing shape overlay.
		/// </summary>
		/// <param name="_context">
		/// Drawing context.
		/// </param>
		/// <param name="_shp">
		/// Shape to be drawn.
		/// </param>
		internal void renderEditingShape( object _context, DRAROVEL_Shape _shp )
		{
			// Draws the editing overlay for one shape: its outline, vertex handles and edge
			// lengths. A Direct2D render target context is drawn on directly. Any other context
			// must be a System.Drawing Graphics, which receives the overlay rendered on a
			// transparent texture and copied over at the end. An empty shape draws nothing.
			T_CanvasEncapsulation oldrt ;

			if ( _shp.IsEmpty ) return;
			oldrt = rtCurrent ;

			prepareEditContext() ;

			// While this flag is set, _shp.Draw routes back through RenderShape to rtEdit, where
			// arcs and polygons draw as editing outlines.
			drawingEditor = true ;
			try {
				// Only arcs and polygons get an outline; other shape types get only handles and
				// lengths.
				if ( ( _shp.ShapeType == DRAROVEL_ShapeType.Arc ) || ( _shp.ShapeType == DRAROVEL_ShapeType.Polygon ) )
					_shp.Draw();

				renderShapeExtra(_shp);
				renderShapeLength(_shp);
			} finally {
				drawingEditor = false ;
				rtCurrent = oldrt ;

				// Runs after drawingEditor and rtCurrent are restored, and frees rtEdit in every
				// case.
				finishEditContext() ;
			}

			void prepareEditContext()
			{
				if ( _context is global::SharpDX.Direct2D1.RenderTarget )
				{
					rtEdit = new T_CanvasEncapsulation() ;
					// The caller's target is wrapped without BeginDraw, so beginning and ending
					// its drawing stays with the caller.
					rtEdit.AssignTarget( _context as global::SharpDX.Direct2D1.RenderTarget ) ;
					rtCurrent = rtEdit ;
				}
				else
				{
					rtEdit = new T_CanvasEncapsulation( dxfactory, new global::SharpDX.Direct3D10.Texture2D( dev, tex2dd ), rtp ) ;
					rtCurrent = rtEdit ;
					rtEdit.Target.BeginDraw() ;
					// The texture starts fully transparent, so only the overlay is copied onto the
					// Graphics.
					rtEdit.Target.Clear( new global::SharpDX.Mathematics.Interop.RawColor4( 0, 0, 0, 0 ) ) ;
				}
			}

			void finishEditContext()
			{
				try
				{
					if ( _context is global::SharpDX.Direct2D1.RenderTarget )
						return ;

					rtEdit.Target.EndDraw() ;
					// Texture pixels are copied into a 32-bit ARGB bitmap the size of the renderer
					// and drawn at 1:1 scale from the top-left corner.
					using ( System.Drawing.Bitmap bmp = new System.Drawing.Bitmap( Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) )
					{
						Internal.SharpDXHelper.systemFromTexture( rtEdit.Texture, bmp ) ;
						( _context as System.Drawing.Graphics ).DrawImage( bmp,
							LorlaRel.RTL.__Global.RectF( 0, 0, bmp.Width, bmp.Height ),
							LorlaRel.RTL.__Global.RectF( 0, 0, bmp.Width, bmp.Height ),
							System.Drawing.GraphicsUnit.Pixel ) ;
					}
				}
				finally
				{
					object o = rtEdit ;
					LorlaRel.RTL.__Global.FreeObject( ref o ) ;
					rtEdit = ( T_CanvasEncapsulation )o ;
				}
			}
		} // renderEditingShape

		/// <summary>
		/// Release resources when disposing.
		/// </summary>
		protected internal override void doDestroy()
		{
			// Frees the custom font collection, the DirectWrite factory, the resource cache and
			// the device. The Direct2D factory is disposed only when this renderer owns it.
			object a_fonts = customFontCollection ;
			LorlaRel.RTL.__Global.FreeObject(ref a_fonts);
			customFontCollection = a_fonts;

			wfactory.Dispose();
			LorlaRel.RTL.__Global.FreeObject(ref resourceCache);

			dev.Dispose();

			if (fontScaleOverride)
				dxfactory.Dispose();

			base.doDestroy();
		} // doDestroy

		// Create an instance of a renderer.
		public DRAROVEL_RendererSharpDX()
		{
			// Creates the Direct2D factory, a Direct3D 10 device with BGRA support, the texture
			// and target templates, the resource cache and a shared DirectWrite factory. Because
			// the factory is owned, fontScaleOverride starts as true.
			dxfactory = new global::SharpDX.Direct2D1.Factory();

			fontScaleOverride = true;

			global::SharpDX.Direct3D10.ResourceOptionFlags resFlags;
			global::SharpDX.Direct2D1.RenderTargetUsage rtyUsage;
			try {
				// A hardware device is tried first. If creating it throws, the WARP device is used
				// instead, and textures and targets switch to GDI-compatible options.
				dev = new global::SharpDX.Direct3D10.Device1(global::SharpDX.Direct3D10.DriverType.Hardware, global::SharpDX.Direct3D10.DeviceCreationFlags.BgraSupport);
				resFlags = global::SharpDX.Direct3D10.ResourceOptionFlags.Shared ;
				rtyUsage = global::SharpDX.Direct2D1.RenderTargetUsage.None ;
			} catch ( Exception ) {
				dev = new global::SharpDX.Direct3D10.Device1( global::SharpDX.Direct3D10.DriverType.Warp, global::SharpDX.Direct3D10.DeviceCreationFlags.BgraSupport );
				resFlags = global::SharpDX.Direct3D10.ResourceOptionFlags.GdiCompatible ;
				rtyUsage = global::SharpDX.Direct2D1.RenderTargetUsage.GdiCompatible ;
			}

			// 256 by 256 is only a starting size; RestoreContext and PaintExtra resize the
			// template before creating real textures.
			tex2dd = new global::SharpDX.Direct3D10.Texture2DDescription
			{
				Usage = global::SharpDX.Direct3D10.ResourceUsage.Default ,
				BindFlags = global::SharpDX.Direct3D10.BindFlags.ShaderResource | global::SharpDX.Direct3D10.BindFlags.RenderTarget ,
				CpuAccessFlags = global::SharpDX.Direct3D10.CpuAccessFlags.None ,
				Format = global::SharpDX.DXGI.Format.B8G8R8A8_UNorm ,
				OptionFlags = resFlags ,
				ArraySize = 1,
				Width = 256 ,
				Height = 256 ,
				MipLevels = 1 ,
				SampleDescription = new global::SharpDX.DXGI.SampleDescription(1, 0)
			} ;

			rtp = new global::SharpDX.Direct2D1.RenderTargetProperties(
				global::SharpDX.Direct2D1.RenderTargetType.Default ,
				new global::SharpDX.Direct2D1.PixelFormat( global::SharpDX.DXGI.Format.B8G8R8A8_UNorm, global::SharpDX.Direct2D1.AlphaMode.Premultiplied ) ,
				96, 96, // same defaults as Bitmap or BitmapRenderTarget
				rtyUsage ,
				global::SharpDX.Direct2D1.FeatureLevel.Level_DEFAULT );

			resourceCache = new Internal.SharpDXResources();
			wfactory = new global::SharpDX.DirectWrite.Factory(global::SharpDX.DirectWrite.FactoryType.Shared);

			customFontCollection = null;
			fastDrawingEnabled = false ;

			drawingOverlay = false ;
			__Global.SelfRegisterRenderers();
		}

		public override DRAROVEL_RendererAbstract CreateInstance ()
		{
		  DRAROVEL_RendererAbstract result = new DRAROVEL_RendererSharpDX ();
		  return result ;
		}

		public override void CreateContext(IGIS_ViewerParent _parent,
										   IGIS_Viewer _viewer,
										   DRAROVEL_RendererContext _context,
										   System.Drawing.Point _shift,
										   int _width,
										   int _height,
										   int _ppi,
										   int _fontscale)
		{
			// Base setup runs first, so Width, Height and Context are set before RestoreContext
			// builds the target.
			base.CreateContext(_parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale);
			RestoreContext();
		} // CreateContext

		public override void CreateContext(IGIS_ViewerParent _parent,
										   IGIS_Viewer _viewer,
										   DRAROVEL_RendererContext _context,
										   System.Drawing.Point _shift,
										   int _width,
										   int _height,
										   int _ppi,
										   int _fontscale,
										   System.Drawing.Rectangle _tilerect) {
			base.CreateContext(_parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale, _tilerect) ;
			RestoreContext();
		} // CreateContext

		/// <summary> 
		/// To replace CreateContext when using tile rendering
		/// </summary>
		public void CreateContextEx(IGIS_ViewerParent _parent,
									IGIS_Viewer _viewer,
									DRAROVEL_RendererContext _context,
									System.Drawing.Point _shift,
									int _width,
									int _height,
									int _ppi,
									int _fontscale)
		{
			// Same base setup as CreateContext, followed by RestoreContextEx, which draws onto a
			// render target taken from the context instead of onto a texture.
			base.CreateContext(_parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale);
			RestoreContextEx();
		} // CreateContextEx

		public override void RestoreContext()
		{
			// already restored
			if (baseRt != null)
				return;

			// Builds baseRt for a context whose base map is a System.Drawing bitmap: a texture of
			// that bitmap's size is created, the bitmap is drawn into it, and drawing is left open
			// for AfterDraw or Flush. It does nothing while baseRt exists. With no context, or a
			// base map of another kind, baseRt stays null and rtCurrent becomes null, so
			// RenderShape draws nothing outside the editor.
			if (!fontScaleOverride)
			{
				// A factory borrowed from the context by RestoreContextEx is replaced with a new
				// owned one.
				dxfactory = new global::SharpDX.Direct2D1.Factory();
				fontScaleOverride = true;
			}

			target = null; // it's private in this case, no painter here

			if ( Context != null ) {
				if ( Context.BaseMapOnDemand ) {
					// An on-demand base map is created as a transparent bitmap of the renderer's
					// size.
					Context.AssignBaseMap( LorlaRel.RTL.__Global.CreateRendererTransparentBitmap( Width, Height ), true );
				}
				if ( Context.BaseMap is System.Drawing.Bitmap ) {
					tex2dd.Width = ( Context.BaseMap as System.Drawing.Bitmap ).Width;
					tex2dd.Height = ( Context.BaseMap as System.Drawing.Bitmap ).Height;

					baseRt = new T_CanvasEncapsulation( dxfactory, new global::SharpDX.Direct3D10.Texture2D( dev, tex2dd ), rtp );
					using ( var nbm = Internal.SharpDXHelper.bitmapFromSystem( baseRt.Target, Context.BaseMap as System.Drawing.Bitmap ) ) {
						baseRt.Target.BeginDraw() ;
						baseRt.Target.DrawBitmap( nbm, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor );
					}
				}
			}

			// The per-draw targets and the offset source are reset, and minDist starts at 1 pixel.
			rtCurrent = baseRt ;
			rtEdit = null ;
			rtTrans = null ;
			poOffsetAt = null ;
			minDist = 1 ;
			labelMinDist = 2 ;
		}

		public void RestoreContextEx()
		{
			// already restored
			if (baseRt != null)
				return;

			// clear own factory
			if (fontScaleOverride)
			{
				// Builds baseRt on a render target supplied by the context, using the context's
				// Direct2D factory. It does nothing while baseRt exists, and first frees this
				// renderer's own factory if it owns one.
				object a_dxfactory = dxfactory;
				LorlaRel.RTL.__Global.FreeObject(ref a_dxfactory);
				dxfactory = (global::SharpDX.Direct2D1.Factory)a_dxfactory;
				fontScaleOverride = false;
			}

			dxfactory = ( Context.DrawContextFactory as global::SharpDX.Direct2D1.Factory );

			// With no native context, the source draw context becomes the shared target and
			// drawing begins on it. An on-demand base map is captured from the target and the
			// target cleared; otherwise an existing base map is drawn onto it.
			if ( Context.NativeDrawContext == null ) {
				target = ( Context.SourceDrawContext as global::SharpDX.Direct2D1.RenderTarget );

				baseRt = new T_CanvasEncapsulation( target );
				baseRt.Target.BeginDraw();
				if ( Context.BaseMapOnDemand ) {
					Context.AssignBaseMap( Internal.SharpDXHelper.bitmapFromTarget( target, new System.Drawing.Point( Width, Height ) ), true );
					baseRt.Target.Clear(new global::SharpDX.Mathematics.Interop.RawColor4(0, 0, 0, 0));
				} else {
					if ( Context.BaseMap != null )
						baseRt.Target.DrawBitmap( Context.BaseMap as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor );
				}
			} else {
				// A native context is wrapped without BeginDraw, and AfterDraw later detaches it
				// instead of ending drawing.
				baseRt = new T_CanvasEncapsulation() ;
				baseRt.AssignTarget( Context.NativeDrawContext as global::SharpDX.Direct2D1.RenderTarget );
			}

			rtCurrent = baseRt ;
			rtEdit = null ;
			rtTrans = null ;
			poOffsetAt = null ;
			minDist = 1 ;
			labelMinDist = 2 ;
		}

		// Release memory used for the rendering context
		public override void ReleaseContext()
		{
			// Frees baseRt and clears rtCurrent, so the next RestoreContext builds a fresh target.
			object a_baseRt = baseRt;
			LorlaRel.RTL.__Global.FreeObject(ref a_baseRt);
			baseRt = (T_CanvasEncapsulation)a_baseRt;
			rtCurrent = null;
			base.ReleaseContext();
		} // ReleaseContext

		public override void PrepareHourglassContext()
		{
		}

		public override void AfterDraw()
		{
			// Closes each side target and copies it back. Charts, labels and selection are each
			// ended, copied into the context bitmap (a Direct2D copy, or a texture read into a
			// System.Drawing bitmap) and freed; without a bitmap or a target the field is just
			// cleared. Clearing resets the once-per-draw guards in the prepare methods. The base
			// target is then ended and copied into the base map, or only detached when it wraps a
			// native context.
			object oTemp ;

			if ( ( Context.Charts != null ) && ( rtCharts != null ) ) {
				rtCharts.Target.EndDraw();
				if (Context.Charts is global::SharpDX.Direct2D1.Bitmap)
					(Context.Charts as global::SharpDX.Direct2D1.Bitmap).CopyFromRenderTarget(rtCharts.Target);
				else
					Internal.SharpDXHelper.systemFromTexture( rtCharts.Texture, Context.Charts as System.Drawing.Bitmap ) ;
				oTemp = rtCharts;
				LorlaRel.RTL.__Global.FreeObject(ref oTemp);
				rtCharts = (T_CanvasEncapsulation) oTemp;
			} else {
				rtCharts = null ;
			}

			if ( ( Context.Labels != null ) && ( rtLabels != null ) ) {
				rtLabels.Target.EndDraw();
				if ( Context.Labels is global::SharpDX.Direct2D1.Bitmap )
					( Context.Labels as global::SharpDX.Direct2D1.Bitmap ).CopyFromRenderTarget( rtLabels.Target );
				else
					Internal.SharpDXHelper.systemFromTexture( rtLabels.Texture, Context.Labels as System.Drawing.Bitmap ) ;
				oTemp = rtLabels ;
				LorlaRel.RTL.__Global.FreeObject(ref oTemp);
				rtLabels = (T_CanvasEncapsulation) oTemp ;
			} else {
				rtLabels = null ;
			}

			if ( ( Context.Selection != null ) && ( rtSelect != null ) ) {
				rtSelect.Target.EndDraw();
				if ( Context.Selection is global::SharpDX.Direct2D1.Bitmap )
					( Context.Selection as global::SharpDX.Direct2D1.Bitmap ).CopyFromRenderTarget( rtSelect.Target );
				else
					Internal.SharpDXHelper.systemFromTexture( rtSelect.Texture, Context.Selection as System.Drawing.Bitmap ) ;
				oTemp = rtSelect ;
				LorlaRel.RTL.__Global.FreeObject(ref oTemp);
				rtSelect = (T_CanvasEncapsulation) oTemp ;
			} else {
				rtSelect = null ;
			}

			if ( Context.NativeDrawContext != null )
				baseRt.Target = null ; // proper disposing indicator that target is not own
			else {
				baseRt.Target.EndDraw();
				if ( Context.BaseMap != null ) {
					if ( Context.BaseMap is global::SharpDX.Direct2D1.Bitmap )
						( Context.BaseMap as global::SharpDX.Direct2D1.Bitmap ).CopyFromRenderTarget( baseRt.Target );
					else
						Internal.SharpDXHelper.systemFromTexture( baseRt.Texture, Context.BaseMap as System.Drawing.Bitmap ) ;
				}
			}
		} // AfterDraw

		public override void LockTransparent(int _transparency)
		{
			// A value of 100 leaves drawing on the current target. Any other value starts an
			// offscreen layer that UnlockTransparent blends back at that opacity.
			if (_transparency == 100)
				return;

			// The layer shares the render target when the base map is a Direct2D bitmap, or when
			// there is no base map but a shared target exists; otherwise it is a new texture.
			if ( ( ( Context.BaseMap == null ) && ( target != null ) ) || ( Context.BaseMap is global::SharpDX.Direct2D1.Bitmap ) )
				rtTrans = new T_CanvasEncapsulation( target );
			else
				rtTrans = new T_CanvasEncapsulation( dxfactory, new global::SharpDX.Direct3D10.Texture2D( dev, tex2dd ), rtp );

			rtTrans.transparency = _transparency;

			rtTrans.Target.BeginDraw();
			// Cleared to transparent, so only what is drawn while locked gets blended.
			rtTrans.Target.Clear( new global::SharpDX.Mathematics.Interop.RawColor4(0, 0, 0, 0)) ;
			rtCurrent = rtTrans ;
		} // LockTransparent

		public override void UnlockTransparent()
		{
			// Without a locked layer this does nothing. Otherwise the layer is ended, blended into
			// baseRt and freed, and baseRt becomes current again.
			if (rtTrans != null)
			{
				rtTrans.Target.EndDraw();
				unlockTransparentAdaptTexture();

				object a_rtTrans = rtTrans;
				LorlaRel.RTL.__Global.FreeObject(ref a_rtTrans);
				rtTrans = (T_CanvasEncapsulation)a_rtTrans;

				rtCurrent = baseRt;
			}
		} // UnlockTransparent

		/// <summary>
		/// Blend transparent layer into the base target.
		/// </summary>
		internal void unlockTransparentAdaptTexture()
		{
			// The layer is drawn on baseRt with opacity transparency / 100, so 40 gives 0.4. A
			// shared-target layer is first copied into a bitmap taken from the target, while a
			// texture layer is wrapped as a bitmap directly.
			if ( ( ( Context.BaseMap == null ) && ( target != null ) ) || ( Context.BaseMap is global::SharpDX.Direct2D1.Bitmap ) )
			{
				using ( var bmp = Internal.SharpDXHelper.bitmapFromTarget( target, LorlaRel.RTL.__Global.Point( Width, Height ) ) )
				{
					bmp.CopyFromRenderTarget( rtTrans.Target ) ;
					baseRt.Target.DrawBitmap( bmp, ( float )( rtTrans.transparency / 100.0 ), global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
				}
				baseRt.Target.Flush() ;
			}
			else
			{
				using ( var bmp = Internal.SharpDXHelper.bitmapFromTexture( baseRt.Target, rtTrans.Texture ) )
				{
					baseRt.Target.DrawBitmap( bmp, ( float )( rtTrans.transparency / 100.0 ), global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
				}
				baseRt.Target.Flush() ;
			}
		} // unlockTransparentAdaptTexture

		/// <summary>
		/// Render a shape.
		/// </summary>
		/// <param name="_shp">
		/// shape to be rendered
		/// </param>
		/// <param name="_selectionOnly">
		/// if true only selection lines will be rendered
		/// </param>
		/// <param name="_outlineMode">
		/// multipass mode
		/// </param>
		public override void RenderShape(object _shp,
										 bool _selectionOnly = false,
										 DRAROVEL_RendererMultipassMode _outlineMode = DRAROVEL_RendererMultipassMode.Single)
		{
			// Same as the other overload, with no source shape.
			RenderShape(_shp, null, _selectionOnly, _outlineMode);
		}

		/// <summary>
		/// Render a shape.
		/// </summary>
		/// <param name="_shp">
		/// shape to be rendered
		/// </param>
		/// <param name="_source">
		/// source shape if shape is a result of lazy operation
		/// </param>
		/// <param name="_selectionOnly">
		/// if true only selection lines will be rendered
		/// </param>
		/// <param name="_outlineMode">
		/// multipass mode
		/// </param>
		public override void RenderShape(object _shp,
										 object _source,
										 bool _selectionOnly = false,
										 DRAROVEL_RendererMultipassMode _outlineMode = DRAROVEL_RendererMultipassMode.Single)
		{
			// A null shape draws nothing, and so does any call made outside the editor while there
			// is no base target.
			if (_shp == null)
				return;

			if ((!drawingEditor) && (baseRt == null))
				return;

			T_CanvasEncapsulation oldrt = rtCurrent;

			// The editor draws on rtEdit; otherwise a locked transparency layer takes precedence
			// over baseRt.
			if ( drawingEditor ) {
				rtCurrent = rtEdit ;
			} else {
				if (rtTrans != null)
					rtCurrent = rtTrans;
				else
					rtCurrent = baseRt;
			}

			try
			{
				// Shape types without a case here draw nothing.
				switch ((_shp as DRAROVEL_Shape).ShapeType)
				{
					case DRAROVEL_ShapeType.Point:
						renderShapePoint((_shp as DRAROVEL_ShapePoint), _source as DRAROVEL_ShapePoint, _selectionOnly);
						break;
					case DRAROVEL_ShapeType.MultiPoint:
						renderShapeMultipoint((_shp as DRAROVEL_ShapeMultiPoint), _source as DRAROVEL_ShapeMultiPoint, _selectionOnly);
						break;
					case DRAROVEL_ShapeType.Arc:
						renderShapeArc((_shp as DRAROVEL_ShapeArc), _source as DRAROVEL_ShapeArc, _selectionOnly, _outlineMode);
						break;
					case DRAROVEL_ShapeType.Polygon:
						renderShapePolygon((_shp as DRAROVEL_ShapePolygon), _source as DRAROVEL_ShapePolygon, _selectionOnly);
						break;
					// Multipatch shapes use the polygon path.
					case DRAROVEL_ShapeType.MultiPatch:
						renderShapePolygon((_shp as DRAROVEL_ShapeMultiPatch), _source as DRAROVEL_ShapeMultiPatch, _selectionOnly);
						break;
					case DRAROVEL_ShapeType.Complex:
						renderInternalComplex((_shp as DRAROVEL_ShapeComplex), _source as DRAROVEL_ShapeComplex, _selectionOnly, _outlineMode);
						break;
				}
			} // try
			finally
			{
				rtCurrent = oldrt;
			}
		}  // RenderShape

		public override void RenderLabel(object _shp)
		{
			System. Drawing.Point[] pts = null;

			// The labels target is prepared before it is made current, since this may be the first
			// label call of the draw.
			prepareRtlbs();

			T_CanvasEncapsulation oldrt = rtCurrent;
			try
			{
				rtCurrent = rtLabels;
				switch ((_shp as DRAROVEL_Shape).ShapeType)
				{
					case DRAROVEL_ShapeType.Point:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), false, ref pts);
						break;
					case DRAROVEL_ShapeType.MultiPoint:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), false, ref pts);
						break;
					// Arcs go through the arc path so that Follow alignment can run along each
					// part.
					case DRAROVEL_ShapeType.Arc:
						renderLabelInternalArc((_shp as DRAROVEL_Shape), false, ref pts);
						break;
					case DRAROVEL_ShapeType.Polygon:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), false, ref pts);
						break;
					case DRAROVEL_ShapeType.MultiPatch:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), false, ref pts);
						break;
					case DRAROVEL_ShapeType.Complex:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), false, ref pts);
						break;
				}
			}
			finally
			{
				rtCurrent = oldrt;
			}

		} // RenderLabel

		public override void RenderLabel(object _shp, ref System.Drawing.Point[] _points)
		{
			prepareRtlbs();

			T_CanvasEncapsulation oldrt = rtCurrent;
			try
			{
				rtCurrent = rtLabels;
				// The points array is emptied first so that it holds only this shape's positions.
				Array.Resize(ref _points, 0);
				switch ((_shp as DRAROVEL_Shape).ShapeType)
				{
					case DRAROVEL_ShapeType.Point:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), true, ref _points);
						break;
					case DRAROVEL_ShapeType.MultiPoint:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), true, ref _points);
						break;
					case DRAROVEL_ShapeType.Arc:
						renderLabelInternalArc((_shp as DRAROVEL_Shape), true, ref _points);
						break;
					case DRAROVEL_ShapeType.Polygon:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), true, ref _points);
						break;
					case DRAROVEL_ShapeType.MultiPatch:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), true, ref _points);
						break;
					case DRAROVEL_ShapeType.Complex:
						renderLabelInternalGeneric((_shp as DRAROVEL_Shape), true, ref _points);
						break;
				}
			}
			finally
			{
				rtCurrent = oldrt;
			}

		} // RenderLabel

		public override void RenderChart(object _shp)
		{
			// Charts go on the charts target, which is prepared on the first call of the draw.
			prepareRtcs();

			T_CanvasEncapsulation oldrt = rtCurrent;
			try
			{
				rtCurrent = rtCharts;
				renderChartInternal((_shp as DRAROVEL_Shape)) ;
			}
			finally
			{
				rtCurrent = oldrt;
			}

		} // RenderChart

		/// <summary>
		/// Draw shape in flash mode
		/// </summary>
		/// <param name="_shp">
		/// Shape
		/// </param>
		public override void RenderShapeFlashed(object _shp)
		{
			// Draws only the selection. fastDrawingEnabled makes prepareRtls use transparency 100,
			// leaving the selection alpha unchanged, unless an overlay is being drawn.
			fastDrawingEnabled = true ;
			try {
				RenderShape(_shp, true, DRAROVEL_RendererMultipassMode.Single);
			} finally
			{
				fastDrawingEnabled = false ;
			}
		} // RenderShapeFlashed

		public override object RenderBitmapBegin()
		{
			// No handle is needed, because RenderBitmap and RenderBitmapCache do not read the
			// handle argument.
			object result = null ;
			return result;
		}

		public override void RenderBitmapEnd(object _handle)
		{
		}

		public override DRAROVEL_RendererAbstractCache PrepareBitmapCache(
			int[] _bmp,
			DRAROVEL_Extent _extent,
			System.Drawing.Point _size,
			int _serial,
			DRAROVEL_BitmapFormat _format,
			DRAROVEL_BitmapLinesOrder _order)
		{
			T_CanvasEncapsulation oldrt;
			DRAROVEL_RendererAbstractCache ra = null;

			// Returns null when no target was current on entry. Otherwise the pixel array is
			// turned into a Direct2D bitmap compatible with the current target and kept in a new
			// cache object.
			oldrt = rtCurrent;
			if (rtCurrent == null)
				if (rtTrans != null)
					rtCurrent = rtTrans;
				else
					rtCurrent = baseRt;

			if ( oldrt == null ) {
				return ra ;
			}

			try
			{
				ra = new DRAROVEL_RendererSharpDXCache(_extent, _size, _serial);

				(ra as DRAROVEL_RendererSharpDXCache).texbmp = Internal.SharpDXHelper.bitmapFromSystem( rtCurrent.Target, _size, _bmp, true );
			}
			finally
			{
				rtCurrent = oldrt;
			}

			return ra ;
		}

		public override void RenderBitmapCache(object _handle, DRAROVEL_RendererAbstractCache _cache, System.Drawing.Rectangle _dst)
		{
			T_CanvasEncapsulation oldrt;

			// Draws the cached bitmap scaled into _dst with nearest-neighbour sampling, then
			// flushes. Nothing is drawn when no target was current on entry.
			oldrt = rtCurrent;
			if (rtCurrent == null)
				if (rtTrans != null)
					rtCurrent = rtTrans;
				else
					rtCurrent = baseRt;
			if ( oldrt == null ) {
				return ;
			}
			try
			{
				rtCurrent.Target.DrawBitmap( ( _cache as DRAROVEL_RendererSharpDXCache ).texbmp, new global::SharpDX.RectangleF(_dst.X, _dst.Y, _dst.Width, _dst.Height), 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
				rtCurrent.Target.Flush();
			}
			finally
			{
				rtCurrent = oldrt;
			}
		}

		public override void RenderEditor(object _context)
		{
			// While editing, the current shape's layer is pointed at this renderer so the shape's
			// own drawing comes back here, and then the overlay is drawn onto _context.
			if (Viewer != null && Viewer.Editor.InEdit)
			{
				if (Viewer.Editor.CurrentShape != null)
					( Viewer.Editor.CurrentShape as DRAROVEL_Shape ).Layer.Renderer = this;
				renderEditingShape(_context, (Viewer.Editor.CurrentShape as DRAROVEL_Shape));
			}
		}

		public override void PaintExtra(object _sender, object _context, DRAROVEL_RendererEvent _event)
		{
			// Runs the caller's paint event with drawingOverlay set. With a context, the event
			// draws on an overlay target: baseRt temporarily becomes that target and rtSelect is
			// cleared so the selection is prepared on it. All three saved fields are restored
			// afterwards.
			if (_event != null)
			{
				if ( _context != null ) {
					T_CanvasEncapsulation oldBaseRt;
					T_CanvasEncapsulation oldRtCurrent;
					T_CanvasEncapsulation oldSelect;

					oldBaseRt = baseRt;
					oldRtCurrent = rtCurrent;
					oldSelect = rtSelect;

					prepareOverallVariable() ;

					try {
						this.drawingOverlay = true ;
						this.baseRt = this.rtCurrent;
						// Clearing rtSelect makes prepareRtls run again for the overlay, and with
						// the overall flag set the selection draws onto the overlay itself.
						this.rtSelect = null;
						_event( _sender, new DRAROVEL_RendererEventArgs( this, DRAROVEL_DrawMode.All ) );
					} finally {
						this.drawingOverlay = false;

						deleteOverallVariablesWhenFinished() ;

						this.baseRt = oldBaseRt;
						this.rtCurrent = oldRtCurrent;
						this.rtSelect = oldSelect;
					}
				} else {
					try {
						this.drawingOverlay = true;
						_event( _sender, new DRAROVEL_RendererEventArgs( this, DRAROVEL_DrawMode.All ) );
					} finally {
						this.drawingOverlay = false;
					}
				}
			}

			void prepareOverallVariable()
			{
				// A Direct2D context resets the context to the control's size and the target's
				// DPI, and wraps the target. A Graphics context recreates the context only when
				// the control size has changed, resizes the texture template, and draws on a
				// cleared texture target.
				IGIS_ViewerParent parent = _sender as IGIS_ViewerParent ;

				if ( _context is global::SharpDX.Direct2D1.RenderTarget )
				{
					base.CreateContext( parent, Viewer, Context, LorlaRel.RTL.__Global.Point( 0, 0 ),
										parent.ControlCanvasWidth(), parent.ControlCanvasHeight(),
										Convert.ToInt32( ( _context as global::SharpDX.Direct2D1.RenderTarget ).DotsPerInch.Width ), 1 ) ;
					rtCurrent = new T_CanvasEncapsulation() ;
					rtCurrent.AssignTarget( _context as global::SharpDX.Direct2D1.RenderTarget ) ;
				}
				else
				{
					if ( ( Width != parent.ControlCanvasWidth() ) || ( Height != parent.ControlCanvasHeight() ) )
					{
						base.CreateContext( parent, Viewer, Context, LorlaRel.RTL.__Global.Point( 0, 0 ),
											parent.ControlCanvasWidth(), parent.ControlCanvasHeight(),
											Convert.ToInt32( ( _context as System.Drawing.Graphics ).DpiX ), 1 ) ;
						tex2dd.Width = Width ;
						tex2dd.Height = Height ;
					}
					rtCurrent = new T_CanvasEncapsulation( dxfactory, new global::SharpDX.Direct3D10.Texture2D( dev, tex2dd ), rtp ) ;
					rtCurrent.Target.BeginDraw() ;
					rtCurrent.Target.Clear( new global::SharpDX.Mathematics.Interop.RawColor4( 0, 0, 0, 0 ) ) ;
				}
			}

			void deleteOverallVariablesWhenFinished()
			{
				// For a Graphics context, the overlay texture is copied into a bitmap and drawn
				// onto the Graphics at 1:1. The overlay target is freed in both cases.
				try
				{
					if ( _context is global::SharpDX.Direct2D1.RenderTarget )
						return ;

					rtCurrent.Target.EndDraw() ;
					using ( System.Drawing.Bitmap bmp = new System.Drawing.Bitmap( Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) )
					{
						Internal.SharpDXHelper.systemFromTexture( rtCurrent.Texture, bmp ) ;
						( _context as System.Drawing.Graphics ).DrawImage( bmp,
							LorlaRel.RTL.__Global.RectF( 0, 0, bmp.Width, bmp.Height ),
							LorlaRel.RTL.__Global.RectF( 0, 0, bmp.Width, bmp.Height ),
							System.Drawing.GraphicsUnit.Pixel ) ;
					}
				}
				finally
				{
					object o = rtCurrent ;
					LorlaRel.RTL.__Global.FreeObject( ref o ) ;
					rtCurrent = ( T_CanvasEncapsulation )o ;
				}
			}
		} // PaintExtra

		public void PaintExtraEx( object _sender, object _context, DRAROVEL_PaintEvent _event) {
			// Lets GDI+ code paint over a Direct2D target. The event draws on a transparent bitmap
			// the size of the control, which is then converted and drawn onto the target at 1:1. A
			// null event or a context that is not a Direct2D target does nothing.
			global::SharpDX.Direct2D1.RenderTarget rt = null ;
			System.Drawing.Bitmap bmp = null ;
			System.Drawing.Graphics gr = null ;

			if ((_event != null) && _context is global::SharpDX.Direct2D1.RenderTarget ) {
				prepareOverallPaintVariables() ;

				try
				{
					_event.Invoke( _sender, new DRAROVEL_PaintEventArgs( gr ) );
				}
				finally
				{
					deleteOverallPaintVariablesWhenFinished() ;
				}
			}

			void prepareOverallPaintVariables()
			{
				rt = _context as global::SharpDX.Direct2D1.RenderTarget ;
				bmp = LorlaRel.RTL.__Global.CreateRendererTransparentBitmap( ( _sender as IGIS_ViewerParent ).ControlCanvasWidth(),
																			 ( _sender as IGIS_ViewerParent ).ControlCanvasHeight() ) ;
				gr = System.Drawing.Graphics.FromImage( bmp ) ;
				gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed ;
				gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor ;
				gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias ;
				gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias ;
			}

			void deleteOverallPaintVariablesWhenFinished()
			{
				// The Graphics is disposed before conversion, so its drawing is complete in the
				// bitmap.
				gr.Dispose() ;
				global::SharpDX.Direct2D1.Bitmap bmpdx = Internal.SharpDXHelper.bitmapFromSystem( rt, bmp ) ;
				try
				{
					rt.DrawBitmap( bmpdx, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
				}
				finally
				{
					bmpdx.Dispose() ;
					bmp.Dispose() ;
				}
			}
		}

		public override void Update()
		{
		}

		public override void Flush()
		{
			// Ends drawing, copies baseRt into the base map, then begins drawing again so
			// rendering can continue on the same target.
			baseRt.Target.EndDraw();

			if (Context.BaseMap is global::SharpDX.Direct2D1.Bitmap)
				( Context.BaseMap as global::SharpDX.Direct2D1.Bitmap).CopyFromRenderTarget(baseRt.Target);
			else
				Internal.SharpDXHelper.systemFromTexture( baseRt.Texture, Context.BaseMap as System.Drawing.Bitmap ) ;

			baseRt.Target.BeginDraw() ;
		}

		public override void RenderBitmap(object _handle, int[] _bmp, System.Drawing.Point _size, System.Drawing.Rectangle _dst, DRAROVEL_BitmapFormat _format, DRAROVEL_BitmapLinesOrder _order)
		{
			T_CanvasEncapsulation rt;

			// A locked transparency layer takes precedence, and with no target nothing is drawn.
			// The pixels are converted, drawn scaled into _dst with nearest-neighbour sampling,
			// and flushed.
			if (rtTrans != null)
				rt = rtTrans;
			else
				rt = rtCurrent;
			if ( rt == null ) {
				return ;
			}

			using ( var nbm = Internal.SharpDXHelper.bitmapFromSystem( rt.Target, _size, _bmp, true ) ) {
				rt.Target.DrawBitmap( nbm, new global::SharpDX.RectangleF(_dst.X, _dst.Y, _dst.Width, _dst.Height), 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
			}
			rt.Target.Flush();
		}

		public override void RenderBitmap(object _handle, DRAROVEL_Bitmap _bmp, System.Drawing.Rectangle _dst, bool _antialias) {
			T_CanvasEncapsulation oldrt;
			int[] _bm = null ;
			// Same as the pixel-array overload, but the pixels are read by locking the bitmap.
			// Nothing is drawn when no target was current on entry.
			oldrt = rtCurrent;
			if (rtCurrent == null)
				if (rtTrans != null)
					rtCurrent = rtTrans;
				else
					rtCurrent = baseRt;
			if ( oldrt == null ) {
				return ;
			}
			try
			{
				_bmp.LockPixels( ref _bm ) ;
				using ( var nbm = Internal.SharpDXHelper.bitmapFromSystem( rtCurrent.Target, LorlaRel.RTL.__Global.Point( _bmp.Width, _bmp.Height ), _bm, true ) ) {
					rtCurrent.Target.DrawBitmap( nbm, new global::SharpDX.RectangleF(_dst.X, _dst.Y, _dst.Width, _dst.Height), 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
				}

				rtCurrent.Target.Flush();
				_bmp.UnlockPixels();
			}
			finally
			{
				rtCurrent = oldrt;
			}
		}

		public override object CanvasNative()
		{
			object result = rtCurrent.Target;
			return result;
		}

		public override void CanvasFontMetrics( ref char _break_char,
												ref int _height,
												ref int _ascent,
												ref bool _true_type)
		{
			// A zero font size reports zero metrics. Otherwise the size in points becomes pixels
			// as size * PPI / 72, so 12 points at PPI 96 is 16 pixels. The ascent is the layout
			// height of "Y" and the height is that of "Yy".
			if (rtCurrent.Font.Size == 0)
			{
				_break_char = ' ';
				_height = 0;
				_ascent = 0;
				_true_type = false;
				return;
			}

			global::SharpDX.DirectWrite.TextFormat font;
			global::SharpDX.DirectWrite.TextLayout textLayout;

			Internal.TextFontInfo lbl = new Internal.TextFontInfo(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Font.Color, DRAROVEL_BrushStyle.Solid, null, rtCurrent.Font.Name, ( float )( rtCurrent.Font.Size * PPI / 72.0 ), rtCurrent.Font.Style, PPI);

			font = createWFont(lbl);

			_break_char = ' ';

			// The layout box is ten times the font size on each side, large enough that one or two
			// letters do not wrap.
			textLayout = createWTextLayout(new string('Y', 1), font, 10 * lbl.FontSize, 10 * lbl.FontSize);

			_ascent = Convert.ToInt32(textLayout.Metrics.Height);
			textLayout.Dispose();
			textLayout = createWTextLayout("Yy", font, 10 * lbl.FontSize, 10 * lbl.FontSize);

			_height = Convert.ToInt32(textLayout.Metrics.Height);
			textLayout.Dispose();
			font.Dispose();
			_true_type = true;
			{
				object a_lbl = lbl;
				LorlaRel.RTL.__Global.FreeObject(ref a_lbl);
				lbl = (Internal.TextFontInfo)a_lbl;
			}
		}

		public override System.Drawing.Point CanvasTextExtent(String _text)
		{
			// Measures text with the current font: the width includes trailing spaces plus one
			// pixel, and the height is the layout height. A zero font size returns (0,0).
			if (rtCurrent.Font.Size == 0)
			{
				return LorlaRel.RTL.__Global.Point(0, 0);
			}

			Internal.TextFontInfo lbl = new Internal.TextFontInfo(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Font.Color, DRAROVEL_BrushStyle.Solid, null, rtCurrent.Font.Name, ( float )( rtCurrent.Font.Size * PPI / 72.0 ), rtCurrent.Font.Style, PPI);

			global::SharpDX.DirectWrite.TextFormat font = createWFont(lbl);

			// The box side is the text length times the pixel size, so five characters at 16
			// pixels give an 80 by 80 box.
			global::SharpDX.DirectWrite.TextLayout textLayout = createWTextLayout(_text, font, _text.Length * lbl.FontSize, _text.Length * lbl.FontSize);

			// Underline and strikethrough are applied before measuring, so they count in the
			// metrics.
			if (rtCurrent.Font.Style.HasFlag( DRAROVEL_FontStyle.Underline ) ) {
				textLayout.SetUnderline( true, new global::SharpDX.DirectWrite.TextRange( 0, _text.Length ) ) ;
			}

			if (rtCurrent.Font.Style.HasFlag( DRAROVEL_FontStyle.StrikeOut ) ) {
				textLayout.SetStrikethrough( true, new global::SharpDX.DirectWrite.TextRange( 0, _text.Length ) ) ;
			}

			global::SharpDX.DirectWrite.TextMetrics tx_metrics = textLayout.Metrics ;

			System.Drawing.Point result = new System.Drawing.Point(Convert.ToInt32(tx_metrics.WidthIncludingTrailingWhitespace + 1), Convert.ToInt32(textLayout.Metrics.Height));

			textLayout.Dispose();
			font.Dispose();

			{
				object a_lbl = lbl;
				LorlaRel.RTL.__Global.FreeObject(ref a_lbl);
				lbl = (Internal.TextFontInfo)a_lbl;
				return result;
			}
		}

		public override void CanvasDrawText(System.Drawing.Rectangle _rect, string _text)
		{
			// Draws text in the current font color inside _rect, starting at its top-left corner,
			// without pixel snapping. A zero font size draws nothing.
			if (rtCurrent.Font.Size == 0)
				return;

			Internal.TextFontInfo lbl = new Internal.TextFontInfo(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Font.Color, DRAROVEL_BrushStyle.Solid, null, rtCurrent.Font.Name, ( float )( rtCurrent.Font.Size * PPI / 72.0 ), rtCurrent.Font.Style, PPI);

			global::SharpDX.DirectWrite.TextFormat font = createWFont(lbl);
			global::SharpDX.DirectWrite.TextLayout textLayout = createWTextLayout(_text, font, _rect.Width, _rect.Height);

			if (rtCurrent.Font.Style.HasFlag( DRAROVEL_FontStyle.Underline ) ) {
				textLayout.SetUnderline( true, new global::SharpDX.DirectWrite.TextRange( 0, _text.Length ) ) ;
			}

			if (rtCurrent.Font.Style.HasFlag( DRAROVEL_FontStyle.StrikeOut ) ) {
				textLayout.SetStrikethrough( true, new global::SharpDX.DirectWrite.TextRange( 0, _text.Length ) ) ;
			}

			rtCurrent.Target.DrawTextLayout(new global::SharpDX.Vector2(_rect.X, _rect.Y), textLayout, lbl.Brush, global::SharpDX.Direct2D1.DrawTextOptions.NoSnap);

			textLayout.Dispose();
			font.Dispose();

			{
				object a_lbl = lbl;
				LorlaRel.RTL.__Global.FreeObject(ref a_lbl);
				lbl = (Internal.TextFontInfo)a_lbl;
			}
		}

		public override void CanvasDrawLine(int _x1, int _y1, int _x2, int _y2)
		{
			// Uses the current pen as it is; unlike the shape-drawing methods, there is no check
			// for a Clear style or zero width.
			Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources,
									rtCurrent.Pen);

			rtCurrent.Target.DrawLine(new global::SharpDX.Vector2(_x1, _y1), new global::SharpDX.Vector2(_x2, _y2), pen.Brush, pen.Width, pen.StrokeStyle);

			object a_pen = pen;
			LorlaRel.RTL.__Global.FreeObject(ref a_pen);
			pen = (Internal.PreparedPen)a_pen;
		}

		public override void CanvasDrawPolyLine(System.Drawing.Point[] _points)
		{
			// These convenience forms treat the whole array, or its first _count points, as a
			// single part.
			CanvasDrawPolyLine(_points, new int[] { ( _points != null ? _points.Length : 0) } );
		} // CanvasDrawPolyLine

		public override void CanvasDrawPolyLine(DRAROVEL_Point[] _points)
		{
			CanvasDrawPolyLine(_points, new int[] { ( _points != null ? _points.Length : 0) } );
		} // CanvasDrawPolyLine

		public override void CanvasDrawPolyLine(System.Drawing.Point[] _points, int _count)
		{
			CanvasDrawPolyLine(_points, new int[] { _count });
		} // CanvasDrawPolyLine

		public override void CanvasDrawPolyLine(DRAROVEL_Point[] _points, int _count)
		{
			CanvasDrawPolyLine(_points, new int[] { _count });
		} // CanvasDrawPolyLine

		public override void CanvasDrawPolyLine(System.Drawing.Point[] _points, int[] _parts)
		{
			// Draws the parts as open polylines on the current target. Part i starts at the sum of
			// the earlier part sizes; repeated consecutive points are dropped, and a part with no
			// remaining segment is skipped. A null _parts draws an empty geometry.
			global::SharpDX.Mathematics.Interop.RawVector2[] hbm = null;

			global::SharpDX.Direct2D1.PathGeometry polyline = new global::SharpDX.Direct2D1.PathGeometry(dxfactory);

			using ( global::SharpDX.Direct2D1.GeometrySink geo = polyline.Open() ) {
				geo.SetSegmentFlags( global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin );
				geo.SetFillMode( global::SharpDX.Direct2D1.FillMode.Winding );

				int max_i = ( _parts != null ? _parts.Length : 0 ) - 1 ;
				for (int i = 0 ; i <= max_i ; i++ ) {

					Array.Resize( ref hbm, _parts[ i ] );
					int n = 0;

					int idx = calcPartsIdx( _parts, i ) ;

					int max_j = idx + _parts[ i ] - 1 ;
					for ( int j = idx + 1 ; j <= max_j ; j++ ) {
						if ( ( _points[ j ].X == _points[ j - 1 ].X ) && ( _points[ j ].Y == _points[ j - 1 ].Y ) ) {
							continue ;
						} else {
							hbm[ n ] = new global::SharpDX.Mathematics.Interop.RawVector2( _points[ j ].X, _points[ j ].Y ) ;
							n += 1;
						}
					}

					if ( n < 1 )
						continue;

					Array.Resize( ref hbm, n );
					geo.BeginFigure( new global::SharpDX.Vector2( _points[ idx ].X, _points[ idx ].Y ), global::SharpDX.Direct2D1.FigureBegin.Filled );
					geo.AddLines( hbm );
					geo.EndFigure( global::SharpDX.Direct2D1.FigureEnd.Open );
				}

				geo.Close();
			}

			Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Pen);

			rtCurrent.Target.DrawGeometry(polyline, pen.Brush, pen.Width, pen.StrokeStyle);

			object a_pen = pen;
			LorlaRel.RTL.__Global.FreeObject(ref a_pen);
			pen = (Internal.PreparedPen)a_pen;
			polyline.Dispose();
		} // CanvasDrawPolyLine

		public override void CanvasDrawPolyLine(DRAROVEL_Point[] _points, int[] _parts)
		{
			// Same as the integer-point overload, with coordinates cast to float.
			global::SharpDX.Mathematics.Interop.RawVector2[] hbm = null;
			global::SharpDX.Direct2D1.PathGeometry polyline = new global::SharpDX.Direct2D1.PathGeometry(dxfactory);

			using ( global::SharpDX.Direct2D1.GeometrySink geo = polyline.Open() ) {
				geo.SetSegmentFlags( global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin );
				geo.SetFillMode( global::SharpDX.Direct2D1.FillMode.Winding );

				int max_i = ( _parts != null ? _parts.Length : 0 ) - 1 ;
				for (int i = 0 ; i <= max_i ; i++ ) {

					Array.Resize( ref hbm, _parts[ i ] );
					int n = 0;

					int idx = calcPartsIdx( _parts, i ) ;

					int max_j = idx + _parts[ i ] - 1 ;
					for ( int j = idx + 1 ; j <= max_j ; j++ ) {
						if ( ( _points[ j ].X == _points[ j - 1 ].X ) && ( _points[ j ].Y == _points[ j - 1 ].Y ) ) {
							continue ;
						} else {
							hbm[ n ] = new global::SharpDX.Mathematics.Interop.RawVector2( ( float )_points[ j ].X, ( float )_points[ j ].Y ) ;
							n += 1;
						}
					}

					if ( n < 1 )
						continue;

					Array.Resize(ref hbm, n);
					geo.BeginFigure(new global::SharpDX.Vector2( ( float )_points[ idx ].X, ( float )_points[ idx ].Y ), global::SharpDX.Direct2D1.FigureBegin.Filled);
					geo.AddLines( hbm ) ;
					geo.EndFigure(global::SharpDX.Direct2D1.FigureEnd.Open);
				}

				geo.Close();
			}

			Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Pen);

			rtCurrent.Target.DrawGeometry(polyline, pen.Brush, pen.Width, pen.StrokeStyle);

			object a_pen = pen;
			LorlaRel.RTL.__Global.FreeObject(ref a_pen);
			pen = (Internal.PreparedPen)a_pen;
			polyline.Dispose();
		} // CanvasDrawPolyLine

		public override void CanvasDrawRectangle(System.Drawing.Rectangle _rect)
		{
			// Fills unless the brush is Clear, then outlines unless the pen is Clear or has zero
			// width. The outline uses square caps and miter joins.
			global::SharpDX.RectangleF r = new global::SharpDX.RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
			if (rtCurrent.Brush.Style != DRAROVEL_BrushStyle.Clear)
			{
				Internal.PreparedBrush braa = new Internal.PreparedBrush(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Brush);

				rtCurrent.Target.FillRectangle(r, braa.Brush);

				object a_bra = braa;
				LorlaRel.RTL.__Global.FreeObject(ref a_bra);
				braa = (Internal.PreparedBrush)a_bra;
			}

			if ( ( rtCurrent.Pen.Style != DRAROVEL_PenStyle.Clear ) &&
				 ( rtCurrent.Pen.Width != 0 )
			   ) {
				Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources,
												rtCurrent.Pen.Color,
												DRAROVEL_BrushStyle.Solid,
												null,
												DRAROVEL_LineCap.Square,
												DRAROVEL_LineJoin.Miter,
												( float )rtCurrent.Pen.Width,
												rtCurrent.Pen.Style,
												PPI);

				rtCurrent.Target.DrawRectangle(r, pen.Brush, pen.Width, pen.StrokeStyle);

				object a_pen = pen;
				LorlaRel.RTL.__Global.FreeObject(ref a_pen);
				pen = (Internal.PreparedPen)a_pen;
			}
		} // CanvasDrawRectangle

		public override void CanvasDrawEllipse(int _x, int _y, int _width, int _height)
		{
			// Converts the bounding box to a center and radii: (10, 20, 30, 40) gives center (25,
			// 40) and radii 15 and 20.
			global::SharpDX.Direct2D1.Ellipse el = new global::SharpDX.Direct2D1.Ellipse( new global::SharpDX.Vector2(( float )( _x + _width / 2.0 ), ( float )( _y + _height / 2.0 )), ( float )( _width / 2.0 ), ( float )( _height / 2.0 ) );
			if (rtCurrent.Brush.Style != DRAROVEL_BrushStyle.Clear) {
				Internal.PreparedBrush braa = new Internal.PreparedBrush(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Brush);
				rtCurrent.Target.FillEllipse(el, braa.Brush);

				object a_bra = braa;
				LorlaRel.RTL.__Global.FreeObject(ref a_bra);
				braa = (Internal.PreparedBrush)a_bra;
			}

			if ( ( rtCurrent.Pen.Style != DRAROVEL_PenStyle.Clear ) &&
				 ( rtCurrent.Pen.Width != 0 )
			   ) {
				Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources,
									   rtCurrent.Pen);

				rtCurrent.Target.DrawEllipse(el, pen.Brush, pen.Width, pen.StrokeStyle);

				object a_pen = pen;
				LorlaRel.RTL.__Global.FreeObject(ref a_pen);
				pen = (Internal.PreparedPen)a_pen;
			}
		} // CanvasDrawEllipse

		public override void CanvasDrawPie(double _angle_0, double _angle_1, int _radius, int _origin_x, int _origin_y)
		{
			// Draws a pie slice from angles in radians, measured clockwise from straight up (x
			// uses sine, y uses minus cosine). A span of a full turn or more becomes a circle.
			global::SharpDX.Mathematics.Interop.RawVector2[] pieArray = null;
			// _radius is the pie's radius.
			int r = _radius;

			double segment;
			int velikost, i;
			double angle = _angle_1 - _angle_0;

			if (angle >= Math.PI * 2)
			{
				CanvasDrawEllipse(_origin_x - r, _origin_y - r, 2 * r, 2 * r);
				return;
			}

			// The vertex count is _angle_1 divided by ten degrees in radians, plus two, with a
			// minimum of four: _angle_1 = π/2 gives 9 + 2 = 11 vertices.
			velikost = Convert.ToInt32(_angle_1 / 0.17453292519943295) + 2;
			velikost = Math.Max(4, velikost);

			Array.Resize(ref pieArray, velikost);

			// Calculate the angle to be used between each vertex
			segment = angle / (velikost - 1);

			for (i = 0; i <= velikost - 1; i++)
			{
				double x = _origin_x + r * Math.Sin(_angle_0 + i * segment);
				double y = _origin_y - r * Math.Cos(_angle_0 + i * segment);

				pieArray[ i ] = new global::SharpDX.Mathematics.Interop.RawVector2( ( float )x, ( float )y ) ;
			}

			global::SharpDX.Direct2D1.PathGeometry polyline = new global::SharpDX.Direct2D1.PathGeometry(dxfactory) ;

			using (global::SharpDX.Direct2D1.GeometrySink geo = polyline.Open())
			{
				geo.SetSegmentFlags(global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin);
				geo.SetFillMode(global::SharpDX.Direct2D1.FillMode.Winding);
				// The figure starts at the center, runs through the arc points, and closes back to
				// the center.
				geo.BeginFigure(new global::SharpDX.Vector2(_origin_x, _origin_y), global::SharpDX.Direct2D1.FigureBegin.Filled);
				geo.AddLines(pieArray);
				geo.EndFigure(global::SharpDX.Direct2D1.FigureEnd.Closed);
				geo.Close();
			}

			if ( rtCurrent.Brush.Style != DRAROVEL_BrushStyle.Clear ) {
				Internal.PreparedBrush bra = new Internal.PreparedBrush(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Brush);
				rtCurrent.Target.FillGeometry(polyline, bra.Brush);
				object a_bra = bra;
				LorlaRel.RTL.__Global.FreeObject(ref a_bra);
				bra = (Internal.PreparedBrush)a_bra;
			}

			if ( ( rtCurrent.Pen.Style != DRAROVEL_PenStyle.Clear ) &&
				 ( rtCurrent.Pen.Width != 0 ) ) {
				Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Pen);
				rtCurrent.Target.DrawGeometry(polyline, pen.Brush, pen.Width, pen.StrokeStyle);
				object a_pen = pen;
				LorlaRel.RTL.__Global.FreeObject(ref a_pen);
				pen = (Internal.PreparedPen)a_pen;
			}

			polyline.Dispose();
		}

		public override void CanvasDrawArc(int _x, int _y, int _width, int _height, int _startX, int _startY, int _endX, int _endY)
		{
			// Draws an elliptical arc inside the box at _x, _y of the given size, counterclockwise
			// from the direction of the start point to the direction of the end point. The arc is
			// stroked only.
			global::SharpDX.Mathematics.Interop.RawVector2 center;
			global::SharpDX.Mathematics.Interop.RawVector2 startpoint;
			global::SharpDX.Mathematics.Interop.RawVector2 endpoint;

			global::SharpDX.Direct2D1.ArcSegment arc;

			arc = calcArc(_x, _y, _x + _width, _y + _height, _startX, _startY, _endX, _endY, out center, out startpoint, out endpoint);

			global::SharpDX.Direct2D1.PathGeometry polyline = new global::SharpDX.Direct2D1.PathGeometry(dxfactory);

			using (global::SharpDX.Direct2D1.GeometrySink geo = polyline.Open())
			{
				geo.SetSegmentFlags(global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin);
				geo.SetFillMode(global::SharpDX.Direct2D1.FillMode.Winding);
				geo.BeginFigure(startpoint, global::SharpDX.Direct2D1.FigureBegin.Filled);
				geo.AddArc(arc);
				geo.EndFigure(global::SharpDX.Direct2D1.FigureEnd.Open);
				geo.Close();
			}

			if ( ( rtCurrent.Pen.Style != DRAROVEL_PenStyle.Clear ) &&
				 ( rtCurrent.Pen.Width != 0 ) ) {
				Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Pen);
				rtCurrent.Target.DrawGeometry(polyline, pen.Brush, pen.Width, pen.StrokeStyle);
				object a_pen = pen;
				LorlaRel.RTL.__Global.FreeObject(ref a_pen);
				pen = (Internal.PreparedPen)a_pen;
			}

			polyline.Dispose();
		}

		public override void CanvasDrawArc(int _x, int _y, int _radius, float _startAngle, float _sweepAngle)
		{
			// Draws a circular arc of _radius about (_x, _y), with angles in degrees
			// counterclockwise from the positive x axis and screen y flipped. Start 0, sweep 90
			// and radius 10 at (50,50) run from (60,50) to (50,40).
			global::SharpDX.Vector2 startpoint;
			global::SharpDX.Vector2 endpoint;
			global::SharpDX.Direct2D1.PathGeometry polyline;
			global::SharpDX.Direct2D1.ArcSegment arc;

			float sin = 0;
			float cos = 0;
			arc.Size = new global::SharpDX.Size2F(_radius, _radius);
			// With equal radii, the rotation angle does not change the arc's shape.
			arc.RotationAngle = _sweepAngle;

			// Sweeps over 180 degrees need the large-arc flag.
			if (LorlaRel.RTL.__Global.Abs((double)_sweepAngle) > 180.0)
				arc.ArcSize = global::SharpDX.Direct2D1.ArcSize.Large;
			else
				arc.ArcSize = global::SharpDX.Direct2D1.ArcSize.Small;

			LorlaRel.RTL.__Global.SinCos((float)(_startAngle * Math.PI / 180.0), ref sin, ref cos);
			startpoint = new global::SharpDX.Vector2(cos * _radius + _x, _y - sin * _radius);
			LorlaRel.RTL.__Global.SinCos((float)((_startAngle + _sweepAngle) * Math.PI / 180.0), ref sin, ref cos);
			endpoint = new global::SharpDX.Vector2(cos * _radius + _x, _y - sin * _radius);
			arc.Point = endpoint;

			// Positive sweeps go counterclockwise on screen.
			if (_sweepAngle > 0)
				arc.SweepDirection = global::SharpDX.Direct2D1.SweepDirection.CounterClockwise;
			else
				arc.SweepDirection = global::SharpDX.Direct2D1.SweepDirection.Clockwise;

			polyline = new global::SharpDX.Direct2D1.PathGeometry(dxfactory);

			using (global::SharpDX.Direct2D1.GeometrySink geo = polyline.Open())
			{
				geo.SetSegmentFlags(global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin);
				geo.SetFillMode(global::SharpDX.Direct2D1.FillMode.Winding);
				geo.BeginFigure(startpoint, global::SharpDX.Direct2D1.FigureBegin.Filled);
				geo.AddArc(arc);
				geo.EndFigure(global::SharpDX.Direct2D1.FigureEnd.Open);
				geo.Close();
			}

			if ( ( rtCurrent.Pen.Style != DRAROVEL_PenStyle.Clear ) &&
				 ( rtCurrent.Pen.Width != 0 ) ) {
				Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Pen);
				rtCurrent.Target.DrawGeometry(polyline, pen.Brush, pen.Width, pen.StrokeStyle);
				object a_pen = pen;
				LorlaRel.RTL.__Global.FreeObject(ref a_pen);
				pen = (Internal.PreparedPen)a_pen;
			}

			polyline.Dispose();
		}

		public override void CanvasDrawPolygon(System.Drawing.Point[] _points)
		{
			// These convenience forms treat the whole array, or its first _count points, as a
			// single ring.
			CanvasDrawPolygon(_points, new int[] { ( _points != null ? _points.Length : 0) } );
		} // CanvasDrawPolygon

		public override void CanvasDrawPolygon(DRAROVEL_Point[] _points)
		{
			CanvasDrawPolygon(_points, new int[] { ( _points != null ? _points.Length : 0) } );
		} // CanvasDrawPolygon

		public override void CanvasDrawPolygon(System.Drawing.Point[] _points, int _count)
		{
			CanvasDrawPolygon(_points, new int[] { _count });
		} // CanvasDrawPolygon

		public override void CanvasDrawPolygon(DRAROVEL_Point[] _points, int _count)
		{
			CanvasDrawPolygon(_points, new int[] { _count });
		} // CanvasDrawPolygon

		public override void CanvasDrawPolygon(System.Drawing.Point[] _points, int[] _parts)
		{
			// Closed, filled counterpart of the polyline builder. Each part needs at least two
			// points after its start once repeats are dropped. The result is filled unless the
			// brush is Clear, and stroked unless the pen is Clear or has zero width.
			global::SharpDX.Mathematics.Interop.RawVector2[] hbm = null;
			global::SharpDX.Direct2D1.PathGeometry polygon = new global::SharpDX.Direct2D1.PathGeometry(dxfactory);

			using (global::SharpDX.Direct2D1.GeometrySink geo = polygon.Open())
			{
				geo.SetSegmentFlags(global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin);
				geo.SetFillMode(global::SharpDX.Direct2D1.FillMode.Winding);

				int max_i = ( _parts != null ? _parts.Length : 0 ) - 1;
				for (int i = 0; i <= max_i ; i++)
				{
					Array.Resize(ref hbm, _parts[i]);
					int n = 0;

					int idx = calcPartsIdx(_parts, i);

					int max_j = idx + _parts[i] - 1;
					for (int j = idx + 1; j <= max_j; j++)
					{
						if ((_points[j].X == _points[j - 1].X) && (_points[j].Y == _points[j - 1].Y))
						{
							continue;
						}
						else
						{
							hbm[n] = new global::SharpDX.Mathematics.Interop.RawVector2( _points[ j ].X, _points[ j ].Y ) ;
							n += 1;
						}
					}

					if (n < 2)
						continue;

					Array.Resize(ref hbm, n);
					geo.BeginFigure(new global::SharpDX.Vector2(_points[idx].X, _points[idx].Y), global::SharpDX.Direct2D1.FigureBegin.Filled);
					geo.AddLines(hbm);
					geo.EndFigure(global::SharpDX.Direct2D1.FigureEnd.Closed);
				}

				geo.Close();
			}

			if ( rtCurrent.Brush.Style != DRAROVEL_BrushStyle.Clear ) {
				Internal.PreparedBrush bra = new Internal.PreparedBrush(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Brush);
				rtCurrent.Target.FillGeometry(polygon, bra.Brush);
				object a_bra = bra;
				LorlaRel.RTL.__Global.FreeObject(ref a_bra);
				bra = (Internal.PreparedBrush)a_bra;
			}

			if ( ( rtCurrent.Pen.Style != DRAROVEL_PenStyle.Clear ) &&
				 ( rtCurrent.Pen.Width != 0 ) ) {
				Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Pen);
				rtCurrent.Target.DrawGeometry(polygon, pen.Brush, pen.Width, pen.StrokeStyle);
				object a_pen = pen;
				LorlaRel.RTL.__Global.FreeObject(ref a_pen);
				pen = (Internal.PreparedPen)a_pen;
			}

			polygon.Dispose();
		} // CanvasDrawPolygon

		public override void CanvasDrawPolygon(DRAROVEL_Point[] _points, int[] _parts)
		{
			// Same as the integer-point overload, with DRAROVEL_Point coordinates cast to float.
			global::SharpDX.Mathematics.Interop.RawVector2[] hbm = null;
			global::SharpDX.Direct2D1.PathGeometry polygon = new global::SharpDX.Direct2D1.PathGeometry(dxfactory);

			using (global::SharpDX.Direct2D1.GeometrySink geo = polygon.Open())
			{
				geo.SetSegmentFlags(global::SharpDX.Direct2D1.PathSegment.ForceRoundLineJoin);
				geo.SetFillMode(global::SharpDX.Direct2D1.FillMode.Winding);

				int max_i = ( _parts != null ? _parts.Length : 0 ) - 1 ;
				for (int i = 0 ; i <= max_i ; i++ ) {

					Array.Resize( ref hbm, _parts[ i ] );
					int n = 0;

					int idx = calcPartsIdx( _parts, i ) ;

					int max_j = idx + _parts[ i ] - 1 ;
					for ( int j = idx + 1 ; j <= max_j ; j++ ) {
						if ( ( _points[ j ].X == _points[ j - 1 ].X ) && ( _points[ j ].Y == _points[ j - 1 ].Y ) ) {
							continue ;
						} else {
							hbm[ n ] = new global::SharpDX.Mathematics.Interop.RawVector2( ( float )_points[ j ].X, ( float )_points[ j ].Y ) ;
							n += 1;
						}
					}

					if ( n < 2 )
						continue;

					Array.Resize( ref hbm, n );
					geo.BeginFigure(new global::SharpDX.Vector2( ( float )_points[ idx ].X, ( float )_points[ idx ].Y ), global::SharpDX.Direct2D1.FigureBegin.Filled);
					geo.AddLines( hbm );
					geo.EndFigure(global::SharpDX.Direct2D1.FigureEnd.Closed);
				}

				geo.Close();
			}

			if ( rtCurrent.Brush.Style != DRAROVEL_BrushStyle.Clear ) {
				Internal.PreparedBrush bra = new Internal.PreparedBrush(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Brush);
				rtCurrent.Target.FillGeometry(polygon, bra.Brush);
				object a_bra = bra;
				LorlaRel.RTL.__Global.FreeObject(ref a_bra);
				bra = (Internal.PreparedBrush)a_bra;
			}

			if ( ( rtCurrent.Pen.Style != DRAROVEL_PenStyle.Clear ) &&
				 ( rtCurrent.Pen.Width != 0 ) ) {
				Internal.PreparedPen pen = new Internal.PreparedPen(rtCurrent.Target, resourceCache as Internal.SharpDXResources, rtCurrent.Pen);
				rtCurrent.Target.DrawGeometry(polygon, pen.Brush, pen.Width, pen.StrokeStyle);
				object a_pen = pen;
				LorlaRel.RTL.__Global.FreeObject(ref a_pen);
				pen = (Internal.PreparedPen)a_pen;
			}

			polygon.Dispose();
		} // CanvasDrawPolygon

		public override void CanvasDrawBitmap(int[] _bmp, System.Drawing.Point _size, System.Drawing.Rectangle _dst, DRAROVEL_BitmapFormat _format, DRAROVEL_BitmapLinesOrder _order)
		{
			// Both forms forward to RenderBitmap with no handle.
			RenderBitmap(null, _bmp, _size, _dst, _format, _order);
		}

		public override void CanvasDrawBitmap(DRAROVEL_Bitmap _bmp, System.Drawing.Rectangle _dst)
		{
			RenderBitmap(null, _bmp, _dst, true);
		}

		public override void CanvasSetTransformation(double _angle, int _origin_x, int _origin_y)
		{
			// Rotates by the angle in radians about the origin, then translates to (_origin_x,
			// _origin_y). The matrix replaces any earlier transform instead of composing with it.
			global::SharpDX.Matrix3x2 mat;
			global::SharpDX.Matrix3x2.Rotation((float)_angle, out mat);

			mat.M31 = _origin_x;
			mat.M32 = _origin_y;

			rtCurrent.Target.Transform = mat;
		}

		public override void CanvasClearTransformation()
		{
			// Resets the transform to identity.
			rtCurrent.Target.Transform = global::SharpDX.Matrix3x2.Identity;
		}

		public override DRAROVEL_RendererAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_RendererSharpDX.MetaClass.Instance;
		}

		#region privates
		internal bool tryGetFontFamilyName( string _name )
		{
			// Builds the custom font collection on first use when a custom font list exists; if
			// building throws, it stays null and is tried again on a later call. Returns true only
			// when the collection contains the family.
			int index;
			bool result = false;
			if ( customFontCollection == null && __Global.CustomFontList != null ) {
				try {
					customFontCollection = new Internal.CustomFontCollection( wfactory, __Global.CustomFontList );
				} catch ( Exception ) {
					customFontCollection = null ;
				}
			}

			if ( customFontCollection != null &&
				 ( customFontCollection as Internal.CustomFontCollection ).GetCollection() != null &&
				 (bool)( customFontCollection as Internal.CustomFontCollection ).GetCollection().FindFamilyName( _name, out index ) )
				result = true;
			return result;
		}

		private static int calcPartsIdx( int[] _parts, int _i )
		{
			// Start index of part _i: sizes [3, 2, 4] give start indices 0, 3 and 5.
			int idx = 0 ;
			for ( int k = 0 ; k <= _i - 1 ; k++ )
				idx += _parts[ k ] ;
			return idx ;
		}

		private static global::SharpDX.Direct2D1.ArcSegment calcArc( int _x1, int _y1, int _x2, int _y2,
																	 int _startX, int _startY, int _endX, int _endY,
																	 out global::SharpDX.Mathematics.Interop.RawVector2 _center,
																	 out global::SharpDX.Mathematics.Interop.RawVector2 _start,
																	 out global::SharpDX.Mathematics.Interop.RawVector2 _end )
		{
			// Turns the box and two direction points into an arc segment, projecting the start and
			// end points onto the ellipse inscribed in the box along their directions from the
			// center. Example: the box (0,0)-(10,10) has center (5,5) and radii 4.5, and a start
			// point at (10,5) maps to (9.5,5).
			global::SharpDX.Vector2 pmin ;
			global::SharpDX.Vector2 pmax ;
			float ang_start ;
			float ang_end ;
			float sweep ;
			float rx2 ;
			float ry2 ;
			float tg2 ;
			global::SharpDX.Direct2D1.ArcSegment arc = default( global::SharpDX.Direct2D1.ArcSegment ) ;

			pmin.X = Math.Min( _x1, _x2 ) ;
			pmin.Y = Math.Min( _y1, _y2 ) ;
			pmax.X = Math.Max( _x1, _x2 ) ;
			pmax.Y = Math.Max( _y1, _y2 ) ;

			_center = new global::SharpDX.Mathematics.Interop.RawVector2( ( pmax.X + pmin.X ) / 2f, ( pmax.Y + pmin.Y ) / 2f ) ;

			// Angles are measured from the center toward each point with a half-pixel shift, then
			// turned into π minus that angle, which falls in the 0 to 2π range.
			ang_start = ( float )Math.Atan2( _center.Y - _startY - 0.5, _center.X - _startX - 0.5 ) ;
			ang_end   = ( float )Math.Atan2( _center.Y - _endY - 0.5, _center.X - _endX - 0.5 ) ;
			ang_start = ( float )( Math.PI - ang_start ) ;
			ang_end   = ( float )( Math.PI - ang_end ) ;

			sweep = ang_end - ang_start ;
			// A negative sweep beyond a small tolerance gets a full turn added, so the sweep
			// becomes positive.
			if ( ( sweep < 0 ) && ( -sweep > 0.001 ) )
				sweep = ( float )( sweep + 2 * Math.PI ) ;

			arc.RotationAngle = 0 ;
			if ( sweep > Math.PI )
				arc.ArcSize = global::SharpDX.Direct2D1.ArcSize.Large ;
			else
				arc.ArcSize = global::SharpDX.Direct2D1.ArcSize.Small ;
			arc.SweepDirection = global::SharpDX.Direct2D1.SweepDirection.CounterClockwise ;
			// Radii are half the box size minus half a pixel.
			arc.Size = new global::SharpDX.Size2F( ( pmax.X - pmin.X - 1f ) / 2f, ( pmax.Y - pmin.Y - 1f ) / 2f ) ;

			rx2 = arc.Size.Width * arc.Size.Width ;
			ry2 = arc.Size.Height * arc.Size.Height ;

			// The point on the ellipse along a direction with squared slope tg2 has |x| = sqrt(rx²
			// ry² / (ry² + rx² tg2)), and |y| follows from the ellipse equation. The angle's
			// quadrant then sets the signs.
			tg2 = ( _startY - _center.Y ) * ( _startY - _center.Y ) / ( ( _startX - _center.X ) * ( _startX - _center.X ) ) ;
			_start.X = ( float )Math.Sqrt( rx2 * ry2 / ( ry2 + rx2 * tg2 ) ) ;
			_start.Y = ( float )Math.Sqrt( ry2 * ( 1f - _start.X * _start.X / rx2 ) ) ;
			if ( ( ang_start < Math.PI / 2 ) || ( ang_start > 3 * Math.PI / 2 ) )
				_start.X = _center.X + _start.X ;
			else
				_start.X = _center.X - _start.X ;
			if ( ang_start > Math.PI )
				_start.Y = _center.Y + _start.Y ;
			else
				_start.Y = _center.Y - _start.Y ;

			tg2 = ( _endY - _center.Y ) * ( _endY - _center.Y ) / ( ( _endX - _center.X ) * ( _endX - _center.X ) ) ;
			_end.X = ( float )Math.Sqrt( rx2 * ry2 / ( ry2 + rx2 * tg2 ) ) ;
			_end.Y = ( float )Math.Sqrt( ry2 * ( 1f - _end.X * _end.X / rx2 ) ) ;
			if ( ( ang_end < Math.PI / 2 ) || ( ang_end > 3 * Math.PI / 2 ) )
				_end.X = _center.X + _end.X ;
			else
				_end.X = _center.X - _end.X ;
			if ( ang_end > Math.PI )
				_end.Y = _center.Y + _end.Y ;
			else
				_end.Y = _center.Y - _end.Y ;

			arc.Point = _end ;
			return arc ;
		} // calcArc

		internal void canvasEditingPointPrepareFont()
		{
			// Editing text style comes from the editor's point font.
			CanvasFont.Name  = Viewer.Editor.EditingPointsStyle.PointsFont.Name ;
			CanvasFont.Size  = Viewer.Editor.EditingPointsStyle.PointsFont.Size ;
			CanvasFont.Style = Viewer.Editor.EditingPointsStyle.PointsFont.Style ;
			CanvasFont.Color = Viewer.Editor.EditingPointsStyle.PointsFont.Color ;
		}

		internal void canvasEditingPointPrepareBrushActive()
		{
			// The active, inactive and selected handle styles copy brush and pen settings from the
			// editor's point styles.
			CanvasBrush.Color = Viewer.Editor.EditingPointsStyle.ActivePoints.BrushColor ;
			CanvasBrush.Style = Viewer.Editor.EditingPointsStyle.ActivePoints.BrushStyle ;
			CanvasPen.Color   = Viewer.Editor.EditingPointsStyle.ActivePoints.PenColor ;
			CanvasPen.Style   = Viewer.Editor.EditingPointsStyle.ActivePoints.PenStyle ;
			CanvasPen.Width   = Viewer.Editor.EditingPointsStyle.ActivePoints.PenWidth ;
		}

		internal void canvasEditingPointPrepareBrushInactive()
		{
			CanvasBrush.Color = Viewer.Editor.EditingPointsStyle.InactivePoints.BrushColor ;
			CanvasBrush.Style = Viewer.Editor.EditingPointsStyle.InactivePoints.BrushStyle ;
			CanvasPen.Color   = Viewer.Editor.EditingPointsStyle.InactivePoints.PenColor ;
			CanvasPen.Style   = Viewer.Editor.EditingPointsStyle.InactivePoints.PenStyle ;
			CanvasPen.Width   = Viewer.Editor.EditingPointsStyle.InactivePoints.PenWidth ;
		}

		internal void canvasEditingPointPrepareBrush3D( bool _hasZ )
		{
			// Olive marks a vertex with a Z value, red one without.
			if ( _hasZ )
				CanvasBrush.Color = DRAROVEL_Color.Olive ;
			else
				CanvasBrush.Color = DRAROVEL_Color.Red ;
		}

		internal void canvasEditingPointPrepareBrushSelect()
		{
			CanvasBrush.Color = Viewer.Editor.EditingPointsStyle.SelectedPoints.BrushColor ;
			CanvasBrush.Style = Viewer.Editor.EditingPointsStyle.SelectedPoints.BrushStyle ;
			CanvasPen.Color   = Viewer.Editor.EditingPointsStyle.SelectedPoints.PenColor ;
			CanvasPen.Style   = Viewer.Editor.EditingPointsStyle.SelectedPoints.PenStyle ;
			CanvasPen.Width   = Viewer.Editor.EditingPointsStyle.SelectedPoints.PenWidth ;
		}

		internal void rendEllipse( int _x1, int _y1, int _x2, int _y2 )
		{
			// Corners are inclusive, so the width and height are the differences plus one.
			CanvasDrawEllipse( _x1, _y1, _x2 - _x1 + 1, _y2 - _y1 + 1 ) ;
		}

		internal int getCanvasTextExtendX( string _text )
		{
			int result = CanvasTextExtent( _text ).X ;
			return result ;
		}

		internal void canvasEditingPointDrawText( int _x, int _y, string _text )
		{
			DRAROVEL_BrushStyle old_style ;
			DRAROVEL_PenStyle old_pen_style ;
			DRAROVEL_Color old_color ;
			System.Drawing.Point ext ;
			int margin ;

			// When the font and background colors match, the brush becomes Clear and no background
			// box is drawn.
			if ( Viewer.Editor.EditingPointsStyle.PointsFont.Color == Viewer.Editor.EditingPointsStyle.PointsBackground )
				CanvasBrush.Style = DRAROVEL_BrushStyle.Clear ;

			old_style = CanvasBrush.Style ;
			try
			{
				ext = CanvasTextExtent( _text ) ;
				if ( old_style != DRAROVEL_BrushStyle.Clear )
				{
					old_pen_style = CanvasPen.Style ;
					try
					{
						// The background box is padded by 15 twips on each side and drawn without
						// an outline.
						margin = TwipsToPixels( 15 ) ;
						CanvasPen.Style = DRAROVEL_PenStyle.Clear ;
						CanvasBrush.Color = Viewer.Editor.EditingPointsStyle.PointsBackground ;
						CanvasDrawRectangle( new System.Drawing.Rectangle( _x - margin, _y, ext.X + 2 * margin, ext.Y ) ) ;
					}
					finally
					{
						CanvasPen.Style = old_pen_style ;
					}
				}

				old_color = CanvasBrush.Color ;
				try
				{
					// The brush takes the font color while the text is drawn, and then its color
					// and style are restored.
					CanvasBrush.Color = CanvasFont.Color ;
					CanvasBrush.Style = DRAROVEL_BrushStyle.Solid ;
					CanvasDrawText( new System.Drawing.Rectangle( _x, _y, ext.X, ext.Y ), _text ) ;
				}
				finally
				{
					CanvasBrush.Color = old_color ;
				}
			}
			finally
			{
				CanvasBrush.Style = old_style ;
			}
		}
		#endregion privates
	}
}
