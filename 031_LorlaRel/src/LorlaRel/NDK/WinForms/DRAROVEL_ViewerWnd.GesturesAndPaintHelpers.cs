using System;
using System.Drawing;
using AlphaMode = SharpDX.Direct2D1.AlphaMode;
using PixelFormat = SharpDX.Direct2D1.PixelFormat;
using BitmapProperties = SharpDX.Direct2D1.BitmapProperties;

using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.SharpDX;
using LorlaRel.NDK.SkiaSharp;

namespace LorlaRel.NDK.WinForms
{
    public partial class DRAROVEL_ViewerWnd
    {

        /// <summary>
        /// Handler for gestures.
        /// </summary>
        /// <param name="_gesture">gesture data</param>
        internal static void K6Ja(
            ref DRAROVEL_ViewerWnd.Fm7 _gesture
        ) {
             // Handles a zoom-and-pan gesture. gi.ullArguments carries the current finger
             // distance; gestureDistance holds the distance from the previous message, so the ratio between
             // them is the step zoom factor.
             int dX, dY      ;
             double Z_Factor ;
             Point ptclient = new Point();

             // Messages that arrive while the viewer has no active gesture are dropped and leave
             // the stored points untouched.
             if( !_gesture.ud.helper.GestureActive() )
                 return;

             dX = 0;
             dY = 0;
             ptclient.X = (int)_gesture.gi.ptsLocation.x;
             ptclient.Y = (int)_gesture.gi.ptsLocation.y;
             // ptsLocation is in screen coordinates, while the stored points and canvas bounds are
             // in client coordinates.
             ptclient = _gesture.ud.PointToClient( ptclient );

            if ( (_gesture.ud.mousePosition.X != ptclient.X) || (_gesture.ud.mousePosition.Y != ptclient.Y) )
            {
                // The pan delta is taken only while the point lies inside the canvas in unscaled
                // units (size divided by ControlCanvasScale); outside it dX and dY stay 0, so only
                // zoom applies.
                if ( ptclient.X >= 0 && ptclient.Y >= 0 && ptclient.X <= (double)_gesture.ud.ControlCanvasWidth()  / (double)_gesture.ud.ControlCanvasScale() &&
                                                           ptclient.Y <= (double)_gesture.ud.ControlCanvasHeight() / (double)_gesture.ud.ControlCanvasScale()) {
                    dX = _gesture.ud.mousePosition.X - ptclient.X;
                    dY = _gesture.ud.mousePosition.Y - ptclient.Y;
                }
            }

            // Any movement in this gesture must not later be reported as a long tap.
            _gesture.ud.helper.GestureCancelLongTap();


             // lastMousePosition set to int.MinValue marks that no earlier message exists in this gesture, so
             // the first message only records the start state.
             if ( (_gesture.ud.lastMousePosition.X != int.MinValue) && (_gesture.ud.lastMousePosition.Y != int.MinValue) ) {

                    if ( _gesture.ud.View3D )
                    {
                        // In 3D the raw distance ratio is passed on, e.g. 220 / 200 gives 1.1.
                        Z_Factor = (uint)_gesture.gi.ullArguments / (double)_gesture.ud.gestureDistance;
                        _gesture.ud.oViewer3D.DoGesture(
                            (short)dX,
                            (short)dY,
                            (short)ptclient.X,
                            (short)ptclient.Y,
                            Z_Factor,
                            0,
                            0,
                            0
                        );
                    }
                    else
                    {
                        if( ( dX!= 0 ) || ( dY != 0 ) )
                            _gesture.ud.helper.DoDrag(
                                RTL.__Global.RoundS(dX * _gesture.ud.ControlCanvasScale()),
                                RTL.__Global.RoundS(dY * _gesture.ud.ControlCanvasScale())
                                                  );
                        // In 2D the ratio is squared before zooming, e.g. 220 / 200 = 1.1 gives a
                        // zoom of 1.21. A factor of exactly 1.0 skips the zoom call.
                        Z_Factor = Math.Pow( (uint)_gesture.gi.ullArguments / (double)_gesture.ud.gestureDistance,
                                  2) ;
                        if( Z_Factor != 1.0)
                            _gesture.ud.helper.DoZoom(
                                RTL.__Global.RoundS(ptclient.X * _gesture.ud.ControlCanvasScale()),
                                RTL.__Global.RoundS(ptclient.Y * _gesture.ud.ControlCanvasScale()),
                                Z_Factor,
                                false,
                                true
                            ) ;
                    }
                // Stores the current distance as the base for the next message's ratio. This
                // happens only after a previous message exists.
                _gesture.ud.gestureDistance = (int)_gesture.gi.ullArguments ;
            }

            // The previous point becomes the last point, which removes the int.MinValue "first
            // message" mark.
            _gesture.ud.lastMousePosition.X = _gesture.ud.mousePosition.X ;
            _gesture.ud.lastMousePosition.Y = _gesture.ud.mousePosition.Y ;

            // Subtracting the delta moves mousePosition to the new client point. When the point was outside
            // the canvas, mousePosition stays where it was.
            _gesture.ud.mousePosition.X = _gesture.ud.mousePosition.X - dX ;
            _gesture.ud.mousePosition.Y = _gesture.ud.mousePosition.Y - dY ;

        }

