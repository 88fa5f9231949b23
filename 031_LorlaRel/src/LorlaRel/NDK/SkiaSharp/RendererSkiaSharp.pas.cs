namespace LorlaRel.NDK.SkiaSharp
{
	using global::SkiaSharp;
	using System.Windows.Forms;
	using System;
	using System.Drawing;
	using LorlaRel.NDK;
	using LorlaRel.RTL;

	/// <summary>
	/// SKE version of SkiaSharp vector renderer.
	/// </summary>
	public partial class DRAROVEL_RendererSkiaSharp : DRAROVEL_RendererAbstract
	{

		/// <summary>
		/// Meta class
		/// </summary>
		public class MetaClass : DRAROVEL_RendererAbstract.MetaClass
		{
			/// <summary>
			/// Meta class instance.
			/// </summary>
			public static readonly MetaClass Instance;
			/// <summary>
			/// Constructor
			/// </summary>
			protected internal MetaClass() {
				dz.M7xdy9o0nyDgeRAAAy();
				Internal.gSk.t6mT();
			}
			/// <summary>
			/// Class constructor
			/// </summary>
			static MetaClass() {
				dz.M7xdy9o0nyDgeRAAAy();
				Internal.gSk.t6mT();
				// Instance is created once here, and GetMetaClass returns this shared object for
				// every renderer instance.
				Instance = new DRAROVEL_RendererSkiaSharp.MetaClass();}
			/// <inheritdoc/>
			public override System.Type ActualType() { return typeof(DRAROVEL_RendererSkiaSharp); }
			/// <inheritdoc/>
			public override Object @new() { return new DRAROVEL_RendererSkiaSharp(); }
		}

		#region INTERNALS

		/// <summary>
		/// Holds an Internal.PenDashCache created in the constructor and freed in doDestroy;
		/// getPenPathEffect casts it back to look up dash effects by pen style and width.
		/// </summary>
		internal Object penEffectCache;

		/// <summary>
		/// Holds an Internal.BrushHatchCache with the same lifetime as penEffectCache;
		/// getBrushPattern casts it back to look up hatch bitmaps by style and colour.
		/// </summary>
		internal Object brushPatternCache;

		/// <summary>
		/// EGL display handle, passed with nativeSurface when doDestroy destroys the surface.
		/// </summary>
		internal IntPtr nativeDisplay;

		/// <summary>
		/// EGL surface handle, destroyed in doDestroy and then reset to IntPtr.Zero.
		/// </summary>
		internal IntPtr nativeSurface;

		/// <summary>
		/// A non-zero value is what makes doDestroy release the EGL context and surface; it is
		/// reset to IntPtr.Zero afterwards.
		/// </summary>
		internal IntPtr nativeContext;

		/// <summary>
		/// Chooses the canvas and colour for selection drawing once per pass: an existing
		/// selectionCanvas makes the call a no-op until AfterDraw clears it. With _direct false and
		/// a selection layer in the context, selections go to a separate bitmap of the same kind as
		/// the base map, created on demand. Otherwise they are drawn straight onto baseCanvas, and
		/// the selection colour's alpha is scaled by the transparency percentage instead.
		/// </summary>
		internal void prepareSelectionCanvas(bool _useTransparency, bool _direct)
		{
			if (selectionCanvas != null) return;
			int transparency;

			// Without a viewer the selection falls back to red at 60 percent; with one, the
			// viewer's colour is used, and its transparency setting only when _useTransparency is
			// set, 100 otherwise.
			if (Viewer != null) {
				selectionColor = Viewer.SelectionGisColor;
				if (_useTransparency)
					transparency = Viewer.SelectionTransparency;
				else
					transparency = 100;
			} else {
				selectionColor = DRAROVEL_Color.Red;
				transparency = 60;
			}

			// The base map's type decides the selection bitmap kind, so an SKBitmap base map gets
			// an SKBitmap layer and any other base map a System.Drawing bitmap.
			if (Context.BaseMap is SKBitmap) {
				if (!_direct && Context.SelectionOnDemand) {
					// On demand, a new width-by-height SKBitmap is handed to the context as its
					// selection layer and cleared before use.
					Context.AssignSelection(new SKBitmap(Width, Height,
						false), true);
					Internal.SkiaHelper.Clear(Context.Selection as SKBitmap);
				}
				if (!_direct && Context.Selection != null) {
					selectionCanvas = new T_CanvasEncapsulation(
						Context.Selection as SKBitmap, bitmapFlag);
				} else {
					// Example: a selection colour with alpha 255 and transparency 60 gives 255 *
					// 60 / 100 = 153; the integer division drops any fraction before the byte
					// cast.
					selectionCanvas = baseCanvas;
					selectionColor = DRAROVEL_Color.FromARGB(
						(byte)(selectionColor.A * transparency / 100),
						selectionColor.R, selectionColor.G, selectionColor.B);
				}
			} else {
				// System.Drawing branch: the context receives a transparent GDI bitmap from
				// CreateRendererTransparentBitmap instead, wrapped by T_CanvasEncapsulation like
				// the SKBitmap case.
				if (!_direct && Context.SelectionOnDemand)
					Context.AssignSelection(LorlaRel.RTL.__Global.CreateRendererTransparentBitmap(Width, Height), true);
				if (!_direct && Context.Selection != null)
					selectionCanvas = new T_CanvasEncapsulation(Context.Selection as System.Drawing.Bitmap, bitmapFlag);
				else {
					// Same alpha scaling as the SKBitmap branch whenever selections are drawn
					// directly on the base canvas.
					selectionCanvas = baseCanvas;
					selectionColor = DRAROVEL_Color.FromARGB((byte)(selectionColor.A * transparency / 100), selectionColor.R, selectionColor.G, selectionColor.B);
				}
			}

		}

		/// <summary>
		/// Picks the charts target lazily: a null or SKBitmap base map leads to an SKBitmap charts
		/// layer (Bgra8888, unpremultiplied), any other base map to a transparent System.Drawing
		/// bitmap. If the context still has no charts layer after the on-demand step, charts are
		/// drawn on baseCanvas itself, and AfterDraw then only drops the field instead of freeing
		/// it.
		/// </summary>
		internal void prepareChartsCanvas()
		{
			if (chartsCanvas != null) return;
			if (Context.BaseMap == null || Context.BaseMap is SKBitmap) {
				if (Context.ChartsOnDemand) {
					Context.AssignCharts(new SKBitmap(Width, Height,
						SKColorType.Bgra8888, SKAlphaType.Unpremul), true);
					Internal.SkiaHelper.Clear(Context.Charts as SKBitmap);
				}
				if (Context.Charts != null)
					chartsCanvas = new T_CanvasEncapsulation(
						Context.Charts as SKBitmap, bitmapFlag);
				else
					chartsCanvas = baseCanvas;
			} else {
				if (Context.ChartsOnDemand)
					Context.AssignCharts(LorlaRel.RTL.__Global.CreateRendererTransparentBitmap(Width, Height), true);
				if (Context.Charts != null)
					chartsCanvas = new T_CanvasEncapsulation(Context.Charts as System.Drawing.Bitmap, bitmapFlag);
				else
					chartsCanvas = baseCanvas;
			}

		}

		/// <summary>
		/// Same scheme as prepareChartsCanvas for the labels layer; RenderLabel calls it first, so
		/// labelsCanvas is set, possibly to baseCanvas, whenever labels are drawn.
		/// </summary>
		internal void prepareLabelsCanvas()
		{
			if (labelsCanvas != null) return;
			if (Context.BaseMap == null || Context.BaseMap is SKBitmap) {
				if (Context.LabelsOnDemand) {
					Context.AssignLabels(new SKBitmap(Width, Height,
						SKColorType.Bgra8888, SKAlphaType.Unpremul), true);
					Internal.SkiaHelper.Clear(Context.Labels as SKBitmap);
				}
				if (Context.Labels != null)
					labelsCanvas = new T_CanvasEncapsulation(
						Context.Labels as SKBitmap, bitmapFlag);
				else
					labelsCanvas = baseCanvas;
			} else {
				if (Context.LabelsOnDemand)
					Context.AssignLabels(LorlaRel.RTL.__Global.CreateRendererTransparentBitmap(Width, Height), true);
				if (Context.Labels != null)
					labelsCanvas = new T_CanvasEncapsulation(Context.Labels as System.Drawing.Bitmap, bitmapFlag);
				else
					labelsCanvas = baseCanvas;
			}

		}

		#endregion INTERNALS

		#region internal CanvasXXX
		/// <inheritdoc/>
		protected internal override DRAROVEL_Pen fget_CanvasPen()
		{
			// The pen, brush and font accessors read and write the state of currentCanvas, so
			// their meaning changes whenever a Render* method or an editor helper switches the
			// target canvas.
			DRAROVEL_Pen result = currentCanvas.Pen;
			return result;

		}

		/// <inheritdoc/>
		protected internal override void fset_CanvasPen(DRAROVEL_Pen _value)
		{
			currentCanvas.Pen = _value;
		}
		/// <summary>
		/// Getter of the current canvas brush.
		/// </summary>
		/// <returns>
		/// Brush instance
		/// </returns>
		protected internal override DRAROVEL_Brush fget_CanvasBrush()
		{
			DRAROVEL_Brush result = currentCanvas.Brush;
			return result;

		}

		/// <inheritdoc/>
		protected internal override void fset_CanvasBrush(DRAROVEL_Brush _value)
		{
			currentCanvas.Brush = _value;
		}
		/// <summary>
		/// Getter of the current canvas font.
		/// </summary>
		/// <returns>
		/// Font instance
		/// </returns>
		protected internal override DRAROVEL_Font fget_CanvasFont()
		{
			DRAROVEL_Font result = currentCanvas.Font;
			return result;

		}

		/// <inheritdoc/>
		protected internal override void fset_CanvasFont(DRAROVEL_Font _value)
		{
			currentCanvas.Font = _value;
		}
		/// <inheritdoc/>
		protected internal override String fget_Info()
		{
			// Fixed identification string; it does not depend on the current context.
			String result = "[DRAROVEL_RendererSkiaSharp:SkiaSharp.SKCanvas]";
			return result;

		}
		#endregion internal CanvasXXX

		#region Renderer
		/* device origin in screen coordinates */
		internal Point getDeviceOrigin()
		{
			DRAROVEL_Extent extent;
			int x, y;
			double xx, yy;
			Point result;

			// Without a source shape the origin is (0,0); otherwise it is the top-left corner of
			// the source shape's projected extent in screen pixels, which the point, line and
			// polygon code passes to setupPen and setupBrush as the pattern origin.
			if (sourceShape == null)
				result = new Point(0, 0);
			else {
				extent = (sourceShape as DRAROVEL_Shape).ProjectedExtent;
				xx = (extent.XMin + FExtentX) * FZoom;
				yy = (-extent.YMax + FExtentY) * FZoom;
				// Values at or below -0x40000000 (-1073741824) are clamped to that value before
				// rounding so the int casts stay in range; e.g. xx = -5e9 gives x = -1073741824
				// while yy is kept if above the limit.
				if (xx > -0x40000000 && yy > -0x40000000) {/*LONG_MIN/2*/
					x = (int)LorlaRel.RTL.__Global.RoundS(xx);
					y = (int)LorlaRel.RTL.__Global.RoundS(yy);
				} else {
					x = (int)LorlaRel.RTL.__Global.RoundS(System.Math.Max(xx, -0x40000000));/*LONG_MIN/2*/
					y = (int)LorlaRel.RTL.__Global.RoundS(System.Math.Max(yy, -0x40000000));/*LONG_MIN/2*/
				}
				result = new Point(x, y);
			}

			return result;
		}

		/* bitmap scaled to the device and shifted to the shape origin */
		internal SKBitmap prepareTiledBitmap(DRAROVEL_Shape _shape, SKBitmap _bitmap)
		{
			// Returns a new bitmap, owned by the caller, holding _bitmap shifted with wrap-around
			// so its tiling lines up with the source shape instead of _shape. Unless
			// skipPpiScaling is set, the tile is first rescaled from 96 PPI to the renderer's PPI:
			// a 32x32 tile at 144 PPI becomes 48x48.
			DRAROVEL_Extent shape_extent, source_extent;
			int width = _bitmap.Width;
			int height = _bitmap.Height;
			double dx, dy, ox, oy;
			SKBitmap scaled, tiled;
			SKCanvas canvas;
			object obj;

			if (!skipPpiScaling && PPI != 96) {
				scaled = new SKBitmap(
					(int)LorlaRel.RTL.__Global.RoundS(width * PPI / 96.0),
					(int)LorlaRel.RTL.__Global.RoundS(height * PPI / 96.0), false);
				canvas = new SKCanvas(scaled);
				try {
					canvas.Clear(SKColors.Empty);
					canvas.DrawBitmap(_bitmap,
						new SKRect(0, 0, _bitmap.Width, _bitmap.Height),
						new SKRect(0, 0, scaled.Width, scaled.Height), null);
				} finally {
					// The temporary canvas is freed even if drawing throws; the rescaled bitmap
					// stays alive until the outer finally block.
					obj = canvas;
					LorlaRel.RTL.__Global.FreeObject(ref obj);
					canvas = obj as SKCanvas;
				}
				width = scaled.Width;
				height = scaled.Height;
			} else
				scaled = _bitmap;

			tiled = new SKBitmap(width, height, false);
			canvas = new SKCanvas(tiled);
			try {
				canvas.Clear(SKColors.Empty);
				if (_shape != null) {
					source_extent = (sourceShape as DRAROVEL_Shape).ProjectedExtent;
					shape_extent = _shape.ProjectedExtent;
					dx = (source_extent.XMin - shape_extent.XMin) * FZoom;
					dy = (shape_extent.YMin - source_extent.YMin) * FZoom;
				} else {
					dx = 0;
					dy = 0;
				}
				// ox and oy are the shift reduced to one tile: with width 32 and dx = 70, Int(70 /
				// 32) = 2 and ox = 70 - 64 = 6. A negative shift is moved up by one tile width or
				// height so it ends inside the tile.
				ox = dx - LorlaRel.RTL.__Global.Int(dx / width) * width;
				oy = dy - LorlaRel.RTL.__Global.Int(dy / height) * height;
				ox = LorlaRel.RTL.__Global.RoundS(ox);
				oy = LorlaRel.RTL.__Global.RoundS(oy);
				if (dx < 0)
					ox += width;
				if (dy < 0)
					oy += height;

				// The four draws copy the tile's quadrants crosswise, giving the tile rotated by
				// (ox, oy) with wrap-around. With ox = 6 and oy = 10 on a 32x32 tile, the top-left
				// 6x10 area receives the source's corner (26,22)-(32,32), and the source's
				// (0,0)-(26,22) lands at (6,10).
				canvas.DrawBitmap(scaled,
					new SKRect((float)(width - ox), (float)(height - oy), width, height),
					new SKRect(0, 0, (float)ox, (float)oy), null);
				canvas.DrawBitmap(scaled,
					new SKRect(0, (float)(height - oy), (float)(width - ox), height),
					new SKRect((float)ox, 0, width, (float)oy), null);
				canvas.DrawBitmap(scaled,
					new SKRect((float)(width - ox), 0, width, (float)(height - oy)),
					new SKRect(0, (float)oy, (float)ox, height), null);
				canvas.DrawBitmap(scaled,
					new SKRect(0, 0, (float)(width - ox), (float)(height - oy)),
					new SKRect((float)ox, (float)oy, width, height), null);
				return tiled;
			} finally {
				obj = canvas;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				canvas = obj as SKCanvas;
				// The rescaled copy is freed only when it is a separate bitmap; the caller's
				// _bitmap is never freed here.
				if ((object)scaled != (object)_bitmap) {
					obj = scaled;
					LorlaRel.RTL.__Global.FreeObject(ref obj);
					scaled = obj as SKBitmap;
				}
			}
		}

		internal SKPathEffect getPenPathEffect(DRAROVEL_PenStyle _style, int _width)
		{
			// Delegates to penEffectCache, keyed by the pen style and width in pixels.
			SKPathEffect result = (penEffectCache as Internal.PenDashCache)
				.GetDashEffect(_style, _width);
			return result;
		}

		internal SKBitmap getBrushPattern(DRAROVEL_BrushStyle _style, DRAROVEL_Color _color)
		{
			// Delegates to brushPatternCache, keyed by hatch style and colour.
			SKBitmap result = (brushPatternCache as Internal.BrushHatchCache)
				.GetHatchBitmap(_style, _color);
			return result;
		}

		internal void setupPen(T_CanvasEncapsulation _canvas,
			DRAROVEL_Color _color, DRAROVEL_PenStyle _style, DRAROVEL_Bitmap _bitmap, DRAROVEL_BrushStyle _pattern,
			Point _origin, DRAROVEL_LineCap _cap, DRAROVEL_LineJoin _join, int _width)
		{
			// Only fills in the canvas's SkiaPen description; the SkiaPen.Prepare call that
			// callers make afterwards applies it. A width of 0 forces the Clear style so nothing
			// is stroked, and a pen bitmap overrides the pattern, which is then set to Solid.
			// _origin anchors bitmap or pattern strokes, usually at the device origin of the
			// source shape.
			if (_width == 0)
				(_canvas.SkiaPen as Internal.SkiaPen)
					.Style = DRAROVEL_PenStyle.Clear;
			else
				(_canvas.SkiaPen as Internal.SkiaPen).Style = _style;
			if (_bitmap != null) {
				(_canvas.SkiaPen as Internal.SkiaPen).Bitmap = _bitmap;
				(_canvas.SkiaPen as Internal.SkiaPen).Pattern = DRAROVEL_BrushStyle.Solid;
			} else {
				(_canvas.SkiaPen as Internal.SkiaPen).Bitmap = null;
				(_canvas.SkiaPen as Internal.SkiaPen).Pattern = _pattern;
			}
			(_canvas.SkiaPen as Internal.SkiaPen).Width = _width;
			(_canvas.SkiaPen as Internal.SkiaPen).Color = _color;
			(_canvas.SkiaPen as Internal.SkiaPen).LineCap = _cap;
			(_canvas.SkiaPen as Internal.SkiaPen).LineJoin = _join;
			(_canvas.SkiaPen as Internal.SkiaPen).Origin = _origin;
		}

		internal void setupBrush(T_CanvasEncapsulation _canvas,
			DRAROVEL_Color _color, DRAROVEL_Bitmap _bitmap, DRAROVEL_BrushStyle _pattern, Point _origin)
		{
			// Same rule for the brush: a non-empty bitmap wins and the style becomes Solid;
			// otherwise the pattern style is used as given and the bitmap is cleared.
			if (!DRAROVEL_Bitmap.IsNilOrEmpty(_bitmap)) {
				(_canvas.SkiaBrush as Internal.SkiaBrush).Bitmap = _bitmap;
				(_canvas.SkiaBrush as Internal.SkiaBrush).Style = DRAROVEL_BrushStyle.Solid;
			} else {
				(_canvas.SkiaBrush as Internal.SkiaBrush).Bitmap = null;
				(_canvas.SkiaBrush as Internal.SkiaBrush).Style = _pattern;
			}
			// A colour equal to DRAROVEL_Color.RenderColor, compared by ARGB, is stored as
			// DRAROVEL_Color.None instead of being passed through.
			if (_color.ARGB == DRAROVEL_Color.RenderColor.ARGB)
				(_canvas.SkiaBrush as Internal.SkiaBrush).Color = DRAROVEL_Color
					.None;
			else
				(_canvas.SkiaBrush as Internal.SkiaBrush).Color = _color;
			(_canvas.SkiaBrush as Internal.SkiaBrush).Origin = _origin;
		}

		/// <summary>
		/// Converts a point size to pixels as size * PPI / 72 * FontScale / 100, at least 1 before
		/// rounding: size 10 at 96 PPI and scale 100 gives 13.33, stored as 13; size 10 at 144 PPI
		/// and scale 150 gives 30.
		/// </summary>
		internal void setupFont(T_CanvasEncapsulation _canvas, String _name,
			int _size, DRAROVEL_FontStyle _style, DRAROVEL_Color _color)
		{
			(_canvas.SkiaFont as Internal.SkiaFont).Name = _name;
			(_canvas.SkiaFont as Internal.SkiaFont).Size = (int)LorlaRel.RTL.__Global.RoundS(System.Math.Max(1,
				_size * (this.PPI / 72.0) * (this.FontScale / 100.0)));
			(_canvas.SkiaFont as Internal.SkiaFont).Style = _style;
			(_canvas.SkiaFont as Internal.SkiaFont).Color = _color;
		}

		internal void drawEllipse(int _left, int _top, int _right, int _bottom,
			T_CanvasEncapsulation _canvas)
		{
			// Fills first and then outlines the same rectangle, so the outline lies over the fill.
			SKRect nr2 = new SKRect(_left, _top, _right, _bottom);
			_canvas.FillOval(nr2);
			_canvas.DrawOval(nr2);
		}

		internal void strokePath(SKPath _path, DRAROVEL_Shape _shp)
		{
			// Draws only when usePen is set on currentCanvas, with the pen prepared against _shp.
			// A path of exactly two points is drawn as one line segment instead of as a path.
			if (currentCanvas.usePen) {
				(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(
					this, currentCanvas, _shp);
				if (_path.PointCount == 2)
					currentCanvas.DrawLine(_path[0], _path[1]);
				else
					currentCanvas.DrawPath(_path);
			}
		}

		/// <summary>
		/// Fills, then strokes, each step gated by useBrush and usePen; callers turn one flag off
		/// to get a fill-only or stroke-only pass from the same method.
		/// </summary>
		internal void fillAndStrokePath(SKPath _path, DRAROVEL_Shape _shp)
		{
			if (currentCanvas.useBrush) {
				(currentCanvas.SkiaBrush as Internal.SkiaBrush)
					.Prepare(this, currentCanvas, _shp);
				currentCanvas.FillPath(_path);
			}
			if (currentCanvas.usePen) {
				(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(
					this, currentCanvas, _shp);
				currentCanvas.DrawPath(_path);
			}
		}

		/// <summary>
		/// Builds the marker outline around _pt and fills and strokes it with the brush and pen the
		/// caller set up on the chosen canvas. For selections the style is ignored and a square of
		/// side isize is drawn on selectionCanvas; integer halving makes isize 9 span from -4 to
		/// +4, 8 pixels wide.
		/// </summary>
		internal void drawMarker(Point _pt, DRAROVEL_MarkerStyle _style, int _size,
			DRAROVEL_Shape _shp, bool _selection)
		{
			MarkerParams params_ = new MarkerParams();
			params_._pt = _pt;
			params_._style = _style;
			// The selection square goes onto the selection canvas, with its brush and pen.
			T_CanvasEncapsulation canvas = _selection ? selectionCanvas : currentCanvas;

			// A zero size draws nothing; from here on the path exists and is freed in the finally
			// block whatever happens.
			if (_size == 0) return;
			params_.isize = _size;
			params_.path = new SKPath();
			try {
				if (!_selection)
					buildMarkerPath(ref params_);
				if (_selection) // Square style as a selection shape
					params_.path.AddRect(new SKRect(params_._pt.X - params_.isize / 2,
						params_._pt.Y - params_.isize / 2,
						params_._pt.X + params_.isize / 2,
						params_._pt.Y + params_.isize / 2), SKPathDirection.Clockwise);
				if (canvas.useBrush) {
					(canvas.SkiaBrush as Internal.SkiaBrush)
						.Prepare(this, canvas, _shp);
					canvas.FillPath(params_.path);
				}
				if (canvas.usePen) {
					(canvas.SkiaPen as Internal.SkiaPen).Prepare(
						this, canvas, _shp);
					canvas.DrawPath(params_.path);
				}
			} finally {
				object obj = params_.path;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				params_.path = obj as SKPath;
			}
		}

		/// <summary>
		/// Requires a positive FZoom, otherwise Abort is called; a marker size of 0 skips the
		/// shape. sourceShape is set while drawing so getDeviceOrigin uses the source's extent, and
		/// cleared in finally. Exceptions thrown while drawing are caught and dropped, so the
		/// caller continues with the next shape.
		/// </summary>
		internal void renderPoint(DRAROVEL_ShapePoint _shp, DRAROVEL_ShapePoint _source, bool _selectionOnly)
		{
			PointParams params_ = new PointParams();
			params_._shp = _shp;
			params_.renderer = this;
			params_._selectionOnly = _selectionOnly;
			if (FZoom <= 0)
				LorlaRel.RTL.__Global.Abort();
			params_.params_marker = params_._shp.Params.Marker;
			if (params_.params_marker.Size == 0)
				return;
			sourceShape = _source;
			try {
				try {
					drawPointShape(ref params_);
				} catch (Exception) {
				}
			} finally {
				sourceShape = null;
			}

		}

		/// <summary>
		/// Same guard sequence as renderPoint, for shapes with several points.
		/// </summary>
		internal void renderMultiPoint(DRAROVEL_ShapeMultiPoint _shp, DRAROVEL_ShapeMultiPoint _source,
			bool _selectionOnly)
		{
			MultiPointParams params_ = new MultiPointParams();
			params_._shp = _shp;
			params_.renderer = this;
			params_._selectionOnly = _selectionOnly;
			if (FZoom <= 0)
				LorlaRel.RTL.__Global.Abort();
			params_.params_marker = params_._shp.Params.Marker;
			if (params_.params_marker.Size == 0)
				return;
			sourceShape = _source;
			try {
				try {
					drawMultiPointShape(ref params_);
				} catch (Exception) {
				}
			} finally {
				sourceShape = null;
			}

		}

		/// <summary>
		/// Besides the zoom check, editor mode sends the arc to renderEditorLines, which draws only
		/// the editing path without the line's own style. _outlineMode chooses the outline pass,
		/// the line pass or both in drawArcShape.
		/// </summary>
		internal void renderArc(DRAROVEL_ShapeArc _shp, DRAROVEL_ShapeArc _source, bool _selectionOnly,
			DRAROVEL_RendererMultipassMode _outlineMode)
		{
			ArcParams params_ = new ArcParams();
			params_._shp = _shp;
			params_.renderer = this;
			params_._selectionOnly = _selectionOnly;
			params_._outlineMode = _outlineMode;
			if (FZoom <= 0)
				LorlaRel.RTL.__Global.Abort();
			if (inEditorMode) {
				renderEditorLines(params_._shp);
				return;
			}
			params_.params_line = params_._shp.Params.Line;
			sourceShape = _source;
			try {
				try {
					drawArcShape(ref params_);
				} catch (Exception) {
				}
			} finally {
				sourceShape = null;
			}

		}

		/// <summary>
		/// Polygon counterpart of renderArc; RenderShape also routes MultiPatch shapes here.
		/// </summary>
		internal void renderPolygon(DRAROVEL_ShapePolygon _shp, DRAROVEL_ShapePolygon _source, bool _selectionOnly)
		{
			PolygonParams params_ = new PolygonParams();
			params_._shp = _shp;
			params_.renderer = this;
			params_._selectionOnly = _selectionOnly;
			if (FZoom <= 0)
				LorlaRel.RTL.__Global.Abort();
			if (inEditorMode) {
				renderEditorLines(params_._shp);
				return;
			}
			params_.params_area = params_._shp.Params.Area;
			sourceShape = _source;
			try {
				try {
					drawPolygonShape(ref params_);
				} catch (Exception) {
				}
			} finally {
				sourceShape = null;
			}
		}

		internal void renderComplex(DRAROVEL_ShapeComplex _shp, DRAROVEL_ShapeComplex _source, bool _selectionOnly,
			DRAROVEL_RendererMultipassMode _outlineMode)
		{
			// Each sub-shape goes back through the public RenderShape, so it gets the full canvas
			// choice and type dispatch, including nested complex shapes; all receive the same
			// _source.
			for (int i = 0, tmp = _shp.ShapesCount - 1; i <= tmp; i++)
				RenderShape(_shp.GetShape(i), _source, _selectionOnly, _outlineMode);
		}

		/// <summary>
		/// Places a label near the shape and draws it on currentCanvas. It returns early for hidden
		/// labels, empty text, text already registered as a duplicate (checked only when not tiled
		/// and duplicates are off), a label box with a non-positive side, or a converted font size
		/// below 1. The anchor is PointOnShape in pixels plus the label offset; positions allowed
		/// by the Position flags are tried in a fixed order until tryLabelPosition accepts one.
		/// </summary>
		internal void renderShapeLabel(DRAROVEL_Shape _shp, bool _savePoints, ref Point[] _points)
		{
			LabelParams params_ = new LabelParams();
			params_.renderer = this;
			params_._shp = _shp;
			params_._savePoints = _savePoints;
			params_._points = _points;

			Point pt_anchor = new Point(0, 0);

			params_.params_label = params_._shp.Params.Labels;
			if (!(params_.params_label.Visible))
				return;
			params_.txt = params_._shp.GetLabel();
			if (LorlaRel.RTL.__Global.IsStringEmpty(params_.txt))
				return;
			if (!(FTiled) && params_.params_label.Duplicates == false && Viewer.LabelsReg.IsDuplicated(params_.txt))
				return;
			DRAROVEL_ParamsMarker marker = params_._shp.Params.Marker;
			params_.label_color = params_.params_label.Color;
			params_.label_alignment = params_.params_label.Alignment;
			DRAROVEL_LabelPosition label_position = params_.params_label.Position;
			// The label box starts as the configured width and height converted from twips; a
			// non-positive side ends the call before the font or the canvas transform is changed.
			params_.rct = LorlaRel.RTL.__Global.Rect(0, 0, TwipsToPixels(
				params_.params_label.Width), TwipsToPixels(params_.params_label
				.Height));
			if (params_.rct.Right - params_.rct.Left <= 0 || params_.rct.Bottom - params_.rct.Top <= 0)
				return;
			DRAROVEL_Point pt = params_._shp.PointOnShape();
			Point offset = this.getOffsetPoint(params_.params_label);
			params_.pt_origin_x = (int)(LorlaRel.RTL.__Global.RoundS((pt.X + FExtentX) * FZoom) + offset.X);
			params_.pt_origin_y = (int)(LorlaRel.RTL.__Global.RoundS((-pt.Y + FExtentY) * FZoom)
				 + offset.Y);
			// CanvasFont is the font of currentCanvas, which measureHtmlLabel and CanvasTextExtent
			// read later.
			this.CanvasFont.Name = params_.params_label.FontName;
			this.CanvasFont.Size = TwipsToPoints(params_.params_label.FontSize);
			this.CanvasFont.Style = params_.params_label.FontStyle;
			if (params_.params_label.FontColor.ARGB == DRAROVEL_Color.RenderColor.ARGB)
				this.CanvasFont.Color = DRAROVEL_Color.None;
			else
				this.CanvasFont.Color = params_.params_label.FontColor;
			if (this.CanvasFont.Size < 1)
				return;
			params_.angle = params_.params_label.Rotate;
			// In QGIS mode the viewer rotation is added only when RotateIndirect is set. GeoMedia
			// mode also adds it for any non-zero label angle. ArcMap always adds it.
			switch ((params_._shp.Layer.LabelingMode)) {
			case DRAROVEL_LabelingMode.QGIS:
				if (params_.params_label.RotateIndirect)
					params_.angle = params_.params_label.Rotate + Viewer.RotationAngle;
				break;
			case DRAROVEL_LabelingMode.GeoMedia:
				if (params_.params_label.RotateIndirect || (params_.angle != 0))
					params_.angle = params_.params_label.Rotate + Viewer.RotationAngle;
				break;
			case DRAROVEL_LabelingMode.ArcMap:
				params_.angle = params_.params_label.Rotate + Viewer.RotationAngle;
				break;
			}
			// A non-zero angle translates the canvas to the anchor and rotates it, and the angle's
			// sine and cosine are kept in params_ for the later steps. CanvasSetTransformation has
			// a single saved matrix, which the finally block restores.
			if (params_.angle != 0) {
				this.CanvasSetTransformation(params_.angle, params_.pt_origin_x,
					params_.pt_origin_y);
				params_.ssin = LorlaRel.RTL.__Global.Sin(params_.angle);
				params_.scos = LorlaRel.RTL.__Global.Cos(params_.angle);
			}
			try {
				pt_anchor.X = params_.rct.Right;
				pt_anchor.Y = params_.rct.Bottom;

				// The label is measured inside the configured box; measureHtmlLabel returns an
				// inclusive size, so rct is rebuilt with one pixel taken off each side length.
				pt_anchor = measureHtmlLabel(ref params_, params_.txt, pt_anchor, params_
					.label_alignment);

				params_.rct = new Rectangle(0, 0, pt_anchor.X - 1, pt_anchor.Y - 1);
				if (params_.rct.Right - params_.rct.Left <= 0 || params_.rct.Bottom - params_.rct.Top <= 0)
					return;
				Point size = this.CanvasTextExtent(params_.txt);
				// If the measured size exceeds the configured box, the anchor is clamped back to
				// the box size in pixels.
				if (params_.rct.Right > TwipsToPixels(params_.params_label.Width))
					pt_anchor.X = TwipsToPixels(params_.params_label.Width);
				if (params_.rct.Bottom > TwipsToPixels(params_.params_label.Height))
					pt_anchor.Y = TwipsToPixels(params_.params_label.Height);
				// gap keeps the label clear of what is drawn at the anchor: for points and
				// multipoints it is half the marker size plus its outline width, otherwise 0; a
				// chart with values widens it to half the chart size if that is larger, and the
				// label's own outline width is added last.
				switch ((params_._shp.ShapeType)) {
				case DRAROVEL_ShapeType.Point:
				case DRAROVEL_ShapeType.MultiPoint:
					params_.gap = TwipsToPixels(marker.Size) / 2;
					params_.gap += TwipsToPixels(marker.OutlineWidth);
					break;
				default:
					params_.gap = 0;
					break;
				}
				if (params_._shp.Params.Chart.Size != 0 && (!LorlaRel.RTL.__Global.IsStringEmpty(params_._shp.Params.Chart.Values))) {
					int i = TwipsToPixels(params_._shp.Params.Chart.Size) / 2;
					if (i > params_.gap)
						params_.gap = i;
				}
				params_.gap += TwipsToPixels(params_.params_label.OutlineWidth);
				// Positions are tried in this fixed priority, not in flag order: MiddleCenter,
				// MiddleRight, MiddleLeft, UpCenter, DownCenter, UpRight, UpLeft, DownRight,
				// DownLeft; the first accepted one ends the method.
				if ((label_position & DRAROVEL_LabelPosition.MiddleCenter) != 0)
					if (tryLabelPosition(ref params_, DRAROVEL_LabelPosition.MiddleCenter))
						return;
				if ((label_position & DRAROVEL_LabelPosition.MiddleRight) != 0)
					if (tryLabelPosition(ref params_, DRAROVEL_LabelPosition.MiddleRight))
						return;
				if ((label_position & DRAROVEL_LabelPosition.MiddleLeft) != 0)
					if (tryLabelPosition(ref params_, DRAROVEL_LabelPosition.MiddleLeft))
						return;
				if ((label_position & DRAROVEL_LabelPosition.UpCenter) != 0)
					if (tryLabelPosition(ref params_, DRAROVEL_LabelPosition.UpCenter))
						return;
				if ((label_position & DRAROVEL_LabelPosition.DownCenter) != 0)
					if (tryLabelPosition(ref params_, DRAROVEL_LabelPosition.DownCenter))
						return;
				if ((label_position & DRAROVEL_LabelPosition.UpRight) != 0)
					if (tryLabelPosition(ref params_, DRAROVEL_LabelPosition.UpRight))
						return;
				if ((label_position & DRAROVEL_LabelPosition.UpLeft) != 0)
					if (tryLabelPosition(ref params_, DRAROVEL_LabelPosition.UpLeft))
						return;
				if ((label_position & DRAROVEL_LabelPosition.DownRight) != 0)
					if (tryLabelPosition(ref params_, DRAROVEL_LabelPosition.DownRight))
						return;
				if ((label_position & DRAROVEL_LabelPosition.DownLeft) != 0)
					if (tryLabelPosition(ref params_, DRAROVEL_LabelPosition.DownLeft))
						return;
			} finally {
				// Runs on every exit from the try, including the early returns: removes the
				// rotation and hands the possibly updated point list back through the ref
				// parameter.
				if (params_.angle != 0)
					CanvasClearTransformation();

				_points = params_._points;
			}
		}

		internal void renderArcLabel(DRAROVEL_ShapeArc _shp, bool _savePoints, ref Point[] _points)
		{
			DRAROVEL_ParamsLabel params_label = _shp.Params.Labels;
			// Only Follow alignment draws text along the line, once per part through
			// GisDrawArcLabel; every other alignment is handled as an ordinary shape label.
			if (params_label.Alignment != DRAROVEL_LabelAlignment.Follow) {
				renderShapeLabel(_shp, _savePoints, ref _points);
				return;
			}

			String txt = _shp.GetLabel();
			for (int part = 0, tmp = _shp.GetNumParts() - 1; part <= tmp; part++)
				LorlaRel.NDK.__Global.GisDrawArcLabel(_shp, _shp, part, txt,
					FTiled, _savePoints, ref _points);
		}

		internal void renderEditorLines(DRAROVEL_Shape _shp)
		{
			EditorPathParams params_ = new EditorPathParams();
			params_._shp = _shp;
			params_.renderer = this;

			DRAROVEL_Shape shape = params_._shp;
			// Builds one path per part using pointTolerance and draws it in the editor's line
			// style on editorCanvas; parts that yield no points are skipped, and each part's path
			// is freed before the next one.
			if (shape == null)
				return;
			for (int part = 0, tmp = shape.GetNumParts() - 1; part <= tmp; part++) {
				params_.mypath = new SKPath();
				try {
					if (buildEditorPath(ref params_, pointTolerance, part) < 1)
						continue;

					drawEditorPath(ref params_);
				} finally {
					object obj = params_.mypath;
					LorlaRel.RTL.__Global.FreeObject(ref obj);
					params_.mypath = obj as SKPath;
				}
			}

		}

		internal void renderEditorPoints(DRAROVEL_Shape _shp)
		{
			DRAROVEL_Extent visibleextent;
			int r_ms;
			int num_points;
			double x = 0;
			double y = 0;
			int x1, y1, x2, y2, x3, y3, w;
			DRAROVEL_Point3D pt3d;

			// Draws vertex circles, optional vertex numbers and Z values for the edited shape.
			// Vertices outside the visible extent are skipped, and for polygons the inner loop
			// stops one vertex before each part's last.
			visibleextent = Viewer.VisibleExtent;

			// r_ms is the circle radius, 45 twips converted to pixels, and also the unit of the
			// spacing tests below.
			r_ms = TwipsToPixels(45);

			setEditorPointsFont();

			// Sentinels at -1000 let the first visible vertex pass both spacing tests.
			x2 = -1000;
			y2 = -1000;
			x3 = -1000;
			y3 = -1000;

			for (int part = 0, tmp = _shp.GetNumParts() - 1; part <= tmp; part++) {
				if (_shp.GetPartSize(part) <= 0)
					continue;

				if (_shp is DRAROVEL_ShapePolygon)
					num_points = _shp.GetPartSize(part) - 2;
				else
					num_points = _shp.GetPartSize(part) - 1;
				for (int point = 0, tmp_2 = num_points; point <= tmp_2; point++) {
					_shp.GetPointEx(part, point, ref x, ref y);
					pt3d = _shp.GetPoint3D(part, point);
					if ((x < visibleextent.XMin) || (x > visibleextent.XMax) || (y < visibleextent.YMin) || (y > visibleextent.YMax))
						continue;
					// convert to screen coordinates
					x1 = (int)LorlaRel.RTL.__Global.RoundS((x + FExtentX) * FZoom);
					y1 = (int)LorlaRel.RTL.__Global.RoundS((-y + FExtentY) * FZoom);

					// Vertices of the part being edited get the active style, all others the
					// inactive style.
					if (part == Viewer.Editor.Part)
						setActivePointsStyle();
					else
						setInactivePointsStyle();

					// A circle is drawn only if the vertex is at least 2 * r_ms away, by Manhattan
					// distance, from the last circle drawn, so dense vertices do not overlap; with
					// r_ms 3, a vertex 4 px right and 1 px down of the last circle is skipped.
					if (System.Math.Abs(x2 - x1) + System.Math.Abs(y1 - y2) >=
						2 * r_ms) {
						// draw circle
						x2 = x1;
						y2 = y1;
						drawCircle(x1 - r_ms + 1, y1 - r_ms + 1, x1 + r_ms - 1,
							y1 + r_ms - 1);

						// Numbers are thinned more: the vertex must also be at least 1.5 font
						// sizes away from the last numbered vertex.
						if (LorlaRel.RTL.__Global.Abs(x3 - x1) + LorlaRel.RTL.__Global.Abs(y1 - y3) >= 3 * System.Math.Abs(this.CanvasFont.Size / 2.0)) {
							x3 = x1;
							y3 = y1;
							if (Viewer.Editor.ShowPointsNumbers) {
								// draw number
								drawPointText(x1 + r_ms, y1 + r_ms, LorlaRel.RTL.__Global.IntToStr(point));
								if (Viewer.Editor.ShowPoints3D) {
									// draw aux word
									setZValueStyle(LorlaRel.RTL.__Global.Abs(pt3d.Z) > 1e-15);
									// The Z text is measured first: w is its width less two
									// 15-twip margins and one pixel, and the text starts at x1 - 2
									// * r_ms - w, 2 * r_ms above the vertex.
									w = getTextWidth(LorlaRel.RTL.__Global.Format("%.2f", new Object[]{
										pt3d.Z}));
									w = w - 2 * TwipsToPixels(15) - 1;
									// draw value
									drawPointText(x1 - (r_ms * 2) - w, y1 - r_ms * 2,
										LorlaRel.RTL.__Global.Format("%.2f", new Object[]{
											pt3d.Z}));
								}
							}
						}
					}
				}
			}
			// draw selected point (point being edited on)
			if ((Viewer.Editor.PointPos >= 0) && (Viewer.Editor.PointPos < _shp
				.GetPartSize(Viewer.Editor.Part))) {
				// The selected vertex is drawn after all others so its circle lies on top;
				// PointPos is checked against the size of the editor's current part.
				setSelectedPointStyle();
				_shp.GetPointEx(Viewer.Editor.Part, Viewer.Editor.PointPos, ref x,
					ref y);
				if (!((x < visibleextent.XMin) || (x > visibleextent.XMax) ||
					(y < visibleextent.YMin) || (y > visibleextent.YMax))) {
					// convert to screen coordinates
					x1 = (int)LorlaRel.RTL.__Global.RoundS((x + FExtentX) * FZoom);
					y1 = (int)LorlaRel.RTL.__Global.RoundS((-y + FExtentY) * FZoom);
					// draw circle
					drawCircle(x1 - r_ms + 1, y1 - r_ms + 1, x1 + r_ms - 1,
						y1 + r_ms - 1);
				}
			}

		}

		internal void renderEditorShape(Object _context, DRAROVEL_Shape _shp)
		{
			EditorCanvasParams params_ = new EditorCanvasParams();
			params_.renderer = this;
			params_._context = _context;
			T_CanvasEncapsulation bak;

			// Only an SKCanvas context is drawn on, and empty shapes are ignored.
			// beginEditorCanvas wraps the context as editorCanvas and makes it current; while
			// inEditorMode is set, RenderShape targets editorCanvas and renderArc and
			// renderPolygon draw editor lines. The finally block clears the mode, restores
			// currentCanvas and frees editorCanvas.
			if (!(params_._context is SKCanvas))
				return;
			if (_shp.IsEmpty)
				return;
			bak = this.currentCanvas;
			beginEditorCanvas(ref params_);

			inEditorMode = true;
			try {
				// Only lines and polygons get their edges drawn; other shape types get just the
				// vertex and edge-length overlays.
				if ((_shp.ShapeType == DRAROVEL_ShapeType.Arc) || (_shp.ShapeType == DRAROVEL_ShapeType.Polygon))
					_shp.Draw();

				renderEditorPoints(_shp);

				renderEdgeLengths(_shp);
			} finally {
				inEditorMode = false;
				this.currentCanvas = bak;
				endEditorCanvas(ref params_);
			}
		}

		internal void renderEdgeLengths(DRAROVEL_Shape _shp)
		{
			int num_points;
			int r_ms, x1, y1, x2, y2, xx, yy, mx, my, w;
			double x = 0;
			double y = 0;
			DRAROVEL_Point3D pt3d;

			DRAROVEL_Point3D pt3d_old = new DRAROVEL_Point3D();
			double dst;
			double angle;
			String punits;

			EdgeLengthParams params_ = new EdgeLengthParams();
			params_.renderer = this;
			params_._shp = _shp;

			// Writes each edge's length at its midpoint when ShowEdgesLengths is on. A vertex is
			// considered only if it is 2 * r_ms from the last considered one, and labelled only if
			// it is also two font sizes from the last labelled one; lengths are measured between
			// consecutive labelled vertices, so vertices thinned out merge their edges into one.
			if (!Viewer.Editor.ShowEdgesLengths)
				return;

			r_ms = TwipsToPixels(45);

			bool is_follow = Viewer.Editor.EditingEdgeLengthsStyle.FollowEdgeAngle;

			// Chooses display units and the layer's coordinate system once, before looping over
			// the parts.
			prepareEdgeUnits(ref params_);

			x2 = -1000; y2 = -1000; xx = -1000; yy = -1000;

			for (int part = 0, tmp = params_._shp.GetNumParts() - 1; part <= tmp; part++) {
				if (params_._shp.GetPartSize(part) <= 0)
					continue;

				num_points = params_._shp.GetPartSize(part) - 1;
				int i = 0;

				for (int point = 0, tmp_2 = num_points; point <= tmp_2; point++) {
					params_._shp.GetPointEx(part, point, ref x, ref y);
					// convert to screen coordinates
					x1 = (int)LorlaRel.RTL.__Global.RoundS((x + FExtentX) * FZoom);
					y1 = (int)LorlaRel.RTL.__Global.RoundS((-y + FExtentY) * FZoom);

					if (System.Math.Abs(x2 - x1) + System.Math.Abs(y1 - y2) >=
						2 * r_ms) {
						x2 = x1;
						y2 = y1;

						if (System.Math.Abs(xx - x1) + System.Math.Abs(y1 - yy) >=
							2 * System.Math.Abs(editorCanvas.Font.Size)) {
							// The midpoint uses integer division between the previous labelled
							// vertex and this one: (10,20) and (31,40) give (20,30).
							mx = (xx + x1) / 2;
							my = (yy + y1) / 2;
							xx = x1;
							yy = y1;
							pt3d = params_._shp.GetPoint3D(part, point);

							// i counts labelled vertices in the part, so the first one only
							// records pt3d_old and lengths start at the second.
							if ((params_.lcs != null) && (i > 0)) {
								dst = getEdgeDistance(ref params_, LorlaRel.NDK.__Global
									.GisPoint2DFrom3D(pt3d_old), LorlaRel.NDK.__Global.GisPoint2DFrom3D(pt3d));

								punits = params_.lcs_units.AsLinear(dst, true);

								setupEdgeLengthStyle(ref params_);

								w = getEdgeTextWidth(ref params_, punits) / 2;

								// In follow mode the text is rotated along the edge. The atan2
								// arguments are swapped by direction so the angle stays between
								// -π/2 and π/2 and the text never reads upside down; it is drawn
								// centred at (-w, 0) in the frame rotated around the midpoint.
								if (is_follow) {
									if (mx > x1)
										angle = LorlaRel.RTL.__Global.ArcTan2((double)(my - y1), (double)(mx - x1));
									else
										angle = LorlaRel.RTL.__Global.ArcTan2((double)(y1 - my), (double)(x1 - mx));
									setEdgeTransformation(ref params_, angle, mx, my);
									drawEdgeLength(ref params_, -w, 0, punits);
									clearEdgeTransformation(ref params_);
								} else
									drawEdgeLength(ref params_, mx - w, my, punits);
							}
							pt3d_old = pt3d;
							i = i + 1;
						}
					}
				}
			}

		}
		#endregion Renderer

		/// <inheritdoc/>
		protected internal override void doDestroy()
		{
			{
				// Frees both caches first, then, if an EGL context exists, clears the current
				// binding, destroys the context and then the surface; the base class cleanup runs
				// last.
				object __OBJECT = penEffectCache;
				LorlaRel.RTL.__Global.FreeObject(ref __OBJECT);
				penEffectCache = __OBJECT;
			}
			{
				object __OBJECT1 = brushPatternCache;
				LorlaRel.RTL.__Global.FreeObject(ref __OBJECT1);
				brushPatternCache = __OBJECT1;
			}

			if (nativeContext != IntPtr.Zero) {
				Internal.EglRelease.MakeCurrent(IntPtr.Zero, IntPtr.Zero);

				Internal.EglRelease.DestroyContext(nativeContext);
				nativeContext = IntPtr.Zero;

				Internal.EglRelease.DestroySurface(nativeDisplay, nativeSurface);
				nativeSurface = IntPtr.Zero;
			}

			base.doDestroy();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public DRAROVEL_RendererSkiaSharp() : base()
		{
			dz.M7xdy9o0nyDgeRAAAy();
			Internal.gSk.t6mT();
			// Each renderer owns new dash and hatch caches, freed in doDestroy; the flags start
			// off, so no flash, paint-extra or bitmap mode applies until set.
			penEffectCache = new Internal.PenDashCache();
			brushPatternCache = new Internal.BrushHatchCache();
			flashMode = false;
			inPaintExtra = false;
			bitmapFlag = false;

			SKImageInfo info = new SKImageInfo(1, 1, SKColorType.Bgra8888, SKAlphaType.Premul);

			LorlaRel.NDK.__Global.SelfRegisterRenderers();
		}

		/// <inheritdoc/>
		public override DRAROVEL_RendererAbstract CreateInstance()
		{
			DRAROVEL_RendererAbstract result = new DRAROVEL_RendererSkiaSharp();
			return result;
		}

		/// <inheritdoc/>
		public override void CreateContext(IGIS_ViewerParent _parent, IGIS_Viewer _viewer,
			DRAROVEL_RendererContext _context, Point _shift, int _width, int _height,
			int _ppi, int _fontscale)
		{
			// After the base class call, RestoreContext builds baseCanvas from the context's base
			// map.
			base.CreateContext(_parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale);
			RestoreContext();
		}

		/// <inheritdoc/>
		public override void CreateContext(IGIS_ViewerParent _parent, IGIS_Viewer _viewer,
			DRAROVEL_RendererContext _context, Point _shift, int _width, int _height,
			int _ppi, int _fontscale, Rectangle _tilerect)
		{
			base.CreateContext(_parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale, _tilerect);
			RestoreContext();
		}

		/// <summary>
		/// Create a context which draws directly on the native draw context.
		/// </summary>
		public void CreateContextEx(IGIS_ViewerParent _parent, IGIS_Viewer _viewer,
			DRAROVEL_RendererContext _context, Point _shift, int _width, int _height,
			int _ppi, int _fontscale)
		{
			// Like CreateContext, but RestoreContextEx binds baseCanvas to
			// Context.NativeDrawContext instead of a base-map bitmap.
			base.CreateContext(_parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale);
			RestoreContextEx();
		}

		/// <inheritdoc/>
		public override void CreatePrinterContext(Object _canvas, int _width, int _height,
			int _ppi, int _fontscale)
		{
			base.CreatePrinterContext(_canvas, _width, _height, _ppi, _fontscale);
			// For printing, the given SKCanvas is wrapped directly and becomes both base and
			// current canvas.
			baseCanvas = new T_CanvasEncapsulation(_canvas as SKCanvas);
			currentCanvas = baseCanvas;
		}

		/// <inheritdoc/>
		public override void RestoreContext()
		{
			// Does nothing while a base canvas exists, so ReleaseContext must run before a new
			// context takes effect. With BaseMapOnDemand a cleared renderer-sized SKBitmap becomes
			// the base map; a System.Drawing base map is wrapped as such, anything else as an
			// SKBitmap. The per-context state is reset: no editor, transparent layer or source
			// shape, point tolerance 1 pixel and selection tolerance 2.
			if (baseCanvas != null)
				return;
			if (Context != null) {
				if (Context.BaseMapOnDemand) {
					Context.AssignBaseMap(new SKBitmap(Width, Height, false), true);
					Internal.SkiaHelper.Clear(Context.BaseMap as SKBitmap);
				}
				if (Context.BaseMap is System.Drawing.Bitmap)
					baseCanvas = new T_CanvasEncapsulation(Context.BaseMap as System.Drawing.Bitmap, bitmapFlag);
				else
					baseCanvas = new T_CanvasEncapsulation(Context.BaseMap as SKBitmap, bitmapFlag);
			}
			currentCanvas = baseCanvas;
			editorCanvas = null;
			transparentBitmap = null;
			transparentCanvas = null;
			sourceShape = null;
			pointTolerance = 1;
			selectionTolerance = 2;
		}

		/// <summary>
		/// Restore a context based on the native draw context.
		/// </summary>
		public void RestoreContextEx()
		{
			// Native variant: nothing happens without a NativeDrawContext, and the canvas wraps
			// that SKCanvas instead of a bitmap.
			if (baseCanvas != null)
				return;
			if (Context.NativeDrawContext == null)
				return;
			baseCanvas = new T_CanvasEncapsulation(Context.NativeDrawContext as SKCanvas);
			currentCanvas = baseCanvas;
			editorCanvas = null;
			transparentCanvas = null;
			sourceShape = null;
			pointTolerance = 1;
			selectionTolerance = 2;
		}

		/// <inheritdoc/>
		public override void ReleaseContext()
		{
			// Frees the base canvas wrapper and drops currentCanvas before the base class releases
			// its part; layer canvases are freed in AfterDraw instead.
			object obj = baseCanvas;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			baseCanvas = obj as T_CanvasEncapsulation;
			currentCanvas = null;
			base.ReleaseContext();
		}

		/// <inheritdoc/>
		public override void PrepareHourglassContext()
		{
		}

		/// <inheritdoc/>
		public override void AfterDraw()
		{
			// Finishes a drawing pass. Each layer canvas that was used is flushed, copied into the
			// context's System.Drawing bitmap when the layer is one, and freed; otherwise the
			// field is only reset to null, which also covers canvases that fell back to
			// baseCanvas. The prepare* methods then create fresh canvases next pass. The base
			// canvas is flushed and copied the same way only when drawing did not target a native
			// canvas.
			object obj;
			if (Context.Charts != null && chartsCanvas != null) {
				chartsCanvas.Flush(bitmapFlag);
				if (Context.Charts is System.Drawing.Bitmap)
					Internal.SkiaHelper.CopySKBitmapToGDIImage(chartsCanvas.Bitmap, Context.Charts as System.Drawing.Bitmap);
				obj = chartsCanvas;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				chartsCanvas = obj as T_CanvasEncapsulation;
			} else
				chartsCanvas = null;

			if (Context.Labels != null && labelsCanvas != null) {
				labelsCanvas.Flush(bitmapFlag);
				if (Context.Labels is System.Drawing.Bitmap)
					Internal.SkiaHelper.CopySKBitmapToGDIImage(labelsCanvas.Bitmap, Context.Labels as System.Drawing.Bitmap);
				obj = labelsCanvas;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				labelsCanvas = obj as T_CanvasEncapsulation;
			} else
				labelsCanvas = null;

			if (Context.Selection != null && selectionCanvas != null) {
				selectionCanvas.Flush(bitmapFlag);
				if (Context.Selection is System.Drawing.Bitmap)
					Internal.SkiaHelper.CopySKBitmapToGDIImage(selectionCanvas.Bitmap, Context.Selection as System.Drawing.Bitmap);
				obj = selectionCanvas;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				selectionCanvas = obj as T_CanvasEncapsulation;
			} else
				selectionCanvas = null;

			if (Context.NativeDrawContext == null) {
				baseCanvas.Flush(bitmapFlag);
				if (Context.BaseMap != null && Context.BaseMap is System.Drawing.Bitmap)
					Internal.SkiaHelper.CopySKBitmapToGDIImage(baseCanvas.Bitmap, Context.BaseMap as System.Drawing.Bitmap);
			}
		}

		/// <inheritdoc/>
		public override void LockTransparent(int _transparency)
		{
			// At 100 percent nothing changes. Otherwise drawing is redirected to a cleared,
			// renderer-sized transparent bitmap, and the percentage is kept on its canvas for
			// UnlockTransparent.
			if (_transparency == 100)
				return;
			transparentBitmap = new SKBitmap(Width, Height, false);
			transparentCanvas = new T_CanvasEncapsulation(transparentBitmap, bitmapFlag);
			transparentCanvas.Canvas.Clear(SKColors.Empty);
			transparentCanvas.transparency = _transparency;
			currentCanvas = transparentCanvas;
		}

		/// <inheritdoc/>
		public override void UnlockTransparent()
		{
			// Composites the transparent layer onto baseCanvas and frees it, then makes baseCanvas
			// current again; without a prior LockTransparent it returns at once.
			if (transparentBitmap == null)
				return;
			object obj;
			if (transparentCanvas != null) {
				SKPaint paint = new SKPaint();
				try {
					// The DstIn filter with white at alpha round(transparency * 255 / 100)
					// multiplies every pixel's alpha by that factor: 60 percent gives 153, so an
					// opaque pixel lands at 153/255 opacity.
					paint.ColorFilter = SKColorFilter.CreateBlendMode(
						SKColors.White.WithAlpha((byte)LorlaRel.RTL.__Global.RoundS(transparentCanvas.transparency * 255 / 100.0)),
						SKBlendMode.DstIn);
					baseCanvas.DrawBitmap(transparentBitmap,
						new SKRect(0, 0, transparentBitmap.Width, transparentBitmap.Height),
						new SKRect(0, 0, transparentBitmap.Width, transparentBitmap.Height), paint);
				} finally {
					paint.Dispose();
				}
				obj = transparentCanvas;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				transparentCanvas = obj as T_CanvasEncapsulation;
			}
			obj = transparentBitmap;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			transparentBitmap = obj as SKBitmap;
			currentCanvas = baseCanvas;
		}

		/// <inheritdoc/>
		public override void RenderShape(Object _shp, bool _selectionOnly = false,
			DRAROVEL_RendererMultipassMode _outlineMode = DRAROVEL_RendererMultipassMode.Single)
		{
			// Overload without a source shape; sourceShape stays null, so pattern origins fall
			// back to (0,0).
			RenderShape(_shp, null, _selectionOnly, _outlineMode);
		}

		/// <inheritdoc/>
		public override void RenderShape(Object _shp, Object _source, bool _selectionOnly = false,
			DRAROVEL_RendererMultipassMode _outlineMode = DRAROVEL_RendererMultipassMode.Single)
		{
			// Returns silently for a null shape or, outside editor mode, when no base canvas
			// exists. The target is the editor canvas in editor mode, else the transparent canvas
			// while LockTransparent is active, else the base canvas; the caller's currentCanvas is
			// restored afterwards. Shape types not listed in the switch draw nothing.
			if (_shp == null)
				return;
			if (!inEditorMode && baseCanvas == null)
				return;

			T_CanvasEncapsulation old_canvas = currentCanvas;
			if (inEditorMode)
				currentCanvas = editorCanvas;
			else if (transparentCanvas != null)
				currentCanvas = transparentCanvas;
			else
				currentCanvas = baseCanvas;
			try {
				switch ((_shp as DRAROVEL_Shape).ShapeType) {
				case DRAROVEL_ShapeType.Point:
					renderPoint(_shp as DRAROVEL_ShapePoint, _source as DRAROVEL_ShapePoint, _selectionOnly);
					break;
				case DRAROVEL_ShapeType.MultiPoint:
					renderMultiPoint(_shp as DRAROVEL_ShapeMultiPoint, _source as DRAROVEL_ShapeMultiPoint, _selectionOnly);
					break;
				case DRAROVEL_ShapeType.Arc:
					renderArc(_shp as DRAROVEL_ShapeArc, _source as DRAROVEL_ShapeArc, _selectionOnly, _outlineMode);
					break;
				case DRAROVEL_ShapeType.Polygon:
					renderPolygon(_shp as DRAROVEL_ShapePolygon, _source as DRAROVEL_ShapePolygon, _selectionOnly);
					break;
				case DRAROVEL_ShapeType.MultiPatch:
					renderPolygon(_shp as DRAROVEL_ShapeMultiPatch, _source as DRAROVEL_ShapeMultiPatch, _selectionOnly);
					break;
				case DRAROVEL_ShapeType.Complex:
					renderComplex(_shp as DRAROVEL_ShapeComplex, _source as DRAROVEL_ShapeComplex, _selectionOnly, _outlineMode);
					break;
				}
			} finally {
				currentCanvas = old_canvas;
			}
		}

		/// <inheritdoc/>
		public override void RenderLabel(Object _shp)
		{
			T_CanvasEncapsulation old_canvas;
			Point[] points = null;

			// Labels always go to labelsCanvas, prepared on first use; sourceShape is the labelled
			// shape for the duration, and the previous canvas is restored afterwards.
			prepareLabelsCanvas();
			old_canvas = currentCanvas;
			sourceShape = _shp;
			try {
				currentCanvas = labelsCanvas;
				switch ((_shp as DRAROVEL_Shape).ShapeType) {
				case DRAROVEL_ShapeType.Point:
				case DRAROVEL_ShapeType.MultiPoint:
				case DRAROVEL_ShapeType.Polygon:
				case DRAROVEL_ShapeType.MultiPatch:
				case DRAROVEL_ShapeType.Complex:
					renderShapeLabel(_shp as DRAROVEL_Shape, false, ref points);
					break;
				case DRAROVEL_ShapeType.Arc:
					renderArcLabel(_shp as DRAROVEL_ShapeArc, false, ref points);
					break;
				}
			} finally {
				sourceShape = null;
				currentCanvas = old_canvas;
			}
		}

		/// <inheritdoc/>
		public override void RenderLabel(Object _shp, ref Point[] _points)
		{
			// Variant that collects placement points: _points is emptied first and then passed to
			// the label routines with _savePoints set.
			prepareLabelsCanvas();
			T_CanvasEncapsulation old_canvas = currentCanvas;
			try {
				currentCanvas = labelsCanvas;
				Array.Resize(ref _points, 0);
				switch ((_shp as DRAROVEL_Shape).ShapeType) {
				case DRAROVEL_ShapeType.Point:
				case DRAROVEL_ShapeType.MultiPoint:
				case DRAROVEL_ShapeType.Polygon:
				case DRAROVEL_ShapeType.MultiPatch:
				case DRAROVEL_ShapeType.Complex:
					renderShapeLabel(_shp as DRAROVEL_Shape, true, ref _points);
					break;
				case DRAROVEL_ShapeType.Arc:
					renderArcLabel(_shp as DRAROVEL_ShapeArc, true, ref _points);
					break;
				}
			} finally {
				currentCanvas = old_canvas;
			}
		}

		/// <inheritdoc/>
		public override void RenderChart(Object _shp)
		{
			// Charts go to chartsCanvas, prepared on first use; renderChart does the drawing.
			prepareChartsCanvas();
			T_CanvasEncapsulation old_canvas = currentCanvas;
			try {
				currentCanvas = chartsCanvas;
				renderChart(_shp as DRAROVEL_Shape);
			} finally {
				currentCanvas = old_canvas;
			}
		}

		/// <inheritdoc/>
		public override void RenderShapeFlashed(Object _shp)
		{
			// flashMode is on only during this selection-only call, so prepareSelectionCanvas
			// ignores the viewer's transparency setting unless drawing happens inside PaintExtra.
			flashMode = true;
			try {
				RenderShape(_shp, true, DRAROVEL_RendererMultipassMode.Single);
			} finally {
				flashMode = false;
			}
		}

		/// <inheritdoc/>
		public override Object RenderBitmapBegin()
		{
			// No handle is needed: the RenderBitmap methods ignore _handle.
			return null;
		}

		/// <inheritdoc/>
		public override void RenderBitmapEnd(Object _handle)
		{
		}

		/// <inheritdoc/>
		public override void RenderBitmap(Object _handle, int[] _bmp, Point _size,
			Rectangle _dst, DRAROVEL_BitmapFormat _format, DRAROVEL_BitmapLinesOrder _order)
		{
			DRAROVEL_Bitmap bmp;
			int[] pixels = null;

			// Copies _size.X * _size.Y pixels into a temporary DRAROVEL_Bitmap locked with the
			// given format and line order, draws it without antialiasing and frees it.
			bmp = new DRAROVEL_Bitmap(_size.X, _size.Y);
			try {
				bmp.LockPixels(ref pixels, true, _format, _order);
				try {
					Array.Copy(_bmp, pixels, _size.X * _size.Y);
				} finally {
					bmp.UnlockPixels();
				}
				RenderBitmap(_handle, bmp, _dst, false);
			} finally {
				object obj = bmp;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				bmp = obj as DRAROVEL_Bitmap;
			}
		}

		/// <inheritdoc/>
		public override void RenderBitmap(Object _handle, DRAROVEL_Bitmap _bmp, Rectangle _dst,
			bool _antialias)
		{
			T_CanvasEncapsulation canvas;
			int[] pixels = null;

			// While a transparent layer is active it receives bitmaps; otherwise currentCanvas
			// does.
			if (transparentCanvas != null)
				canvas = transparentCanvas;
			else
				canvas = currentCanvas;

			SKBitmap bmp = new SKBitmap(_bmp.Width, _bmp.Height,
				SKColorType.Bgra8888, SKAlphaType.Unpremul);
			_bmp.LockPixels(ref pixels);
			try {
				IntPtr length;
				// The copy assumes the DRAROVEL pixel buffer matches the 32-bit BGRA layout of the new
				// bitmap.
				System.Runtime.InteropServices.Marshal.Copy(pixels, 0, bmp.GetPixels(out length), pixels.Length);
				canvas.DrawBitmap(bmp, new SKRect(0, 0, _bmp.Width, _bmp.Height),
					new SKRect(_dst.Left, _dst.Top, _dst.Right, _dst.Bottom));
			} finally {
				_bmp.UnlockPixels();
				object obj = bmp;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				bmp = obj as SKBitmap;
			}
		}

		/// <inheritdoc/>
		public override DRAROVEL_RendererAbstractCache PrepareBitmapCache(int[] _bmp,
			DRAROVEL_Extent _extent, Point _size, int _serial, DRAROVEL_BitmapFormat _format,
			DRAROVEL_BitmapLinesOrder _order)
		{
			DRAROVEL_Bitmap bmp;
			int[] pixels = null;
			// The pixels are copied once into a DRAROVEL_Bitmap stored in the returned cache;
			// RenderBitmapCache converts that bitmap to SkiaSharp on every draw.
			DRAROVEL_RendererAbstractCache result = new DRAROVEL_RendererSkiaSharpCache(_extent, _size, _serial);

			bmp = new DRAROVEL_Bitmap(_size.X, _size.Y, true);
			bmp.LockPixels(ref pixels, true, _format, _order);
			try {
				Array.Copy(_bmp, pixels, _size.X * _size.Y);
			} finally {
				bmp.UnlockPixels();
			}
			(result as DRAROVEL_RendererSkiaSharpCache).Bitmap = bmp;
			return result;
		}

		/// <inheritdoc/>
		public override void RenderBitmapCache(Object _handle, DRAROVEL_RendererAbstractCache _cache,
			Rectangle _dst)
		{
			T_CanvasEncapsulation canvas;

			if (transparentCanvas != null)
				canvas = transparentCanvas;
			else
				canvas = currentCanvas;

			// The cached bitmap holds a System.Drawing bitmap; a SkiaSharp copy of it is scaled
			// whole into the destination rectangle.
			SKBitmap bmp = Internal.SkiaHelper.GDIImageToSKBitmap(
				(_cache as DRAROVEL_RendererSkiaSharpCache).Bitmap.NativeBitmap as System.Drawing.Bitmap);
			try {
				canvas.DrawBitmap(bmp,
					new SKRect(0, 0, bmp.Width, bmp.Height),
					new SKRect(_dst.Left, _dst.Top, _dst.Right, _dst.Bottom));
			} finally {
				object obj = bmp;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				bmp = obj as SKBitmap;
			}
		}

		/// <inheritdoc/>
		public override void RenderEditor(Object _context)
		{
			// Draws only while the viewer's editor is editing a shape; the shape's layer is
			// pointed at this renderer before the overlay is drawn onto _context.
			if (Viewer != null && Viewer.Editor.InEdit && Viewer.Editor.CurrentShape != null) {
				(Viewer.Editor.CurrentShape as DRAROVEL_Shape).Layer.Renderer = this;
				renderEditorShape(_context, Viewer.Editor.CurrentShape as DRAROVEL_Shape);
			}
		}

		/// <inheritdoc/>
		public override void PaintExtra(Object _sender, Object _context, DRAROVEL_RendererEvent _event)
		{
			// Runs a paint event against this renderer on an external context. The base, current
			// and selection canvases are saved; preparePaintExtraContext installs a canvas for
			// _context, which then also serves as baseCanvas, and selectionCanvas is cleared so
			// selections are drawn directly. Everything is restored in finally, including the
			// context settings when _context was an SKCanvas.
			PaintExtraParams params_ = new PaintExtraParams();
			T_CanvasEncapsulation old_base, old_current, old_selection;

			params_.renderer = this;
			params_._context = _context;
			params_._sender = _sender;

			// A null event returns before any state is saved or changed.
			if (_event == null)
				return;

			old_base = baseCanvas;
			old_current = currentCanvas;
			old_selection = selectionCanvas;
			preparePaintExtraContext(ref params_);
			try {
				inPaintExtra = true;
				baseCanvas = currentCanvas;
				selectionCanvas = null;
				_event.Invoke(params_._sender, new DRAROVEL_RendererEventArgs(this, DRAROVEL_DrawMode.All));
			} finally {
				inPaintExtra = false;
				releasePaintExtraContext(ref params_);
				baseCanvas = old_base;
				currentCanvas = old_current;
				selectionCanvas = old_selection;
			}
		}

		/// <summary>
		/// Paint extra graphics by the framework graphics on the canvas.
		/// </summary>
		public void PaintExtraEx(Object _sender, Object _context, DRAROVEL_PaintEvent _event)
		{
			// Lets a handler draw with System.Drawing: it gets a Graphics on a transparent bitmap
			// the size of the sender's control, and the result is converted and drawn at (0,0) on
			// the SKCanvas. A null event or a non-SKCanvas context does nothing.
			PaintBitmapParams params_ = new PaintBitmapParams();
			params_._sender = _sender;
			params_._context = _context;

			if (_event != null && params_._context is SKCanvas) {
				beginPaintBitmap(ref params_);
				try {
					_event.Invoke(params_._sender, new DRAROVEL_PaintEventArgs(params_.gr));
				} finally {
					endPaintBitmap(ref params_);
				}
			}
		}

		/// <inheritdoc/>
		public override void Update()
		{
		}

		/// <inheritdoc/>
		public override void Flush()
		{
			// Flushes only the SKCanvas of the current target; layer bitmaps are copied out in
			// AfterDraw.
			currentCanvas.Canvas.Flush();
		}

		/// <inheritdoc/>
		public override void OnPaintDrawBackground(Object _canvas, DRAROVEL_Color _color)
		{
			if (_canvas == null)
				return;
			// The SKColor is built from the colour's R, G, B and A, so alpha is kept, and Clear
			// replaces every pixel with it.
			SKColor color = new SKColor(_color.R, _color.G, _color.B, _color.A);
			(_canvas as SKCanvas).Clear(color);
		}

		/// <inheritdoc/>
		public override int OnPaintGetBitmapWidth(Object _bmp)
		{
			return (_bmp as SKBitmap).Width;
		}

		/// <inheritdoc/>
		public override int OnPaintGetBitmapHeight(Object _bmp)
		{
			return (_bmp as SKBitmap).Height;
		}

		/// <inheritdoc/>
		public override void OnPaintPaintExtraEx(Object _sender, Object _context, DRAROVEL_PaintEvent _event)
		{
			PaintExtraEx(_sender, _context, _event);
		}

		/// <inheritdoc/>
		public override Object OnPaintCreateBitmap(int _width, int _height)
		{
			return new SKBitmap(_width, _height, false);
		}

		/// <inheritdoc/>
		public override Object OnPaintCreateCanvasForBitmap(Object _bitmap, DRAROVEL_Color _color)
		{
			// The returned canvas belongs to the caller and is cleared to _color right away.
			Object result = new SKCanvas(_bitmap as SKBitmap);
			SKColor color = new SKColor(_color.R, _color.G, _color.B, _color.A);
			(result as SKCanvas).Clear(color);
			return result;
		}

		/// <inheritdoc/>
		public override Object OnPaintBitmapToFrameworkBitmap(Object _bitmap)
		{
			// The framework bitmap here is the SKBitmap: GDI bitmaps are converted to it, and the
			// next two methods convert back.
			return Internal.SkiaHelper.GDIImageToSKBitmap(_bitmap as System.Drawing.Bitmap);
		}

		/// <inheritdoc/>
		public override Object OnPaintFrameworkBitmapToBitmap(Object _bitmap)
		{
			return Internal.SkiaHelper.SKBitmapToGDIImage(_bitmap as SKBitmap);
		}

		/// <inheritdoc/>
		public override void OnPaintFrameworkBitmapToBitmap(Object _srcBitmap, Object _dstBitmap)
		{
			Internal.SkiaHelper.CopySKBitmapToGDIImage(_srcBitmap as SKBitmap, _dstBitmap as System.Drawing.Bitmap);
		}

		/// <inheritdoc/>
		public override void OnPaintDrawBitmap(Object _canvas, Object _bitmap, RectangleF _rect)
		{
			SKBitmap bmp = _bitmap as SKBitmap;
			(_canvas as SKCanvas).DrawBitmap(bmp,
				new SKRect(0, 0, bmp.Width, bmp.Height),
				new SKRect(_rect.Left, _rect.Top, _rect.Right, _rect.Bottom), null);
		}

		/// <inheritdoc/>
		public override void OnPaintDrawBitmap(Object _canvas, Object _bitmap, int _transparency)
		{
			// Draws at the bitmap's own size at (0,0); _transparency is a percentage turned into a
			// DstIn alpha multiplier as in UnlockTransparent.
			SKBitmap bmp = _bitmap as SKBitmap;
			SKPaint paint = new SKPaint();
			try {
				paint.ColorFilter = SKColorFilter.CreateBlendMode(
					SKColors.White.WithAlpha((byte)LorlaRel.RTL.__Global.RoundS(_transparency * 255 / 100.0)),
					SKBlendMode.DstIn);
				(_canvas as SKCanvas).DrawBitmap(bmp,
					new SKRect(0, 0, bmp.Width, bmp.Height),
					new SKRect(0, 0, bmp.Width, bmp.Height), paint);
			} finally {
				paint.Dispose();
			}
		}

		/// <inheritdoc/>
		public override void OnPaintDrawBitmap(Object _canvas, Object _bitmap)
		{
			SKBitmap bmp = _bitmap as SKBitmap;
			(_canvas as SKCanvas).DrawBitmap(bmp,
				new SKRect(0, 0, bmp.Width, bmp.Height),
				new SKRect(0, 0, bmp.Width, bmp.Height), null);
		}

		/// <inheritdoc/>
		public override void OnPaintDrawBitmap(Object _canvas, Object _bitmap, int _transparency,
			RectangleF _rect)
		{
			// Same transparency filter, but the bitmap is scaled into _rect.
			SKBitmap bmp = _bitmap as SKBitmap;
			SKPaint paint = new SKPaint();
			try {
				paint.Color = SKColors.Black;
				paint.ColorFilter = SKColorFilter.CreateBlendMode(
					SKColors.White.WithAlpha((byte)LorlaRel.RTL.__Global.RoundS(_transparency * 255 / 100.0)),
					SKBlendMode.DstIn);
				(_canvas as SKCanvas).DrawBitmap(bmp,
					new SKRect(0, 0, bmp.Width, bmp.Height),
					new SKRect(_rect.Left, _rect.Top, _rect.Right, _rect.Bottom), paint);
			} finally {
				paint.Dispose();
			}
		}

		/// <inheritdoc/>
		public override bool OnPaintClearTopContextBaseMap(DRAROVEL_RendererContext _context,
			int _width, int _height)
		{
			// Returns true whenever the base map is an SKBitmap, clearing the context only when
			// the bitmap's size differs from _width by _height; for any other base map it returns
			// false and leaves the context alone.
			bool result = false;
			if (_context.BaseMap is SKBitmap) {
				if ((_context.BaseMap as SKBitmap).Width != _width ||
					(_context.BaseMap as SKBitmap).Height != _height)
					_context.Clear();
				result = true;
			}
			return result;
		}

		/// <inheritdoc/>
		public override bool OnPaintClearBitmap(Object _bitmap)
		{
			SKCanvas canvas;
			bool result = false;
			// Only SKBitmap objects are cleared to transparent; for anything else nothing happens
			// and false is returned.
			if (_bitmap is SKBitmap) {
				canvas = new SKCanvas(_bitmap as SKBitmap);
				try {
					canvas.Clear(SKColors.Empty);
				} finally {
					object obj = canvas;
					LorlaRel.RTL.__Global.FreeObject(ref obj);
					canvas = obj as SKCanvas;
				}
				result = true;
			}
			return result;
		}

		/// <inheritdoc/>
		public override void OnPaintCreateContextEx(IGIS_ViewerParent _parent, IGIS_Viewer _viewer,
			DRAROVEL_RendererContext _context, Point _shift, int _width, int _height,
			int _ppi, int _fontscale)
		{
			CreateContextEx(_parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale);
		}

		/// <inheritdoc/>
		public override Object OnPaintCopyBitmap(Object _bitmap)
		{
			// SKBitmap.Copy returns a new bitmap, which the caller owns.
			return (_bitmap as SKBitmap).Copy();
		}

		/// <inheritdoc/>
		public override bool OnPaintIsActive(IntPtr _handle)
		{
			return true;
		}

		/// <inheritdoc/>
		public override bool OnPaintValidBitmap(Object _bitmap)
		{
			// Valid means non-null with a positive width and height.
			return _bitmap != null && (_bitmap as SKBitmap).Width > 0 &&
				(_bitmap as SKBitmap).Height > 0;
		}

		/// <inheritdoc/>
		public override void OnPaintDrawTransparentControl(Object _context, Object _bitmap,
			int _x, int _y)
		{
			// Handles only an SKCanvas context with a System.Drawing bitmap: the bitmap is copied
			// into a temporary SKBitmap, drawn at (_x, _y), the canvas flushed and the copy
			// disposed.
			if (!(_context is SKCanvas))
				return;
			if (!(_bitmap is System.Drawing.Bitmap))
				return;
			SKBitmap bmp = copyBitmap(_bitmap as System.Drawing.Bitmap);
			try {
				(_context as SKCanvas).DrawBitmap(bmp, _x, _y, null);
				(_context as SKCanvas).Flush();
			} finally {
				bmp.Dispose();
			}
		}

		/// <inheritdoc/>
		public override Object CanvasNative()
		{
			// Returns the raw SKCanvas of whichever canvas is current, so the result changes with
			// RenderShape, RenderLabel and similar calls.
			return currentCanvas.Canvas;
		}

		/// <inheritdoc/>
		public override void CanvasFontMetrics(ref char _break_char, ref int _height,
			ref int _ascent, ref bool _true_type)
		{
		}

		/// <inheritdoc/>
		public override Point CanvasTextExtent(String _text)
		{
			SKRect bounds;
			SKFontMetrics metrics;
			Point result = new Point();

			// Returns the width from MeasureText and a height of |ascent| + descent of the
			// prepared font, both rounded. Empty text or a font size of 0 gives (0,0). A single
			// space is measured as the width of "I I" minus the width of "II", which isolates the
			// space's advance; its height is that of "I I".
			if (LorlaRel.RTL.__Global.IsStringEmpty(_text))
				return new Point(0, 0);
			if (_text == " ") {
				result = CanvasTextExtent("I I");
				result.X = result.X - CanvasTextExtent("II").X;
				return result;
			}
			if (currentCanvas.Font.Size == 0)
				return new Point(0, 0);

			// The font is applied from currentCanvas.Font on every call, so setupFont's size
			// conversion follows the current PPI and FontScale; Prepare receives the first
			// character of the text.
			setupFont(currentCanvas, currentCanvas.Font.Name, currentCanvas.Font.Size,
				currentCanvas.Font.Style, currentCanvas.Font.Color);
			(currentCanvas.SkiaFont as Internal.SkiaFont).Prepare(this, currentCanvas, _text[0]);
			bounds = SKRect.Empty;
			result.X = (int)LorlaRel.RTL.__Global.RoundS(currentCanvas.MeasureText(_text, ref bounds));
			metrics = (currentCanvas.SkiaFont as Internal.SkiaFont).paint.FontMetrics;
			result.Y = (int)LorlaRel.RTL.__Global.RoundS(Math.Abs((double)metrics.Ascent) + metrics.Descent);
			return result;
		}

		/// <inheritdoc/>
		public override void CanvasDrawText(Rectangle _rect, String _text)
		{
			// Draws one line of text starting at _rect.Left. The baseline comes from whichever
			// metric has the larger fractional part: top minus the negative ascent, or bottom
			// minus the descent. E.g. ascent -11.7 and descent 3.2: 0.7 > 0.2, so y = Top + 12.
			if (currentCanvas.Font.Size == 0)
				return;
			if (LorlaRel.RTL.__Global.IsStringEmpty(_text))
				return;
			setupFont(currentCanvas, currentCanvas.Font.Name, currentCanvas.Font.Size,
				currentCanvas.Font.Style, currentCanvas.Font.Color);
			(currentCanvas.SkiaFont as Internal.SkiaFont).Prepare(this, currentCanvas, _text[0]);
			SKFontMetrics metrics = (currentCanvas.SkiaFont as Internal.SkiaFont).paint.FontMetrics;
			int y;
			if (LorlaRel.RTL.__Global.Frac(Math.Abs((double)metrics.Ascent)) > LorlaRel.RTL.__Global.Frac(metrics.Descent))
				y = (int)(_rect.Top - LorlaRel.RTL.__Global.RoundS(metrics.Ascent));
			else
				y = (int)(_rect.Bottom - LorlaRel.RTL.__Global.RoundS(metrics.Descent));
			currentCanvas.DrawText(_text, _rect.Left, y);
		}

		/// <inheritdoc/>
		public override void CanvasDrawLine(int _x1, int _y1, int _x2, int _y2)
		{
			// Uses the current pen with a (0,0) origin and solid pattern. Odd widths shift the
			// line by half a pixel so the stroke covers whole pixels: a 1-pixel line at x = 10 is
			// drawn at 10.5 and fills column 10 only.
			setupPen(currentCanvas, currentCanvas.Pen.Color, currentCanvas.Pen.Style, null,
				DRAROVEL_BrushStyle.Solid, new Point(0, 0), currentCanvas.Pen.LineCap,
				currentCanvas.Pen.LineJoin, currentCanvas.Pen.Width);
			(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(this, currentCanvas, null);
			double shift;
			if (currentCanvas.Pen.Width % 2 == 0)
				shift = 0;
			else
				shift = 0.5;
			currentCanvas.DrawLine((float)(_x1 + shift), (float)(_y1 + shift),
				(float)(_x2 + shift), (float)(_y2 + shift));
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolyLine(Point[] _points)
		{
			// The polyline and polygon overloads without parts wrap all points in one part of the
			// full length (0 for null) and forward to the parts version.
			int[] parts = new int[1];
			parts[0] = _points != null ? _points.Length : 0;
			CanvasDrawPolyLine(_points, parts);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolyLine(DRAROVEL_Point[] _points)
		{
			int[] parts = new int[1];
			parts[0] = _points != null ? _points.Length : 0;
			CanvasDrawPolyLine(_points, parts);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolyLine(Point[] _points, int _count)
		{
			int[] parts = new int[1];
			parts[0] = _count;
			CanvasDrawPolyLine(_points, parts);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolyLine(DRAROVEL_Point[] _points, int _count)
		{
			int[] parts = new int[1];
			parts[0] = _count;
			CanvasDrawPolyLine(_points, parts);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolyLine(Point[] _points, int[] _parts)
		{
			// Each _parts entry is the number of points in one subpath, taken from _points in
			// order: parts {3, 2} draw points 0-2 as one line and 3-4 as another. Integer points
			// get the same half-pixel shift as CanvasDrawLine for odd pen widths.
			setupPen(currentCanvas, currentCanvas.Pen.Color, currentCanvas.Pen.Style, null,
				DRAROVEL_BrushStyle.Solid, new Point(0, 0), currentCanvas.Pen.LineCap,
				currentCanvas.Pen.LineJoin, currentCanvas.Pen.Width);
			(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(this, currentCanvas, null);
			double shift;
			if (currentCanvas.Pen.Width % 2 == 0)
				shift = 0;
			else
				shift = 0.5;
			SKPath path = new SKPath();
			try {
				int offset = 0;
				if (_parts != null) {
					for (int part = 0; part < _parts.Length; part++) {
						path.MoveTo((float)(_points[offset].X + shift), (float)(_points[offset].Y + shift));
						for (int i = 1; i < _parts[part]; i++)
							path.LineTo((float)(_points[offset + i].X + shift), (float)(_points[offset + i].Y + shift));
						offset += _parts[part];
					}
				}
				currentCanvas.DrawPath(path);
			} finally {
				object obj = path;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				path = obj as SKPath;
			}
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolyLine(DRAROVEL_Point[] _points, int[] _parts)
		{
			// Floating-point points are used as they are, without the half-pixel shift.
			setupPen(currentCanvas, currentCanvas.Pen.Color, currentCanvas.Pen.Style, null,
				DRAROVEL_BrushStyle.Solid, new Point(0, 0), currentCanvas.Pen.LineCap,
				currentCanvas.Pen.LineJoin, currentCanvas.Pen.Width);
			(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(this, currentCanvas, null);
			SKPath path = new SKPath();
			try {
				int offset = 0;
				if (_parts != null) {
					for (int part = 0; part < _parts.Length; part++) {
						path.MoveTo((float)_points[offset].X, (float)_points[offset].Y);
						for (int i = 1; i < _parts[part]; i++)
							path.LineTo((float)_points[offset + i].X, (float)_points[offset + i].Y);
						offset += _parts[part];
					}
				}
				currentCanvas.DrawPath(path);
			} finally {
				object obj = path;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				path = obj as SKPath;
			}
		}

		/// <inheritdoc/>
		public override void CanvasDrawRectangle(Rectangle _rect)
		{
			// Passes the four corners, closed back to the start, to CanvasDrawPolygon, which fills
			// with the current brush and, for a positive pen width, sets up the pen again itself
			// before stroking.
			setupPen(currentCanvas, currentCanvas.Pen.Color, currentCanvas.Pen.Style, null,
				DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Square,
				DRAROVEL_LineJoin.Miter, currentCanvas.Pen.Width);
			(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(this, currentCanvas, null);
			CanvasDrawPolygon(new Point[] {
				new Point(_rect.Left, _rect.Top),
				new Point(_rect.Right, _rect.Top),
				new Point(_rect.Right, _rect.Bottom),
				new Point(_rect.Left, _rect.Bottom),
				new Point(_rect.Left, _rect.Top)
			});
		}

		/// <inheritdoc/>
		public override void CanvasDrawEllipse(int _x, int _y, int _width, int _height)
		{
			// _width and _height are turned into right and bottom coordinates; brush and round pen
			// are prepared on currentCanvas before drawEllipse fills and outlines.
			setupBrush(currentCanvas, currentCanvas.Brush.Color, null, currentCanvas.Brush.Style,
				new Point(0, 0));
			(currentCanvas.SkiaBrush as Internal.SkiaBrush).Prepare(this, currentCanvas, null);
			setupPen(currentCanvas, currentCanvas.Pen.Color, currentCanvas.Pen.Style, null,
				DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Round,
				DRAROVEL_LineJoin.Round, currentCanvas.Pen.Width);
			(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(this, currentCanvas, null);
			drawEllipse(_x, _y, _x + _width, _y + _height, currentCanvas);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPie(double _angle_0, double _angle_1, int _radius,
			int _origin_x, int _origin_y)
		{
			ConeParams params_ = new ConeParams();
			DRAROVEL_LineCap old_cap = default(DRAROVEL_LineCap);
			DRAROVEL_LineJoin old_join = default(DRAROVEL_LineJoin);

			// _radius is the pie's radius on both axes. The rotation of π/2 sets where angle 0
			// points.
			generateConePoints(ref params_, _origin_x, _origin_y, _radius, _radius,
				_angle_0, _angle_1, Math.PI / 2, 30);
			// Round caps and joins are set only for this polygon and restored in finally even if
			// drawing throws. The origin is the polygon's last point, so closing the path yields a
			// wedge.
			try {
				old_cap = CanvasPen.LineCap;
				old_join = CanvasPen.LineJoin;
				CanvasPen.LineCap = DRAROVEL_LineCap.Round;
				CanvasPen.LineJoin = DRAROVEL_LineJoin.Round;
				CanvasDrawPolygon(params_.points);
			} finally {
				CanvasPen.LineCap = old_cap;
				CanvasPen.LineJoin = old_join;
			}
		}

		/// <inheritdoc/>
		public override void CanvasDrawArc(int _x, int _y, int _width, int _height,
			int _startX, int _startY, int _endX, int _endY)
		{
			// Start and end angles come from the vectors from the ellipse centre to the start and
			// end points, and the sweep end - start is negated for Skia. Centre (50,50), start
			// (100,50) and end (50,0) give start 0°, sweep -90°, so Skia receives +90°.
			setupPen(currentCanvas, currentCanvas.Pen.Color, currentCanvas.Pen.Style, null,
				DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Round,
				DRAROVEL_LineJoin.Round, currentCanvas.Pen.Width);
			(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(this, currentCanvas, null);
			PointF center = new PointF((float)(_x + _width / 2.0), (float)(_y + _height / 2.0));
			PointF radius = new PointF((float)(_width / 2.0), (float)(_height / 2.0));
			float start = (float)LorlaRel.RTL.__Global.ArcTan2(_startY - center.Y, _startX - center.X);
			float end = (float)LorlaRel.RTL.__Global.ArcTan2(_endY - center.Y, _endX - center.X);
			float sweep = end - start;
			float start_deg = (float)LorlaRel.RTL.__Global.RadToDeg(start);
			float sweep_deg = (float)LorlaRel.RTL.__Global.RadToDeg(sweep);
			currentCanvas.DrawArc(new SKRect(center.X - radius.X, center.Y - radius.Y,
				center.X + radius.X, center.Y + radius.Y), start_deg, -sweep_deg, false);
		}

		/// <inheritdoc/>
		public override void CanvasDrawArc(int _x, int _y, int _radius, float _startAngle,
			float _sweepAngle)
		{
			// The bounding box is _radius wide and high from (_x, _y); the sweep is negated as in
			// the other overload.
			setupPen(currentCanvas, currentCanvas.Pen.Color, currentCanvas.Pen.Style, null,
				DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Round,
				DRAROVEL_LineJoin.Round, currentCanvas.Pen.Width);
			(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(this, currentCanvas, null);
			currentCanvas.DrawArc(new SKRect(_x, _y, _x + _radius, _y + _radius),
				_startAngle, -_sweepAngle, false);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolygon(Point[] _points)
		{
			int[] parts = new int[1];
			parts[0] = _points != null ? _points.Length : 0;
			CanvasDrawPolygon(_points, parts);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolygon(DRAROVEL_Point[] _points)
		{
			int[] parts = new int[1];
			parts[0] = _points != null ? _points.Length : 0;
			CanvasDrawPolygon(_points, parts);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolygon(Point[] _points, int _count)
		{
			int[] parts = new int[1];
			parts[0] = _count;
			CanvasDrawPolygon(_points, parts);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolygon(DRAROVEL_Point[] _points, int _count)
		{
			int[] parts = new int[1];
			parts[0] = _count;
			CanvasDrawPolygon(_points, parts);
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolygon(Point[] _points, int[] _parts)
		{
			// Fills all parts as one path, then strokes it with round caps when the pen width is
			// positive. Close is applied once, after the last part.
			setupBrush(currentCanvas, currentCanvas.Brush.Color, null, currentCanvas.Brush.Style,
				new Point(0, 0));
			(currentCanvas.SkiaBrush as Internal.SkiaBrush).Prepare(this, currentCanvas, null);
			double shift;
			if (currentCanvas.Pen.Width % 2 == 0)
				shift = 0;
			else
				shift = 0.5;
			SKPath path = new SKPath();
			try {
				int offset = 0;
				if (_parts != null) {
					for (int part = 0; part < _parts.Length; part++) {
						path.MoveTo((float)(_points[offset].X + shift), (float)(_points[offset].Y + shift));
						for (int i = 1; i < _parts[part]; i++)
							path.LineTo((float)(_points[offset + i].X + shift), (float)(_points[offset + i].Y + shift));
						offset += _parts[part];
					}
				}
				path.Close();
				currentCanvas.FillPath(path);
				if (currentCanvas.Pen.Width > 0) {
					setupPen(currentCanvas, currentCanvas.Pen.Color, currentCanvas.Pen.Style, null,
						DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Round,
						currentCanvas.Pen.LineJoin, currentCanvas.Pen.Width);
					(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(this, currentCanvas, null);
					currentCanvas.DrawPath(path);
				}
			} finally {
				object obj = path;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				path = obj as SKPath;
			}
		}

		/// <inheritdoc/>
		public override void CanvasDrawPolygon(DRAROVEL_Point[] _points, int[] _parts)
		{
			// Floating-point variant: same fill and stroke, without the half-pixel shift.
			setupBrush(currentCanvas, currentCanvas.Brush.Color, null, currentCanvas.Brush.Style,
				new Point(0, 0));
			(currentCanvas.SkiaBrush as Internal.SkiaBrush).Prepare(this, currentCanvas, null);
			SKPath path = new SKPath();
			try {
				int offset = 0;
				if (_parts != null) {
					for (int part = 0; part < _parts.Length; part++) {
						path.MoveTo((float)_points[offset].X, (float)_points[offset].Y);
						for (int i = 1; i < _parts[part]; i++)
							path.LineTo((float)_points[offset + i].X, (float)_points[offset + i].Y);
						offset += _parts[part];
					}
				}
				path.Close();
				currentCanvas.FillPath(path);
				if (currentCanvas.Pen.Width > 0) {
					setupPen(currentCanvas, currentCanvas.Pen.Color, currentCanvas.Pen.Style, null,
						DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Round,
						currentCanvas.Pen.LineJoin, currentCanvas.Pen.Width);
					(currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(this, currentCanvas, null);
					currentCanvas.DrawPath(path);
				}
			} finally {
				object obj = path;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				path = obj as SKPath;
			}
		}

		/// <inheritdoc/>
		public override void CanvasDrawBitmap(int[] _bmp, Point _size, Rectangle _dst,
			DRAROVEL_BitmapFormat _format, DRAROVEL_BitmapLinesOrder _order)
		{
			// Both CanvasDrawBitmap overloads forward to RenderBitmap with a null handle; only the
			// DRAROVEL_Bitmap one asks for antialiasing.
			RenderBitmap(null, _bmp, _size, _dst, _format, _order);
		}

		/// <inheritdoc/>
		public override void CanvasDrawBitmap(DRAROVEL_Bitmap _bmp, Rectangle _dst)
		{
			RenderBitmap(null, _bmp, _dst, true);
		}

		/// <inheritdoc/>
		public override void CanvasSetTransformation(double _angle, int _origin_x, int _origin_y)
		{
			// Saves the total matrix in the single savedMatrix slot, then translates to the origin
			// and rotates by _angle radians; a second call before CanvasClearTransformation
			// overwrites the saved matrix, so calls must not nest.
			savedMatrix = currentCanvas.Canvas.TotalMatrix;
			currentCanvas.Canvas.Translate(_origin_x, _origin_y);
			if (_angle != 0)
				currentCanvas.Canvas.RotateRadians((float)_angle);
		}

		/// <inheritdoc/>
		public override void CanvasClearTransformation()
		{
			// Restores the matrix saved by the last CanvasSetTransformation onto whatever canvas
			// is current now; the editor helpers switch currentCanvas around both calls so they
			// hit the same canvas.
			currentCanvas.Canvas.SetMatrix(savedMatrix);
		}

		/// <inheritdoc/>
		public override DRAROVEL_RendererAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_RendererSkiaSharp.MetaClass.Instance;
		}

		/// <summary>
		/// Canvas for the base map or native context; RestoreContext builds it only while it is
		/// null.
		/// </summary>
		internal T_CanvasEncapsulation baseCanvas;

		/// <summary>
		/// Set lazily by prepareSelectionCanvas and reset by AfterDraw; it may be the same object
		/// as baseCanvas.
		/// </summary>
		internal T_CanvasEncapsulation selectionCanvas;

		/// <summary>
		/// Charts target with the same lazy lifecycle; it may also alias baseCanvas.
		/// </summary>
		internal T_CanvasEncapsulation chartsCanvas;

		/// <summary>
		/// Labels target with the same lazy lifecycle; it may also alias baseCanvas.
		/// </summary>
		internal T_CanvasEncapsulation labelsCanvas;

		/// <summary>
		/// Wraps the paint context only between beginEditorCanvas and endEditorCanvas.
		/// </summary>
		internal T_CanvasEncapsulation editorCanvas;

		internal bool reservedFlag;

		/// <summary>
		/// Non-null between LockTransparent and UnlockTransparent; RenderShape and the bitmap
		/// methods prefer it over baseCanvas.
		/// </summary>
		internal T_CanvasEncapsulation transparentCanvas;

		/// <summary>
		/// Chosen per pass by prepareSelectionCanvas, with alpha already reduced when selections go
		/// directly onto the base canvas.
		/// </summary>
		internal DRAROVEL_Color selectionColor;

		/// <summary>
		/// Pixels behind transparentCanvas, composited onto baseCanvas and freed by
		/// UnlockTransparent.
		/// </summary>
		internal SKBitmap transparentBitmap;

		/// <summary>
		/// Target of every Canvas* method and of the shape helpers; public entry points switch it
		/// and restore it in finally blocks.
		/// </summary>
		internal T_CanvasEncapsulation currentCanvas;

		/// <summary>
		/// Single slot shared by CanvasSetTransformation and CanvasClearTransformation.
		/// </summary>
		internal SKMatrix savedMatrix;

		/// <summary>
		/// True only inside renderEditorShape.
		/// </summary>
		internal bool inEditorMode;

		/// <summary>
		/// Pixel distance at or below which a vertex is dropped when building paths; RestoreContext
		/// sets it to 1.
		/// </summary>
		internal int pointTolerance;

		/// <summary>
		/// Lower bound of the selection path tolerance; RestoreContext sets it to 2.
		/// </summary>
		internal int selectionTolerance;

		/// <summary>
		/// Shape whose extent anchors pattern origins and tiled bitmaps; set only while a shape or
		/// label is being drawn.
		/// </summary>
		internal Object sourceShape;

		/// <summary>
		/// When true, prepareTiledBitmap keeps tiles at their 96-PPI size.
		/// </summary>
		internal bool skipPpiScaling;

		/// <summary>
		/// On only during RenderShapeFlashed.
		/// </summary>
		internal bool flashMode;

		/// <summary>
		/// On only while PaintExtra runs its event; it sends selections directly onto the base
		/// canvas.
		/// </summary>
		internal bool inPaintExtra;

		/// <summary>
		/// Passed to each T_CanvasEncapsulation built on a bitmap and to each Flush; the
		/// constructor sets it to false.
		/// </summary>
		internal bool bitmapFlag;

		#region Markers

		internal static float markerX(ref MarkerParams params_, int _delta)
		{
			float result;
			// Marker coordinates are in 1/128ths of the marker size from the centre, so delta 64
			// is half the size: with isize 20, delta -64 gives X - 10. A zero delta returns the
			// centre unchanged.
			if (_delta != 0)
				result = (float)(params_._pt.X + params_.isize * _delta / 128.0);
			else
				result = params_._pt.X;
			return result;
		}

		internal static float markerY(ref MarkerParams params_, int _delta)
		{
			float result;
			if (_delta != 0)
				result = (float)(params_._pt.Y + params_.isize * _delta / 128.0);
			else
				result = params_._pt.Y;
			return result;
		}

		internal static SKPoint markerPoint(ref MarkerParams params_,
			int _dx, int _dy)
		{
			float X;
			float Y;

			// Like markerX and markerY, but dy is subtracted so positive values point up on
			// screen: isize 20, dx 16 and dy 64 give (X + 2.5, Y - 10).
			if (_dx != 0)
				X = (float)(params_._pt.X + params_.isize * _dx / 128.0);
			else
				X = params_._pt.X;
			if (_dy != 0)
				Y = (float)(params_._pt.Y - params_.isize * _dy / 128.0);
			else
				Y = params_._pt.Y;

			SKPoint result = new SKPoint(X, Y);
			return result;
		}

		internal static void buildMarkerPath(ref MarkerParams a)
		{
			// Adds the outline for the style's numeric value within a box from -64 to +64 units: 0
			// square, 1 circle, 2 a plus with arms 32 units wide, 3 an X-shaped cross, 4 to 7
			// triangles pointing up, down, left and right. Any other value leaves the path empty,
			// so nothing is drawn.
			switch (((int)a._style)) {
			case 0:
				a.path.AddRect(new SKRect(markerX(ref a, -64),
					markerY(ref a, -64), markerX(ref a, 64), markerY(ref a, 64)));
				break;
			case 1:
				a.path.AddOval(new SKRect(markerX(ref a, -64),
					markerY(ref a, -64), markerX(ref a, 64), markerY(ref a, 64)));
				break;
			case 2:
				a.path.MoveTo(markerPoint(ref a, -16, 64));
				a.path.LineTo(markerPoint(ref a, 16, 64));
				a.path.LineTo(markerPoint(ref a, 16, 16));
				a.path.LineTo(markerPoint(ref a, 64, 16));
				a.path.LineTo(markerPoint(ref a, 64, -16));
				a.path.LineTo(markerPoint(ref a, 16, -16));
				a.path.LineTo(markerPoint(ref a, 16, -64));
				a.path.LineTo(markerPoint(ref a, -16, -64));
				a.path.LineTo(markerPoint(ref a, -16, -16));
				a.path.LineTo(markerPoint(ref a, -64, -16));
				a.path.LineTo(markerPoint(ref a, -64, 16));
				a.path.LineTo(markerPoint(ref a, -16, 16));
				a.path.Close();
				break;
			case 3:
				a.path.MoveTo(markerPoint(ref a, -56, 34));
				a.path.LineTo(markerPoint(ref a, -34, 56));
				a.path.LineTo(markerPoint(ref a, 0, 22));
				a.path.LineTo(markerPoint(ref a, 34, 56));
				a.path.LineTo(markerPoint(ref a, 56, 34));
				a.path.LineTo(markerPoint(ref a, 22, 0));
				a.path.LineTo(markerPoint(ref a, 56, -34));
				a.path.LineTo(markerPoint(ref a, 34, -56));
				a.path.LineTo(markerPoint(ref a, 0, -22));
				a.path.LineTo(markerPoint(ref a, -34, -56));
				a.path.LineTo(markerPoint(ref a, -56, -34));
				a.path.LineTo(markerPoint(ref a, -22, 0));
				a.path.Close();
				break;
			case 4:
				a.path.MoveTo(markerPoint(ref a, -64, -64));
				a.path.LineTo(markerPoint(ref a, 0, 64));
				a.path.LineTo(markerPoint(ref a, 64, -64));
				a.path.Close();
				break;
			case 5:
				a.path.MoveTo(markerPoint(ref a, 0, -64));
				a.path.LineTo(markerPoint(ref a, -64, 64));
				a.path.LineTo(markerPoint(ref a, 64, 64));
				a.path.Close();
				break;
			case 6:
				a.path.MoveTo(markerPoint(ref a, -64, 0));
				a.path.LineTo(markerPoint(ref a, 64, 64));
				a.path.LineTo(markerPoint(ref a, 64, -64));
				a.path.Close();
				break;
			case 7:
				a.path.MoveTo(markerPoint(ref a, -64, 64));
				a.path.LineTo(markerPoint(ref a, 64, 0));
				a.path.LineTo(markerPoint(ref a, -64, -64));
				a.path.Close();
				break;
			}
		}

		#endregion Markers

		#region Points

		/* main part of point graphical representation */
		internal static void drawPointShape(ref PointParams a)
		{
			PointPosition position = new PointPosition();
			int size;

			// Both flags on, so drawMarker fills and strokes the marker.
			a.renderer.currentCanvas.usePen = true;
			a.renderer.currentCanvas.useBrush = true;

			// ref_pt anchors pattern and bitmap fills at the source shape's corner;
			// position.offset is the marker's configured offset, added to the projected point.
			Point ref_pt = a.renderer.getDeviceOrigin();
			position.offset = a.renderer.getOffsetPoint(a.params_marker);

			computePointPosition(ref a, ref position);

			// A marker size of -0x0FFFFFFF is replaced by the viewer's selection width.
			if (a.params_marker.Size != -0x0FFFFFFF)
				size = a.renderer.TwipsToPixels(a.params_marker.Size);
			else
				size = a.renderer.TwipsToPixels(a.renderer.Viewer.SelectionWidth);

			if (!a._selectionOnly) {
				if (a.params_marker.Symbol != null) {// a Symbol is set
					// Symbol rotation follows the layer's symboling mode: QGIS adds the viewer
					// rotation only with SymbolRotateIndirect, GeoMedia also for any non-zero
					// angle, ArcMap always.
					a.angle = a.params_marker.SymbolRotate;
					switch (a._shp.Layer.SymbolingMode) {
					case DRAROVEL_SymbolingMode.QGIS:
						if (a.params_marker.SymbolRotateIndirect)
							a.angle = a.angle + a.renderer.Viewer.RotationAngle;
						break;
					case DRAROVEL_SymbolingMode.GeoMedia:
						if (a.params_marker.SymbolRotateIndirect ||
							(a.angle != 0))
							a.angle = a.angle + a.renderer.Viewer.RotationAngle;
						break;
					case DRAROVEL_SymbolingMode.ArcMap:
						a.angle = a.angle + a.renderer.Viewer.RotationAngle;
						break;
					}

					// The symbol is prepared with the marker size in twips, drawn centred on the
					// screen point and unprepared right after.
					a.params_marker.Symbol.Prepare(a.renderer.Viewer, a.params_marker.Size,
						a.params_marker.Color, a.params_marker.OutlineColor, a.angle,
						0, DRAROVEL_LabelPosition.MiddleCenter, true, a.renderer);
					a.params_marker.Symbol.Draw(position.pt.X, position.pt.Y);
					a.params_marker.Symbol.Unprepare();
				} else {
					// no Symbol graphics
					a.renderer.setupBrush(a.renderer.currentCanvas, a.params_marker.Color,
						a.params_marker.Bitmap, a.params_marker.Pattern, ref_pt);

					a.renderer.setupPen(a.renderer.currentCanvas, a.params_marker.OutlineColor,
						a.params_marker.OutlineStyle, a.params_marker.OutlineBitmap,
						a.params_marker.OutlinePattern, ref_pt, DRAROVEL_LineCap.Flat, DRAROVEL_LineJoin.Miter,
						a.renderer.TwipsToPixels(a.params_marker.OutlineWidth));

					a.renderer.drawMarker(position.pt, a.params_marker.Style, size,
						a._shp, false);
				}
			}

			// Selection is drawn for selected shapes and in selection-only passes, where the
			// normal drawing above is skipped. The transparency flag passed on is false for cached
			// layers and flash mode unless in PaintExtra, where the selection goes directly onto
			// the base canvas.
			if (a._shp.IsSelected || a._selectionOnly) {
				a.renderer.prepareSelectionCanvas(!(a._shp.Layer.CachedPaint || a.renderer.flashMode) ||
					a.renderer.inPaintExtra, a.renderer.inPaintExtra);

				if (a.renderer.Viewer.SelectionOutlineOnly)
					a.renderer.setupBrush(a.renderer.selectionCanvas, a.renderer.selectionColor, null, DRAROVEL_BrushStyle.Clear, new Point(0, 0));
				else
					a.renderer.setupBrush(a.renderer.selectionCanvas, a.renderer.selectionColor, null, DRAROVEL_BrushStyle.Solid, new Point(0, 0));
				(a.renderer.selectionCanvas.SkiaBrush as Internal.SkiaBrush).Prepare(a.renderer,
					a.renderer.selectionCanvas, a._shp);

				a.renderer.setupPen(a.renderer.selectionCanvas, a.renderer.selectionColor, DRAROVEL_PenStyle.Solid, null,
					DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Round,
					DRAROVEL_LineJoin.Miter, a.renderer.TwipsToPixels(a.renderer.Viewer.SelectionWidth));
				(a.renderer.selectionCanvas.SkiaPen as Internal.SkiaPen).Prepare(a.renderer,
					a.renderer.selectionCanvas, a._shp);

				a.renderer.drawMarker(position.pt, a.params_marker.Style, size, a._shp, true);
			}
		}

		/* screen position of the point */
		internal static void computePointPosition(ref PointParams a, ref PointPosition b)
		{
			double x = 0;
			double y = 0;
			a._shp.GetPointEx(0, 0, ref x, ref y);
			// Rounds the projected coordinate before adding the integer offset: x = 12.3, FExtentX
			// 0, FZoom 2 and offset 5 give 25 + 5 = 30.
			b.pt.X = (int)(LorlaRel.RTL.__Global.RoundS((x + a.renderer.FExtentX) * a.renderer.FZoom) + b.offset.X);
			b.pt.Y = (int)(LorlaRel.RTL.__Global.RoundS((-y + a.renderer.FExtentY) * a.renderer.FZoom) + b.offset.Y);
		}

		/* main part of point/multipoint graphical representation */
		internal static void drawMultiPointShape(ref MultiPointParams a)
		{
			MultiPointPosition position = new MultiPointPosition();
			int size;
			SKPath path;

			a.renderer.currentCanvas.usePen = true;
			a.renderer.currentCanvas.useBrush = true;

			Point ref_pt = a.renderer.getDeviceOrigin();
			position.offset = a.renderer.getOffsetPoint(a.params_marker);

			if (a.params_marker.Size != -0x0FFFFFFF)
				size = a.renderer.TwipsToPixels(a.params_marker.Size);
			else
				size = a.renderer.TwipsToPixels(a.renderer.Viewer.SelectionWidth);

			if (!a._selectionOnly) {
				if (a.params_marker.Symbol!=null) {// a Symbol is set
					a.angle = a.params_marker.SymbolRotate;
					switch (a._shp.Layer.SymbolingMode) {
					case DRAROVEL_SymbolingMode.QGIS:
						if (a.params_marker.SymbolRotateIndirect)
							a.angle = a.angle  + a.renderer.Viewer.RotationAngle;
						break;
					case DRAROVEL_SymbolingMode.GeoMedia:
						if (a.params_marker.SymbolRotateIndirect ||
							(a.angle != 0))
							a.angle = a.angle  + a.renderer.Viewer.RotationAngle;
						break;
					case DRAROVEL_SymbolingMode.ArcMap:
						a.angle = a.angle  + a.renderer.Viewer.RotationAngle;
						break;
					}

					a.params_marker.Symbol.Prepare(a.renderer.Viewer, a.params_marker.Size,
						a.params_marker.Color, a.params_marker.OutlineColor, a.angle,
						0, DRAROVEL_LabelPosition.MiddleCenter, true, a.renderer);
					// The symbol is prepared once and drawn at every point;
					// computeMultiPointPosition reads point i of part 0.
					for (int i = 0, tmp = a._shp.GetNumPoints() - 1; i <= tmp; i++) {
						computeMultiPointPosition(ref a, ref position, i);

						a.params_marker.Symbol.Draw(position.pt.X, position.pt.Y);
					}
					a.params_marker.Symbol.Unprepare();
				} else {
					// no Symbol graphics

					a.renderer.setupBrush(a.renderer.currentCanvas, a.params_marker.Color,
						a.params_marker.Bitmap, a.params_marker.Pattern, ref_pt);

					a.renderer.setupPen(a.renderer.currentCanvas, a.params_marker.OutlineColor,
						a.params_marker.OutlineStyle, a.params_marker.OutlineBitmap,
						a.params_marker.OutlinePattern, ref_pt, DRAROVEL_LineCap.Flat, DRAROVEL_LineJoin.Round,
						a.renderer.TwipsToPixels(a.params_marker.OutlineWidth));

					// Without a symbol, brush and pen are set once and every point gets the same
					// marker.
					for (int a_point = 0, tmp_2 = a._shp.GetNumPoints() - 1; a_point <= tmp_2; a_point++) {
						computeMultiPointPosition(ref a, ref position, a_point);
						a.renderer.drawMarker(position.pt, a.params_marker.Style, size, a
							._shp, false);
					}
				}
			}

			// All selection squares go into one path, filled and stroked with one call each; the
			// path is freed whether or not a selection was drawn.
			path = new SKPath();
			try {
				if (a._shp.IsSelected || a._selectionOnly) {
					a.renderer.prepareSelectionCanvas(!(a._shp.Layer.CachedPaint || a.renderer.flashMode) ||
						a.renderer.inPaintExtra, a.renderer.inPaintExtra);

					Internal.SkiaHelper.ResetPath(ref path);

					for (int a_point = 0, tmp_3 = a._shp.GetNumPoints() - 1; a_point <= tmp_3; a_point++) {
						computeMultiPointPosition(ref a, ref position, a_point);
						// Each square has side size centred on the point, using integer halving as
						// in drawMarker.
						path.AddRect(new SKRect(position.pt.X - size / 2, position.pt.Y - size / 2,
							position.pt.X + size / 2, position.pt.Y + size / 2), SKPathDirection.Clockwise);
					}
					if (a.renderer.Viewer.SelectionOutlineOnly)
						a.renderer.setupBrush(a.renderer.selectionCanvas, a.renderer.selectionColor, null, DRAROVEL_BrushStyle.Clear, new Point(0, 0));
					else
						a.renderer.setupBrush(a.renderer.selectionCanvas, a.renderer.selectionColor, null, DRAROVEL_BrushStyle.Solid, new Point(0, 0));
					(a.renderer.selectionCanvas.SkiaBrush as Internal.SkiaBrush).Prepare(a.renderer,
						a.renderer.selectionCanvas, a._shp);

					a.renderer.selectionCanvas.FillPath(path);

					a.renderer.setupPen(a.renderer.selectionCanvas, a.renderer.selectionColor, DRAROVEL_PenStyle.Solid, null,
						DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Round,
						DRAROVEL_LineJoin.Round, a.renderer.TwipsToPixels(a.renderer.Viewer.SelectionWidth));
					(a.renderer.selectionCanvas.SkiaPen as Internal.SkiaPen).Prepare(a.renderer,
						a.renderer.selectionCanvas, a._shp);

					a.renderer.selectionCanvas.DrawPath(path);
				}
			} finally {
				object obj = path;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				path = obj as SKPath;
			}
		}

		/* screen position of a multipoint vertex */
		internal static void computeMultiPointPosition(ref MultiPointParams a, ref MultiPointPosition b, int _index)
		{
			double x = 0;
			double y = 0;
			a._shp.GetPointEx(0, _index, ref x, ref y);
			b.pt.X = (int)(LorlaRel.RTL.__Global.RoundS((x + a.renderer.FExtentX) * a.renderer.FZoom) + b.offset.X);
			b.pt.Y = (int)(LorlaRel.RTL.__Global.RoundS((-y + a.renderer.FExtentY) * a.renderer.FZoom) + b.offset.Y);
		}

		#endregion Points

		#region Arcs

		/* main part of line graphical representation */
		internal static void drawArcShape(ref ArcParams a)
		{
			ArcPathParams b = new ArcPathParams();
			int selection_width, tolerance;

			// Both flags on so strokePath draws; origin anchors patterns for every part.
			a.renderer.currentCanvas.usePen = true;
			a.renderer.currentCanvas.useBrush = true;
			Point origin = a.renderer.getDeviceOrigin();
			b.offset = a.renderer.getOffsetPoint(a.params_line);

			for (int part = 0, tmp = a._shp.GetNumParts() - 1; part <= tmp; part++) {
				b.mypath = new SKPath();
				try {
					// A part with no points ends the loop over parts; its path is still freed in
					// finally.
					if (buildArcPath(ref a, ref b, a.renderer.pointTolerance, part) < 1)
						break;

					if (!a._selectionOnly) {
						if (a.params_line.Symbol != null)
							drawArcSymbol(ref a, ref b);
						else {
							// Outline pass: a pen of the line width plus twice the outline width
							// is stroked under the line, e.g. width 3 px and outline 1 px give a 5
							// px stroke. Caps are round when only the outline pass runs and flat
							// when the line pass also runs.
							if ((a._outlineMode & DRAROVEL_RendererMultipassMode.Outline) != 0) {
								if (a.params_line.OutlineStyle != DRAROVEL_PenStyle.Clear &&
									a.params_line.OutlineWidth != 0) {
									if ((a._outlineMode & DRAROVEL_RendererMultipassMode.Line) == 0)
										a.renderer.setupPen(a.renderer.currentCanvas, a.params_line.OutlineColor,
											a.params_line.OutlineStyle, a.params_line.OutlineBitmap,
											a.params_line.OutlinePattern, origin, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round,
											a.renderer.TwipsToPixels(a.params_line.Width) + 2 * a.renderer.TwipsToPixels(a.params_line.OutlineWidth));
									else
										a.renderer.setupPen(a.renderer.currentCanvas, a.params_line.OutlineColor,
											a.params_line.OutlineStyle, a.params_line.OutlineBitmap,
											a.params_line.OutlinePattern, origin, DRAROVEL_LineCap.Flat, DRAROVEL_LineJoin.Round,
											a.renderer.TwipsToPixels(a.params_line.Width) + 2 * a.renderer.TwipsToPixels(a.params_line.OutlineWidth));
									a.renderer.strokePath(b.mypath, a._shp);
								}
							}
							// Line pass: the line's own pen with round caps and joins.
							if ((a._outlineMode & DRAROVEL_RendererMultipassMode.Line) != 0) {
								a.renderer.setupPen(a.renderer.currentCanvas, a.params_line.Color,
									a.params_line.Style, a.params_line.Bitmap, a.params_line.Pattern,
									origin, DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round,
									a.renderer.TwipsToPixels(a.params_line.Width));
								a.renderer.strokePath(b.mypath, a._shp);
							}
						}
					}

					// The selection path is rebuilt with a tolerance of max(selectionTolerance,
					// min(selection width / 4, larger visible side in pixels / 10)), truncated.
					// Selection width 8 px and a visible extent 100 units tall at FZoom 0.5 give
					// min(2, 5) = 2, then max(2, 2) = 2. Outline-only selection uses
					// pointTolerance.
					if (a._shp.IsSelected || a._selectionOnly) {
						a.renderer.prepareSelectionCanvas(!(a._shp.Layer.CachedPaint || a.renderer.flashMode) ||
							a.renderer.inPaintExtra, a.renderer.inPaintExtra);
						selection_width = a.renderer.TwipsToPixels(a.renderer.Viewer.SelectionWidth);
						if (!a.renderer.Viewer.SelectionOutlineOnly) {
							DRAROVEL_Extent extent = LorlaRel.NDK.__Global.GisCommonExtent(
								a.renderer.Viewer.VisibleExtent, a._shp.Extent);
							tolerance = (int)LorlaRel.RTL.__Global.TruncS(System.Math.Max(a.renderer.selectionTolerance,
								System.Math.Min(selection_width / 4,
									System.Math.Max(extent.XMax - extent.XMin, extent.YMax - extent.YMin) * a.renderer.FZoom / 10.0)));
						} else
							tolerance = a.renderer.pointTolerance;

						// Unless either width is -0x0FFFFFFF, the selection stroke also covers the
						// line and both outline sides.
						if (a.params_line.Width != -0x0FFFFFFF && a.params_line.OutlineWidth != -0x0FFFFFFF)
							selection_width = selection_width + a.renderer.TwipsToPixels(a.params_line.Width) +
								2 * a.renderer.TwipsToPixels(a.params_line.OutlineWidth);

						Internal.SkiaHelper.ResetPath(ref b.mypath);
						if (buildArcPath(ref a, ref b, tolerance, part) < 1)
							break;

						// The pen's paint is set directly instead of through setupPen and Prepare,
						// so no dash effect or pattern applies, and skipStroke is reset before
						// drawing.
						Internal.SkiaPen pen = a.renderer.selectionCanvas.SkiaPen as Internal.SkiaPen;
						pen.paint.PathEffect = null;
						pen.paint.Color = Internal.SkiaHelper.ToSKColor(a.renderer.selectionColor);
						pen.paint.StrokeWidth = selection_width;
						pen.paint.StrokeJoin = SKStrokeJoin.Round;
						pen.paint.StrokeCap = SKStrokeCap.Round;
						a.renderer.selectionCanvas.skipStroke = false;
						if (b.mypath.PointCount == 2)
							a.renderer.selectionCanvas.DrawLine(b.mypath[0], b.mypath[1]);
						else
							a.renderer.selectionCanvas.DrawPath(b.mypath);
					}
				} finally {
					object obj = b.mypath;
					LorlaRel.RTL.__Global.FreeObject(ref obj);
					b.mypath = obj as SKPath;
				}
			}
		}

		/* build screen path of an arc part */
		internal static int buildArcPath(ref ArcParams a, ref ArcPathParams b, int _tolerance, int _part)
		{
			double x = 0;
			double y = 0;
			double xx, yy;
			double last_x = 0;
			double last_y = 0;
			int dist, pts;

			// Returns the number of points added for this part, 0 for an empty part.
			int num_points = a._shp.GetPartSize(_part);
			if (num_points <= 0)
				return 0;

			int tolerance = _tolerance;
			// Vertices whose rounded Manhattan distance from the last kept one does not exceed the
			// tolerance are dropped, but the first and last vertices are always kept. While the
			// count reaches 20000000 the tolerance grows by one and the part is rebuilt. With
			// tolerance 1, a vertex 0.4 px right and 0.4 px down rounds to 1 and is skipped.
			do {
				pts = 0;
				Internal.SkiaHelper.ResetPath(ref b.mypath);
				for (int i = 0; i < num_points; i++) {
					a._shp.GetPointEx(_part, i, ref x, ref y);
					// convert to screen coordinates
					xx = (x + a.renderer.FExtentX) * a.renderer.FZoom + b.offset.X;
					yy = (-y + a.renderer.FExtentY) * a.renderer.FZoom + b.offset.Y;
					if (i == 0) {
						b.mypath.MoveTo((float)xx, (float)yy);
						last_x = xx;
						last_y = yy;
						pts++;
					} else if (i < num_points - 1) {
						dist = (int)LorlaRel.RTL.__Global.RoundS(System.Math.Abs(xx - last_x) + System.Math.Abs(yy - last_y));
						if (dist > tolerance) {
							b.mypath.LineTo((float)xx, (float)yy);
							last_x = xx;
							last_y = yy;
							pts++;
						}
					} else {
						// last point
						b.mypath.LineTo((float)xx, (float)yy);
						pts++;
					}
				}
				tolerance++;
			} while (pts >= 20000000);

			return pts;
		}

		/* draw arc with a symbol */
		internal static void drawArcSymbol(ref ArcParams a, ref ArcPathParams b)
		{
			// The path's points, rounded to integer pixels, are passed with the prepared symbol to
			// DRAROVEL_SymbolLineHelper.DrawLine.
			a.params_line.Symbol.Prepare(a.renderer.Viewer, a.params_line.Width,
				a.params_line.Color, a.params_line.OutlineColor, a.params_line.SymbolRotate,
				a.params_line.SymbolGap, DRAROVEL_LabelPosition.MiddleCenter, false, a.renderer);
			int count = b.mypath.PointCount;
			Array.Resize(ref b.ar, count);
			for (b.i = 0; b.i < count; b.i++) {
				b.pt = b.mypath[b.i];
				b.ar[b.i] = new Point((int)LorlaRel.RTL.__Global.RoundS(b.pt.X),
					(int)LorlaRel.RTL.__Global.RoundS(b.pt.Y));
			}
			DRAROVEL_SymbolLineHelper.DrawLine(a.renderer.Viewer, b.ar, a.params_line.Symbol,
				b.mypath.PointCount);
			a.params_line.Symbol.Unprepare();
		}

		#endregion Arcs

		#region Polygons

		/* main part of polygon graphical representation */
		internal static void drawPolygonShape(ref PolygonParams a)
		{
			PolygonPathParams b = new PolygonPathParams();
			int selection_width, tolerance;
			DRAROVEL_Color color;
			bool draw_backcolor;

			a.renderer.currentCanvas.usePen = true;
			a.renderer.currentCanvas.useBrush = true;
			b.origin = a.renderer.getDeviceOrigin();
			b.offset = a.renderer.getOffsetPoint(a.params_area);
			b.mypath = new SKPath();
			try {
				// If the thinned path has no points, nothing is drawn, not even a selection.
				if (buildPolygonPath(ref a, ref b, a.renderer.pointTolerance) < 1)
					return;

				if (!a._selectionOnly) {
					if (a.params_area.Symbol != null)
						fillWithSymbol(ref a, ref b);
					else {
						// Fill pass: the pen flag is off so fillAndStrokePath only fills; a fill
						// bitmap is used only when the layer exists and is not a 3D DEM layer.
						a.renderer.currentCanvas.usePen = false;
						try {
							if (!DRAROVEL_Bitmap.IsNilOrEmpty(a.params_area.Bitmap) && a._shp.Layer != null &&
								a._shp.Layer.View3D.Mode != DRAROVEL_3DLayerType.Dem)
								a.renderer.setupBrush(a.renderer.currentCanvas, a.params_area.Color,
									a.params_area.Bitmap, a.params_area.Pattern, b.origin);
							else
								a.renderer.setupBrush(a.renderer.currentCanvas, a.params_area.Color,
									null, a.params_area.Pattern, b.origin);
							a.renderer.fillAndStrokePath(b.mypath, a._shp);
						} finally {
							a.renderer.currentCanvas.usePen = true;
						}
					}

					// A solid backing line in OutlineBackcolor is drawn under symbol outlines
					// whose style is not Solid, unless that colour equals DRAROVEL_Color.Crazy.
					if (a.params_area.OutlineSymbol != null && a.params_area.OutlineStyle != DRAROVEL_PenStyle.Solid) {
						color = a.params_area.OutlineBackcolor;
						draw_backcolor = color.ARGB != DRAROVEL_Color.Crazy.ARGB;
					} else
						draw_backcolor = false;

					if (draw_backcolor) {
						a.renderer.setupPen(a.renderer.currentCanvas, a.params_area.OutlineBackcolor,
							DRAROVEL_PenStyle.Solid, null, DRAROVEL_BrushStyle.Solid, new Point(0, 0),
							DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round,
							a.renderer.TwipsToPixels(a.params_area.OutlineWidth));
						(a.renderer.currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(a.renderer,
							a.renderer.currentCanvas, a._shp);
						a.renderer.currentCanvas.DrawPath(b.mypath);
					}

					// Outline choice: an outline symbol, else a patterned pen when the outline
					// pattern is neither Clear nor Solid, else a plain stroke.
					if (a.params_area.OutlineSymbol != null)
						drawOutlineSymbol(ref a, ref b);
					else if (a.params_area.OutlinePattern != DRAROVEL_BrushStyle.Clear &&
						a.params_area.OutlinePattern != DRAROVEL_BrushStyle.Solid) {
						a.renderer.setupPen(a.renderer.currentCanvas, a.params_area.OutlineColor,
							a.params_area.OutlineStyle, a.params_area.OutlineBitmap,
							a.params_area.OutlinePattern, b.origin, DRAROVEL_LineCap.Round,
							DRAROVEL_LineJoin.Round, a.renderer.TwipsToPixels(a.params_area.OutlineWidth));
						(a.renderer.currentCanvas.SkiaPen as Internal.SkiaPen).Prepare(a.renderer,
							a.renderer.currentCanvas, a._shp);
						a.renderer.currentCanvas.DrawPath(b.mypath);
					} else {
						// With the brush flag off, fillAndStrokePath only strokes. A shape without
						// outline, symbol or bitmap and with an opaque solid fill is stroked with
						// a 1-twip pen in its fill colour; a visible outline is stroked with the
						// outline pen.
						a.renderer.currentCanvas.useBrush = false;
						try {
							if ((a.params_area.OutlineWidth == 0 || a.params_area.OutlineStyle == DRAROVEL_PenStyle.Clear) &&
								a.params_area.Symbol == null && a.params_area.Bitmap == null &&
								a.params_area.Pattern == DRAROVEL_BrushStyle.Solid) {
								color = a.params_area.Color;
								if (color.A == 255) {
									a.renderer.setupPen(a.renderer.currentCanvas, a.params_area.Color,
										DRAROVEL_PenStyle.Solid, null, DRAROVEL_BrushStyle.Solid, b.origin,
										DRAROVEL_LineCap.Flat, DRAROVEL_LineJoin.Round, a.renderer.TwipsToPixels(1));
									a.renderer.fillAndStrokePath(b.mypath, a._shp);
								}
							} else if (a.params_area.OutlineWidth != 0 &&
								a.params_area.OutlineStyle != DRAROVEL_PenStyle.Clear) {
								a.renderer.setupPen(a.renderer.currentCanvas, a.params_area.OutlineColor,
									a.params_area.OutlineStyle, a.params_area.OutlineBitmap,
									a.params_area.OutlinePattern, b.origin, DRAROVEL_LineCap.Flat,
									DRAROVEL_LineJoin.Round, a.renderer.TwipsToPixels(a.params_area.OutlineWidth));
								a.renderer.fillAndStrokePath(b.mypath, a._shp);
							}
						} finally {
							a.renderer.currentCanvas.useBrush = true;
						}
					}
				}

				// Selection: the path is rebuilt, then filled and stroked in the selection colour
				// set directly on the paints; the stroke is the selection width plus the outline
				// width unless that is -0x0FFFFFFF.
				if (a._shp.IsSelected || a._selectionOnly) {
					a.renderer.prepareSelectionCanvas(!(a._shp.Layer.CachedPaint || a.renderer.flashMode) ||
						a.renderer.inPaintExtra, a.renderer.inPaintExtra);
					selection_width = a.renderer.TwipsToPixels(a.renderer.Viewer.SelectionWidth);
					if (!a.renderer.Viewer.SelectionOutlineOnly) {
						DRAROVEL_Extent extent = LorlaRel.NDK.__Global.GisCommonExtent(
							a.renderer.Viewer.VisibleExtent, a._shp.Extent);
						tolerance = (int)LorlaRel.RTL.__Global.TruncS(System.Math.Max(a.renderer.selectionTolerance,
							System.Math.Min(selection_width / 4,
								System.Math.Max(extent.XMax - extent.XMin, extent.YMax - extent.YMin) * a.renderer.FZoom / 10.0)));
					} else
						tolerance = a.renderer.pointTolerance;

					Internal.SkiaHelper.ResetPath(ref b.mypath);
					if (buildPolygonPath(ref a, ref b, a.renderer.pointTolerance) < 1)
						return;

					if (a.params_area.OutlineWidth != -0x0FFFFFFF)
						selection_width += a.renderer.TwipsToPixels(a.params_area.OutlineWidth);

					Internal.SkiaBrush brush = a.renderer.selectionCanvas.SkiaBrush as Internal.SkiaBrush;
					brush.paint.PathEffect = null;
					brush.paint.Color = Internal.SkiaHelper.ToSKColor(a.renderer.selectionColor);
					a.renderer.selectionCanvas.skipFill = false;
					a.renderer.selectionCanvas.FillPath(b.mypath);

					Internal.SkiaPen pen = a.renderer.selectionCanvas.SkiaPen as Internal.SkiaPen;
					pen.paint.PathEffect = null;
					pen.paint.Color = Internal.SkiaHelper.ToSKColor(a.renderer.selectionColor);
					pen.paint.StrokeWidth = selection_width;
					pen.paint.StrokeJoin = SKStrokeJoin.Round;
					pen.paint.StrokeCap = SKStrokeCap.Round;
					a.renderer.selectionCanvas.skipStroke = false;
					a.renderer.selectionCanvas.DrawPath(b.mypath);
				}
			} finally {
				object obj = b.mypath;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				b.mypath = obj as SKPath;
			}
		}

		/* build screen path of all polygon parts */
		internal static int buildPolygonPath(ref PolygonParams a, ref PolygonPathParams b, int _tolerance)
		{
			int num_points, part_pts, parts, pts, dist;
			double x = 0;
			double y = 0;
			double xx, yy;
			double last_x = 0;
			double last_y = 0;
			double first_x = 0;
			double first_y = 0;

			// part_buf has one slot per shape part, but only the first parts entries are filled:
			// parts whose vertices all stay within tolerance of the first vertex are left out of
			// the path.
			Array.Resize(ref b.part_buf, a._shp.GetNumParts());
			int tolerance = _tolerance;
			do {
				parts = 0;
				pts = 0;
				Internal.SkiaHelper.ResetPath(ref b.mypath);
				for (int part = 0, tmp = a._shp.GetNumParts() - 1; part <= tmp; part++) {
					num_points = a._shp.GetPartSize(part);
					part_pts = 0;
					for (int i = 0; i < num_points; i++) {
						a._shp.GetPointEx(part, i, ref x, ref y);
						// convert to screen coordinates
						xx = (x + a.renderer.FExtentX) * a.renderer.FZoom + b.offset.X;
						yy = (-y + a.renderer.FExtentY) * a.renderer.FZoom + b.offset.Y;
						// The first vertex is only remembered; MoveTo is emitted lazily with the
						// first vertex that passes the tolerance, so collapsed parts add nothing.
						if (i == 0) {
							first_x = xx;
							first_y = yy;
							last_x = xx;
							last_y = yy;
						} else if (i < num_points - 1) {
							dist = (int)LorlaRel.RTL.__Global.RoundS(System.Math.Abs(xx - last_x) + System.Math.Abs(yy - last_y));
							if (dist > tolerance) {
								if (part_pts == 0) {
									b.mypath.MoveTo((float)first_x, (float)first_y);
									pts++;
									part_pts++;
								}
								b.mypath.LineTo((float)xx, (float)yy);
								last_x = xx;
								last_y = yy;
								pts++;
								part_pts++;
							}
						} else {
							// last point
							if (part_pts == 0) {
								dist = (int)LorlaRel.RTL.__Global.RoundS(System.Math.Abs(xx - last_x) + System.Math.Abs(yy - last_y));
								if (dist > tolerance) {
									b.mypath.MoveTo((float)first_x, (float)first_y);
									pts++;
									part_pts++;
								}
							}
							// An emitted part ends at its exact last vertex and is closed, and its
							// count, MoveTo included, is stored for preparePartPoints. A 5-vertex
							// square ring with long sides gives MoveTo, 3 LineTo and the final
							// LineTo, so 5.
							if (part_pts > 0) {
								b.mypath.LineTo((float)xx, (float)yy);
								pts++;
								part_pts++;
								b.mypath.Close();
								b.part_buf[parts] = part_pts;
								parts++;
							}
						}
					}
				}
				tolerance++;
			} while (pts >= 20000000);

			return pts;
		}

		/* screen points of a single polygon part */
		internal static void preparePartPoints(ref PolygonParams a, ref PolygonPathParams b, int _part)
		{
			// Copies one part's points from the path into b.arr as rounded integers. part_off
			// walks through the path and is reset only for part 0, so parts must be requested in
			// order from 0.
			int count = b.part_buf[_part];
			if (_part == 0)
				b.part_off = 0;
			Array.Resize(ref b.arr, count);
			for (int i = 0; i < count; i++) {
				SKPoint pt = b.mypath.Points[b.part_off + i];
				b.arr[i] = new Point((int)LorlaRel.RTL.__Global.RoundS(pt.X),
					(int)LorlaRel.RTL.__Global.RoundS(pt.Y));
			}
			b.part_off = b.part_off + count;
		}

		/* fill polygon with a symbol */
		internal static void fillWithSymbol(ref PolygonParams a, ref PolygonPathParams b)
		{
			// Renders the symbol once into a tile of symbol size plus the gap on each axis,
			// centred at half the symbol size, then fills the polygon with that tile as a bitmap
			// brush anchored at the device origin. currentCanvas.Canvas points at the tile only
			// while Symbol.Draw runs.
			a.params_area.Symbol.Prepare(a.renderer.Viewer, a.params_area.SymbolSize,
				a.params_area.Color, a.params_area.Color, a.params_area.SymbolRotate, 0,
				DRAROVEL_LabelPosition.MiddleCenter, false, a.renderer);
			try {
				int gap_x = a.renderer.TwipsToPixels(a.params_area.SymbolGap);
				int gap_y = a.renderer.TwipsToPixels(a.params_area.SymbolGap);
				int width = a.params_area.Symbol.Width + gap_x;
				int height = a.params_area.Symbol.Height + gap_y;
				SKBitmap bmp = new SKBitmap(width, height, false);
				SKCanvas old_canvas, canvas;
				object obj;
				try {
					canvas = new SKCanvas(bmp);
					try {
						canvas.Clear(SKColors.Empty);
						old_canvas = a.renderer.currentCanvas.Canvas;
						a.renderer.currentCanvas.Canvas = canvas;
						try {
							a.params_area.Symbol.Draw(a.params_area.Symbol.Width / 2,
								a.params_area.Symbol.Height / 2);
						} finally {
							a.renderer.currentCanvas.Canvas = old_canvas;
						}
					} finally {
						obj = canvas;
						LorlaRel.RTL.__Global.FreeObject(ref obj);
						canvas = obj as SKCanvas;
					}
					(a.renderer.currentCanvas.SkiaBrush as Internal.SkiaBrush).PrepareBitmap(
						a.renderer.currentCanvas, bmp, b.origin);
					a.renderer.currentCanvas.FillPath(b.mypath);
				} finally {
					obj = bmp;
					LorlaRel.RTL.__Global.FreeObject(ref obj);
					bmp = obj as SKBitmap;
				}
			} finally {
				a.params_area.Symbol.Unprepare();
			}
		}

		/* draw polygon outline with a symbol */
		internal static void drawOutlineSymbol(ref PolygonParams a, ref PolygonPathParams b)
		{
			// Draws the outline symbol along each part's points in turn; the loop visits parts
			// from 0 upwards, as preparePartPoints needs.
			a.params_area.OutlineSymbol.Prepare(a.renderer.Viewer, a.params_area.OutlineWidth,
				a.params_area.OutlineColor, a.params_area.OutlineColor,
				a.params_area.OutlineSymbolRotate, a.params_area.OutlineSymbolGap,
				DRAROVEL_LabelPosition.MiddleCenter, false, a.renderer);
			int parts_count = b.part_buf != null ? b.part_buf.Length : 0;
			for (int part = 0; part < parts_count; part++) {
				preparePartPoints(ref a, ref b, part);
				DRAROVEL_SymbolLineHelper.DrawLine(a.renderer.Viewer, b.arr,
					a.params_area.OutlineSymbol, b.part_buf[part]);
			}
			a.params_area.OutlineSymbol.Unprepare();
		}

		#endregion Polygons

		#region Labels

		/* size of a formatted label */
		internal static Point measureHtmlLabel(ref LabelParams a, String _text, Point _size,
			DRAROVEL_LabelAlignment _alignment)
		{
			// The size returned is inclusive, Right - Left + 1, so a box from 0 to 49 gives 50.
			DRAROVEL_HtmlLabel label = new DRAROVEL_HtmlLabel(a.renderer, _text, _alignment, _size.X, _size.Y);
			Rectangle rect;
			try {
				rect = label.BoundingBox;
			} finally {
				object obj = label;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				label = obj as DRAROVEL_HtmlLabel;
			}
			Point result = new Point(rect.Right - rect.Left + 1, rect.Bottom - rect.Top + 1);
			return result;
		}

		/* draw a formatted label */
		internal static Rectangle drawHtmlLabel(ref LabelParams a, String _text, Rectangle _rect,
			bool _outline, DRAROVEL_LabelAlignment _alignment, double _angle, Point _origin)
		{
			// With _outline set, the outline is at least 1 pixel, PPI / 96 with integer division:
			// 96 or 150 PPI give 1, 192 gives 2.
			int outline;
			DRAROVEL_HtmlLabel label = new DRAROVEL_HtmlLabel(a.renderer, _text, _alignment,
				_rect.Right - _rect.Left + 1, _rect.Bottom - _rect.Top + 1);
			try {
				outline = 0;
				if (_outline)
					outline = System.Math.Max(1, a.renderer.PPI / 96);
				label.Draw(_rect, 0, _origin, outline, a.label_color);
			} finally {
				object obj = label;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				label = obj as DRAROVEL_HtmlLabel;
			}
			return new Rectangle();
		}

		/* hash of the layer owning the label */
		internal static int getLabelLayerHash(ref LabelParams a)
		{
			int result;
			// Sublayers report their parent's hash, so labels of one parent layer share the same
			// key.
			if (a._shp.Layer.ParentLayer != null)
				result = a._shp.Layer.ParentLayer.GetHashCode();
			else
				result = a._shp.Layer.GetHashCode();
			return result;
		}

		#endregion Labels

		#region Editor

		internal static int buildEditorPath(ref EditorPathParams a, int _tolerance,
			int _part)
		{
			int num_points;
			double x = 0;
			double y = 0;
			double xx, yy;
			double last_x = 0;
			double last_y = 0;
			double first_x = 0;
			double first_y = 0;
			int d, pts;

			// Same lazy-MoveTo thinning as buildPolygonPath for one part, but without the offset,
			// Close or the 20000000-point retry; returns the number of points added.
			num_points = a._shp.GetPartSize(_part);
			if (num_points <= 0)
				return 0;

			pts = 0;
			Internal.SkiaHelper.ResetPath(ref a.mypath);
			for (int i = 0; i < num_points; i++) {
				a._shp.GetPointEx(_part, i, ref x, ref y);
				// convert to screen coordinates
				xx = (x + a.renderer.FExtentX) * a.renderer.FZoom;
				yy = (-y + a.renderer.FExtentY) * a.renderer.FZoom;
				if (i == 0) {
					first_x = xx;
					first_y = yy;
					last_x = xx;
					last_y = yy;
				} else if (i < num_points - 1) {
					d = (int)LorlaRel.RTL.__Global.RoundS(System.Math.Abs(xx-last_x)+System.Math.Abs(yy-last_y));
					if (d > _tolerance) {
						if (pts == 0) {
							a.mypath.MoveTo((float)first_x, (float)first_y);
							pts = pts + 1;
						}
						a.mypath.LineTo((float)xx, (float)yy);
						last_x = xx;
						last_y = yy;
						pts = pts + 1;
					}
				} else {
					// last point
					if (pts == 0) {
						d = (int)LorlaRel.RTL.__Global.RoundS(System.Math.Abs(xx-last_x)+System.Math.Abs(yy-last_y));
						if (d > _tolerance) {
							a.mypath.MoveTo((float)first_x, (float)first_y);
							pts = pts + 1;
						}
					}
					if (pts > 0) {
						a.mypath.LineTo((float)xx, (float)yy);
						pts = pts + 1;
					}
				}
			}
			return pts;
		}

		internal static void drawEditorPath(ref EditorPathParams a)
		{
			a.renderer.setupBrush(a.renderer.editorCanvas, a.renderer.Viewer.Editor.EditingLinesStyle
				.BrushColor, null, a.renderer.Viewer.Editor.EditingLinesStyle.
				BrushStyle, new Point(0, 0));

			(a.renderer.editorCanvas.SkiaBrush as Internal.SkiaBrush).Prepare(a.renderer,
				a.renderer.editorCanvas, null);

			// For pens wider than 1 the path is stroked twice at the same width, first solid in
			// the brush colour, then in the pen colour and style, so gaps in a dashed pen show the
			// brush colour.
			if (a.renderer.Viewer.Editor.EditingLinesStyle
				.PenWidth > 1) {
				// external and internal color inverted
				a.renderer.setupPen(a.renderer.editorCanvas, a.renderer.Viewer.Editor.
					EditingLinesStyle.BrushColor, DRAROVEL_PenStyle.Solid,
					null, DRAROVEL_BrushStyle.Solid, new Point(0, 0),
					DRAROVEL_LineCap.Round, DRAROVEL_LineJoin.Round, a.renderer.Viewer
					.Editor.EditingLinesStyle.PenWidth);
				(a.renderer.editorCanvas.SkiaPen as Internal.SkiaPen).Prepare(a.renderer,
					a.renderer.editorCanvas, null);
				// Two-point paths are drawn as a single line, here and in the other branches.
				if (a.mypath.PointCount == 2)
					a.renderer.editorCanvas.DrawLine(a.mypath[0], a.mypath[1]);
				else
					a.renderer.editorCanvas.DrawPath(a.mypath);

				a.renderer.setupPen(a.renderer.editorCanvas, a.renderer.Viewer.Editor
					.EditingLinesStyle.PenColor,
					a.renderer.Viewer.Editor.EditingLinesStyle.PenStyle,
					null, DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Round,
					DRAROVEL_LineJoin.Round, a.renderer.Viewer.Editor.EditingLinesStyle.
					PenWidth);
				(a.renderer.editorCanvas.SkiaPen as Internal.SkiaPen).Prepare(a.renderer,
					a.renderer.editorCanvas, null);
				if (a.mypath.PointCount == 2)
					a.renderer.editorCanvas.DrawLine(a.mypath[0], a.mypath[1]);
				else
					a.renderer.editorCanvas.DrawPath(a.mypath);
			} else {
				a.renderer.setupPen(a.renderer.editorCanvas, a.renderer.Viewer.Editor.EditingLinesStyle
					.PenColor, a.renderer.Viewer.Editor.EditingLinesStyle.PenStyle,
					null, DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap.Round,
					DRAROVEL_LineJoin.Round, a.renderer.Viewer.Editor.EditingLinesStyle.
					PenWidth);
				(a.renderer.editorCanvas.SkiaPen as Internal.SkiaPen).Prepare(a.renderer,
					a.renderer.editorCanvas, null);
				if (a.mypath.PointCount == 2)
					a.renderer.editorCanvas.DrawLine(a.mypath[0], a.mypath[1]);
				else
					a.renderer.editorCanvas.DrawPath(a.mypath);
			}
		}

		internal void setEditorPointsFont()
		{
			// CanvasFont belongs to currentCanvas, which is editorCanvas during renderEditorShape.
			CanvasFont.Name = Viewer.Editor.EditingPointsStyle.PointsFont.Name;
			CanvasFont.Size = Viewer.Editor.EditingPointsStyle.PointsFont.Size;
			CanvasFont.Style = Viewer.Editor.EditingPointsStyle.PointsFont.Style;
			CanvasFont.Color = Viewer.Editor.EditingPointsStyle.PointsFont.Color;
		}

		internal void setActivePointsStyle()
		{
			CanvasBrush.Color = Viewer.Editor.EditingPointsStyle.ActivePoints.BrushColor;
			CanvasBrush.Style = Viewer.Editor.EditingPointsStyle.ActivePoints.BrushStyle;
			CanvasPen.Color = Viewer.Editor.EditingPointsStyle.ActivePoints.PenColor;
			CanvasPen.Style = Viewer.Editor.EditingPointsStyle.ActivePoints.PenStyle;
			CanvasPen.Width = Viewer.Editor.EditingPointsStyle.ActivePoints.PenWidth;
		}

		internal void setInactivePointsStyle()
		{
			CanvasBrush.Color = Viewer.Editor.EditingPointsStyle.InactivePoints.BrushColor;
			CanvasBrush.Style = Viewer.Editor.EditingPointsStyle.InactivePoints.BrushStyle;
			CanvasPen.Color = Viewer.Editor.EditingPointsStyle.InactivePoints.PenColor;
			CanvasPen.Style = Viewer.Editor.EditingPointsStyle.InactivePoints.PenStyle;
			CanvasPen.Width = Viewer.Editor.EditingPointsStyle.InactivePoints.PenWidth;
		}

		internal void setZValueStyle(bool _hasZ)
		{
			// Z labels get an olive brush when the caller reports |Z| above 1e-15, red otherwise.
			if (_hasZ)
				CanvasBrush.Color = DRAROVEL_Color.Olive;
			else
				CanvasBrush.Color = DRAROVEL_Color.Red;
		}

		internal void setSelectedPointStyle()
		{
			CanvasBrush.Color = Viewer.Editor.EditingPointsStyle.SelectedPoints.BrushColor;
			CanvasBrush.Style = Viewer.Editor.EditingPointsStyle.SelectedPoints.BrushStyle;
			CanvasPen.Color = Viewer.Editor.EditingPointsStyle.SelectedPoints.PenColor;
			CanvasPen.Style = Viewer.Editor.EditingPointsStyle.SelectedPoints.PenStyle;
			CanvasPen.Width = Viewer.Editor.EditingPointsStyle.SelectedPoints.PenWidth;
		}

		internal void drawCircle(int _left, int _top, int _right, int _bottom)
		{
			// Converts inclusive corners to width and height: left 7 and right 11 give width 5.
			CanvasDrawEllipse(_left, _top, _right - _left + 1, _bottom - _top + 1);
		}

		internal int getTextWidth(String _text)
		{
			return CanvasTextExtent(_text).X;
		}

		internal void drawPointText(int _x, int _y, String _text)
		{
			// A font colour equal to the background colour clears the brush, so no box is drawn
			// behind the text.
			if (Viewer.Editor.EditingPointsStyle.PointsFont.Color == Viewer.Editor.EditingPointsStyle.PointsBackground)
				CanvasBrush.Style = DRAROVEL_BrushStyle.Clear;

			DRAROVEL_BrushStyle old_style = CanvasBrush.Style;
			try {
				Point size = CanvasTextExtent(_text);
				// The background box has no outline and reaches 15 twips past each side of the
				// text; afterwards the text is drawn with the brush colour set to the font colour,
				// and colour and style are put back.
				if (old_style != DRAROVEL_BrushStyle.Clear) {
					DRAROVEL_PenStyle old_pen_style = CanvasPen.Style;
					try {
						int margin = TwipsToPixels(15);
						CanvasPen.Style = DRAROVEL_PenStyle.Clear;
						CanvasBrush.Color = Viewer.Editor.EditingPointsStyle.PointsBackground;
						CanvasDrawRectangle(new Rectangle(_x - margin, _y, size.X + 2 * margin, size.Y));
					} finally {
						CanvasPen.Style = old_pen_style;
					}
				}
				DRAROVEL_Color old_color = CanvasBrush.Color;
				try {
					CanvasBrush.Color = CanvasFont.Color;
					CanvasBrush.Style = DRAROVEL_BrushStyle.Solid;
					CanvasDrawText(new Rectangle(_x, _y, size.X, size.Y), _text);
				} finally {
					CanvasBrush.Color = old_color;
				}
			} finally {
				CanvasBrush.Style = old_style;
			}
		}

		/* called from Paint event to determine working layer and collecting shapes*/
		internal static void beginEditorCanvas(ref EditorCanvasParams a)
		{
			// Wraps the paint context's SKCanvas and makes it current; endEditorCanvas frees the
			// wrapper.
			a.renderer.editorCanvas = new T_CanvasEncapsulation(a._context as SKCanvas);
			a.renderer.currentCanvas = a.renderer.editorCanvas;
		}

		internal static void endEditorCanvas(ref EditorCanvasParams a)
		{
			object obj = a.renderer.editorCanvas;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			a.renderer.editorCanvas = obj as T_CanvasEncapsulation;
		}

		internal static void setupEdgeLengthStyle(ref EdgeLengthParams a)
		{
			// Prepares font, background brush and pen on editorCanvas from the edge-length style;
			// drawEdgeLength uses the brush for its box and the font for the text.
			a.renderer.setupFont(a.renderer.editorCanvas, a.renderer.Viewer.Editor.EditingEdgeLengthsStyle
				.Font.Name, a.renderer.Viewer.Editor.EditingEdgeLengthsStyle.Font
				.Size, a.renderer.Viewer.Editor.EditingEdgeLengthsStyle.Font.Style,
				a.renderer.Viewer.Editor.EditingEdgeLengthsStyle.Font.Color);
			(a.renderer.editorCanvas.SkiaFont as Internal.SkiaFont).Prepare(a.renderer,
				a.renderer.editorCanvas);

			// draw background
			a.renderer.setupBrush(a.renderer.editorCanvas, a.renderer.Viewer.Editor.EditingEdgeLengthsStyle
				.Background.BrushColor, null, a.renderer.Viewer.Editor
				.EditingEdgeLengthsStyle.Background.BrushStyle, new
				Point(0, 0));

			(a.renderer.editorCanvas.SkiaBrush as Internal.SkiaBrush).Prepare(a.renderer,
				a.renderer.editorCanvas, null);

			// draw text
			a.renderer.setupPen(a.renderer.editorCanvas, a.renderer.Viewer.Editor
				.EditingEdgeLengthsStyle.Background.PenColor, a
				.renderer.Viewer.Editor.EditingEdgeLengthsStyle.Background.
				PenStyle, null, DRAROVEL_BrushStyle.Solid, new Point(0, 0), DRAROVEL_LineCap
				.Round, DRAROVEL_LineJoin.Round, a.renderer.Viewer.Editor
				.EditingEdgeLengthsStyle.Background.PenWidth);
			(a.renderer.editorCanvas.SkiaPen as Internal.SkiaPen).Prepare(a.renderer,
				a.renderer.editorCanvas, null);
		}

		internal static int getEdgeTextWidth(ref EdgeLengthParams a,
			String _text)
		{
			// CanvasTextExtent measures with currentCanvas's font, so editorCanvas is made current
			// just for the measurement.
			T_CanvasEncapsulation old_canvas = a.renderer.currentCanvas;
			a.renderer.currentCanvas = a.renderer.editorCanvas;
			try {
				Point pt_size = a.renderer.CanvasTextExtent(_text);
				return pt_size.X;
			} finally {
				a.renderer.currentCanvas = old_canvas;
			}
		}

		/* Render a length value */
		internal static void drawEdgeLength(ref EdgeLengthParams a, int _x,
			int _y, String _text)
		{
			// The background box is drawn only when the font colour differs from the background
			// colour; it extends 15 twips left and right of the text and is as tall as the text.
			if (a.renderer.Viewer.Editor.EditingEdgeLengthsStyle.Font.Color != a
				.renderer.Viewer.Editor.EditingEdgeLengthsStyle.Background.BrushColor) {
				Point size;
				T_CanvasEncapsulation bak = a.renderer.currentCanvas;
				try {
					a.renderer.currentCanvas = a.renderer.editorCanvas;
					size = a.renderer.CanvasTextExtent(_text);
				} finally {
					a.renderer.currentCanvas = bak;
				}
				int dx = a.renderer.TwipsToPixels(15);
				SKRect rect = new SKRect(_x - dx, _y, _x + size.X + dx, _y
					+ size.Y);
				a.renderer.editorCanvas.FillRect(rect);
			}
			a.renderer.setupFont(a.renderer.editorCanvas, a.renderer.editorCanvas.Font.Name, a.renderer.editorCanvas.Font.Size,
				a.renderer.editorCanvas.Font.Style, a.renderer.editorCanvas.Font.Color);

			(a.renderer.editorCanvas.SkiaFont as Internal.SkiaFont).Prepare(a.renderer,
				a.renderer.editorCanvas);
			a.renderer.editorCanvas.DrawText(_text, _x, _y);
		}

		internal static void prepareEdgeUnits(ref EdgeLengthParams a)
		{
			int units;
			// A units code of 0 means automatic: metres on metric systems, feet otherwise.
			// valid_cs is true for a layer CS with a non-zero EPSG, and getEdgeDistance then
			// measures with that CS.
			units = a.renderer.Viewer.Editor.EditingEdgeLengthsStyle.UnitsEPSG;
			if (units == 0) {
				if (LorlaRel.NDK.__Global.GisIsMetricSystem())
					a.lcs_units = LorlaRel.NDK.__Global.CSUnitsList()
						.ByEPSG(904201);// EPSG_UNITS_METER
				else
					a.lcs_units = LorlaRel.NDK.__Global.CSUnitsList()
						.ByEPSG(904202);// EPSG_UNITS_FOOT_INT
			} else
				a.lcs_units = LorlaRel.NDK.__Global.CSUnitsList()
					.ByEPSG(units);

			a.lcs = a._shp.Layer.CS;
			a.valid_cs = !(a.lcs.EPSG == 0);
		}

		/* get point2point distance */
		internal static double getEdgeDistance(ref EdgeLengthParams a,
			DRAROVEL_Point _ptA, DRAROVEL_Point _ptB)
		{
			double result;
			// Without a valid layer CS the planar point-to-point distance is used.
			if (a.valid_cs)
				result = a.lcs.Distance(_ptA, _ptB);
			else
				result = LorlaRel.NDK.__Global.GisPoint2Point(_ptA, _ptB);
			return result;
		}

		/* set rotation transformation */
		internal static void setEdgeTransformation(ref EdgeLengthParams a,
			double _angle, int _origin_x, int _origin_y)
		{
			// currentCanvas is switched to editorCanvas around the call, so the matrix saved here
			// and restored by clearEdgeTransformation belongs to the editor canvas.
			T_CanvasEncapsulation old_canvas = a.renderer.currentCanvas;
			try {
				a.renderer.currentCanvas = a.renderer.editorCanvas;
				a.renderer.CanvasSetTransformation(_angle, _origin_x, _origin_y);
			} finally {
				a.renderer.currentCanvas = old_canvas;
			}
		}

		/* clear rotation transformation */
		internal static void clearEdgeTransformation(ref EdgeLengthParams a)
		{
			T_CanvasEncapsulation old_canvas = a.renderer.currentCanvas;
			try {
				a.renderer.currentCanvas = a.renderer.editorCanvas;
				a.renderer.CanvasClearTransformation();
			} finally {
				a.renderer.currentCanvas = old_canvas;
			}
		}

		#endregion Editor

		#region PaintExtra

		/* save current parameters */
		internal static void saveContextParams(ref PaintExtraParams a)
		{
			// Stores the renderer's context settings before preparePaintExtraContext replaces
			// them; restoreContextParams feeds them back through the base CreateContext.
			a.rd_parent = a.renderer.Parent;
			a.rd_viewer = a.renderer.Viewer;
			a.rd_contxt = a.renderer.Context;
			a.rd_shift = a.renderer.Shift;
			a.rd_width = a.renderer.Width;
			a.rd_height = a.renderer.Height;
			a.rd_ppi = a.renderer.PPI;
			a.rd_fscale = a.renderer.FontScale;
		}

		/* restore saved parameters */
		internal static void restoreContextParams(ref PaintExtraParams a)
		{
			a.renderer.baseCreateContextRestore(a.rd_parent, a.rd_viewer, a.rd_contxt,
				a.rd_shift, a.rd_width, a.rd_height, a.rd_ppi, a.rd_fscale);
		}

		internal void baseCreateContextRestore(IGIS_ViewerParent _parent, IGIS_Viewer _viewer,
			DRAROVEL_RendererContext _context, Point _shift, int _width, int _height,
			int _ppi, int _fontscale)
		{
			// Calls the base CreateContext directly, without this class's RestoreContext step, on
			// behalf of the static helpers.
			base.CreateContext(_parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale);
		}

		internal static void preparePaintExtraContext(ref PaintExtraParams a)
		{
			// For an SKCanvas the sender becomes the renderer's parent and a context is set up at
			// the control's logical size: width, height and PPI divided by the canvas scale,
			// unless the canvas matrix is unscaled. A 2000 x 1200 control at 192 PPI with scale 2
			// gives 1000 x 600 at 96 PPI. An SKBitmap context is only wrapped, keeping the current
			// settings.
			if (a._context is SKCanvas) {
				a.renderer.Parent = (IGIS_ViewerParent)(a._sender as System.ComponentModel.Component);
				saveContextParams(ref a);
				float scale = a.renderer.Parent.ControlCanvasScale();
				if ((a._context as SKCanvas).TotalMatrix.ScaleX == 1 &&
					(a._context as SKCanvas).TotalMatrix.ScaleY == 1)
					scale = 1;
				a.renderer.baseCreateContextPaint(a.renderer.Parent, null, null, new Point(0, 0),
					(int)LorlaRel.RTL.__Global.RoundS(a.renderer.Parent.ControlCanvasWidth() / (double)scale),
					(int)LorlaRel.RTL.__Global.RoundS(a.renderer.Parent.ControlCanvasHeight() / (double)scale),
					(int)LorlaRel.RTL.__Global.RoundS(a.renderer.Parent.ControlPPI() / (double)scale),
					100);
				a.renderer.currentCanvas = new T_CanvasEncapsulation(a._context as SKCanvas);
			} else if (a._context is SKBitmap)
				a.renderer.currentCanvas = new T_CanvasEncapsulation(a._context as SKBitmap, a.renderer.bitmapFlag);
		}

		internal void baseCreateContextPaint(IGIS_ViewerParent _parent, IGIS_Viewer _viewer,
			DRAROVEL_RendererContext _context, Point _shift, int _width, int _height,
			int _ppi, int _fontscale)
		{
			base.CreateContext(_parent, _viewer, _context, _shift, _width, _height, _ppi, _fontscale);
		}

		internal static void releasePaintExtraContext(ref PaintExtraParams a)
		{
			object obj;
			// The wrapper around _context is freed; only the SKCanvas case restores the saved
			// settings, matching what preparePaintExtraContext changed.
			if (a._context is SKCanvas) {
				obj = a.renderer.currentCanvas;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				a.renderer.currentCanvas = obj as T_CanvasEncapsulation;
				restoreContextParams(ref a);
			} else if (a._context is SKBitmap) {
				obj = a.renderer.currentCanvas;
				LorlaRel.RTL.__Global.FreeObject(ref obj);
				a.renderer.currentCanvas = obj as T_CanvasEncapsulation;
			}
		}

		/* draw transparent bitmap on frmFilter */
		internal static void beginPaintBitmap(ref PaintBitmapParams a)
		{
			// The Graphics is set to fast compositing and nearest-neighbour scaling, with
			// antialiased shapes and text.
			a.bmp = LorlaRel.RTL.__Global.CreateRendererTransparentBitmap((a._sender as IGIS_ViewerParent)
				.ControlCanvasWidth(), (a._sender as IGIS_ViewerParent).ControlCanvasHeight());
			a.gr = Graphics.FromImage(a.bmp);
			a.gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			a.gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			a.gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			a.gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		}

		internal static void endPaintBitmap(ref PaintBitmapParams a)
		{
			// Disposes the Graphics before converting the GDI bitmap to an SKBitmap and drawing it
			// at (0,0); both bitmaps are disposed even if drawing fails.
			a.gr.Dispose();
			a.bmpsk = Internal.SkiaHelper.GDIImageToSKBitmap(a.bmp);

			try {
				(a._context as SKCanvas).DrawBitmap(a.bmpsk, 0, 0, null);
			} finally {
				a.bmpsk.Dispose();a.bmp.Dispose();
			}
		}

		/* copy bitmap */
		internal static SKBitmap copyBitmap(System.Drawing.Bitmap _bitmap)
		{
			SKBitmap bmp;
			System.Drawing.Imaging.BitmapData bd;
			IntPtr ptr;
			IntPtr pixelsAddr;
			byte[] dummy = null;

			// Copies bmp.ByteCount bytes from the locked GDI bitmap's first scan line into a new
			// Bgra8888 unpremultiplied SKBitmap of the same size, through a managed buffer. The
			// GDI rows are treated as 4 bytes per pixel with the same stride as the SKBitmap. The
			// caller owns the result.
			bmp = new SKBitmap(_bitmap.Width, _bitmap.Height, SKColorType.Bgra8888,
				SKAlphaType.Unpremul);
			bd = _bitmap.LockBits(new Rectangle(0, 0, _bitmap.Width, _bitmap.Height),
				System.Drawing.Imaging.ImageLockMode.ReadOnly, _bitmap.PixelFormat);
			try {
				ptr = bmp.GetPixels(out pixelsAddr);

				Array.Resize(ref dummy, bmp.ByteCount);
				System.Runtime.InteropServices.Marshal.Copy(bd.Scan0,
					dummy, 0, bmp.ByteCount);
				System.Runtime.InteropServices.Marshal.Copy(dummy, 0,
					ptr, bmp.ByteCount);
			} finally {
				_bitmap.UnlockBits(bd);
			}

			SKBitmap result = bmp;
			return result;
		}

		#endregion PaintExtra

		#region Pie

		/* generate points within a cone */
		internal static void generateConePoints(ref ConeParams a, int _origin_x,
			int _origin_y, int _radius_x, int _radius_y, double _start, double _end,
			double _rotation, int _steps)
		{
			double angle, sweep, step;
			int count;
			// Produces count + 1 points on the ellipse from _start in steps of |sweep| / count,
			// then the origin as the last point. With _rotation π/2 (sa = -1, ca = 0) a point is
			// (ox + r sin θ, oy - r cos θ): θ = 0 points straight up, θ = π/2 to the right.
			double sa = Math.Sin(-_rotation);
			double ca = Math.Cos(-_rotation);

			// Adding 4π brings the angle difference into [0, 2π) for differences above -4π; an
			// exact full turn gives 0 and becomes 2π unless start equals end. Start 0, end π with
			// 30 steps: sweep π, count 15, step π/15, 17 points; count is never below 4.
			sweep = floatModulo(ref a, _end - _start + 4 * Math.PI, 2 * Math.PI);
			if ((sweep == 0) && (_end != _start))
				sweep = 2 * Math.PI;
			count = (int)LorlaRel.RTL.__Global.RoundS(System.Math.Abs(sweep) / (2 * Math.PI) * _steps);
			count = System.Math.Max(4, count);
			step = System.Math.Abs(sweep) / count;
			Array.Resize(ref a.points, count + 2);
			angle = _start;
			for (int i = 0; i <= count; i++) {
				DRAROVEL_Point ptr = new DRAROVEL_Point();
				ptr.Y = -_radius_y * Math.Sin(angle) * ca + _radius_x * Math.Cos(
					angle) * sa + _origin_y;
				ptr.X = -_radius_x * Math.Cos(angle) * ca - _radius_y * Math.Sin(
					angle) * sa + _origin_x;
				a.points[i] = ptr;

				angle = angle + step;
			}
			a.points[count + 1] = LorlaRel.NDK.__Global.GisPoint(_origin_x, _origin_y);
		}

		internal static double floatModulo(ref ConeParams a,
			double _value, double _divisor)
		{
			// Removes a whole number of divisors, the quotient cut by TruncS: 5π with divisor 2π
			// gives i = 2 and a remainder of π.
			int i = (int)LorlaRel.RTL.__Global.TruncS(_value / _divisor);
			double result = _value - _divisor * i;
			return result;
		}

		#endregion Pie

		/// <summary>
		/// Working state for one polygon: the screen path, points per emitted part, the read offset
		/// and buffer for preparePartPoints, the configured offset and the pattern origin.
		/// </summary>
		internal struct PolygonPathParams
		{
			public int[] part_buf;
			public SKPath mypath;
			public Point offset;
			public int part_off;
			public Point[] arr;
			public Point origin;
		}

		/// <summary>
		/// Holds the GDI bitmap and Graphics lent to a PaintExtraEx handler and the SKBitmap
		/// converted from them.
		/// </summary>
		internal struct PaintBitmapParams
		{
			public System.Drawing.Bitmap bmp;
			public Object _sender;
			public Graphics gr;
			public SKBitmap bmpsk;
			public Object _context;
		}

		/// <summary>
		/// Input of drawMarker and buildMarkerPath: centre, size in pixels, style and the path
		/// being built.
		/// </summary>
		internal struct MarkerParams
		{
			public Point _pt;
			public int isize;
			public DRAROVEL_MarkerStyle _style;
			public SKPath path;
		}

		/// <summary>
		/// Output of generateConePoints: arc points followed by the origin.
		/// </summary>
		internal struct ConeParams
		{
			public DRAROVEL_Point[] points;
		}

		/// <summary>
		/// Per-call inputs of the multipoint renderer; angle holds the symbol rotation after the
		/// symboling mode is applied.
		/// </summary>
		internal struct MultiPointParams
		{
			public DRAROVEL_ShapeMultiPoint _shp;
			public DRAROVEL_RendererSkiaSharp renderer;
			public DRAROVEL_ParamsMarker params_marker;
			public bool _selectionOnly;
			public double angle;
		}

		/// <summary>
		/// Per-call inputs of the point renderer; angle holds the symbol rotation after the
		/// symboling mode is applied.
		/// </summary>
		internal struct PointParams
		{
			public DRAROVEL_ShapePoint _shp;
			public DRAROVEL_RendererSkiaSharp renderer;
			public DRAROVEL_ParamsMarker params_marker;
			public bool _selectionOnly;
			public double angle;
		}

		internal struct MultiPointPosition
		{
			public Point pt;
			public Point offset;
		}

		/// <summary>
		/// Per-part arc state; ar, i and pt are scratch space for drawArcSymbol.
		/// </summary>
		internal struct ArcPathParams
		{
			public SKPath mypath;
			public Point offset;
			public Point[] ar;
			public int i;
			public SKPoint pt;
		}

		/// <summary>
		/// State for renderEdgeLengths: display units, the layer CS and whether that CS is used for
		/// distances.
		/// </summary>
		internal struct EdgeLengthParams
		{
			public DRAROVEL_RendererSkiaSharp renderer;
			public DRAROVEL_CSUnits lcs_units;
			public DRAROVEL_CSCoordinateSystem lcs;
			public DRAROVEL_Shape _shp;
			public bool valid_cs;
		}

		/// <summary>
		/// Per-call inputs of the line renderer, including which outline and line passes to run.
		/// </summary>
		internal struct ArcParams
		{
			public DRAROVEL_ShapeArc _shp;
			public DRAROVEL_RendererSkiaSharp renderer;
			public DRAROVEL_ParamsLine params_line;
			public bool _selectionOnly;
			public DRAROVEL_RendererMultipassMode _outlineMode;
		}

		/// <summary>
		/// Per-call inputs of the polygon renderer.
		/// </summary>
		internal struct PolygonParams
		{
			public DRAROVEL_ShapePolygon _shp;
			public DRAROVEL_RendererSkiaSharp renderer;
			public DRAROVEL_ParamsArea params_area;
			public bool _selectionOnly;
		}

		/// <summary>
		/// State shared by renderShapeLabel and the label helpers: text and style, anchor in
		/// pixels, rotation with its sine and cosine, the current box, the gap around symbols and
		/// the optional saved points.
		/// </summary>
		internal struct LabelParams
		{
			public DRAROVEL_RendererSkiaSharp renderer;
			public DRAROVEL_Color label_color;
			public DRAROVEL_Shape _shp;
			public double angle;
			public int pt_origin_x;
			public int pt_origin_y;
			public DRAROVEL_ParamsLabel params_label;
			public Rectangle rct;
			public int gap;
			public DRAROVEL_ShapePosEventArgs spargs;
			public double ssin;
			public double scos;
			public String txt;
			public bool _savePoints;
			public Point[] _points;
			public DRAROVEL_LabelAlignment label_alignment;
		}

		/// <summary>
		/// The rd_ fields keep the renderer's context settings across a PaintExtra call.
		/// </summary>
		internal struct PaintExtraParams
		{
			public IGIS_ViewerParent rd_parent;
			public DRAROVEL_RendererSkiaSharp renderer;
			public IGIS_Viewer rd_viewer;
			public DRAROVEL_RendererContext rd_contxt;
			public Point rd_shift;
			public int rd_width;
			public int rd_height;
			public int rd_ppi;
			public int rd_fscale;
			public Object _context;
			public Object _sender;
		}

		/// <summary>
		/// One part's editor path and the shape it comes from.
		/// </summary>
		internal struct EditorPathParams
		{
			public DRAROVEL_Shape _shp;
			public SKPath mypath;
			public DRAROVEL_RendererSkiaSharp renderer;
		}

		/// <summary>
		/// Paint context for beginEditorCanvas and endEditorCanvas.
		/// </summary>
		internal struct EditorCanvasParams
		{
			public DRAROVEL_RendererSkiaSharp renderer;
			public Object _context;
		}

		/// <summary>
		/// Projected point and the marker offset added to it.
		/// </summary>
		internal struct PointPosition
		{
			public Point pt;
			public Point offset;
		}
	}
}
