/*
 * Reads a raster layer's pixels for a requested world extent into caller-owned buffers:
 * getGridData fills a float grid with band values and getBitmapData fills a row-major ARGB int
 * array. Both clip the request against FExtent and choose a file scale with setFileScaleXY or
 * setFileScale. They then compute a source pixel window, pass it to setFileView and poll
 * getAsyncState until reading finishes, returning early if Viewer.Ref.HourglassShake reports true.
 * Source lines are copied directly, by nearest row and column stepping, or through ResampleRow and
 * ResampleGrid, and cells holding -99999 (no-data) are not written. The layer fields extZoom,
 * extZoomX, extZoomY, scaledWidth, scaledHeight and FAntialias change during a call, and
 * afterwards WritableLayers, or AltLayers for bitmaps, draw into the same buffer.
 */
#region Using

using System;
using System.Linq;
using System.Drawing;

using LorlaRel.RTL;
using System.Security;

#endregion Using


namespace LorlaRel.NDK
{
  /// <summary>
  ///   Pixel/Raster layer abstract object.
  /// </summary>
  public partial class DRAROVEL_LayerPixel : DRAROVEL_Layer
  {
    /// <summary>
    ///   Read only grid data. Should be call after Active=True.
    /// </summary>
    /// <param name="_extent">
    ///   Readed bitmap extent.
    /// </param>
    /// <param name="_grid">
    ///   Bitmap grid.
    /// </param>
    /// <returns>
    ///   True if operation was successfull.
    /// </returns>
    protected internal virtual bool getGridData(
      DRAROVEL_Extent _extent,
      float[][] _grid
    )
    {
      // sampling is passed by ref to ClampBuffer, ResampleRow and ResampleGrid. It carries the
      // output offsets and sizes, the source window width, the scale factors and the row buffer
      // between those helpers and this method.
      GridSampling sampling;
      double width, height, cwidth, cheight, x, y;
      int iwidth, iheight, imgHeight;
      int xPixStart, yPixStart, xOfs, yOfs;
      int lastY;
      int srcRow, srcX;
      Rectangle rect;
      double tmpExtZoom;
      bool fScaleDown;
      double tmpX, tmpY;
      double startX, startY, curX, curY;
      double swidth, sheight;
      bool fSameDim;
      double snx, sny, dx, dy, xms, yms;
      int leftOfs, rightOfs, topOfs, bottomOfs;
      double cropDist;
      long dstPix, srcPix;
      int twidth;
      float[][] gridTab;

      // sect is filled field by field below with the overlap of the requested extent and FExtent.
      DRAROVEL_Extent sect ;
      // retVal starts true, so the early exits for an invalid or disjoint extent report success
      // and leave the grid untouched.
      bool retVal = true;

      sampling = default( GridSampling );
      sampling.PixelLayer = this;

      // invalid extent
      if ( ( _extent.XMin >= _extent.XMax ) ||
           ( _extent.YMin >= _extent.YMax    )
         ) return retVal;

      // not in extent
      if ( !(
             ( ( ( _extent.XMin <= FExtent.XMax ) &&
                 ( _extent.XMax >= FExtent.XMin )
               ) &&
               ( _extent.YMin <= FExtent.YMax    )
             ) &&
             ( _extent.YMax >= FExtent.YMin    )
           )
         ) return retVal ;

      // invalid cell size
      if ( ( FCellWidth == 0 ) || ( FCellHeight == 0 ) ) return retVal ;

      // target image demensions
      iheight = _grid.Length ;
      // Every row is assumed to be as long as row 0, and _grid must have at least one row because
      // row 0 is indexed here.
      iwidth = ( _grid[0] != null ) ? _grid[0].Length : 0 ;

      // pixel down scale (area)
      dx = ( _extent.XMax - _extent.XMin ) / iwidth ;
      dy = ( _extent.YMax - _extent.YMin ) / iheight ;

      // band pixel size (with optional downscale)
      xms  = ( baseCellWidth / ( FExtent.XMax - FExtent.XMin ) );
      snx  = ( iwidth / ( _extent.XMax - _extent.XMin ) ) ;

      // cwidth and cheight count FCellWidth-sized steps across the layer and later set the
      // tolerance for snapping similar pixel sizes.
      cwidth = ( FExtent.XMax - FExtent.XMin ) / FCellWidth ;

      yms  = ( baseCellHeight / ( FExtent.YMax - FExtent.YMin ) );

      sny  = ( iheight / ( _extent.YMax - _extent.YMin ) ) ;

      cheight = ( FExtent.YMax - FExtent.YMin ) / FCellHeight ;

      // swidth is the number of source pixels the requested extent spans, and snx then reduces to
      // iwidth. Example: a layer 1000 units wide with 2000 base cells gives xms = 2, so a 100-unit
      // request gives swidth = 200, and with 50 output cells snx = 50.
      swidth  = ( _extent.XMax - _extent.XMin ) * xms;
      snx = swidth  * ( snx / xms );

      sheight = ( _extent.YMax - _extent.YMin ) * yms;
      sny = sheight * ( sny / yms );

      // disable antialiasing during grid image fetching
      fSameDim = FAntialias;
      FAntialias = false ;

      // When setFileScaleXY returns 1, a single zoom for both axes is chosen below; otherwise
      // scaledWidth and scaledHeight are derived from extZoomX and extZoomY as they stand.
      tmpExtZoom = setFileScaleXY( snx, swidth, sny, sheight );
      if ( tmpExtZoom == 1 )
      {
        // A scaledWidth of 0 means no scaled size has been set yet, so the base size is used.
        if ( scaledWidth == 0 )
        {
          scaledWidth = baseCellWidth;
          scaledHeight = baseCellHeight;
        }

        // twidth is provisional here; it is set again to the larger of the base and scaled widths
        // before any row buffer is sized.
        twidth = scaledWidth;

        // The axis with the larger ratio of output to source pixels decides the zoom. Example:
        // 0.25 across and 0.5 down selects the vertical pair.
        if ( ( snx / swidth ) > ( sny / sheight ) )
          tmpExtZoom = setFileScale( snx, swidth );
        else
          tmpExtZoom = setFileScale( sny, sheight );

        if ( ( tmpExtZoom != 1 ) &&
             ( FAntialias )
           )
        {
          if ( ( scaledWidth <= 1 ) ||
               ( scaledHeight <= 1 )
             )
            return retVal;
        }

        // Both axes share the zoom, and the scaled raster size is the base size times the zoom,
        // rounded. Example: 4000 cells at 0.25 gives 1000.
        extZoomY = tmpExtZoom;
        extZoomX = tmpExtZoom;
        if ( tmpExtZoom != 1 )
        {
          scaledWidth = ( int )LorlaRel.RTL.__Global.RoundS( baseCellWidth * extZoomX );
          scaledHeight = ( int )LorlaRel.RTL.__Global.RoundS( baseCellHeight * extZoomY );
        }
      }
      else
      {
        if ( extZoomX != 1 )
          scaledWidth = ( int )LorlaRel.RTL.__Global.RoundS( baseCellWidth * extZoomX );

        if ( extZoomY != 1 )
          scaledHeight = ( int )LorlaRel.RTL.__Global.RoundS( baseCellHeight * extZoomY );
      }

      // extZoom stays set during the read and is reset to 1 at the end.
      extZoom = tmpExtZoom;
      Alive();

      // width and height become the world size of one source pixel at the chosen scale.
      if ( extZoom != 1.0 )
      {
        width  = ( FExtent.XMax - FExtent.XMin ) / scaledWidth;
        height = ( FExtent.YMax - FExtent.YMin ) / scaledHeight;
      }
      else
      {
        width  = ( FExtent.XMax - FExtent.XMin ) / baseCellWidth ;
        height = ( FExtent.YMax - FExtent.YMin ) / baseCellHeight  ;
      }

      // (optionally downscaled) pixel world size
      x  = ( _extent.XMax - _extent.XMin ) / iwidth ;
      y  = ( _extent.YMax - _extent.YMin ) / iheight ;

      // A zero output cell size would make every later division meaningless, so the method
      // returns.
      if ( ( x == 0 ) || ( y == 0 ) ) return retVal;

      // xms and yms are reused as a 1/8192-pixel nudge so that floor does not fall one pixel short
      // on rounding error. yms, taken from width, serves the x start and xms, taken from height,
      // serves the y start.
      xms = ( height / 8192.0 ); yms = ( width / 8192.0 ) ;
      if ( _extent.XMin > FExtent.XMin )
      {
        // crop from left
        sect.XMin = _extent.XMin ;
        sampling.outputLeft = 0 ;
        // xPixStart is the first source column under the requested left edge. tmpX is the part of
        // that column lying right of the edge when output cells are finer than source pixels.
        // Example: width 2 and an edge 5 units in give xPixStart = 2 and tmpX = 3*2 - 5 = 1.
        xPixStart = ( int )( Math.Floor(
                            ( _extent.XMin - FExtent.XMin + yms ) / width )
                           );
        if ( x < width )
        {
          tmpX = ( ( xPixStart + 1 ) * width ) -
                 ( _extent.XMin - FExtent.XMin );
        }
        else
          tmpX = width;


        if ( tmpX < 0.0 ) tmpX = 0.0 ;
      }
      else
      {
        // offset from left
        sect.XMin = FExtent.XMin ;
        // The layer begins inside the request, so reading starts at column 0 and output starts
        // outputLeft cells in. Example: a 10-unit gap with x = 2 gives outputLeft = 5.
        xPixStart = 0 ;
        sampling.outputLeft = ( int ) LorlaRel.RTL.__Global.RoundS( ( FExtent.XMin - _extent.XMin ) / x ) ;
        tmpX = width;
      }

      // When the output and source cell sizes differ by less than cwidth/swidth and their ratio is
      // above 0.5, the sizes are treated as equal. This lets the same-size copy path handle near
      // matches.
      if ( ( Math.Abs( x - width ) < ( cwidth / swidth ) ) &&
           ( ( x / width ) > 0.5 )
         )
      {
        // round simmilars pixel sizes
        x = width ;
        tmpX = width ;
      }

      // The remaining sides of sect take whichever edge lies further inside.
      if ( _extent.YMin > FExtent.YMin )
      {
        // crop from bottom
        sect.YMin = _extent.YMin;
      }
      else
      {
        sect.YMin = FExtent.YMin;
      }

      if ( _extent.XMax < FExtent.XMax )
      {
        // crop from right
        sect.XMax = _extent.XMax ;
      }
      else
      {
        sect.XMax = FExtent.XMax;
      }

      if ( _extent.YMax > FExtent.YMax )
      {
        // offset from top
        sect.YMax = FExtent.YMax;

        // The layer top lies below the request top, so reading starts at row 0 and output starts
        // outputTop rows down.
        yPixStart = 0;
        sampling.outputTop = ( int ) LorlaRel.RTL.__Global.RoundS( ( _extent.YMax - FExtent.YMax ) /
                                                                   y
                                                                 );
        if ( y < height )
        {
          tmpY = y;
        }
        else
          tmpY = height;
      }
      else
      {
        // crop from top
        sect.YMax = _extent.YMax ;
        // yPixStart is the first source row under the requested top edge, and tmpY is the part of
        // it below that edge. Example: height 2 and a 5-unit crop give yPixStart = 2 and tmpY = 2
        // - (5 - 4) = 1.
        yPixStart = ( int )Math.Floor(
                            ( FExtent.YMax - _extent.YMax + xms ) / height
                          );
        sampling.outputTop = 0;

        if ( y < height )
        {
          tmpY = height - ( FExtent.YMax -
                              ( yPixStart * height ) -
                              _extent.YMax
                            );
        }
        else
          tmpY = height;
      }

      if ( ( Math.Abs( y - height ) < ( cheight / sheight ) ) &&
           ( ( y / height ) > 0.5 )
         )
      {
        // round simmilars pixel sizes
        y = height ;
        tmpY = height ;
      }

      // Unless output and source column counts are within 1/swidth of each other, both counts are
      // found by flooring sect's edges in source pixels (imageWidth) and output cells (owidth).
      // The edge nudge is width/swidth when the ratio is below 64 and a full width otherwise.
      if ( Math.Abs( snx - swidth ) > 1.0 / swidth )
      {
        if ( ( snx / swidth ) <  64 )
        {
          sampling.imageWidth = ( int )( Math.Floor( ( sect.XMax - FExtent.XMin + ( width / swidth ) ) /
                                                     width
                                                   ) -
                                         Math.Floor( ( sect.XMin -
                                                       FExtent.XMin +
                                                       ( width / swidth )
                                                     ) /
                                                     width
                                                   )
                                       ) + 1 ;
        }
        else
        {
          sampling.imageWidth = ( int )( Math.Floor( ( sect.XMax - FExtent.XMin + width ) /
                                                     width
                                                   ) -
                                         Math.Floor( ( sect.XMin -
                                                       FExtent.XMin +
                                                       width
                                                     ) /
                                                     width
                                                   )
                                       ) + 1 ;
        }

        sampling.owidth = ( int )( Math.Floor( ( sect.XMax - _extent.XMin +
                                                 ( x / snx )
                                               ) /
                                               x
                                             ) -
                                   Math.Floor( ( sect.XMin - _extent.XMin +
                                                 ( x / snx )
                                               ) /
                                               x
                                             )
                                 ) + 1 ;
      }
      else
      {
        // The counts match, so the rounded pixel totals are used directly.
        sampling.owidth = ( int ) LorlaRel.RTL.__Global.RoundS( snx );
        sampling.imageWidth = ( int ) LorlaRel.RTL.__Global.RoundS( swidth );
      }

      // Rows follow the same rule as columns, giving imgHeight source rows and outputHeight output
      // rows.
      if ( Math.Abs( sny - sheight ) > 1.0 / sheight )
      {
        if ( ( sny / sheight ) < 64 )
        {
          imgHeight = ( int )( Math.Floor( ( sect.YMax - FExtent.YMin + ( height / sheight ) ) /
                                           height
                                         ) -
                               Math.Floor( ( sect.YMin -
                                             FExtent.YMin +
                                             ( height / sheight )
                                           ) /
                                           height
                                         )
                             ) + 1 ;
        }
        else
        {
          imgHeight = ( int )( Math.Floor( ( sect.YMax - FExtent.YMin + height ) /
                                           height
                                         ) -
                               Math.Floor( ( sect.YMin - FExtent.YMin +
                                             height ) / height )
                             ) + 1;
        }

        sampling.outputHeight = ( int )( Math.Floor( ( sect.YMax - _extent.YMin +
                                                       ( y / sny )
                                                     ) /
                                                     y
                                                   ) -
                                         Math.Floor( ( sect.YMin - _extent.YMin +
                                                       ( y / sny )
                                                     ) /
                                                     y
                                                   )
                                       ) + 1 ;
      }
      else
      {
        sampling.outputHeight = ( int ) LorlaRel.RTL.__Global.RoundS( sny );
        imgHeight = ( int ) LorlaRel.RTL.__Global.RoundS( sheight );
      }

      // check for possible view rect overflow
      if ( ( sampling.outputHeight + sampling.outputTop ) > iheight )
      {
        if ( sampling.outputTop > 0 )
          sampling.outputHeight = iheight - sampling.outputTop ;
        else
        {
          sampling.outputHeight = iheight ;
          sampling.outputTop = 0 ;
        }
      }

      if ( ( sampling.owidth + sampling.outputLeft ) > iwidth )
      {
        if ( sampling.outputLeft > 0 )
          sampling.owidth = iwidth - sampling.outputLeft ;
        else
        {
          sampling.owidth = iwidth ;
          sampling.outputLeft = 0 ;
        }
      }

      // twidth is the larger of the base and scaled widths, so the row buffer fits a line at
      // either size.
      if ( baseCellWidth > scaledWidth )
        twidth = baseCellWidth;
      else
        twidth = scaledWidth;

      if ( tmpExtZoom != 1.0 )
      {
        // The source window is trimmed to the scaled raster. When the source and output widths
        // were equal, they are trimmed together so the direct copy path stays available.
        if ( ( sampling.imageWidth + xPixStart ) > scaledWidth )
        {
          if ( sampling.imageWidth == sampling.owidth )
          {
            sampling.imageWidth = scaledWidth - xPixStart;
            sampling.owidth = sampling.imageWidth;
          }
          else
            sampling.imageWidth = scaledWidth - xPixStart;
        }

        // A negative width or start falls back to the whole raster width.
        if ( ( sampling.imageWidth < 0 ) || ( xPixStart < 0 ) )
        {
          xPixStart = 0 ;
          sampling.imageWidth = scaledWidth ;
        }

        if ( ( imgHeight + yPixStart ) > scaledHeight )
        {
          if ( imgHeight == sampling.outputHeight )
          {
            imgHeight = scaledHeight - yPixStart ;
            sampling.outputHeight = imgHeight ;
          }
          else
            imgHeight = scaledHeight - yPixStart ;
        }

        if ( ( imgHeight < 0 ) || ( yPixStart < 0 ) )
        {
          yPixStart = 0 ;
          imgHeight = scaledHeight ;
        }
      }
      else
      {
        // With no zoom, the window is checked against the base raster size instead.
        scaledWidth = baseCellWidth;
        scaledHeight = baseCellHeight;

        if ( ( sampling.imageWidth + xPixStart ) > baseCellWidth )
        {
          if ( sampling.imageWidth == sampling.owidth )
          {
            sampling.imageWidth = baseCellWidth - xPixStart;
            sampling.owidth = sampling.imageWidth;
          }
          else
            sampling.imageWidth = baseCellWidth - xPixStart;
        }

        if ( ( sampling.imageWidth < 0 ) || ( xPixStart < 0 ) )
        {
          xPixStart = 0 ;
          sampling.imageWidth = baseCellWidth ;
        }

        if ( ( imgHeight + yPixStart ) > baseCellHeight )
        {
          if ( imgHeight == sampling.outputHeight )
          {
            imgHeight = baseCellHeight - yPixStart ;
            sampling.outputHeight = imgHeight ;
          }
          else
            imgHeight = baseCellHeight - yPixStart ;
        }

        if ( ( imgHeight < 0 ) || ( yPixStart < 0 ) )
        {
          yPixStart = 0 ;
          imgHeight = baseCellHeight ;
        }
      }

      // empty image ?
      if ( ( sampling.imageWidth <= 0 ) || ( imgHeight <= 0 ) )
      {
        extZoom = 1 ;
        FAntialias = fSameDim;
        return retVal ;
      }

      // set view rectangle
      rect = LorlaRel.RTL.__Global.Rect( xPixStart, yPixStart, xPixStart + sampling.imageWidth, yPixStart + imgHeight );
      setFileView( rect ) ;

      fScaleDown = false;
      // Rows are read through getNativeLineGrayGrid rather than getNativeLine only for a
      // non-native-grid image with FGridBand <= 0 and rgbAsGrid set.
      if ( !FIsNativeGridImage )
      {
        if ( ( FGridBand <= 0 ) &&
             ( rgbAsGrid )
           )
          fScaleDown = true;
      }

      // FMinZ above FMaxZ marks a value range that has not been prepared yet.
      if ( FMinZ > FMaxZ ) prepareMinMaxZ( -1 );

      bool _isBusy = true ;
      bool _isAsyn = false ;
      bool _isLast = false ;
      // getAsyncState updates all three flags on each pass, and the loop spins until busy clears.
      // If the data is not final and HourglassShake returns true, the async flag is passed once
      // more and the method returns true without copying anything.
      while ( _isBusy )
      {
        getAsyncState( ref _isAsyn, ref _isLast, ref _isBusy );
        if ( ! _isLast )
          if ( ( Viewer is not null ) &&
                ( Viewer.Ref.HourglassShake()
                )
              )
          {
            retVal = true;
            _isAsyn = true;

            getAsyncState( ref _isAsyn, ref _isLast, ref _isBusy );
            extZoom = 1 ;
            FAntialias = fSameDim;
            return retVal;
          }
      }

      // After the wait, the result reflects whether the last state was reached.
      retVal = _isLast;

      // startX and startY are world offsets from the layer origin to the first sample. Example:
      // width 2, xPixStart 2 and tmpX 1 give 4 + 1 = 5, the crop distance.
      startX = width * xPixStart + ( width - tmpX );
      startY = height * yPixStart + ( height - tmpY );

      // pixel offset from crop
      if ( FExtent.XMin > _extent.XMin )
      {
        // The output offsets and sizes are recomputed from dx and dy, replacing the earlier owidth
        // and outputHeight. Example: iwidth 500 with leftOfs 5 and rightOfs 0 gives owidth 495.
        leftOfs = ( int )LorlaRel.RTL.__Global.RoundS( ( FExtent.XMin - _extent.XMin ) / dx );
      }
      else
        leftOfs = 0;

      if ( _extent.XMax > FExtent.XMax )
      {
        rightOfs = ( int )LorlaRel.RTL.__Global.RoundS( ( _extent.XMax - FExtent.XMax ) / dx );
      }
      else
        rightOfs = 0;

      sampling.owidth = iwidth - leftOfs - rightOfs;

      if ( _extent.YMax > FExtent.YMax )
      {
        topOfs = ( int )LorlaRel.RTL.__Global.RoundS( ( _extent.YMax - FExtent.YMax ) / dy );
      }
      else
        topOfs = 0;

      if ( FExtent.YMin > _extent.YMin )
      {
        bottomOfs = ( int )LorlaRel.RTL.__Global.RoundS( ( FExtent.YMin - _extent.YMin ) / dy );
      }
      else
        bottomOfs = 0;

      sampling.outputHeight = iheight - topOfs - bottomOfs;
      // lastY starts at -1, so the first output row always reads a source row.
      lastY = -1;
      curY = startY;

      // copy pixel data
      if ( ( sampling.imageWidth == sampling.owidth ) && ( imgHeight == sampling.outputHeight ) )
      {
        // possible the same dimensions
        srcRow = yPixStart ;
        System.Array.Resize( ref sampling.buf, twidth );
        for ( int v = sampling.outputTop, vEnd = sampling.outputHeight + sampling.outputTop; v < vEnd; v++ )
        {
          if ( fScaleDown )
            getNativeLineGrayGrid( sampling.buf, srcRow, xPixStart, sampling.imageWidth ) ;
          else
            getNativeLine( sampling.buf, srcRow, xPixStart, sampling.imageWidth ) ;

          // ClampBuffer runs on every row before the values are copied.
          ClampBuffer( ref sampling ) ;

          srcRow++;

          for ( int u = 0; u < sampling.owidth; u++ )
          {
            // Cells holding -99999 are skipped, so existing grid values remain in place where this
            // layer has no data.
            if ( sampling.buf[u] != -99999 )
              _grid[v][u + sampling.outputLeft] = sampling.buf[u];
          }
        }
      }
      else if ( ( ! fSameDim ) ||
                ( sampling.outputHeight < imgHeight ) ||
                ( sampling.owidth == sampling.imageWidth )
              )
      {
        System.Array.Resize( ref sampling.buf, twidth );
        // scalePixX is the number of output cells per source pixel.
        sampling.scalePixX = ( float )( width / x ) ;

        for ( int v = sampling.outputTop, vEnd = sampling.outputHeight + sampling.outputTop; v < vEnd; v++ )
        {
          // The source row is the one under curY, clamped to the last scaled row.
          srcRow = ( int )LorlaRel.RTL.__Global.TruncS( curY / height );
          if ( srcRow >= scaledHeight ) srcRow = scaledHeight - 1 ;

          // A new source row is fetched only when it changes. Otherwise the output row above is
          // duplicated, skipping no-data cells, and curY advances.
          if (  lastY != srcRow )
          {
            if ( fScaleDown )
              getNativeLineGrayGrid( sampling.buf, srcRow, xPixStart, sampling.imageWidth ) ;
            else
              getNativeLine( sampling.buf, srcRow, xPixStart, sampling.imageWidth ) ;

            ClampBuffer( ref sampling ) ;

            lastY = srcRow ;
          }
          else
          {
            for ( int u = sampling.outputLeft; u < sampling.owidth + sampling.outputLeft; u++ )
            {
              if ( _grid[v - 1][u] != -99999 )
                _grid[v][u] = _grid[v-1][u] ;
            }
            curY = curY + y;

            continue;
          }

          if ( !FAntialias )
          {
            // Without antialias, each output cell takes the source column under curX, clamped to
            // the buffer width.
            curX = startX ;
            for ( int u = sampling.outputLeft; u < sampling.owidth + sampling.outputLeft; u++ )
            {
              srcX = ( int )( LorlaRel.RTL.__Global.TruncS( curX / width ) - xPixStart ) ;

              if ( srcX < 0 )
                srcX = 0 ;
              else if ( srcX >= twidth )
                srcX = twidth - 1 ;

              if ( sampling.buf[srcX] != -99999 )
                _grid[v][u] = sampling.buf[srcX] ;

              curX = curX + x;
            }
          }
          else
          {
            if ( sampling.outputLeft == 0 )
            {
              // With antialias, xOfs is the number of output cells spanned by the skipped part of
              // the first source column, and it applies only when output starts at the left edge.
              // Example: width 2, tmpX 1 and x 0.5 give (1/2)*4 = 2.
              if ( tmpX > 0 )
                xOfs = ( int )LorlaRel.RTL.__Global.RoundS( ( ( width - tmpX ) / width ) *
                                                            ( width / x )
                                                          );
              else
                xOfs = 0;
            }
            else
              xOfs = 0;
            ResampleRow( ref sampling, sampling.buf, _grid[v], xOfs ) ;
          }

          curY = curY + y;
        }

        sampling.buf = null;
      }
      else
      {
        // additional pixel offset
        sampling.scalePixX = ( float ) ( width / x ) ;

        // On this path the whole source window is read into gridTab and then resampled or copied
        // as a block.
        xOfs = 0;
        if ( xPixStart > 0 )
        {
          // xOfs is the crop distance in output cells minus the whole source pixels skipped times
          // scalePixX. Example: a crop of 5 with x 0.5 and width 2 gives 10 - 2*4 = 2. A negative
          // result steps back one source column, widens the window by one and adds one scaled
          // pixel to xOfs.
          cropDist = _extent.XMin - FExtent.XMin ;
          dstPix = LorlaRel.RTL.__Global.TruncS( cropDist / x );
          srcPix = LorlaRel.RTL.__Global.TruncS( cropDist / width );
          xOfs =
            ( int )LorlaRel.RTL.__Global.TruncS( dstPix - srcPix * sampling.scalePixX );

          if ( xOfs < 0 )
          {
            xPixStart-- ;
            sampling.imageWidth = sampling.imageWidth + 1;

            xOfs = ( int )( LorlaRel.RTL.__Global.RoundS( sampling.scalePixX ) + xOfs );
          }
        }

        sampling.scalePixY = ( float )( height / y ) ;

        // yOfs is computed the same way from the top crop.
        yOfs = 0;
        if ( yPixStart > 0 )
        {
          cropDist = FExtent.YMax - _extent.YMax;
          dstPix = LorlaRel.RTL.__Global.TruncS( cropDist / y );
          srcPix = LorlaRel.RTL.__Global.TruncS( cropDist / height );
          yOfs =
            ( int )LorlaRel.RTL.__Global.TruncS( dstPix - srcPix * sampling.scalePixY );

          if ( yOfs < 0 )
          {
            yPixStart-- ;
            imgHeight++ ;

            yOfs = ( int )( LorlaRel.RTL.__Global.RoundS( sampling.scalePixY ) + yOfs );
          }
        }

        // One extra source row and column are included where the raster has room, presumably so
        // resampling has a neighbour at the far edge.
        if ( yPixStart + imgHeight < scaledHeight )
          imgHeight++;

        if ( xPixStart + sampling.imageWidth < scaledWidth )
          sampling.imageWidth = sampling.imageWidth + 1;

        // gridTab starts as all -99999, so any cell not read counts as no-data.
        gridTab = __Global.InitializeGrid( imgHeight, sampling.imageWidth ) ;
        setNoDataTable( gridTab );

        // request the file system for necessary tiles
        lastY = -1;
        // sampling.buf is pointed at each gridTab row, so the line read lands directly in gridTab.
        // The copy branch runs only when clamping repeats the last row.
        for ( int v = yPixStart, vEnd = imgHeight + yPixStart; v < vEnd; v++ )
        {
          srcRow = v ;
          if ( srcRow >= scaledHeight ) srcRow = scaledHeight - 1 ;

          if ( lastY != srcRow )
          {
            sampling.buf = gridTab[v - yPixStart] ;

            if ( fScaleDown )
              getNativeLineGrayGrid( sampling.buf, srcRow, xPixStart, sampling.imageWidth ) ;
            else
              getNativeLine( sampling.buf, srcRow, xPixStart, sampling.imageWidth ) ;

            ClampBuffer( ref sampling ) ;

            lastY = srcRow ;
          }
          else
          {
            // copy line from previous line
            for ( int u = xPixStart; u < sampling.imageWidth + xPixStart; u++ )
            {
              gridTab[v][u] = gridTab[v-1][u] ;
            }
          }
        }

        // A block whose size matches the output is copied at its offsets, skipping no-data;
        // otherwise ResampleGrid maps it using xOfs and yOfs.
        if ( ( sampling.owidth == sampling.imageWidth ) && ( sampling.outputHeight == imgHeight ) )
        {
          // rewrite to main grid
          for ( int v = sampling.outputTop; v < sampling.outputHeight + sampling.outputTop; v++ )
          {
            for ( int u = sampling.outputLeft; u < sampling.owidth + sampling.outputLeft; u++ )
            {
              if ( gridTab[v - sampling.outputTop][u - sampling.outputLeft] != -99999 )
                _grid[v][u] = gridTab[v - sampling.outputTop][u - sampling.outputLeft] ;
            }
          }
        }
        else
        {
          ResampleGrid( ref sampling, gridTab, _grid, xOfs, yOfs ) ;
        }

        gridTab = null ;
      }

      // restore antialiasing states
      extZoom = 1 ;
      FAntialias = fSameDim;


      // Writable layers reading the same band receive the restored antialias setting and then fill
      // the same grid after this layer.
      if ( WritableLayers is not null )
      {
        for ( int i = 0; i < WritableLayers.Count; i++ )
        {
          if ( fromBand == WritableLayers[i].fromBand )
          {
            WritableLayers[i].FAntialias = FAntialias ;
            WritableLayers[i].getGridData( _extent, _grid );
          }
        }
      }


      return retVal ;
    }