        /// <summary>
        /// Handler for gestures.
        /// </summary>
        /// <param name="_gesture">gesture data</param>
        internal static void M6JT(
            ref DRAROVEL_ViewerWnd.Fm7 _gesture
        ) {
            // Handles a pan gesture. In 3D, an ullArguments of 0 sends the move as a drag; any
            // other value sends it in the rotation slots of DoGesture.
            Point  pt_curr ;
            Point ptclient = new Point();

             if( !_gesture.ud.helper.GestureActive() )
                 return;

            ptclient.X = (int)_gesture.gi.ptsLocation.x;
            ptclient.Y = (int)_gesture.gi.ptsLocation.y;

            pt_curr = _gesture.ud.PointToClient( ptclient ) ;

            // A point outside the canvas ends the handler early and updates none of the stored
            // points.
            if ( !( pt_curr.X >= 0 && pt_curr.Y >= 0 &&
                    pt_curr.X <= (double)_gesture.ud.ControlCanvasWidth()  / (double)_gesture.ud.ControlCanvasScale() &&
                    pt_curr.Y <= (double)_gesture.ud.ControlCanvasHeight() / (double)_gesture.ud.ControlCanvasScale() )
               )
            return;

            if ( (_gesture.ud.lastMousePosition.X != int.MinValue) && (_gesture.ud.lastMousePosition.Y != int.MinValue) ) {
                if ( _gesture.ud.View3D )
                {
                    if ( _gesture.gi.ullArguments == 0 )
                        _gesture.ud.oViewer3D.DoGesture(
                            (short)(_gesture.ud.mousePosition.X - pt_curr.X),
                            (short)(_gesture.ud.mousePosition.Y - pt_curr.Y),
                            0,0,1.0,0,0,0
                        );
                    else
                        _gesture.ud.oViewer3D.DoGesture(
                            0,0,0,0,1.0,
                            (short)(pt_curr.X - _gesture.ud.mousePosition.X),
                            (short)(pt_curr.Y - _gesture.ud.mousePosition.Y),
                            1.0
                        );
                }
                else
                    _gesture.ud.helper.DoDrag(
                            RTL.__Global.RoundS((_gesture.ud.mousePosition.X - pt_curr.X) * _gesture.ud.ControlCanvasScale()),
                            RTL.__Global.RoundS((_gesture.ud.mousePosition.Y - pt_curr.Y) * _gesture.ud.ControlCanvasScale())
                    );
            }

            _gesture.ud.lastMousePosition.X = _gesture.ud.mousePosition.X;
            _gesture.ud.lastMousePosition.Y = _gesture.ud.mousePosition.Y;

            _gesture.ud.mousePosition.X = pt_curr.X;
            _gesture.ud.mousePosition.Y = pt_curr.Y;

        }

