/*
 * Prepares a pixel layer for drawing: it sizes the image, finds its map placement and turns the
 * layer's pixel parameters into band mappings, transparency and colour-correction flags, altitude
 * zones and histograms. setUp fills default cell sizes, bands and pages, then calls setWorldFile
 * to place the image from a world file or a .tab file, and builds an extent from the pixel size if
 * none was found. setupParams reads Params.Pixel and sets bandsMap, the grid and transparency
 * state and the correction flags, then builds the altitude table and colour ramp through
 * prepareAltitudeMapTable and prepareColorRamp. makeHistogram samples a small copy of the bitmap
 * and passes it to prepRGBHist, which fills the red, green and blue histograms that histRGB2Gray
 * combines into a gray one.
 */
namespace LorlaRel.NDK;


using System;
using System.Drawing;
using LorlaRel.NDK;
using LorlaRel.RTL;

#region LayerPixel
public partial class DRAROVEL_LayerPixel : DRAROVEL_Layer
{
	/// <summary>
	///   Prepare altitude map table.
	/// </summary>
	protected internal virtual void prepareAltitudeMapTable()
	{
		int I, N;
		DRAROVEL_Tokenizer Tkn;
		bool Swap;
		float PrevMin;
		DRAROVEL_ParamsSectionPixel pix;
		object obj;

		// Each zone string holds up to three comma-separated fields: minimum, maximum and colour.
		// Missing fields keep the full float range and black, so "10,20" gives MinVal 10, MaxVal
		// 20 and Color black. A parse error is swallowed and leaves whatever was already set for
		// that zone.
		pix = Params;
		N = pix.Pixel.AltitudeMapZones.Count;
		// With no zones the table is emptied and altitude colouring is switched off.
		if (N == 0)
		{
			useAltitudeZones = false;
			Array.Resize(ref altitudeZones, 0);
			return;
		}

		useAltitudeZones = true;
		Array.Resize(ref altitudeZones, N);
		Swap = false;
		PrevMin = -3.4e+38f;
		Tkn = new DRAROVEL_Tokenizer();
		try
		{
			for (I = 0; I < N; I++)
			{
				Tkn.ExecuteEx(pix.Pixel.AltitudeMapZones[I], ',');
				altitudeZones[I].MinVal = -3.4e+38f;
				altitudeZones[I].MaxVal = 3.4e+38f;
				altitudeZones[I].Color = DRAROVEL_Color.Black;
				try
				{
					if (Tkn.Result.Count > 0) altitudeZones[I].MinVal = (float)LorlaRel.RTL.__Global.DotStrToFloat(Tkn.Result[0]);
					if (Tkn.Result.Count > 1) altitudeZones[I].MaxVal = (float)LorlaRel.RTL.__Global.DotStrToFloat(Tkn.Result[1]);
					if (Tkn.Result.Count > 2) altitudeZones[I].Color = __Global.ParamColor(Tkn.Result[2], DRAROVEL_Color.Black);
					// Swap is set once any zone's minimum is below the previous one. The table is
					// then sorted only when the zones came out of order, and input already in
					// order skips the sort.
					if ((I > 0) && (!Swap) && (PrevMin > altitudeZones[I].MinVal)) Swap = true;
					// This line is skipped when parsing throws, so the next zone is compared with
					// the last minimum that parsed.
					PrevMin = altitudeZones[I].MinVal;
				}
				catch (Exception)
				{
				}
			}
		}
		finally
		{
			obj = Tkn;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			Tkn = (DRAROVEL_Tokenizer)obj;
		}
		if (Swap)
			Array.Sort<DRAROVEL_AltitudeZone>(altitudeZones,
					__Global.btf);
	}

	/// <summary>
	/// Prepare color ramp
	/// </summary>
	protected internal virtual void prepareColorRamp()
	{
		assignedColorRamp = Params.Pixel.ColorRamp;
		if (Params.Pixel.ColorRamp != null)
		{
			useColorRamp = true;
		}
		else
		{
			useColorRamp = false;
		}
	}

	protected internal void setBitmapPalette()
	{
		int i, xx;
		int j;
		j = 0;
		if (colorsNo > 0)
		{
			// Integer division gives the step between gray levels. For 256 colours the step is 1,
			// giving 0..255, and for 16 colours it is 17, giving 0, 17, ... 255.
			xx = (int)(255 / ((int)colorsNo - 1));
			for (i = 0; i < (int)colorsNo; i++)
			{
				bitPalette[i] = DRAROVEL_Color.FromRGB((byte)(
					j), (byte)(
					j), (byte)(
					j));
				j += (byte)(xx);
			}
		}
	}

