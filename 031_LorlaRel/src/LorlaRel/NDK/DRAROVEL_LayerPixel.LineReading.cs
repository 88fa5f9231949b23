/*
 * Moves raster pixels between a layer's in-memory storage, an optional temporary file, and
 * caller-supplied ARGB buffers, and computes the Z range that grid colouring relies on. Line
 * readers give byte rows (BGR triplets or alpha bytes) or float rows (native band values or a
 * weighted gray) for an image row and start column, either from the packed ARGB bitmap or from the
 * float grid. prepareMinMaxZ and prepareMinMaxZGray sample up to 900 rows through those readers
 * and store the range in FMinZ, FMaxZ and FExtent3D. getBitmapPixels renders a requested extent
 * into an ARGB buffer, with or without reprojection, then applies the enabled colour steps.
 * putBitmapRawData does the reverse and writes a caller's buffer back into the layer.
 */
using static LorlaRel.RTL.__Global;
namespace LorlaRel.NDK
{
    #region Import directives


    using System;
    using System.Text;
    using System.Drawing;
    using System.Drawing.Imaging;

    using LorlaRel.RTL;
    using static LorlaRel.NDK.__Global;
    #endregion

    /// <summary>
    ///   Raster layer.
    /// </summary>
    public partial class DRAROVEL_LayerPixel : DRAROVEL_Layer
    {
        #region protected

            /// <inheritdoc/>
            protected internal bool putBitmapRawData(
                DRAROVEL_Extent _extent  ,
                int[]       _bitmap  ,
                int         _width   ,
                int         _height
            )
            {
                DRAROVEL_LayerPixel sourceImage;
                int w, h;
                int[] swap;
                int x, y, destX, destY, left, top, outWidth, outHeight;
                long lPos;
                int srcBase, destBase;
                byte[] awStr4;
                int destinationEnd;
                int destinationYEnd;
                bool result         ;

                // When a temporary file backs the layer, the input is written straight into that
                // file as rows of 4-byte pixels, FBitWidth pixels per row, and no resampling is
                // done.
                if (tempFileStream != null)
                {
                    // left is the first layer column to write and destX is the first input column
                    // to read, so only one of them is non-zero. Example: layer XMin 100, input
                    // XMin 90, pixel size 1 gives left 0 and destX 10, so the first 10 input
                    // columns fall outside the layer and are skipped.
                    if (FExtent.XMin >_extent.XMin) {left = 0; destX = (int)RoundS((FExtent.XMin - _extent.XMin) / FPixelSize.X); }
                                               else {left = (int)RoundS((_extent.XMin - FExtent.XMin) / FPixelSize.X); destX = 0; }

                    // Rows count down from YMax, so top and destY are measured from the upper
                    // edge. The input starts destY rows above the layer, or the layer starts top
                    // rows above the input.
                    if (_extent.YMax > FExtent.YMax) { top = 0; destY = (int)RoundS((_extent.YMax - FExtent.YMax) / FPixelSize.Y); }
                                                else { top = (int)RoundS((FExtent.YMax - _extent.YMax) / FPixelSize.Y); destY = 0; }

                    // The copied width is what is left of the input after destX, clipped so that
                    // left + outWidth never passes the layer's right edge. outHeight is clipped
                    // the same way at the bottom.
                    outWidth = _width - destX;
                    if (left + outWidth > FBitWidth)
                    {
                      outWidth = FBitWidth - left;
                    }

                    outHeight = _height - destY;
                    if (top + outHeight > FBitHeight)
                    {
                      outHeight = FBitHeight - top;
                    }

                    // An input that lies fully outside the layer leaves outWidth or outHeight at
                    // zero or less, and nothing is written.
                    if (outWidth > 0 && outHeight > 0)
                    {
                      srcBase = 4 * outWidth;

                      // Byte offset of the first target pixel in the file. The long multiplication
                      // keeps row * width from overflowing int on large rasters.
                      lPos = 4L * ((long)FBitWidth * top + left);

                      // destBase is an index into the caller's _bitmap (the source), at row destY
                      // and column destX.
                      destBase = destY * _width + destX;

                      destinationYEnd = top + outHeight;
                      for (y = top; y < destinationYEnd; y++)
                      {
                       // Each row is a separate seek, because the copied span is usually narrower
                       // than a full file row.
                       tempFileStream.Position = lPos;

                       destinationEnd = outWidth;
                       for (x = 0; x < destinationEnd; x++)
                       {
                          // BitConverter.GetBytes gives the int in the machine's byte order, so
                          // the file layout follows the platform endianness.
                          awStr4 = BitConverter.GetBytes(_bitmap[destBase + x]);
                          tempFileStream.Write(awStr4, awStr4.Length);
                       }

                       // Advance one full layer row in the file and one full input row in the
                       // source.
                       lPos += FBitWidth * 4;
                       destBase += _width;
                      }
                    }
                    // The file path reports success even when the two extents did not overlap and
                    // nothing was written.
                    return true;
                }

                result = false;

                // The in-memory path needs an existing bitmap, non-empty extents and some overlap.
                // Any failed check returns false and leaves the layer unchanged.
                if (oBitmap == null)
                    return result;

                if (_extent.XMax <= _extent.XMin || _extent.YMax <= _extent.YMin)
                    return result;

                if (FExtent.XMin >= _extent.XMax || FExtent.XMax <= _extent.XMin ||
                  FExtent.YMin >= _extent.YMax || FExtent.YMax <= _extent.YMin)
                    return result;

                // be sure if we have a valid input buffer to work with
                if (_bitmap == null)
                    return result;
                if (_width == 0 || _height == 0)
                    return result;
                // The buffer must hold exactly _width * _height pixels, one int per pixel, row by
                // row.
                if (_bitmap.Length != _width * _height)
                    return result;

                w = _width;
                h = _height;
                // A temporary layer is built over the input extent with this layer's coordinate
                // system, so the normal rendering path can resample the input into this layer's
                // grid.
                sourceImage = new DRAROVEL_LayerPixel();
                sourceImage.Build(
                  string.Empty, FCS, _extent, w, h
                );
                // The temporary layer's own buffer is kept aside and replaced by the caller's
                // array, so that getBitmapPixels reads the input pixels.
                swap = sourceImage.oBitmap;
                sourceImage.oBitmap = _bitmap;
                sourceImage.Viewer = Viewer;

                // Renders the input over this layer's projected extent straight into oBitmap at
                // full layer size, so reprojection and colour steps in getBitmapPixels apply here
                // as well.
                sourceImage.getBitmapPixels(FProjectedExtent, oBitmap, FBitWidth, FBitHeight);
                // The original buffer is put back before FreeObject, so the caller's array is not
                // the one released with the temporary layer.
                sourceImage.oBitmap = swap;

                object sourceObj = sourceImage;
                FreeObject(ref sourceObj);

                result = true;

                return result;
            }