        /// <summary>
        /// Handler for gestures.
        /// </summary>
        /// <param name="_gesture">gesture data</param>
        internal static void d6JS(
            ref DRAROVEL_ViewerWnd.Fm7 _gesture
        ) {
            // Ends the gesture. In 2D it then animates a fit to the screen and schedules a
            // repaint. Nothing happens when no gesture is active.
            if ( _gesture.ud.helper.GestureActive() )
            {
                if ( _gesture.ud.View3D )
                {
                    _gesture.ud.oViewer3D.GestureEnd();
                }
                _gesture.ud.helper.GestureEnd(true) ;
                if( !_gesture.ud.View3D ) {
                    _gesture.ud.helper.FitScreenAnimation() ;
                    _gesture.ud.helper.UpdateDelayed() ;
                }
            }
        }

        /// <summary>
        /// Draws an XOR rubber-band rectangle. Width and height may be negative when the drag went
        /// left or up; they are normalized so x,y is the top-left corner.
        /// </summary>
        internal void F6JW(
            int x,
            int y,
            int width,
            int height
        )
        {
            if( IsEmpty ) return ;
            // On a leftward drag the anchor is clamped to the right client edge. On a rightward
            // drag a 0 coordinate becomes 1.
            if( width < 0 )
            {
                if( x > ClientRectangle.Right )
                    x = ClientRectangle.Right ;
            }
            else
            if( x == 0 ) x = 1 ;

            if( height < 0 )
            {
                if( y > ClientRectangle.Bottom )
                    y = ClientRectangle.Bottom ;
            }
            else
            if( y== 0 ) y = 1 ;

            // Example: x=100, width=-30 becomes x=70, width=30.
            if( width < 0 )
            {
                x = x + width ;
                width = LorlaRel.RTL.__Global.Abs(width) ;
            }
            if( height < 0 )
            {
                y = y + height ;
                height = LorlaRel.RTL.__Global.Abs(height) ;
            }

            Internal.sma.I6Ze( this, x, y,
                        width, height, drawingColor1
                     );
        }

        /// <summary>
        /// Draws an XOR line between two client points in colour drawingColor1.
        /// </summary>
        internal void j6Jq(
            int _x1,
            int _y1,
            int _x2,
            int _y2
        )
        {
            Internal.sma.A6Za( this, _x1, _y1,
                        _x2, _y2, drawingColor1
                     );
        }

        /// <summary>
        /// True only for a live Direct2D bitmap with a positive size.
        /// </summary>
        internal static bool j6Jl(
                          ref DRAROVEL_ViewerWnd.vmv _paint,
                          global::SharpDX.Direct2D1.Bitmap _bitmap
        ) {
            return
                _bitmap != null &&
                !_bitmap.IsDisposed &&
                ( _bitmap.Size.Width > 0 ) && ( _bitmap.Size.Height > 0 ) ;

        }

        internal static bool L6J5(
                          ref DRAROVEL_ViewerWnd.vmv _paint,
                          System.Drawing.Bitmap _bitmap
        ) {
            return
                _bitmap != null              &&
                _bitmap.Width > 0 && _bitmap.Height > 0 ;
        }

        internal static bool G6Jh(
                          ref DRAROVEL_ViewerWnd.vmv _paint,
                          DRAROVEL_Bitmap _bitmap
        ) {
            return
                _bitmap != null              &&
                _bitmap.Width > 0 && _bitmap.Height > 0 ;
        }