	protected internal void prepRGBHist(int[] _buffer, int _width, int _height)
	{
		int i, r, g, b;
		// Transparency, RGB corrections and gray conversion are applied to the buffer in place
		// before counting, so the histograms describe the corrected pixels.
		if (makeTransparent)
		{
			addTransparency(_buffer, _width, _height);
		}
		if (makeRGBMap)
			simpleRGBCorrection(_buffer, _width, _height);
		if (makeFullRGBMap)
			fullRGBCorrection(_buffer, _width, _height);
		if (Params.Pixel.GrayScale || isGrayScaleImage)
			ARGB2Gray(_buffer, _width * _height);
		for (i = 0; i <= 255; i++)
		{
			hisBlue[i] = 0;
			hisGreen[i] = 0;
			hisRed[i] = 0;
		}
		for (i = 0; i <= _width * _height - 1; i++)
		{
			// Pixels with zero alpha are fully transparent and are left out of every histogram.
			if ((_buffer[i] & 0xFF000000) == 0)
				continue;
			r = (_buffer[i] >> 16) & 255;
			g = (_buffer[i] >> 8) & 255;
			b = (_buffer[i]) & 255;
			hisBlue[b] += 1;
			hisGreen[g] += 1;
			hisRed[r] += 1;
		}
		histRGB2Gray();
	}

	/// <summary>
	///   Compute current histograms.
	/// </summary>
	protected internal void makeHistogram()
	{
		int wsw, wsh;
		int[] colMap = null;
		this.Alive();
		// The sample is capped at 200 rows, and the width keeps the aspect ratio. A 1000x500 base
		// gives floor(1000*200/500) = 400x200. The long cast stops the width-times-height product
		// from overflowing. Images up to 200 rows high are sampled at their native size.
		wsh = 200;
		if (wsh >= baseCellHeight)
		{
			wsh = baseCellHeight;
			wsw = baseCellWidth;
		}
		else
		{
			wsw = LorlaRel.RTL.__Global.FloorS((double)((long)baseCellWidth * (long)wsh) / baseCellHeight);
		}
		Array.Resize<int>(ref colMap, wsw * wsh);
		if (colMap != null)
		{
			getBitmapData(FExtent, colMap, wsw, wsh);
			prepRGBHist(colMap, wsw, wsh);
			Array.Resize<int>(ref colMap, 0);
		}
		isBasicHistogram = true;
	}

	protected internal void prepFullGrayTable()
	{
		int i;
		colorsNo = 256;
		for (i = 0; i <= (int)colorsNo - 1; i++)
		{
			// Each entry holds the luminance weights applied to level i, truncated. At i = 255
			// this gives (76, 149, 29).
			paletteCpy[i] = DRAROVEL_Color.FromRGB((byte)(
				LorlaRel.RTL.__Global.TruncS(0.299 * i)), (byte)(
				LorlaRel.RTL.__Global.TruncS(0.587 * i)), (byte)(
				LorlaRel.RTL.__Global.TruncS(0.114 * i)));
		}
	}

	protected internal void histRGB2Gray()
	{
		int i;

		// Each gray bin is the rounded weighted sum of the red, green and blue counts at the same
		// bin index. Counts of 10, 20 and 30 give 2.99 + 11.74 + 3.42 = 18.15, stored as 18.
		for (i = 0; i <= (256 - 1); i++)
			hisGray[i] = (int)LorlaRel.RTL.__Global.RoundS(
								0.299 * hisRed[i] + 0.587 * hisGreen[i] + 0.114 * hisBlue[i]
							);
	}

