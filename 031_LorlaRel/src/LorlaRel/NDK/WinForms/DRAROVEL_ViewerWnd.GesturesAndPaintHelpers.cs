/*
 * Provides DRAROVEL_ViewerWnd helpers for touch gestures, rubber-band frame and line drawing,
 * Direct2D bitmaps and painting the topmost layer. The zoom and pan handlers share mousePosition,
 * lastMousePosition and gestureDistance on the window. An int.MinValue lastMousePosition means
 * there is no earlier step. Each later step becomes a drag or zoom on the 2D helper, or a
 * DoGesture call on the 3D viewer. paintTopmost chooses where the topmost layer is drawn, builds a
 * renderer context on it, runs the update events or Draw, and reports whether a separate layer
 * bitmap was used.
 */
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
        internal static void gestureZoom(
            ref DRAROVEL_ViewerWnd.gestureStepData _gesture
        ) {
             // Handles a zoom-and-pan gesture. gi.ullArguments carries the current finger
             // distance; gestureDistance holds the distance from the previous message, so the ratio between
             // them is the step zoom factor.
             int dX, dY      ;
             double Z_Factor ;
             Point ptclient = new Point();

             // Steps that arrive while the helper reports no active gesture are ignored, and all
             // stored positions stay untouched.
             if( !_gesture.wnd.helper.GestureActive() )
                 return;

             dX = 0;
             dY = 0;
             // ptsLocation holds screen coordinates, and PointToClient turns them into client
             // coordinates of the viewer.
             ptclient.X = (int)_gesture.gi.ptsLocation.x;
             ptclient.Y = (int)_gesture.gi.ptsLocation.y;
             ptclient = _gesture.wnd.PointToClient( ptclient );

            // dX and dY stay 0 unless the point moved and lies inside the canvas.
            // ControlCanvasWidth and ControlCanvasHeight divided by ControlCanvasScale give the
            // canvas size in client units.
            if ( (_gesture.wnd.mousePosition.X != ptclient.X) || (_gesture.wnd.mousePosition.Y != ptclient.Y) )
            {
                if ( ptclient.X >= 0 && ptclient.Y >= 0 && ptclient.X <= (double)_gesture.wnd.ControlCanvasWidth()  / (double)_gesture.wnd.ControlCanvasScale() &&
                                                           ptclient.Y <= (double)_gesture.wnd.ControlCanvasHeight() / (double)_gesture.wnd.ControlCanvasScale()) {
                    // The delta is previous minus current, so a finger moving right by 10 gives dX
                    // = -10.
                    dX = _gesture.wnd.mousePosition.X - ptclient.X;
                    dY = _gesture.wnd.mousePosition.Y - ptclient.Y;
                }
            }

            // Any pending long tap is cancelled on every active zoom step, including the first.
            _gesture.wnd.helper.GestureCancelLongTap();


             // lastMousePosition set to int.MinValue marks that no earlier message exists in this gesture, so
             // the first message only records the start state.
             if ( (_gesture.wnd.lastMousePosition.X != int.MinValue) && (_gesture.wnd.lastMousePosition.Y != int.MinValue) ) {

                    // The same distance ratio drives both branches: 3D receives it as it is, while
                    // 2D squares it. With a previous distance of 100 and a current one of 120, 3D
                    // gets 1.2 and 2D gets 1.44. The (uint) cast keeps only the low 32 bits of
                    // ullArguments. The division is done in double, so a gestureDistance of 0
                    // gives infinity, or NaN when ullArguments is also 0, rather than an
                    // exception.
                    if ( _gesture.wnd.View3D )
                    {
                        Z_Factor = (uint)_gesture.gi.ullArguments / (double)_gesture.wnd.gestureDistance;
                        _gesture.wnd.oViewer3D.DoGesture(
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
                        // The drag is converted from client to canvas units: with
                        // ControlCanvasScale 1.5, dX = 10 becomes 15.
                        if( ( dX!= 0 ) || ( dY != 0 ) )
                            _gesture.wnd.helper.DoDrag(
                                RTL.__Global.RoundS(dX * _gesture.wnd.ControlCanvasScale()),
                                RTL.__Global.RoundS(dY * _gesture.wnd.ControlCanvasScale())
                                                  );
                        Z_Factor = Math.Pow( (uint)_gesture.gi.ullArguments / (double)_gesture.wnd.gestureDistance,
                                  2) ;
                        // An exact factor of 1.0, meaning the finger distance did not change,
                        // skips the zoom call. The zoom centre is the client point scaled to
                        // canvas units.
                        if( Z_Factor != 1.0)
                            _gesture.wnd.helper.DoZoom(
                                RTL.__Global.RoundS(ptclient.X * _gesture.wnd.ControlCanvasScale()),
                                RTL.__Global.RoundS(ptclient.Y * _gesture.wnd.ControlCanvasScale()),
                                Z_Factor,
                                false,
                                true
                            ) ;
                    }
                // The current distance becomes the reference for the next step; on the first step
                // it is not updated here.
                _gesture.wnd.gestureDistance = (int)_gesture.gi.ullArguments ;
            }

            // The old position is saved first. After the first step this also replaces the
            // int.MinValue marker, as long as mousePosition itself is not int.MinValue.
            _gesture.wnd.lastMousePosition.X = _gesture.wnd.mousePosition.X ;
            _gesture.wnd.lastMousePosition.Y = _gesture.wnd.mousePosition.Y ;

            // Subtracting the delta moves mousePosition to the new client point. When the point was outside
            // the canvas, mousePosition stays where it was.
            _gesture.wnd.mousePosition.X = _gesture.wnd.mousePosition.X - dX ;
            _gesture.wnd.mousePosition.Y = _gesture.wnd.mousePosition.Y - dY ;

        }

        /// <summary>
        /// Handler for gestures.
        /// </summary>
        /// <param name="_gesture">gesture data</param>
        internal static void gesturePan(
            ref DRAROVEL_ViewerWnd.gestureStepData _gesture
        ) {
            Point  pt_curr ;
            Point ptclient = new Point();

             if( !_gesture.wnd.helper.GestureActive() )
                 return;

            ptclient.X = (int)_gesture.gi.ptsLocation.x;
            ptclient.Y = (int)_gesture.gi.ptsLocation.y;

            pt_curr = _gesture.wnd.PointToClient( ptclient ) ;

            // Unlike the zoom handler, a point outside the canvas ends the step at once, so
            // neither the drag nor the stored positions change.
            if ( !( pt_curr.X >= 0 && pt_curr.Y >= 0 &&
                    pt_curr.X <= (double)_gesture.wnd.ControlCanvasWidth()  / (double)_gesture.wnd.ControlCanvasScale() &&
                    pt_curr.Y <= (double)_gesture.wnd.ControlCanvasHeight() / (double)_gesture.wnd.ControlCanvasScale() )
               )
            return;

            // The first step after the marker only records the position. In 2D the drag is
            // previous minus current, scaled by ControlCanvasScale, the same convention as the
            // zoom handler.
            if ( (_gesture.wnd.lastMousePosition.X != int.MinValue) && (_gesture.wnd.lastMousePosition.Y != int.MinValue) ) {
                if ( _gesture.wnd.View3D )
                {
                    // In 3D, ullArguments selects the DoGesture form. A value of 0 sends previous
                    // minus current as the first two arguments. Any other value sends current
                    // minus previous, the opposite sign, as the sixth and seventh arguments.
                    // Moving from (50,50) to (60,45) gives -10,5 in the first form and 10,-5 in
                    // the second.
                    if ( _gesture.gi.ullArguments == 0 )
                        _gesture.wnd.oViewer3D.DoGesture(
                            (short)(_gesture.wnd.mousePosition.X - pt_curr.X),
                            (short)(_gesture.wnd.mousePosition.Y - pt_curr.Y),
                            0,0,1.0,0,0,0
                        );
                    else
                        _gesture.wnd.oViewer3D.DoGesture(
                            0,0,0,0,1.0,
                            (short)(pt_curr.X - _gesture.wnd.mousePosition.X),
                            (short)(pt_curr.Y - _gesture.wnd.mousePosition.Y),
                            1.0
                        );
                }
                else
                    _gesture.wnd.helper.DoDrag(
                            RTL.__Global.RoundS((_gesture.wnd.mousePosition.X - pt_curr.X) * _gesture.wnd.ControlCanvasScale()),
                            RTL.__Global.RoundS((_gesture.wnd.mousePosition.Y - pt_curr.Y) * _gesture.wnd.ControlCanvasScale())
                    );
            }

            _gesture.wnd.lastMousePosition.X = _gesture.wnd.mousePosition.X;
            _gesture.wnd.lastMousePosition.Y = _gesture.wnd.mousePosition.Y;

            // Unlike in zoom, mousePosition is set straight to the new client point.
            _gesture.wnd.mousePosition.X = pt_curr.X;
            _gesture.wnd.mousePosition.Y = pt_curr.Y;

        }

        /// <summary>
        /// Handler for gestures.
        /// </summary>
        /// <param name="_gesture">gesture data</param>
        internal static void gestureEnd(
            ref DRAROVEL_ViewerWnd.gestureStepData _gesture
        ) {
            // Ending is ignored unless a gesture is active. The 3D viewer is told first, then the
            // helper's GestureEnd runs, and only in 2D are the fit-screen animation and a delayed
            // update started.
            if ( _gesture.wnd.helper.GestureActive() )
            {
                if ( _gesture.wnd.View3D )
                {
                    _gesture.wnd.oViewer3D.GestureEnd();
                }
                _gesture.wnd.helper.GestureEnd(true) ;
                if( !_gesture.wnd.View3D ) {
                    _gesture.wnd.helper.FitScreenAnimation() ;
                    _gesture.wnd.helper.UpdateDelayed() ;
                }
            }
        }

        /// <summary>
        /// Turns a frame given by one corner and a signed size into a top-left corner with a
        /// positive size, then draws it in drawingColor1. A negative width or height means the size
        /// runs left or up from the corner.
        /// </summary>
        internal void drawXorFrame(
            int x,
            int y,
            int width,
            int height
        )
        {
            // An empty viewer draws nothing.
            if( IsEmpty ) return ;
            // For a negative width, a start beyond the client's right edge is clamped to that
            // edge; for a non-negative width, x = 0 is moved to 1. The height is handled the same
            // way against the bottom edge.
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

            if( width < 0 )
            {
                // With x = 200 and width = -50, the frame becomes x = 150, width = 50.
                x = x + width ;
                width = LorlaRel.RTL.__Global.Abs(width) ;
            }
            if( height < 0 )
            {
                y = y + height ;
                height = LorlaRel.RTL.__Global.Abs(height) ;
            }

            // DrawXorRectangle opens and disposes its own Graphics and pen on this control for
            // every call.
            Internal.XorDrawing.DrawXorRectangle( this, x, y,
                        width, height, drawingColor1
                     );
        }

        /// <summary>
        /// Draws an XOR line between two client points in colour drawingColor1.
        /// </summary>
        internal void drawXorLine(
            int _x1,
            int _y1,
            int _x2,
            int _y2
        )
        {
            // Unlike drawXorFrame, this makes no IsEmpty check and no coordinate adjustment; the
            // points go through as given.
            Internal.XorDrawing.DrawXorLine( this, _x1, _y1,
                        _x2, _y2, drawingColor1
                     );
        }

        /// <summary>
        /// A Direct2D bitmap counts as usable only if it exists, is not disposed, and has positive
        /// width and height.
        /// </summary>
        internal static bool isValidBitmap(
                          ref DRAROVEL_ViewerWnd.PaintAdapter _paint,
                          global::SharpDX.Direct2D1.Bitmap _bitmap
        ) {
            return
                _bitmap != null &&
                !_bitmap.IsDisposed &&
                ( _bitmap.Size.Width > 0 ) && ( _bitmap.Size.Height > 0 ) ;

        }

        /// <summary>
        /// The GDI+ and DRAROVEL_Bitmap overloads check only for null and a positive size.
        /// </summary>
        internal static bool isValidBitmap(
                          ref DRAROVEL_ViewerWnd.PaintAdapter _paint,
                          System.Drawing.Bitmap _bitmap
        ) {
            return
                _bitmap != null              &&
                _bitmap.Width > 0 && _bitmap.Height > 0 ;
        }

        internal static bool isValidBitmap(
                          ref DRAROVEL_ViewerWnd.PaintAdapter _paint,
                          DRAROVEL_Bitmap _bitmap
        ) {
            return
                _bitmap != null              &&
                _bitmap.Width > 0 && _bitmap.Height > 0 ;
        }

        /// <summary>
        /// Copies a GDI+ bitmap into a new Direct2D bitmap on the given render target. A bitmap in
        /// any format other than 32bpp premultiplied ARGB is first cloned into that format, whose
        /// byte order matches the B8G8R8A8 premultiplied format given to Direct2D.
        /// </summary>
        internal static global::SharpDX.Direct2D1.Bitmap createD2DBitmap(
                          ref DRAROVEL_ViewerWnd.PaintAdapter _paint,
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

            // Each pixel takes 4 bytes, so a 100 by 50 bitmap needs 20000 bytes, copied later with
            // a row pitch of 400.
            int size = 4 * tmp.Width * _bitmap.Height ;
            Array.Resize <byte>(ref pallete, size ) ;

            var data = tmp.LockBits(new System.Drawing.Rectangle(0,0,tmp.Width,tmp.Height) , System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
            // Height times Stride bytes are copied. For this 32-bit format the stride equals 4
            // times the width, so the buffer is filled exactly.
            System.Runtime.InteropServices.Marshal.Copy( data.Scan0, pallete, 0, tmp.Height*data.Stride );
            tmp.UnlockBits(data);

            // Only the temporary clone is freed; the caller's bitmap is not released here.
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
            dx_bmp.CopyFromMemory(pallete, 4 * _bitmap.Width);
            // The buffer is shrunk to zero length once Direct2D holds the pixels.
            Array.Resize <byte>(ref pallete, 0 ) ;
            return dx_bmp ;
        }

        /// <summary>
        /// Draws the topmost layer. It returns true when the layer was drawn into a separate layer
        /// bitmap. It returns false when the layer went straight onto the render target or Skia
        /// canvas, or when a paint was already in progress.
        /// </summary>
        internal static bool paintTopmost(
                          ref DRAROVEL_ViewerWnd.PaintAdapter _paint
        ) {
            bool use_full = false;
            // bInOwnPaint guards against running again while painting; bFlashing allows it.
            if ( _paint.wnd.bInOwnPaint && !_paint.wnd.bFlashing )
                return use_full;
            // The outer finally resets this, so the flag is cleared even when drawing throws.
            _paint.wnd.bInOwnPaint = true;

            // There are three targets: the Direct2D render target itself, the Skia canvas itself,
            // or otherwise the layer's own base map.
            if( ( _paint.wnd.useDirectX && _paint.wnd.bTopmostOnTarget ) )
                _paint.wnd.renderContextTopmost.AssignDrawContext(
                    _paint.wnd.d2dFactory,
                    _paint.rt,
                    null
                );
            else
            if( ( _paint.wnd.useSkia && _paint.wnd.bTopmostOnCanvas ) )
                _paint.wnd.renderContextTopmost.AssignDrawContext(
                    null,
                    _paint.skcnv,
                    null
                );
            else
            {
                // A base map whose size no longer matches the window is cleared. For maps that are
                // not Direct2D, the renderer may handle this in OnPaintClearTopContextBaseMap.
                // Only when that returns false is the map compared as a System.Drawing.Bitmap.
                if( ( _paint.wnd.renderContextTopmost.BaseMap != null ) )
                {
                    if( _paint.wnd.renderContextTopmost.BaseMap is global::SharpDX.Direct2D1.Bitmap )
                    {
                        if( ( ( _paint.wnd.renderContextTopmost.BaseMap as global::SharpDX.Direct2D1.Bitmap ).Size.Width  != _paint.wnd.Width  ) ||
                            ( ( _paint.wnd.renderContextTopmost.BaseMap as global::SharpDX.Direct2D1.Bitmap ).Size.Height != _paint.wnd.Height )
                          )
                            _paint.wnd.renderContextTopmost.Clear();
                    }
                    else
                    if(
                            !_paint.wnd.oRenderer.OnPaintClearTopContextBaseMap(
                                                _paint.wnd.renderContextTopmost,
                                                _paint.wnd.Width,
                                                _paint.wnd.Height
                                            )
                        )
                    if( ( ( _paint.wnd.renderContextTopmost.BaseMap as System.Drawing.Bitmap ).Width  != _paint.wnd.Width  ) ||
                        ( ( _paint.wnd.renderContextTopmost.BaseMap as System.Drawing.Bitmap ).Height != _paint.wnd.Height )
                      )
                        _paint.wnd.renderContextTopmost.Clear();
                }

                // The base map is then created when absent, or wiped. A Direct2D bitmap is wiped
                // by clearD2DBitmap; anything else goes to the renderer's OnPaintClearBitmap, with
                // ClearRendererTransparentBitmap as the fallback when that returns false.
                if( _paint.wnd.renderContextTopmost.BaseMap == null )
                    _paint.wnd.renderContextTopmost.AssignBaseMap(
                        null,
                        true
                    );
                else
                if( _paint.wnd.renderContextTopmost.BaseMap is global::SharpDX.Direct2D1.Bitmap )
                    clearD2DBitmap( ref _paint,
                                   _paint.wnd.renderContextTopmost.BaseMap as global::SharpDX.Direct2D1.Bitmap
                    );
                else
                if(
                    !_paint.wnd.oRenderer.OnPaintClearBitmap(
                        _paint.wnd.renderContextTopmost.BaseMap
                    )
                )
                    LorlaRel.RTL.__Global.ClearRendererTransparentBitmap(
                        _paint.wnd.renderContextTopmost.BaseMap as System.Drawing.Bitmap
                    ) ;

                // With Direct2D, the render target is passed here as the third argument, not as
                // the second as in the direct-target case.
                if( _paint.wnd.useDirectX )
                    _paint.wnd.renderContextTopmost.AssignDrawContext(
                        _paint.wnd.d2dFactory,
                        null,
                        _paint.rt
                    );
            }

            // bTopmostLabels chooses the second argument of AssignLabels.
            if ( _paint.wnd.bTopmostLabels )
                _paint.wnd.renderContextTopmost.AssignLabels(
                    null,
                    true
                );
            else
                _paint.wnd.renderContextTopmost.AssignLabels( null, false );

            try
            {
                // Any previous renderer context is released before a new one is built on the
                // topmost layer. The new one covers the whole window from (0,0) at the current PPI
                // and FontScale.
                _paint.wnd.oRenderer.ReleaseContext() ;

                // Direct2D uses the SharpDX renderer's CreateContextEx, so oRenderer is cast to
                // DRAROVEL_RendererSharpDX here. Skia goes through OnPaintCreateContextEx, and the
                // remaining case goes through CreateContext.
                if     ( _paint.wnd.useDirectX )
                    ( _paint.wnd.oRenderer as LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX ).CreateContextEx(
                        _paint.wnd as IGIS_ViewerParent,
                        _paint.wnd.oVwr as LorlaRel.NDK.IGIS_Viewer,
                        _paint.wnd.renderContextTopmost,
                        LorlaRel.RTL.__Global.Point(0, 0),
                        _paint.wnd.Width,
                        _paint.wnd.Height,
                        _paint.wnd.PPI,
                        _paint.wnd.FontScale
                    ) ;
                else if( _paint.wnd.useSkia )
                        _paint.wnd.oRenderer.OnPaintCreateContextEx(
                            _paint.wnd as IGIS_ViewerParent,
                            _paint.wnd.oVwr as LorlaRel.NDK.IGIS_Viewer,
                            _paint.wnd.renderContextTopmost,
                            LorlaRel.RTL.__Global.Point(0, 0),
                            _paint.wnd.Width,
                            _paint.wnd.Height,
                            _paint.wnd.PPI,
                            _paint.wnd.FontScale
                        ) ;
                else
                    _paint.wnd.oRenderer.CreateContext(
                        _paint.wnd as IGIS_ViewerParent,
                        _paint.wnd.oVwr as LorlaRel.NDK.IGIS_Viewer,
                        _paint.wnd.renderContextTopmost,
                        LorlaRel.RTL.__Global.Point(0, 0),
                        _paint.wnd.Width,
                        _paint.wnd.Height,
                        _paint.wnd.PPI,
                        _paint.wnd.FontScale
                    ) ;

                try
                {
                    // The labels register is reset before BeforeDraw and BeginPaintInternal start
                    // the pass.
                    _paint.wnd.oVwr.LabelsReg.Reset();

                    _paint.wnd.oRenderer.BeforeDraw() ;

                    _paint.wnd.oVwr.BeginPaintInternal();

                    if ( _paint.wnd.FOnBeforeUpdate != null )
                        _paint.wnd.FOnBeforeUpdate(
                            _paint.wnd as Object,
                            new DRAROVEL_RendererEventArgs(
                                 _paint.wnd.oRenderer, DRAROVEL_DrawMode.Top )
                        );

                    // A FOnUpdate handler replaces the built-in Draw for the Top mode;
                    // FOnBeforeUpdate runs in either case.
                    if ( _paint.wnd.FOnUpdate != null )
                        _paint.wnd.FOnUpdate(
                           _paint.wnd as Object,
                           new DRAROVEL_RendererEventArgs(
                               _paint.wnd.oRenderer, DRAROVEL_DrawMode.Top
                           )
                       );
                    else
                        _paint.wnd.Draw( _paint.wnd.oRenderer, DRAROVEL_DrawMode.Top ) ;
                }
                finally
                {
                    // FOnAfterUpdate, EndPaintInternal and AfterDraw run even when drawing throws,
                    // which keeps the begin and end calls paired.
                    if ( _paint.wnd.FOnAfterUpdate != null )
                        _paint.wnd.FOnAfterUpdate(
                            _paint.wnd as Object,
                            new DRAROVEL_RendererEventArgs(
                                _paint.wnd.oRenderer, DRAROVEL_DrawMode.Top
                            )
                        );
                    _paint.wnd.oVwr.EndPaintInternal();
                    _paint.wnd.oRenderer.AfterDraw() ;

                    // use_full becomes true only when neither direct target was used, that is,
                    // when the base-map path ran. If drawing throws, the exception leaves the
                    // method and no value is returned.
                    if ( !( _paint.wnd.useDirectX && _paint.wnd.bTopmostOnTarget ) &&
                         !( _paint.wnd.useSkia && _paint.wnd.bTopmostOnCanvas )
                       )
                        use_full = true ;
                }
            }
            finally
            {
                // The draw context is detached on every path that got past the reentry check.
                _paint.wnd.renderContextTopmost.ClearDrawContext() ;
                _paint.wnd.bInOwnPaint = false;
            }
            return use_full;
        }

        /// <summary>
        /// Overwrites every pixel of a Direct2D bitmap with zero bytes, since a newly sized C#
        /// array is zero-filled; in premultiplied format that is fully transparent. A 10 by 10
        /// bitmap takes 400 bytes with a pitch of 40.
        /// </summary>
        internal static void clearD2DBitmap(
                          ref DRAROVEL_ViewerWnd.PaintAdapter _paint,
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
                // The buffer is dropped even if CopyFromMemory throws.
                Array.Resize <byte>(ref pallette, 0 ) ;
            }
        }

        /// <summary>
        /// Each call returns a new renderer typed as the abstract base, SkiaSharp here and SharpDX
        /// in the next method.
        /// </summary>
        internal static DRAROVEL_RendererAbstract newSkiaSharpRenderer(
        ) {
            DRAROVEL_RendererAbstract rendererSkiaSharp = new DRAROVEL_RendererSkiaSharp();

            return rendererSkiaSharp;
        }

        internal static DRAROVEL_RendererAbstract newSharpDXRenderer(
        ) {
            DRAROVEL_RendererAbstract renderer = new DRAROVEL_RendererSharpDX();

            return renderer;
        }

        /// <summary>
        /// Gesture handler data.
        /// </summary>
        internal struct gestureStepData
        {
            /// <summary>
            /// The viewer whose state the gesture handlers read and update.
            /// </summary>
            public DRAROVEL_ViewerWnd wnd;
            /// <summary>
            /// ptsLocation gives the screen point, and ullArguments gives the value compared with
            /// gestureDistance or used to choose the 3D pan form.
            /// </summary>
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
        internal struct PaintAdapter
        {
            public DRAROVEL_ViewerWnd wnd;
            /// <summary>
            /// paintTopmost uses this as the Direct2D render target in both the direct and the
            /// base-map case.
            /// </summary>
            public global::SharpDX.Direct2D1.RenderTarget rt;
            /// <summary>
            /// Holds the Skia canvas as a plain object, passed as the second argument of
            /// AssignDrawContext.
            /// </summary>
            public object skcnv;
        }
    }
}
