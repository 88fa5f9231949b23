//=========================================================================================
//
//    DRAROVEL_LayerPixel
//    Grid layer implementation.
//
//=========================================================================================
namespace LorlaRel.NDK;

using System;
using System.IO;

using LorlaRel.RTL;

#pragma warning disable SA1649 // SA1649FileNameMustMatchTypeName


/// <summary>
///   Pixel layer.
/// </summary>
public partial class DRAROVEL_LayerPixel : DRAROVEL_Layer
{
    //--------------------------------------------------------------------------
    //  Public Methods
    //--------------------------------------------------------------------------

    /// <summary>
    ///   Release pixel lock.
    /// </summary>
    /// <param name="_lock">
    ///   lock object
    /// </param>
    public virtual void UnlockPixels( ref DRAROVEL_LayerPixelLock _lock )
    {
        // Writes a released lock's data back into the layer when the layer is built, then drops
        // one use of the matching cached layer and frees the lock. Read locks are looked up in
        // ReadLayers, writable locks in WritableLayers.
        DRAROVEL_LayerPixel self = this;
        LockContext ctx = new LockContext();

        ctx._lock = _lock;
        ctx.PixelLayer = this ;

        try
        {
            int j, ind, width, height;
            int[] data2  = null ;

            // A null lock does nothing; the outer finally then passes null back.
            if( ctx._lock is null ) return;

            DRAROVEL_LayerPixel lpx = null ;
            ind = -1 ;
            LorlaRel.RTL.TObjectList<DRAROVEL_LayerPixel> pixels = null ;
            j = 0 ;
            bool relocked = false ;

            try
            {
                if( !ctx._lock.Writable )
                    pixels = ReadLayers ;
                else
                {
                    pixels = WritableLayers ;
                    // Writable locks reset the renderer cache serial before any data is written
                    // back.
                    if( RendererCache is not null )
                        RendererCache.ResetSerial();
                }

                if( pixels is not null )
                {
                    // Searched from the end, so the most recently added match wins. Matching is by
                    // reference: gridValues is tested first, then bitmapData, then bandData, and
                    // only the first non-null of these decides.
                    for( j = pixels.Count - 1; j >= 0; j-- )
                    {
                        lpx = pixels[j];
                        if( ctx._lock.gridValues is not null )
                        {
                            if( ctx._lock.gridValues == lpx.oGrid )
                            {
                                ind = j;
                                break;
                            }
                        }
                        else if( ctx._lock.bitmapData is not null )
                        {
                            if( ctx._lock.bitmapData == lpx.oBitmap )
                            {
                                ind = j;
                                break;
                            }
                        }
                        else if( ctx._lock.bandData is not null && ctx._lock.bandData == lpx.oBand )
                        {
                            ind = j;
                            break;
                        }
                    }
                }

                if( ind >= 0 )
                {
                    // A return here still runs the finally block below, so the use count drops and
                    // the lock is freed even though nothing is written back.
                    if( lpx.FIsGridImage != FIsGridImage ) return;

                    if( isBuilt )
                    {
                        // Set before the write-back starts, so it stays true if that step throws
                        // and the finally block may still drop the writable entry.
                        relocked = true;

                        if( oGrid is not null )
                        {                                                  // grid,double is the same
                            // When the lock points at this layer's own grid, the edits already sit
                            // in oGrid and no copy is needed.
                            if( ctx._lock.gridValues != oGrid )
                                PutGrid( ctx._lock.mapExtent, lpx.oGrid );
                        }
                        else if( oBitmap is not null )
                        {                                             // image
                            // Raster bounds are inclusive, hence the +1: Left 10 and Right 19 give
                            // a width of 10.
                            width  = ctx._lock.rasterBounds.Right - ctx._lock.rasterBounds.Left + 1;
                            height = ctx._lock.rasterBounds.Bottom - ctx._lock.rasterBounds.Top + 1;
                            if( lpx.oGrid is not null )
                            {
                                Array.Resize( ref data2, width * height );
                                getBitmapData( ctx._lock.mapExtent, lpx.oBitmap, width, height );
                                self.putBitmapRawData( ctx._lock.mapExtent, data2, width, height );
                                data2 = null ;
                            }
                            else
                                self.putBitmapRawData( ctx._lock.mapExtent, lpx.oBitmap, ctx._lock.rasterWidth, height );
                        }
                        else if( self.IsGridImage )
                        {                                         // bitmap from grid
                            PutGrid( ctx._lock.mapExtent, lpx.oGrid );
                        }
                        else
                        {                                         // grid from bitmap
                            width  = ctx._lock.rasterBounds.Right - ctx._lock.rasterBounds.Left + 1;
                            height = ctx._lock.rasterBounds.Bottom - ctx._lock.rasterBounds.Top + 1;
                            if( lpx.oGrid is not null )
                            {
                                Array.Resize( ref data2, width * height );
                                getBitmapData( ctx._lock.mapExtent, lpx.oBitmap, width, height );
                                self.putBitmapRawData( ctx._lock.mapExtent, data2, width, height );
                                data2 = null ;
                            }
                            else
                                self.putBitmapRawData( ctx._lock.mapExtent, lpx.oBitmap, ctx._lock.rasterWidth, height );
                        }
                    }
                }
            }
            finally
            {
                object obj;

                // unlock
                if( ind >= 0 )
                {           // remove single lock
                    // j still equals ind here because the search loop breaks on the match, so this
                    // takes one use away from the entry the lock was found in.
                    pixels[j].lockUsingNo -= 1 ;

                    // pixels was set to ReadLayers or WritableLayers above, so comparing the
                    // references tells which list the lock came from.
                    if( (object)ReadLayers == (object)pixels )
                    {          // remove from readable
                        if( ReadLayers[j].lockUsingNo == 0 )
                        {
                            ReadLayers.Delete( ind );
                            if( ReadLayers.Count == 0 )
                            {
                                obj = ReadLayers ;
                                LorlaRel.RTL.__Global.FreeObject( ref obj );
                                ReadLayers = (LorlaRel.RTL.TObjectList<DRAROVEL_LayerPixel>)obj ;
                            }
                        }
                    }
                    else if( relocked && WritableLayers[j].lockUsingNo == 0 )
                    {
                        // Reached only when relocked is set, so a writable entry is dropped only
                        // after the layer was built and the write-back ran; otherwise it stays
                        // listed even with a use count of zero.
                        WritableLayers.Delete( ind );
                        if( WritableLayers.Count == 0 )
                        {
                            obj = WritableLayers ;
                            LorlaRel.RTL.__Global.FreeObject( ref obj );
                            WritableLayers = (LorlaRel.RTL.TObjectList<DRAROVEL_LayerPixel>)obj ;
                        }
                    }
                } // else it is PutGrid or PutImage lock

                // Runs whether or not a matching entry was found, so a writable lock always marks
                // the layer modified; min/max are recomputed only for grid images.
                if( ctx._lock.Writable )
                {
                    if( FIsGridImage )
                        ComputeLockMinMax( ref ctx );
                    FIsModified = true ;
                }

                // The lock is freed on every path, including a type mismatch or a failing
                // write-back, and the outer finally passes the result back through the ref
                // parameter.
                obj = ctx._lock ;
                LorlaRel.RTL.__Global.FreeObject( ref obj );
                ctx._lock = (DRAROVEL_LayerPixelLock)obj ;
            }
        }
        finally
        {
            _lock  = ctx._lock;
        }
    }