	protected internal bool getMapZoneVal(String _zonestr, ref DRAROVEL_MapZone _zone)
	{
		BitmapBufferContext zoneBuffer;
		int k, rgn;

		zoneBuffer = new BitmapBufferContext();
		zoneBuffer.PixelLayer = this;
		bool isReturned = false;
		k = 4;
		Array.Resize(ref zoneBuffer.iarr, k);
		// The count returned by parseZoneNumbers decides the shape of the zone. Two or more values
		// set the X range. Three values set a single Y value as both start and stop, and four set
		// a full Y range. The method returns true only when at least the X range was set.
		rgn = parseZoneNumbers(ref zoneBuffer, _zonestr);
		if (rgn >= 2)
		{
			_zone.X.Start = zoneBuffer.iarr[0];
			_zone.X.Stop = zoneBuffer.iarr[1];
			isReturned = true;
		}
		if (rgn == 3)
		{
			_zone.Y.Start = zoneBuffer.iarr[2];
			_zone.Y.Stop = zoneBuffer.iarr[2];
		}
		else if (rgn == 4)
		{
			_zone.Y.Start = zoneBuffer.iarr[2];
			_zone.Y.Stop = zoneBuffer.iarr[3];
		}
		Array.Resize(ref zoneBuffer.iarr, 0);
		return isReturned;
	}

	protected internal void inversePalette()
	{
		int i;
		int rr, gg, bb, aa;
		for (i = 0; i <= (int)colorsNo - 1; i++)
		{
			// Alpha is kept as it is, and only the red, green and blue channels are inverted.
			aa = bitPalette[i].A;
			rr = 255 - bitPalette[i].R;
			gg = 255 - bitPalette[i].G;
			bb = 255 - bitPalette[i].B;
			bitPalette[i] = DRAROVEL_Color.FromARGB((byte)(
				aa), (byte)(
				rr), (byte)(
				gg), (byte)(
				bb));
		}
	}

	protected internal virtual void setUpInternal()
	{
		colorsNo = 256;
		// The source rectangle uses inclusive pixel coordinates, so it ends at width-1 and
		// height-1.
		workSrcRect = LorlaRel.RTL.__Global.Rect(
								0,
								0,
								FCellWidth - 1,
								FCellHeight - 1
								);
	}

	/// <summary>
	///   Copy all bitmap data from source DRAROVEL_LayerPixel into internal
	///   bitmap map.
	/// </summary>
	/// <returns>
	///   True if all data were fully copied
	/// </returns>
	protected internal virtual bool importPixelData( DRAROVEL_LayerPixel _layer)
	{
		// This version copies nothing and always reports false.
		bool isReturned = false;
		return isReturned;
	}

	/// <summary>
	///   Sets up informations about image.
	/// </summary>
	protected internal override void setUp()
	{
		DRAROVEL_LayerPixel me = this;
		String wname;
		string ext;
		DRAROVEL_Extent ext1;

		base.setUp();

		// When no base cell size is known, both the cell size and the base size fall back to the
		// bitmap size. When a base size exists, only a missing cell size is filled in.
		if ((baseCellWidth == 0) || (baseCellHeight == 0))
		{
			FCellWidth = FBitWidth;
			FCellHeight = FBitHeight;

			baseCellWidth = FBitWidth;
			baseCellHeight = FBitHeight;
		}
		else if ((FCellWidth == 0) || (FCellHeight == 0))
		{
			FCellWidth = FBitWidth;
			FCellHeight = FBitHeight;
		}
		this.bandsMap[0] = 0;
		this.bandsMap[1] = 1;
		this.bandsMap[2] = 2;
		this.bandsMap[3] = 3;
		// The identity band map has to be in place before setUpInternal and setWorldFile run;
		// setupParams may remap it later.
		setUpInternal();
		FProgressive = true;
		if (FPagesCount == 0)
		{
			FPagesCount = 1;
			FCurrentPage = 1;
		}
		// With no band count given, a grid gets one band and any other image gets three.
		if (FBandsCount == 0)
		{
			if (this.IsGrid())
			{
				FBandsCount = 1;
			}
			else
			{
				FBandsCount = 3;
			}
		}
		ext = __Global.GetFileExt(FPath);

		object _tmpobj = ext; int _tmpint = _tmpobj == null ? 0 : ((string)_tmpobj).Length; if (_tmpint > 3)
		{
			// The world file extension is built from the second and fourth characters of the image
			// extension, followed by 'W'. For '.tif' this gives '.tfW'. setWorldFile then tries it
			// in upper case and in lower case.
			wname = "." + ext[1] + ext[3] + "W";
			me.setWorldFile(wname);
		}
		// When no world file supplied a scale, or reading it failed and zeroed the scale, one map
		// unit per pixel is assumed, with Y running downward.
		if (scaleX == 0)
		{
			scaleX = 1;
			scaleY = -1;
		}
		// An extent with no width is a single anchor point at a pixel centre. It is shifted half a
		// pixel to the corner and stretched by the bitmap size. An anchor (100, 200) with scale
		// (2, -2) on a 10x5 image gives X 99..119 and Y 191..201.
		if (FExtent.XMin >= FExtent.XMax)
		{
			ext1 = FExtent;
			ext1.XMin -= 0.5 * scaleX;

			ext1.YMax -= 0.5 * scaleY;
			ext1.XMax = ext1.XMin + FBitWidth * scaleX;
			ext1.YMin = ext1.YMax + FBitHeight * scaleY;
			FExtent = ext1;
		}
		if ((FBitWidth != 0) && (FBitHeight != 0))
		{
			// The pixel size is the extent span divided by the bitmap dimensions. It is skipped
			// for a zero-sized bitmap to avoid division by zero.
			FPixelSize = __Global.GisPoint((FExtent.XMax - FExtent.XMin) / FBitWidth, (FExtent.YMax - FExtent.YMin) / FBitHeight);
		}
		if (FIsGridImage)
		{
			IsGridImage = true;
			if (LorlaRel.RTL.__Global.IsStringEmpty(FFileInfo))
				FFileInfo = LorlaRel.RTL.__Global.Format(
									"Generic Pixel-Grid Layer\r\n%d x %d",
									new object[] { FBitWidth, FBitHeight }
									);
		}
		else
		{
			if (LorlaRel.RTL.__Global.IsStringEmpty(FFileInfo))
				FFileInfo = LorlaRel.RTL.__Global.Format(
									"Generic Pixel Layer\r\n%d x %d",
									new object[] { FBitWidth, FBitHeight }
									);
		}
	}

