/*
 * Resamples float grids and builds, sizes and locks the pixel storage of a raster layer. ScaleGrid
 * either hands the job to ResampleGrid or runs a separable two-pass filter: a table of source taps
 * and weights per destination column drives a horizontal pass into a cache, then the same table
 * rebuilt per destination row drives a vertical pass into the destination grid. The Build
 * overloads funnel into one method that normalises the extent, derives missing pixel dimensions
 * and allocates an in-memory grid or bitmap or, above a metadata cell limit, a temporary file
 * stream. The extent-based LockPixels overloads funnel into one method that snaps the request to
 * the pixel lattice and either exposes this layer's own buffers or imports a resampled copy into a
 * cached helper layer, restoring outCS, the grid band and the viewer flag in a finally block; a
 * separate tile overload wraps the current buffers directly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LorlaRel.RTL;
using Internal;
namespace LorlaRel.NDK
{
	public partial class DRAROVEL_LayerPixel : DRAROVEL_Layer
	{
		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.ScaleGrid(LorlaRel.NDK.DRAROVEL_Float[][],LorlaRel.NDK.DRAROVEL_Float[][],System.Int32,System.Int32,LorlaRel.NDK.DRAROVEL_ScalingFilter)"/>
		public void ScaleGrid(float[][] _srcGrid,
							  float[][] _dstGrid,
							  int _lstart,
							  int _tstart,
							  DRAROVEL_ScalingFilter _filtering)
		{
			// The context carries the grids, their sizes, the scales, the line buffer and the
			// current weight, and is passed by reference to ResampleGrid and WeightedAverage.
			var c = new ResampleContext();
			float x;
			int i, j, k, l, m;
			int idx;
			float radius;
			ScalingKernel fillWeight;
			float[] cacheX;

			// cached calculations
			int weightSize;
			// One contribution list per destination column in the first pass and per destination
			// row in the second; the array is sized for the larger destination dimension so it can
			// serve both passes.
			PixelContributions[] xArr;

			c._tstart = _tstart;
			c._lstart = _lstart;
			c._srcGrid = _srcGrid;
			c._dstGrid = _dstGrid;

			cacheX = null;

			xArr = null;

			if ( c._srcGrid == null || c._dstGrid == null )
				return;

			c.srcHeight = c._srcGrid == null ? 0 : c._srcGrid.Length;
			// The width is read from the first row only, so every row is taken to share that
			// length.
			c.srcWidth = c._srcGrid[0] == null ? 0 : c._srcGrid[0].Length;
			c.dstHeight = c._dstGrid == null ? 0 : c._dstGrid.Length;
			c.dstWidth = c._dstGrid[0] == null ? 0 : c._dstGrid[0].Length;

			if ( c.srcWidth == 0 || c.dstWidth == 0 )
				return;
			if ( c.srcHeight == 0 || c.dstHeight == 0 )
				return;
			// Narrow destinations of six columns or fewer use a one-pixel filter radius; all
			// others use three.
			if ( c.dstWidth <= 6 )
				radius = 1;
			else
				radius = 3;
			try
			{
				// A non-positive scaleX falls back to the destination/source width ratio and is
				// stored back in the field, so later calls reuse it.
				if ( scaleX <= 0 )
					scaleX = (double)c.dstWidth / (double)c.srcWidth;

				// Example: a 100x50 source into a 200x25 destination with scaleX unset gives
				// scalex1 = 2 and scaley1 = 2 * (100/200) / (50/25) = 0.5, which is 25/50; when
				// scaleX is the derived width ratio, scaley1 reduces to the height ratio.
				c.scalex1 = (float)scaleX;
				c.scaley1 = (float)(c.scalex1 * ( ( (double)c.srcWidth / (double)c.dstWidth ) /
										   ( (double)c.srcHeight / (double)c.dstHeight ) ));

				// Without antialiasing the whole job goes to ResampleGrid with the same context,
				// and none of the buffers below are allocated.
				if ( !FAntialias )
				{
					ResampleGrid( ref c );
					return;
				}

				// i becomes the larger destination dimension and l the largest of all four
				// dimensions; currLine must hold a full source row in the first pass and a full
				// source column in the second.
				i = c.dstWidth;
				if ( c.dstWidth < c.dstHeight )
					i = c.dstHeight;

				if ( c.srcHeight > c.srcWidth )
					l = c.srcHeight;
				else
					l = c.srcWidth;
				if ( l < i )
					l = i;
				System.Array.Resize<float>( ref c.currLine, l );

				// cacheX holds the intermediate srcHeight x dstWidth result of the horizontal
				// pass, which fits inside i*l.
				k = i*l;
				System.Array.Resize<float>( ref cacheX, k );
				System.Array.Resize<PixelContributions>( ref xArr, (int)i );

				float ex, ey;
				// When shrinking, the support widens to radius/scale source pixels so that every
				// source pixel contributes; radius 3 with scalex1 0.5 gives ex = 6. Enlarging
				// keeps the plain radius.
				if ( c.scalex1 < 1 ) ex = radius / c.scalex1;
				else ex = radius;
				if ( c.scaley1 < 1 ) ey = radius / c.scaley1;
				else ey = radius;

				// weightSize covers the wider of the two supports; with ex = 6 it is trunc(13) =
				// 13, and each Points array below then gets 16 slots.
				if ( ex > ey )
					weightSize = (int)LorlaRel.RTL.__Global.TruncS( 2 * ex + 1 );
				else
					weightSize = (int)LorlaRel.RTL.__Global.TruncS( 2 * ey + 1 );
				// Any filter other than Lanczos3 uses the linear kernel.
				if ( _filtering == LorlaRel.NDK.DRAROVEL_ScalingFilter.Lanczos3 )
					fillWeight = lanczos3 ;
				else
					fillWeight = linear;
				// The loop runs over absolute destination columns starting at _lstart, so the
				// offset shifts the sampled source positions while the table index stays
				// zero-based.
				for ( i = c._lstart; i < c._lstart + c.dstWidth; i++ )
				{
					xArr[i - c._lstart].NumPoints = 0;
					j = weightSize + 3;
					System.Array.Resize<PixelContribution>( ref xArr[i - c._lstart].Points, j );

					// x is the column's position in source coordinates; taps run from floor(x -
					// ex) to ceil(x + ex). When shrinking, both the kernel argument and its value
					// are multiplied by scalex1, which stretches the kernel over the wider support
					// and keeps its area; every weight is then scaled by 256.
					x = (float)((double)i / c.scalex1);

					l = LorlaRel.RTL.__Global.FloorS( x - ex );
					k = LorlaRel.RTL.__Global.CeilS( x + ex );
					for ( j = l; j <= k; j++ )
					{
						// determine the significant columns of the source
						// image to contribute to the current destination column and
						// calculate their weight
						if ( c.scalex1 < 1 )
							c.weight = fillWeight( (x - j) * c.scalex1 ) *
									   c.scalex1 * 256;
						else
							c.weight = fillWeight( x - j ) * 256;

						// Zero-weight taps are dropped before any source index is resolved.
						if ( c.weight != 0 )
						{
							// Taps outside the source are mirrored at the edges: with srcWidth 10,
							// j = -2 reads column 2, j = 10 reads column 9 and j = 11 reads column
							// 8.
							if ( j < 0 )
								//note "-j" is the same as abs(j) but faster
								//because abs() is not inlined
								idx = -j;
							else if ( j >= c.srcWidth )
								idx = (c.srcWidth - j) + c.srcWidth - 1;
							else
								idx = j;

							// NumPoints counts the contributions actually stored. Taps with zero
							// weight are skipped, so it can be lower than the slot count.
							l = xArr[i - c._lstart].NumPoints;
							xArr[i - c._lstart].NumPoints += 1;
							// Pix stores the resolved source column and Node its weight; both are
							// handed to WeightedAverage in the passes below.
							xArr[i - c._lstart].Points[l].Pix = idx;
							xArr[i - c._lstart].Points[l].Node = c.weight;
						}
					}
				}

				//scale rows and stretch width
				k = c.srcHeight - 1;
				// First pass: each source row is copied into currLine and reduced to dstWidth
				// values, stored row-major in cacheX at i*dstWidth + m.
				for ( i = 0; i <= k; i++ )
				{
					j = c.srcWidth - 1;
					for ( l = 0; l <= j; l++ )
					{
						c.currLine[l] = (float)c._srcGrid[i][l];
					}

					j = i * c.dstWidth;
					l = c.dstWidth - 1;
					for ( m = 0; m <= l; m++ )
					{
						// The row just loaded into c.currLine reaches WeightedAverage inside the
						// context, together with this column's taps.
						x = WeightedAverage( ref c,
										 xArr[m].NumPoints,
										 xArr[m].Points );

						cacheX[j + m] = (float)x;
					}
				}

				// The second table reuses xArr, now indexed by destination row offset from
				// _tstart, with source rows mirrored against srcHeight in the same way.
				for ( i = c._tstart; i < c._tstart + c.dstHeight; i++ )
				{
					xArr[i - c._tstart].NumPoints = 0;
					j = weightSize + 3;
					System.Array.Resize<PixelContribution>( ref xArr[i - c._tstart].Points, j );

					// Row positions use scaley1 and the support ey, so vertical shrinking widens
					// the taps independently of the horizontal pass.
					x = (float)((double)i / c.scaley1);

					l = LorlaRel.RTL.__Global.FloorS( x - ey );
					k = LorlaRel.RTL.__Global.CeilS( x + ey );
					for ( j = l; j <= k; j++ )
					{
						// determine the significant rows of the source
						// image to contribute to the current destination row and
						// calculate their weight
						if ( c.scaley1 < 1 )
							c.weight = fillWeight( (x - j) * c.scaley1 ) *
									   c.scaley1 * 256;
						else
							c.weight = fillWeight( x - j ) * 256;

						if ( c.weight != 0 )
						{
							if ( j < 0 )
								//note "-j" is the same as abs(j) but faster
								//because abs() is not inlined
								idx = -j;
							else if ( j >= c.srcHeight )
								idx = (c.srcHeight - j) + c.srcHeight - 1;
							else
								idx = j;

							l = xArr[i - c._tstart].NumPoints;
							xArr[i - c._tstart].NumPoints += 1;

							xArr[i - c._tstart].Points[l].Pix = idx;
							xArr[i - c._tstart].Points[l].Node = c.weight;
						}
					}
				}

				// scale columns and stretch height
				k = c.dstWidth - 1;
				// Second pass: for each destination column, that column of the intermediate result
				// is gathered from cacheX with a stride of dstWidth into currLine, then filtered
				// down to dstHeight rows written to _dstGrid[j][i].
				for ( i = 0; i <= k; i++ )
				{
					l = c.srcHeight - 1;
					for ( j = 0; j <= l; j++ )
					{
						c.currLine[j] = cacheX[i + j * c.dstWidth];
					}

					l = c.dstHeight - 1;
					for ( j = 0; j <= l; j++ )
					{
						x = WeightedAverage( ref c,
										 xArr[j].NumPoints,
										 xArr[j].Points );

						// A result of exactly -99999 is not written, so the destination cell keeps
						// the value it already held.
						if ( x != -99999 )
						{
							//preserve NoData values
							c._dstGrid[j][i] = x;
						}
					}
				}

				// The contribution arrays are shrunk to zero before leaving; the finally block
				// drops cacheX and currLine even when a step throws.
				for ( i = xArr.Length - 1; i >= 0; i-- )
					System.Array.Resize<PixelContribution>( ref xArr[i].Points, 0 );

				System.Array.Resize<PixelContributions>( ref xArr, 0 );
			}
			finally
			{
				cacheX = null;
				c.currLine = null;
			}
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.SetCurrentFileScale(System.Double,System.Double)"/>
		public void SetCurrentFileScale( double _dwidth, double _swidth )
		{
			setFileScale( _dwidth, _swidth );
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.Build(System.String,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,LorlaRel.NDK.DRAROVEL_Extent,System.Int32,System.Int32)"/>
		public virtual void Build( String _path,
								   DRAROVEL_CSCoordinateSystem _cs,
								   DRAROVEL_Extent _ext,
								   int _width,
								   int _height )
		{
			// The current native-grid flag and the default sub-format fill in the missing
			// arguments.
			Build(  _path, FIsNativeGridImage, _cs, _ext, _width, _height,
				   this.DefaultSubFormat );
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.Build(System.String,System.Boolean,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,LorlaRel.NDK.DRAROVEL_Extent,System.Int32,System.Int32,LorlaRel.NDK.DRAROVEL_LayerPixelSubFormat)"/>
		public virtual void Build(  String _path,
									bool _grid,
									DRAROVEL_CSCoordinateSystem _cs,
									DRAROVEL_Extent _ext,
									int _width,
									int _height,
									DRAROVEL_LayerPixelSubFormat _subformat )
		{
			long bitW;
			long bitH;
			double dX;
			double dY;
			LorlaRel.NDK.DRAROVEL_Extent ext;
			bool memOut;
			int imageMemLimit;
			int i;
			byte[] emptyByte;
			byte[] noData;

			emptyByte = null;

			// An empty path leaves the existing Path unchanged.
			if ( !LorlaRel.RTL.__Global.IsStringEmpty( _path ) )
				this.Path = _path;
			bitW = _width;
			bitH = _height;
			ext = _ext;

			// When neither dimension is given, the width defaults to 512 and the height is derived
			// below from the extent's aspect ratio.
			if ( ( bitW <= 0 ) && ( bitH <= 0 ) )
				bitW = 512;

			// A zero-width or zero-height extent returns here, having changed nothing except
			// possibly Path.
			dX = (ext.XMax - ext.XMin);
			if ( dX == 0 )
				return;

			// An inverted extent is flipped: XMin 10 and XMax 4 give dX 6, then XMin 4 and XMax
			// 10.
			if ( dX < 0 )
			{
				dX = -dX;
				ext.XMin = ext.XMax;
				ext.XMax = ext.XMin + dX;
			}

			dY = (ext.YMax - ext.YMin);
			if ( dY == 0 )
				return;
			if ( dY < 0 )
			{
				dY = -dY;
				ext.YMin = ext.YMax;
				ext.YMax = ext.YMin + dY;
			}

			// A missing dimension follows the aspect ratio: a 1000 x 500 extent with width 512
			// gives height round(500 * 512 / 1000) = 256.
			if ( bitW <= 0 )
				bitW = (long)LorlaRel.RTL.__Global.RoundS( dX * bitH / dY );
			if ( bitH <= 0 )
				bitH = (long)LorlaRel.RTL.__Global.RoundS( dY * bitW / dX );


			FIsGridImage = _grid;
			FIsNativeGridImage = _grid;

			isGrayScaleImage = _subformat.GrayScale;
			Params.Pixel.GrayScale = isGrayScaleImage;
			isBuilt = true;
			// The limit is read from metadata as megabytes, default 100, and turned into a cell
			// count at four bytes per cell: 100 gives 26,214,400 cells.
			imageMemLimit = __Global.GisMetadataAsInteger( "DRAROVEL_LayerPixel.MemoryLayerLimit",
														   100
														  );
			imageMemLimit = imageMemLimit * (1024 * 1024) / 4;

			// Grids within the limit get an in-memory grid seeded by setNoDataTable; larger ones
			// set memOut and are backed by a temporary file below. The sub-format is always
			// replaced with a single-band custom GRID format.
			if ( FIsGridImage )
			{
				FNoDataValue = (float)Params.Pixel.GridNoValue;
				if ( bitH * bitW <= imageMemLimit )
				{
					memOut = false;
					oGrid = __Global.InitializeGrid( (int)bitH, (int)bitW );
					setNoDataTable( oGrid );
				}
				else
					memOut = true;

				#region SetSubFormat
				FSubFormat = new LorlaRel.NDK.DRAROVEL_LayerPixelSubFormat(
											LorlaRel.NDK.DRAROVEL_PixelFormat.Custom, false,
											DRAROVEL_PixelSubFormat.GRID,
											DRAROVEL_CompressionType.None, 0 );
				#endregion
			}
			else
			{
				if ( bitH * bitW <= imageMemLimit )
				{
					memOut = false;
					// The bitmap array is reallocated only when absent or when the cell count
					// changes; a rebuild with the same count keeps the existing array and its
					// contents.
					if ( ( oBitmap == null ) ||
						 ( bitW * bitH != FBitWidth * FBitHeight ) )
					{
						i = (int)(bitW * bitH);
						System.Array.Resize<int>( ref oBitmap, i );
					}
				}
				else
					memOut = true;

				#region SetSubFormat
				FSubFormat = _subformat;
				#endregion
			}

			isPartialTransparent = true;
			defaultPartialTransparent = true;
			FCS = _cs;
			FExtent = ext;
			FProjectedExtent = ext;
			FBitWidth = (int)bitW;
			FBitHeight = (int)bitH;
			FCellWidth = (int)bitW;
			FCellHeight = (int)bitH;
			baseCellWidth = (int)bitW;
			baseCellHeight = (int)bitH;
			// Pixel size is the extent span divided by the pixel count on each axis; scaleY is
			// stored as the negated Y pixel size.
			FPixelSize = __Global.GisPoint( ( (FExtent.XMax - FExtent.XMin) / (FBitWidth) ),
											( (FExtent.YMax - FExtent.YMin) / (FBitHeight) )
										  );
			this.scaleX = FPixelSize.X;
			this.scaleY = -FPixelSize.Y;

			FIsModified = true;
			#region switch
			// The band count follows the pixel format: three for RGB, four for ARGB and one for
			// the other listed formats; a format not listed leaves FBandsCount as it was.
			switch ( FSubFormat.PixelFormat )
			{
				case DRAROVEL_PixelFormat.Bit: FBandsCount = 1; break;
				case DRAROVEL_PixelFormat.Gray8: FBandsCount = 1; break;
				case DRAROVEL_PixelFormat.Palette8: FBandsCount = 1; break;
				case DRAROVEL_PixelFormat.RGB: FBandsCount = 3; break;
				case DRAROVEL_PixelFormat.ARGB: FBandsCount = 4; break;
				case DRAROVEL_PixelFormat.Custom: FBandsCount = 1; break;

			}
			#endregion

			// A temporary file left by an earlier build is deleted before a new one is created.
			if ( memOut )
			{
				if ( LorlaRel.RTL.__Global.FileExists( tempFileName ) )
					LorlaRel.RTL.__Global.DeleteFile( tempFileName );

				tempFileName = __Global.GetTempFileName();
				tempFileStream = new LorlaRel.NDK.DRAROVEL_FileStream( tempFileName,
													65280u
													);
				try
				{
					// For grids every row is written as bitW copies of the -99999 float, so
					// untouched cells read as no-data; bitmaps only get the file length set to
					// four bytes per pixel.
					if ( FIsGridImage )
					{
						tempFileStream.Position = 0;

						// create cache
						noData = System.BitConverter.GetBytes( -99999f );
						System.Array.Resize<byte>( ref emptyByte, (int)(bitW * 4 ) );
						for ( i = 0; i <= (int)bitW - 1; i++ )
						{
							if ( noData != null )
							{
								for ( int j = 0; j < noData.Length; j++ )
								{
									emptyByte[( i * 4 ) + j] = noData[j];
								}
							}
						}

						for ( i = 0; i <= (int)bitH - 1; i++ )
							tempFileStream.Write( emptyByte, (int)(bitW * 4 ) );
						System.Array.Resize<byte>( ref emptyByte, 0 );
					}
					else
						tempFileStream.Size = (long)this.FBitWidth * (long)this.FBitHeight * 4;
				}
				catch ( System.Exception )
				{
				}
			}
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.Build(System.Boolean,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,LorlaRel.NDK.DRAROVEL_Extent,System.Int32,System.Int32)"/>
		public virtual void Build( bool _grid,
								   DRAROVEL_CSCoordinateSystem _cs,
								   DRAROVEL_Extent _ext,
								   int _width,
								   int _height )
		{
			// The grid flag is true whenever the layer is already a native grid, and _grid
			// otherwise.
			Build( "", FIsNativeGridImage ? FIsNativeGridImage : _grid,
				   _cs, _ext, _width, _height, this.DefaultSubFormat
				 );
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.Build(System.String,System.Boolean,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,LorlaRel.NDK.DRAROVEL_Extent,System.Double,LorlaRel.NDK.DRAROVEL_LayerPixelSubFormat)"/>
		public virtual void Build( String _path,
								   bool _grid,
								   DRAROVEL_CSCoordinateSystem _cs,
								   DRAROVEL_Extent _ext,
								   double _pixelsize,
								   DRAROVEL_LayerPixelSubFormat _subformat )
		{
			int BitWidth;
			int BitHeight;
			if ( _pixelsize <= 0 )
				throw new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM ),
										  "_pixelsize", 0 );
			// Pixel counts are rounded up and the extent is grown from its minimum corner to a
			// whole number of pixels: an X span of 10.5 at pixel size 2 gives 6 columns and XMax =
			// XMin + 12.
			BitWidth = (int)LorlaRel.RTL.__Global.CeilS( ( _ext.XMax - _ext.XMin ) /
														_pixelsize
													  );
			BitHeight = (int)LorlaRel.RTL.__Global.CeilS( ( _ext.YMax - _ext.YMin ) /
														 _pixelsize
													   );

			DRAROVEL_Extent ext = __Global.GisExtent( _ext.XMin, _ext.YMin,
												  _ext.XMin + BitWidth * _pixelsize,
												  _ext.YMin + BitHeight * _pixelsize
												);
			Build( _path, _grid, _cs, ext, BitWidth, BitHeight, _subformat );

		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.Build(System.String,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,LorlaRel.NDK.DRAROVEL_Extent,System.Double)"/>
		public virtual void Build( String _path,
								   DRAROVEL_CSCoordinateSystem _cs,
								   DRAROVEL_Extent _ext,
								   double _pixelsize )
		{
			// Like the size-based overload, the native-grid flag and default sub-format fill in
			// the rest.
			Build(  _path, FIsNativeGridImage, _cs, _ext, _pixelsize,
				   this.DefaultSubFormat );
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.Build(System.Boolean,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,LorlaRel.NDK.DRAROVEL_Extent,System.Double)"/>
		public virtual void Build( bool _grid,
								   DRAROVEL_CSCoordinateSystem _cs,
								   DRAROVEL_Extent _ext,
								   double _pixelsize )
		{
			Build( "", FIsNativeGridImage ? FIsNativeGridImage : _grid,
				   _cs, _ext, _pixelsize, this.DefaultSubFormat
				 );
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.LockEstimate(LorlaRel.NDK.DRAROVEL_Extent,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,System.Double)"/>
		public int LockEstimate( DRAROVEL_Extent _ext,
								 DRAROVEL_CSCoordinateSystem _cs,
								 double _pixelsize )
		{
			double cSize;
			Rectangle r;
			int w, h;
			double ps;
			LorlaRel.NDK.DRAROVEL_LayerPixelLock dstLock;
			int Result = 0;

			cSize = _pixelsize;

			// A zero pixel size means the layer's native X resolution.
			if ( cSize == 0 )
				cSize = (FExtent.XMax - FExtent.XMin) / (BitWidth);

			// With neither a bitmap nor a grid in memory, the estimate is the pixel count the
			// request needs at cSize, unless findProperPixelLock reports a cached layer for it, in
			// which case the result stays 0.
			if ( ( oBitmap == null ) && ( oGrid == null ) )
			{
				if ( WritableLayers == null )
				{
					w = (int)LorlaRel.RTL.__Global.RoundS( ( _ext.XMax - _ext.XMin ) /
														 cSize );
					h = (int)LorlaRel.RTL.__Global.RoundS( ( _ext.YMax - _ext.YMin ) /
														  cSize );
					Result = w * h;
				}
				else
				{
					if ( findProperPixelLock( _ext,
											  _cs, cSize,
											  0, true
											) == -1 )
					{
						w = (int)LorlaRel.RTL.__Global.RoundS(
								   ( _ext.XMax - _ext.XMin ) /
								   cSize
															 );
						h = (int)LorlaRel.RTL.__Global.RoundS(
								   ( _ext.YMax - _ext.YMin ) /
								   cSize
															 );
						Result = w * h;
					}
				}
				return Result;
			}

			// A negative result marks a lock that would use this layer's own buffer directly
			// (untiled, resolution equal within 1e-10), e.g. -(1000 * 800); otherwise a temporary
			// lock measures the raster rectangle the extent covers and is freed in finally.
			ps = (FExtent.XMax - FExtent.XMin) / (FBitWidth);
			if ( !IsTiled &&
				 ( LorlaRel.RTL.__Global.Abs( ps - cSize ) < 1e-10 )
			   )
				Result = -FBitWidth * FBitHeight;
			else
			{
				dstLock = new LorlaRel.NDK.DRAROVEL_LayerPixelLock( this );
				try
				{
					dstLock.mapExtent = _ext;
					dstLock.pixelScale = __Global.GisPoint( _pixelsize, _pixelsize );
					dstLock.coordSystem = this.CS;

					r = dstLock.MapToRasterRect( _ext, this.CS );

					Result = r.Width * r.Height;
				}
				finally
				{
					object o = dstLock;
					LorlaRel.RTL.__Global.FreeObject( ref o );
					dstLock = (LorlaRel.NDK.DRAROVEL_LayerPixelLock)o;
				}
			}
			return Result;
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.LockPixels(LorlaRel.NDK.DRAROVEL_Extent,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,System.Boolean)"/>
		virtual public DRAROVEL_LayerPixelLock LockPixels( DRAROVEL_Extent _ext,
													   DRAROVEL_CSCoordinateSystem _cs,
													   bool _writable )
		{

			// Pixel size 0 selects native resolution and band 0 selects all bands.
			LorlaRel.NDK.DRAROVEL_LayerPixelLock
			Result = LockPixels( _ext,
								 _cs,
								 0,
								 0,
								 _writable
							   );

			return Result;
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.LockPixels(LorlaRel.NDK.DRAROVEL_Extent,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,System.Double,System.Boolean)"/>
		virtual public DRAROVEL_LayerPixelLock LockPixels( DRAROVEL_Extent _ext,
													   DRAROVEL_CSCoordinateSystem _cs,
													   double _pixelsize,
													   bool _writable )
		{

			// Band 0 selects all bands.
			LorlaRel.NDK.DRAROVEL_LayerPixelLock
			Result = LockPixels( _ext,
								 _cs,
								 _pixelsize,
								 0,
								 _writable
							   );

			return Result;
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.LockPixels(System.Drawing.Rectangle,System.Boolean)"/>
		virtual public DRAROVEL_LayerPixelLock LockPixels( Rectangle _rct,
													   bool _writable )
		{
			// Band 0 selects all bands.
			LorlaRel.NDK.DRAROVEL_LayerPixelLock
			Result = LockPixels( _rct, 0, _writable
							   );
			return Result;
		}

		/// <summary>
		///   Prepare layer pixels for direct manipulation.
		/// </summary>
		/// <param name="_ext">
		///    exntent of pixels to be locked
		/// </param>
		/// <param name="_cs">
		///   projection cs of pixels
		/// </param>
		/// <param name="_pixelsize">
		///   size of pixel (Map
		///  coordinate system units, for grid use 0 for current resolution)
		/// </param>
		/// <param name="_band">
		///   band to be locked (0
		///  -all bands)
		/// </param>
		/// <param name="_writable">
		///   true if for writing
		/// </param>
		/// <returns>
		///   information about locked pixels
		/// </returns>
		virtual public DRAROVEL_LayerPixelLock LockPixels( DRAROVEL_Extent _ext,
													   DRAROVEL_CSCoordinateSystem _cs,
													   double _pixelsize,
													   int _band,
													   bool _writable )
		{
			LorlaRel.NDK.DRAROVEL_LayerPixelLock
			Result = null;
			LorlaRel.NDK.DRAROVEL_Extent ext;
			Rectangle r;
			int vW, vH;
			double vX, vY;
			int i, j;
			double resX;
			double resY;
			double resO;
			bool saveFlag;
			bool force;
			LorlaRel.NDK.DRAROVEL_LayerPixel layer;
			LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_LayerPixel>
			usedLayers;
			int outBand;
			int bands;
			LorlaRel.NDK.DRAROVEL_CSCoordinateSystem savedCS;
			LorlaRel.NDK.DRAROVEL_Extent selfProj;
			bool cs2;

			// A band above FBandsCount or below zero returns null before any state is touched.
			if ( _band > this.FBandsCount ||
				 _band < 0 )
				return Result;

			layer = null;
			usedLayers = null;
			// The grid flag, grid band and outCS are saved here and restored at the end, so the
			// temporary switches made below do not outlive the call.
			saveFlag = FIsGridImage;
			outBand = Params.Pixel.GridBand;
			savedCS = this.outCS;
			try
			{
				cs2 = false;
				if ( _cs != null )
					this.outCS = _cs;
				else
					this.outCS = CS;

				// Writable and read-only locks keep separate caches of imported helper layers.
				if ( _writable )
					usedLayers = this.WritableLayers;
				else
					usedLayers = this.ReadLayers;

				forViewer = false;

				if ( CS != null )
				{
					// When the requested system has a different EPSG code, this layer's extent is
					// reprojected before intersecting; the reprojector is freed in finally.
					if ( outCS.EPSG != CS.EPSG )
					{
						var prj = new ExtentReprojector( this );
						try
						{
							selfProj = prj.ProjectExtent( FExtent );
						}
						finally
						{
							var o = (object)prj;
							LorlaRel.RTL.__Global.FreeObject( ref o );
							prj = (ExtentReprojector)o;
						}
					}
					else
						selfProj = FExtent;
				}
				else
					selfProj = FExtent;
				ext = __Global.GisCommonExtent( _ext, selfProj );

				// If the overlap collapses while the request itself had area, an empty lock with
				// no buffers is returned; the finally block still restores the saved state.
				if ( ( ( ext.XMin == ext.XMax ) || ( ext.YMin == ext.YMax ) )
					&&
					 ( ( _ext.XMin != _ext.XMax ) && ( _ext.YMin != ext.YMax ) )
				   )
				{
					Result = new LorlaRel.NDK.DRAROVEL_LayerPixelLock( this );
					return Result;
				}

				if ( ( _band > 0 ) && ( _band <= FBandsCount ) )
					fromBand = _band;

				asWritable = _writable;

				// A configured grid band or an explicit band switches the layer to grid mode; a
				// band that differs from the configured one is written to Params and setupParams
				// is re-applied.
				if ( ( Params.Pixel.GridBand > 0 ) || ( _band > 0 ) )
				{
					IsGridImage = true;
					if ( ( _band > 0 ) && ( Params.Pixel.GridBand != _band ) )
					{
						Params.Pixel.GridBand = _band;
						setupParams();
					}
				}

				Result = new LorlaRel.NDK.DRAROVEL_LayerPixelLock( this );

				resX = _pixelsize;
				if ( resX == 0 )
					resX = (selfProj.XMax - selfProj.XMin) / BitWidth;

				// resO is the requested X pixel size, native when 0; resY briefly holds the native
				// X size and resX the native Y size. If resO differs, resX is scaled by the same
				// ratio and cs2 marks that resampling is needed: native 1 x 2 with a request of 4
				// gives resX = 8.
				resO = resX;
				resY = (selfProj.XMax - selfProj.XMin) / BitWidth;
				resX = (selfProj.YMax - selfProj.YMin) / BitHeight;
				if ( resO != resY )
				{
					resX *= resO / resY;
					cs2 = true;
				}

				// The overlap is snapped to the pixel lattice anchored at selfProj's minimum
				// corner: origin 0, resO 2 and XMin 3.1 give round(1.55) * 2 = 4. XMax is then
				// clamped to the layer, and a collapsed span is widened by one resO step.
				ext.XMin = LorlaRel.RTL.__Global.RoundS( ( ext.XMin -
														  selfProj.XMin
														 ) / resO
													   ) * resO +
						   selfProj.XMin;
				ext.XMax = LorlaRel.RTL.__Global.RoundS( ( ext.XMax -
														  selfProj.XMin
														 ) / resO
													   ) * resO +
						   selfProj.XMin;

				if ( ext.XMax > selfProj.XMax )
					ext.XMax = selfProj.XMax;

				if ( __Global.GisIsSameValue( ext.XMin, ext.XMax ) )
					ext.XMax = ext.XMax + resO;

				// Y is snapped the same way using resX, and a collapsed Y span is widened by resO.
				ext.YMin = LorlaRel.RTL.__Global.RoundS( ( ext.YMin -
														  selfProj.YMin
														 ) / resX
													   ) * resX +
						   selfProj.YMin;
				ext.YMax = LorlaRel.RTL.__Global.RoundS( ( ext.YMax -
														  selfProj.YMin
														 ) / resX
													   ) * resX +
						   selfProj.YMin;
				if ( ext.YMax > selfProj.YMax )
					ext.YMax = selfProj.YMax;

				if ( __Global.GisIsSameValue( ext.YMin, ext.YMax ) )
					ext.YMax = ext.YMax + resO;

				// Without an in-memory bitmap or grid there is nothing to expose directly, so the
				// import path is taken.
				if ( ( oBitmap == null ) && ( oGrid == null ) )
					cs2 = true;

				if ( cs2 )
				{
					vW = (int)LorlaRel.RTL.__Global.RoundS( ( ext.XMax -
															 ext.XMin
															) / resO
													  );
					vH = (int)LorlaRel.RTL.__Global.RoundS( ( ext.YMax -
															 ext.YMin
															) / resX
													  );

					// A cached layer found by findProperPixelLock supplies its own size; otherwise
					// a new helper layer is imported at vW x vH in outCS and appended to the cache
					// list.
					i = findProperPixelLock( ext,
											 CS, resO,
											 fromBand, _writable
										   );
					if ( i >= 0 )
					{
						layer = usedLayers[i];
						vW = layer.BitWidth;
						vH = layer.BitHeight;
					}
					else
					{
						layer = new LorlaRel.NDK.DRAROVEL_LayerPixel();
						layer.fromBand = fromBand;
						layer.asWritable = asWritable;
						layer.FIsGridImage = FIsGridImage;
						if ( !IsGridImage )
							//use ARGB to imprt colors correctly
							layer.FBandsCount = (int)LorlaRel.NDK.DRAROVEL_PixelFormat.ARGB;
						else
							layer.FBandsCount = 1;

						// FBandsCount is saved and restored around ImportLayer, so the import
						// leaves this layer's band count unchanged.
						bands = FBandsCount;
						layer.ImportLayer( this, ext, outCS, (uint)vW, (uint)vH );
						FBandsCount = bands;

						if ( usedLayers == null )
							usedLayers = new LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_LayerPixel>();

						usedLayers.Add( layer );
					}
					Result.rasterWidth = (int)vW;
					Result.rasterHeight = (int)vH;
				}

				// vX is the native X pixel size and vY a tolerance of resO / FBitWidth for
				// comparing it with the requested size.
				vX = (selfProj.XMax - selfProj.XMin) /
					 (FBitWidth);

				vY = resO / (FBitWidth);

				// force is true when the buffer matching the current mode exists: the band buffer
				// for a single band, the grid in grid mode, the bitmap otherwise.
				force = false;
				if ( fromBand > 0 )
					force = force || (oBand != null);
				else if ( FIsGridImage )
					force = force || (oGrid != null);
				else
					force = force || ( oBitmap != null ) && ( fromBand == 0 );

				// Direct access needs that buffer, an untiled layer and a requested resolution
				// within tolerance of native; the lock then spans the whole layer. Otherwise,
				// unless cs2 already chose a layer, a helper is imported in the layer's own CS.
				if ( ( ( force && !IsTiled ) ) &&
					 ( LorlaRel.RTL.__Global.Abs( vX - resO ) < vY )
				   )
				{
					Result.rasterWidth = FBitWidth;
					Result.rasterHeight = FBitHeight;
				}
				else
				{
					if ( layer == null )
					{
						layer = new LorlaRel.NDK.DRAROVEL_LayerPixel();
						layer.fromBand = fromBand;
						layer.asWritable = asWritable;
						layer.FIsGridImage = FIsGridImage;
						if ( !IsGridImage )
							//use ARGB to imprt colors correctly
							layer.FBandsCount = (int)LorlaRel.NDK.DRAROVEL_PixelFormat.ARGB;
						else
							layer.FBandsCount = 1;

						vW = (int)LorlaRel.RTL.__Global.RoundS( ( ext.XMax -
																ext.XMin
															   ) / resO
															  );
						vH = (int)LorlaRel.RTL.__Global.RoundS( ( ext.YMax -
																ext.YMin
															   ) / resX
															  );

						// A zero dimension is widened to one pixel snapped down to the lattice:
						// resO 2 and XMin 5 give floor(2.5) * 2 = 4 and XMax 6.
						if ( vW == 0 )
						{
							ext.XMin = (double)(int)LorlaRel.RTL.__Global.FloorS( ext.XMin / resO ) * resO;
							ext.XMax = ext.XMin + resO;
							vW = 1;
						}
						if ( vH == 0 )
						{
							ext.YMin = (double)(int)LorlaRel.RTL.__Global.FloorS( ext.YMin / resX ) *
									   resX;
							ext.YMax = ext.YMin + resX;
							vH = 1;
						}

						bands = FBandsCount;
						layer.ImportLayer( this, ext, this.CS,
										   (uint)vW, (uint)vH );
						FBandsCount = bands;

						if ( usedLayers == null )
							usedLayers = new LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_LayerPixel>();

						usedLayers.Add( layer );
						Result.rasterWidth = (int)vW;
						Result.rasterHeight = (int)vH;
					}
				}

				// When no helper layer was chosen, the lock points at this layer's own buffers.
				if ( layer == null )
				{
					if ( _writable || force )
						layer = this;
					else
					{
						layer = new LorlaRel.NDK.DRAROVEL_LayerPixel();
						layer.fromBand = fromBand;
						layer.asWritable = asWritable;
						layer.FIsGridImage = FIsGridImage;
						if ( !IsGridImage )
							//use ARGB to imprt colors correctly
							layer.FBandsCount = (int)LorlaRel.NDK.DRAROVEL_PixelFormat.ARGB;
						else
							layer.FBandsCount = 1;

						vW = (int)LorlaRel.RTL.__Global.RoundS( ( ext.XMax -
																ext.XMin
															   ) / resO
															  );
						vH = (int)LorlaRel.RTL.__Global.RoundS( ( ext.YMax -
																ext.YMin
															   ) / resX
															  );

						if ( vW == 0 )
						{
							ext.XMin = (double)(int)LorlaRel.RTL.__Global.FloorS(
										   ext.XMin / resO
										   ) * resO;
							ext.XMax = ext.XMin + resO;
							vW = 1;
						}
						if ( vH == 0 )
						{
							ext.YMin = (double)(int)LorlaRel.RTL.__Global.FloorS(
										   ext.YMin / resX
										   ) * resX;
							ext.YMax = ext.YMin + resX;
							vH = 1;
						}
						bands = FBandsCount;
						layer.ImportLayer( this, ext, CS,
										   (uint)vW, (uint)vH );
						FBandsCount = bands;

						if ( usedLayers == null )
							usedLayers = new LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_LayerPixel>();

						usedLayers.Add( layer );
						Result.rasterWidth = (int)vW;
						Result.rasterHeight = (int)vH;
					}
				}

				// The extent is mapped to raster coordinates of the chosen layer, and the right
				// and bottom edges are clipped to the lock's raster size and passed less one:
				// r.Right 120 with rasterWidth 100 gives 99.
				r = layer.MapToRasterRect( ext, CS );

				if ( r.Right > Result.rasterWidth )
					i = Result.rasterWidth;
				else
					i = r.Right;

				if ( r.Bottom > Result.rasterHeight )
					j = Result.rasterHeight;
				else
					j = r.Bottom;

				Result.mapExtent = layer.FExtent;
				Result.rasterBounds = LorlaRel.RTL.__Global.Rect( r.Left,
																r.Top,
																i - 1,
																j - 1
															  );
				Result.pixelScale = __Global.GisPoint( resO, resX );
				// A read-only lock counts as writable only when it points at this layer itself.
				Result.isWritable = _writable ?
								  true :
								  layer == this;
				Result.coordSystem = CS;
				Result.bandNumber = fromBand;

				// The grid flag is restored before choosing between grid and bitmap data, so a
				// switch made at the band check does not affect that choice.
				FIsGridImage = saveFlag;

				if ( FIsGridImage )
					Result.gridValues = layer.oGrid;
				else
					Result.bitmapData = layer.oBitmap;

				if ( fromBand != 0 )
					Result.bandData = layer.oBand;
			}
			finally
			{
				this.outCS = savedCS;
				this.Params.Pixel.GridBand = outBand;
				this.forViewer = true;

				// A helper layer has its use counter incremented, and the possibly newly created
				// cache list is stored back on the matching property.
				if ( layer != this )
					if ( layer != null )
					{
						layer.lockUsingNo = layer.lockUsingNo + 1;
						if ( _writable )
							this.WritableLayers = usedLayers;
						else
							this.ReadLayers = usedLayers;
					}
			}
			return Result;
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.LockPixels(LorlaRel.NDK.DRAROVEL_Extent,LorlaRel.NDK.DRAROVEL_CSCoordinateSystem,System.Int32,System.Boolean)"/>
		virtual public DRAROVEL_LayerPixelLock LockPixels( DRAROVEL_Extent _ext,
													   DRAROVEL_CSCoordinateSystem _cs,
													   int _band,
													   bool _writable )
		{

			LorlaRel.NDK.DRAROVEL_LayerPixelLock
			Result = LockPixels( _ext,
								 _cs,
								 0,
								 _band,
								 _writable
							   );

			return Result;
		}

		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_LayerPixel.LockPixels(System.Drawing.Rectangle,System.Int32,System.Boolean)"/>
		virtual public DRAROVEL_LayerPixelLock LockPixels( Rectangle _rct,
													   int _band,
													   bool _writable )
		{
			// The rectangle becomes a map extent in the layer's CS and is locked at native
			// resolution.
			LorlaRel.NDK.DRAROVEL_Extent ext = this.RasterToMapRect( _rct, this.CS );
			LorlaRel.NDK.DRAROVEL_LayerPixelLock
			Result = LockPixels( ext, this.CS, 0, _band, _writable
							   );
			return Result;
		}

		/// <summary>
		///   Read/write an access to the internal memory buffer (RGB / ARGB / Grid).
		/// </summary>
		/// <param name="_rct">
		///  requested rectangle
		/// </param>
		/// <param name="_ext">
		///   exntent of pixels to be locked
		/// </param>
		/// <param name="_tilelevel">
		///   optional, tile level, used
		///  internally
		/// </param>
		/// <param name="_tilerow">
		///   optional, tile row, used internally
		/// </param>
		/// <param name="_tilecolumn">
		///   optional, tile column, used
		///  internally
		/// </param>
		/// <param name="_writable">
		///   true if for writing
		/// </param>
		/// <returns>
		///   information about locked pixels
		/// </returns>
		/// <remarks>
		///   <ul>
		///     <li><para> Remember to unlock after use. </para></li>
		///     </ul>
		/// </remarks>
		public virtual DRAROVEL_LayerPixelLock LockPixels( Rectangle _rct,
													   DRAROVEL_Extent _ext,
													   int _tilelevel,
													   int _tilerow,
													   int _tilecolumn,
													   bool _writable )
		{
			double resol;
			DRAROVEL_Extent ext;
			Rectangle r;
			int vW, vH;
			int i, j;
			double resX;
			double resY;
			double resO;

			// This overload wraps the current buffers without importing or caching; the resolution
			// is the extent width over the rectangle width.
			resol = (_ext.XMax - _ext.XMin) / _rct.Width;
			DRAROVEL_LayerPixelLock Result = new LorlaRel.NDK.DRAROVEL_LayerPixelLock( this );

			ext = _ext;
			// A degenerate extent returns a lock with nothing filled in and isTiled left unset.
			if ( ( ext.XMin == ext.XMax ) || ( ext.YMin == ext.YMax ) )
				return Result;

			resO = resol;
			// Because resX equals resO at this point, resY ends as Y span over rectangle height: a
			// 256 x 128 extent over a 256 x 256 rectangle gives resO 1 and resY 0.5.
			resX = (_ext.XMax - _ext.XMin) / _rct.Width;
			resY = (_ext.YMax - _ext.YMin) / _rct.Height;
			resY *= resO / resX;
			resX = resO;

			vW = (int)LorlaRel.RTL.__Global.RoundS( ( ext.XMax - ext.XMin ) / resO );
			vH = (int)LorlaRel.RTL.__Global.RoundS( ( ext.YMax - ext.YMin ) / resY );

			if ( vW == 0 )
			{
				ext.XMin = (double)(int)LorlaRel.RTL.__Global.FloorS( ext.XMin / resol ) * resO;
				ext.XMax = ext.XMin + resO;
				vW = 1;
			}
			if ( vH == 0 )
			{
				ext.YMin = (double)(int)LorlaRel.RTL.__Global.FloorS( ext.YMin / resY ) * resY;
				ext.YMax = ext.YMin + resY;
				vH = 1;
			}

			// Left and top are each floor(a) - floor(a), which is zero; the other two are pixel
			// counts across X and Y. Adding a tenth of a pixel before flooring keeps a value
			// landing just under a whole pixel from losing it: floor(256.1) - floor(0.1) = 256.
			r = LorlaRel.RTL.__Global.Rect(
					(int)LorlaRel.RTL.__Global.FloorS( ( ext.XMin + 0.1 * resO ) / resO ) -
					(int)LorlaRel.RTL.__Global.FloorS( ( ext.XMin + 0.1 * resO ) / resO ),
					(int)LorlaRel.RTL.__Global.FloorS( ( ext.YMax + 0.1 * resY ) / resY ) -
					(int)LorlaRel.RTL.__Global.FloorS( ( ext.YMax + 0.1 * resY ) / resY ),
					(int)LorlaRel.RTL.__Global.FloorS( ( ext.XMax + 0.1 * resO ) / resO ) -
					(int)LorlaRel.RTL.__Global.FloorS( ( ext.XMin + 0.1 * resO ) / resO ),
					(int)LorlaRel.RTL.__Global.FloorS( ( ext.YMax + 0.1 * resY ) / resY ) -
					(int)LorlaRel.RTL.__Global.FloorS( ( ext.YMin + 0.1 * resY ) / resY )
				);

			Result.rasterWidth = vW;
			Result.rasterHeight = vH;

			Result.mapExtent = ext;

			// Right and bottom are clipped to the lock size and stored less one, as in the
			// extent-based overload.
			if ( r.Right > Result.rasterWidth )
				i = Result.rasterWidth;
			else
				i = r.Right;

			if ( r.Bottom > Result.rasterHeight )
				j = Result.rasterHeight;
			else
				j = r.Bottom;

			Result.rasterBounds = LorlaRel.RTL.__Global.Rect( r.Left, r.Top, i - 1, j - 1 );
			Result.pixelScale = __Global.GisPoint( resO, resY );
			Result.isWritable = _writable;
			Result.coordSystem = this.CS;

			// Both the grid and the bitmap references are handed over as they are, whatever mode
			// the layer is in.
			Result.gridValues = oGrid;
			Result.bitmapData = oBitmap;

			// The tile level, row and column identify which tile this lock covers.
			Result.isTiled = true;
			Result.tile.Level = _tilelevel;
			Result.tile.Row = _tilerow;
			Result.tile.Column = _tilecolumn;

			return Result;
		}
	} // end DRAROVEL_LayerPixel
} // namespace LorlaRel.NDK