            /// <inheritdoc/>
            protected internal void setBmpTransparent(
                int[] _bitmap
            )
            {
                int i;

                if (_bitmap == null)
                    return;

                // Setting every packed ARGB value to 0 gives each pixel alpha 0, which makes the
                // whole buffer transparent. A null buffer is ignored.
                for (i = 0; i < _bitmap.Length; i++)
                    _bitmap[i] = 0;
            }

            /// <inheritdoc/>
            protected internal virtual void getAsyncState(
                ref bool _abort    ,
                ref bool _ready    ,
                ref bool _nodata
            )
            {
                // The base layer has no background loading. It always reports ready with data
                // present and leaves _abort untouched. prepareMinMaxZGray polls this method and
                // stops once _nodata is false.
                _ready = true ;
                _nodata = false;
            }

            /// <inheritdoc/>
            protected internal virtual int getLine(
                byte[] _buffer    ,
                int    _offset    ,
                int    _linenr   ,
                int    _start    ,
                int    _bytes
            )
            {
                // Fills _buffer from _offset with B,G,R byte triplets for row _linenr. _start and
                // _bytes are byte counts and are divided by 3 to get a pixel start and a pixel
                // count. The return value is the number of bytes written, which is 0 when the row
                // is out of range or no source exists.
                int i,j, k, start_, end_ ;
                DRAROVEL_Color clr, clr2;

                int length = 0;

                if (oBitmap != null)
                {
                  // Rows at or past FBitHeight produce nothing and return 0.
                  if (_linenr < FBitHeight)
                  {
                    // Example: _bytes 10, _start 6 gives k 3 and start_ 2. With FBitWidth 4 only 2
                    // pixels remain, so k becomes 2 and 6 bytes are returned. The leftover byte of
                    // the 10 is never written.
                    k = _bytes / 3;
                    start_ = _start / 3;
                    end_ = FBitWidth - start_;
                    if (end_ < k) k = end_;

                    if (k > 0)
                    {
                      length = k * 3;
                      // Index of the first pixel in the packed row-major bitmap.
                      j = _linenr * FBitWidth + start_;

                      end_ = k - 1;
                      for (i = 0; i <= end_; i++)
                      {
                          // Byte 0 is the low byte of the ARGB int (blue), byte 1 is green and
                          // byte 2 is red. This matches the B,G,R order of the grid branch.
                          _buffer[_offset + i * 3 + 0] = (byte)(oBitmap[j + i]      );
                          _buffer[_offset + i * 3 + 1] = (byte)(oBitmap[j + i] >>  8);
                          _buffer[_offset + i * 3 + 2] = (byte)(oBitmap[j + i] >> 16);
                      }
                   }
                  }
                }
                else
                if (oGrid != null )
                {
                  // Grid rows have no colour of their own, so each cell is mapped to a colour
                  // through the colour ramp, and no-data cells use colorNoData.
                  if (_linenr < FCellHeight)
                  {
                    k = _bytes / 3;
                    j = _start / 3;
                    start_ = j;
                    end_ = FCellWidth - start_;
                    if (end_ < k) k = end_;

                    if (k > 0)
                    {
                      length = 3 * k;

                      end_ = 0;
                      // After this, k is the exclusive end column. Example: j 5 and k 3 give k 8,
                      // so the loop covers columns 5 and 6, and column 7 is handled after the
                      // loop.
                      k += j;

                      GetColorRamp(FNoDataValue);

                      for (i = j; i <= k - 2; i++)
                      {
                          if (oGrid[_linenr][i] == FNoDataValue)
                          {
                              // A no-data cell also sets makeTransparent. getBitmapPixels reads
                              // that flag later to add transparency to the rendered bitmap.
                              clr = colorNoData;
                              _buffer[_offset + end_] = clr.B;
                              _buffer[_offset + end_ + 1] = clr.G;
                              _buffer[_offset + end_ + 2] = clr.R;
                              makeTransparent = true;
                          }
                          else
                          {
                              clr = GetColorRamp(oGrid[_linenr][i]);
                              _buffer[_offset + end_] = clr.B;
                              _buffer[_offset + end_ + 1] = clr.G;
                              _buffer[_offset + end_ + 2] = clr.R;
                          }
                          end_ += 3;
                      }
                      // Last cell of the span, column k - 1. It follows the same no-data rule, and
                      // end_ already points at its triplet.
                      if (oGrid[_linenr][k - 1] == FNoDataValue)
                      {
                          clr2 = colorNoData;
                          makeTransparent = true;
                      }
                      else
                        clr2 = GetColorRamp(oGrid[_linenr][k - 1]);

                      _buffer[_offset + end_] = clr2.B;
                      _buffer[_offset + end_ + 1] = clr2.G;
                      _buffer[_offset + end_ + 2] = clr2.R;
                    }
                  }
                }

                return length;
            }