	/// <summary>
	///   Sets up informations for 3D module.
	/// </summary>
	protected internal override void setUp3()
	{
		DRAROVEL_LayerPixel me = this;
		if (me.IsGridImage)
		{
			// Grid images are shown as elevation surfaces in the 3D view.
			View3D.Mode = DRAROVEL_3DLayerType.Dem;
		}
	}

	/// <summary>
	///   Apply config options.
	/// </summary>
	/// <param name="_cfg">
	///   config file
	/// </param>
	protected internal override void applyConfigOptions( DRAROVEL_ConfigAbstract _cfg)
	{
		DRAROVEL_LayerPixel me = this;
		DRAROVEL_Config cfg;

		base.applyConfigOptions(_cfg);
		cfg = _cfg as DRAROVEL_Config;

		// Stored values are read with the current ones as defaults, so a missing key leaves the
		// layer unchanged.
		FMinZ = (float)cfg.ReadFloat("MinHeight", FMinZ);
		FMaxZ = (float)cfg.ReadFloat("MaxHeight", FMaxZ);
		me.Interpretation = cfg.ReadInterpretation(
										"Interpretation",
										FInterpretation
										);
	}

	/// <summary>
	///   Store config options.
	/// </summary>
	/// <param name="_cfg">
	///   config file
	/// </param>
	protected internal override void storeConfigOptions( DRAROVEL_ConfigAbstract _cfg)
	{
		base.storeConfigOptions(_cfg);
		DRAROVEL_Config cfg = _cfg as DRAROVEL_Config;
		
		cfg.WriteFloat("MinHeight", FMinZ, 0);
		cfg.WriteFloat("MaxHeight", FMaxZ, 0);
		cfg.WriteInterpretation("Interpretation", FInterpretation,
											DRAROVEL_LayerPixelInterpretation.Default);
	}

