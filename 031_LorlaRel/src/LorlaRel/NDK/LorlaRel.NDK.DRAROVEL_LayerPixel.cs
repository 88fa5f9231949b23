using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using LorlaRel.RTL;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_LayerPixel : DRAROVEL_Layer
	{
		/// <summary>
		///   Sets worlds parameters of the displayed pixel layer.
		/// </summary>
		/// <param name="_a">
		///   a (rotated) transformation coefficient of horizontal scale
		/// </param>
		/// <param name="_d">
		///   d (rotated) transformation coefficient of horizontal scale
		/// </param>
		/// <param name="_b">
		///   b (rotated) transformation coefficient of vertical scale
		/// </param>
		/// <param name="_e">
		///   e (rotated) transformation coefficient of vertical scale
		/// </param>
		/// <param name="_c">
		///   co-ordinate of X (left) upper corner
		/// </param>
		/// <param name="_f">
		///   co-ordinate of Y (left) upper corner
		/// </param>
		public void SetWorld(double _a, double _d, double _b, double _e, double _c, double _f)
		{
			// scaleX is kept positive. A negative _a is stored as its magnitude, with scaleXFactor
			// -1 recording the flip, and the layer is treated as rotated.
			scaleX = _a;
			if (scaleX < 0)
			{
				scaleX = -scaleX;
				scaleXFactor = -1;
				baseRotation = true;
			}
			// scaleY is kept negative, so rows run downwards from the top edge. A positive _e is
			// negated, with scaleYFactor -1 recording the flip.
			scaleY = _e;
			if (scaleY > 0)
			{
				scaleY = -scaleY;
				scaleYFactor = -1;
				baseRotation = true;
			}
			// The extent starts as the single corner point (_c, _f).
			DRAROVEL_Extent baseExt;
			baseExt.XMin = _c;
			baseExt.XMax = _c;
			baseExt.YMin = _f;
			baseExt.YMax = _f;
			// The rotation terms are computed whenever there is any shear (_b or _d non-zero) or
			// any axis flip from the steps above.
			if (_b != 0 || _d != 0 || baseRotation)
			{
				yRotDivSc = _d / scaleX;
				xRotDivSc = _b / scaleY;
				// These two terms act as determinants of the rotation. If either is zero the
				// inverse mapping cannot be used, so rotation is switched off rather than dividing
				// by zero later.
				double scxF_yRotDivScxRotDivSMcsyF, scyF_yRotDivScxRotDivSMcsxF;
				scxF_yRotDivScxRotDivSMcsyF = scaleXFactor - yRotDivSc * xRotDivSc * scaleYFactor;
				scyF_yRotDivScxRotDivSMcsxF = scaleYFactor - yRotDivSc * xRotDivSc * scaleXFactor;
				if (scxF_yRotDivScxRotDivSMcsyF != 0 && scyF_yRotDivScxRotDivSMcsxF != 0)
				{
					baseRotation = true;
				}
				else
				{
					baseRotation = false;
				}
			}
			FExtent = baseExt;
			// This tests the far image corner through basePointRot. If rotation moves it by less
			// than a quarter cell on both axes, the layer is handled as unrotated. For example,
			// with scaleX = 2 the X tolerance is 0.5 world units.
			if (baseRotation)
			{
				DRAROVEL_Point p = __Global.GisPoint(FExtent.XMin + FBitWidth * scaleX, FExtent.YMin - FBitHeight * scaleY);
				DRAROVEL_Point res = basePointRot(p);
				// scaleY is negative here, so -scaleY / 4 is the positive Y tolerance.
				if (LorlaRel.RTL.__Global.Abs(res.X - p.X) < scaleX / 4 && LorlaRel.RTL.__Global.Abs(res.Y - p.Y) < -scaleY / 4)
				{
					baseRotation = false;
				}
			}
		}

		/// <summary>
		///   Returns mapped color from layer at given point.
		/// </summary>
		/// <param name="_ptg">
		///   point in world co-ordinates
		/// </param>
		/// <param name="_rgbMapped">
		///   color of pixel (transparency alpha channel: 0 - opaque, 255 - transparent)
		/// </param>
		/// <param name="_nativesVals">
		///   array of raw values, the size depends on the number of bands	(nil value means no refresh of this value)
		/// </param>
		/// <param name="_transparency">
		///   if True pixel is transparent and _rgbMapped is undefined
		/// </param>
		/// <returns>
		///   True if query succeeds.
		/// </returns>
		/// <exception cref="T:System.Exception">
		///   if parameters' array is undied
		/// </exception>
		/// <remarks>
		///   The actual layer extent may be larger than the calculated one during the import
		///   operation. If using bitmap caching _grid adheres an extent drawn based on graphical
		///   co-ordinates, in other case - an exact geographical extent.
		/// </remarks>
		public virtual bool Locate(DRAROVEL_Point _ptg, ref DRAROVEL_Color _rgbMapped, ref double[] _nativesVals
		                           , ref bool _transparency)
		{
			bool Result = LocateEx(_ptg, ref _rgbMapped, ref _nativesVals, ref _transparency, 0);
			return Result;
		}

		/// <summary>
		///   Returns mapped color from layer at given point.
		/// </summary>
		/// <param name="_ptg">
		///   point in world co-ordinates
		/// </param>
		/// <param name="_rgbMapped">
		///   color of pixel (transparency alpha channel: 0 - opaque, 255 - transparent)
		/// </param>
		/// <param name="_nativesVals">
		///   array of raw values, the size depends on the number of bands	(nil value means no refresh of this value)
		/// </param>
		/// <param name="_transparency">
		///   if True pixel is transparent and _rgbMapped is undefined
		/// </param>
		/// <param name="_pixelsize">
		///   Pixel size (of a viewport pixel) for which result will be prepared, 
		///   if 0 then result will be prepared using layer's pixel size
		/// </param>
		/// <returns>
		///   True if query succeeds.
		/// </returns>
		/// <exception cref="T:System.Exception">
		///   if parameters' array is undied
		/// </exception>
		/// <remarks>
		///   The actual layer extent may be larger than the calculated one during the import
		///   operation. If using bitmap caching _grid adheres an extent drawn based on graphical
		///   co-ordinates, in other case - an exact geographical extent.
		/// </remarks>
		public virtual bool LocateEx(DRAROVEL_Point _ptg, ref DRAROVEL_Color _rgbMapped, ref double[] _nativesVals
		                             , ref bool _transparency, double _pixelsize)
		{
			// Maps a world point to one cell, then returns that cell's colour and its raw band
			// values. It returns false, leaving the outputs untouched, during a viewer paint, for
			// a basemap, for a zero-size layer, or when the point falls outside the extent.
			Point pixelLoc      = default(Point);
			DRAROVEL_Point tptg;
			DRAROVEL_Point t;
			Rectangle r         = default(Rectangle);
			double fx;
			double fy;
			DRAROVEL_ParamsSectionPixel pars;

			int[] tline = null;
			float[] fline       = null;
			bool first;
			byte ta;
			byte ra;
			byte ga;
			byte ba;
			int k;
			DRAROVEL_Color cc;
			bool Result = false;

			if (Viewer != null && Viewer.Ref.InPaint)
				return Result;
			if (Basemap)
				return Result;

			if (!IsOpened)
				Open();

			// A grid whose FMinZ is greater than FMaxZ has no range yet. The range, the altitude
			// table and the colour ramp must be built before GetColorRamp is used below.
			if (FIsNativeGridImage && FMinZ > FMaxZ)
			{
				// special case of grid with limits not initialized
				prepareMinMaxZ(-1);
				prepareAltitudeMapTable();
				prepareColorRamp();
			}

			// _transparency is reset before the early returns, so a failed query never reports a
			// transparent pixel.
			_transparency = false;
			if (baseCellWidth == 0 || baseCellHeight == 0)
				return Result;

			tptg = Unproject(_ptg);

			if ((tptg.X > FExtent.XMax) || (tptg.Y > FExtent.YMax) || (tptg.X < FExtent.XMin) || (tptg.Y < FExtent.YMin))
				return Result;

			// The offset is measured from the top-left corner, so t.Y is zero or negative inside
			// the extent.
			t.X = tptg.X - FExtent.XMin;
			t.Y = tptg.Y - FExtent.YMax;

			// fx is the world width of one cell. fy is negative because YMin - YMax is negative,
			// so t.Y / fy gives a non-negative row. For example, an extent X 0..100 with 50 cells
			// gives fx = 2, and x = 7 falls in column 3.
			fx = (FExtent.XMax - FExtent.XMin) / baseCellWidth;
			fy = (FExtent.YMin - FExtent.YMax) / baseCellHeight;

			pixelLoc.X = LorlaRel.RTL.__Global.FloorS(t.X / fx);
			pixelLoc.Y = LorlaRel.RTL.__Global.FloorS(t.Y / fy);

			// A point exactly on XMin or YMin passes the extent test but yields column
			// baseCellWidth or row baseCellHeight. These checks reject it.
			if (pixelLoc.Y < 0)
				return Result;
			if (pixelLoc.Y >= baseCellHeight)
				return Result;
			if (pixelLoc.X < 0)
				return Result;
			if (pixelLoc.X >= baseCellWidth)
				return Result;

			Alive();

			double scale;
			// When the requested viewport pixel is coarser than a cell, a reduced file scale is
			// selected, and the cell indices are rescaled to that level when the scale is below 1.
			// Otherwise the full resolution is selected.
			if (_pixelsize > fx)
			{
				scale = setFileScale(baseCellWidth * fx / _pixelsize, baseCellWidth);
				if (scale < 1)
				{
					pixelLoc.X = LorlaRel.RTL.__Global.FloorS(t.X / fx * scale);
					pixelLoc.Y = LorlaRel.RTL.__Global.FloorS(t.Y / fy * scale);
				}
			}
			else
				setFileScale(baseCellWidth, baseCellWidth);
			try
			{
				// The file view is narrowed to a single cell before any line is read.
				r = LorlaRel.RTL.__Global.Rect(pixelLoc.X, pixelLoc.Y, pixelLoc.X + 1, pixelLoc.Y + 1);
				setFileView(r);
				Array.Resize(ref tline, 1);

				// read native 
				if (IsGridImage)
				{
					// Grid images return one raw value per band.
					Array.Resize(ref _nativesVals, FBandsCount);
					Array.Resize(ref fline, FBandsCount);
					getNativeLine(fline, pixelLoc.Y, pixelLoc.X, 1);
					if (fline != null)
					{
						for (int i = 0; i < fline.Length; i++)
							_nativesVals[i] = fline[i];
					}
					Array.Resize(ref fline, 0);
				}
				else
				{
					// Images of 8 bits or fewer hold one value per pixel, so only one raw value is
					// returned.
					if (realBitCount <= 8)
					{
						Array.Resize(ref _nativesVals, 1);
						Array.Resize(ref fline, 1);
					}
					else
					{
						Array.Resize(ref _nativesVals, FBandsCount);
						Array.Resize(ref fline, FBandsCount);
					}
					getNativeLine(fline, pixelLoc.Y, pixelLoc.X, 1);
					if (fline != null)
					{
						for (int i = 0; i < fline.Length; i++)
							_nativesVals[i] = fline[i];
					}
					Array.Resize(ref fline, 0);
				}

				// pars holds the parameter section read before the grid band is chosen.
				pars = Params;

				if (!IsGridImage)
				{
					// make color
					getLinePixels(tline, 0, pixelLoc.Y, pixelLoc.X, 1);

					if (makeRGBMap)
						simpleRGBCorrection(tline, 1, 1);
					if (makeFullRGBMap || makeColorsByVals)
						fullRGBCorrection(tline, 1, 1);

					if (Params.Pixel.GrayScale || isGrayScaleImage)
						ARGB2Gray(tline, 1);

					if (makeSomeCorrection || makeColorsByVals)
						fullCorrection(tline, 1, 1);
				}
				else
				{
					// make grid from the pixel
					first = isShadow;
					isShadow = false;
					// GridBand is 1-based. Any value outside 1..FBandsCount falls back to the
					// first band.
					k = pars.Pixel.GridBand;
					if (k <= FBandsCount && k > 0)
						k--;
					else
						k = 0;
					cc = GetColorRamp((float)_nativesVals[k]);

					// A cell equal to FNoDataValue is reported as transparent.
					if (_nativesVals[k] == FNoDataValue)
						_transparency = true;

					isShadow = first;

					tline[0] = (int)cc.ARGB;
				}
				// This unpacks the 32-bit ARGB value into separate bytes: alpha in bits 24-31,
				// then red, green and blue.
				ta = (byte)((tline[0] & 0xFF000000) >> 24);
				ra = (byte)((tline[0] & 0x00FF0000) >> 16);
				ga = (byte)((tline[0] & 0x0000FF00) >> 8);
				ba = (byte)((tline[0]) & 0x000000FF);

				_rgbMapped = DRAROVEL_Color.FromARGB(ta, ra, ga, ba);

				// A pixel counts as a transparent colour only when all three channel tables flag
				// their byte values.
				if (makeTransparent && (((redTransp[ra] & greenTransp[ga] & blueTransp[ba])) != 0))
					_transparency = true;
			}
			finally
			{
				tline = null;
			}

			Result = true;
			return Result;
		}

		/// <summary>
		///   Returns the array of raw pixels from layer at given extent in world co-ordinates.
		///   <para>
		///     _grid is assumed to be Width x Height pixel (ie. 200x200 pixels).
		///   </para>
		/// </summary>
		/// <param name="_extent">
		///   box in world co-ordinates
		/// </param>
		/// <param name="_grid">
		///   already prepared array (not nil)
		/// </param>
		/// <returns>
		///   True if fetching data was successful.
		/// </returns>
		/// <exception cref="T:System.Exception">
		///   "Grid array is too small"
		/// </exception>
		/// <remarks>
		///   The  actual layer extent may be larger than the calculated one during the import
		///   operation. If using bitmap caching _grid adheres an extent drawn based on graphical
		///   co-ordinates, in other case - an exact geographical extent.
		/// </remarks>
		public virtual bool GetGrid(DRAROVEL_Extent _extent, float[][] _grid)
		{
			int w;
			int h;
			long tick;
			bool r;
			bool Result;
			Internal.ExtentReprojector filter;
			bool baseForV;
			DRAROVEL_Extent iext;
			int ipage = CurrentPage;

			// forViewer is cleared for the whole fetch and restored on every exit path.
			baseForV = forViewer;
			forViewer = false;

			// Without a transform, an extent that does not overlap the layer, or touches it only
			// along an edge, gives false immediately.
			r = transformNeed();
			if (!r)
			{
				iext = __Global.GisCommonExtent(_extent, FExtent);
				if ((iext.XMin == iext.XMax) || (iext.YMin == iext.YMax))
				{
					Result = false;
					forViewer = baseForV;
					return Result;
				}
			}

			// h is the number of rows of _grid and w is the length of its first row.
			h = _grid != null ? ((Array)_grid).Length : 0;
			w = _grid[0] != null ? ((Array)_grid[0]).Length : 0;
			tick = LorlaRel.RTL.__Global.GetTickCount();
			Result = false;

			if (r)
			{
				filter = new Internal.ExtentReprojector(this);
				try
				{
					// The fetch is repeated until it returns true or 30 000 ticks of GetTickCount
					// have passed since the start. It then returns false.
					while(!Result && (LorlaRel.RTL.__Global.GetTickCount() - tick < 30000))
						Result = filter.ReprojectGrid(_grid, _extent, ref w, ref h);
				}
				finally
				{
					object obj = filter;
					// The transform helper is released even if Transform throws.
					LorlaRel.RTL.__Global.FreeObject(ref obj); filter = (Internal.ExtentReprojector)obj;
				}
			}
			else
			while (!Result && (LorlaRel.RTL.__Global.GetTickCount() - tick < 30000))
				Result = getGridData(_extent, _grid);

			forViewer = baseForV;
			return Result;
		}

		/// <summary>
		///   Returns the native bitmap image by fetching the real raw nativeData -> palette ->
		///   color ramp -> output.
		///   <para>
		///     _bitmap is assumed to be Width * 4 bytes x Height pixel, so for standard pixel 256x256 it
		///     will be a table [262144] of integers.
		///   </para>
		/// </summary>
		/// <param name="_extent">
		///   box in world co-ordinates
		/// </param>
		/// <param name="_bitmap">
		///   array in ARGB mode
		/// </param>
		/// <param name="_width">
		///   width of requested bitmap
		/// </param>
		/// <param name="_height">
		///   height of requested bitmap
		/// </param>
		/// <returns>
		///   True if query succeeds.
		/// </returns>
		/// <exception cref="T:System.Exception">
		///   "Bitmap array is too small";"Wrong requested width";"Wrong requested height"
		/// </exception>
		public virtual bool GetBitmap(DRAROVEL_Extent _extent, int[] _bitmap, int _width, int _height)
		{
			bool baseForV;

			// Parameters are set up before the loop, so every attempt uses the same colour
			// settings.
			setupParams();

			long tick = LorlaRel.RTL.__Global.GetTickCount();
			bool rr = false;

			baseForV = forViewer;
			forViewer = false;

			// This uses the same 30 000-tick retry limit as GetGrid.
			while (!rr && ((LorlaRel.RTL.__Global.GetTickCount() - tick) < 30000))
				rr = getBitmapPixels(_extent, _bitmap, _width, _height);

			forViewer = baseForV;
			return rr;
		}

		/// <summary>
		///   Returns RAW bitmap without any color correction.
		/// </summary>
		/// <param name="_extent">
		///   box in world co-ordinates
		/// </param>
		/// <param name="_bitmap">
		///   array ARGB or one band
		/// </param>
		/// <param name="_width">
		///   width of requested bitmap
		/// </param>
		/// <param name="_height">
		///   height of requested bitmap
		/// </param>
		/// <returns>
		///   True if returning bitmap was successful.
		/// </returns>
		/// <exception cref="T:System.Exception">
		///   Bitmap array is too small;Wrong requested width;Wrong requested height
		/// </exception>
		public virtual bool GetRawBitmap(DRAROVEL_Extent _extent, int[] _bitmap, int _width, int _height)
		{
			long tick = LorlaRel.RTL.__Global.GetTickCount();
			bool rr = false;

			while (!rr && ((LorlaRel.RTL.__Global.GetTickCount() - tick) < 30000))
				rr = getBitmapData(_extent, _bitmap, _width, _height);
			return rr;
		}

		/// <summary>
		///   Imports given layer to the current one. Imported layer becomes a graphical part of
		///   the destination one, so all destination subpixel information will be lost.
		/// </summary>
		public virtual void ImportLayer(DRAROVEL_LayerPixel _layer, DRAROVEL_Extent _extent)
		{
			ImportLayer(_layer, _extent, null, 0, 0);
		}

		/// <summary>
		///   Imports given layer to the current one..
		/// </summary>
		/// <param name="_layer">
		///   layer to import
		/// </param>
		/// <param name="_extent">
		///   extent to import
		/// </param>
		/// <param name="_cs">
		///   source coordinate system of imported layer
		/// </param>
		/// <param name="_width">
		///   width of _layer <b>current</b> OutCS
		/// </param>
		/// <param name="_height">
		///   height of _layer <b>current</b> OutCS
		/// </param>
		/// <remarks>
		///   Migration of old bitmap. _width and _height are omitted to preserve current resolution
		///   in destination OutCS.
		///   <para>
		///     Imported layer becomes a graphical part of the destination one, so all destination
		///     subpixel information will be lost. Imported layer will be imported with current
		///     OutCS, if it is necessary move _layer.OutCS to _cs prior to the import.
		///   </para>
		/// </remarks>
		public virtual void ImportLayer(DRAROVEL_LayerPixel _layer, DRAROVEL_Extent _extent, DRAROVEL_CSCoordinateSystem _cs, uint _width, uint _height)
		{
			ImportLayer(_layer, _extent, _cs, _width, _height, FSubFormat);
		}

		/// <summary>
		///   Imports given layer to the current one.
		/// </summary>
		/// <param name="_layer">
		///   layer to import
		/// </param>
		/// <param name="_extent">
		///   extent to import
		/// </param>
		/// <param name="_cs">
		///   source coordinate system of imported layer
		/// </param>
		/// <param name="_width">
		///   width of _layer <b>current</b> OutCS
		/// </param>
		/// <param name="_height">
		///   height of _layer <b>current</b> OutCS
		/// </param>
		/// <param name="_subformat">
		///   new subformat if needed (different than default)
		/// </param>
		/// <exception cref="T:System.Exception">
		///   if not syncronized or not enough memory;"Import error ".
		/// </exception>
		/// <remarks>
		///   Migration of old bitmap. _width and _height are omitted to preserve current resolution
		///   in destination OutCS.
		///   <para>
		///     Imported layer becomes a graphical part of the destination one, so all destination
		///     subpixel information will be lost. Imported layer will be imported with current
		///     OutCS, if it is necessary move _layer.OutCS to _cs prior to the import.
		///   </para>
		/// </remarks>
		public virtual void ImportLayer(DRAROVEL_LayerPixel _layer, DRAROVEL_Extent _extent, DRAROVEL_CSCoordinateSystem _cs, uint _width, uint _height, DRAROVEL_LayerPixelSubFormat _subformat)
		{
			// __vcl carries this layer, the source layer and _cs to the helper routines,
			// CopyLayerSettings and CopyLayerData.
			DRAROVEL_LayerPixel.LayerWriteContext __vcl = new DRAROVEL_LayerPixel.LayerWriteContext() { TargetLayer = this, _layer = _layer, _cs = _cs };

		#region _layer capture

			uint height;
			uint width;
			int ipageSrc;
			bool isGridSrc;
			DRAROVEL_Extent extent;
			DRAROVEL_Extent workExtent;
			double extW;
			double extH;
			double eW;
			double eH;
			byte[] taSrc;
			int i;
			bool bIsGrid;
			int j;
			int row;
			int len;
			int line;
			float[][] grid;
			int[] bmp;
			DRAROVEL_CSCoordinateSystem outCSSrc;
			var src = __vcl._layer;

			grid = null;
			bmp = null;

			if (src == null)
				return;

			// A GRID subformat forces this layer into grid mode before the source is read.
			if (_subformat.Subformat == DRAROVEL_PixelSubFormat.GRID)
			{
				FIsNativeGridImage = true;
				FIsGridImage = true;
			}

			extent = _extent;

			// The source's grid flag and its page are saved first, because the source is switched
			// to this layer's mode below. The grid flag is restored at the end.
			isGridSrc = src.FIsGridImage;
			ipageSrc = src.CurrentPage;

			extW = extent.XMax - extent.XMin;
			src.IsGridImage = FIsGridImage;

			// An empty import extent, or a zero-width layer extent, ends the import with nothing
			// changed except the source grid flag set just above.
			if (extW == 0)
				return;

			extH = extent.YMax - extent.YMin;
			if (extH == 0)
				return;

			eW = FExtent.XMax - FExtent.XMin;
			if (eW == 0)
				return;

			eH = FExtent.YMax - FExtent.YMin;
			if (extH == 0)
				return;

			// With no size given, the width keeps this layer's resolution. For example, FBitWidth
			// 1000 over eW 500 with extW 100 gives 200 columns. Without a bitmap size, the source
			// pixel size is used instead.
			if (_width == 0)
			{
				if (_height == 0)
				{
					if (FBitWidth > 0)
						width = (uint)LorlaRel.RTL.__Global.RoundS(FBitWidth * extW / eW);
					else
						width = (uint)LorlaRel.RTL.__Global.RoundS(extW / src.FPixelSize.X);
				}
				else
					width = (uint)(LorlaRel.RTL.__Global.RoundS(LorlaRel.RTL.__Global.Abs(_height * (extW / extH))));
			}
			else
				width = _width;

			// The height follows FBitHeight in the same way. If that is unset, it follows the
			// chosen width and the extent's aspect ratio.
			if (_height == 0)
			{
				if (FBitHeight > 0)
					height = (uint)LorlaRel.RTL.__Global.RoundS(LorlaRel.RTL.__Global.Abs(FBitHeight * extH / eH));
				else
					height = (uint)LorlaRel.RTL.__Global.RoundS(LorlaRel.RTL.__Global.Abs(width * (extH / extW)));
			}
			else
				height = _height;

			isBuilt = true;

			// memory resident
			if (oGrid != null || oBitmap != null)
				memoryResident = true;             // import to memory resident
			else if (LorlaRel.RTL.__Global.IsStringEmpty(Path))
				memoryResident = true;             // import to new file
			else
				memoryResident = false;            // import to file

			internalTransparentColor = src.internalTransparentColor;

			FSubFormat = _subformat;

			bIsGrid = FIsGridImage;

			// A layer with no bands and no bitmap imports a non-Pixel source as a grid.
			if ((FBandsCount == 0) && (oBitmap == null) && (src.Interpretation != DRAROVEL_LayerPixelInterpretation.Pixel))
				bIsGrid = true;

			if (memoryResident || (tempFileStream != null))
			{
				isPartialTransparent = true;
				defaultPartialTransparent = true;

				int len1;

				// create band grid
				if (bIsGrid && (src.FIsNativeGridImage || src.FIsGridImage))
				{
					FNoDataValue = src.NoDataValue;

					// When the source's active band differs from its parameters, the source is set
					// up again. This layer then takes band 1 with the source range and open
					// thresholds.
					if (src.FGridBand != src.Params.Pixel.GridBand)
					{
						src.setupParams();
						FGridBand = 1;
						FMinZ = src.FMinZ;
						FMaxZ = src.FMaxZ;
						FMinThresholdZ = -3.4e+38f;
						FMaxThresholdZ = 3.4e+38f;
						Params.Pixel.MinHeightThreshold = FMinThresholdZ;
						Params.Pixel.MaxHeightThreshold = FMaxThresholdZ;
					}

					// Entry 0 of each channel table is flagged, so zero channel values count as
					// the transparent colour.
					redTransp[0] = 1;
					greenTransp[0] = 1;
					blueTransp[0] = 1;

					if (oGrid == null)
					{
						if (tempFileStream != null)
						{
							// tempFileStream = true
							workExtent = __Global.GisCommonExtent(extent, src.ProjectedExtent);
							// When writing through a temp file, the size is recomputed from this
							// layer's pixel size.
							width = (uint)LorlaRel.RTL.__Global.RoundS((extent.XMax - extent.XMin) / FPixelSize.X);
							height = (uint)LorlaRel.RTL.__Global.RoundS((extent.YMax - extent.YMin) / FPixelSize.Y);

							CopyLayerData(ref __vcl);
						}
						else
						{
							// memory buffer
							workExtent = extent;

							grid = __Global.InitializeGrid((int)height, (int)width);
							setNoDataTable(grid);
						}
					}
					else
					{
						grid = oGrid;
						workExtent = Extent;
					}

					src.Alive();
					src.importMode = true;

					// importMode is set on the source only for the duration of its reads.
					if (tempFileStream == null)
					{
						src.GetGrid(workExtent, grid);

						// -99999 cells in the fetched grid are rewritten to this layer's
						// NoDataValue, unless that value is already -99999.
						if ((FNoDataValue != -99999) && (grid != null))
						{
							for (line = 0; line < grid.Length; line++)
							{
								len1 = (grid[line] != null ? ((Array)grid[line]).Length : 0) - 1;
								for (j = 0; j <= len1; j++)
									if (grid[line][j] == -99999)
										grid[line][j] = FNoDataValue;
							}
						}

						if (fromBand > 0)
							oBand = grid;
					}

					if (oGrid == null)
						oGrid = grid;

					src.importMode = false;

					FIsNativeGridImage = true;
					Params.Pixel.GridBand = src.FGridBand;
					FIsGridImage = true;
					FBandsCount = 1;
				}
				else
				{
					// create bitmap
					taSrc = src.alphaBuffer;

					if (tempFileStream != null)
					{
						// tempFileStream = true
						workExtent = __Global.GisCommonExtent(extent, src.ProjectedExtent);

						width = (uint)LorlaRel.RTL.__Global.RoundS((workExtent.XMax - workExtent.XMin) / FPixelSize.X);
						height = (uint)LorlaRel.RTL.__Global.RoundS((workExtent.YMax - workExtent.YMin) / FPixelSize.Y);
					}
					else
						workExtent = extent;

					if (oBitmap == null)
					{
						if (tempFileStream == null)
						{
							len = (int)(height * width);
							Array.Resize(ref bmp, len);
						}
					}
					else
						bmp = oBitmap;

					FIsGridImage = false;
					FIsNativeGridImage = false;

					src.Alive();
					src.importMode = true;

					if (bmp != null)
					{
						src.GetBitmap(workExtent, bmp, (int)width, (int)height);
					}
					else
						CopyLayerData(ref __vcl);
					src.importMode = false;

					FBandsCount = 4;

					if (fromBand > 0)
					{
						i = fromBand - 1;
						oBand = __Global.InitializeGrid((int)height, (int)width);
						// For bands of 8 bits or fewer, the band is cut out of each ARGB value.
						// row is the bit offset (0, 8, 16 or 24) of the slot that bandsMap assigns
						// to band i.
						if (src.bitsPerBand[i] <= 8)
						{
							// eight or less bits
							row = 0;
							len1 = FBandsCount;
							for (j = 0; j <= len1; j++)
								if (bandsMap[j] == i)
								{
									row = j * 8;
									break;
								}

							len1 = (int)(height - 1); line = 0;
							if (line <= len1)
							{
								len1 += 1;
								do
								{
									for (j = 0; j <= (int)(width - 1); j++)
										oBand[line][j] = (float)(((int)(bmp[width * line + j]) >> (int)(row)) & 0xFF);
									line++;
								}
								while (line != len1);
							}
						}
						else
						{
							// more than eight bits
							src.Params.Pixel.GridBand = fromBand;
							src.FGridBand = fromBand;
							src.asWritable = asWritable;
							src.FIsGridImage = true;

							src.Alive();
							src.importMode = true;

							src.GetGrid(_extent, oBand);

							src.importMode = false;
							src.Params.Pixel.GridBand = 0;
							src.FGridBand = 0;
							src.FIsGridImage = false;

							src.Alive();

							wordDivider = src.wordDivider;
							wordShift = src.wordShift;

							// consider no data value
							for (line = 0; line <= (int)(height - 1); line++)
							{
								for (j = 0; j <= (int)(width - 1); j++)
								{
									// No-data cells in the extracted band become 0.
									if (oBand[line][j] == NoDataValue)
										oBand[line][j] = 0;
								}
							}
						}
					}

					if (oBitmap == null)
						oBitmap = bmp;
				}
			}
		#endregion

		#region build parameters
			// Sizes are filled only when this layer has none yet. An existing raster keeps its
			// dimensions.
			if (FBitWidth <= 0)
			{
				FBitWidth = (int)width;
				FCellWidth = (int)width;
				baseCellWidth = (int)width;
				intLineWidth = (int)(3 * width);
			}
			if (FBitHeight <= 0)
			{
				FBitHeight = (int)height;
				FCellHeight = (int)height;
				baseCellHeight = (int)height;
			}
			FExtent = extent;
			FProjectedExtent = extent;
			// The pixel size is derived from the new extent. For example, 100 world units over 200
			// columns gives 0.5.
			FPixelSize = __Global.GisPoint((FExtent.XMax - FExtent.XMin) / FBitWidth, (FExtent.YMax - FExtent.YMin) / FBitHeight);

			// Scales that are still unset default to the pixel size, with Y negative to match
			// SetWorld.
			if ((scaleX == 0) || (scaleY == 0))
			{
				scaleX = FPixelSize.X;
				scaleY = -FPixelSize.Y;
			}

			FPagesCount = 1;
			FCurrentPage = 1;

			if (FIsGridImage)
			{
				Params.Assign(src.Params);
				FIsNativeGridImage = true;
				// An unset range, where FMinZ is at least FMaxZ, is copied from the source. A
				// valid range is widened to include the source range.
				if (FMinZ >= FMaxZ)
				{
					FMinZ = src.FMinZ;
					FMaxZ = src.FMaxZ;
				}
				else
				{
					FMinZ = (float)LorlaRel.RTL.__Global.Min(FMinZ, src.FMinZ);
					FMaxZ = (float)LorlaRel.RTL.__Global.Max(FMaxZ, src.FMaxZ);
				}
				FMinThresholdZ = src.FMinThresholdZ;
				FMaxThresholdZ = src.FMaxThresholdZ;
				Params.Pixel.MinHeightThreshold = FMinThresholdZ;
				Params.Pixel.MaxHeightThreshold = FMaxThresholdZ;
				FBandsCount = 1;
				FGridBand = src.FGridBand;
				FAntialias = src.FAntialias;
				Params.Pixel.GridBand = src.FGridBand;
				Params.Pixel.GridNoValue = NoDataValue;
			}
			FIsContrastEnhanced = src.FIsContrastEnhanced;
			makeSomeCorrection = src.makeSomeCorrection;
			isFromNet = src.isFromNet;

			CopyLayerSettings(ref __vcl);

			// The source reads in _cs during the import, and its own outCS is put back afterwards.
			outCSSrc = src.outCS;
			src.outCS = __vcl._cs;

			// In-memory or temp-file imports only mark the layer as modified. File-backed layers
			// copy the data now.
			if (!memoryResident && tempFileStream == null)
			{
				importPixelData(src);
			}
			else
				FIsModified = true;

			src.outCS = outCSSrc;
			src.FIsGridImage = isGridSrc;
		#endregion
		}

		/// <summary>
		///   Merge of given layer to the current one (no sub-pixel merging).
		/// </summary>
		/// <param name="_layer">
		///   layer to merge
		/// </param>
		/// <param name="_extent">
		///   extent to import
		/// </param>
		public virtual void MergeLayer(DRAROVEL_LayerPixel _layer, DRAROVEL_Extent _extent)
		{
		}

		/// <summary>
		///   Exports bitmap to other layer. Migration of bitmap. Exported layer becomes a
		///   graphical part of the destination one, so all destination subpixel information will
		///   be lost.
		///   <para>
		///     For more information: ExportLayer for unexported parts of the layer you may yet use
		///     EnforceExport method. Exported data will not be fetched into a new bitmap cache. For
		///     import the layer will use current OutCS so if OutCS of _layer_export and _layer
		///     differbe sure to move OutCS of current layer to _layer_export BEFORE export.
		///   </para>
		/// </summary>
		/// <param name="_layer">
		///   layer to export
		/// </param>
		/// <param name="_extent">
		///   extent to import
		/// </param>
		public void ExportLayer(DRAROVEL_LayerPixel _layer, DRAROVEL_Extent _extent)
		{
			_layer.ImportLayer(this, _extent);
		}

		/// <summary>
		///   Put grid raw data (Grid mode only) for the given extent.
		/// </summary>
		/// <returns>
		///   True if fetching data was successful.
		/// </returns>
		public virtual bool PutGrid(DRAROVEL_Extent _extent, float[][] _grid)
		{
			// Writes _grid into this layer over _extent. It returns false for an unbuilt layer, an
			// empty or non-overlapping extent, or an empty grid.
			DRAROVEL_LayerPixel.GridCopyContext __vcl = new DRAROVEL_LayerPixel.GridCopyContext() { _grid = _grid, PixelLayer = this, _extent = _extent };

			int w;
			int h;
			DRAROVEL_LayerPixel fromLayer;

			bool Result = false;

			if (!isBuilt)
				return Result;

			if ((__vcl._extent.XMax <= __vcl._extent.XMin) || (__vcl._extent.YMax <= __vcl._extent.YMin))
				return Result;

			if (((FExtent.XMin >= __vcl._extent.XMax) || (FExtent.XMax <= __vcl._extent.XMin) ||
			     (FExtent.YMin >= __vcl._extent.YMax) || (FExtent.YMax <= __vcl._extent.YMin)))
				return Result;

			if (__vcl._grid == null)
				return Result;

			h = __vcl._grid != null ? ((Array)__vcl._grid).Length : 0;
			w = __vcl._grid[0] != null ? ((Array)__vcl._grid[0]).Length : 0;

			if ((w == 0) || (h == 0))
				return Result;

			fromLayer = new DRAROVEL_LayerPixel();
			try
			{
				// The temporary layer has one cell per _grid entry. ow and oh count this layer's
				// cells over the same extent. For example, width 100 with scaleX 2 gives ow = 50.
				// YMin - YMax and scaleY are both negative, so oh comes out positive.
				fromLayer.scaleX = (__vcl._extent.XMax - __vcl._extent.XMin) / w;
				__vcl.outWidth = (int)LorlaRel.RTL.__Global.RoundS((__vcl._extent.XMax - __vcl._extent.XMin) / scaleX);

				fromLayer.scaleY = (__vcl._extent.YMin - __vcl._extent.YMax) / h;
				__vcl.outHeight = (int)LorlaRel.RTL.__Global.RoundS((__vcl._extent.YMin - __vcl._extent.YMax) / scaleY);

				fromLayer.oGrid = __vcl._grid;
				fromLayer.FIsGridImage = true;
				fromLayer.FAntialias = false;

				fromLayer.FExtent = __vcl._extent;
				fromLayer.FProjectedExtent = __vcl._extent;
				fromLayer.baseProjectedExtent = __vcl._extent;
				fromLayer.FBitWidth = w;
				fromLayer.FCellWidth = w;
				fromLayer.FBandsCount = FBandsCount;
				fromLayer.baseCellWidth = w;
				fromLayer.intLineWidth = 3 * w;
				fromLayer.realBitCount = 24;
				fromLayer.FBitHeight = h;
				fromLayer.FCellHeight = h;
				fromLayer.baseCellHeight = h;
				// The line width is rounded down to a multiple of 4 bytes. For example, w = 10
				// gives (3 * 11 / 4) * 4 = 32.
				fromLayer.realLineWidth = (3 * (w + 1) / 4) * 4;
				fromLayer.Viewer = Viewer;
				// When the layer holds an in-memory grid, the wrapped data is resampled straight
				// into it.
				if (oGrid != null)
					fromLayer.GetGrid(FExtent, oGrid);
				else
				{
					// When the sizes differ, _grid is resampled to ow x oh before storing.
					// Otherwise it is stored as given.
					if ((__vcl.outWidth != w) || (__vcl.outHeight != h))
					{
						__vcl.wgrid = __Global.InitializeGrid(__vcl.outHeight, __vcl.outWidth);
						fromLayer.GetGrid(__vcl._extent, __vcl.wgrid);
					}
					else
						__vcl.wgrid = __vcl._grid;
					WriteGridToTempFile(ref __vcl);

					// The resampled copy is dropped after storing, but _grid itself is never
					// released here.
					if (__vcl.wgrid != __vcl._grid)
						__vcl.wgrid = null;
				}
			}
			finally
			{
				// The temporary layer is released even if resampling or storing throws.
				object obj = fromLayer;
				LorlaRel.RTL.__Global.FreeObject(ref obj); fromLayer = (DRAROVEL_LayerPixel)obj;
			}

			UpdateGridMinMax(ref __vcl);
			Result = true;
			return Result;
		}

		/// <summary>
		///   Scale layer basing on his current scalling
		/// </summary>
		/// <exception cref="T:System.Exception">"Invalid grid array"
		///   </exception>
		public void ScaleGrid(float[][] _srcGrid, float[][] _dstGrid, int _lstart, int _tstart)
		{
			// The default overload uses linear scaling.
			ScaleGrid(_srcGrid, _dstGrid, _lstart, _tstart, DRAROVEL_ScalingFilter.Linear);
		}
	}
}