            /// <inheritdoc/>
            protected internal virtual int getLineBits(
                    byte[] _buffer        ,
                    int    _offset        ,
                    int    _linenr        ,
                    int    _pixStart      ,
                    int    _pixCount
            )
            {
                // The base class copies no bits. It only reports the requested pixel count as
                // handled.
                return _pixCount;
            }

            /// <inheritdoc/>
            protected internal int getLineBasic(
                    byte[] _buffer     ,
                    int    _offset     ,
                    int    _linenr     ,
                    int    _start      ,
                    int    _bytes
                )
            {
                // Non-virtual copy of the base getLine logic. Code that overrides getLine can
                // still reach the plain bitmap or grid read through this method.
                int i, j, k, start_, end_;
                DRAROVEL_Color clr, clr2;

                int length = 0;

                if (oBitmap != null)
                {
                    if (_linenr < FBitHeight)
                    {
                        k = _bytes / 3;
                        start_ = _start / 3;
                        end_ = FBitWidth - start_;
                        if (end_ < k) k = end_;

                        if (k > 0)
                        {
                            length = k * 3;
                            j = _linenr * FBitWidth + start_;

                            end_ = k - 1;
                            // Same B,G,R byte order as getLine, taken from the low three bytes of
                            // each ARGB pixel.
                            for (i = 0; i <= end_; i += 1)
                            {
                                _buffer[_offset + i * 3 + 0] = (byte)(oBitmap[j + i]);
                                _buffer[_offset + i * 3 + 1] = (byte)(oBitmap[j + i] >> 8);
                                _buffer[_offset + i * 3 + 2] = (byte)(oBitmap[j + i] >> 16);
                            }
                        }
                    }
                }
                else
                        if (oGrid != null)
                {
                    if (_linenr < FCellHeight)
                    {
                        k = _bytes / 3;
                        j = _start / 3;
                        start_ = j;
                        end_ = FCellWidth - start_;
                        if (end_ < k) k = end_;

                        if (k > 0)
                        {
                            length = 3* k;

                            end_ = 0;
                            k += j;

                            GetColorRamp(FNoDataValue);
                            // Covers every column of the span except the last, which is coloured
                            // separately below. end_ steps through the output triplets.
                            for (i = j; i <= k - 2; i += 1)
                            {
                                if (oGrid[_linenr][i] == FNoDataValue)
                                {
                                    clr = colorNoData;
                                    _buffer[_offset + end_] = clr.B;
                                    _buffer[_offset + end_ + 1] = clr.G;
                                    _buffer[_offset + end_ + 2] = clr.R;
                                    makeTransparent = true;
                                }
                                else
                                {
                                    clr = GetColorRamp(oGrid[_linenr][i]);
                                    _buffer[_offset + end_] = clr.B;
                                    _buffer[_offset + end_ + 1] = clr.G;
                                    _buffer[_offset + end_ + 2] = clr.R;
                                }
                                end_ += 3;
                            }
                            if (oGrid[_linenr][k - 1] == FNoDataValue)
                            {
                                clr2 = colorNoData;
                                makeTransparent = true;
                            }
                            else
                                clr2 = GetColorRamp(oGrid[_linenr][k - 1]);

                            _buffer[_offset + end_] = clr2.B;
                            _buffer[_offset + end_ + 1] = clr2.G;
                            _buffer[_offset + end_ + 2] = clr2.R;
                        }
                    }
                }

                return length;
            }

            /// <inheritdoc/>
            protected internal virtual int getAlphaLine(
                byte[] _buffer  ,
                   int _offset  ,
                   int _linenr  ,
                   int _start   ,
                   int _bytes
            )
            {
                int i;
                int js;
                int length;
                DRAROVEL_ParamsSectionPixel params_;
                int swap;
                DRAROVEL_Color clr;

                // Unlike getLine, _start and _bytes here count pixels, one alpha byte each. The
                // full _bytes is always reported, even when neither source branch writes anything.
                length = _bytes;

                if (oBitmap != null)
                {
                    // Row base in the packed bitmap, using baseCellWidth as the row stride.
                    swap = _linenr * baseCellWidth + _start;

                    for (i = 0; i <= _bytes - 1; i++)
                    {
                        // Takes the top byte (A) of each packed ARGB pixel through the colour's
                        // ARGB view.
                        clr.ARGB = (uint)oBitmap[swap + i];
                        _buffer[_offset + i] = clr.A;
                    }
                }
                else
                    if (isPartialTransparent)
                {
                    params_ = Params;
                    // AlphaBand is 1-based. workAlpha holds three bytes per pixel, and js picks
                    // the byte of the alpha band inside each triplet.
                    js = params_.Pixel.AlphaBand - 1;
                    // Without a work alpha buffer every pixel is reported fully opaque (255).
                    if (workAlpha != null )
                      for (i = 0; i <= _bytes - 1; i++) _buffer[_offset + i] = workAlpha[3 * i + js];
                    else
                      for (i = 0; i <= _bytes - 1; i++) _buffer[_offset + i] = 255;
                }

                return length;
            }

            /// <inheritdoc/>
            protected internal float lanczos3(
                   float _dval
            )
            {
                float result ;

                // Symmetric Lanczos kernel with a = 3. The weight is Sinc(x) * Sinc(x / 3) inside
                // |x| < 3 and zero outside.
                if (_dval < 0f) _dval = -_dval;

                if (_dval < 3f)
                    result = Sinc(_dval) * Sinc(_dval / 3f);
                else
                    result = 0f;

                return result;
            }

            /// <inheritdoc/>
            protected internal float linear(
                       float _dval
            )
            {
                float result ;

                if (_dval < 0f) _dval = -_dval;

                // Tent (bilinear) kernel: 1 - |x| for |x| < 1, else 0. Example: 0.25 gives 0.75,
                // and -1.5 gives 0.
                if (_dval < 1d)
                    result = (float)(1 - _dval);
                else
                    result = 0f;

                return result;
            }

