/*
 * Builds vertex data for a 3-D view of a GIS map and drives the redraw cycle. makeDcr and makeCir
 * write closed marker outlines as base/top vertex pairs and leave the outline's perimeter in
 * markerLgth. make3dLine turns a polyline of base/top pairs into a closed ring of wall vertices
 * around it, calling lineBufPnts once per vertex for the offset corners. ReRender rebuilds the
 * vertex buffers under the inPaint guard and always repaints afterwards. SetViewer must run before
 * ReRender (unless renderer3D is 4) and before getPrinterPixelSize, because both use oGIS.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable
    {
      // Prepares some data for rendering a 3-d marker as a six-sides regular prism.
      // @param _x the x coordinate in the GIS-reference system
      // @param _y the y coordinate in the GIS-reference system
      // @param _z1 the z (height) coordinate of the base
      // @param _z2 the z coordinate of the top   
      // @param _px One pixel size in GIS-reference system units
      // @param _siz the size of the marker in pixels
      // @param _po_color the marker color
      // @param _pardata the vertex array
      // @return the number of points in the _pardata array
      protected internal int makeDcr(
                     double         _x        ,
                     double         _y        ,
                     double         _z1       ,
                     double         _z2       ,
                     double         _px       ,
                     double         _siz      ,
                     uint           _po_color ,
          ref DRAROVEL_Renderer3DColorVertex[]  _pardata
      )
      {
         // Writes 13 base/top pairs, so 26 vertices, and returns 26. _pardata must already hold at
         // least 26 elements or an IndexOutOfRangeException is thrown; the array itself is never
         // replaced. The 12 distinct corners sit at offsets (±k,±0.5k), (±0.5k,±k), (0,±0.5k) and
         // (±0.5k,0) from the centre and are visited in one turn around it.
         int i;
         int j;
         double  k;

         // k is the marker half-extent in map units: _px 0.5 and _siz 10 give k 5, so with _x 100
         // and _y 200 the first corner is (95, 197.5).
         k = _px * _siz;

         i = 0;
         // markerLgth restarts at zero. Each later base vertex then adds its XY distance to the
         // previous base vertex. Every edge here has dx and dy of ±0.5k, so each adds about
         // 0.7071k and the 12 edges total about 8.485k (about 42.43 when k is 5).
         markerLgth = 0;

         // Each corner is stored twice with the same XY and colour, first at base height _z1 and
         // then at top height _z2. This keeps base and top vertices alternating through the array.
         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y - 0.5 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         i++;
         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y - 0.5 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 1
         _pardata[i].P.X = (float)(_x - 0.5 * k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         // Index i-2 is the previous base vertex. The distance is taken from the float values
         // already stored, so it carries float rounding.
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x - 0.5 * k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 2
         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y + 0.5 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y + 0.5 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 3
         _pardata[i].P.X = (float)(_x - 0.5 * k);
         _pardata[i].P.Y = (float)(_y + k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x - 0.5 * k);
         _pardata[i].P.Y = (float)(_y + k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 4
         _pardata[i].P.X = (float)(_x);
         _pardata[i].P.Y = (float)(_y + 0.5 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x);
         _pardata[i].P.Y = (float)(_y + 0.5 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 5
         _pardata[i].P.X = (float)(_x + 0.5 * k);
         _pardata[i].P.Y = (float)(_y + k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x + 0.5 * k);
         _pardata[i].P.Y = (float)(_y + k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 6
         _pardata[i].P.X = (float)(_x + k);
         _pardata[i].P.Y = (float)(_y + 0.5 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x + k);
         _pardata[i].P.Y = (float)(_y + 0.5 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 7
         _pardata[i].P.X = (float)(_x + 0.5 * k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x + 0.5 * k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 8
         _pardata[i].P.X = (float)(_x + k);
         _pardata[i].P.Y = (float)(_y - 0.5 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x + k);
         _pardata[i].P.Y = (float)(_y - 0.5 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 9
         _pardata[i].P.X = (float)(_x + 0.5 * k);
         _pardata[i].P.Y = (float)(_y - k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x + 0.5 * k);
         _pardata[i].P.Y = (float)(_y - k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 10
         _pardata[i].P.X = (float)(_x);
         _pardata[i].P.Y = (float)(_y - 0.5 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x);
         _pardata[i].P.Y = (float)(_y - 0.5 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 11
         _pardata[i].P.X = (float)(_x - 0.5 * k);
         _pardata[i].P.Y = (float)(_y - k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x - 0.5 * k);
         _pardata[i].P.Y = (float)(_y - k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 12
         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y - 0.5 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y - 0.5 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;

         // i has counted every written vertex, so the result is always 26.
         j = i;
         return j ;
      }

      // Prepares some data for rendering a 3-d marker as a cylinder-type object.
      // @param _x the x coordinate in the GIS-reference system
      // @param _y the y coordinate in the GIS-reference system
      // @param _z1 the z (height) coordinate of the base
      // @param _z2 the z coordinate of the top   
      // @param _px One pixel size in GIS-reference system units
      // @param _siz the size of the marker in pixels
      // @param _po_color the marker color
      // @param _pardata the vertex array
      // @return the number of points in the _pardata array
      protected internal int makeCir(
                     double         _x        ,
                     double         _y        ,
                     double         _z1       ,
                     double         _z2       ,
                     double         _px       ,
                     double         _siz      ,
                     uint           _po_color ,
          ref DRAROVEL_Renderer3DColorVertex[]  _pardata
      )
      {
         // Same pair layout as makeDcr, but with 9 pairs (18 vertices), so _pardata needs at least
         // 18 elements. The eight corners lie on a circle of radius k at 45° steps, starting at
         // (_x-k,_y) and passing (_x,_y+k), (_x+k,_y) and (_x,_y-k). The factor 0.707 approximates
         // cos 45°.
         int i;
         int j;
         double  k;

         k = _px * _siz;

         i = 0;
         // Each octagon edge, such as from (-k,0) to (-0.707k,0.707k), is about 0.7652k long. The
         // eight edges sum to about 6.12k, for example about 30.6 when k is 5.
         markerLgth = 0;

         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         i++;
         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 1
         _pardata[i].P.X = (float)(_x - 0.707 * k);
         _pardata[i].P.Y = (float)(_y + 0.707 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x - 0.707 * k);
         _pardata[i].P.Y = (float)(_y + 0.707 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 2
         _pardata[i].P.X = (float)(_x);
         _pardata[i].P.Y = (float)(_y + k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x);
         _pardata[i].P.Y = (float)(_y + k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 3
         _pardata[i].P.X = (float)(_x + 0.707 * k);
         _pardata[i].P.Y = (float)(_y + 0.707 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x + 0.707 * k);
         _pardata[i].P.Y = (float)(_y + 0.707 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 4
         _pardata[i].P.X = (float)(_x + k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x + k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 5
         _pardata[i].P.X = (float)(_x + 0.707 * k);
         _pardata[i].P.Y = (float)(_y - 0.707 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x + 0.707 * k);
         _pardata[i].P.Y = (float)(_y - 0.707 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 6
         _pardata[i].P.X = (float)(_x);
         _pardata[i].P.Y = (float)(_y - k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x);
         _pardata[i].P.Y = (float)(_y - k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 7
         _pardata[i].P.X = (float)(_x - 0.707 * k);
         _pardata[i].P.Y = (float)(_y - 0.707 * k);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x - 0.707 * k);
         _pardata[i].P.Y = (float)(_y - 0.707 * k);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 8
         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z1);
         _pardata[i].Color = _po_color;
         markerLgth = markerLgth + __Global.Sqrt(__Global.Sqr(_pardata[i].P.X - _pardata[i - 2].P.X) + __Global.Sqr(_pardata[i].P.Y - _pardata[i - 2].P.Y));
         i++;
         _pardata[i].P.X = (float)(_x - k);
         _pardata[i].P.Y = (float)(_y);
         _pardata[i].P.Z = (float)(_z2);
         _pardata[i].Color = _po_color;
         i++;
         //end triangle 9

         j = i;
         // Always 18, the number of vertices written.
         return j ;
      }

       public DRAROVEL_Renderer3DAbstract()
	   {
          // Every paint and resize flag starts false, so the first ReRender is not refused by the
          // inPaint guard.
          IsDisposing = false;

          oPolyRoof = null ;
          // The redraw timer is created disabled with interval 1500. OnRedrawTimer is attached
          // once here; whatever enables the timer later gets that handler without subscribing
          // again.
          RedrawTimer = new DRAROVEL_Timer();
          RedrawTimer.Interval = 1500;
          RedrawTimer.OnTimer += OnRedrawTimer;
          RedrawTimer.Enabled = false ;

          inPaint          = false ;
          inPaint1         = false ;

          windowSizeChanged = false ;
       }
	   /// <summary>
	   /// Subscribers are kept in RedrawRequested. Delegate.Combine appends a handler.
	   /// Delegate.Remove drops the last matching one, returns null once none are left, and leaves
	   /// the list unchanged for a handler that was never added.
	   /// </summary>
	   public event EventHandler UpdateEvent
	   {
		   add   {RedrawRequested = Delegate.Combine( RedrawRequested , value) as System.EventHandler ;}
		   remove{RedrawRequested = Delegate.Remove( RedrawRequested , value) as System.EventHandler ;}
	   }

        /// <summary>
        /// Always returns 0, whether the buffers were rebuilt, skipped by the inPaint guard, or
        /// skipped by generalLock.
        /// </summary>
        public int ReRender()
		{
			bool  bReinit = false ;
       int  res  ;

       res    = 0 ;
       bReinit = false;

       
            // The window-size check and reset3DEnvironment run before the inPaint guard, and both
            // are skipped when renderer3D is 4.
            if( renderer3D != 4 ) 
              if( checkWindowSize() ) {
		          reset3DEnvironment();
		          bReinit = true ;
		        }

          // Re-entry guard: a nested call returns at once and touches neither the hourglass nor
          // Repaint, so the outer call finishes the cycle alone.
          if( inPaint ) return res ;

            try // finally
            {

          inPaint  = true ;
               if (renderer3D != 4)
                    oGIS.HourglassPrepare();

          // This return sits inside the try, so the finally block still clears inPaint, releases
          // the hourglass and calls Repaint, even though no buffers were rebuilt.
          if( generalLock > 0 ) return res ;

			    // reRenderCall is true and lockReadingData is 0 only while
			    // prepareVertexBuffersToDraw runs. They are set back to 1 and false only after it
			    // returns normally.
			    reRenderCall   = true  ;
		        lockReadingData = 0     ;                        
		        prepareVertexBuffersToDraw() ;
		        lockReadingData = 1     ;                        
		        reRenderCall   = false ;
                // The pending-render flags are cleared only after a successful rebuild, so a call
                // skipped by the guards above leaves them set.
                bMustReRender   = false ;
                bPartialUpdate  = false ;

          res = 0 ;
        } // end try
            finally
            {
                // Runs after normal completion, the generalLock return and any exception. The
                // release uses the same renderer3D test as the prepare, so the hourglass calls
                // stay paired.
                inPaint = false;
               if (renderer3D != 4)
                    oGIS.HourglassRelease();
               Repaint();
            }

			return res ;
		}
       /// <summary>
       /// Stores the 2-D and 3-D viewers. oGIS is dereferenced by ReRender for the hourglass and by
       /// getPrinterPixelSize for PPI, so it must be set before either call.
       /// </summary>
       public void SetViewer(IGIS_Viewer _viewer2d, IGIS_Viewer3D _viewer3d)
       {
         oGIS        = _viewer2d ;
         oViewer     = _viewer3d ;
       }

       protected internal void lineBufPnts(
                      double _x1,
                      double _y1,
                      double _x2,
                      double _y2,
                      double _x3,
                      double _y3,
                      double _dis,
                      ref double _xl,
                      ref double _yl,
                      ref double _xr,
                      ref double _yr)
      {

         // Returns the left and right corners of a buffer of half-width _dis at the middle point
         // P2 of P1→P2→P3. Each side is found by intersecting the lines parallel to both segments,
         // or by offsetting P2 perpendicular to the chord P1→P3 when that intersection is
         // unreliable.
         double a, b, c, d, e, f;
         double g, h, i, j, k;
         int vex1, vex2;

         vex1 = 0;
         vex2 = 0;
         a = 0;
         b = 0;
         c = 0;
         d = 0;
         e = 0;
         f = 0;

         // For P1→P2 the slope is a. The segment midpoint is shifted by _dis along the left normal
         // (-dy,dx)/length to get intercept c of the left parallel y = a·x + c, and along the
         // opposite normal to get intercept d of the right parallel.
         if (_x1 != _x2)
         {
            a = (_y2 - _y1) / (_x2 - _x1);
            g = (_x1 + _x2) * 0.5;
            h = (_y1 + _y2) * 0.5;
            i = __Global.Sqrt((_x2 - _x1) * (_x2 - _x1) + (_y2 - _y1) * (_y2 - _y1));
            j = g - _dis * (_y2 - _y1) / i;
            k = h + _dis * (_x2 - _x1) / i;
            c = k - a * j;
            j = g + _dis * (_y2 - _y1) / i;
            k = h - _dis * (_x2 - _x1) / i;
            d = k - a * j;
            // A slope steeper than 10 is handled like a vertical segment, because the
            // slope-intercept form becomes unstable there.
            if (__Global.Abs(a) > 10) vex1 = 1;
         }
         else
            vex1 = 1;

         if (_x2 != _x3)
         {
            b = (_y3 - _y2) / (_x3 - _x2);
            g = (_x2 + _x3) * 0.5;
            h = (_y2 + _y3) * 0.5;
            i = __Global.Sqrt((_x3 - _x2) * (_x3 - _x2) + (_y3 - _y2) * (_y3 - _y2));
            j = g - _dis * (_y3 - _y2) / i;
            k = h + _dis * (_x3 - _x2) / i;
            e = k - b * j;
            j = g + _dis * (_y3 - _y2) / i;
            k = h - _dis * (_x3 - _x2) / i;
            f = k - b * j;
            if (__Global.Abs(b) > 10) vex2 = 1;
         }
         else
            vex2 = 1;

         // Intersection is used only when both slopes are moderate and differ by more than 0.15.
         // Example: P1(0,0), P2(10,0), P3(20,10), _dis 1 give a 0, c 1, d -1, b 1, e ≈ -8.586 and
         // f ≈ -11.414. That yields left (9.586, 1) and right (10.414, -1).
         if ( ((vex1 == 0) && (vex2 == 0)) && (__Global.Abs(a - b) > 0.15) )
         {
            _xl = (c - e) / (b - a);
            _yl = a * _xl + c;
            _xr = (d - f) / (b - a);
            _yr = a * _xr + d;
         }
         else
         {
            // Fallback for near-vertical or near-parallel segments: P2 is moved ±_dis along the
            // normal of P1→P3. When P1 equals P3, i becomes 1 to avoid dividing by zero, and since
            // both differences are then zero, all four outputs equal P2.
            i = __Global.Sqrt((_x3 - _x1) * (_x3 - _x1) + (_y3 - _y1) * (_y3 - _y1));
            if (i == 0) i = 1;
            _xl = _x2 - _dis * (_y3 - _y1) / i;
            _yl = _y2 + _dis * (_x3 - _x1) / i;
            _xr = _x2 + _dis * (_y3 - _y1) / i;
            _yr = _y2 - _dis * (_x3 - _x1) / i;
         }
      }

    

      // Prepares vertex buffer for LINE rendering.
      // @param _size Size of line
      // @param _k number of points in the buffer
      // @param _cbuffer the vertex buffer
      // @param _pardata the array of points in the 3D space
      // @param _px One pixel size in GIS-reference system units
      protected internal void make3dLine(
                       int _size,
                       int _k,
            ref DRAROVEL_Renderer3DColorVertex[]  _cbuffer,
            ref DRAROVEL_Renderer3DColorVertex[]  _pardata,
                       double    _px)
      {
         // Reads _pardata as base/top pairs along a polyline. _k is the entry count and is taken
         // to be even. Writes 2·_k+2 entries to _cbuffer, which must be at least that long. Front
         // indices hold the right pair at the first point and then the left pairs forward. Back
         // indices hold the right pairs in reverse, so the last two entries repeat the first two
         // and the wall ring closes.
         double r_w;
         int siz;
         int i;
         int k1;
         int k2;
         int k4;
         double x, y;
         double xpred, ypred;
         double xnext, ynext;
         double xl, yl, xr, yr;
         double dis;

         xl = 0;
         yl = 0;
         xr = 0;
         yr = 0;
         k4 = _k;
         // Fewer than two pairs (under 4 entries) leave _cbuffer untouched.
         if (k4 < 4) return;
         r_w = _px;
         siz = _size;
         // dis is the half-width in map units: _px 0.5 and _size 4 give dis 2.
         dis = 1.0 * r_w * siz;

         // k1 starts at the last index, 2·k4+1, and fills backwards. With k4 = 4 the front fills
         // indices 0..5 and the back fills 9..6, so the two halves meet exactly.
         k1 = k4 * 2 + 1; // n*2+1;
         k2 = -1;
         i = 0;
         bool bClosed;
         // The line counts as closed when the first and last entries match in X and Y; Z is
         // ignored here.
         if ((_pardata[0].P.X == _pardata[k4 - 1].P.X) && (_pardata[0].P.Y == _pardata[k4 - 1].P.Y))
             bClosed = true;
         else
             bClosed = false;
         // k2 walks pair starts in steps of two. The loop stops once k2 reaches k4-2, which is
         // right after the last-pair case has run.
         for(;;) {
           if ( k2 >= k4 - 2 ) break ;
            if (k2 == -1)
            {
               k2 = 0;
               ypred = _pardata[k2 + 1].P.Y;
               ynext = _pardata[k2 + 3].P.Y;
               xpred = _pardata[k2 + 1].P.X;
               xnext = _pardata[k2 + 3].P.X;
               // For a closed line, pardata[k4-3] is the point of the second-to-last pair. It is
               // the true predecessor of the first point, because the last pair duplicates the
               // first.
               if (bClosed) {
                           x = _pardata[k4 - 3].P.X;
                           y = _pardata[k4 - 3].P.Y;
               } else
               {
                  // For an open line, a virtual predecessor is made by reflecting the second point
                  // through the first. This keeps P1, P2 and P3 collinear, so the offset is
                  // perpendicular to the first segment.
                  x = 2.0 * xpred - xnext;
                  y = 2.0 * ypred - ynext;
               }

               lineBufPnts(x, y, xpred, ypred, xnext, ynext, dis,
			       ref xl, ref yl, ref xr, ref yr);
               // The first point emits four front entries (right base, right top, left base, left
               // top) and two back entries (right top at the last index, then right base). Z and
               // colour are copied from the source pair.
               _cbuffer[i].P.X = (float)xr;
               _cbuffer[i].P.Y = (float)yr;
               _cbuffer[i].P.Z = _pardata[k2].P.Z;
               _cbuffer[i].Color = _pardata[k2].Color;
               i++;
               _cbuffer[i].P.X = (float)xr;
               _cbuffer[i].P.Y = (float)yr;
               _cbuffer[i].P.Z = _pardata[k2 + 1].P.Z;
               _cbuffer[i].Color = _pardata[k2 + 1].Color;
               i++;
               _cbuffer[i].P.X = (float)xl;
               _cbuffer[i].P.Y = (float)yl;
               _cbuffer[i].P.Z = _pardata[k2].P.Z;
               _cbuffer[i].Color = _pardata[k2].Color;
               i++;
               _cbuffer[i].P.X = (float)xl;
               _cbuffer[i].P.Y = (float)yl;
               _cbuffer[i].P.Z = _pardata[k2 + 1].P.Z;
               _cbuffer[i].Color = _pardata[k2 + 1].Color;
               i++;
               _cbuffer[k1].P.X = (float)xr;
               _cbuffer[k1].P.Y = (float)yr;
               _cbuffer[k1].P.Z = _pardata[k2 + 1].P.Z;
               _cbuffer[k1].Color = _pardata[k2 + 1].Color;
               k1--;
               _cbuffer[k1].P.X = (float)xr;
               _cbuffer[k1].P.Y = (float)yr;
               _cbuffer[k1].P.Z = _pardata[k2].P.Z;
               _cbuffer[k1].Color = _pardata[k2].Color;
               k1--;
               // Setting k2 to -2 lets the shared increment below bring it back to 0. The next
               // pass therefore handles the pair at index 2 (or the last pair when k4 is 4).
               k2 = k2 - 2;
            }
            else if (k2 == k4 - 4)
            {
               xpred = _pardata[k2 + 1].P.X;
               ypred = _pardata[k2 + 1].P.Y;
               xnext = _pardata[k2 + 3].P.X;
               ynext = _pardata[k2 + 3].P.Y;
               // For a closed line the successor of the last point is pardata[3], the second
               // pair's point, since pair 0 equals the last pair.
               if (bClosed) {
                  x = _pardata[3].P.X;
                  y = _pardata[3].P.Y;
               } else
               {
                  // For an open line the successor is the previous point reflected through the
                  // last point.
                  x = 2.0 * xnext - xpred;
                  y = 2.0 * ynext - ypred;
               }

               lineBufPnts(xpred, ypred, xnext, ynext, x, y, dis,
			       ref xl, ref yl, ref xr, ref yr);
               _cbuffer[i].P.X = (float)xl;
               _cbuffer[i].P.Y = (float)yl;
               _cbuffer[i].P.Z = _pardata[k4 - 2].P.Z;
               _cbuffer[i].Color = _pardata[k4 - 2].Color;
               i++;
               _cbuffer[i].P.X = (float)xl;
               _cbuffer[i].P.Y = (float)yl;
               _cbuffer[i].P.Z = _pardata[k4 - 1].P.Z;
               _cbuffer[i].Color = _pardata[k4 - 1].Color;
               i++;
               _cbuffer[k1].P.X = (float)xr;
               _cbuffer[k1].P.Y = (float)yr;
               _cbuffer[k1].P.Z = _pardata[k4 - 1].P.Z;
               _cbuffer[k1].Color = _pardata[k4 - 1].Color;
               k1--;
               _cbuffer[k1].P.X = (float)xr;
               _cbuffer[k1].P.Y = (float)yr;
               _cbuffer[k1].P.Z = _pardata[k4 - 2].P.Z;
               _cbuffer[k1].Color = _pardata[k4 - 2].Color;
               k1--;
            }
            else
            {
               // Middle case: the offsets are computed at the pair starting at k2+2, using the
               // points of the pairs at k2, k2+2 and k2+4 as P1, P2 and P3.
               xpred = _pardata[k2 + 1].P.X;
               ypred = _pardata[k2 + 1].P.Y;
               xnext = _pardata[k2 + 3].P.X;
               ynext = _pardata[k2 + 3].P.Y;
               x = _pardata[k2 + 5].P.X;
               y = _pardata[k2 + 5].P.Y;
               lineBufPnts(xpred, ypred, xnext, ynext, x, y, dis,
			       ref xl, ref yl, ref xr, ref yr);
               _cbuffer[i].P.X = (float)xl;
               _cbuffer[i].P.Y = (float)yl;
               _cbuffer[i].P.Z = _pardata[k2 + 2].P.Z;
               _cbuffer[i].Color = _pardata[k2 + 2].Color;
               i++;
               _cbuffer[i].P.X = (float)xl;
               _cbuffer[i].P.Y = (float)yl;
               _cbuffer[i].P.Z = _pardata[k2 + 3].P.Z;
               _cbuffer[i].Color = _pardata[k2 + 3].Color;
               i++;
               _cbuffer[k1].P.X = (float)xr;
               _cbuffer[k1].P.Y = (float)yr;
               _cbuffer[k1].P.Z = _pardata[k2 + 3].P.Z;
               _cbuffer[k1].Color = _pardata[k2 + 3].Color;
               k1--;
               _cbuffer[k1].P.X = (float)xr;
               _cbuffer[k1].P.Y = (float)yr;
               _cbuffer[k1].P.Z = _pardata[k2 + 2].P.Z;
               _cbuffer[k1].Color = _pardata[k2 + 2].Color;
               k1--;
            }
            // After the last-pair case k2 becomes k4-2 and the next test ends the loop. With k4 =
            // 4 the passes are k2 -1 and then 0.
            k2 = k2 + 2;
         }
      }

     // Get a new point coordinates for position _pnt, rotated by angles _rx, _ry, _rz
     // and afterwards translated by vector _vec
     protected internal DRAROVEL_Point3D getNewPntPosition(
                    DRAROVEL_Point3D _pnt,
                    double _rx, double _ry, double _rz,
                    DRAROVEL_Point3D _vec)
     {
        // Sine and cosine of the three angles are computed once into the shared state, together
        // with the point. P3x, Y3v and v3Y then run in that order, and each result is copied back
        // into the state's X, Y and Z before the next call. Changing the order changes the result.
        // The translation by _vec is applied last.
        RotationState sinCosAngles = default(RotationState);
        DRAROVEL_Point3D res, r1;

        __Global.SinCos(_rx, ref sinCosAngles.SinAngle1, ref sinCosAngles.CosAngle1);
        __Global.SinCos(_ry, ref sinCosAngles.SinAngle2, ref sinCosAngles.CosAngle2);
        __Global.SinCos(_rz, ref sinCosAngles.SinAngle3, ref sinCosAngles.CosAngle3);
        sinCosAngles.X = _pnt.X;
        sinCosAngles.Y = _pnt.Y;
		sinCosAngles.Z = _pnt.Z;

		r1 = P3x(ref sinCosAngles);
		sinCosAngles.X = r1.X;
        sinCosAngles.Y = r1.Y;
		sinCosAngles.Z = r1.Z;

		r1 = Y3v(ref sinCosAngles);
		sinCosAngles.X = r1.X;
        sinCosAngles.Y = r1.Y;
		sinCosAngles.Z = r1.Z;

        r1 = v3Y(ref sinCosAngles);
        r1.X = r1.X + _vec.X;
        r1.Y = r1.Y + _vec.Y;
        r1.Z = r1.Z + _vec.Z;
        res = r1;
        return res ;
     }
     // Check if window size changed.
     // @return true if size changed , false otherwise
     protected internal bool checkWindowSize()
     {
        bool  bNewSize ;

        // Only compares the current size with the stored old one and never updates the old values.
        // It keeps returning true, and ReRender keeps calling reset3DEnvironment, until the old
        // values are changed.
        if ((oldwindowWidth != windowWidth) || (oldwindowHeight != windowHeight))
           bNewSize = true;
        else
           bNewSize = false;

        return bNewSize ;
     }

     // Transforms 32bit (uint) color value to to two-dimensional texture coordinates.
     // @param _cl given color
     // @param _t1 first part of texture coordinate
     // @param _t2 second part of texture coordinate
     protected internal void colorToTexture(
                   uint   _cl,
         ref float  _t1,
         ref float  _t2)
     {
        byte  rc1, gc1, bc1;
        int  tx, tx1, tx2;

        // Each 8-bit channel is quantised to 0..63. For example, 0x00FF8040 gives r 63, g 32 and b
        // 16. Bits 24..31 are ignored.
        rc1 = (byte)__Global.TruncS((int)(_cl >> 16 & 255) / 4.0);
        gc1 = (byte)__Global.TruncS((int)(_cl >> 8 & 255) / 4.0);
        bc1 = (byte)__Global.TruncS((int)(_cl >> 0 & 255) / 4.0);
        // tx ranges over 0..262143, which is exactly 512·512 cells. The example gives tx 67647,
        // row 132 and column 63, so _t1 ≈ 0.2588 and _t2 ≈ 0.1240. The half-cell offset aims at
        // each cell's centre.
        tx = rc1 + gc1 * 64 + bc1 * 4096;
        tx1 = tx / 512;
        tx2 = tx % 512;
        _t1 = (float)((0.5 + tx1) / 512.0);
        _t2 = (float)((0.5 + tx2) / 512.0);

     }
     // Calculates the unit of length in pixel on printer output surface
     // @param _radius the distance between the object and the camera
     // @return the unit of length in pixel
     protected internal double getPrinterPixelSize(
                   double     _radius)
     {
        double pRes ;

        // Map units per screen pixel at distance _radius. A 45° half angle, _radius 1000 and
        // windowHeight 500 give 2.0. A windowHeight of 0 gives an infinite or NaN result rather
        // than an exception.
        pRes = (_radius * __Global.Tan(__Global.DegToRad(cameraHalfViewAngle))) / windowHeight;
        if ( printBmpImgSize != 0 )
        {
           // Rescales for bitmap printing against a 4096 reference, the bitmap PPI relative to 600
           // and the viewer PPI relative to 96. Example: 2.0 with printBmpOutSize.Y 2048,
           // printBmpPPI 300 and oGIS.PPI 96 gives 3.6, then 1.8, then 1.8.
           pRes = 0.9 * (pRes * 4096 / printBmpOutSize.Y) ;
           pRes = pRes * printBmpPPI / 600 ;
           pRes = pRes * 96 / oGIS.PPI ;
        }

        return pRes ;
     }

     // Sets default z coordinate value.
     protected internal void setDefaultZ()
     {
        // Example: zScaleFactor 2, zMin 100, zLevel 20 and zUnit 1 give defaultZ 160.
        defaultZ = (float)(zScaleFactor * (zMin - zLevel) / zUnit);
     }
     // Sets the level of detail for the DEM frame size.
     protected internal void setLod()
     {
        // Finds the smallest power of two such that demFrameSize divided by it is below 256,
        // leaving lodStep as that power. Example: demFrameSize 1000 tries steps 1, 2 and 4 and
        // stops at 4, since 250 < 256.
        lod = 0;
        do
        {
           lodStep = (int)__Global.TruncS(__Global.Power(2, lod * 1.0));
           lod     = lod + 1;
        } while (!((double)demFrameSize / lodStep < 256));
        // The loop leaves lod one past the last exponent, so this brings it back; with 1000, lod
        // is 2 and lodStep is 4. Any frame size up to 255 gives lod 0 and lodStep 1.
        lod--;
     }

   } // end of DRAROVEL_Renderer3DAbstract
} // end of namespace LorlaRel.NDK