	/// <summary>
	///   Read world file. If _ext is empty then tab is executed.
	///   If layer not exists, then 1x1 pixel size and top-left
	///   position is used. If exist *.tab then is used.
	/// </summary>
	/// <param name="_ext">World file extension</param>
	protected internal void setWorldFile( string _ext)
	{
		DRAROVEL_LayerPixel me = this;
		double db;
		string wname, tab_name;
		DRAROVEL_Extent wext;
		double dddx, dddy;
		bool fex;
		DRAROVEL_Point fpt, fpts;
		DRAROVEL_FileTAB tbb;
		BufferedFileHolder f;
		object obj;

		f = new BufferedFileHolder();
		wext = __Global.GisNoWorld();
		// The upper-case extension is tried first and the lower-case one second, so the lookup
		// works on case-sensitive file systems.
		wname = __Global.GetPathNoExt(me.Path) + LorlaRel.RTL.__Global.UpperCase(_ext);
		if (LorlaRel.RTL.__Global.IsStringEmpty(me.PathTAB))
		{
			tab_name = __Global.GetPathNoExt(me.Path) + ".tab";
		}
		else
		{
			tab_name = me.PathTAB;
		}
		fex = __Global.SafeFileExists(wname);
		if (!fex)
		{
			wname = __Global.GetPathNoExt(me.Path) + LorlaRel.RTL.__Global.LowerCase(_ext);
			fex = __Global.SafeFileExists(wname);
		}
		if (fex)
		{
			try
			{
				f.stream = new DRAROVEL_BufferedFileStream(wname, DRAROVEL_StreamMode.Read);
				try
				{
					// World file values are read in order: X scale, two rotation terms, Y scale,
					// and then the X and Y of the reference point. The point is stored as a
					// zero-size extent, which setUp later widens by the pixel size.
					db = ReadDouble(ref f);
					scaleX = db;
					// The scales are normalised to a positive X and a negative Y. The sign is
					// remembered in the scale factors and marks the image as rotated.
					if (scaleX < 0)
					{
						scaleX = -scaleX;
						scaleXFactor = -1;
						baseRotation = true;
					}
					db = ReadDouble(ref f);
					dddx = db;
					db = ReadDouble(ref f);
					dddy = db;
					db = ReadDouble(ref f);
					scaleY = db;
					if (scaleY > 0)
					{
						scaleY = -scaleY;
						scaleYFactor = -1;
						baseRotation = true;
					}
					db = ReadDouble(ref f);
					wext.XMin = db; wext.XMax = db;
					db = ReadDouble(ref f);
					wext.YMin = db; wext.YMax = db;
					// When a rotation term is nonzero, or an axis was flipped, correction factors
					// are derived from the ratios of the rotation terms to the scales. Rotation
					// stays on only when both corrections are nonzero.
					if (((!((dddx == 0) && (dddy == 0))) || baseRotation))
					{
						yRotDivSc = dddx / scaleX;
						xRotDivSc = dddy / scaleY;
						ScaleXCorrection = scaleXFactor - yRotDivSc *
							xRotDivSc *
							scaleYFactor;
						ScaleYCorrection = scaleYFactor - yRotDivSc *
							xRotDivSc *
							scaleXFactor;
						if ((ScaleXCorrection != 0) &&
							 (ScaleYCorrection != 0))
							baseRotation = true;
						else
							baseRotation = false;
					}
				}
				finally
				{
					obj = f.stream;
					LorlaRel.RTL.__Global.FreeObject(ref obj);
					f.stream = (DRAROVEL_BufferedFileStream)obj;
				}
			}
			catch (Exception)
			{
				// A read failure zeroes the scales, and setUp then falls back to unit pixels.
				// FExtent still takes whatever point was read.
				scaleX = 0;
				scaleY = 0;
			}
			FExtent = wext;
		}
		else
		{
			if (__Global.SafeFileExists(tab_name))
			{
				tbb = new DRAROVEL_FileTAB(tab_name, false);
				try
				{
					// A .tab file is used only when it is recognised as raster type 3 and it names
					// this image file, compared without regard to case.
					if (tbb.Prerecognize() == 3)
						if (LorlaRel.RTL.__Global.CompareText(tbb.FilePath, LorlaRel.RTL.__Global.ExtractFileName(me.Path)) == 0)
							tbb.ReadRaster(this);
				}
				finally
				{
					obj = tbb;
					LorlaRel.RTL.__Global.FreeObject(ref obj);
					tbb = (DRAROVEL_FileTAB)obj;
				}
			}
			else
			{
			// This particular extent is replaced by one whose XMin is above XMax, so setUp
			// rebuilds it from the pixel size.
			if ((FExtent.YMin == 1) && (FExtent.YMax == -1))
			{
					FExtent.XMin = 0.5;
					FExtent.YMin = 0.5;
					FExtent.XMax = -0.5;
					FExtent.YMax = -0.5;
				}
			}
		}
		if (baseRotation)
		{
			// The far corner is pushed through the rotation. If it moves by less than a quarter
			// pixel on both axes, the rotation is ignored.
			fpt.X = FExtent.XMin + FBitWidth * scaleX;
			fpt.Y = FExtent.YMin - FBitHeight * scaleY;
			fpts = me.basePointRot(fpt);
			if ((LorlaRel.RTL.__Global.Abs(fpts.X - fpt.X) < (scaleX / 4)) && (LorlaRel.RTL.__Global.Abs(fpts.Y - fpt.Y) < (-scaleY / 4)))
			{
				baseRotation = false;
			}
		}
	}