    /// <summary>
    ///   Enumerate layer's pixels. Extent for enumeration can be extended if shape
    ///   requires this. Can be iterated for example by:
    ///   <code>
    ///   foreach( pixel as DRAROVEL_LayerPixelLock  in layer.Loop( x,y ) )
    ///      Console.Write('.'));
    ///   </code>
    /// </summary>
    /// <param name="_extent">
    ///   extent of enumeration
    /// </param>
    /// <param name="_pixelsize">
    ///   pixel size for enumeration
    /// </param>
    /// <param name="_fatpixel">
    ///   should fat-pixel be used
    /// </param>
    /// <param name="_shape">
    ///   shape for shape/extent intersection
    /// </param>
    /// <param name="_de9im">
    ///   de9im filter
    /// </param>
    /// <param name="_writable">
    ///   if true layer will be flushed after each readlock release, and memory/disk
    ///   will be synchronized on next readlock
    /// </param>
    /// <returns>
    ///   list of locked  pixels
    /// </returns>
    public virtual DRAROVEL_LayerPixelEnumeratorFactory Loop( DRAROVEL_Extent _extent,
                                                          double _pixelsize,
                                                          bool _fatpixel,
                                                          DRAROVEL_Shape _shape,
                                                          string _de9im,
                                                          bool _writable
                                                        )
    {
        DRAROVEL_LayerPixelEnumeratorFactory result ;

        result = new DRAROVEL_LayerPixelEnumeratorFactory();
        result.SetUp( this, _extent, _pixelsize, _fatpixel, _shape, _de9im, _writable );
        return result ;
    }

    /// <summary>
    ///   Enumerate layer's pixels. Extent for enumeration can be extended if shape
    ///   requires this. Can be iterated for example by:
    ///   <code>
    ///   foreach( pixel as DRAROVEL_LayerPixelLock  in layer.Loop( x,y ) )
    ///      Console.Write('.'));
    ///   </code>
    /// </summary>
    /// <param name="_extent">
    ///   extent of enumeration
    /// </param>
    /// <param name="_pixelsize">
    ///   pixel size for enumeration
    /// </param>
    /// <param name="_fatpixel">
    ///   should fat-pixel be used
    /// </param>
    /// <param name="_shape">
    ///   shape for shape/extent intersection
    /// </param>
    /// <param name="_de9im">
    ///   de9im filter
    /// </param>
    /// <param name="_band">
    ///   equals _shape.Band value
    /// </param>
    /// <param name="_writable">
    ///   if true layer will be flushed after each readlock release, and memory/disk
    ///   will be synchronized on next readlock
    /// </param>
    /// <returns>
    ///   list of locked pixels
    /// </returns>
    public virtual DRAROVEL_LayerPixelEnumeratorFactory Loop( DRAROVEL_Extent _extent,
                                                          double _pixelsize,
                                                          bool _fatpixel,
                                                          DRAROVEL_Shape _shape,
                                                          string _de9im,
                                                          int _band,
                                                          bool _writable
                                                        )
    {
        DRAROVEL_LayerPixelEnumeratorFactory result ;

        result = new DRAROVEL_LayerPixelEnumeratorFactory();
        result.SetUp( this, _extent, _pixelsize, _fatpixel, _shape, _de9im, _band, _writable );
        return result;
    }


    /// <summary>
    ///   Enumerate layer's pixels. Extent for enumeration can be extended if shape
    ///   requires this. Can be iterated for example by:
    ///   <code>
    ///   foreach( pixel as DRAROVEL_LayerPixelLock  in layer.Loop( x,y ) )
    ///      Console.Write('.'));
    ///   </code>
    /// </summary>
    /// <param name="_extent">
    ///   extent of enumeration
    /// </param>
    /// <param name="_pixelsize">
    ///   pixel size for enumeration
    /// </param>
    /// <param name="_shape">
    ///   shape for shape/extent intersection
    /// </param>
    /// <param name="_de9im">
    ///   de9im filter
    /// </param>
    /// <param name="_writable">
    ///   if true layer will be flushed after each readlock release, and memory/disk
    ///   will be synchronized on next readlock
    /// </param>
    /// <returns>
    ///   enumerator
    /// </returns>
    public virtual DRAROVEL_LayerPixelEnumeratorFactory Loop( DRAROVEL_Extent _extent,
                                                          double _pixelsize,
                                                          DRAROVEL_Shape _shape,
                                                          string _de9im,
                                                          bool _writable
                                                        )
    {
        DRAROVEL_LayerPixelEnumeratorFactory result ;

        result = new DRAROVEL_LayerPixelEnumeratorFactory();
        // Overloads without _fatpixel always pass false.
        result.SetUp( this, _extent, _pixelsize, false, _shape, _de9im, _writable );
        return result;
    }


    /// <summary>
    ///   Enumerate layer's pixels. Extent for enumeration can be extended if shape
    ///   requires this. Can be iterated for example by:
    ///   <code>
    ///   foreach( pixel as DRAROVEL_LayerPixelLock  in layer.Loop( x,y ) )
    ///      Console.Write('.'));
    ///   </code>
    /// </summary>
    /// <param name="_extent">
    ///   extent of enumeration
    /// </param>
    /// <param name="_pixelsize">
    ///   pixel size for enumeration
    /// </param>
    /// <param name="_shape">
    ///   shape for shape/extent intersection
    /// </param>
    /// <param name="_de9im">
    ///   de9im filter
    /// </param>
    /// <param name="_band">
    ///   equals _shape.Band value
    /// </param>
    /// <param name="_writable">
    ///   if true layer will be flushed after each readlock release, and memory/disk
    ///   will be synchronized on next readlock
    /// </param>
    /// <returns>
    ///   local array of locked DRAROVEL_LayerPixelLock pixels
    /// </returns>
    public virtual DRAROVEL_LayerPixelEnumeratorFactory Loop( DRAROVEL_Extent _extent,
                                              double _pixelsize,
                                              DRAROVEL_Shape _shape,
                                              string _de9im,
                                              int _band,
                                              bool _writable
                                            )
    {
        DRAROVEL_LayerPixelEnumeratorFactory result ;

        result = new DRAROVEL_LayerPixelEnumeratorFactory();
        result.SetUp( this, _extent, _pixelsize, false, _shape, _de9im, _band, _writable );
        return result ;
    }


