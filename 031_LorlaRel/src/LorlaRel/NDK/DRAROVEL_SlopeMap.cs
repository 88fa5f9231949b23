/*
 * Builds a slope raster from an elevation grid, either on the CPU cell by cell or in one OpenCL
 * kernel pass, and can attach a six-zone colour legend to the output layer. Generate picks the
 * OpenCL path when the global OpenCL engine is both available and enabled, and the CPU path
 * otherwise. Both paths check the two grid layers, intersect their extents with the requested one,
 * lock pixels, measure cell spacing and fill the output from a 3×3 gradient. The CPU path keeps
 * its running values in a TSlopeState struct passed by reference to processCell and reports
 * progress per cell through the busy event manager the object owns and frees in doDestroy.
 */
namespace LorlaRel.NDK {
   using System.ComponentModel              ;
   using System.Drawing                     ;
   using System.Xml.XPath                   ;
   using LorlaRel.RTL                       ;

   public class DRAROVEL_SlopeMap : DRAROVEL_BaseObjectDisposable
   {
      /// <summary>
      /// Chooses degrees or the scaled percent form; the constructor sets it to Degree, and the
      /// four-argument Generate leaves it unchanged.
      /// </summary>
      internal  LorlaRel.NDK.DRAROVEL_SlopeUnit                     fSlopeUnit                   ;
      internal  DRAROVEL_LayerPixel                fSourceLayer               ;
      internal  DRAROVEL_Extent                               fExtent    ;
      internal  DRAROVEL_LayerPixel                fOutputLayer   ;
      internal  bool                                                 fApplyRamp   ;
      /// <summary>
      /// Created in the constructor with this object as owner and freed in doDestroy; the BusyEvent
      /// accessors forward to it, and the CPU path reports one step per processed cell through it.
      /// </summary>
      internal  LorlaRel.NDK.DRAROVEL_BusyEventManager                                fBusyEventManager ;