        /// <summary>
        /// Builds a Direct2D bitmap from a GDI+ bitmap. Pixels are first converted to premultiplied
        /// 32bpp ARGB to match B8G8R8A8 with premultiplied alpha.
        /// </summary>
        internal static global::SharpDX.Direct2D1.Bitmap E6J0(
                          ref DRAROVEL_ViewerWnd.vmv _paint,
                          global::SharpDX.Direct2D1.RenderTarget _target,
                          System.Drawing.Bitmap _bitmap
        ) {
            byte[] pallete = null ;
            System.Drawing.Bitmap tmp;
            if ( _bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppPArgb )
                tmp = _bitmap;
            else
                tmp = _bitmap.Clone(new System.Drawing.Rectangle(0,0,_bitmap.Width,_bitmap.Height),System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            BitmapProperties properties ;

            // Allocates 4 bytes per pixel for Width*Height. The copy below moves Height*Stride
            // bytes, and for 32bpp the stride is Width*4.
            int size = 4 * tmp.Width * _bitmap.Height ;
            Array.Resize <byte>(ref pallete, size ) ;

            var data = tmp.LockBits(new System.Drawing.Rectangle(0,0,tmp.Width,tmp.Height) , System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
            System.Runtime.InteropServices.Marshal.Copy( data.Scan0, pallete, 0, tmp.Height*data.Stride );
            tmp.UnlockBits(data);

            // Only the temporary clone is freed; a caller's bitmap that is already PArgb is reused
            // as it is.
            if( _bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppPArgb )
            {
                object obj = tmp;
                LorlaRel.RTL.__Global.FreeObject(
                    ref obj
                );
                tmp = (System.Drawing.Bitmap) obj;
            }

            properties = new BitmapProperties(
                new PixelFormat(
                    global::SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                    AlphaMode.Premultiplied
                )
            );
            global::SharpDX.Direct2D1.Bitmap dx_bmp = new global::SharpDX.Direct2D1.Bitmap(
                _target,
                new global::SharpDX.Size2(
                   Convert.ToInt32(_bitmap.Width),
                   Convert.ToInt32(_bitmap.Height)
                                   ),
                properties
                                                    ) ;
            // The source pitch is 4*Width bytes per row.
            dx_bmp.CopyFromMemory(pallete, 4 * _bitmap.Width);
            Array.Resize <byte>(ref pallete, 0 ) ;
            return dx_bmp ;
        }

        /// <summary>
        /// Prepares and runs one paint pass of the top layer. It returns true when the caller must
        /// present the full bitmap, which is when neither the direct DirectX nor the direct Skia
        /// mode was used.
        /// </summary>
        internal static bool D6J4(
                          ref DRAROVEL_ViewerWnd.vmv _paint
        ) {
            bool use_full = false;
            // bInOwnPaint guards against running again while painting; bFlashing allows it.
            if ( _paint.ue.bInOwnPaint && !_paint.ue.bFlashing )
                return use_full;
            _paint.ue.bInOwnPaint = true;

            if( ( _paint.ue.useDirectX && _paint.ue.bTopmostOnTarget ) )
                _paint.ue.renderContextTopmost.AssignDrawContext(
                    _paint.ue.d2dFactory,
                    _paint.rt,
                    null
                );
            else
            if( ( _paint.ue.useSkia && _paint.ue.bTopmostOnCanvas ) )
                _paint.ue.renderContextTopmost.AssignDrawContext(
                    null,
                    _paint.skcnv,
                    null
                );
            else
            {
                // A base map whose size no longer matches the viewer is cleared so that a
                // correctly sized one is assigned below.
                if( ( _paint.ue.renderContextTopmost.BaseMap != null ) )
                {
                    if( _paint.ue.renderContextTopmost.BaseMap is global::SharpDX.Direct2D1.Bitmap )
                    {
                        if( ( ( _paint.ue.renderContextTopmost.BaseMap as global::SharpDX.Direct2D1.Bitmap ).Size.Width  != _paint.ue.Width  ) ||
                            ( ( _paint.ue.renderContextTopmost.BaseMap as global::SharpDX.Direct2D1.Bitmap ).Size.Height != _paint.ue.Height )
                          )
                            _paint.ue.renderContextTopmost.Clear();
                    }
                    else
                    if(
                            !_paint.ue.oRenderer.OnPaintClearTopContextBaseMap(
                                                _paint.ue.renderContextTopmost,
                                                _paint.ue.Width,
                                                _paint.ue.Height
                                            )
                        )
                    if( ( ( _paint.ue.renderContextTopmost.BaseMap as System.Drawing.Bitmap ).Width  != _paint.ue.Width  ) ||
                        ( ( _paint.ue.renderContextTopmost.BaseMap as System.Drawing.Bitmap ).Height != _paint.ue.Height )
                      )
                        _paint.ue.renderContextTopmost.Clear();
                }

                // An existing base map is reused but wiped, so stale pixels from the last pass do
                // not show through.
                if( _paint.ue.renderContextTopmost.BaseMap == null )
                    _paint.ue.renderContextTopmost.AssignBaseMap(
                        null,
                        true
                    );
                else
                if( _paint.ue.renderContextTopmost.BaseMap is global::SharpDX.Direct2D1.Bitmap )
                    t6JK( ref _paint,
                                   _paint.ue.renderContextTopmost.BaseMap as global::SharpDX.Direct2D1.Bitmap
                    );
                else
                if(
                    !_paint.ue.oRenderer.OnPaintClearBitmap(
                        _paint.ue.renderContextTopmost.BaseMap
                    )
                )
                    LorlaRel.RTL.__Global.ClearRendererTransparentBitmap(
                        _paint.ue.renderContextTopmost.BaseMap as System.Drawing.Bitmap
                    ) ;

                if( _paint.ue.useDirectX )
                    _paint.ue.renderContextTopmost.AssignDrawContext(
                        _paint.ue.d2dFactory,
                        null,
                        _paint.rt
                    );
            }

            if ( _paint.ue.bTopmostLabels )
                _paint.ue.renderContextTopmost.AssignLabels(
                    null,
                    true
                );
            else
                _paint.ue.renderContextTopmost.AssignLabels( null, false );

            // The outer finally always clears the draw context and resets the reentry flag, even
            // if context creation or drawing throws.
            try
            {
                _paint.ue.oRenderer.ReleaseContext() ;

                if     ( _paint.ue.useDirectX )
                    ( _paint.ue.oRenderer as LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX ).CreateContextEx(
                        _paint.ue as IGIS_ViewerParent,
                        _paint.ue.oVwr as LorlaRel.NDK.IGIS_Viewer,
                        _paint.ue.renderContextTopmost,
                        LorlaRel.RTL.__Global.Point(0, 0),
                        _paint.ue.Width,
                        _paint.ue.Height,
                        _paint.ue.PPI,
                        _paint.ue.FontScale
                    ) ;
                else if( _paint.ue.useSkia )
                        _paint.ue.oRenderer.OnPaintCreateContextEx(
                            _paint.ue as IGIS_ViewerParent,
                            _paint.ue.oVwr as LorlaRel.NDK.IGIS_Viewer,
                            _paint.ue.renderContextTopmost,
                            LorlaRel.RTL.__Global.Point(0, 0),
                            _paint.ue.Width,
                            _paint.ue.Height,
                            _paint.ue.PPI,
                            _paint.ue.FontScale
                        ) ;
                else
                    _paint.ue.oRenderer.CreateContext(
                        _paint.ue as IGIS_ViewerParent,
                        _paint.ue.oVwr as LorlaRel.NDK.IGIS_Viewer,
                        _paint.ue.renderContextTopmost,
                        LorlaRel.RTL.__Global.Point(0, 0),
                        _paint.ue.Width,
                        _paint.ue.Height,
                        _paint.ue.PPI,
                        _paint.ue.FontScale
                    ) ;

                // The inner finally runs FOnAfterUpdate and EndPaintInternal even when drawing
                // fails, keeping the begin and end calls paired.
                try
                {
                    // Label collision registration is reset before each pass.
                    _paint.ue.oVwr.LabelsReg.Reset();

                    _paint.ue.oRenderer.BeforeDraw() ;

                    _paint.ue.oVwr.BeginPaintInternal();

                    if ( _paint.ue.FOnBeforeUpdate != null )
                        _paint.ue.FOnBeforeUpdate(
                            _paint.ue as Object,
                            new DRAROVEL_RendererEventArgs(
                                 _paint.ue.oRenderer, DRAROVEL_DrawMode.Top )
                        );

                    if ( _paint.ue.FOnUpdate != null )
                        _paint.ue.FOnUpdate(
                           _paint.ue as Object,
                           new DRAROVEL_RendererEventArgs(
                               _paint.ue.oRenderer, DRAROVEL_DrawMode.Top
                           )
                       );
                    else
                        _paint.ue.Draw( _paint.ue.oRenderer, DRAROVEL_DrawMode.Top ) ;
                }
                finally
                {
                    if ( _paint.ue.FOnAfterUpdate != null )
                        _paint.ue.FOnAfterUpdate(
                            _paint.ue as Object,
                            new DRAROVEL_RendererEventArgs(
                                _paint.ue.oRenderer, DRAROVEL_DrawMode.Top
                            )
                        );
                    _paint.ue.oVwr.EndPaintInternal();
                    _paint.ue.oRenderer.AfterDraw() ;

                    if ( !( _paint.ue.useDirectX && _paint.ue.bTopmostOnTarget ) &&
                         !( _paint.ue.useSkia && _paint.ue.bTopmostOnCanvas )
                       )
                        use_full = true ;
                }
            }
            finally
            {
                _paint.ue.renderContextTopmost.ClearDrawContext() ;
                _paint.ue.bInOwnPaint = false;
            }
            return use_full;
        }

        /// <summary>
        /// Clears a Direct2D bitmap by copying an all-zero buffer of Width*Height*4 bytes over it.
        /// </summary>
        internal static void t6JK(
                          ref DRAROVEL_ViewerWnd.vmv _paint,
                          global::SharpDX.Direct2D1.Bitmap _bitmap
        ) {
            byte[] pallette = null ;
            int size = 4 * Convert.ToInt32(_bitmap.Size.Width) * Convert.ToInt32(_bitmap.Size.Height);

            Array.Resize <byte>(ref pallette, size ) ;
            try
            {
                _bitmap.CopyFromMemory(pallette, 4 * Convert.ToInt32(_bitmap.Size.Width));
            }
            finally
            {
                Array.Resize <byte>(ref pallette, 0 ) ;
            }
        }

        internal static DRAROVEL_RendererAbstract q6Jg(
        ) {
            DRAROVEL_RendererAbstract rendererSkiaSharp = new DRAROVEL_RendererSkiaSharp();

            return rendererSkiaSharp;
        }

        internal static DRAROVEL_RendererAbstract M6JV(
        ) {
            DRAROVEL_RendererAbstract renderer = new DRAROVEL_RendererSharpDX();

            return renderer;
        }

        /// <summary>
        /// Gesture handler data.
        /// </summary>
        internal struct Fm7
        {
            public DRAROVEL_ViewerWnd ud;
            public GESTUREINFO gi;
        }

        /// <summary>
        /// Paint data for the GDI+ path.
        /// </summary>
        internal struct Imf
        {
            public DRAROVEL_ViewerWnd uc;
            public System.Drawing.Bitmap bmp;
            public bool _full;
            public System.Drawing.Graphics grph;
        }

        /// <summary>
        /// Base map storage flags.
        /// </summary>
        internal struct dml
        {
            public bool[] basemap_store;
        }

        /// <summary>
        /// Resource access data.
        /// </summary>
        internal struct imE
        {
            public System.Resources.ResourceManager resource_man;
            public DRAROVEL_ViewerWnd ub;
        }

        /// <summary>
        /// Paint data for the renderer path.
        /// </summary>
        internal struct vmv
        {
            public DRAROVEL_ViewerWnd ue;
            public global::SharpDX.Direct2D1.RenderTarget rt;
            public object skcnv;
        }
    }
}