    /// <summary>
    ///   Enumerate layer's pixels. Extent for enumeration can be extended if shape
    ///   requires this. Can be iterated for example by:
    ///   <code>
    ///   foreach( pixel as DRAROVEL_LayerPixelLock  in layer.Loop( x,y ) )
    ///      Console.Write('.'));
    ///   </code>
    /// </summary>
    /// <param name="_pixelsize">
    ///   pixel size for enumeration
    /// </param>
    /// <param name="_shape">
    ///   shape for shape/extent intersection
    /// </param>
    /// <param name="_writable">
    ///   if true layer will be flushed after each readlock release, and memory/disk
    ///   will be synchronized on next readlock
    /// </param>
    /// <returns>
    ///   enumerator
    /// </returns>
    public virtual DRAROVEL_LayerPixelEnumeratorFactory Loop( double _pixelsize,
                                                          DRAROVEL_Shape _shape,
                                                          bool _writable
                                                        )
    {
        DRAROVEL_LayerPixelEnumeratorFactory result ;

        result = new DRAROVEL_LayerPixelEnumeratorFactory();
        // The shape's own extent bounds the enumeration and a one-character "#" filter string is
        // passed; a null _shape throws NullReferenceException here.
        result.SetUp( this, _shape.Extent, _pixelsize, false, _shape, new String('#',1) , _writable );
        return result;
    }


    /// <summary>
    ///   Enumerate layer's pixels. Extent for enumeration can be extended if shape
    ///   requires this. Can be iterated for example by:
    ///   <code>
    ///   foreach( pixel as DRAROVEL_LayerPixelLock  in layer.Loop( x,y ) )
    ///      Console.Write('.'));
    ///   </code>
    /// </summary>
    /// <param name="_pixelsize">
    ///   pixel size for enumeration
    /// </param>
    /// <param name="_shape">
    ///   shape for shape/extent intersection
    /// </param>
    /// <param name="_band">
    ///   equals _shape.Band value
    /// </param>
    /// <param name="_writable">
    ///   if true layer will be flushed after each readlock release, and memory/disk
    ///   will be synchronized on next readlock
    /// </param>
    /// <returns>
    ///   enumerator
    /// </returns>
    public virtual DRAROVEL_LayerPixelEnumeratorFactory Loop( double _pixelsize,
                                                          DRAROVEL_Shape _shape,
                                                          int _band,
                                                          bool _writable
                                                        )
    {
        DRAROVEL_LayerPixelEnumeratorFactory result ;

        result = new DRAROVEL_LayerPixelEnumeratorFactory();
        result.SetUp( this, _shape.Extent, _pixelsize, false, _shape, new String('#',1), _band, _writable );
        return result;
    }


    /// <summary>
    ///   Enumerate layer's pixels. Extent for enumeration can be extended if shape
    ///   requires this. Can be iterated for example by:
    ///   <code>
    ///   foreach( pixel as DRAROVEL_LayerPixelLock  in layer.Loop( x,y ) )
    ///      Console.Write('.'));
    ///   </code>
    /// </summary>
    /// <param name="_extent">
    ///   extent of enumeration
    /// </param>
    /// <param name="_pixelsize">
    ///   pixel size for enumeration
    /// </param>
    /// <param name="_writable">
    ///   if true layer will be flushed after each readlock release, and memory/disk
    ///   will be synchronized on next readlock
    /// </param>
    /// <returns>
    ///   enumerator
    /// </returns>
    public virtual DRAROVEL_LayerPixelEnumeratorFactory Loop( DRAROVEL_Extent _extent,
                                                          double _pixelsize,
                                                          bool _writable
                                                        )
    {
        DRAROVEL_LayerPixelEnumeratorFactory result ;

        result = new DRAROVEL_LayerPixelEnumeratorFactory();
        // No shape is given, so null and an empty filter string are passed.
        result.SetUp( this, _extent, _pixelsize, false, (DRAROVEL_Shape)null, "", _writable );
        return result;
    }


    /// <summary>
    ///   Enumerate layer's pixels. Extent for enumeration can be extended if shape
    ///   requires this. Can be iterated for example by:
    ///   <code>
    ///   foreach( pixel as DRAROVEL_LayerPixelLock  in layer.Loop( x,y ) )
    ///      Console.Write('.'));
    ///   </code>
    /// </summary>
    /// <param name="_extent">
    ///   extent of enumeration
    /// </param>
    /// <param name="_pixelsize">
    ///   pixel size for enumeration
    /// </param>
    /// <param name="_band">
    ///   equals _shape.Band value
    /// </param>
    /// <param name="_writable">
    ///   if true layer will be flushed after each readlock release, and memory/disk
    ///   will be synchronized on next readlock
    /// </param>
    /// <returns>
    ///   local array of locked DRAROVEL_LayerPixelLock pixels
    /// </returns>
    public virtual DRAROVEL_LayerPixelEnumeratorFactory Loop( DRAROVEL_Extent _extent,
                                                          double _pixelsize,
                                                          int _band,
                                                          bool _writable
                                                        )
    {
        DRAROVEL_LayerPixelEnumeratorFactory result ;

        result = new DRAROVEL_LayerPixelEnumeratorFactory();
        result.SetUp( this, _extent, _pixelsize, false, (DRAROVEL_Shape)null, "", _band, _writable );
        return result;
    }

    /// <summary>
    ///   Recalculate generic layer attributes: min/max height, thresholds. This
    ///   method must be called after source pixel update.
    /// </summary>
    public void Recalculate()
    {
        DRAROVEL_LayerPixel self = this;
        // Refreshed first because the loop below compares cells against NoDataValue, which returns
        // this field.
        FNoDataValue           = (float)self.Params.Pixel.GridNoValue;

        if( oGrid is not null )
        {
            // for grids
            FMinZ =  3.4e+38f ;
            FMaxZ = -3.4e+38f ;

            int row  = 0, col ;


            // Scans FBitHeight rows by FBitWidth columns, so oGrid must hold at least that many;
            // no-data cells are skipped by exact float equality.
            for ( row = 0; row <=  FBitHeight-1 ; row++ )
            {
                for ( col = 0; col <= FBitWidth-1 ; col++ )
                {
                    if( oGrid[row][col] != self.NoDataValue )
                    {
                      if (oGrid[row][col] < FMinZ)
                        FMinZ  = oGrid[row][col] ;
                      if (oGrid[row][col] > FMaxZ)
                        FMaxZ  = oGrid[row][col] ;
                    }

                }
            }

        }
        else
        {
            // images
            prepareMinMaxZ( -1 );
        }

    }

    /// <summary>
    ///   Convert map point to raster point.
    /// </summary>
    /// <param name="_ptg">
    ///   map point
    /// </param>
    /// <param name="_cs">
    ///   coordinate system
    /// </param>
    /// <returns>
    ///   raster pint
    /// </returns>
    public System.Drawing.Point MapToRaster( DRAROVEL_Point     _ptg,
                                       DRAROVEL_CSCoordinateSystem _cs
                                      )
    {
        DRAROVEL_LayerPixel self = this;
        DRAROVEL_Point ptg ;

        // Reprojection runs only when both systems have a positive EPSG code; otherwise the point
        // is taken to be in the layer's system already.
        if( _cs is not null &&
            _cs.EPSG > 0    &&
            self.CS is not null &&
            self.CS.EPSG > 0
        ) {
            ptg =
              _cs.ToCS( self.CS, _ptg );
        }
        else
        {
            ptg = _ptg;
        }

        // Columns count from XMin to the right and rows from YMax downward: with XMin 100, YMax
        // 500 and pixel size 10, point (125, 480) gives quotients 2.5 and 2.0 before vtc.
        System.Drawing.Point result =
                 LorlaRel.RTL.__Global.Point(
                 __Global.vtc( ptg.X - FExtent.XMin, FPixelSize.X ),
                 __Global.vtc( FExtent.YMax - ptg.Y, FPixelSize.Y ) ) ;

        return result;
    }