            /// <inheritdoc/>
            protected internal virtual bool getNativeValue(
                Point _pt,
                double[] _ar
            )
            {
                float[] swap;
                int i;
                int siz;
                bool result;

                swap = null;

                // A grid image has one value per pixel and other images have three (R, G, B), so
                // _ar must hold at least that many slots or false is returned.
                if (IsGridImage)
                    siz = 1;
                else
                    siz = 3;

                if (_ar == null || _ar.Length < siz)
                {
                    result = false;
                    return result;
                }

                Array.Resize<float>( ref swap, siz );
                // Reads one pixel at column _pt.X on row _pt.Y. It succeeds only when
                // getNativeLine reports exactly one value, for example not when the column lies
                // past the row end.
                result = getNativeLine(
                    swap, _pt.Y, _pt.X, 1
                ) == 1;
                if (result)
                {
                    for (i = 0; i <= siz - 1; i++)
                        _ar[i] = swap[i];
                }
                Array.Resize<float>( ref swap, siz );

                return result;
            }

            /// <inheritdoc/>
            protected internal virtual int getNativeLine(
                float[] _buffer  ,
                int    _linenr   ,
                int    _startIdx ,
                int    _count
            )
            {
                int[] ptr;
                int i;
                int gbw, siz3, siz ;
                int c;

                ptr = null;

                // Fills _buffer with float values for row _linenr starting at column _startIdx and
                // returns the number of pixels read. A null buffer returns 0.
                if (_buffer == null)
                {
                    c = 0;
                    return c;
                }

                // The request is clipped to the row width. Example: baseCellWidth 100, start 95,
                // count 10 gives gbw 5. A start at or beyond the width gives 0.
                if (_startIdx + _count > baseCellWidth)
                    gbw = baseCellWidth - _startIdx;
                else
                    gbw = _count;

                if (gbw <= 0)
                {
                  c = 0;
                  return c;
                }

                c = gbw;
                siz = gbw;

                if (tempFileStream != null)
                {
                  // The temporary file holds one 4-byte float per cell in row-major order, and the
                  // position is computed in long to avoid int overflow.
                  tempFileStream.Position = (_linenr * baseCellWidth + _startIdx) * 4L;
                  for (i = 0; i < (gbw); i++) tempFileStream.ReadSingle(ref _buffer[i], 4);
                }
                else
                {
                  if (oGrid != null)
                  {
                    // The grid row is copied as is. A row at or past FBitHeight returns 0 and
                    // leaves the buffer untouched.
                    if (_linenr < FBitHeight) for (i = 0; i <= gbw - 1; i++) _buffer[i] = oGrid[_linenr][i + _startIdx];
                    else c = 0;
                  }
                  else
                  {
                    // Bitmap images are read as packed ARGB ints. How they are split into floats
                    // depends on the caller's buffer length.
                    Array.Resize<int>(ref ptr, siz);
                    getLinePixels(
                        ptr, 0, _linenr, _startIdx, siz
                    );

                    siz3 = _buffer.Length;
                    // A buffer of exactly 3 values per pixel receives R, G, B, with each pixel
                    // starting at i * FBandsCount.
                    if (siz3 == 3 * gbw)
                    {
                      for (i = 0; i < gbw; i++)
                      {
                          _buffer[i * FBandsCount + 0] = (ptr[i] >> 16) & 0xFF;
                          _buffer[i * FBandsCount + 1] = (ptr[i] >>  8) & 0xFF;
                          _buffer[i * FBandsCount + 2] = (ptr[i]      ) & 0xFF;
                      }
                    }
                    else
                    if (siz3 == 4 * gbw)
                    {
                      // A buffer of 4 values per pixel receives R, G, B, A in that order. Alpha is
                      // taken from the top byte.
                      for (i = 0; i < gbw; i++)
                      {
                          _buffer[i * FBandsCount + 0] = (ptr[i] >> 16) & 0xFF;
                          _buffer[i * FBandsCount + 1] = (ptr[i] >>  8) & 0xFF;
                          _buffer[i * FBandsCount + 2] = (ptr[i]      ) & 0xFF;
                          _buffer[i * FBandsCount + 3] = (ptr[i] >> 24) & 0xFF;
                      }
                    }
                    else
                    if (bitsPerPixel >= 1 && bitsPerPixel <= 8)
                    {
                      // Palette images of 1 to 8 bits per pixel turn each ARGB value back into its
                      // palette index.
                      for (i = 0; i < siz3; i++) _buffer[i] = FindPaletteIndex(ptr[i]);
                    }
                    else
                    {
                      // In every other case one channel is taken per pixel, and the count is
                      // limited to the shorter of the two arrays.
                      if (siz3 > _buffer.Length) siz3 = _buffer.Length;
                      if (siz3 > ptr.Length) siz3 = ptr.Length ;

                      // GridBand picks the channel: 1 red, 2 green, 3 blue. Any other value leaves
                      // _buffer unchanged but still returns the pixel count.
                      switch (GridBand)
                      {
                          case 1:
                              // red band
                            for (i = 0; i < siz3; i++)
                              _buffer[i] = (ptr[i] >> 16) & 0xFF;
                          break;
                          case 2:
                              // green band
                            for (i = 0; i < siz3; i++)
                              _buffer[i] = (ptr[i] >> 8) & 0xFF;
                          break;
                          case 3:
                              // blue band
                            for (i = 0; i < siz3; i++)
                              _buffer[i] = (ptr[i]) & 0xFF;
                          break;
                      }
                    }

                    ptr = null;
                  }
                }

                // c is the clipped pixel count. It is 0 only on null input, an empty span or a
                // grid row past the bottom.
                return c;
            }