      /// <summary>
      /// CPU path: validates the layers, locks the overlapping pixels, fills the output by calling
      /// processCell over interior cells, then edges, then corners, and finally records the slope
      /// range and optionally adds legend zones.
      /// </summary>
      internal void generateCPU(
         DRAROVEL_LayerPixel _dem ,
         LorlaRel.NDK.DRAROVEL_SlopeUnit _unit ,
         DRAROVEL_Extent _extent ,
         DRAROVEL_LayerPixel _slope_map ,
         bool _ramp
         ) {
         // Degree zone boundaries: zone i spans rng5[i] to rng5[i+1], so the six zones are 0–5,
         // 5–10, 10–15, 15–21, 21–31 and 31–90.
         string[] rng5   = new string [] { new string( '0', 1 ),
                                                         new string( '5', 1 ),
                                                         "10", "15",
                                                         "21",
                                                         "31",
                                                         "90"
                                                        } ;
         // Percent zone boundaries, read the same way as rng5; the last zone runs from 60 to 1000.
         string[] rng7   = new string [] { new string( '0', 1 ),
                                                         new string( '9', 1 ),
                                                         "18", "27",
                                                         "38",
                                                         "60",
                                                         "1000"
                                                        } ;
         // Colours are read with DRAROVEL_Color.FromBGR, so each value is packed as blue-green-red,
         // not RGB.
         uint[] col5 = new uint [] { 32768,      // dark green
                                     47360,      // green
                                     62720,      // light green
                                     61695,      // yellow
                                     41471,      // orange
                                     255         // red
                                    } ;

         // Default struct leaves wndw null and the locks unset; they are filled below before any
         // processCell call.
         LorlaRel.NDK.DRAROVEL_SlopeMap.TSlopeState ss = default( LorlaRel.NDK.DRAROVEL_SlopeMap.TSlopeState ) ;

         ss.dem = _dem ;
         LorlaRel.NDK.DRAROVEL_SlopeUnit unit_           = _unit    ;
         DRAROVEL_Extent extent_                         = _extent  ;
         DRAROVEL_LayerPixel slope_map_                  = _slope_map  ;
         bool ramp_                                  = _ramp    ;

         // Failures report the parameter name and a code: 1 for null, 2 for a non-grid layer, 3
         // for no overlap, 4 for a size mismatch.
         if( ss.dem == null )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "SourceLayer", 1 ) ;
         if( !ss.dem.IsGrid() )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "SourceLayer", 2 ) ;
         if( slope_map_ == null )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "SlopeMap", 1 ) ;
         if( !slope_map_.IsGrid() )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "SlopeMap", 2 ) ;

         // The source extent is moved into the output layer's coordinate system and intersected
         // with the output extent, so only the area both layers cover is processed.
         DRAROVEL_Extent join_extent = ss.dem.CS.ExtentToCS( slope_map_.CS, ss.dem.Extent ) ;
         join_extent = __Global.GisCommonExtent( join_extent, slope_map_.Extent ) ;
         if( __Global.GisIsEmptyExtent( join_extent ) )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "SlopeMap", 3 ) ;


         // check resolution

         if( ( ss.dem.BitWidth != slope_map_.BitWidth ) ||
             ( ss.dem.BitHeight != slope_map_.BitHeight  )
           )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "SlopeMap", 4 ) ;

         // The requested extent is taken as being in the source layer's coordinate system,
         // converted and intersected once more; an extent outside the overlap ends in the
         // "Extent", 1 error.
         join_extent = __Global.GisCommonExtent( join_extent,
                                           ss.dem.CS.ExtentToCS( slope_map_.CS, extent_ ) ) ;
         if( __Global.GisIsEmptyExtent( join_extent ) )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "Extent", 1 ) ;

         ss.dem.Open() ;
         slope_map_.Open() ;

         // open caches, get pixel lock
         ss.bdeg = unit_ == LorlaRel.NDK.DRAROVEL_SlopeUnit.Degree ;
         // Starts near the largest float so the first real slope replaces it; if no cell is
         // processed, MinHeight ends up at this value and MaxHeight at 0.
         ss.vmin = 3.4e+38f ;
         ss.vmax = 0.0f ;
         // Resizing the null array allocates the nine-slot 3×3 window, indexed row by row: 0–2
         // above, 3–5 the centre row, 6–8 below.
         System.Array.Resize<double>( ref ss.wndw, 9 ) ;
         // Both locks cover the same joined extent in the output coordinate system, so a given row
         // and column address matching cells in source and destination; only the destination is
         // locked with true.
         ss.pl_src = ss.dem.LockPixels( join_extent, slope_map_.CS, false ) ;
         ss.pl_dst = slope_map_.LockPixels( join_extent, slope_map_.CS, true ) ;

         try {
            // get view windows dimensions
            DRAROVEL_Point pt       ;
            Point p             ;
            // With EPSG 0 the spacing is the whole source extent divided by its pixel counts, e.g.
            // 1000 map units over 500 rows gives dist_v = 2.
            if( slope_map_.CS.EPSG == 0 ) {
               ss.dist_v = ( ss.dem.Extent.YMax - ss.dem.Extent.YMin ) / ss.dem.BitHeight ;
               ss.dist_h = ( ss.dem.Extent.XMax - ss.dem.Extent.XMin ) / ss.dem.BitWidth ;

            }
            else  {
               // Otherwise the spacing is measured once at the centre of the joined extent: the
               // point is snapped to its raster cell, then the distances to the cell below and the
               // cell to the right give dist_v and dist_h for the whole grid.
               pt = __Global.GisPoint( ( join_extent.XMin + join_extent.XMax ) / 2,
                                       ( join_extent.YMin + join_extent.YMax ) / 2
                                     ) ;
               p  = ss.pl_src.MapToRaster( pt, slope_map_.CS ) ;
               pt = ss.pl_src.RasterToMap( p, slope_map_.CS ) ;

               DRAROVEL_Point pt2 = ss.pl_src.RasterToMap( new Point( p.X, p.Y + 1 ), slope_map_.CS ) ;
               ss.dist_v = slope_map_.CS.Distance( pt, pt2 ) ;

               pt2 = ss.pl_src.RasterToMap( new Point( p.X+1, p.Y ), slope_map_.CS ) ;
               ss.dist_h = slope_map_.CS.Distance( pt, pt2 ) ;

            }

            // Cell count of the locked area, used as the busy total; the loops below push exactly
            // one event per cell, e.g. a 5×4 block gives 6 interior, 6 top and bottom, 4 left and
            // right and 4 corner cells, 20 in all.
            int bytes = ( ss.pl_src.Bounds.Bottom - ss.pl_src.Bounds.Top + 1 )
                      * ( ss.pl_src.Bounds.Right - ss.pl_src.Bounds.Left + 1 ) ;

            fBusyEventManager.StartEvent( __Global._rsrc( __Global.GIS_RS_BUSY_EXPORT ),
                               bytes, null ) ;
            try {
               // find minimum and maximum -> but process window as hole window at a time
               // to eliminate errors on the edges


               // inner rows and columns

               ss.hs = -1 ;
               // hs/he bound the row offsets and ws/we the column offsets of the neighbours
               // processCell reads; -1 to 1 is the full 3×3 window.
               ss.he = 1 ;
               ss.ws = -1 ;
               ss.we = 1 ;

               for( int row = ss.pl_src.Bounds.Top + 1 ; row <= ss.pl_src.Bounds.Bottom - 1 ;++row ) {
                  for( int column = ss.pl_src.Bounds.Left + 1 ; column <= ss.pl_src.Bounds.Right - 1 ; ++column ) {
                     LorlaRel.NDK.DRAROVEL_SlopeMap.processCell( ref ss, column, row ) ;
                     // A true result from PushEvent ends the method at once; the finally blocks
                     // still store the range and unlock, but the legend is not added.
                     if( fBusyEventManager.PushEvent() ) return ;
                  }
               }


               // top row
               ss.hs = 0 ;
               ss.he = 1 ;
               ss.ws = -1 ;
               ss.we = 1 ;
               // Top row: hs = 0 skips the row above, so processCell leaves the upper window slots
               // at the centre value.
               for( int column = ss.pl_src.Bounds.Left + 1 ; column <= ss.pl_src.Bounds.Right - 1 ; ++column ) {
                  LorlaRel.NDK.DRAROVEL_SlopeMap.processCell( ref ss, column, ss.pl_src.Bounds.Top ) ;
                  if( fBusyEventManager.PushEvent() ) return ;
               }


               // bottom row
               ss.hs = -1 ;
               ss.he = 0 ;
               ss.ws = -1 ;
               ss.we = 1 ;
               // Bottom row: he = 0 skips the row below, leaving slots 6–8 at the centre value.
               for( int column = ss.pl_src.Bounds.Left + 1 ; column <= ss.pl_src.Bounds.Right - 1 ; ++column ) {
                  LorlaRel.NDK.DRAROVEL_SlopeMap.processCell( ref ss, column, ss.pl_src.Bounds.Bottom ) ;
                  if( fBusyEventManager.PushEvent() ) return ;
               }

               // left column
               ss.hs = -1 ;
               ss.he = 1 ;
               ss.ws = 0 ;
               ss.we = 1 ;

               // Left column: ws = 0 skips the column to the left, leaving slots 0, 3 and 6 at the
               // centre value.
               for( int row = ss.pl_src.Bounds.Top + 1 ; row <= ss.pl_src.Bounds.Bottom - 1 ;++row ) {
                  LorlaRel.NDK.DRAROVEL_SlopeMap.processCell( ref ss, ss.pl_src.Bounds.Left, row ) ;
                  if( fBusyEventManager.PushEvent() ) return ;
               }

               // right column
               ss.hs = -1 ;
               ss.he = 1 ;
               ss.ws = -1 ;
               ss.we = 0 ;

               // Right column: we = 0 skips the column to the right, leaving slots 2, 5 and 8 at
               // the centre value.
               for( int row = ss.pl_src.Bounds.Top + 1 ; row <= ss.pl_src.Bounds.Bottom - 1 ;++row ) {
                  LorlaRel.NDK.DRAROVEL_SlopeMap.processCell( ref ss, ss.pl_src.Bounds.Right, row ) ;
                  if( fBusyEventManager.PushEvent() ) return ;
               }

               // upper left corner

               ss.hs = 0 ;
               ss.he = 1 ;
               ss.ws = 0 ;
               ss.we = 1 ;
               // Corners restrict both directions; the PushEvent results here are not checked, so
               // these four cells are always processed once the edges finish.
               LorlaRel.NDK.DRAROVEL_SlopeMap.processCell( ref ss, ss.pl_src.Bounds.Left, ss.pl_src.Bounds.Top ) ;
               fBusyEventManager.PushEvent() ;

               // upper right corner

               ss.hs = 0 ;
               ss.he = 1 ;
               ss.ws = -1 ;
               ss.we = 0 ;
               LorlaRel.NDK.DRAROVEL_SlopeMap.processCell( ref ss, ss.pl_src.Bounds.Right, ss.pl_src.Bounds.Top ) ;
               fBusyEventManager.PushEvent() ;

               // lower left corner

               ss.hs = -1 ;
               ss.he = 0 ;
               ss.ws = 0 ;
               ss.we = 1 ;
               LorlaRel.NDK.DRAROVEL_SlopeMap.processCell( ref ss, ss.pl_src.Bounds.Left, ss.pl_src.Bounds.Bottom ) ;
               fBusyEventManager.PushEvent() ;

               // lower right corner

               ss.hs = -1 ;
               ss.he = 0 ;
               ss.ws = -1 ;
               ss.we = 0 ;

               LorlaRel.NDK.DRAROVEL_SlopeMap.processCell( ref ss, ss.pl_src.Bounds.Right, ss.pl_src.Bounds.Bottom ) ;
               fBusyEventManager.PushEvent() ;

            }
            finally {
               // Runs on normal end, cancellation or exception, so the output always receives
               // whatever range was found up to that point.
               fBusyEventManager.EndEvent() ;

               slope_map_.MinHeight = ss.vmin ;
               slope_map_.MaxHeight = ss.vmax ;
            }
         }
         finally {
            // Locks are released after the busy event has ended, whether or not processing
            // finished.
            ss.dem.UnlockPixels( ref ss.pl_src ) ;
            slope_map_.UnlockPixels( ref ss.pl_dst ) ;
         }

         // Reached only when the loops complete; each zone string is "low,high,colour,label", e.g.
         // degree zone 0 becomes "0,5,<colour>,< 5°" and zone 5 "31,90,<colour>,> 31°".
         if( ramp_ ) {
            slope_map_.Params.Pixel.GridShadow = false ;
            if( ss.bdeg ) {
               for( int i = 0 ; i <= 5 ; ++i ) {
                  string item ;
                  if( i == 0 ) item = "< " + rng5[i + 1] + "°" ;
                  else if( i == 5 ) item = "> " + rng5[i] + "°" ;
                  else item = rng5[i] + "° - " + rng5[i + 1] + "°" ;

                  // Zones are appended to whatever AltitudeMapZones already holds; nothing here
                  // clears the list first.
                  slope_map_.Params.Pixel.AltitudeMapZones.Add(
                     rng5[i] + "," + rng5[i + 1] + "," +
                     __Global.ConstructParamColor( DRAROVEL_Color.FromBGR( col5[i] ) ) + "," +
                     item
                   ) ;
               }
            }
            else {
               for( int i = 0 ; i <= 5 ; ++i ) {
                  string item ;
                  if( i == 0 ) item = "< " + rng7[i + 1] + "%" ;
                  else if( i == 5 ) item = "> " + rng7[i] + "%" ;
                  else item = rng7[i] + "% - " + rng7[i + 1] + "%" ;

                  // Percent zones use rng7 bounds with the same six colours as the degree zones.
                  slope_map_.Params.Pixel.AltitudeMapZones.Add(
                     rng7[i] + "," + rng7[i + 1] + "," +
                     __Global.ConstructParamColor( DRAROVEL_Color.FromBGR( col5[i] ) ) + "," +
                     item
                   ) ;
               }
            }
         }
      }

      /// <summary>
      /// OpenCL path: same checks and locking as generateCPU, but the locked block is flattened
      /// into a float array, processed by one kernel run over width × height work items, and copied
      /// back.
      /// </summary>
      internal void generateOpenCL(
         DRAROVEL_LayerPixel _dem ,
         LorlaRel.NDK.DRAROVEL_SlopeUnit _unit ,
         DRAROVEL_Extent _extent ,
         DRAROVEL_LayerPixel _slope_map ,
         bool _ramp
      ) {
         string[] rng5   = new string [] { new string( '0', 1 ),
                                                         new string( '5', 1 ),
                                                         "10", "15",
                                                         "21",
                                                         "31",
                                                         "90"
                                                        } ;
         string[] rng7   = new string [] { new string( '0', 1 ),
                                                         new string( '9', 1 ),
                                                         "18", "27",
                                                         "38",
                                                         "60",
                                                         "1000"
                                                        } ;
         uint[] col5 = new uint [] { 32768,      // dark green
                                     47360,      // green
                                     62720,      // light green
                                     61695,      // yellow
                                     41471,      // orange
                                     255         // red
                                    } ;

         DRAROVEL_LayerPixel dem_ = _dem ;
         LorlaRel.NDK.DRAROVEL_SlopeUnit unit_ = _unit ;
         DRAROVEL_Extent extent_ = _extent ;
         DRAROVEL_LayerPixel slope_map_ = _slope_map ;
         bool ramp_ = _ramp ;

         if( dem_ == null )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "_dem", 1 ) ;
         if( !dem_.IsGrid() )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "_dem", 2 ) ;
         if( slope_map_ == null )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "_slope_map", 1 ) ;
         if( !slope_map_.IsGrid() )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "_slope_map", 2 ) ;

         DRAROVEL_Extent join_extent = dem_.CS.ExtentToCS( slope_map_.CS, dem_.Extent ) ;
         join_extent = __Global.GisCommonExtent( join_extent, slope_map_.Extent ) ;
         if( __Global.GisIsEmptyExtent( join_extent ) )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "_slope_map", 3 ) ;

         // check resolution

         if( ( dem_.BitWidth != slope_map_.BitWidth ) ||
             ( dem_.BitHeight != slope_map_.BitHeight )
           )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "_slope_map", 4 ) ;

         join_extent = __Global.GisCommonExtent( join_extent,
                                           dem_.CS.ExtentToCS( slope_map_.CS, extent_ ) ) ;
         if( __Global.GisIsEmptyExtent( join_extent ) )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "_extent", 1 ) ;

         dem_.Open() ;
         slope_map_.Open() ;

         // open caches, get pixel lock
         bool bdeg = unit_ == LorlaRel.NDK.DRAROVEL_SlopeUnit.Degree ;
         // The kernel takes the unit as an int flag: 1 for degrees, 0 for the percent form.
         int ibdeg ;
         if( bdeg ) ibdeg = 1 ;
         else ibdeg = 0 ;

         float vmin = 3.4e+38f ;
         float vmax = 0 ;

         DRAROVEL_LayerPixelLock pl_src = dem_.LockPixels( join_extent, slope_map_.CS, false ) ;
         DRAROVEL_LayerPixelLock pl_dst = slope_map_.LockPixels( join_extent, slope_map_.CS, true ) ;

         try {
            // get view windows dimensions
            double dist_v ;
            double dist_h ;

            DRAROVEL_Point pt ;
            Point p ;
            if( slope_map_.CS.EPSG == 0 ) {
               dist_v = ( dem_.Extent.YMax - dem_.Extent.YMin ) / dem_.BitHeight ;
               dist_h = ( dem_.Extent.XMax - dem_.Extent.XMin ) / dem_.BitWidth ;
            }
            else {
               pt = __Global.GisPoint( ( join_extent.XMin + join_extent.XMax ) / 2,
                                       ( join_extent.YMin + join_extent.YMax ) / 2
                                     ) ;
               p = pl_src.MapToRaster( pt, slope_map_.CS ) ;
               pt = pl_src.RasterToMap( p, slope_map_.CS ) ;

               DRAROVEL_Point pt2 = pl_src.RasterToMap( new Point( p.X, p.Y + 1 ), slope_map_.CS ) ;
               dist_v = slope_map_.CS.Distance( pt, pt2 ) ;

               pt2 = pl_src.RasterToMap( new Point( p.X + 1, p.Y ), slope_map_.CS ) ;
               dist_h = slope_map_.CS.Distance( pt, pt2 ) ;
            }

            int width_ = ( pl_src.Bounds.Right - pl_src.Bounds.Left + 1 ) ;
            int height_ = ( pl_src.Bounds.Bottom - pl_src.Bounds.Top + 1 ) ;
            // Buffer size in bytes: four bytes per float cell, e.g. a 100×50 block needs 20000
            // bytes.
            int bytes = width_ * height_ * 4;

            int N = width_ * height_ ;

            float[] _input_array              = null ;
            float[] _output_array             = null ;

            // Resizing the null array allocates N floats.
            System.Array.Resize<float>( ref _input_array, N ) ;

            int i = 0 ;
            // Row-major flattening: cell (ix, iy) lands at (iy − Top) × width_ + (ix − Left),
            // which is the i = iy*w+ix index the kernel uses, because its global sizes are set to
            // width_ and height_.
            for( int iy = pl_src.Bounds.Top ; iy <= pl_src.Bounds.Bottom ; ++iy )
            {
               for( int ix = pl_src.Bounds.Left ; ix <= pl_src.Bounds.Right ; ++ix )
               {
                  _input_array[ i ]   = pl_src.Grid[ iy ][ ix ] ;
                  i++ ;
               }
            }


            // The kernel uses double distances and needs cl_khr_fp64 on the device. Edge cells
            // mirror the CPU rule by substituting the centre value for missing neighbours and
            // for NoData neighbours.
            LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLProgram cl = new LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLProgram() ;
            try {
               // A false result from loading or building the program is turned into an exception
               // carrying the engine's error code; the finally block below still frees the
               // program.
               if( !cl.LoadFromString(

               @"#pragma OPENCL EXTENSION cl_khr_fp64 : enable
#define NB(k) ( input[k]==noval_i ? val : input[k] )

/* KERNEL */
__kernel void slopemap(
  __global float * input,
  __global float * output,
  float noval_i,
  float noval_o,
  double dist_v,
  double dist_h,
  int bdeg
)
{
  size_t w = get_global_size(0);
  size_t h = get_global_size(1);

  int ix = get_global_id(0);
  int iy = get_global_id(1);

  int i = iy*w+ix;
  float val = input[i];
  
  if (val==noval_i)
  {
    output[i] = noval_o;
    return ;
  }
 
  float dzdx, dzdy, slope;
  
  if((ix>0)&&(ix<w-1)&&(iy>0)&&(iy<h-1))
  {
    dzdx = ( ( NB(i-w+1) + 2*NB(i+1) + NB(i+w+1) ) -
             ( NB(i-w-1) + 2*NB(i-1) + NB(i+w-1) ) ) / ( 8.0*dist_h ) ;
    dzdy = ( ( NB(i+w-1) + 2*NB(i+w) + NB(i+w+1) ) -
             ( NB(i-w-1) + 2*NB(i-w) + NB(i-w+1) ) ) / ( 8.0*dist_v ) ;
  }
  else
  {
    if(ix==0)
    {
      if(iy==0)
      {
        dzdx = ( ( val + 2*NB(i+1) + NB(i+w+1) ) - ( 4*val ) ) / ( 8.0*dist_h ) ;
        dzdy = ( ( val + 2*NB(i+w) + NB(i+w+1) ) - ( 4*val ) ) / ( 8.0*dist_v ) ;
      }
      else
      if(iy==h-1)
      {
        dzdx = ( ( NB(i-w+1) + 2*NB(i+1) + val ) - ( 4*val ) ) / ( 8.0*dist_h ) ;
        dzdy = ( ( 4*val ) - ( val + 2*NB(i-w) + NB(i-w+1) ) ) / ( 8.0*dist_v ) ;
      }
      else
      {
        dzdx = ( ( NB(i-w+1) + 2*NB(i+1) + NB(i+w+1) ) - ( 4*val ) ) / ( 8.0*dist_h ) ;
        dzdy = ( ( val + 2*NB(i+w) + NB(i+w+1) ) -
                 ( val + 2*NB(i-w) + NB(i-w+1) ) ) / ( 8.0*dist_v ) ;
      }
    }
    else 
    if(ix==w-1)
    {
      if(iy==0)
      {
        dzdx = ( ( 4*val ) - ( val + 2*NB(i-1) + NB(i+w-1) ) ) / ( 8.0*dist_h ) ;
        dzdy = ( ( NB(i+w-1) + 2*NB(i+w) + val ) - ( 4*val ) ) / ( 8.0*dist_v ) ;
      }
      else
      if(iy==h-1)
      {
        dzdx = ( ( 4*val ) - ( NB(i-w-1) + 2*NB(i-1) + val ) ) / ( 8.0*dist_h ) ;
        dzdy = ( ( 4*val ) - ( NB(i-w-1) + 2*NB(i-w) + val ) ) / ( 8.0*dist_v ) ;
      }
      else
      {
        dzdx = ( ( 4*val ) - ( NB(i-w-1) + 2*NB(i-1) + NB(i+w-1) ) ) / ( 8.0*dist_h ) ;
        dzdy = ( ( NB(i+w-1) + 2*NB(i+w) + val ) -
                 ( NB(i-w-1) + 2*NB(i-w) + val ) ) / ( 8.0*dist_v ) ;
      }
    }
    else
    {
      if(iy==0)
      {
        dzdx = ( ( val + 2*NB(i+1) + NB(i+w+1) ) -
                 ( val + 2*NB(i-1) + NB(i+w-1) ) ) / ( 8.0*dist_h ) ;
        dzdy = ( ( NB(i+w-1) + 2*NB(i+w) + NB(i+w+1) ) - ( 4*val ) ) / ( 8.0*dist_v ) ;
      }
      else if(iy==h-1)
      {
        dzdx = ( ( NB(i-w+1) + 2*NB(i+1) + val ) -
                 ( NB(i-w-1) + 2*NB(i-1) + val ) ) / ( 8.0*dist_h ) ;
        dzdy = ( ( 4*val ) - ( NB(i-w-1) + 2*NB(i-w) + NB(i-w+1) ) ) / ( 8.0*dist_v ) ;
      }    
    }
  }
  
  slope = atan( sqrt( dzdx*dzdx + dzdy*dzdy ) ) ;
  slope = slope*180.0/M_PI ;
  if(bdeg==0)
  {
    slope = slope*100.0/45.0 ;
  }

  output[i] = slope ;
}", "slopemap" ) ) {

                  throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_OPENCL_LOAD ), "", cl.ErrorCode ) ;
               }

               // Two-dimensional launch: dimension 0 is columns and dimension 1 rows, so
               // get_global_size in the kernel returns width_ and height_.
               cl.WorkDimension = 2 ;
               cl[ 0 ] = (uint)width_ ;
               cl[ 1 ] = (uint)height_ ;

               // Argument sizes match the kernel signature: two float buffers, two 4-byte floats
               // for the NoData values, two 8-byte doubles for the spacings and a 4-byte int for
               // the unit flag.
               cl.SetArgument( 0, LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.ReadOnly
                                    | LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.CopyHostPtr
                                , bytes ,
                                (object)_input_array ) ;
               // Output buffer is allocated on the device without host data; every work item
               // writes its own cell, either a slope or the output NoData value.
               cl.SetArgument( 1, LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag.WriteOnly , bytes , (object)null ) ;
               cl.SetArgument( 2, 4, (object)dem_.NoDataValue ) ;
               cl.SetArgument( 3, 4, (object)slope_map_.NoDataValue ) ;
               cl.SetArgument( 4, 8, (object)dist_v ) ;
               cl.SetArgument( 5, 8, (object)dist_h ) ;
               cl.SetArgument( 6, 4, (object)ibdeg ) ;
               if( !cl.Execute() )
               {
                  throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_OPENCL_EXECUTION ), "", cl.ErrorCode ) ;
               }

               N = width_ * height_ ;
               System.Array.Resize<float>( ref _output_array, N ) ;
               // Copies the device output buffer, argument 1, back into the host array after
               // execution.
               cl.ReadBuffer( 1, bytes, _output_array ) ;

            }
            finally {
               // Released in a finally so the program is freed even when loading or execution
               // throws.
               object oo = cl ;
               LorlaRel.RTL.__Global.FreeObject( ref oo );
               cl = (LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLProgram)oo ;
            }

            // Starts at -1 because the index is incremented before each read, keeping it in step
            // with the flattening order.
            i = -1 ;
            double val ;
            for( int iy = pl_src.Bounds.Top ; iy <= pl_src.Bounds.Bottom ; ++iy )
            {
               for( int ix = pl_src.Bounds.Left ; ix <= pl_src.Bounds.Right ; ++ix )
               {
                  i++ ;
                  val = _output_array[ i ] ;
                  // A slope from atan of a non-negative value is not negative, so only a negative
                  // output NoData value is skipped here; those cells keep the destination's prior
                  // content and stay out of the range.
                  if( val < 0 ) continue;

                  pl_dst.Grid[ iy ][ ix ] = (float)val ;
                  vmin = (float)LorlaRel.RTL.__Global.Min( val, vmin );
                  vmax = (float)LorlaRel.RTL.__Global.Max( val, vmax );
                }
            }
         }
         finally {
            dem_.UnlockPixels( ref pl_src ) ;
            slope_map_.UnlockPixels( ref pl_dst ) ;
         }

         // Unlike the CPU path, the range is stored only after a successful run, since an
         // exception above leaves the method before reaching here.
         slope_map_.MinHeight = vmin;
         slope_map_.MaxHeight = vmax ;

         if( ramp_ ) {
            slope_map_.Params.Pixel.GridShadow = false ;
            if( bdeg ) {
               for( int i = 0 ; i <= 5 ; ++i ) {
                  string item ;
                  if( i == 0 ) item = "< " + rng5[i + 1] + "°" ;
                  else if( i == 5 ) item = "> " + rng5[i] + "°" ;
                  else item = rng5[i] + "° - " + rng5[i + 1] + "°" ;

                  slope_map_.Params.Pixel.AltitudeMapZones.Add(
                     rng5[i] + "," + rng5[i + 1] + "," +
                     __Global.ConstructParamColor( DRAROVEL_Color.FromBGR( col5[i] ) ) + "," +
                     item
                   ) ;
               }
            }
            else {
               for( int i = 0 ; i <= 5 ; ++i ) {
                  string item ;
                  if( i == 0 ) item = "< " + rng7[i + 1] + "%" ;
                  else if( i == 5 ) item = "> " + rng7[i] + "%" ;
                  else item = rng7[i] + "% - " + rng7[i + 1] + "%" ;

                  slope_map_.Params.Pixel.AltitudeMapZones.Add(
                     rng7[i] + "," + rng7[i + 1] + "," +
                     __Global.ConstructParamColor( DRAROVEL_Color.FromBGR( col5[i] ) ) + "," +
                     item
                   ) ;
               }
            }
         }
      }

      /// <summary>
      /// Forwards subscription to the owned busy event manager; the public BusyEvent accessors call
      /// this and removeBusyEvent.
      /// </summary>
      internal void addBusyEvent( DRAROVEL_BusyEvent val )
      {
         fBusyEventManager.BusyEvent += val ;
      }

      internal void removeBusyEvent( DRAROVEL_BusyEvent val )
      {
         fBusyEventManager.BusyEvent -= val ;
      }

      /// <summary>
      /// Frees the busy event manager before the base class cleanup; after this, subscribing or
      /// generating would reach a freed or null manager.
      /// </summary>
      protected internal override void doDestroy(
         )              {
         object oo = fBusyEventManager ;
         LorlaRel.RTL.__Global.FreeObject( ref oo ) ;
         fBusyEventManager = (LorlaRel.NDK.DRAROVEL_BusyEventManager)oo ;
         base.doDestroy() ;
      }

      /// <summary>
      /// default constructor
      /// </summary>
      public DRAROVEL_SlopeMap() : base(
         )              {
         // init internal variables

         fSlopeUnit = LorlaRel.NDK.DRAROVEL_SlopeUnit.Degree ;
         // init variables with custom constructors default values
         fApplyRamp  = true ;
         fBusyEventManager  = new LorlaRel.NDK.DRAROVEL_BusyEventManager( this ) ;
      }

      /// <summary>
      /// Sets the source layer, extent, output layer and ramp option, then generates the slope map.
      /// </summary>
      public void Generate(
                      DRAROVEL_LayerPixel _dem ,
                      DRAROVEL_Extent   _extent ,
                      DRAROVEL_LayerPixel _slope_map ,
                      bool      _ramp
         ) {
         fSourceLayer = _dem ;
         fExtent = _extent ;
         fOutputLayer = _slope_map ;
         fApplyRamp = _ramp ;
         this.Generate() ;
      }

      /// <summary>
      /// Generates the slope map using the current properties.
      /// </summary>
      public void Generate(
         )           {
         // The engine is queried twice; both Available and Enabled must be true for the OpenCL
         // path, otherwise the CPU path runs with the same fields.
         if( ( OpenCL.__Global.GisOpenCLEngine().Available ) &&
             ( OpenCL.__Global.GisOpenCLEngine().Enabled )
           ) {
            generateOpenCL(
               fSourceLayer ,
               fSlopeUnit ,
               fExtent ,
               fOutputLayer ,
               fApplyRamp
               ) ;
         }
         else {
            generateCPU(
               fSourceLayer ,
               fSlopeUnit ,
               fExtent ,
               fOutputLayer ,
               fApplyRamp
               ) ;
         }
      }

      /// <summary>
      /// See <see cref="M:LorlaRel.NDK.DRAROVEL_SlopeMap.Generate()"/> for details.
      /// </summary>
      public LorlaRel.NDK.DRAROVEL_SlopeUnit SlopeUnit { get {return fSlopeUnit;} set {fSlopeUnit=value;} }

      /// <summary>
      /// See <see cref="M:LorlaRel.NDK.DRAROVEL_SlopeMap.Generate()"/> for details.
      /// </summary>
      public DRAROVEL_LayerPixel SourceLayer { get {return fSourceLayer;} set {fSourceLayer=value;} }

      /// <summary>
      /// See <see cref="M:LorlaRel.NDK.DRAROVEL_SlopeMap.Generate()"/> for details.
      /// </summary>
      public DRAROVEL_Extent Extent { get {return fExtent;} set {fExtent=value;} }

      /// <summary>
      /// See <see cref="M:LorlaRel.NDK.DRAROVEL_SlopeMap.Generate()"/> for details.
      /// </summary>
      public DRAROVEL_LayerPixel OutputLayer { get {return fOutputLayer;} set {fOutputLayer=value;} }

      /// <summary>
      /// See <see cref="M:LorlaRel.NDK.DRAROVEL_SlopeMap.Generate()"/> for details.
      /// </summary>
      public bool ApplyRamp { get {return fApplyRamp;} set {fApplyRamp=value;} }

      /// <summary>
      /// Event fired during long-lasting busy state.
      /// </summary>
      public event DRAROVEL_BusyEvent BusyEvent
      {
         add
         {
            addBusyEvent( value ) ;
         }

         remove
         {
            removeBusyEvent( value ) ;
         }
      }

      /// <summary>
      /// Computes one output cell: fills the 3×3 window with the centre value, overwrites the slots
      /// whose neighbours lie within the hs/he/ws/we bounds and are not NoData, then applies the
      /// gradient and converts it to a slope.
      /// </summary>
      internal static void processCell(
         ref LorlaRel.NDK.DRAROVEL_SlopeMap.TSlopeState ss ,
         int column , int row
         ) {
         // A NoData centre cell returns without writing, so that output cell keeps its prior
         // content and does not affect the range.
         ss.val = ss.pl_src.Grid[row][column] ;
         if( ss.val == ss.dem.NoDataValue ) return;

         int i, j, k;
         // Pre-filling with the centre value makes skipped or NoData neighbours contribute zero
         // difference to the gradient.
         for( k = 0 ; k <= 8 ; ++k )
            ss.wndw[k]         = ss.val ;

         // k tracks the window slot; starting at 3 when hs is 0 skips the three slots of the
         // missing upper row.
         k = 0;
         if( ss.hs == 0 ) k = 3 ;
         for( i = row + ss.hs ; i <= row + ss.he ; ++i ) {
            // When the left column is skipped, the slot for it is stepped over so the remaining
            // neighbours land in their proper columns.
            if( ss.ws == 0 ) k++ ;
            for( j = column + ss.ws ; j <= column + ss.we ; ++j ) {
               // The centre slot already holds the centre value, so only k advances.
               if( ( i == row ) && ( j == column ) ) { k++ ; continue ; }

               ss.val = ss.pl_src.Grid[i][j] ;
               if( ss.val == ss.dem.NoDataValue ) { k++ ; continue ; }

               ss.wndw[k]         = ss.val ;
               k++ ;
            }
            // When the right column is skipped, its slot is stepped over so the next row starts at
            // the correct slot.
            if( ss.we == 0 ) k++ ;
         }

         // Horizontal gradient: weighted right column minus weighted left column over 8 × dist_h;
         // e.g. left column all 10, centre 11, right 12 and dist_h 1 gives (12+24+12−10−20−10)/8 =
         // 1.
         ss.dzdx                             = ( ss.wndw[2]
                                                + 2 * ss.wndw[5]
                                                + ss.wndw[8]
                                                - ss.wndw[0]
                                                - 2 * ss.wndw[3]
                                                - ss.wndw[6]
                                               ) / ( 8 * ss.dist_h ) ;

         // Vertical gradient: weighted lower row minus weighted upper row over 8 × dist_v, with
         // rows counted downward in raster order.
         ss.dzdy                             = ( ss.wndw[6]
                                                + 2 * ss.wndw[7]
                                                + ss.wndw[8]
                                                - ss.wndw[0]
                                                - 2 * ss.wndw[1]
                                                - ss.wndw[2]
                                               ) / ( 8 * ss.dist_v ) ;

         // Slope angle is atan of the gradient magnitude; with dzdx 1 and dzdy 0 this is atan(1),
         // i.e. 45 degrees after conversion.
         ss.slope                            = LorlaRel.RTL.__Global.ArcTan( LorlaRel.RTL.__Global.Sqrt(ss.dzdx * ss.dzdx
                                                                  + ss.dzdy * ss.dzdy
                                                                 ) ) ;

         ss.slope                           = LorlaRel.RTL.__Global.RadToDeg( ss.slope ) ;
         // The percent form scales degrees so that 45 becomes 100; the 45-degree example above is
         // stored as 100.
         if( !ss.bdeg )
            ss.slope                         = 100 * ss.slope / 45 ;

         // Writes to the destination lock at the same row and column, since both locks share one
         // extent.
         ss.pl_dst.Grid[row][column]        = (float)ss.slope ;
         ss.vmin                            = (float)LorlaRel.RTL.__Global.Min( ss.slope, ss.vmin ) ;
         ss.vmax                            = (float)LorlaRel.RTL.__Global.Max( ss.slope, ss.vmax ) ;
      }

      /// <summary>
      /// Working state for processCell; it is a struct, so it is passed by ref, otherwise the vmin,
      /// vmax and scratch values set in processCell would be lost on return.
      /// </summary>
      internal struct TSlopeState
      {
         public float val;
         public DRAROVEL_LayerPixelLock pl_src;
         public DRAROVEL_LayerPixel dem;
         public double[] wndw;

         /// <summary>
         /// Row start/end and column start/end offsets of the neighbour window, each -1, 0 or 1.
         /// </summary>
         public int hs, he, ws, we;
         public double dzdx            ;
         public double dzdy            ;
         public double dist_h          ;
         public double dist_v          ;
         public double slope           ;
         public bool bdeg              ;
         public DRAROVEL_LayerPixelLock pl_dst;
         /// <summary>
         /// Running range of written slopes, copied to the output layer's MinHeight and MaxHeight
         /// when processing ends.
         /// </summary>
         public float vmin;
         public float vmax;
      }
   }
}
