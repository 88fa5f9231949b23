/*
 * Supplies the viewer-parent side of a WinForms map panel: rendering into off-screen bitmaps,
 * flashing and refreshing the selection, cursor and message-pump hooks, printing, and properties
 * that forward to fget_/fset_ accessors. ControlDrawTexture, ControlFlash and
 * ControlUpdateSelection follow one sequence on a renderer: release its context, create one over a
 * renderer context, BeforeDraw and BeginPaintInternal, draw, then EndPaintInternal and AfterDraw
 * in a finally. ControlFlash, ControlUpdateSelection and two of the PrintBmp overloads share the
 * bInOwnPaint flag, so while one runs the others return without drawing. ControlUpdateSelection,
 * ControlUpdateTopmost, ControlUpdateBasemap and ControlUpdateWholeMap do nothing while a zoom,
 * drag, mouse press or gesture is active, and several methods hand their work to Viewer3D in 3D
 * mode. Printing chains from Print() through a PrintDocument wrapper to the print manager, and
 * each level frees what it created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.NDK.__Global;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Window based map control.
    /// </summary>
    public partial class DRAROVEL_ViewerWnd : System.Windows.Forms.Panel,
                                             IGIS_Viewer, IGIS_ViewerParent, IGIS_ViewerWnd
    {
        /// <inheritdoc />
        public void ControlDrawTexture(object _bmp, DRAROVEL_LayerAbstract _layer, DRAROVEL_Extent _extent, int _ppi)
        {
            // Lock is taken before the try and released by Unlock(false) in the outer finally, so
            // every exit path unlocks the viewer, including the early return for an empty viewer.
            // The current VisibleExtent and RestrictedDrag are captured here so that the same
            // finally can restore them.
            Lock();
            Graphics gr;
            Bitmap bmp ;
            DRAROVEL_RendererContext rc;
            DRAROVEL_Extent oldExtent = VisibleExtent;
            bool oldRestrictedDrag = RestrictedDrag;
            try
            {
                // _bmp must be a DRAROVEL_Bitmap wrapping a System.Drawing.Bitmap. With any other
                // object, one of the as casts yields null and a NullReferenceException is thrown
                // here or on the next line, and the finally still restores state.
                bmp = ( _bmp as DRAROVEL_Bitmap ).NativeBitmap as Bitmap;
                // canvasWidth and canvasHeight hold the target bitmap size only while this method runs; the outer
                // finally resets both to 0.
                canvasWidth = (int)bmp.Width;
                canvasHeight = (int)bmp.Height;
                // RestrictedDrag is switched off before VisibleExtent is set to the requested
                // _extent. Both values are put back in the outer finally, so the on-screen view
                // returns to its previous extent once the texture is drawn.
                RestrictedDrag = false; 
                VisibleExtent = _extent;
                gr = Graphics.FromImage( bmp as Bitmap);
                try
                {
                  // The whole bitmap is filled with the viewer's background color before the
                  // IsEmpty check, so an empty viewer still yields a bitmap of that color rather
                  // than the caller's old pixels.
                  gr.Clear( System.Drawing.Color.FromArgb( (int)oVwr.Color.ARGB ) );
                } finally { gr.Dispose(); }

                if (IsEmpty)
                    return;

                rc = new DRAROVEL_RendererContext();
                try
                {
                    // The caller's bitmap becomes the base map, so layers draw straight into it.
                    // The selection, chart and label slots start null; any that are non-null after
                    // drawing are blended onto the base map in the inner finally.
                    rc.AssignBaseMap( bmp, false );
                    rc.AssignSelection(null, true);
                    rc.AssignCharts(null, true);
                    rc.AssignLabels(null, true);

                    // The renderer's current context is released, and a new one is built over rc
                    // at origin 0,0, sized to the bitmap, with the requested _ppi and the
                    // control's FontScale.
                    oRenderer.ReleaseContext();
                    oRenderer.CreateContext((IGIS_ViewerParent)this, (IGIS_Viewer)oVwr, rc, new Point(0, 0), (int)RoundS(((Image)bmp).Width), (int)RoundS(((Image)bmp).Height), _ppi, FontScale);
                    try
                    {
                        oVwr.LabelsReg.Reset();
                        oRenderer.BeforeDraw();
                        oVwr.BeginPaintInternal();

                        // With a layer, only that layer is painted, under its own Transparency.
                        // With null, the whole viewer is drawn in AllExcept3D mode.
                        if ( _layer != null )
                        {
                            // A non-null _layer must be a DRAROVEL_Layer. Otherwise lay is null
                            // and reading Transparency throws before any painting happens.
                            DRAROVEL_Layer lay = _layer as DRAROVEL_Layer;
                            oRenderer.LockTransparent(lay.Transparency);
                            try
                            {
                                try
                                {
                                    // The layer is pointed at this renderer before Paint and keeps
                                    // that reference afterwards.
                                    lay.Renderer = oRenderer;
                                    lay.Paint();
                                }
                                catch (Exception e)
                                {
                                    // The exception is swallowed only when NotifyPaintException
                                    // returns true. Otherwise throw rethrows it with its stack
                                    // intact, and UnlockTransparent and the end-of-paint finally
                                    // still run.
                                    if (!NotifyPaintException(lay.Name, e))
                                        throw;
                                }
                            } finally { oRenderer.UnlockTransparent(); }
                        }
                        else
                            oVwr.Draw(oRenderer, DRAROVEL_DrawMode.AllExcept3D);
                    }
                    finally
                    {
                        // EndPaintInternal runs before AfterDraw, the reverse of the opening
                        // order, and both run even if drawing threw.
                        oVwr.EndPaintInternal();
                        oRenderer.AfterDraw();

                        // Overlays are blended onto rc.BaseMap, which is the caller's bitmap, in
                        // the order selection, charts, labels, so labels land on top. The
                        // selection uses the viewer's SelectionTransparency and the other two use
                        // 100. This runs inside a finally, so a partly drawn pass is still
                        // composited before an exception propagates.
                        gr = Graphics.FromImage(rc.BaseMap as Bitmap);
                        try
                        {
                            if ( rc.Selection != null )
                                DrawRendererTransparentBitmap(gr, rc.Selection as Bitmap, oVwr.SelectionTransparency);
                            if ( rc.Charts != null )
                                DrawRendererTransparentBitmap(gr, rc.Charts as Bitmap, 100);
                            if ( rc.Labels != null )
                                DrawRendererTransparentBitmap(gr, rc.Labels as Bitmap, 100);
                        } finally { gr.Dispose(); }
                    }
                } finally
                {
                  // FreeObject takes its argument as ref object, so rc goes through a local and is
                  // cast back. The renderer's context is released after rc is freed.
                  object obj = rc;
                  FreeObject(ref obj);
                  rc = (DRAROVEL_RendererContext)obj;
                  oRenderer.ReleaseContext();
                }
            }
            finally
            {
                canvasWidth = 0;
                canvasHeight = 0;
                VisibleExtent = oldExtent;
                RestrictedDrag = oldRestrictedDrag;
                Unlock(false);
            }
        }

        /// <inheritdoc />
        public void ControlFlash(int _times, int _delay)
        {
            // Flashing does nothing in 3D mode, or when useDirectX is set and dxTarget is null. bInOwnPaint is the
            // same re-entrancy flag used by ControlUpdateSelection and PrintBmp, so none of them
            // can nest inside another.
            if(View3D) return;
            if(useDirectX && dxTarget == null) return;
            if(bInOwnPaint ) return;

            bInOwnPaint = true ;

            // The current renderer is kept in oldRenderer, and the flash is drawn with a fresh
            // instance from CreateInstance, bound to renderContextFinal. The finally frees that
            // instance and puts oldRenderer back with RestoreContext.
            DRAROVEL_RendererAbstract oldRenderer = oRenderer;
            try
            {
                // With DirectX, renderContextFinal is bound to the Direct2D factory and dxTarget.
                // Its base map slot is then cleared for every backend before the flash renderer is
                // created.
                if(useDirectX) renderContextFinal.AssignDrawContext(d2dFactory, null, dxTarget );
                renderContextFinal.AssignBaseMap(null, true);

                try
                {
                    // This releases the context of the renderer that is about to be set aside.
                    // RestoreContext in the finally is called on that same object.
                    oRenderer.ReleaseContext();
                    oRenderer = oRenderer.CreateInstance();
                    // Only the non-SharpDX branch whose useSkia flag is false rounds Width and
                    // Height; the other two pass them unchanged.
                    if (useDirectX)
                        ((SharpDX.DRAROVEL_RendererSharpDX)oRenderer).CreateContextEx((IGIS_ViewerParent)this, (IGIS_Viewer)oVwr, renderContextFinal, LorlaRel.RTL.__Global.Point(0, 0), Width, Height, PPI, FontScale);
                    else if (useSkia)
                        oRenderer.CreateContext((IGIS_ViewerParent)this, (IGIS_Viewer)oVwr, renderContextFinal, LorlaRel.RTL.__Global.Point(0, 0), Width, Height, PPI, FontScale);
                    else
                        oRenderer.CreateContext((IGIS_ViewerParent)this, (IGIS_Viewer)oVwr, renderContextFinal, LorlaRel.RTL.__Global.Point(0, 0), (int)RoundS(Width), (int)RoundS(Height), PPI, FontScale);

                    try
                    {
                        oVwr.LabelsReg.Reset();
                        oRenderer.BeforeDraw();
                        oVwr.BeginPaintInternal();
                        // The Flash-mode draw happens once. The loop below only toggles
                        // flashTransparency and calls ControlRepaint.
                        Draw(oRenderer, DRAROVEL_DrawMode.Flash);
                    }
                    finally
                    {
                        oVwr.EndPaintInternal();
                        oRenderer.AfterDraw();
                    }

                    // bFlashing is true only while the blink loop runs and is cleared in the finally
                    // even if a repaint throws.
                    bFlashing = true ;
                    try
                    {
                        int i;
                        // With _times below 1 the loop body never runs, but the Flash draw above
                        // and the final restore and repaint still happen.
                        int stop_7 = _times;
                        if (stop_7 >= 1)
                            for (i = 1; i <= stop_7; i++)
                            {
                                // Invalidate only queues a paint, so DoEvents after each
                                // ControlRepaint lets the paint run before the sleep. Each blink
                                // shows flashTransparency at SelectionTransparency, then at 0.
                                Application.DoEvents();
                                flashTransparency = SelectionTransparency;
                                ControlRepaint();
                                Application.DoEvents();
                                Sleep(_delay);
                                flashTransparency = 0;
                                ControlRepaint();
                                Application.DoEvents();

                                // No sleep follows the last blink. For _times 3 and _delay 100
                                // there are three sleeps after the on states and two between
                                // blinks, which makes five calls to Sleep(100).
                                if (i != _times)
                                    Sleep(_delay);
                            }
                    } finally { bFlashing = false ; }
                } finally
                {
                }
            }
            finally
            {
                // The guard is cleared first. Then the flash renderer releases its context, renderContextFinal
                // is cleared, and the flash renderer is freed. Only after that is the old renderer
                // restored, its context re-established and a repaint queued.
                bInOwnPaint = false;
                oRenderer.ReleaseContext();

                renderContextFinal.Clear();

                object obj = oRenderer;
                FreeObject(ref obj);
                oRenderer = (DRAROVEL_RendererAbstract)obj;

                oRenderer = oldRenderer;
                oRenderer.RestoreContext();
                ControlRepaint();
            }
        }

        /// <inheritdoc />
        public void ControlHourglassHide()
        {
            // Returns without effect off the UI thread. It puts back the cursor that
            // ControlHourglassShow saved in hourglassCursor.
            if (this.InvokeRequired)
                return;
            this.Cursor = hourglassCursor;
        }

        /// <inheritdoc />
        public bool ControlHourglassShake()
        {
            // The result is false on every path. The wait cursor is set and pending messages are
            // pumped so the cursor change shows during long work. Off the UI thread nothing
            // happens.
            bool result = false;
            if (this.InvokeRequired)
                return result;
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            return result;
        }

        /// <inheritdoc />
        public void ControlHourglassShow()
        {
            if (this.InvokeRequired)
                return;
            // Only the current cursor is saved here. ControlHourglassShake sets the wait cursor,
            // and ControlHourglassHide puts the saved cursor back.
            hourglassCursor = this.Cursor;
        }

        /// <inheritdoc />
        public void ControlProcessMessages()
        {
            if (this.InvokeRequired)
                return;
            // Pumping messages lets queued paints and input run inside the caller, so callers must
            // tolerate events arriving re-entrantly.
            Application.DoEvents();
        }

        /// <inheritdoc />
        public void ControlRaiseEditorChangeEvent(object _sender)
        {
            // The caller's sender is passed on unchanged with a new empty EventArgs. With no
            // subscriber nothing happens.
            if (this.FOnEditorChange != null)
                this.FOnEditorChange(_sender, new EventArgs());
        }

        /// <inheritdoc />
        public object ControlRenderer()
        {
            // Returns the oRenderer field as object. While ControlFlash runs, this is the
            // temporary flash renderer, not the main one.
            object result = oRenderer;
            return result;
        }

        /// <inheritdoc />
        public void ControlRepaint()
        {
            // In 3D the request goes to Viewer3D. In 2D Invalidate returns before the paint runs.
            if (View3D)
                Viewer3D.ControlRepaint();
            else
                this.Invalidate();
        }

        /// <inheritdoc />
        public void ControlSet3DMode(DRAROVEL_Viewer3DMode _mode)
        {
            this.FControl_Set3DMode(_mode);
        }

        /// <inheritdoc />
        public int ControlSystemPPI()
        {
            // The system PPI is the mean of the horizontal and vertical DPI of a Graphics on this
            // control, rounded. For example, 96 and 120 give 108.
            Graphics gr = this.CreateGraphics();
            int result = (int)RoundS((gr.DpiX + gr.DpiY) / 2.0f);
            gr.Dispose();
            return result;
        }

        /// <inheritdoc />
        public int ControlPPI()
        {
            // Unlike ControlSystemPPI, this reports the PPI property rather than querying the
            // device.
            int result = PPI;
            return result;
        }

        /// <inheritdoc />
        public void ControlUpdateEditor(bool _final)
        {
            // A final editor change requests a whole-map update, which is skipped during a zoom,
            // drag, mouse press or gesture. Intermediate changes only repaint.
            if (_final)
                ControlUpdateWholeMap();
            else
                ControlRepaint();
        }

        /// <inheritdoc />
        public void ControlUpdateProgressive()
        {
            if (this.InvokeRequired)
                return;
            // Runs only on the UI thread; calls from other threads return silently.
            renderContextProgressive.DoProgressiveUpdate();
        }

        /// <inheritdoc />
        public void ControlUpdateSelection()
        {
            // While the user is zooming, dragging, pressing the mouse or in a gesture, the
            // selection is not redrawn.
            if (bFlagZooming || bFlagDragging || bFlagMouseDown || helper.GestureActive())
                return;

            if (View3D) { Viewer3D.UpdateAllSelectedObjects(); return; }

            if (useDirectX && dxTarget == null)
                return;

            // When the helper's actual extent and VisibleExtent differ, a delayed update is
            // scheduled in place of a selection-only redraw, and bInOwnPaint is not taken.
            if (!GisIsSameExtent(helper.ActualExtent(), VisibleExtent))
            {
                helper.UpdateDelayed();
                return;
            }

            // This returns if a flash or print already holds bInOwnPaint.
            if (bInOwnPaint)
                return;

            bInOwnPaint = true;

            try
            {
                try
                {
                    if (useDirectX)
                        renderContextProgressive.AssignDrawContext(d2dFactory, null, dxTarget);
                    // The progressive context's selection slot is reset. The same oRenderer is
                    // then rebound to renderContextProgressive at the control's Width and Height,
                    // and the draw runs in OnlySelectedAllExceptTop mode.
                    renderContextProgressive.AssignSelection(null, true);

                        oRenderer.ReleaseContext();
                    if (useDirectX)
                        ((SharpDX.DRAROVEL_RendererSharpDX)oRenderer).CreateContextEx((IGIS_ViewerParent)this, (IGIS_Viewer)oVwr, renderContextProgressive, LorlaRel.RTL.__Global.Point(0, 0), Width, Height, PPI, FontScale);
                    else
                        oRenderer.CreateContext((IGIS_ViewerParent)this, (IGIS_Viewer)oVwr, renderContextProgressive, LorlaRel.RTL.__Global.Point(0, 0), Width, Height, PPI, FontScale);

                    try
                    {
                            oRenderer.BeforeDraw();
                            oVwr.BeginPaintInternal();
                            Draw(oRenderer, DRAROVEL_DrawMode.OnlySelectedAllExceptTop);
                    } finally
                    {
                            oVwr.EndPaintInternal();
                            oRenderer.AfterDraw();
                    };
                }
                finally
                {
                }
                // The repaint comes after the draw's finally, so it runs only if drawing did not
                // throw. bInOwnPaint is still cleared if it did.
                ControlRepaint();
            }
            finally
            {
                // Cleared even when drawing throws, so later flashes, selection updates and prints
                // are not locked out.
                bInOwnPaint = false;
            }
        }

        /// <inheritdoc />
        public bool ControlUpdateSynchronize(bool _interrupt)
        {
            // Interrupt is called only when a paint is running and _interrupt is true. The result
            // is read after that call, so it is true only if neither InPaint nor IsBusy is set at
            // that moment. With _interrupt false during a paint, it is false.
            if(InPaint && _interrupt)
                Interrupt();
            bool result = !InPaint && !IsBusy; 
            return result;
        }

        /// <inheritdoc />
        public void ControlUpdateTopmost()
        {
            if (bFlagZooming || bFlagDragging || bFlagMouseDown || helper.GestureActive())
              return ;

            // In 2D a delayed update is scheduled only when both extents are non-empty, they
            // differ and no update is pending. In every other 2D case, including an empty extent,
            // the control is just repainted.
            if ( View3D ) Viewer3D.UpdateTopmost();
            else
                if (!GisIsEmptyExtent(helper.ActualExtent())
                && !GisIsEmptyExtent(VisibleExtent)
                && !GisIsSameExtent(helper.ActualExtent(), VisibleExtent)
                && !helper.UpdatePending())
                helper.UpdateDelayed();
            else
                ControlRepaint();
        }

        /// <inheritdoc />
        public void ControlUpdateBasemap()
        {
            if (bFlagZooming || bFlagDragging || bFlagMouseDown || helper.GestureActive())
              return ;

            // 3D mode has no basemap step; in 2D the basemap helper is reset.
            if ( View3D )
            {}
            else
                basemapHelper.Reset();
        }

        /// <inheritdoc />
        public void ControlUpdateWholeMap()
        {
            if (bFlagZooming || bFlagDragging || bFlagMouseDown || helper.GestureActive())
              return ;

            // Only the 3D branch sends ExtentChanged to subscribers here. The 2D branch sends no
            // notification itself and asks the helper for an immediate update.
            if ( View3D ) { Viewer3D.UpdateWholeMap(); NotifySubscribers((int)DRAROVEL_ViewerNotify.ExtentChanged, this); }
            else
                helper.UpdateImmediate();
            ;
        }

        /// <inheritdoc />
        public object GetViewer()
        {
            object result = oVwr;
            return result;
        }

        /// <inheritdoc />
        public object SetViewer(object _viewer)
        {
            // Returns the previous viewer. _viewer must be a non-null DRAROVEL_Viewer: another
            // type fails the cast, and null fails at ReParent, which attaches the new viewer to
            // this control as its parent.
            object result = oVwr;
            oVwr = (DRAROVEL_Viewer)_viewer;
                        oVwr.ReParent((IGIS_ViewerParent)this);
            return result;
        }

        /// <inheritdoc />
        public void PrintBmp(ref DRAROVEL_Bitmap _bmp)
        {
            PrintBmp(ref _bmp, false);
        }

        /// <inheritdoc />
        public void PrintBmp(ref DRAROVEL_Bitmap _bmp, bool _full)
        {
            // If another bInOwnPaint operation is in progress, this returns without drawing and leaves
            // _bmp as it was, possibly null.
            if (bInOwnPaint)
                return;
            // Taken before the bitmap is created and cleared in the finally, even if drawing
            // throws.
            bInOwnPaint = true;

            try
            {
                DRAROVEL_Bitmap bmp;
                // A caller-supplied bitmap is drawn into as it is. With null, a bitmap the size of
                // the control is created and handed back through _bmp, but only after drawing
                // completes.
                if (_bmp != null)
                    bmp = _bmp;
                else
                    bmp = new DRAROVEL_Bitmap( this.Width, this.Height );

                double scale = 0;
                // The current VisibleExtent is drawn into the wrapper's native Bitmap, and _full
                // is passed through.
                PrintBmp( bmp.NativeBitmap as Bitmap, this.VisibleExtent, ref scale, _full);

                if (_bmp == null)
                    _bmp = bmp;
            }
            finally { bInOwnPaint = false ; }
        }

        /// <inheritdoc />
        [Obsolete]
        public virtual void PrintBmp(ref Bitmap _bmp )
        {
            PrintBmp(ref _bmp, false);
        }

        /// <inheritdoc />
        [Obsolete]
        public virtual void PrintBmp(
          ref Bitmap _bmp,
          bool _full
        )
        {
            // This overload does not take bInOwnPaint itself. The overload it calls does, and may return
            // without drawing, while the bitmap created here is still handed back.
            Bitmap bmp;
            if ( _bmp != null )
              bmp = _bmp;
            else
              bmp = new Bitmap(this.Width, this.Height);
            double scale = 0;
            // The rectangle covers the whole bitmap from origin 0,0, so a 640x480 bitmap gives (0,
            // 0, 640, 480), together with the current VisibleExtent.
            this.PrintBmp(ref bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), this.VisibleExtent, ref scale, _full);
            if ( _bmp == null ) 
              _bmp = bmp;
        }

        /// <inheritdoc />
        [Obsolete]
        public virtual void PrintBmp(ref Bitmap _bmp, Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
        {
            // Same as the five-argument overload with _full false.
            PrintBmp(ref _bmp, _rect, _extent, ref _scale, false);
        }

        /// <inheritdoc />
        [Obsolete]
        public virtual void PrintBmp(
          ref Bitmap _bmp,
          Rectangle _rect,
          DRAROVEL_Extent _extent,
          ref double   _scale,
          bool _full
        )
        {
            // If another bInOwnPaint operation is in progress, this returns at once and _bmp stays
            // unchanged.
            if (bInOwnPaint)
                return;
            bInOwnPaint = true;

            try
            {
                Bitmap bmp;
                if (_bmp != null)
                    bmp = _bmp;
                else
                    bmp = new Bitmap(this.Width, this.Height);
                // _scale is passed through by reference, so the caller's variable receives
                // whatever the drawing overload writes to it.
                this.PrintBmp(bmp, _extent, ref _scale, _full);
                if ( _bmp == null )
                    _bmp = bmp;
            }
            finally { bInOwnPaint = false ; }
        }

        /// <inheritdoc />
        public void Print()
        {
            // A default PrintDocument is created, wrapped and printed. It is freed in the finally
            // whether or not printing throws.
            PrintDocument printer = new PrintDocument();
            try
            {
                this.Print(printer);
            }
            finally
            {
              object obj = printer;
              FreeObject(ref obj);
              printer = (PrintDocument)obj;
            }
        }

        /// <inheritdoc />
        public void Print(IGIS_Printer _printer)
        {
            // No printing starts while a paint is running; the call simply returns.
            if (InPaint)
                return;
            DRAROVEL_PrintManager printManager;
            DRAROVEL_Printer clsPrinter;

            // Printers other than DRAROVEL_Printer are silently ignored. Null is passed through to the
            // print manager.
            if (!(_printer == null || _printer is DRAROVEL_Printer))
                return ;
            // A null printer stays null and is passed on to the print manager.
            clsPrinter = _printer == null ? null : (DRAROVEL_Printer)_printer ;

            printManager = new DRAROVEL_PrintManager();
            try
            {
                // The print manager is given the viewer oVwr, not this control. The manager is
                // freed after printing, even if printing throws.
                printManager.Print(oVwr as IGIS_Viewer, clsPrinter);
            }
            finally
            {
              object obj = printManager;
              FreeObject(ref obj);
              printManager = (DRAROVEL_PrintManager)obj;
            }
        }

        /// <inheritdoc />
        public void Print(PrintDocument _printer)
        {
            // The DRAROVEL_Printer wrapper is freed once printing returns or throws. Print() frees
            // the PrintDocument it created separately.
            DRAROVEL_Printer clsPrinter = new DRAROVEL_Printer(_printer);
            try
            {
                this.Print(clsPrinter as IGIS_Printer);
            }
            finally
            {
              object obj = clsPrinter;
              FreeObject(ref obj);
              clsPrinter = (DRAROVEL_Printer)obj;
            }
        }

        /// <inheritdoc />
        public void ZoomBy(double _zm, int _x, int _y)
        {
            // In 3D the zoom is delegated to Viewer3D. In 2D any pending update is cancelled,
            // DoZoom applies _zm at _x, _y, and a new delayed update is scheduled.
            if ( View3D ) 
              Viewer3D.ZoomBy( _zm, _x, _y ) ;
            else
            {
              helper.UpdateCancel();
              helper.DoZoom( _x, _y, _zm, true, true );
              helper.UpdateDelayed();
            }
        }

        /// <summary>
        ///   Get cache bitmap.
        /// </summary>
        /// <returns>
        ///   Bitmap.
        /// </returns>
        public Bitmap GetCacheBitmap()
        {
            Bitmap result = null; 
            // The source depends on the active backend, and each branch needs its painted bitmap.
            // DirectX converts paintedD2DBitmap, Skia asks the renderer to convert
            // paintedSkiaBitmap, and GDI copies paintedGdiBitmap. If the active backend's field is
            // null, the result is null.
            if ( useDirectX && paintedD2DBitmap != null )
                result = __Global.CreateWinFormsBitmap(d2dFactory, paintedD2DBitmap, dxTargetProperties );
            else if(useSkia && paintedSkiaBitmap != null)
                result = oRenderer.OnPaintFrameworkBitmapToBitmap(paintedSkiaBitmap) as Bitmap;
            else if ( !( useSkia || useDirectX ) && paintedGdiBitmap != null )
            {
                // The GDI copy has the same size and pixel format. It is filled with the viewer's
                // background color, and then the painted bitmap is blended over it at 100.
                result = new Bitmap( paintedGdiBitmap.Width, paintedGdiBitmap.Height, paintedGdiBitmap.PixelFormat);
                Graphics graph = Graphics.FromImage(result);
                try
                {
                    graph.Clear( WinFormsColor( oVwr.Color ) );
                    DrawRendererTransparentBitmap(graph, paintedGdiBitmap, 100);
                }
                finally { graph.Dispose(); }
            }
            return result ;
        }

        /// <summary>
        ///   Print the entire canvas to clipboard.
        /// </summary>
        public void PrintClipboard()
        {
            this.PrintClipboard(false);
        }

        /// <summary>
        ///   Print the entire canvas to clipboard.
        /// </summary>
        /// <param name="_full">
        ///   if true print as-is without checking view port size
        /// </param>
        public void PrintClipboard(bool _full)
        {
            Bitmap bmp = null ; 
            try
            {
                // bmp may remain null if another operation holds bInOwnPaint, so the clipboard is set
                // only when a bitmap came back. It is freed after copying either way.
                this.PrintBmp(ref bmp, _full);
                if (bmp != null)
                    System.Windows.Forms.Clipboard.SetImage(bmp);
            }
            finally
            {
              object obj = bmp;
              FreeObject(ref obj);
              bmp = (Bitmap)obj;
            }
        }

        /// <summary>
        /// Unlike the viewer state properties that follow, Color carries no Browsable(false), so it
        /// appears in the designer's property grid.
        /// </summary>
        public DRAROVEL_Color Color
        {
            get
            {
                return this.fget_Color();
            }
            set
            {
                this.fset_Color( value );
            }
        }

        /// <summary>
        /// Browsable(false) keeps this and the following state properties out of the designer
        /// property grid.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Extent BigExtent
        {
            get
            {
                return this.fget_BigExtent();
            }
        }

        [Browsable(false)]
        public int BusyLevel
        {
            get
            {
                return this.fget_BusyLevel();
            }
        }

        [Browsable(false)]
        public string BusyText
        {
            get
            {
                return this.fget_BusyText();
            }
        }

        [Browsable(false)]
        public DRAROVEL_Point Center
        {
            get
            {
                return this.fget_Center();
            }
            set
            {
                this.fset_Center( value );
            }
        }

        [Browsable(false)]
        public DRAROVEL_Point CenterPtg
        {
            get
            {
                return this.fget_CenterPtg();
            }
            set
            {
                this.fset_CenterPtg( value );
            }
        }

        [Browsable(false)]
        public string Copyright
        {
            get
            {
                return this.fget_Copyright();
            }
        }

        /// <summary>
        /// DesignerSerializationVisibility.Hidden also stops the form designer from writing the
        /// coordinate system into generated initialization code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DRAROVEL_CSCoordinateSystem CS
        {
            get
            {
                return this.fget_CS();
            }
            set
            {
                this.fset_CS( value );
            }
        }

        [Browsable(false)]
        public TStringList CustomData
        {
            get
            {
                return this.fget_CustomData();
            }
        }

        [Browsable(false)]
        public IGIS_Editor Editor
        {
            get
            {
                return this.fget_Editor();
            }
            set
            {
                this.fset_Editor( value );
            }
        }

        [Browsable(false)]
        public DRAROVEL_Extent Extent
        {
            get
            {
                return this.fget_Extent();
            }
        }

        [Browsable(false)]
        public string FileCopyrights
        {
            get
            {
                return this.fget_FileCopyrights();
            }
        }

        [Browsable(false)]
        public DRAROVEL_Extent FullDrawExtent
        {
            get
            {
                return this.fget_FullDrawExtent();
            }
        }

        [Browsable(false)]
        public IGIS_HierarchyManager Hierarchy
        {
            get
            {
                return this.fget_Hierarchy();
            }
        }

        /// <summary>
        /// Print and ControlUpdateSynchronize check InPaint before acting.
        /// </summary>
        [Browsable(false)]
        public bool InPaint
        {
            get
            {
                return this.fget_InPaint();
            }
        }

        [Browsable(false)]
        public bool IsBusy
        {
            get
            {
                return this.fget_IsBusy();
            }
        }

        /// <summary>
        /// ControlDrawTexture reads IsEmpty after clearing its bitmap and stops there when it is
        /// true.
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                return this.fget_IsEmpty();
            }
        }

        [Browsable(false)]
        public bool IsLocked
        {
            get
            {
                return this.fget_IsLocked();
            }
        }

        [Browsable(false)]
        public bool IsTopmost
        {
            get
            {
                return this.fget_IsTopmost();
            }
        }

        [Browsable(false)]
        public TObjectList<DRAROVEL_LayerAbstract> Items
        {
            get
            {
                return this.fget_Items();
            }
        }

        [Browsable(false)]
        public DRAROVEL_LabelsAreaAbstract LabelsReg
        {
            get
            {
                return this.fget_LabelsReg();
            }
        }

        [Browsable(false)]
        [DefaultValue(0.0)]
        public double Level
        {
            // DefaultValue(0.0) only tells the designer which value needs no serialization and
            // what Reset restores; it does not set the initial value.
            get
            {
                return this.fget_Level();
            }
            set
            {
                this.fset_Level( value );
            }
        }

        [Browsable(false)]
        [DefaultValue(0)]
        public int OverlappedExtentMargin
        {
            get
            {
                return this.fget_OverlappedExtentMargin();
            }
            set
            {
                this.fset_OverlappedExtentMargin( value );
            }
        }

        /// <summary>
        /// PPI is the value ControlPPI returns, and ControlFlash and ControlUpdateSelection give it
        /// to the renderer. ControlDrawTexture uses the caller's _ppi instead.
        /// </summary>
        [Browsable(false)]
        public int PPI
        {
            get
            {
                return this.fget_PPI();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DRAROVEL_ConfigAbstract ProjectFile
        {
            get
            {
                return this.fget_ProjectFile();
            }
            set
            {
                this.fset_ProjectFile( value );
            }
        }

        [Browsable(false)]
        public string ProjectName
        {
            get
            {
                return this.fget_ProjectName();
            }
        }

        [Browsable(false)]
        public DRAROVEL_Extent RestrictedExtent
        {
            get
            {
                return this.fget_RestrictedExtent();
            }
            set
            {
                this.fset_RestrictedExtent( value );
            }
        }

        [Browsable(false)]
        [DefaultValue(0.0)]
        public double RotationAngle
        {
            get
            {
                return this.fget_RotationAngle();
            }
            set
            {
                this.fset_RotationAngle( value );
            }
        }

        [Browsable(false)]
        public DRAROVEL_Point RotationPoint
        {
            get
            {
                return this.fget_RotationPoint();
            }
            set
            {
                this.fset_RotationPoint( value );
            }
        }

        [Browsable(false)]
        [DefaultValue(1.0)]
        public double ScaleAsFloat
        {
            get
            {
                return this.fget_ScaleAsFloat();
            }
            set
            {
                this.fset_ScaleAsFloat( value );
            }
        }

        [Browsable(false)]
        [DefaultValue("1:1")]
        public string ScaleAsText
        {
            get
            {
                return this.fget_ScaleAsText();
            }
            set
            {
                this.fset_ScaleAsText( value );
            }
        }

        [Browsable(false)]
        public DRAROVEL_Color SelectionGisColor
        {
            get
            {
                return this.fget_SelectionGisColor();
            }
            set
            {
                this.fset_SelectionGisColor( value );
            }
        }

        /// <summary>
        /// Read through fget_SystemPPI, separately from ControlSystemPPI, which measures the device
        /// on each call.
        /// </summary>
        [Browsable(false)]
        public int SystemPPI
        {
            get
            {
                return this.fget_SystemPPI();
            }
        }

        [Browsable(false)]
        [DefaultValue(0.0)]
        public double TemporaryScaleInternal
        {
            get
            {
                return this.fget_TemporaryScaleInternal();
            }
            set
            {
                this.fset_TemporaryScaleInternal( value );
            }
        }

        [Browsable(false)]
        public DRAROVEL_Extent TemporaryVisibleExtent
        {
            get
            {
                return this.fget_TemporaryVisibleExtent();
            }
            set
            {
                this.fset_TemporaryVisibleExtent( value );
            }
        }

        [Browsable(false)]
        public IGIS_ViewerParent ViewerParent
        {
            get
            {
                return this.fget_ViewerParent();
            }
        }

        [Browsable(false)]
        public DRAROVEL_Point Viewport
        {
            get
            {
                return this.fget_Viewport();
            }
            set
            {
                this.fset_Viewport( value );
            }
        }

        [Browsable(false)]
        public DRAROVEL_Extent VisibleExtent
        {
            get
            {
                // ControlDrawTexture sets this to the requested extent and back.
                // ControlUpdateSelection and ControlUpdateTopmost compare it with
                // helper.ActualExtent to decide whether a delayed update is needed.
                return this.fget_VisibleExtent();
            }
            set
            {
                this.fset_VisibleExtent( value );
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UponDestroy
        {
            get
            {
                return this.fget_UponDestroy();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Zoom
        {
            get
            {
                // Zoom and ZoomEx are hidden from both the property grid and designer
                // serialization, so forms never store a zoom in generated code.
                return this.fget_Zoom();
            }
            set
            {
                this.fset_Zoom(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ZoomEx
        {
            get
            {
                return this.fget_ZoomEx();
            }
            set
            {
                this.fset_ZoomEx( value );
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DRAROVEL_RendererAbstract Renderer
        {
            // The drawing methods in this file use the oRenderer field directly rather than this
            // property.
            get
            {
                DRAROVEL_ViewerWnd _this = this;
                return _this.fget_Renderer() ;
            }
            set
            {
                DRAROVEL_ViewerWnd _this = this;
                _this.fset_Renderer( value );
            }
        }

        /// <summary>
        ///   3D viewer interface.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public IGIS_Viewer3D Viewer3D
        {
            get
            {
                // When View3D is true, ControlRepaint, ControlUpdateSelection,
                // ControlUpdateTopmost, ControlUpdateWholeMap and ZoomBy forward to this
                // interface.
                return this.fget_Viewer3D();
            }
            set
            {
                this.fset_Viewer3D(value);
            }
        }

        /// <summary>
        ///   If true, the viewer works in 3D mode.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool View3D
        {
            get
            {
                // ControlFlash returns at once in 3D mode, and ControlUpdateBasemap does nothing
                // there.
                return this.fget_View3D();
            }
            set
            {
                this.fset_View3D( value );
            }
        }

        /// <summary>
        ///   Graticule overlaying viewer window (read only).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DRAROVEL_Graticule Graticule
        {
            get
            {
                // Read-only: there is no setter, and the getter returns the oGraticule field.
                return this.oGraticule;
            }
        }

        /// <summary>
        ///   Cursor fron for Drag mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForDrag
        {
            // Each cursor property only stores its field; assigning one here does not change the
            // panel's current Cursor. The DefaultValue uses the string "Default", which the
            // designer turns into a Cursor through the Cursor type converter.
            get
            {
                return this.cursorForDrag;
            }
            set
            {
                this.cursorForDrag = value;
            }
        }

        /// <summary>
        ///   Cursor fron for Edit mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForEdit
        {
            get
            {
                return this.cursorForEdit;
            }
            set
            {
                this.cursorForEdit = value;
            }
        }

        /// <summary>
        ///   Cursor fron for Select and Information modes.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForSelect
        {
            get
            {
                return this.cursorForSelect;
            }
            set
            {
                this.cursorForSelect = value;
            }
        }

        /// <summary>
        ///   Cursor fron for UserDefined mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForUserDefined
        {
            get
            {
                return this.cursorForUserDefined;
            }
            set
            {
                this.cursorForUserDefined = value;
            }
        }

        /// <summary>
        ///   Cursor fron for Zoom mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForZoom
        {
            get
            {
                return this.cursorForZoom;
            }
            set
            {
                this.cursorForZoom = value;
            }
        }

        /// <summary>
        ///   Cursor fron for ZoomEx mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForZoomEx
        {
            get
            {
                return this.cursorForZoomEx;
            }
            set
            {
                this.cursorForZoomEx = value;
            }
        }

        /// <summary>
        ///   Cursor fron for Camera Position mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForCameraPosition
        {
            // The camera cursor properties follow the same pattern: a plain field behind each,
            // with no side effects on set.
            get
            {
                return this.cursorForCameraPosition;
            }
            set
            {
                this.cursorForCameraPosition = value;
            }
        }

        /// <summary>
        ///   Cursor fron for Camera Rotation mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForCameraRotation
        {
            get
            {
                return this.cursorForCameraRotation;
            }
            set
            {
                this.cursorForCameraRotation = value;
            }
        }

        /// <summary>
        ///   Cursor fron for Camera XYZ mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForCameraXYZ
        {
            get
            {
                return this.cursorForCameraXYZ;
            }
            set
            {
                this.cursorForCameraXYZ = value;
            }
        }

        /// <summary>
        ///   Cursor fron for Camera XY mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForCameraXY
        {
            get
            {
                return this.cursorForCameraXY;
            }
            set
            {
                this.cursorForCameraXY = value;
            }
        }

        /// <summary>
        ///   Cursor fron for Camera Zoom mode.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")]
        public System.Windows.Forms.Cursor CursorForCameraZoom
        {
            get
            {
                return this.cursorForCameraZoom;
            }
            set
            {
                this.cursorForCameraZoom = value;
            }
        }
    }
}