            /// <inheritdoc/>
            protected internal virtual int getNativeLineGrayGrid(
                float[] _buffer  ,
                int    _linenr   ,
                int    _startIdx ,
                int    _count
            )
            {
                int i, k;
                int gbw ;
                float[] swap1 ;
                int[] swap ;
                int siz,
                           bandDelta1, bandDelta2, bandDelta3, bandDelta;

                swap1 = null;
                swap = null;

                // Produces one float per pixel: a luminance value built from the band values, or
                // -99999 for pixels treated as transparent. The returned count is clipped the same
                // way as in getNativeLine.
                if (_buffer == null)
                {
                    k = 0;
                    return k;
                }

                // Same row-width clipping as getNativeLine, for example start 95, count 10, width
                // 100 gives 5.
                if (_startIdx + _count > baseCellWidth)
                    gbw = baseCellWidth - _startIdx;
                else
                    gbw = _count;

                if (gbw <= 0)
                {
                    k = 0;
                    return k;
                }

                k = gbw;
                // An unset bit depth is filled in as 8 bits per band. This changes the layer's
                // bitsPerPixel for later calls.
                if (bitsPerPixel == 0)
                    bitsPerPixel = 8 * FBandsCount;

                bandDelta1 = 0;
                bandDelta2 = 1;
                bandDelta3 = 2;

                // bandDelta is the number of floats per pixel in the native line, and bandDelta1
                // to 3 are the offsets of the three bands used. Multi-band planar data uses all
                // bands per pixel, while interleaved data uses 3.
                if (FBandsCount > 1)
                {
                    if (isPlanar1)
                        bandDelta = FBandsCount;
                    else
                        bandDelta = 3;
                }
                else
                    if (bitsPerPixel <= 8 || FBandsCount == 1)
                {
                    bandDelta = FBandsCount;
                    // For a single band all three offsets point at the same value. The weights add
                    // up to 1.0, so the gray equals that value.
                    if (bandDelta == 1)
                    {
                        bandDelta2 = 0;
                        bandDelta3 = 0;
                    }
                }
                else
                    bandDelta = 3;

                // Size of the native line buffer: bandDelta floats for each of gbw pixels.
                siz = bandDelta * gbw;

                int nb;
                 // nb is bits per band. Example: 24 bpp over 3 bands gives 8, so the packed ARGB
                 // path is used. A 16-bit single band gives 16 and uses the native float path.
                 if (FBandsCount > 0)
                  nb = bitsPerPixel / FBandsCount;
                 else
                  nb = 8;

                if (nb <= 8)
                {
                    Array.Resize<int>( ref swap, siz );

                    getLinePixels(
                        swap, 0, _linenr, _startIdx, gbw
                    );

                    if (isPartialTransparent)
                    {
                        for (i = 0; i <= gbw - 1; i++)
                        {
                            // In partially transparent images, alpha below 127 marks the pixel as
                            // -99999, the value that the min/max scans skip.
                            if (((swap[i] >> 24) & 0xFF) < 127 )
                                _buffer[i] = -99999;
                            else
                                _buffer[i] = (float)(((swap[i] >> 16) & 0xFF) * 0.299 +
                                            ((swap[i] >>  8) & 0xFF) * 0.587 +
                                            ((swap[i] >>  0) & 0xFF) * 0.114);
                        }
                    }
                    else
                    {
                        for (i = 0; i <= gbw - 1; i++)
                            _buffer[i] = (float)(((swap[i] >> 16) & 0xFF) * 0.299 +
                                        ((swap[i] >>  8) & 0xFF) * 0.587 +
                                        ((swap[i] >>  0) & 0xFF) * 0.114);
                    }


                    swap = null;
                }
                else
                {
                    // Higher bit depths keep their full range by reading native band values as
                    // floats, not packed 8-bit channels.
                    Array.Resize<float>( ref swap1, siz );

                    getNativeLine(swap1, _linenr, _startIdx, gbw);

                    // With two bands and associated alpha, band 2 is alpha. Zero alpha gives
                    // -99999, and any other alpha passes band 1 through unweighted.
                    if (FBandsCount == 2 && alphaAssociated)
                    {
                        for (i = 0; i <= gbw - 1; i++)
                        {
                            if (swap1[2 * i + 1] == 0)
                                _buffer[i] = -99999f  ;
                            else
                                _buffer[i] = swap1[2 * i];
                        }
                    }
                    else
                    {
                        // Weighted gray over the three bands at stride bandDelta. In single-band
                        // layouts this reduces to the band value itself.
                        for (i = 0; i <= gbw - 1; i++)
                            _buffer[i] = (float)(swap1[bandDelta * i + bandDelta1] * 0.299 + swap1[bandDelta * i + bandDelta2] * 0.587 + swap1[bandDelta * i + bandDelta3] * 0.114);
                    }
                    swap1 = null;
                }

                return k;
            }