    /// <summary>
    ///   Convert map point to raster point.
    /// </summary>
    /// <param name="_ext">
    ///   map extent
    /// </param>
    /// <param name="_cs">
    ///   coordinate system
    /// </param>
    /// <returns>
    ///   raster extent
    /// </returns>
    public System.Drawing.Rectangle MapToRasterRect( DRAROVEL_Extent _ext,
                                         DRAROVEL_CSCoordinateSystem _cs
                                       )
    {
        DRAROVEL_LayerPixel self = this;
        DRAROVEL_Extent ext ;

        if( _cs is not null &&
            _cs.EPSG > 0    &&
            self.CS is not null &&
            self.CS.EPSG > 0
        ) {
            ext =
            _cs.ExtentToCS( self.CS, _ext );
        }
        else
        {
            ext = _ext;
        }

        // The extent's YMax gives the top row and its YMin the bottom row, since rows grow
        // downward from FExtent.YMax.
        System.Drawing.Rectangle result = LorlaRel.RTL.__Global.Rect(
                 __Global.qtP( ext.XMin - FExtent.XMin, FPixelSize.X ),
                 __Global.qtP( FExtent.YMax - ext.YMax, FPixelSize.Y ),
                 __Global.qtP( ext.XMax - FExtent.XMin, FPixelSize.X ),
                 __Global.qtP( FExtent.YMax - ext.YMin, FPixelSize.Y )
               ) ;
        return result ;
    }

    /// <summary>
    ///   Convert to map point.
    /// </summary>
    /// <param name="_pt">
    ///   pixel point
    /// </param>
    /// <param name="_cs">
    ///   coordinate system
    /// </param>
    /// <returns>
    ///   point in Map Coordinate System
    /// </returns>
    public DRAROVEL_Point RasterToMap( System.Drawing.Point _pt,
                                 DRAROVEL_CSCoordinateSystem _cs
                               )
    {
        DRAROVEL_LayerPixel self = this;
        // The 0.5 returns the pixel centre: with XMin 100, YMax 500 and pixel size 10, pixel (2,
        // 0) maps to (125, 495).
        DRAROVEL_Point ptg =
                 __Global.GisPoint(
                 FExtent.XMin + ( _pt.X + 0.5 ) * FPixelSize.X,
                 FExtent.YMax - ( _pt.Y + 0.5 ) * FPixelSize.Y
               ) ;

        if( _cs is not null &&
            _cs.EPSG > 0    &&
            self.CS is not null &&
            self.CS.EPSG > 0
        ) {
                // Opposite direction to MapToRaster: the point goes from the layer's system into
                // _cs.
                ptg = _cs.FromCS( self.CS, ptg );
        }

        DRAROVEL_Point result = ptg;
        return result;
    }


    /// <summary>
    ///   Convert to map rectangle.
    /// </summary>
    /// <param name="_rct">
    ///   pixel rectangle
    /// </param>
    /// <param name="_cs">
    ///   coordinate system
    /// </param>
    /// <returns>
    ///   extent in Map Coordinate System
    /// </returns>
    public DRAROVEL_Extent RasterToMapRect( System.Drawing.Rectangle _rct,
                                DRAROVEL_CSCoordinateSystem _cs
                              )
    {
        DRAROVEL_LayerPixel self = this;
        // Uses pixel edges, not centres. Rectangle.Right and Bottom are X+Width and Y+Height, so
        // Rectangle(2, 0, 3, 1) with XMin 100, YMax 500 and pixel size 10 spans X 120 to 150 and Y
        // 490 to 500.
        DRAROVEL_Extent ptg =
                 __Global.GisExtent(
                 FExtent.XMin + _rct.Left * FPixelSize.X,
                 FExtent.YMax - _rct.Bottom * FPixelSize.Y,
                 FExtent.XMin + _rct.Right * FPixelSize.X,
                 FExtent.YMax - _rct.Top * FPixelSize.Y
               ) ;

        if( _cs is not null &&
            _cs.EPSG > 0    &&
            self.CS is not null &&
            self.CS.EPSG > 0
        ) {
                ptg = _cs.ExtentFromCS( self.CS, ptg );
        }

        DRAROVEL_Extent result = ptg;
        return result;
    }

    /// <inheritdoc/>
    public override void SaveData()
    {
        base.SaveData();
    }


    /// <inheritdoc/>
    public override bool MustSave()
    {
        DRAROVEL_LayerPixel self = this;
        if ((1 & (int)self.SubType) == 0) return false; // if not readable

        // Reached only with bit 0 of SubType set; a local modification alone is enough to require
        // saving.
        return base.MustSave() || FIsModified;
    }


    /// <inheritdoc/>
    public override bool IsPixel()
    {
      return true;
    }

    /// <inheritdoc/>
    public override bool IsGrid()
    {
        DRAROVEL_LayerPixel self = this;
        return self.IsGridImage;
    }

    /// <inheritdoc/>
    public override void ApplyCuttingPolygon( String _wkt )
    {
        DRAROVEL_LayerPixel self = this;
        if( LorlaRel.RTL.__Global.IsStringEmpty( _wkt ) )
        {
            self.CuttingPolygon = null;
            return ;
        }

        // WKT that parses to anything but a polygon yields null through the as cast, which clears
        // the cutting polygon just as an empty string does.
        self.CuttingPolygon = DRAROVEL_GeometryFactory.GisCreateShapeFromWKT(_wkt) as DRAROVEL_ShapePolygon ;
        return ;
    }


    /// <inheritdoc/>
    public override void RevertAll()
    {
        // Drops both lock lists without writing their contents back.
        object obj = WritableLayers ;
        LorlaRel.RTL.__Global.FreeObject( ref obj );
        WritableLayers = (LorlaRel.RTL.TObjectList<DRAROVEL_LayerPixel>)obj ;

        obj = ReadLayers ;
        LorlaRel.RTL.__Global.FreeObject( ref obj );
        ReadLayers = (LorlaRel.RTL.TObjectList<DRAROVEL_LayerPixel>)obj ;
    }


    /// <summary>
    /// Prepare layer for write
    /// </summary>
    public virtual void InitializeWrite(
    )
    {

    }

    /// <summary>
    /// End of write
    /// </summary>
    public virtual void FinalizeWrite(
    )
    {

    }

    /// <summary>
    ///  Path to the partner tab file.
    /// </summary>
    public string PathTAB
    {
        get {
            return FPathTAB ;
        }
        set {
            FPathTAB = value ;
        }
    }

    /// <summary>
    ///   Physical bitmap width.
    /// </summary>
    public int BitWidth
    {
        get {
            return FBitWidth ;
        }
    }

    /// <summary>
    ///   Physical bitmap height.
    /// </summary>
    public int BitHeight
    {
        get {
            return FBitHeight ;
        }
    }

    /// <summary>
    ///   Cell width.
    /// </summary>
    public int CellWidth
    {
        get {
            return FCellWidth ;
        }
    }

    /// <summary>
    ///   Cell height.
    /// </summary>
    public int CellHeight
    {
        get {
            return FCellHeight ;
        }
    }