    /// <summary>
    /// Fills every cell with -99999, the no-data value that the copy loops skip. The first index
    /// runs over rows, and each row is assumed to be as long as row 0.
    /// </summary>
    protected internal void setNoDataTable( float[][] _grid)
    {
      int x, y;
      int xws = _grid.Length - 1;
      int yws = ( _grid[0] != null ? _grid[0].Length : 0 ) - 1 ;
      for ( x = xws; x >= 0; x-- )
        for ( y = yws; y >= 0; y-- )
          _grid[ x ][ y ] = -99999;
    }

    /// <summary>
    ///	Specify the pixels that should be readed.
    /// </summary>
    /// <param name="_viewRect">
    ///	Readed bitmap offset and size.
    /// </param>
    protected internal virtual void setFileView( Rectangle _viewRect)
    {
    }

    /// <summary>
    ///	Read bitmap data.
    /// </summary>
    /// <param name="_extent">
    ///	Readed bitmap extent.
    /// </param>
    /// <param name="_bitmap">
    ///	Bitmap data.
    /// </param>
    /// <param name="_width">
    ///	Bitmap width.
    /// </param>
    /// <param name="_height">
    ///	Bitmap height.
    /// </param>
    /// <returns>
    ///	True if operation was successfull
    /// </returns>
    protected internal virtual bool getBitmapData (
      DRAROVEL_Extent _extent,
      int[]     _bitmap,
      int       _width,
      int       _height
    )
    {
      // a holds the ARGB value about to be written.
      int a;
      int[] aBuf = null;

      int sw, sh, u, v, w, row, col, srcX, ofsx, ofsy;
      int leftOfs, topOfs;
      DRAROVEL_Extent sect;
      double tmpExtZoom;
      int iiw;
      int lastY;
      Rectangle rect;
      double width, height ;
      double tmpX, tmpY;
      double sqWidth, sqHeight, sw1, sh1 ;
      int width1;
      double cLeft, cTop, cRight, cBottom;
      bool fSameDim;
      float[][] gridTab;
      double yOsft, xOsft;
      int twidth;

      // Early exits below return true with the bitmap untouched.
      bool retVal = true ;

      // invalid extent
      if ( ( _extent.XMin >= _extent.XMax ) ||
           ( _extent.YMin >= _extent.YMax    )
         ) return retVal;

      // not in extent
      if ( !(
             ( ( ( _extent.XMin <= FExtent.XMax ) &&
                 ( _extent.XMax >= FExtent.XMin )
               ) &&
               ( _extent.YMin <= FExtent.YMax    )
             ) &&
             ( _extent.YMax >= FExtent.YMin    )
           )
         ) return retVal;

      // invalid cell size
      if ( ( FCellWidth == 0 ) || ( FCellHeight == 0 ) ) return retVal;

      // zero destination image
      if ( ( _width <= 0 ) || ( _height <= 0 ) ) return retVal;
      // _bitmap must hold at least _width*_height pixels, laid out row by row.
      if ( ( _bitmap == null ) || ( ( _width * _height ) > _bitmap.Length ) ) return retVal;

      // Native grid images go through getGridData into a temporary no-data grid, which
      // gridToARGBTable then converts to colours.
      if ( FIsNativeGridImage )
      {
        gridTab = __Global.InitializeGrid( _height, _width ) ;
        setNoDataTable( gridTab ) ;
        retVal = getGridData( _extent, gridTab );
        if ( retVal )
        {
          gridToARGBTable( _extent, _bitmap, gridTab, _width, _height );
        }

        gridTab = null ;

        return retVal;
      }

      // extent per band
      height = ( FExtent.YMax - FExtent.YMin ) / baseCellHeight ;
      width  = ( FExtent.XMax - FExtent.XMin ) / baseCellWidth  ;

      // extent per output bitmap pixel
      yOsft = ( _extent.XMax - _extent.XMin ) / _width;
      xOsft = ( _extent.YMax - _extent.YMin ) / _height;

      // sqWidth works out to the base source width in pixels, and sw1 is how many bitmap pixels
      // the whole layer would cover. Example: 1000 units, 2000 cells and yOsft 2 give sqWidth 2000
      // and sw1 500.
      sqWidth = ( FExtent.XMax - FExtent.XMin ) / width;
      sw1 = ( FExtent.XMax - FExtent.XMin ) / yOsft;
      sqHeight = ( FExtent.YMax - FExtent.YMin ) / height;
      sh1 = ( FExtent.YMax - FExtent.YMin ) / xOsft;

      tmpExtZoom = setFileScaleXY( sw1, sqWidth, sh1, sqHeight ) ;

      // A per-axis zoom changes the world size of a source pixel.
      if ( tmpExtZoom != 1 )
      {
        // recalculate with extented new extent
        width = ( FExtent.XMax - FExtent.XMin ) / ( baseCellWidth * extZoomX );
        height = ( FExtent.YMax - FExtent.YMin ) / ( baseCellHeight * extZoomY );
      }

      if ( tmpExtZoom == 1 )
      {
        if ( scaledWidth == 0 )
        {
          scaledWidth = baseCellWidth;
          scaledHeight = baseCellHeight;
        }

        // iiw remembers the previous scaled width. The scaled size is reset to base before
        // setFileScale runs, and setupParams is called if the width changed.
        iiw = scaledWidth;
        scaledWidth = baseCellWidth;
        scaledHeight = baseCellHeight;

        if ( ( sw1 / sqWidth ) > ( sh1 / sqHeight ) )
          tmpExtZoom = setFileScale( sw1, sqWidth );
        else
          tmpExtZoom = setFileScale( sh1, sqHeight );

        if ( ( iiw != scaledWidth ) )
          setupParams();

        if ( ( tmpExtZoom != 1 ) &&
             ( FAntialias )
           )
        {
          if ( ( scaledWidth <= 1 ) ||
               ( scaledHeight <= 1 )
             )
            return retVal;
        }

        extZoomY = tmpExtZoom;
        extZoomX = tmpExtZoom;
        if ( tmpExtZoom != 1 )
        {
          // With a single zoom, the scaled size and the source pixel world size are recomputed
          // from it.
          scaledWidth = ( int )LorlaRel.RTL.__Global.RoundS( baseCellWidth * tmpExtZoom );
          scaledHeight = ( int )LorlaRel.RTL.__Global.RoundS( baseCellHeight * tmpExtZoom );
          width = ( FExtent.XMax - FExtent.XMin ) / ( baseCellWidth * extZoomX );
          height = ( FExtent.YMax - FExtent.YMin ) / ( baseCellHeight * extZoomY );
        }
      }
      else
      {
        if ( extZoomX != 1 )
          scaledWidth = ( int )LorlaRel.RTL.__Global.RoundS( baseCellWidth * extZoomX );

        if ( extZoomY != 1 )
          scaledHeight = ( int )LorlaRel.RTL.__Global.RoundS( baseCellHeight * extZoomY );
      }

      extZoom = tmpExtZoom;

      // image position
      if ( _extent.XMin > FExtent.XMin )
        ofsx = ( int )Math.Floor( ( _extent.XMin - FExtent.XMin ) / width );
      else
        ofsx = 0;

      sw = scaledWidth - ofsx;
      if ( FExtent.XMax > _extent.XMax )
      {
        sw = ( int )( sw -
                      Math.Floor( ( FExtent.XMax - _extent.XMax ) / width ) );
        if ( sw == 0 ) sw++;
      }

      // ofsy and sh do the same for rows, but the bottom trim applies only when it does not exceed
      // sh.
      if ( FExtent.YMax > _extent.YMax )
        ofsy = ( int )Math.Floor( ( FExtent.YMax - _extent.YMax ) / height );
      else
        ofsy = 0;

      sh = scaledHeight - ofsy;

      if ( ( _extent.YMin > FExtent.YMin ) &&
           ( ( int ) LorlaRel.RTL.__Global.RoundS( ( _extent.YMin - FExtent.YMin ) /
                                                   height
                                                 )
           ) <= sh
         )
        sh = ( int ) ( sh - LorlaRel.RTL.__Global.RoundS( ( _extent.YMin - FExtent.YMin ) /
                                                          height )
                     );

      // aux pixel offset

      if ( FExtent.XMin > _extent.XMin )
        leftOfs = ( int )LorlaRel.RTL.__Global.RoundS( ( FExtent.XMin - _extent.XMin ) / yOsft ) ;
      else
        leftOfs = 0 ;

      if ( _extent.YMax > FExtent.YMax )
        topOfs = ( int )LorlaRel.RTL.__Global.RoundS( ( _extent.YMax - FExtent.YMax ) / xOsft ) ;
      else
        topOfs = 0 ;

      // ...and transparet rest

      sect = __Global.GisCommonExtent( _extent, FExtent );

      // dimensions
      sqWidth = ( sect.XMax - sect.XMin ) / width ;
      sw1 = ( sect.XMax - sect.XMin ) / yOsft ;
      sqHeight = ( sect.YMax - sect.YMin ) / height ;

      Alive();

      // A difference of under one pixel allows whole source lines to be copied straight into the
      // bitmap.
      if ( Math.Abs( sw1 - sqWidth ) < 1 )
      {
        // the same dimension
        fSameDim = true ;
      }
      else
        fSameDim = false ;

      // set view rectangle
      rect = LorlaRel.RTL.__Global.Rect( ofsx, ofsy, ofsx + sw, ofsy + sh );
      setFileView( rect ) ;

      bool _isBusy = true ;
      bool _isAsyn = false ;
      bool _isLast = false ;
      // The wait loop matches the one in getGridData: an early HourglassShake return leaves the
      // bitmap unfilled and reports true.
      while ( _isBusy )
      {
        getAsyncState( ref _isAsyn, ref _isLast, ref _isBusy );
        if ( ! _isLast )
          if ( ( Viewer is not null ) &&
                ( Viewer.Ref.HourglassShake()
                )
              )
          {
            retVal = true;
            _isAsyn = true;

            getAsyncState( ref _isAsyn, ref _isLast, ref _isBusy );
            return retVal;
          }
      }

      retVal = _isLast;

      // pixel offset from left (calculate from FExtent)
      if ( sect.XMin > FExtent.XMin )
        cLeft = sect.XMin - FExtent.XMin ;
      else
        cLeft = 0 ;

      cRight = ( sect.XMax  - sect.XMin ) + cLeft ;

      // pixel offset from top
      if ( sect.YMax < FExtent.YMax )
      {
        cTop = FExtent.YMax - sect.YMax ;
        cBottom = ( FExtent.YMax - sect.YMin ) ;
      }
      else
      {
        cTop = 0 ;
        cBottom = ( sect.YMax - sect.YMin ) ;
      }

      // copy pixel data
      tmpY = cTop ;
      lastY = -1 ;

      // request the file system for necessary tiles
      if ( fSameDim )
      {
        // The line length and row count are raised to sect's rounded size and then kept within the
        // bitmap width.
        if ( sw < LorlaRel.RTL.__Global.RoundS( sqWidth ) )
          sw = ( int ) LorlaRel.RTL.__Global.RoundS( sqWidth );

        if ( sh < LorlaRel.RTL.__Global.RoundS( sqHeight ) )
          sh = ( int ) LorlaRel.RTL.__Global.RoundS( sqHeight );

        if ( leftOfs + sw > _width )
        {
          if ( _width - leftOfs >= 0 )
            sw = _width - leftOfs;
          else
            leftOfs = _width - sw ;
        }

        // v is the bitmap index of the first destination pixel and u the first source row. Copying
        // stops at the end of the raster or of the bitmap.
        v = _width * topOfs + leftOfs ;
        u = ofsy ;
        for ( row = 0; row < sh; row++ )
        {
          if ( u >= scaledHeight ) break ;
          if ( v >= _bitmap.Length ) break;
          // getLinePixels writes sw pixels of source row u, starting at column ofsx, into _bitmap
          // at index v.
          getLinePixels( _bitmap, v, u, ofsx, sw );
          u++;
          v = v + _width ;
          if ( v >= ( _width * _height ) ) break;
        }
      }
      else
      {
        // sw1 is reused as source pixels per bitmap pixel, and width1 is the number of bitmap
        // pixels across sect. Example: yOsft 2 and width 0.5 give sw1 = 4, so sqWidth 200 gives
        // width1 = 50.
        sw1 = ( yOsft / width ) ;
        width1 = ( int )LorlaRel.RTL.__Global.RoundS( sqWidth / sw1 );

        // aBuf is sized to the larger of the scaled and base widths, and twidth bounds srcX to it.
        if ( scaledWidth > baseCellWidth )
        {
          System.Array.Resize( ref aBuf, scaledWidth );
          twidth = scaledWidth ;
        }
        else
        {
          System.Array.Resize( ref aBuf, baseCellWidth );
          twidth = baseCellWidth ;
        }

        row = topOfs ;
        // Each bitmap row advances tmpY by one bitmap pixel height in world units and samples the
        // source row under it.
        for (; tmpY < cBottom; )
        {
          v = _width * row;

          // The row stops when the next width1 pixels would run past the bitmap.
          if ( ( v + width1 ) > _bitmap.Length ) break ;

          u = ( int )LorlaRel.RTL.__Global.TruncS( tmpY / height );
          if ( u >= scaledHeight ) u = scaledHeight - 1 ;

          // A new source row is read only when it changes. Otherwise the previous bitmap row is
          // duplicated across width1 pixels.
          if ( lastY != u )
          {
            getLinePixels( aBuf, 0, u, ofsx, sw ) ;
            lastY = u;
          }
          else
          {
            w = v - _width;
            for ( col = leftOfs; col < width1 + leftOfs; col++ )
            {
              _bitmap[v + col] = _bitmap[w + col];
            }

            tmpY = tmpY + xOsft ;
            row++;

            continue;
          }

          tmpX = cLeft ;
          col = leftOfs ;

          // Each bitmap column samples the source column under tmpX, clamped to the buffer.
          while ( tmpX < cRight )
          {
            srcX = ( int )( LorlaRel.RTL.__Global.TruncS( tmpX / width ) - ofsx ) ;

            if ( srcX < 0 )
              srcX = 0;
            else if ( srcX >= twidth )
              srcX = twidth - 1;

            // With no alpha band mapped (bandsMap[3] == -1), every pixel is written fully opaque.
            if ( bandsMap[3] == -1 )
            {
              a = aBuf[srcX] | unchecked((int)0xff000000);
              _bitmap[v + col] = a;
            }
            else
            {
              // An out-of-range srcX ends the whole call, leaving the rest of the bitmap as it is.
              if ( srcX >= aBuf.Length ) return retVal;

              a = aBuf[srcX];

              // A non-zero bandMask keeps the masked bits of the existing pixel and ORs in the new
              // value. Without a mask, only pixels with non-zero alpha are written, so transparent
              // ones leave the existing content visible.
              if ( bandMask != 0 )
                _bitmap[v + col] = ( _bitmap[v + col]  & bandMask ) | a;
              else
              if ( ( a & unchecked((int)0xff000000) ) != 0 )
                _bitmap[v + col] = a ;
            }

            tmpX = tmpX + yOsft ;
            col++ ;

            // The row ends at the bitmap's right edge even if cRight has not been reached.
            if ( col >= _width ) break;
          }

          tmpY = tmpY + xOsft ;
          row++ ;
        }
      }

      aBuf = null;

      // not allready loaded layer ?
      if ( WritableLayers is not null )
      {
        for ( int i = 0; i < WritableLayers.Count; i++ )
        {
          if ( ( WritableLayers[i].CS is not null) &&
               ( CS is not null) &&
               ( WritableLayers[i].CS.EPSG  == CS.EPSG )
             )
            WritableLayers[i].getBitmapData( _extent, _bitmap, _width, _height );
        }
      }
      else
      if ( AltLayers is not null)
      {
        for ( int i = 0; i < AltLayers.Count; i++ )
          AltLayers[i].getBitmapData( _extent, _bitmap, _width, _height );
      }

      // When the band mapping is changing, finalARGBMap post-processes the finished bitmap.
      if ( bandsMappingChanging() )
        finalARGBMap( _bitmap, _width, _height ) ;

      return retVal ;
    }

  }
}


//==================================== END =====================================