            /// <inheritdoc/>
            protected internal virtual void prepareMinMaxZ(
                double _zoom = -1
            )
            {
                int i, j, swapl;
                double zoomStep;
                int newBitHeight;
                float[] ff;

                ff = null;

                // Min and max start at opposite float extremes. If every sampled value is no-data,
                // FMinZ stays above FMaxZ and that inverted range is stored in FExtent3D.
                FMinZ = 3.4e38f;
                FMaxZ = -3.4e38f;

                // Records which band the range belongs to, so code elsewhere can tell whether the
                // stored range still matches the current band.
                GridBandAtMinMax = FGridBand;

                // With no band selected and RGB shown as a grid, the range is computed from gray
                // values by prepareMinMaxZGray.
                if (
                    (FGridBand == 0) &&
                     rgbAsGrid
                   )
                {
                    prepareMinMaxZGray();
                    return;
                }

                Alive();

                // A zoom in (0, 1] scales the number of sampled rows, with at least 1 row. Without
                // a zoom at most 900 rows are scanned.
                if (
                    (_zoom > 0) &&
                    (_zoom <= 1)
                    )
                {
                    newBitHeight = (int)RoundS( FBitHeight * _zoom);
                    if (newBitHeight == 0) newBitHeight = 1;
                }
                else
                {
                    if (900 > FBitHeight)
                        newBitHeight = FBitHeight;
                    else
                        newBitHeight = 900;
                }

                // Row step between samples. Example: 2700 rows sampled as 900 gives step 3, so
                // rows 0, 3, 6 and so on are read.
                zoomStep = 1.0 * FBitHeight / newBitHeight;

                // Sized for all bands of a full row, but only the first FBitWidth values are
                // checked below.
                Array.Resize<float>( ref ff, FBitWidth * FBandsCount );

                for (i = 0; i <= newBitHeight - 1; i++)
                {
                   swapl = (int)TruncS(i * zoomStep);

                    getNativeLine(
                        ff, swapl, 0, FBitWidth
                    );

                    for (j = 0; j <= FBitWidth - 1; j++)
                    {
                        // No-data values and the -99999 transparency mark are left out of the
                        // range.
                        if (
                              (ff[j] != FNoDataValue) &&
                              (ff[j] != -99999  )
                           )
                        {
                            // A value at or beyond the float limits is taken as the grid's no-data
                            // value. It updates both Params and FNoDataValue, so later rows skip
                            // it.
                            if ((ff[j] <= -3.4e38) || (ff[j] >= 3.4e38))
                            {
                                Params.Pixel.GridNoValue = ff[j];
                                FNoDataValue = (float)Params.Pixel.GridNoValue;
                            }
                            else
                                if (ff[j] == -99999)
                            {
                                Params.Pixel.GridNoValue = ff[j];
                                FNoDataValue = (float)Params.Pixel.GridNoValue;
                            }
                            else
                            {
                              if (ff[j] < FMinZ)
                                  FMinZ = ff[j];
                              if (ff[j] > FMaxZ)
                                  FMaxZ = ff[j];
                            }
                        }
                    }
                }

                Array.Resize<float>( ref ff, 0 );

                // The range is also copied into the 3D extent, so Z bounds follow the raster
                // values.
                FExtent3D.ZMin = FMinZ;
                FExtent3D.ZMax = FMaxZ;
            }

            /// <inheritdoc/>
            protected internal virtual void prepareMinMaxZGray(
                double _zoom = -1
            )
            {
                int i, j, swapl;
                double zoomStep;
                int newBitHeight;
                float[] ff;
                double scale;
                int xFileSize;
                Rectangle ofsi;
                bool show;
                bool abrt ;
                bool ready;

                ff = null;

                Alive();

                // Rows are sampled as in prepareMinMaxZ: zoom-scaled with a minimum of 1, or
                // capped at 900.
                if ( _zoom > 0 && _zoom <= 1.0  )
                {
                    newBitHeight = (int)RoundS(
                        FBitHeight * _zoom
                    );
                    if (newBitHeight == 0)
                        newBitHeight = 1;
                }
                else
                {
                    if (900 > FBitHeight)
                        newBitHeight = FBitHeight;
                    else
                        newBitHeight = 900;
                }

                // setFileScale returns the scale at which the file is read. The view width is the
                // layer width times that scale, truncated, and the view height is the sampled row
                // count.
                scale = setFileScale(  1.0 * FBitHeight / newBitHeight, FBitHeight  );
                xFileSize = (int)TruncS(scale * FBitWidth);

                ofsi = Rect(0, 0, xFileSize, newBitHeight);
                setFileView(
                    ofsi
                );

                // When the file is read below full scale, the row step shrinks by the same factor
                // to match the smaller view.
                if (scale < 1.0)
                    zoomStep = scale * FBitHeight / newBitHeight;
                else
                    zoomStep = 1.0 * FBitHeight / newBitHeight;

                show = true;
                abrt = false;
                ready = false;

                // Waits for reading to finish. The third flag (show) is set by getAsyncState, so
                // the loop ends once it reports data present. In the base class that happens on
                // the first call.
                while (show)
                {
                    getAsyncState(ref abrt, ref ready, ref show);

                       // While not ready, HourglassShake on the viewer lets the wait be cancelled.
                       if (
                           (!ready) &&
                           (Viewer != null) &&
                           Viewer.Ref.HourglassShake()
                       )
                       {
                        // On cancel the reader is told to abort, and the range falls back to
                        // 0..255, the 8-bit gray range. The method then returns without scanning.
                        abrt = true;
                        getAsyncState(ref abrt, ref ready, ref show);

                        FMaxZ = 255;
                        FMinZ = 0;

                        FExtent3D.ZMin = FMinZ;
                        FExtent3D.ZMax = FMaxZ;
                        return;
                    }
                }

                Array.Resize<float>(ref ff, FBitWidth);
                {
                    for (i = 0; i <= newBitHeight - 1; i++)
                    {
                        swapl = (int)TruncS(i * zoomStep);

                        // Each sampled row is turned into gray values across the scaled view
                        // width. ff holds FBitWidth floats, and the scan below checks all of them.
                        getNativeLineGrayGrid(
                            ff, swapl, 0, xFileSize
                        );

                        // Same filtering as prepareMinMaxZ: no-data and -99999 are skipped, and
                        // float-limit values become the new no-data value.
                        for (j = 0; j <= FBitWidth - 1; j++)
                        {
                            if (
                                  (ff[j] != FNoDataValue) &&
                                  (ff[j] != -99999)
                               )
                            {
                                if ((ff[j] <= -3.4e38) || (ff[j] >= 3.4e38))
                                {
                                    Params.Pixel.GridNoValue = ff[j];
                                    FNoDataValue = (float)Params.Pixel.GridNoValue;
                                }
                                else
                                    if (ff[j] == -99999)
                                {
                                    Params.Pixel.GridNoValue = ff[j];
                                    FNoDataValue = (float)Params.Pixel.GridNoValue;
                                }
                                else
                                {
                                  if (ff[j] < FMinZ)
                                      FMinZ = ff[j];
                                  if (ff[j] > FMaxZ)
                                      FMaxZ = ff[j];
                                }
                            }
                        }
                    }
                }

                Array.Resize<float>(ref ff, 0);

                FExtent3D.ZMin = FMinZ;
                FExtent3D.ZMax = FMaxZ;
            }