	/// <summary>
	///   Calculate image scale and prepare proper map extent.
	/// </summary>
	protected internal virtual double setFileScale( double _dwidth, double _swidth)
	{
		// This version always returns a scale of 1.
		double sca;
		sca = 1;
		return sca;
	}

	/// <summary>
	///   Calculate image scale and prepare proper map extent as function.
	/// </summary>
	protected internal virtual double setFileScaleXY( double _dwidth, double _swidth, double _dheight, double _sheight)
	{
		double sca;
		sca = 1;
		// The zoom factors are reset to 1 together with the returned scale.
		extZoomX = 1;
		extZoomY = 1;
		return sca;
	}

	/// <summary>
	///   Prepare image for a selected page
	/// </summary>
	/// <param name="_value">
	///   page number (range 1..InfoPagesCount)
	/// </param>
	protected internal virtual void setPage( int _value)
	{
		
	}

	protected internal virtual void setupParams()
	{
		DRAROVEL_LayerPixel me = this;
		// AlphaBand -1 turns partial transparency off, 0 uses the layer default, and a band number
		// turns it on.
		if (me.Params.Pixel.AlphaBand == -1)
			isPartialTransparent = false;
		else if (me.Params.Pixel.AlphaBand == 0)
			isPartialTransparent = defaultPartialTransparent;
		else
			isPartialTransparent = true;
		unusedAlpha = false;
		unusedRed = false;
		unusedGreen = false;
		unusedBlue = false;
		if (me.Params.Pixel.GridBand > 0)
		{
			// A grid band counts as a grid only when the interpretation is not Pixel and no bitmap
			// object is attached.
			if ((FInterpretation != DRAROVEL_LayerPixelInterpretation.Pixel) &&
				 (oBitmap == null))
			FIsGridImage = true;
		}
		else
		{
			if (FInterpretation != DRAROVEL_LayerPixelInterpretation.Pixel)
			{
				FIsGridImage = FIsNativeGridImage ? true
						: rgbAsGrid;
			}
			else
			if (FIsNativeGridImage)
			{
				// A native grid forced to Pixel interpretation drops its altitude zones and
				// parameter list, and turns off shading and antialiasing.
				Array.Resize(ref altitudeZones, 0);
				this.ParamsList.ClearAndSetDefaults();
				isShadow = false;
				FAntialias = false;
			}
		}

		if (FIsGridImage)
		{
			// A grid band beyond the band count falls back to band 1, unless a grid object is
			// present or RGB is read as a grid.
			if ((me.Params.Pixel.GridBand > FBandsCount) && (oGrid == null) &&
				!rgbAsGrid)
				me.Params.Pixel.GridBand = 1;
			if (FGridBand != me.Params.Pixel.GridBand)
			{
				FGridBand = me.Params.Pixel.GridBand;
				// Changing the grid band inverts min and max, so the height range is computed
				// again for the new band.
				FMinZ = 3.4e+38f; FMaxZ = -3.4e+38f;
			}
			isShadow = me.Params.Pixel.GridShadow;
			FShadowAngle = me.Params.Pixel.GridShadowAngle;
			GridSmoothColors = me.Params.Pixel.GridSmoothColors;
		}
		bandsMap[0] = 0;
		bandsMap[1] = 1;
		bandsMap[2] = 2;
		bandsMap[3] = 3;
		// Band numbers in the parameters start at 1 and bandsMap entries start at 0, so RedBand 3
		// maps to index 2. Zero keeps the channel's own index. A negative value stores -1 and
		// marks the channel unused.
		if (me.Params.Pixel.RedBand > 0)
			bandsMap[0] = me.Params.Pixel.RedBand - 1;
		else if (me.Params.Pixel.RedBand == 0)
			bandsMap[0] = 0;
		else
		{ /* -1 should be acceptable */
			bandsMap[0] = -1;
			unusedRed = true;
		}
		if (me.Params.Pixel.GreenBand > 0)
			bandsMap[1] = me.Params.Pixel.GreenBand - 1;
		else if (me.Params.Pixel.GreenBand == 0)
			bandsMap[1] = 1;
		else
		{
			bandsMap[1] = -1;
			unusedGreen = true;
		}
		if (me.Params.Pixel.BlueBand > 0)
			bandsMap[2] = me.Params.Pixel.BlueBand - 1;
		else if (me.Params.Pixel.BlueBand == 0)
			bandsMap[2] = 2;
		else
		{
			bandsMap[2] = -1;
			unusedBlue = true;
		}
		if (me.Params.Pixel.AlphaBand > 0)
			bandsMap[3] = me.Params.Pixel.AlphaBand - 1;
		else if (me.Params.Pixel.AlphaBand == 0)
		{
			if (FBandsCount > 3)
				bandsMap[3] = 3;
		}
		else if (me.Params.Pixel.AlphaBand == -1)
		{
			if (FBandsCount > 3)
				bandsMap[3] = -1;
			unusedAlpha = true;
		}
		// Transparency is needed when transparent zones are listed or when the internal
		// transparent colour has zero alpha.
		if (me.Params.Pixel.TransparentZones.Count > 0)
			makeTransparent = true;
		else
		{
			if (internalTransparentColor.A == 0)
				makeTransparent = true;
			else
				makeTransparent = false;
		}
		if (makeTransparent)
			prepTransparent();
		makeSomeCorrection = false;
		// A grid band set on a non-grid image sends the same band to all three colour channels.
		if ((FIsGridImage == false) && (me.Params.Pixel.GridBand != 0))
		{
			if (me.Params.Pixel.GridBand > FBandsCount)
				me.Params.Pixel.GridBand = 1;
			FGridBand = me.Params.Pixel.GridBand;
			if ((FInterpretation != DRAROVEL_LayerPixelInterpretation.Pixel) &&
				 (oBitmap == null))
				FIsGridImage = true;
			bandsMap[0] = FGridBand - 1;
			bandsMap[1] = bandsMap[0];
			bandsMap[2] = bandsMap[0];
		}
		FIsContrastEnhanced = me.Params.Pixel.ContrastEnhanced;
		if (FPagesCount <= 1)
		{
			FMinThresholdZ = me.Params.Pixel.MinHeightThreshold;
			FMaxThresholdZ = me.Params.Pixel.MaxHeightThreshold;
		}
		if (IsGridImage)
		{
			if (GridBandAtMinMax < 0)
				GridBandAtMinMax = FGridBand;
			// When the grid band changed since min and max were last computed, the height range is
			// recomputed and both thresholds are reset to the full float range, both on the layer
			// and in the parameters.
			if (FGridBand != me.Params.Pixel.GridBand || FGridBand != GridBandAtMinMax)
			{
				FGridBand = me.Params.Pixel.GridBand;
				prepareMinMaxZ(-1);
				FMinThresholdZ = -3.4e+38f;
				FMaxThresholdZ = 3.4e+38f;
				me.Params.Pixel.MinHeightThreshold = FMinThresholdZ;
				me.Params.Pixel.MaxHeightThreshold = FMaxThresholdZ;
			}
			prepareAltitudeMapTable();
			prepareColorRamp();
		}
		makeGrayMap = me.Params.Pixel.GrayMapZones.Count > 0;
		makeRedMap = me.Params.Pixel.RedMapZones.Count > 0;
		makeGreenMap = me.Params.Pixel.GreenMapZones.Count > 0;
		makeBlueMap = me.Params.Pixel.BlueMapZones.Count > 0;
		makeFullRGBMap = me.Params.Pixel.FullRGBMapZones.Count > 0;
		if (makeFullRGBMap)
			me.prepFullRGBMapTbl();
		makeRGBMap = makeRedMap || makeGreenMap || makeBlueMap;
		makeColorsByVals = me.Params.Pixel.Red != 0 || me.Params.Pixel.Blue != 0 ||
							me.Params.Pixel.Green != 0 ||
							me.Params.Pixel.Brightness != 0 || me.Params.Pixel.Contrast
							!= 0;
		makeSomeCorrection = ((makeRGBMap || makeColorsByVals || makeGrayMap ||
			me.Params.Pixel.Inversion || me.Params.Pixel.Histogram ||
			me.Params.Pixel.GrayScale));
		if (isInverted != me.Params.Pixel.Inversion)
		{
			isHistogram = false;
			isInverted = me.Params.Pixel.Inversion;
		}
		// Correction tables are built only after every flag they depend on has been set above.
		if (makeSomeCorrection)
			me.prepFinalCorTable();
		if (makeColorsByVals)
		{
			me.applyColorsCorrectionByVals();
		}
		if (FIsGridImage)
		{
			if (FMinZ > FMaxZ)
				prepareMinMaxZ(-1);
			else if (FNoDataValue != me.Params.Pixel.GridNoValue)
			{
				if (me.Params.Pixel.GridNoValue != -99999)
					FNoDataValue = (float)me.Params.Pixel.GridNoValue;
				else
					me.Params.Pixel.GridNoValue = FNoDataValue;
			}
		}
		ActiveLockCount = -1;
		if (IsGridImage || IsTiled)
			FAntialias = me.Params.Pixel.Antialias;
		// The tolerance is 1e-7 of the smaller nonzero bound. MinZ -50 and MaxZ 200 give 5e-6. An
		// unset range, with min above max, gives 1e-7.
		if (FMinZ > FMaxZ)
			HeightEpsilon = 1e-07f;
		else if (FMinZ == 0)
			HeightEpsilon = (float)(LorlaRel.RTL.__Global.Abs((double)FMaxZ) * 1e-07f);
		else if (FMaxZ == 0)
			HeightEpsilon = (float)(LorlaRel.RTL.__Global.Abs((double)FMinZ) * 1e-07f);
		else
			HeightEpsilon = (float)(LorlaRel.RTL.__Global.Min(LorlaRel.RTL.__Global.Abs((double)FMinZ), LorlaRel.RTL.__Global.Abs((double)FMaxZ)) *
								1e-07f);
	}