    /// <summary>
    ///   Minimum height.
    /// </summary>
    public float MinHeight
    {
        get {
            return fget_MinHeight() ;
        }
        set {
            fset_MinHeight( value ) ;
        }
    }

    /// <summary>
    ///   Maximum height.
    /// </summary>
    public float MaxHeight
    {
        get {
            return fget_MaxHeight() ;
        }
        set {
            fset_MaxHeight( value ) ;
        }
    }

    /// <summary>
    ///   Minimum height threshold.
    /// </summary>
    public float MinHeightThreshold
    {
        get {
            return FMinThresholdZ ;
        }
    }

    /// <summary>
    ///   Maximum height threshold.
    /// </summary>
    public float MaxHeightThreshold
    {
        get {
            return FMaxThresholdZ ;
        }
    }


    /// <summary>
    ///   Get bands count.
    /// </summary>
    public int BandsCount
    {
        get {
            return FBandsCount ;
        }
    }

    /// <summary>
    ///   Get main band.
    /// </summary>
    public int GridBand
    {
        get {
            return FGridBand ;
        }
    }

    /// <summary>
    ///   Image type - grid or bitmap.
    /// </summary>
    public bool IsGridImage
    {
        get {
            return FIsGridImage ;
        }
        set {
            fset_GridImage( value ) ;
        }
    }

    /// <summary>
    ///   Internal pixels interpretation
    /// </summary>
    public DRAROVEL_LayerPixelInterpretation Interpretation
    {
        get {
            return FInterpretation ;
        }
        set {
            fset_Interpretation( value ) ;
        }
    }

    /// <summary>
    ///   If pixel layer is native grid layer.
    /// </summary>
    public bool IsNativeGridImage
    {
        get {
            return FIsNativeGridImage ;
        }
    }

    public bool IsTiled
    {
        get {
            return FIsTiled;
        }
    }

    /// <summary>
    ///   Specific value used for No Data.
    /// </summary>
    public float NoDataValue
    {
        get {
            return FNoDataValue ;
        }
    }

    /// <summary>
    ///   Cut shape polygon. Will be applied if cutting polygon is valid and polygon or
    ///   multipartpolygon.
    /// </summary>
    public DRAROVEL_ShapePolygon CuttingPolygon
    {
        get {
            return FCuttingPolygon ;
        }
        set {
            fset_CuttingPolygon( value ) ;
        }
    }


    /// <summary>
    ///   Indicate if used antialias mode.
    /// </summary>
    public bool Antialias
    {
        get {
            return FAntialias ;
        }
    }

    /// <summary>
    ///  Antialias scaling filter.
    /// </summary>
    public DRAROVEL_ScalingFilter AntialiasFilter
    {
        get {
            return FAntialiasFilter ;
        }
    }


    /// <summary>
    ///   Progressive flag. Indictes whether image is laoded progressively or any
    ///   progress may be presented to the user.
    /// </summary>
    public bool Progressive
    {
        get {
            return FProgressive ;
        }
        set {
            FProgressive = value ;
        }
    }

    /// <summary>
    ///   Number of pages (if implemented by image format). If multisampling is used it
    ///   represents number of the last attempt.
    /// </summary>
    public int PageCount
    {
        get {
            return FPagesCount ;
        }
    }

    /// <summary>
    ///   Image/grid parameters.
    /// </summary>
    public DRAROVEL_ParamsSectionPixel Params
    {
        get {
            DRAROVEL_LayerPixel self = this; return self.fget_ParamsPixel() ;
        }
        set {
            DRAROVEL_LayerPixel self = this; self.fset_ParamsPixel( value ) ;
        }
    }

    /// <summary>
    /// Color od missing data pixels.
    /// </summary>
    public DRAROVEL_Color NoDataColor
    {
        get {
            return FNoDataColor;
        }
        set {
            FNoDataColor = value;
        }
    }

    /// <summary>
    ///   Return current page number. For Loop() it represents sampling level for
    ///   progressive loop.
    /// </summary>
    public int CurrentPage
    {
        get {
            return fget_Page() ;
        }
    }


    public LorlaRel.RTL.TList< DRAROVEL_LayerPixelSubFormat > Capabilities
    {
        get {
            return fget_Capabilities() ;
        }
    }

    /// <summary>
    /// Used sub-format.
    /// </summary>
    public DRAROVEL_LayerPixelSubFormat SubFormat
    {
        get {
            return FSubFormat ;
        }
    }


    /// <summary>
    /// Default sub-format for this layer.
    /// </summary>
    public DRAROVEL_LayerPixelSubFormat DefaultSubFormat
    {
        get {
            return fget_DefaultSubFormat() ;
        }
    }

    /// <summary>
    /// If set to value other than null forced value will overwrite original band
    /// metadata.
    /// Use it before first pixel touching.
    /// If you need it in OpenCallback event use below code instead:
    /// <code>
    /// layer.RevertAll()
    /// layer.ForcedBandsDefinition = value
    /// </code>
    /// Decimal point is system specific (e.g. "1,0" for PL, and "1.0" for US.
    /// Format: comma-delimited list of 8 values:
    ///  start[float],step[float],skip[int],nodata[float],actual bit[int],all bits[int],CellMatrix messed[int], RLE[int]<br/>
    /// messed CellMatrix for bit shifting, mainly in QI_32C.
    /// <br/>
    /// "50.0,0.25,0,255,8,8,0,0"  means  start=50.0, step=0.25, actual bit=8, used bits per band=8 (IEEE)<br/>
    /// "0.0,1.0,0,255,1,1,0.0,0"  means  start=0.0,  step=1.0,  actual bit=1, use bits per band=1<br/>
    /// "2,4,0,255,4,4,0,0" means start=2, step=4, actual bit=4, all 4 bits<br/>
    /// "2,4,0,255,4,4,1,0" means start=2, step=4, skip =0, actual bit=4, all 4 bits (special case for SATELLITE_QI_32 = setting 1)<br/>
    /// </summary>
    public string ForcedBandsDefinition
    {
        get {
            return FForcedBandsDefinition ;
        }
        set {
            FForcedBandsDefinition = value;
        }
    }

    /// <summary>
    /// Event raising when pixel calculation has to be done by the user.
    /// </summary>
    public DRAROVEL_GridOperation GridOperationEvent
    {
        get {
            DRAROVEL_LayerPixel self = this; return self.fget_GridOperation();
        }
        set {
            DRAROVEL_LayerPixel self = this; self.fset_GridOperation(value);
        }
    }

    /// <summary>
    /// Event raising when pixel calculation has to be done by the user.
    /// </summary>
    public DRAROVEL_PixelOperation PixelOperationEvent
    {
        get {
            DRAROVEL_LayerPixel self = this; return self.fget_PixelOperation();
        }
        set {
            DRAROVEL_LayerPixel self = this; self.fset_PixelOperation(value);
        }
    }


    #region Utils

