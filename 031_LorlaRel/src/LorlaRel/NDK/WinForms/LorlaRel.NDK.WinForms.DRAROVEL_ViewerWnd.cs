/*
 * Paints the 2D map window on each WinForms paint request through one of three back ends, chosen
 * by useDirectX and useSkia, with GDI+ on the Graphics of the paint event as the fallback. A frame
 * whose paint bitmap matches the canvas size, with the helper unscaled and no progressive bitmap,
 * is composed in full: the basemap, the paint bitmap, then the selection, chart, label, topmost,
 * editor and extra layers. When navigate feedback is on, that composition goes through the
 * offscreen bmp1 before it reaches the screen. Any other frame stretches the last composed bitmap
 * into the rectangle helper.ScaledRect gives, under a progressive bitmap when one exists. The last
 * bitmaps and the basemap cache stay in fields between paints, so each frame feeds the next; the
 * closing hooks, graticule, subscriber notice and the end of DirectX or Skia drawing run in a
 * finally block, and exceptions are reported rather than thrown.
 */
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// Window based map control.
    /// </summary>
    public partial class DRAROVEL_ViewerWnd
        : Panel, IGIS_Viewer, IGIS_ViewerParent, IGIS_ViewerWnd
    {
        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        protected override void OnPaint( PaintEventArgs _e )
        {
            // Alias of this, used for the viewer-level calls such as canvas size, extents,
            // hourglass and notifications.
            DRAROVEL_ViewerWnd viewer = this;
            // A field is set right after default, so this must be a value type; it carries the
            // window and the surface currently drawn on (rt for Direct2D, skcnv for Skia) into
            // fullMap, fullTopmostMap, validateBitmap and native_createBitmapFromImage, which all
            // take it by ref.
            PaintAdapter adp = default;
            // Becomes 7 after a full composition and 6 after a scaled or progressive frame; it
            // stays 0 when the frame ends early, and then no subscriber is notified.
            int notify_code;
            // True only when paintBitmap exists and has exactly the canvas width and height; it is
            // one of the three conditions for full composition.
            bool bmp_valid;
            // GDI+ target of the full path: either a Graphics over the offscreen bmp1 or the
            // event's own Graphics; only the first kind is disposed here.
            System.Drawing.Graphics image_graphics;
            // bounds covers the whole canvas from the origin; r takes the scaled destination
            // rectangles returned by helper.ScaledRect.
            System.Drawing.RectangleF bounds, r;
            // Clear color for Direct2D; it is built from oVwr.Color only on the DirectX path and
            // used only by DirectX calls later.
            global::SharpDX.Color4 color ;
            // Size of the Direct2D composition target in device-independent units.
            global::SharpDX.Size2F psiz;
            // Size of the same target in pixels; the width ratio of psiz to rsiz is passed to
            // ScaledRect.
            global::SharpDX.Size2 rsiz;
            // Skia back buffer from get_backbuffer; the finally block hands it to GDIOGLEnd.
            System.Drawing.Imaging.BitmapData data;
            // Untyped slot for FreeObject, which takes an object by ref, so typed bitmap fields
            // are routed through it.
            object tmp;

            adp.wnd = this;
            // The null start satisfies C# definite assignment, since only some branches assign
            // image_graphics before it is used.
            image_graphics = null;

            color = default(global::SharpDX.Color4 );
            // Stays null on the DirectX and GDI+ paths, where GDIOGLEnd is not called.
            data = null;

            // prevent depending controls from painting
            if( oVwr.ViewerParent != this )
                return;

            // Any exception below, including one raised by the inner finally, lands in the catch
            // and is reported through NotifyPaintException instead of leaving OnPaint.
            try
            {
                // Nothing is drawn in the designer; this return comes before BeginDraw and before
                // the inner try, so neither EndDraw nor the after-paint hooks run.
                if( viewer.DesignMode )
                    return;

                // In 3D view the 3D viewer repaints the control and the whole 2D pipeline is
                // skipped, including the hooks and notifications in the inner finally.
                if( viewer.View3D )
                {
                    oViewer3D.ControlRepaint();
                    return;
                }

                // Paint options are read from metadata on every paint, so a changed value takes
                // effect on the next repaint; full_navigate_feedback decides whether the full
                // composition is drawn offscreen into bmp1 and then copied, or straight onto the
                // screen surface.
                full_navigate_feedback = LorlaRel.NDK.__Global.GisMetadataAsBoolean( "DRAROVEL_ViewerWnd.Paint.NavigateFeedback.FullCache", true );
                // With Skia the full composition is always drawn straight onto skiaCanvas.
                if( useSkia )
                    full_navigate_feedback = false;
                // Transparency percentage used to draw the old picture under a progressive bitmap,
                // 60 when the metadata gives that default.
                progressive_step = LorlaRel.NDK.__Global.GisMetadataAsInteger( "DRAROVEL_ViewerWnd.Paint.Progressive.Transparency", 60 );
                // Clamped to 0..100: a value of 150 becomes Min(100, Max(0, 150)) = 100, and -5
                // becomes Min(100, Max(0, -5)) = 0.
                progressive_step = LorlaRel.RTL.__Global.Min( 100, LorlaRel.RTL.__Global.Max( 0, progressive_step ) );
                // Chooses the bitmap shown under a progressive frame: the last composed bitmap
                // when true, the bare paintBitmap when false.
                use_full_progressive = LorlaRel.NDK.__Global.GisMetadataAsBoolean( "DRAROVEL_ViewerWnd.Paint.Progressive.FullCache", true );
                // When true, map and topmost labels move from their place after the charts to the
                // very end, above the editor buffer, the vector editor and the extra painting.
                use_labels_on_top = LorlaRel.NDK.__Global.GisMetadataAsBoolean( "DRAROVEL_ViewerWnd.Paint.LabelsOnTop", false );
                g_topmost_labels_on_top = LorlaRel.NDK.__Global.GisMetadataAsBoolean( "DRAROVEL_ViewerWnd.Paint.Topmost.LabelsOnTop", false );

                if( useSkia )
                {
                    // Without a back buffer there is nothing to draw into; this return precedes
                    // the inner try, so GDIOGLEnd and the hooks are skipped too.
                    data = get_backbuffer();
                    if( data == null) 
                        return;
                }

                if (useDirectX)
                {
                    // No Direct2D target exists; returning before BeginDraw and the inner try
                    // keeps EndDraw from running without a matching BeginDraw.
                    if( dxTarget == null )
                        return;

                    // Each 0-255 channel is mapped to a 0-1 float: R 255 gives 1.0, R 128 gives
                    // about 0.502, and A 0 gives a fully transparent clear.
                    color = new global::SharpDX.Color4((float)((uint)oVwr.Color.R / 255d), (float)((uint)oVwr.Color.G / 255d), (float)((uint)oVwr.Color.B / 255d), (float)((uint)oVwr.Color.A / 255d));

                    // Drawing on dxTarget opens here and is closed by the EndDraw in the inner
                    // finally; Clear fills it with the viewer color so uncovered areas show the
                    // background.
                    dxTarget.BeginDraw();
                    dxTarget.Clear( color );
                }
                else
                    if (useSkia)
                    oRenderer.OnPaintDrawBackground( skiaCanvas, oVwr.Color );
                else
                {
                    // GDI+ trades quality for speed: blending and the stretching of cached bitmaps
                    // use the cheapest modes before the surface is cleared to the viewer color.
                    _e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                    _e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    _e.Graphics.Clear( System.Drawing.Color.FromArgb( (int)oVwr.Color.ARGB ) );
                }

                // Reset before the inner try so the finally can tell whether a frame was
                // completed.
                notify_code = 0;

                try
                {
                    // Hooks before the map draw on the screen surface of the active back end; the
                    // map is painted afterwards on top of them.
                    if( FOnBeforePaintRenderer != null )
                    {
                        if( useDirectX )
                            oRenderer.PaintExtra( this, dxTarget, FOnBeforePaintRenderer );
                        else
                        if( useSkia)
                            oRenderer.PaintExtra(this, skiaCanvas, FOnBeforePaintRenderer);
                        else
                            oRenderer.PaintExtra( this, _e.Graphics, FOnBeforePaintRenderer );
                    }

                    // On DirectX this event goes through the SharpDX renderer's PaintExtraEx,
                    // which needs the cast; on GDI+ it is raised directly with a
                    // DRAROVEL_PaintEventArgs around the event Graphics.
                    if( FOnBeforePaint != null )
                    {
                        if( useDirectX )
                            ((oRenderer as LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX)).PaintExtraEx(this, dxTarget, FOnBeforePaint);
                        else
                            if (useSkia)
                            oRenderer.OnPaintPaintExtraEx(this, skiaCanvas, FOnBeforePaint);
                        else
                            FOnBeforePaint( this, new DRAROVEL_PaintEventArgs( _e.Graphics ) );
                    }

                    // An empty viewer shows only the background and the before-paint hooks; the
                    // inner finally still runs the after hooks, graticule and EndDraw, but
                    // notify_code stays 0.
                    if( viewer.IsEmpty )
                    {
                        return;
                    }

                    // Each back end measures its own bitmap type; a mismatch, such as an 800x600
                    // paintBitmap after the control grew to 1024x768, sends this frame to the
                    // scaled path below.
                    if (useDirectX)
                        bmp_valid = (paintBitmap != null && (paintBitmap as global::SharpDX.Direct2D1.Bitmap).Size.Width == viewer.ControlCanvasWidth() && (paintBitmap as global::SharpDX.Direct2D1.Bitmap).Size.Height == viewer.ControlCanvasHeight());
                    else 
                        if (useSkia)
                            bmp_valid = paintBitmap != null && this.oRenderer.OnPaintGetBitmapWidth(paintBitmap) == viewer.ControlCanvasWidth() && this.oRenderer.OnPaintGetBitmapHeight(paintBitmap) == viewer.ControlCanvasHeight();
                    else
                        bmp_valid = paintBitmap != null && (paintBitmap as System.Drawing.Bitmap).Width == viewer.ControlCanvasWidth() && (paintBitmap as System.Drawing.Bitmap).Height == viewer.ControlCanvasHeight();

                    // Full composition needs an unscaled helper, a paint bitmap matching the
                    // canvas and no progressive bitmap; anything else falls to the else branch,
                    // which stretches the last composed bitmap instead.
                    if( !helper.IsScaled() && bmp_valid && ( progressiveBitmap == null ) )
                    {
                        // With navigate feedback the frame is composed into bmp1, which is kept
                        // between paints and later becomes the last bitmap used by scaled frames.
                        if( full_navigate_feedback )
                        {
                            if( bmp1 != null )
                            {
                                // A Direct2D render target is always freed and rebuilt, because it
                                // is tied to the dxTarget; a GDI+ or Skia bitmap is kept unless the
                                // canvas size changed.
                                if( bmp1 is global::SharpDX.Direct2D1.BitmapRenderTarget )
                                    LorlaRel.RTL.__Global.FreeObject( ref bmp1 );
                                else
                                    if( bmp1 is System.Drawing.Bitmap )
                                {
                                    // Example: on an 800x600 canvas an 800x600 bmp1 is kept; after
                                    // a resize to 1024x768 it is freed and recreated below at the
                                    // new size.
                                    if ((bmp1 as System.Drawing.Bitmap).Width != viewer.ControlCanvasWidth() || (bmp1 as System.Drawing.Bitmap).Height != viewer.ControlCanvasHeight())
                                        LorlaRel.RTL.__Global.FreeObject( ref bmp1 );
                                }
                                else
                                    if (this.oRenderer.OnPaintGetBitmapWidth(bmp1) != viewer.ControlCanvasWidth() || this.oRenderer.OnPaintGetBitmapHeight(bmp1) != viewer.ControlCanvasHeight())
                                    LorlaRel.RTL.__Global.FreeObject(ref bmp1);
                            }

                            if( useDirectX )
                            {
                                // The compatible target is created at the canvas size in
                                // device-independent units, matching the bounds used for the later
                                // copy to the dxTarget.
                                if( bmp1 == null )
                                    bmp1 = new global::SharpDX.Direct2D1.BitmapRenderTarget((global::SharpDX.Direct2D1.RenderTarget)dxTarget, global::SharpDX.Direct2D1.CompatibleRenderTargetOptions.None, new global::SharpDX.Size2F( viewer.ControlCanvasWidth(), viewer.ControlCanvasHeight() ) );

                                // adp.rt now points at the offscreen target, so every adp.rt call
                                // for the rest of this frame draws into bmp1 rather than onto
                                // dxTarget.
                                adp.rt = (bmp1 as global::SharpDX.Direct2D1.BitmapRenderTarget);

                                // The offscreen target has its own BeginDraw, closed by
                                // adp.rt.EndDraw in the feedback copy below, and is cleared with
                                // the same color as dxTarget.
                                adp.rt.BeginDraw();
                                adp.rt.Clear(color);
                            }
                            else
                                if (useSkia)
                            {
                                if (bmp1 == null)
                                    bmp1 = this.oRenderer.OnPaintCreateBitmap(viewer.ControlCanvasWidth(), viewer.ControlCanvasHeight());

                                // The Skia canvas created over bmp1 here is freed after the copy
                                // to the screen.
                                adp.skcnv = this.oRenderer.OnPaintCreateCanvasForBitmap(bmp1, oVwr.Color);
                            }
                            else
                            {
                                //check if bitmap already exist
                                if (bmp1 == null)
                                    bmp1 = new System.Drawing.Bitmap(viewer.ControlCanvasWidth(), viewer.ControlCanvasHeight(), System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

                                // This Graphics wraps bmp1 and must be disposed before bmp1 is
                                // drawn onto the event Graphics.
                                image_graphics = System.Drawing.Graphics.FromImage((System.Drawing.Image)(bmp1 as System.Drawing.Bitmap));
                                image_graphics.Clear(System.Drawing.Color.FromArgb((int)oVwr.Color.ARGB));
                            }
                        }
                        else
                        {
                            // Without feedback the full composition goes straight onto the screen
                            // surface: dxTarget, skiaCanvas or the event Graphics.
                            if (useDirectX)
                                adp.rt = dxTarget;
                            else 
                                if (useSkia)
                                    adp.skcnv = this.skiaCanvas;
                            else
                                image_graphics = _e.Graphics;
                        }

                        // Example: an 800x600 canvas gives (0, 0, 800, 600), the destination for
                        // the paint bitmap and for the copy of bmp1.
                        bounds = LorlaRel.RTL.__Global.RectF( 0.0f, 0.0f, viewer.ControlCanvasWidth(), viewer.ControlCanvasHeight() );

                        // The basemap bitmap stays locked while it is read and converted; the
                        // finally unlocks it even if drawing throws.
                        basemapHelper.LockBitmap();

                        // The basemap is drawn only when its helper is active, fullMap accepts it
                        // for adp and the visible extent is not empty; otherwise the else branch
                        // drops both basemap caches.
                        try
                        {
                            // draw background map
                            if( basemapHelper.Active() && fullMap( ref adp, basemapHelper.Bitmap ) && !LorlaRel.NDK.__Global.GisIsEmptyExtent( viewer.VisibleExtent ) )
                            {
                                if (useDirectX)
                                { 
                                    psiz  = adp.rt.Size;
                                    // Ratio example for ScaledRect: at 96 DPI size and pixel size
                                    // are equal and the ratio is 1.0; at 144 DPI a 1000-unit-wide
                                    // target has 1500 pixels and the ratio is about 0.667. GDI+
                                    // and Skia pass 1.0.
                                    rsiz = adp.rt.PixelSize;

                                    r = helper.ScaledRect(basemapHelper.Extent, basemapHelper.Bitmap.Width, basemapHelper.Bitmap.Height, psiz.Width / rsiz.Width);

                                    // The basemap is converted to a device bitmap only when its
                                    // Hash differs from full_cache_hash; an unchanged basemap
                                    // reuses cachedSXBitmap across frames.
                                    if( basemapHelper.Hash != full_cache_hash )
                                    {
                                        // The typed field goes through tmp because FreeObject
                                        // takes an object by ref; the cast writes back whatever
                                        // FreeObject left there, and the next line replaces it.
                                        tmp = cachedSXBitmap;
                                        LorlaRel.RTL.__Global.FreeObject( ref tmp );
                                        cachedSXBitmap = (global::SharpDX.Direct2D1.Bitmap)tmp;
                                        // The cache is created against dxTarget, as on the scaled
                                        // path, so a bitmap converted on either path serves the
                                        // other.
                                        cachedSXBitmap = native_createBitmapFromImage( ref adp, dxTarget, basemapHelper.Bitmap.NativeBitmap as System.Drawing.Bitmap );
                                        // The hash is recorded after the conversion, so if the
                                        // conversion throws, the old hash stays and the next paint
                                        // tries again.
                                        full_cache_hash = basemapHelper.Hash;
                                    }
                                    // Source is the whole cached bitmap and destination is r, so
                                    // the basemap is stretched into its scaled position with
                                    // nearest-neighbor sampling.
                                    adp.rt.DrawBitmap(this.cachedSXBitmap, new global::SharpDX.RectangleF(r.Left, r.Top, r.Width, r.Height), 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor, new global::SharpDX.RectangleF(0f, 0f, this.cachedSXBitmap.Size.Width, this.cachedSXBitmap.Size.Height));
                                }
                                else
                                    if( useSkia )
                                {
                                    r = helper.ScaledRect( basemapHelper.Extent, basemapHelper.Bitmap.Width, basemapHelper.Bitmap.Height, 1.0f );
                   
                                    if( basemapHelper.Hash != full_cache_hash )
                                    {
                                        LorlaRel.RTL.__Global.FreeObject( ref cachedBitmap );
                                        // The native basemap is converted into a Skia-side bitmap,
                                        // kept in cachedBitmap until the basemap hash changes.
                                        cachedBitmap = oRenderer.OnPaintBitmapToFrameworkBitmap( basemapHelper.Bitmap.NativeBitmap );
                                        full_cache_hash = basemapHelper.Hash;
                                    }
                                    oRenderer.OnPaintDrawBitmap( adp.skcnv, cachedBitmap , r );
                                }
                                else
                                {
                                    // GDI+ keeps no basemap cache: the native bitmap is drawn
                                    // every frame from its full pixel rectangle into the scaled
                                    // rectangle.
                                    image_graphics.DrawImage(basemapHelper.Bitmap.NativeBitmap as System.Drawing.Bitmap,
                                                             helper.ScaledRect( basemapHelper.Extent, basemapHelper.Bitmap.Width, basemapHelper.Bitmap.Height, 1.0f ),
                                                             LorlaRel.RTL.__Global.RectF( 0f, 0f, basemapHelper.Bitmap.Width, basemapHelper.Bitmap.Height ),
                                                             System.Drawing.GraphicsUnit.Pixel
                                                            );
                                }
                            }
                            else
                            {
                                // With no basemap to draw, both cached device bitmaps are freed,
                                // the Direct2D one through tmp and the Skia one directly.
                                tmp = cachedSXBitmap;
                                LorlaRel.RTL.__Global.FreeObject( ref tmp );
                                cachedSXBitmap = (global::SharpDX.Direct2D1.Bitmap)tmp;
                                LorlaRel.RTL.__Global.FreeObject( ref cachedBitmap );
                            }

                            // A basemap for the current canvas size, visible extent and rotation
                            // is requested after drawing, whatever was drawn; the scaled path asks
                            // with helper.ActualExtent() instead.
                            basemapHelper.Request( viewer.ControlCanvasWidth(),
                                              viewer.ControlCanvasHeight(),
                                              viewer.VisibleExtent,
                                              viewer.RotationPoint,
                                              viewer.RotationAngle
                                            );
                        }
                        finally
                        {
                            basemapHelper.UnlockBitmap();
                        }

                        if( useDirectX )
                        {
                            // Without a destination rectangle the paint bitmap is drawn at the
                            // origin at its own size, which bmp_valid has tied to the canvas size.
                            adp.rt.DrawBitmap( ( paintBitmap as global::SharpDX.Direct2D1.Bitmap ), 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor );
                            // Remembered for scaled frames; with feedback on it is replaced below
                            // by the bitmap behind bmp1, which also holds the overlays.
                            lastSXBitmap = (paintBitmap as global::SharpDX.Direct2D1.Bitmap);
                        }
                        else
                            if( useSkia )
                        {
                            oRenderer.OnPaintDrawBitmap( adp.skcnv, paintBitmap, bounds );
                            // Skia counterpart of the last bitmap, read by the scaled path through
                            // OnPaintValidBitmap.
                            lastCachedBitmap = paintBitmap;
                        }
                        else
                        {
                            // The whole paint bitmap is copied into bounds in pixel units, one to
                            // one because both have the canvas size.
                            image_graphics.DrawImage(paintBitmap as System.Drawing.Bitmap,
                                                     bounds,
                                                     LorlaRel.RTL.__Global.RectF( 0f, 0f, ( paintBitmap as System.Drawing.Bitmap ).Width, ( paintBitmap as System.Drawing.Bitmap ).Height ),
                                                     System.Drawing.GraphicsUnit.Pixel
                                                    );

                            // GDI+ counterpart of the last bitmap, later stretched by the scaled
                            // path.
                            lastBitmap = (paintBitmap as System.Drawing.Bitmap);
                        }

                        // The overlay layers are skipped while the viewer reports InPaint, so
                        // during an update only the basemap and the paint bitmap show.
                        if( viewer.InPaint == false )
                        {
                            // draw selection if not in update
                            if( renderContextMain.Selection != null )
                            {
                                // SelectionTransparency is a percentage: DirectX needs a 0-1
                                // opacity, so 60 becomes 0.6, while Skia and GDI+ take the
                                // percentage as is.
                                if (useDirectX)
                                    adp.rt.DrawBitmap(renderContextMain.Selection as global::SharpDX.Direct2D1.Bitmap, (float)(oVwr.SelectionTransparency / 100d), global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor);
                                else
                                    if (useSkia)
                                    oRenderer.OnPaintDrawBitmap( adp.skcnv, renderContextMain.Selection, oVwr.SelectionTransparency );
                                else
                                    LorlaRel.RTL.__Global.DrawRendererTransparentBitmap(image_graphics, renderContextMain.Selection as System.Drawing.Bitmap, oVwr.SelectionTransparency);
                            }

                            // draw charts if not in update
                            if( renderContextMain.Charts != null )
                            {
                                // Charts are drawn fully opaque: 1f on DirectX, 100 percent on
                                // GDI+.
                                if (useDirectX)
                                    adp.rt.DrawBitmap(renderContextMain.Charts as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor);
                                else
                                    if( useSkia )
                                    oRenderer.OnPaintDrawBitmap( adp.skcnv, renderContextMain.Charts );
                                else
                                    LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( image_graphics, renderContextMain.Charts as System.Drawing.Bitmap, 100 );
                            }

                            // draw labels if not in update
                            if( !use_labels_on_top && renderContextMain.Labels != null )
                            {
                                // In the default order labels sit between the charts and the
                                // topmost layer; with use_labels_on_top they are drawn at the very
                                // end instead.
                                if (useDirectX)
                                    adp.rt.DrawBitmap(renderContextMain.Labels as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor);
                                else
                                    if( useSkia )
                                    oRenderer.OnPaintDrawBitmap( adp.skcnv, renderContextMain.Labels );
                                else
                                    LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( image_graphics, renderContextMain.Labels as System.Drawing.Bitmap, 100 );
                            }

                            // draw topmost layer if avaialble
                            if( oVwr.IsTopmost && fullTopmostMap( ref adp ) )
                            {
                                // The topmost basemap is drawn only when the viewer has a topmost
                                // layer and fullTopmostMap, given adp, returns true.
                                if (useDirectX)
                                    adp.rt.DrawBitmap(renderContextTopmost.BaseMap as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor);
                                else
                                    if( useSkia )
                                    oRenderer.OnPaintDrawBitmap( adp.skcnv, renderContextTopmost.BaseMap );
                                else
                                    LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( image_graphics, renderContextTopmost.BaseMap as System.Drawing.Bitmap, 100 );
                            }

                            // draw topmost labels if available
                            if( oVwr.IsTopmost && ( renderContextTopmost.Labels != null ) && !use_labels_on_top )
                            {
                                // Topmost labels follow the topmost basemap here unless
                                // use_labels_on_top defers them to the end.
                                if (useDirectX)
                                    adp.rt.DrawBitmap(renderContextTopmost.Labels as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor);
                                else
                                    if( useSkia )
                                    oRenderer.OnPaintDrawBitmap( adp.skcnv, renderContextTopmost.Labels );
                                else
                                    LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( image_graphics, renderContextTopmost.Labels as System.Drawing.Bitmap, 100 );
                            }

                            // draw transient buffer if available
                            if( renderContextEditor.BaseMap != null )
                            {
                                // The editor buffer uses editorTransparency as a percentage,
                                // divided by 100 for the DirectX opacity, e.g. 50 becomes 0.5.
                                if (useDirectX)
                                    adp.rt.DrawBitmap(renderContextEditor.BaseMap as global::SharpDX.Direct2D1.Bitmap, (float)(editorTransparency / 100d), global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor);
                                else
                                    if( useSkia )
                                    oRenderer.OnPaintDrawBitmap( adp.skcnv, renderContextEditor.BaseMap, editorTransparency );
                                else
                                    LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( image_graphics, renderContextEditor.BaseMap as System.Drawing.Bitmap, editorTransparency );
                            }

                            // draw vector editor
                            if (useDirectX)
                                oRenderer.RenderEditor(adp.rt);
                            else
                                if (useSkia)
                                oRenderer.RenderEditor(adp.skcnv);
                            else
                                oRenderer.RenderEditor(image_graphics);

                            // Extra painting goes to the composition target (adp.rt, adp.skcnv or
                            // image_graphics), so with feedback on it lands in bmp1 and becomes
                            // part of the saved last bitmap.
                            if( this.FOnPaintExtra != null )
                            {
                                if (useDirectX)
                                    oRenderer.PaintExtra(this, adp.rt, FOnPaintExtra);
                                else
                                    if (useSkia)
                                    oRenderer.PaintExtra(this, adp.skcnv, FOnPaintExtra);
                                else
                                    oRenderer.PaintExtra(this, image_graphics, FOnPaintExtra);
                            }

                            // Drawn after the editor and the extra painting so that none of those
                            // layers covers the labels.
                            if( use_labels_on_top )
                            {
                                // draw map labels 
                                if( renderContextMain.Labels != null )
                                {
                                    // Same main labels as in the default order, drawn here only
                                    // because use_labels_on_top is set.
                                    if (useDirectX)
                                        adp.rt.DrawBitmap(renderContextMain.Labels as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor);
                                    else
                                       if (useSkia)
                                        oRenderer.OnPaintDrawBitmap( adp.skcnv, renderContextMain.Labels );
                                    else
                                        LorlaRel.RTL.__Global.DrawRendererTransparentBitmap(image_graphics, renderContextMain.Labels as System.Drawing.Bitmap, 100 );
                                }

                                // draw topmost map labels 
                                if( oVwr.IsTopmost && ( renderContextTopmost.Labels != null ) )
                                {
                                    // Topmost labels still require a topmost layer, as in the
                                    // default order.
                                    if (useDirectX)
                                        adp.rt.DrawBitmap(renderContextTopmost.Labels as global::SharpDX.Direct2D1.Bitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor);
                                    else
                                        if( useSkia )
                                        oRenderer.OnPaintDrawBitmap( adp.skcnv, renderContextTopmost.Labels );
                                    else
                                        LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( image_graphics, renderContextTopmost.Labels as System.Drawing.Bitmap, 100 );
                                }
                            }
                        }
                        // draw buffer to screen
                        if (full_navigate_feedback)
                        {
                            // The offscreen composition is finished and copied onto the screen
                            // surface in a single draw.
                            if (useDirectX)
                            {
                                // The offscreen target must end its drawing before its Bitmap is
                                // read and drawn onto dxTarget.
                                adp.rt.EndDraw();

                                // The previous feedback bitmap is released before the field takes
                                // the bitmap behind bmp1.
                                tmp = feedbackSXBitmap;
                                LorlaRel.RTL.__Global.FreeObject(ref tmp);
                                feedbackSXBitmap = (global::SharpDX.Direct2D1.Bitmap)tmp;
                                feedbackSXBitmap = (bmp1 as global::SharpDX.Direct2D1.BitmapRenderTarget).Bitmap;
                                // lastSXBitmap now holds the whole composition, overlays included,
                                // so later scaled frames stretch the full picture.
                                lastSXBitmap = feedbackSXBitmap;
                                dxTarget.DrawBitmap(lastSXBitmap, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor);
                            }
                            else
                                if (useSkia)
                            {
                                // The canvas over bmp1 is freed first; feedbackBitmap then refers
                                // to the same object as bmp1.
                                LorlaRel.RTL.__Global.FreeObject( ref adp.skcnv );

                                LorlaRel.RTL.__Global.FreeObject( ref feedbackBitmap );
                                feedbackBitmap = bmp1;
                                lastCachedBitmap = feedbackBitmap;

                                oRenderer.OnPaintDrawBitmap( skiaCanvas, bmp1, bounds );
                            }
                            else
                            {
                                // The Graphics over bmp1 is released before bmp1 is drawn; without
                                // feedback image_graphics is the event Graphics and is not
                                // disposed here.
                                image_graphics.Dispose();
                                _e.Graphics.DrawImage( ( bmp1 as System.Drawing.Bitmap ), bounds,
                                                       LorlaRel.RTL.__Global.RectF( 0f, 0f, ( bmp1 as System.Drawing.Bitmap ).Width, ( bmp1 as System.Drawing.Bitmap ).Height ),
                                                       System.Drawing.GraphicsUnit.Pixel
                                                     );

                                // The full composition becomes the last bitmap, so the next scaled
                                // frame stretches it.
                                lastBitmap = (bmp1 as System.Drawing.Bitmap);
                            }
                        }
                    
                        // Code 7 reports a full composition to NotifySubscribers.
                        notify_code = 7;
                    }
                    else
                    {
                        // m_forceValidLast makes the current paintBitmap the last bitmap for this
                        // frame even though full composition was not possible; the inner finally
                        // clears the flag.
                        if (useDirectX)
                        {
                            if( m_forceValidLast )
                                lastSXBitmap = (paintBitmap as global::SharpDX.Direct2D1.Bitmap);
                        }
                        else
                            if (useSkia)
                        {
                            if( m_forceValidLast )
                                lastCachedBitmap = paintBitmap;
                        }
                        else
                        {
                            if( m_forceValidLast )
                                lastBitmap = paintBitmap as System.Drawing.Bitmap;
                        }

                        // The scaled path draws the basemap straight onto the screen surface and
                        // never into bmp1.
                        basemapHelper.LockBitmap();

                        try
                        {
                            // draw background map
                            if( basemapHelper.Active() && fullMap( ref adp, basemapHelper.Bitmap ) && !LorlaRel.NDK.__Global.GisIsEmptyExtent( viewer.VisibleExtent ) )
                            {
                                if (useDirectX)
                                {
                                    // Unlike the full path, DirectX passes 1.0 here and draws on
                                    // dxTarget itself.
                                    r = helper.ScaledRect(basemapHelper.Extent, basemapHelper.Bitmap.Width, basemapHelper.Bitmap.Height, 1.0f);

                                    // Same hash check and cache field as the full path, so a
                                    // conversion made in either path is reused here.
                                    if (basemapHelper.Hash != full_cache_hash)
                                    {
                                        tmp = cachedSXBitmap;
                                        LorlaRel.RTL.__Global.FreeObject(ref tmp);
                                        cachedSXBitmap = (global::SharpDX.Direct2D1.Bitmap)tmp;
                                        cachedSXBitmap = native_createBitmapFromImage(ref adp, dxTarget, basemapHelper.Bitmap.NativeBitmap as System.Drawing.Bitmap);
                                        full_cache_hash = basemapHelper.Hash;
                                    }

                                    dxTarget.DrawBitmap(this.cachedSXBitmap, new global::SharpDX.RectangleF(r.Left, r.Top, r.Width, r.Height), 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor, new global::SharpDX.RectangleF(0f, 0f, this.cachedSXBitmap.Size.Width, this.cachedSXBitmap.Size.Height));
                                }
                                else
                                    if( useSkia )
                                {
                                    r = helper.ScaledRect( basemapHelper.Extent, basemapHelper.Bitmap.Width, basemapHelper.Bitmap.Height, 1.0f );
                   
                                    if( basemapHelper.Hash != full_cache_hash )
                                    {
                                        LorlaRel.RTL.__Global.FreeObject( ref cachedBitmap );
                                        cachedBitmap = oRenderer.OnPaintBitmapToFrameworkBitmap( basemapHelper.Bitmap.NativeBitmap );
                                        full_cache_hash = basemapHelper.Hash;
                                    }
                                    // Skia draws the cached basemap directly on skiaCanvas.
                                    oRenderer.OnPaintDrawBitmap( skiaCanvas, cachedBitmap, r );
                                }
                                else
                                    _e.Graphics.DrawImage( basemapHelper.Bitmap.NativeBitmap as System.Drawing.Bitmap, helper.ScaledRect( basemapHelper.Extent,
                                                         basemapHelper.Bitmap.Width,
                                                         basemapHelper.Bitmap.Height,
                                                             1.0f ),
                                                     LorlaRel.RTL.__Global.RectF( 0f, 0f, basemapHelper.Bitmap.Width, basemapHelper.Bitmap.Height ),
                                                     System.Drawing.GraphicsUnit.Pixel
                                                           );
                            }
                            else
                            {
                                // No usable basemap: both caches are freed, as in the full path.
                                tmp = cachedSXBitmap;
                                LorlaRel.RTL.__Global.FreeObject( ref tmp );
                                cachedSXBitmap = (global::SharpDX.Direct2D1.Bitmap)tmp;
                                LorlaRel.RTL.__Global.FreeObject( ref cachedBitmap );
                            }

                            // Requested with helper.ActualExtent() rather than the visible extent
                            // used on the full path.
                            basemapHelper.Request( viewer.ControlCanvasWidth(),
                                              viewer.ControlCanvasHeight(),
                                              helper.ActualExtent(),
                                              viewer.RotationPoint,
                                              viewer.RotationAngle );

                        }
                        finally
                        {
                            basemapHelper.UnlockBitmap();
                        }

                        // While a progressive bitmap exists, the old picture is shown at
                        // progressive_step opacity over the background and the progressive bitmap
                        // is drawn on top at full opacity.
                        if( progressiveBitmap != null )
                        {
                            if (useDirectX)
                            {
                                r = helper.ScaledRect( 1.0f );
                                // Filling the scaled rectangle with the viewer color hides what
                                // lies beneath before the semi-transparent bitmap is drawn over
                                // it.
                                dxTarget.FillRectangle(new global::SharpDX.RectangleF( r.Left, r.Top, r.Width, r.Height ), new global::SharpDX.Direct2D1.SolidColorBrush(dxTarget, color));

                                if ( use_full_progressive )
                                {
                                    // Each bitmap passes validateBitmap before drawing; opacity is
                                    // the percentage over 100, so progressive_step 60 gives 0.6.
                                    if (validateBitmap(ref adp, lastSXBitmap))
                                        dxTarget.DrawBitmap(lastSXBitmap, new global::SharpDX.RectangleF(r.Left, r.Top, r.Width, r.Height), (float)(progressive_step / 100d), global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor, new global::SharpDX.RectangleF(0f, 0f, lastSXBitmap.Size.Width, lastSXBitmap.Size.Height));
                                }
                                else
                                    if (validateBitmap(ref adp, paintBitmap as global::SharpDX.Direct2D1.Bitmap))
                                    dxTarget.DrawBitmap((this.paintBitmap as global::SharpDX.Direct2D1.Bitmap), new global::SharpDX.RectangleF(r.Left, r.Top, r.Width, r.Height), (float)(progressive_step / 100d), global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor, new global::SharpDX.RectangleF(0f, 0f, (this.paintBitmap as global::SharpDX.Direct2D1.Bitmap).Size.Width, (this.paintBitmap as global::SharpDX.Direct2D1.Bitmap).Size.Height));

                                // The progressive bitmap is drawn last, fully opaque, with
                                // rectangles of its own size and of the control's Width and
                                // Height.
                                dxTarget.DrawBitmap((progressiveBitmap as global::SharpDX.Direct2D1.Bitmap), new global::SharpDX.RectangleF(0f, 0f, (progressiveBitmap as global::SharpDX.Direct2D1.Bitmap).Size.Width, (progressiveBitmap as global::SharpDX.Direct2D1.Bitmap).Size.Height), 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor, new global::SharpDX.RectangleF(0f, 0f, this.Width, this.Height));
                            }
                            else
                                if( useSkia )
                            {
                                r = helper.ScaledRect( 1.0f );

                                // Skia repaints the whole canvas background instead of filling
                                // only the scaled rectangle.
                                oRenderer.OnPaintDrawBackground( skiaCanvas, oVwr.Color );

                                if( use_full_progressive )
                                {
                                    // A bitmap rejected by OnPaintValidBitmap is skipped, leaving
                                    // just the background under the progressive bitmap.
                                    if( this.oRenderer.OnPaintValidBitmap( lastCachedBitmap ) )
                                        oRenderer.OnPaintDrawBitmap( skiaCanvas, lastCachedBitmap, progressive_step, r );
                                }
                                else                               
                                    {
                                    if( this.oRenderer.OnPaintValidBitmap( paintBitmap ) )
                                        oRenderer.OnPaintDrawBitmap( skiaCanvas, paintBitmap, progressive_step, r );
                                }

                                oRenderer.OnPaintDrawBitmap( skiaCanvas, progressiveBitmap, LorlaRel.RTL.__Global.RectF( 0f, 0f, this.Width, this.Height ) );
                            }
                            else
                            {
                                // The GDI+ progressive bitmap is prepared with the viewer color
                                // before being drawn; this path does no background fill of its
                                // own.
                                LorlaRel.RTL.__Global.PrepareProgressBitmap(progressiveBitmap as System.Drawing.Bitmap, System.Drawing.Color.FromArgb((int)oVwr.Color.ARGB));

                                if( use_full_progressive )
                                {
                                    // DrawRendererTransparentBitmap takes progressive_step as a
                                    // 0-100 percentage and draws into the scaled rectangle.
                                    if( validateBitmap(ref adp,  lastBitmap ) )
                                        LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( _e.Graphics, this.lastBitmap, helper.ScaledRect(1.0f), LorlaRel.RTL.__Global.RectF( 0f, 0f, this.lastBitmap.Width, this.lastBitmap.Height ), progressive_step );
                                }
                                else
                                if( validateBitmap(ref adp,  paintBitmap as System.Drawing.Bitmap ) )
                                    LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( _e.Graphics, (paintBitmap as System.Drawing.Bitmap), helper.ScaledRect(1.0f), LorlaRel.RTL.__Global.RectF( 0f, 0f, (paintBitmap as System.Drawing.Bitmap).Width, (paintBitmap as System.Drawing.Bitmap).Height ), progressive_step );

                                // Drawn last on the event Graphics, with rectangles of the
                                // progressive bitmap's size and of the control's size.
                                _e.Graphics.DrawImage(progressiveBitmap as System.Drawing.Bitmap,
                                                      LorlaRel.RTL.__Global.RectF( 0f, 0f, ( progressiveBitmap as System.Drawing.Bitmap ).Width, ( progressiveBitmap as System.Drawing.Bitmap ).Height ),
                                                      LorlaRel.RTL.__Global.RectF( 0f, 0f, this.Width, this.Height ),
                                                      System.Drawing.GraphicsUnit.Pixel
                                                    );
                            }
                        }
                        else
                        if (useDirectX)
                        {
                            // Without a progressive bitmap the last bitmap is stretched into the
                            // scaled rectangle, but only when both it and paintBitmap pass
                            // validateBitmap.
                            if (validateBitmap(ref adp, lastSXBitmap) && validateBitmap(ref adp, paintBitmap as global::SharpDX.Direct2D1.Bitmap))
                            {
                                r = helper.ScaledRect(1.0f);
                                dxTarget.DrawBitmap(lastSXBitmap, new global::SharpDX.RectangleF(r.Left, r.Top, r.Width, r.Height), 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor, new global::SharpDX.RectangleF(0f, 0f, lastSXBitmap.Size.Width, lastSXBitmap.Size.Height));
                            }

                        }
                        else
                        if( useSkia )
                        {
                            // Skia applies the same two-bitmap check through OnPaintValidBitmap
                            // before stretching the last bitmap.
                            if( this.oRenderer.OnPaintValidBitmap( lastCachedBitmap ) && this.oRenderer.OnPaintValidBitmap( paintBitmap ) )
                            {
                                r = helper.ScaledRect( 1.0f );
                                oRenderer.OnPaintDrawBitmap( skiaCanvas, lastCachedBitmap, r );
                            }
                        }
                        else
                            if( validateBitmap(ref adp,  lastBitmap ) && validateBitmap(ref adp,  paintBitmap as System.Drawing.Bitmap ) )
                            _e.Graphics.DrawImage( lastBitmap, helper.ScaledRect(1.0f), LorlaRel.RTL.__Global.RectF( 0f, 0f, (paintBitmap as System.Drawing.Bitmap).Width, (paintBitmap as System.Drawing.Bitmap).Height ), System.Drawing.GraphicsUnit.Pixel );

                        // Code 6 reports a scaled or progressive frame to NotifySubscribers.
                        notify_code = 6;
                    }
                }
                finally
                {
                    // Cleared on every exit from the inner try, including returns and exceptions,
                    // so a forced reuse lasts one paint only.
                    m_forceValidLast = false;

                    // After-paint hooks run here, so they also follow an empty-viewer return or a
                    // failure in the inner try, and they draw on the screen surface above the
                    // composition.
                    if( FOnAfterPaint != null )
                    {
                        if (useDirectX)
                            ((oRenderer as LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX)).PaintExtraEx(this, dxTarget, FOnAfterPaint);
                        else
                            if (useSkia)
                            oRenderer.OnPaintPaintExtraEx(this, skiaCanvas, FOnAfterPaint);
                        else
                            FOnAfterPaint( this, new DRAROVEL_PaintEventArgs( _e.Graphics ) );
                    }

                    // Renderer-level after hooks come after the event-style ones, mirroring the
                    // before-paint order in reverse.
                    if( this.FOnAfterPaintRenderer != null )
                    {
                        if (useDirectX)
                            oRenderer.PaintExtra(this, dxTarget, FOnAfterPaintRenderer);
                        else
                            if (useSkia)
                            oRenderer.PaintExtra(this, skiaCanvas, FOnAfterPaintRenderer);
                        else
                            oRenderer.PaintExtra( this, _e.Graphics, FOnAfterPaintRenderer );
                    }

                    // The graticule goes through PaintExtra like any renderer hook, after the
                    // after-paint hooks, so it is drawn over them.
                    if ( viewer.Graticule.Enabled)
                    {
                        if (useDirectX)
                            oRenderer.PaintExtra(this, dxTarget, new DRAROVEL_RendererEvent(_paintGraticule));
                        else
                            if (useSkia)
                            oRenderer.PaintExtra(this, skiaCanvas, new DRAROVEL_RendererEvent(_paintGraticule));
                        else
                            oRenderer.PaintExtra( this, _e.Graphics, new DRAROVEL_RendererEvent( _paintGraticule ) );
                    }

                    if( notify_code != 0 )
                    {
                        // Subscribers receive the code and the screen surface of the active back
                        // end.
                        if (useDirectX)
                            viewer.NotifySubscribers(notify_code, dxTarget);
                        else
                            if (useSkia)
                            viewer.NotifySubscribers(notify_code, skiaCanvas);
                        else
                            viewer.NotifySubscribers(notify_code, _e.Graphics);
                    }
                    // Balances dxTarget.BeginDraw, and is reached on every return after BeginDraw
                    // inside the outer try.
                    if (useDirectX)
                        dxTarget.EndDraw();

                    // Hands the OpenGL back buffer back so it appears on screen; this must come
                    // after every drawing call on skiaCanvas.
                    if( useSkia )
                        viewer.GDIOGLEnd( _e.Graphics, data );

                    // Runs on every pass through the inner finally, whether the frame completed,
                    // returned early or failed.
                    viewer.HourglassRestart();
                }
            }
            catch( System.Exception exception )
            {
                // The exception is reported under the name PaintException and is not rethrown from
                // OnPaint.
                viewer.NotifyPaintException( "PaintException", exception );

            }

        }
    }
}