            /// <inheritdoc/>
            protected internal double calculatePixelsize(
                    double _pixelsize
            )
            {
                double gres, result;
                double scale;

                // Native ground resolution, the absolute value of the X pixel size.
                gres = Sqrt(FPixelSize.X * FPixelSize.X);

                // 0 asks for the native size and a positive value is used as given. A negative
                // value returns the native size at once, without the viewer adjustment below.
                if (_pixelsize == 0)
                    result = gres;
                else
                  if (_pixelsize < 0)
                {
                    result = gres;
                    return result;
                }
                else
                    result = _pixelsize;

                // Without a viewer the result stays in layer units.
                if (Viewer == null)
                  return result;

                // Ratio of projected width to native width, used to convert between the two
                // coordinate spaces.
                scale = (
                    (ProjectedExtent.XMax - ProjectedExtent.XMin) /
                    (Extent.XMax - Extent.XMin)
                     );
                // Example: native size 2, scale 2 and viewer zoom 4 give 2 / 2 / 4 = 0.25. A given
                // size of 3 with scale 2 gives 1.5.
                if (_pixelsize == 0)
                    result = gres / scale / Viewer.Ref.Zoom;
                else
                    result = _pixelsize / scale;

                return result ;
            }

            /// <inheritdoc/>
            protected internal virtual bool getBitmapPixels(
                     DRAROVEL_Extent _extent ,
                     int[]       _bitmap  ,
                     int         _width   ,
                     int         _height
            )
            {
                bool transformNeeded;
                DRAROVEL_Extent sourceExtent;
                int iw, ih;
                Internal.ExtentReprojector mapper;
                float maxSrcZ, minSrcZ;
                float tmp1, tmp2;
                int[] userBit;
                bool result ;

                maxSrcZ = 0;
                minSrcZ = 0;
                userBit = null;

                result = true;

                // A zero output size or an empty layer renders nothing and still returns true.
                if ((_width != 0 && _height != 0) && (FBitWidth != 0) && (FBitHeight != 0))
                {
                    // transformNeed decides whether the source must be reprojected into the output
                    // coordinate system or can be read directly.
                    transformNeeded = transformNeed();
                    ih = _height;
                    iw = _width;

                    if ( transformNeeded )
                    {
                        // Without an output system the viewer's system is used, and the request is
                        // clipped to the layer's projected extent.
                        if (outCS == null)
                        {
                            outCS = Viewer.Ref.CS;
                            sourceExtent = GisCommonExtent(_extent, FProjectedExtent);
                        }
                        else
                            sourceExtent = _extent;
                        // A clipped extent with no width or height leaves the buffer untouched and
                        // counts as success.
                        if ((sourceExtent.XMin == sourceExtent.XMax) || (sourceExtent.YMin == sourceExtent.YMax))
                            return true;

                        // The reprojector is released in the finally block, even when reprojection
                        // or a user operation throws.
                        mapper = new Internal.ExtentReprojector(this);
                      try
                      {
                        if (FIsGridImage)
                        {
                            // The grid is allocated at output size and filled with no-data, so
                            // cells the reprojection does not reach keep the no-data value.
                            srcGrid = InitializeGrid(ih, iw);
                            setNoDataTable(srcGrid);
                            // The mapper may change iw and ih, and those updated sizes are used
                            // for every later step.
                            result = mapper.ReprojectGrid(srcGrid, _extent, ref iw, ref ih);
                            // Import mode skips user grid operations and all colour steps, so the
                            // data passes through unchanged.
                            if (
                              (FGridOperation != null) && !importMode
                               )
                            {
                                dstGrid = InitializeGrid(ih, iw);
                                setNoDataTable(dstGrid);

                                if (
                                  FGridOperation(
                                    this    ,
                                    _extent ,
                                    srcGrid ,
                                   ref dstGrid ,
                                    iw      ,
                                    ih      ,
                                   ref minSrcZ ,
                                   ref maxSrcZ
                                  )
                                  )
                                {
                                    // The operation reports its own value range. FMinZ and FMaxZ
                                    // are set to it only while the result is coloured, and then
                                    // restored.
                                    tmp1 = FMinZ;
                                    tmp2 = FMaxZ;

                                    FMinZ = minSrcZ;
                                    FMaxZ = maxSrcZ;

                                    gridToARGBTable(_extent, _bitmap, dstGrid, iw, ih);

                                    FMinZ = tmp1;
                                    // After restoring, the thresholds are pulled inside the
                                    // restored range. Example: range 10..50 with a minimum
                                    // threshold of 5 raises that threshold to 10.
                                    if (FMinThresholdZ < FMinZ)
                                    {
                                        FMinThresholdZ = FMinZ;
                                        Params.Pixel.MinHeightThreshold = FMinZ;
                                    }

                                    FMaxZ = tmp2;
                                    if (FMaxThresholdZ > FMaxZ)
                                    {
                                        FMaxThresholdZ = FMaxZ;
                                        Params.Pixel.MaxHeightThreshold = FMaxZ;
                                    }
                                    // If the operation returns false, the unmodified source grid
                                    // is coloured.
                                    dstGrid = null;
                                }
                                else
                                    gridToARGBTable(_extent, _bitmap, srcGrid, iw, ih);
                            }
                            else
                                gridToARGBTable(_extent, _bitmap, srcGrid, iw, ih);
                            srcGrid = null;
                        }
                        else
                        {
                            // Reprojects ARGB pixels directly into the caller's buffer.
                            result = mapper.ReprojectBitmap(_bitmap, _extent, ref iw, ref ih);
                            // The colour steps run in a fixed order: transparency, RGB
                            // corrections, user pixel operation, grayscale, then full correction.
                            // Each step works on the output of the one before.
                            if (!importMode){
                                if (makeTransparent)
                                    addTransparency(_bitmap, _width, _height);
                                if (makeRGBMap)
                                    simpleRGBCorrection(_bitmap, iw, ih);
                                if (makeFullRGBMap)
                                    fullRGBCorrection(
                                        _bitmap ,
                                        iw      ,
                                        ih
                                    );

                                // The user operation writes into a separate buffer, which is
                                // copied back only when it returns true. Otherwise the pixels stay
                                // as they were.
                                if (FPixelOperation != null)
                                {
                                    Array.Resize<int>( ref userBit, ih * iw );
                                    if ( FPixelOperation(this,
                                        _extent,
                                        _bitmap,
                                        ref userBit,
                                        iw, ih)
                                       )
                                    {
                                        Array.Copy(userBit, 0, _bitmap, 0, iw*ih);
                                    }
                                    userBit = null;
                                }

                                // Grayscale applies when set in the parameters or when the image
                                // itself is grayscale.
                                if (
                                     Params.Pixel.GrayScale
                                     || isGrayScaleImage
                                )
                                {
                                    ARGB2Gray(_bitmap, iw*ih);
                                }

                                if (
                                    makeSomeCorrection ||
                                     makeColorsByVals
                                   )
                                {
                                    fullCorrection(
                                        _bitmap ,
                                        iw      ,
                                        ih
                                    );
                                }
                            }
                        }
                       }
                       finally
                       {
                           object mapperObj = mapper;
                           FreeObject(ref mapperObj);
                       }
                    }
                    else
                    {
                      // Without reprojection the data is read straight from the layer for the
                      // requested extent. The output size stays at the caller's width and height.
                      if (FIsGridImage)
                      {
                        srcGrid = InitializeGrid(ih, iw);
                        setNoDataTable(srcGrid);
                        // The grid result follows the same operation, range and threshold handling
                        // as the reprojected path.
                        result = getGridData(_extent, srcGrid);
                        if ((FGridOperation != null) && !importMode )
                        {
                            dstGrid = InitializeGrid(ih, iw);
                            setNoDataTable(dstGrid);

                            if (FGridOperation(this, _extent, srcGrid, ref dstGrid, iw, ih, ref minSrcZ, ref maxSrcZ))
                            {
                                tmp1 = FMinZ;
                                tmp2 = FMaxZ;

                                FMinZ = minSrcZ;
                                FMaxZ = maxSrcZ;

                                gridToARGBTable(_extent, _bitmap, dstGrid, iw, ih);

                                FMinZ = tmp1;
                                if (FMinThresholdZ < FMinZ)
                                {
                                    FMinThresholdZ = FMinZ;
                                    Params.Pixel.MinHeightThreshold = FMinZ;
                                }

                                FMaxZ = tmp2;
                                if (FMaxThresholdZ > FMaxZ)
                                {
                                    FMaxThresholdZ = FMaxZ;
                                    Params.Pixel.MaxHeightThreshold = FMaxZ;
                                }
                                dstGrid = null;
                            }
                            else
                                gridToARGBTable(_extent, _bitmap, srcGrid, iw, ih);
                        }
                        else
                            gridToARGBTable(_extent, _bitmap, srcGrid, iw, ih);
                        srcGrid = null;
                      }
                      else
                      {
                        // The unprojected bitmap path differs in two ways: full RGB correction
                        // also runs when makeColorsByVals is set, and the user operation runs only
                        // when the read succeeded.
                        result = getBitmapData(_extent, _bitmap, iw, ih);
                        if (!importMode)
                        {
                            if (makeTransparent)
                                addTransparency(_bitmap, _width, _height);

                            if (makeRGBMap)
                                simpleRGBCorrection(_bitmap, _width, _height);

                            if (makeFullRGBMap || makeColorsByVals)
                                fullRGBCorrection(
                                    _bitmap,
                                    _width,
                                    _height
                                );

                            if ((FPixelOperation != null) && result )
                            {
                                Array.Resize<int>( ref userBit, ih * iw );
                                if ( FPixelOperation(this,
                                    _extent,
                                    _bitmap,
                                    ref userBit,
                                    iw, ih)
                                   )
                                {
                                    Array.Copy(userBit, 0, _bitmap, 0, iw*ih);
                                }
                                userBit = null;
                            }

                            if (
                                 Params.Pixel.GrayScale
                                 || isGrayScaleImage
                            )
                            {
                                ARGB2Gray(_bitmap, iw * ih );
                            }

                            if (
                                makeSomeCorrection ||
                                 makeColorsByVals
                               )
                            {
                                fullCorrection(
                                    _bitmap,
                                    iw,
                                    ih
                                );
                            }
                        }
                      }
                    }
                }

                // The result is that of the last read or reprojection. The colour steps never
                // change it.
                return result;
            }

            /// <inheritdoc/>
            protected internal DRAROVEL_BaseStream openBufferedFileStream(
                string _path
            )
            {
                DRAROVEL_BaseStream result;

                // Opens the path read-only through a buffered file stream. The caller owns the
                // returned stream.
                result = new DRAROVEL_BufferedFileStream( _path,
                                                      DRAROVEL_StreamMode.Read
                                                    );
                return result ;
            }
        #endregion
    }
}