    internal static byte AdjustChannel( ref ChannelAdjustment a,
                                       int b,
                                       int c,
                                       int d
                                     )
    {
        // c is scaled from percent to 0..255 with integer division: b 100 and c 10 give 100 +
        // 2550/100 = 125.
        int bI = b + c * 255 / 100;
        // Values are pushed away from 128 by d percent of their distance: bI 125 with d 20 becomes
        // 125 - 3 * 0.2 = 124.4 before TruncS; a negative d pulls values toward 128.
        if( bI < 128 )
            bI = (int)LorlaRel.RTL.__Global.TruncS( bI - LorlaRel.RTL.__Global.Abs( 128 - bI ) *
                   ( 1.0 * d ) / 100 );
        else
            bI = (int)LorlaRel.RTL.__Global.TruncS( bI + LorlaRel.RTL.__Global.Abs( 128 - bI ) *
                   ( 1.0 * d ) / 100 );

        byte buv;

        // Negative results become 1, not 0, and anything from 255 up becomes 255.
        if( bI < 0 )
            buv = 1;
        else
            buv = bI < 255 ? (byte)bI : (byte)255;
        return buv;
    }
    internal static void ShiftZone( ref MapZoneContext a )
    {
        // With bitsPerBand[0] 12 and wordShift 4, the limit is 65535 >> 4 >> 4 = 255.
        uint bUpLim = (uint)( 65535 >> (int)( 16 - a.PixelLayer.bitsPerBand[0] ) >>
                              a.PixelLayer.wordShift );
        if( ( ( ( ( ( ( (int)bUpLim >= a.mzone.X.Start ) &&
                      ( (int)bUpLim < a.mzone.X.Stop ) ) ) ) ) ) )
         { 
            // Reached only when that limit lies in [Start, Stop); >> binds tighter than &, so each
            // bound is shifted by wordShift and then masked to its low 8 bits.
            a.mzone.X.Start = a.mzone.X.Start >> a.PixelLayer.wordShift & 255 ;
            a.mzone.X.Stop  = a.mzone.X.Stop >> a.PixelLayer.wordShift & 255 ;
        } 
        // QI_32C when using bitshifting
    }
    internal static int GetBlue( int a )
    {
        // Colours are packed with blue in bits 0-7, green in 8-15 and red in 16-23: 0x123456 gives
        // red 0x12, green 0x34 and blue 0x56.
        int result = a & 255 ;
        return result;
    }

    internal static int GetGreen( int a )
    {
            int result = a >> 8 & 255 ;
            return result;
    }

    internal static int GetRed( int a )
    {
        int result = a >> 16 & 255 ;
        return result;
    }

    internal static double ReadDouble( ref BufferedFileHolder a )
    {
        // One value per line. A leading dot gets a zero so ".5" becomes "0.5"; a line that trims
        // to nothing makes s[0] throw IndexOutOfRangeException.
        String s = LorlaRel.RTL.__Global.Trim( a.stream.ReadLine() ) ;
        if( s[0] == '.' ) s = "0" + s;
        double result = LorlaRel.RTL.__Global.DotStrToFloat( s );
        return result;
    }

    internal static float ComputeWeight( ref GridSampling a,
                                         float c
                                       )
    {
        // Tent kernel: weight 1 - |c| inside (-1, 1) and 0 outside, so c -0.25 gives 0.75 and c 1
        // gives 0.
        if( c < 0 ) c = -c;

        float result;
        if( c < 1 )
            result = (float)( 1 - c );
        else
            result = 0 ;
        return result;
    }

    internal static void ClampBuffer( ref GridSampling a )
    {
        {
            for (int i = 0, for__1 = a.imageWidth - 1; i <= for__1 ; i++)
            {
                // -99999 marks no-data in the buffer. Cells already marked are left alone, and the
                // layer's no-data value or magnitudes beyond 1e20 become the marker.
                if( a.buf[i] != -99999 )
                {
                    if( a.buf[i] == a.PixelLayer.FNoDataValue )
                        a.buf[i] = -99999 ;
                    else
                        if( a.buf[i] < -1e20 )
                            a.buf[i] = -99999 ;
                        else
                            if( a.buf[i] > 1e20 )
                                a.buf[i] = -99999 ;
                            else
                                if( a.buf[i] < a.PixelLayer.FMinThresholdZ )
                                {
                                    // A threshold still equal to the current minimum has not been
                                    // narrowed, so the range and the stored parameter grow to take
                                    // in the lower value; a narrowed threshold instead clips
                                    // values more than 1e-5 below it.
                                    if (a.PixelLayer.FMinThresholdZ == a.PixelLayer.FMinZ)
                                    {
                                        a.PixelLayer.FMinZ = a.buf[i] ;
                                        a.PixelLayer.FMinThresholdZ = a.PixelLayer.FMinZ ;
                                        a.PixelLayer.Params.Pixel.MinHeightThreshold = a.PixelLayer.FMinZ ;
                                    }
                                    else
                                        if ((a.PixelLayer.FMinThresholdZ - a.buf[i]) > 0.00001)
                                            // threshold clipping
                                            a.buf[i] = -99999 ;
                                }
                                else
                                    if( a.buf[i] > a.PixelLayer.FMaxThresholdZ )
                                    {
                                        // Same rule at the upper end.
                                        if (a.PixelLayer.FMaxThresholdZ == a.PixelLayer.FMaxZ)
                                        {
                                            a.PixelLayer.FMaxZ = a.buf[i] ;
                                            a.PixelLayer.FMaxThresholdZ = a.PixelLayer.FMaxZ ;
                                            a.PixelLayer.Params.Pixel.MaxHeightThreshold = a.PixelLayer.FMaxZ ;
                                        }
                                        else
                                            if (( a.buf[i] - a.PixelLayer.FMaxThresholdZ) > 0.00001)
                                                // threshold clipping
                                                a.buf[i] = -99999 ;
                                    }

                }
            }
        } 
    }


    internal static float WeightedSample( ref GridSampling a,
                                         int numContrib,
                                         Internal.PixelContribution[] psInfo,
                                         float[] padfVals
                                       )
    {
        int i ;
        float val, totalWeight, denormValWeight ;
        float dfWeight;
        int iPixel;
        totalWeight      = 0.0f;
        denormValWeight = 0.0f;
        val              = 0.0f;

        for( i = 0; i < numContrib; i++ )
        {
            // Node carries the weight and Pix the source index; a negative index contributes
            // nothing.
            dfWeight = psInfo[i].Node;
            iPixel   = psInfo[i].Pix;
            if ( iPixel < 0 )
                continue;
            // No-data weight is tallied separately, so it adds neither to the sum nor to the
            // divisor.
            if( padfVals[iPixel] == -99999 )
                denormValWeight = denormValWeight + dfWeight;
            else
            {
                totalWeight      = totalWeight + dfWeight;
                val              = val + padfVals[iPixel] * dfWeight;
            }
        }

        float result;
        // The sample is valid only when the valid weight strictly exceeds the no-data weight: 192
        // valid and 64 no-data give val / 192, while 128 and 128 give -99999.
        if( denormValWeight < totalWeight )
        {
            if( ( (float)totalWeight == 0.0f ) )
                result = val;
            else
                result = val / totalWeight;
        }
        else
            result = -99999;
        return result;
    }