	protected internal virtual bool bandsMappingChanging()
	{
		// This version always reports false.
		bool isReturned = false;
		return isReturned;
	}

	protected internal bool resolveBandDefintion()
	{
		String S, TMP, L, bandDefs, pageDefs;
		int f, i;
		TStringList _list;
		object obj;
		bool isReturned = false;
		
		f = 0;
		// Page-specific definitions carry a ":PG" suffix with the current page number, for example
		// ":PG2".
		pageDefs = ":PG" + LorlaRel.RTL.__Global.IntToStr(FCurrentPage);
		S = bandsDefinition.ToString();
		L = S + pageDefs;
		bandDefs = __Global.GisMetadataAsString(__Global.GetClassName(this) + ".BandsDef." + S, S);
		TMP = __Global.GisMetadataAsString(__Global.GetClassName(this) + ".BandsDef." + L, S);

		_list = new TStringList();
		try
		{
			_list.Text = FForcedBandsDefinition;
			if (_list.Count > 0)
			{
				// The first forced line without a page suffix becomes the default definition.
				for (i = 0; i < _list.Count; i++)
				{
					String tmp_s = _list[i];
					f = LorlaRel.RTL.__Global.Pos(":PG", tmp_s);
					if (f < 0)
					{
						bandDefs = tmp_s;
						break;
					}
				}
				for (i = 0; i < _list.Count; i++)
				{
					String tmp_s = _list[i];
					// Appending ';' to both sides makes ":PG2" match a line ending in ":PG2" but
					// not one ending in ":PG21".
					f = LorlaRel.RTL.__Global.Pos(pageDefs + ";", tmp_s + ";");
					if (f > 1)
					{
						bandDefs = tmp_s;
						break;
					}
				}
			}
		}
		finally
		{
			obj = _list;
			LorlaRel.RTL.__Global.FreeObject(ref obj);
			_list = (TStringList)obj;
		}

		// Any page suffix is cut off, so only the part before ":PG" is applied.
		f = LorlaRel.RTL.__Global.Pos(":PG", bandDefs);
		if (f > 1)
			bandDefs = LorlaRel.RTL.__Global.Copy(bandDefs, 0, f - 0);

		// The definition is reloaded, and true is returned, only when the resolved text differs
		// from the current one.
		if (S == bandDefs)
			return isReturned;
		bandsDefinition.FromString(bandDefs);
		isReturned = true;
		return isReturned;
	}

}
#endregion LayerPixel