    /// <summary>
    /// Separable resample. Every source row is first resampled to destWidth into buf2, then every
    /// column of buf2 is resampled to destHeight and written into dest at outputTop/outputLeft.
    /// </summary>
    internal static void ResampleGrid( ref GridSampling a,
                                     float[][] src,
                                     float[][] dest,
                                     int colOffset,
                                     int rowOffset
                                   )
    {
        // test only for 2d grid
        if ( ( src is null ) || ( dest is null ) )
            return;

        // Null or empty grids, or an empty output size, return without touching dest; the row
        // length is taken from src[0].
        int srcHeight      = src.Length ;
        int srcWidth       = ( ( srcHeight == 0 ) || ( src[0] is null ) ) ? 0 : src[0].Length ;
        int destHeight     = a.outputHeight ;
        int destWidth      = a.owidth ;

        if ( ( srcWidth == 0 ) || ( destWidth == 0 ) )
            return;
        if ( ( srcHeight == 0 ) || ( destHeight == 0 ) )
            return;

        float support;
        // The tent kernel is zero beyond distance 1, so a support of 3 only adds taps that are
        // dropped below when density is zero.
        if ( destWidth <= 6 ) support = 1;
        else
            support = 3 ;

        float[] line = null ;
        float[] buf2 = null ;
        Internal.PixelContributions[] lineInfos = null ;
        try
        {
            float scaleX ; float scaleY ;
            int maxDim ; int maxContrib ; int pointsCount ;
            float supportX ; float supportY ;

            scaleX              = a.scalePixX ;
            scaleY              = a.scalePixY ;

            /* consider what side of the centerpoint our kernel runs by  */
            /* looking at maximum of src or dest dimensions              */
            maxDim          = ( destWidth < destHeight ) ? destHeight : destWidth;
            maxContrib      = ( srcHeight > srcWidth ) ? srcHeight : srcWidth;
            if ( maxContrib < maxDim )
                maxContrib = maxDim ;

            // line must hold either a source row or a buf2 column, and lineInfos serves both
            // passes, so both are sized from the larger dimensions; buf2 holds srcHeight rows of
            // destWidth samples.
            Array.Resize( ref line, maxContrib );
            Array.Resize( ref buf2, maxDim * maxContrib );
            Array.Resize( ref lineInfos, maxDim );

            // When shrinking, the kernel is widened by 1/scale and the weights are scaled by
            // scale: scaleX 0.5 with support 1 reaches 2 source pixels each side with a peak
            // weight of 128 instead of 256.
            if ( scaleX < 1.0 )
                supportX = support / scaleX ;
            else supportX = support ;

            if ( scaleY < 1.0 )
                supportY = support / scaleY ;
            else supportY = support ;

            // pointsCount + 3 entries leave room for every tap from floor(center - support) to
            // ceil(center + support).
            if ( supportX > supportY )
                pointsCount = ( int )LorlaRel.RTL.__Global.TruncS( 2.0f * supportX + 1 );
            else
                pointsCount = ( int )LorlaRel.RTL.__Global.TruncS( 2.0f * supportY + 1 );

            {
                for (int i = colOffset, for__1 = destWidth + colOffset - 1; i <= for__1 ; i++)
                {
                    float center;
                    int left ; int right; int j, k, n;
                    float density ;

                    lineInfos[i - colOffset].NumPoints  = 0 ;
                    Array.Resize(ref lineInfos[i - colOffset].Points, pointsCount + 3);

                    // point on source coords
                    center       = (float)( ( i - 0.5 * scaleX ) / scaleX );
                    // center is i / scaleX - 0.5 in source pixels; with scaleX 2, i 3 gives 1.0
                    // and only j 1 gets a non-zero weight. colOffset shifts this position while
                    // contributions are stored from index 0.
                    left         = LorlaRel.RTL.__Global.FloorS( center - supportX );
                    right        = LorlaRel.RTL.__Global.CeilS( center + supportX );

                    for ( j = left; j <= right; j++ )
                    {
                        if ( scaleX < 1.0 )
                            density = ComputeWeight( ref a, ( center - j ) * scaleX ) * scaleX * 256 ;
                        else
                            density = ComputeWeight( ref a, center - j ) * 256 ;

                        if ( density != 0 )
                        {
                            // force into bounds: can't be out - bounds depends on left, right only!
                            if ( j < 0 )
                                k = -j ;
                            else
                            {
                                // Taps outside the row are mirrored: with srcWidth 10, j -2 reads
                                // pixel 2 and j 11 reads pixel 8.
                                if ( j >= srcWidth )
                                    k = srcWidth - j + srcWidth - 1 ;
                                else
                                    k = j ;
                            }

                            n                = lineInfos[i - colOffset].NumPoints ;
                            lineInfos[i - colOffset].NumPoints += 1 ;
                            lineInfos[i - colOffset].Points[n].Pix   = k ;
                            lineInfos[i - colOffset].Points[n].Node  = density ;
                        } // if
                    }  // for
                }  // for
            } // dst



            // first resize X
            {
                for (int j = 0, for__2 = srcHeight - 1; j <= for__2 ; j++)
                {
                    int i, t;
                    float val;

                    for( i = 0; i < srcWidth; i++ )
                        line[i]       = src[j][i];

                    t       = j * destWidth ;
                    for( i = 0; i < destWidth; i++ )
                    {
                        val = WeightedSample( ref a,
                                      lineInfos[i].NumPoints,
                                      lineInfos[i].Points,
                                      line
                                    );

                        buf2[t + i] = val;
                    }
                    // i
                }
                // j
            }

            // then on Y
            {
                for (int i = rowOffset, for__3 = destHeight + rowOffset - 1; i <= for__3 ; i++)
                {
                    float center;
                    int left ; int right; int j, k, n;
                    float density ;

                    // The Y pass reuses lineInfos; entries past destHeight keep X-pass data but
                    // are never read.
                    lineInfos[i - rowOffset].NumPoints  = 0 ;
                    Array.Resize(ref lineInfos[i - rowOffset].Points, pointsCount + 3);

                    // point on source coords
                    center       = (float)( ( i - 0.5 * scaleY ) / scaleY );
                    left         = LorlaRel.RTL.__Global.FloorS( center - supportY );
                    right        = LorlaRel.RTL.__Global.CeilS( center + supportY );

                    for ( j = left; j <= right; j++ )
                    {
                        if ( scaleY < 1.0 )
                            density = ComputeWeight( ref a, ( center - j ) * scaleY ) * scaleY * 256 ;
                        else
                            density = ComputeWeight( ref a, center - j ) * 256 ;

                        if ( density != 0 )
                        {
                            // force into bounds: can't be out - bounds depends on left, right only!
                            if ( j < 0 )
                                k = -j ;
                            else
                            {
                                if ( j >= srcHeight )
                                    k = srcHeight - j + srcHeight - 1;
                                else
                                    k = j ;
                            }

                            n                = lineInfos[i - rowOffset].NumPoints ;
                            lineInfos[i - rowOffset].NumPoints += 1 ;
                            lineInfos[i - rowOffset].Points[n].Pix   = k ;
                            lineInfos[i - rowOffset].Points[n].Node  = density ;
                        } // if
                    }  // for
                }  // for



                {
                    for (int j = 0, for__4 = destWidth - 1; j <= for__4 ; j++)
                    {
                        int i;
                        float val;

                        for( i = 0; i < srcHeight; i++ )
                            line[i]       = buf2[j + i * destWidth];

                        for( i = 0; i < destHeight; i++ )
                        {
                            val = WeightedSample( ref a,
                                          lineInfos[i].NumPoints,
                                          lineInfos[i].Points,
                                          line
                                        );
                            // A no-data sample leaves the existing dest cell unchanged.
                            if( val != -99999 )
                                dest[i + a.outputTop][j + a.outputLeft]  = val;
                        }
                        // i
                    }
                    // j
                }
            }
            {
                // clean up
                for (int i = maxDim - 1; i >= 0 ; i--)
                    Array.Resize(ref lineInfos[i].Points, 0);

                Array.Resize(ref lineInfos, 0);
            }
        }
        finally
        {
            buf2 = null ;
            line = null ;
        }
    }

    /// <summary>
    /// Single-row form of the X pass: samples buffIn into buffOut starting at outputLeft. Unlike
    /// ResampleGrid, center is i / scale with no half-pixel shift, and ofsTop shifts the source
    /// position.
    /// </summary>
    internal static void ResampleRow( ref GridSampling a,
                         float[] buffIn,
                         float[] buffOut,
                         int ofsTop
                       )
    {
        float val;
        int i, j, n, iPixel, left, right;
        float density;
        float center;
        Internal.PixelContributions[] psInfo = null;

        if( a.scalePixX < 0.1 / a.PixelLayer.scaledWidth)
            return; // avoid garbage reading!

        int srcWidth       = a.imageWidth ;
        int destWidth      = a.owidth ;

        // Support 1 for at most 6 output pixels, else 3; a scale below 1 widens it by 1/scale.
        float support                =  destWidth  <= 6 ? 1 : 3 ;
        float scale                  = a.scalePixX;
        int maxContrib           = destWidth;
        Array.Resize(ref psInfo, maxContrib);

        int supporti ;

        if( scale < 1.0 )
            support = support / scale;

        supporti     = ( int )LorlaRel.RTL.__Global.TruncS( 2.0f * support + 1 );


        {
            for (i = ofsTop; i <= destWidth + ofsTop - 1 ; i++)
            {
                psInfo[i - ofsTop].NumPoints = 0;
                Array.Resize(ref psInfo[i - ofsTop].Points, supporti + 3);

                // point on source coords
                center = (float)( (double)i / (double)scale );
                left = LorlaRel.RTL.__Global.FloorS( center - support );
                right = LorlaRel.RTL.__Global.CeilS( center + support );

                for ( j = left; j <= right; j++ )
                {
                    if( scale < 1.0 )
                        density = ComputeWeight( ref a, ( center - j ) * scale ) * scale * 256;
                    else
                        density = ComputeWeight( ref a, center - j ) * 256;

                    if( density != 0 )
                    {
                        // force into bounds
                        if( j < 0 ) iPixel = -j;
                        else
                            if( j >= srcWidth ) iPixel = srcWidth - j + srcWidth - 1;
                            else
                                iPixel = j;

                        n = psInfo[i - ofsTop].NumPoints;
                        psInfo[i - ofsTop].NumPoints += 1;
                        psInfo[i - ofsTop].Points[n].Pix   = iPixel;
                        psInfo[i - ofsTop].Points[n].Node  = density;
                    }
                }
            }


            {
                for (i = 0; i <= destWidth - 1 ; i++)
                {
                    val = WeightedSample( ref a, psInfo[i].NumPoints, psInfo[i].Points, buffIn );

                    // A no-data sample leaves the existing buffOut value unchanged.
                    if( val != -99999 )
                        buffOut[i + a.outputLeft] = val;
                }

            }

            {
                for (i = maxContrib - 1; i >= 0 ; i--)
                    Array.Resize(ref psInfo[i].Points, 0);
            }

            Array.Resize(ref psInfo, 0);
        }

    }
    #region mitchel - lanczos
    internal static float Sinc( float d )
    {
        float result;
        // sin(pi d) / (pi d), with the limit 1 at d = 0 to avoid 0/0; d 0.5 gives 2/pi, about
        // 0.637.
        if( d != 0 )
        {
            d          = (float)( d * Math.PI );
            result = (float)( LorlaRel.RTL.__Global.Sin( d ) / d );
        }
        else result = 1;
        return result ;
    }
    #endregion
    #endregion

    #region native grid

    /* trick for palette special values 1 or bits per pixel format */

    internal int FindPaletteIndex( int aColor )
    {
        int i, for__1, result = -1;

        // Checks all 2^bitsPerPixel entries, indices 0 to mbpp inclusive: bitsPerPixel 4 scans
        // 0..15, so bitPalette must hold at least that many.
        int mbpp            = (int)( LorlaRel.RTL.__Global.RoundS( LorlaRel.RTL.__Global.Power( 2d, (double)bitsPerPixel ) ) - 1 );
        {
            for (i = 0, for__1 = mbpp; i <= for__1 ; i++)
            {
                // Only blue, green and red are compared, unpacked as in GetBlue/GetGreen/GetRed.
                // The first match wins, and -1 means no entry matched.
                if( ( ( ( ( ( ( ( ( ( bitPalette[i].B == ( aColor & 255 ) ) &&
                                    ( bitPalette[i].G == ( aColor >> 8 & 255 ) ) ) &&
                                  ( bitPalette[i].R == ( aColor >> 16 & 255 ) ) ) ) ) ) ) ) ) )
                {
                    result = i;
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    ///   Adjust the luminosity of a color to an exact value
    /// </summary>
    /// <param name="a"></param>
    /// <param name="color"></param>
    /// <param name="newluminosity"></param>
    /// <returns></returns>
    internal static DRAROVEL_Color SetLightness( ref ColorRampContext a,
                                           DRAROVEL_Color color,
                                           double newluminosity
                                          )
    {
        double hue = 0.0, sat = 0.0, lum = 0.0;
        color.ToHSL( ref hue, ref sat, ref lum );
        // Hue and saturation are kept; only lightness is replaced.
        DRAROVEL_Color result = DRAROVEL_Color.FromHSL( (float)hue, (float)sat, (float)newluminosity );
        return result;
    }

    /// <summary>
    /// Scale the luminosity of a color by a factor
    /// </summary>
    /// <param name="a"></param>
    /// <param name="color"></param>
    /// <param name="luminosityfactor"></param>
    /// <returns></returns>
    internal static DRAROVEL_Color ScaleLightness( ref ColorRampContext a,
                                           DRAROVEL_Color color,
                                           double luminosityfactor
                                          )
    {
        double hue = 0.0, sat = 0.0, lum = 0.0;
        color.ToHSL( ref hue, ref sat, ref lum );
        // Lightness is multiplied and floored at 0, so a negative factor gives 0; no upper bound
        // is applied here.
        DRAROVEL_Color result = DRAROVEL_Color.FromHSL( (float)hue, (float)sat, (float)LorlaRel.RTL.__Global.Max( 0d, ( lum * luminosityfactor ) ) );
        return result;
    }
    #endregion

    #region Metadata
    public override DRAROVEL_Layer.MetaClass GetMetaClass()
    {
        return MetaClass.Instance;
    }
    #endregion

}
#pragma warning restore SA1649 // SA1649FileNameMustMatchTypeName
