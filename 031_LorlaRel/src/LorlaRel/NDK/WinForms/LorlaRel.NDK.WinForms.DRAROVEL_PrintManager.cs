using System ;
using System.Drawing ;
using System.Drawing.Imaging ;
using System.Drawing.Drawing2D ;
using System.Drawing.Printing ;
#if LORLAREL_WPF
using MediaColor = System.Windows.Media.Color ;
#endif
using LorlaRel.NDK;
using LorlaRel.RTL;
using LorlaRel.NDK.WinForms;
#if LORLAREL_WPF
using LorlaRel.NDK.WPF;
#endif
#pragma warning disable 1591

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// GIS printer manager class.
    /// </summary>
    public class DRAROVEL_PrintManager : DRAROVEL_PrintManagerAbstract, IGIS_ViewerParent
    {

        #region private

        internal IGIS_Viewer printViewer ;
        internal object rendererPrototype ;
        internal double printScale ;
        internal DRAROVEL_RendererAbstract printRenderer ;
        internal DRAROVEL_Printer activePrinter ;
        internal Graphics printCanvas ;
        internal int printPpi;
        internal bool customCanvasSize;
        internal Point canvasSize;
        internal bool inPrintPage ;

        internal DRAROVEL_PrintEvent beforePrintEvent ;
        internal DRAROVEL_PrintEvent afterPrintEvent ;
        internal DRAROVEL_PrintPageEvent printPageEvent ;
        internal DRAROVEL_PrintPageEvent beforePrintPageEvent ;
        internal DRAROVEL_PrintPageEvent afterPrintPageEvent ;
        internal DRAROVEL_PrintMapEvent beforePrintMapEvent ;
        internal DRAROVEL_PrintMapEvent afterPrintMapEvent ;

        internal Font createFont(
           DRAROVEL_Font _font
        )
        {
            var f = new Font(_font.Name, (float)_font.Size, __Global.WinFormsFontStyle(_font.Style), GraphicsUnit.Point);
            return f;
        }
        
        internal void printControl(
            Rectangle _rect,
            IGIS_PrintableControl _control
            )
        {

            DRAROVEL_Bitmap _base = new DRAROVEL_Bitmap(_rect.Width, _rect.Height);
            try
            {
                (_base.NativeBitmap as Bitmap).SetResolution(printPpi, printPpi);

                Graphics g = Graphics.FromImage(_base.NativeBitmap as Bitmap);
                // The control bitmap is cleared to transparent, so only what the control paints
                // covers the page.
                g.Clear(Color.Transparent);
                g.Dispose();

                _control.PrintBmp(_base);
                // The control paints into a bitmap set to printPpi. It is saved as PNG and
                // reloaded, and the reloaded bitmap is what gets drawn.
                var mst = new System.IO.MemoryStream();
                try
                {
                    (_base.NativeBitmap as Bitmap).Save(mst, ImageFormat.Png);
                    Bitmap nbmp = new Bitmap(mst);
                    try
                    {
                        InterpolationMode im = printCanvas.InterpolationMode;
                        // Nearest-neighbour sampling with half-pixel offset stops edge pixels
                        // being smoothed while the bitmap is copied. The canvas settings are
                        // restored afterwards.
                        printCanvas.InterpolationMode = InterpolationMode.NearestNeighbor;
                        PixelOffsetMode pom = printCanvas.PixelOffsetMode;
                        printCanvas.PixelOffsetMode = PixelOffsetMode.Half;
                        try
                        {
                            printCanvas.DrawImage(nbmp, _rect);
                        }
                        finally
                        {
                            printCanvas.PixelOffsetMode = pom;
                            printCanvas.InterpolationMode = im;
                        }
                    }
                    finally
                    {
                        __Global.FreeObject(ref nbmp);
                    }
                }
                finally
                {
                    __Global.FreeObject(ref mst);
                }
            }
            finally
            {
                __Global.FreeObject(ref _base);
            }
        }

        internal void doPrintPage(
            Object sender,
            PrintPageEventArgs nextPageArgs
            )
        {
            var page = new PageContext() ;
            page.manager = this ;
            object paint_state=null;
            bool incr = false;

            Matrix trans = null;
            GraphicsUnit pu = new GraphicsUnit();

            if (printViewer != null)
            {
                page.old_extent = __Global.GisCommonExtent(printViewer.Extent, printViewer.VisibleExtent);
                paint_state = printViewer.StorePaintState() ;
                incr = printViewer.IncrementalPaint;
                printViewer.IncrementalPaint = false;
            }

            // Graphics is null when Print calls this page method directly for templates, or for
            // previews with no printer installed.
            if ( nextPageArgs.Graphics != null )
            {
                pu = nextPageArgs.Graphics.PageUnit;
                trans = nextPageArgs.Graphics.Transform;
            }

            Region  clip_store = null;
            Region  clip = null;
            var dx = 0.0;
            var dy = 0.0;
            // BeginDoc may reset the page number, so it is saved first and written back after.
            var page_number = activePrinter.PageNumber ;

            activePrinter.BeginDoc() ;
            activePrinter.PageNumber = page_number ;

            // A preview renders into its own bitmap, so this method creates that Graphics and must
            // dispose it. A real printer's Graphics belongs to PrintDocument and is only released
            // here.
            if (activePrinter is DRAROVEL_PrinterPreview)
                printCanvas = Graphics.FromImage((activePrinter as DRAROVEL_PrinterPreview).Bitmap) ;
            else
            {
                printCanvas = nextPageArgs.Graphics ;
                activePrinter.SetPrinter( printCanvas ) ;
            }

            printPpi  = activePrinter.PpiX ;

            try
            {
                // This correction applies only to real printers in Display units with
                // OriginAtMargins set. In that case the page origin is already moved and the clip
                // starts at a negative offset.
                if (!(activePrinter is DRAROVEL_PrinterPreview) &&
                     (printCanvas.PageUnit == GraphicsUnit.Display) &&
                     (activePrinter.Printer.OriginAtMargins))
                {
                    var hv = printCanvas.VisibleClipBounds;
                    // Margins are in hundredths of an inch, so multiplying by DpiX/100 gives
                    // device pixels. The negative visible clip origin is then added. For example,
                    // margin 100, hard margin 25 and 600 dpi give 450 px, plus the clip X.
                    if (hv.X<0)
                        dx = ((nextPageArgs.MarginBounds.X - nextPageArgs.PageSettings.HardMarginX) * printCanvas.DpiX / 100.0f)  + printCanvas.VisibleClipBounds.X ;
                    if (hv.Y < 0 )
                        dy = ((nextPageArgs.MarginBounds.Y - nextPageArgs.PageSettings.HardMarginY) * printCanvas.DpiY / 100.0f)  + printCanvas.VisibleClipBounds.Y ;
                }

                printCanvas.PageUnit = GraphicsUnit.Pixel ;

                if ((dx != 0) || (dy != 0))
                {
                    printCanvas.TranslateTransform((float)dx, (float)dy) ;
                    clip_store = printCanvas.Clip ;
                    // After the translation, output is clipped to the print area so content cannot
                    // run into the margins.
                    printCanvas.Clip = new Region(
                                    new Rectangle(
                                        0,
                                        0,
                                        activePrinter.PrintArea.Width,
                                        activePrinter.PrintArea.Height
                                    )
                                ) ;

                    clip = printCanvas.Clip ;
                }


                var drawn = false ;
                var last  = true ;

                if ( beforePrintPageEvent != null )
                {
                    var args = new DRAROVEL_PrintPageEventArgs( this, printCanvas, last );
                    try
                    {
                        beforePrintPageEvent( this, args );
                    }
                    finally
                    {
                        // A handler may clear LastPage to ask for another page. The value is
                        // carried on to the next event.
                        last = args.LastPage;
                        __Global.FreeObject( ref args );
                    }
                }

                if ( printPageEvent != null )
                {
                    drawn = true ;
                    // Each page gets a new renderer from the prototype, freed when the page ends,
                    // so no renderer state carries over from one page to the next.
                    printRenderer = (rendererPrototype as DRAROVEL_RendererAbstract).CreateInstance() ;
                    try
                    {
                        var args = new DRAROVEL_PrintPageEventArgs( this, printCanvas, last );
                        try
                        {
                            // DrawMap, DrawControl and DrawGraphic only work while this flag is
                            // set, which is during the PrintPageEvent handler.
                            inPrintPage = true ;
                            printPageEvent( this, args );
                        }
                        finally
                        {
                            inPrintPage = false ;
                            last = args.LastPage;
                            __Global.FreeObject( ref args );
                        }
                    }
                    finally
                    {
                        __Global.FreeObject( ref printRenderer );
                    }
                }

                // Built-in layout is used only when no PrintPageEvent handler drew the page. A
                // template takes priority over the default title, subtitle, map and footer page.
                if ( !drawn )
                {
                    printRenderer = (rendererPrototype as DRAROVEL_RendererAbstract).CreateInstance() ;
                    try
                    {
                        if ( this.FTemplate != null )
                        {
                            processTemplatePrinting(
                                printPpi,
                                activePrinter.PrintArea,
                                activePrinter.PageWidth,
                                activePrinter.PageHeight
                            );
                        }
                        else
                        {
                            drawDefaultPage(ref page);
                        }
                    }
                    finally
                    {
                        __Global.FreeObject( ref printRenderer );
                    }
                }

                if ( afterPrintPageEvent != null )
                {
                    var args = new DRAROVEL_PrintPageEventArgs( this, printCanvas, last );
                    try
                    {
                        afterPrintPageEvent( this, args );
                    }
                    finally
                    {
                        last = args.LastPage;
                        __Global.FreeObject( ref args );
                    }
                }

                nextPageArgs.HasMorePages = false ;

                // A virtual printer has no more-pages mechanism, so the last page is marked by
                // setting PageNumber to 9999.
                if ( activePrinter.VirtualPrinter )
                {
                    if ( last )
                        activePrinter.PageNumber = 9999 ;
                }
                else
                    if ( !activePrinter.Aborted )
                    {
                        activePrinter.NewPage() ;
                        // A real printer asks PrintDocument for another page unless the handlers
                        // marked this page as the last one.
                        nextPageArgs.HasMorePages = !last ;
                    }
            }
            finally
            {
                // An aborted job is not ended a second time.
                if ( !activePrinter.Aborted )
                    activePrinter.EndDoc() ;

                if ( activePrinter is DRAROVEL_PrinterPreview )
                    __Global.FreeObject( ref printCanvas ) ;
                else
                    printCanvas = null ;

                // The original clip and transform are restored so PrintDocument gets its Graphics
                // back as it was handed over.
                if (clip != null)
                {
                    __Global.FreeObject(ref clip);
                    nextPageArgs.Graphics.Clip = clip_store;
                }

                if (nextPageArgs.Graphics != null)
                {
                    nextPageArgs.Graphics.Transform = trans;
                    nextPageArgs.Graphics.PageUnit = pu;
                }


                // The viewer's paint state and incremental-paint setting are restored. Incremental
                // paint was turned off so each page renders fully in one pass.
                if (printViewer != null)
                {
                    printViewer.RestorePaintState(ref paint_state);
                    printViewer.IncrementalPaint = incr;
                }
            }
        }

        internal void drawMap3D(
            Rectangle _rect,
            IGIS_Viewer _viewer
            )
        {
            DRAROVEL_ViewerWnd wnd = (DRAROVEL_ViewerWnd)_viewer;
            int _w = wnd.Width;
            int _h = wnd.Height;
            // This is the uniform factor that fits the on-screen 3D window into _rect. For
            // example, an 800x600 window in a 1600x1600 rect gives f = 2, which renders 1600x1200
            // centred with 200 px above and below.
            float _f = (float)
                        __Global.Min(
                            (double)_rect.Width  / (double)_w,
                            (double)_rect.Height / (double)_h
                        ) ;

            var wr = new Tile3DContext() {
                manager = this,
                rct = __Global.Rect(
                        (int)__Global.RoundS(_rect.Left + (_rect.Width  - _w * _f)/2),
                        (int)__Global.RoundS(_rect.Top  + (_rect.Height - _h * _f)/2),
                        (int)__Global.RoundS(_rect.Left + (_rect.Width  + _w * _f)/2),
                        (int)__Global.RoundS(_rect.Top  + (_rect.Height + _h * _f)/2)
                        )
            };

            var p =  _viewer.OverlappedExtentMargin ;
            try
            {
                if ( FOverlappedExtentMargin < 0 )
                {
                    // With no margin set, the 3D print uses a margin of 2880 twips, which is two
                    // inches, converted by the viewer.
                    _viewer.OverlappedExtentMargin = _viewer.TwipsToPixels(2880);
                }
                else
                {
                    _viewer.OverlappedExtentMargin = FOverlappedExtentMargin ;
                }

                var vpar = _viewer.ReParent( this as IGIS_ViewerParent );
                // PrintBegin chooses the tile size. The loops below step by it, and drawTile3D
                // crops the last row and column to rct.
                wr.tilesz = wnd.Viewer3D.PrintBegin(wr.rct.Width, wr.rct.Height);
                try
                {
                    var tx = 0 ;
                    while ( tx < wr.rct.Width )
                    {
                        var ty = 0 ;
                        while ( ty < wr.rct.Height )
                        {
                            wr.bmp = new DRAROVEL_Bitmap(wr.tilesz.X, wr.tilesz.Y);
                                try
                                {
                                    wnd.Viewer3D.PrintTile(wr.bmp, tx, ty);
                                    drawTile3D(ref wr, tx, ty);
                                   
                                }
                                finally
                                {
                                    __Global.FreeObject( ref wr.bmp );
                                }
                            ty += wr.tilesz.Y;
                        }
                        tx += wr.tilesz.X;
                    }

                }
                finally
                {
                    // The parent is restored before PrintEnd, the reverse of the setup order.
                    _viewer.ReParent(vpar);
                    wnd.Viewer3D.PrintEnd();
                 }
            }
           finally
           {
               // The overlapped-extent margin is restored even if 3D printing throws.
               _viewer.OverlappedExtentMargin = p;
           }
        }
        internal void drawMap2D(
            Rectangle _rect,
            IGIS_Viewer _viewer,
            DRAROVEL_Extent _extent,
            bool _background,
            ref double _scale,
            ref DRAROVEL_Extent _rextent,
            bool _print
            )
        {
            DRAROVEL_Extent area ;
            int tcolstart, tcolstop,
                trowstart, trowstop,
                drow, dcol ;
            DRAROVEL_Extent vrct ;
            var tile = new DRAROVEL_Extent() ;

            var fx = new MapTileContext() {
                manager = this,
                _viewer = _viewer,
                _background = _background
            };

            var dr = fx._viewer.RestrictedDrag ;
            var tv = fx._viewer.TemporaryVisibleExtent ;
            customCanvasSize = true;
            try
            {
                canvasSize = __Global.Point(_rect.Width, _rect.Height);
                fx._viewer.RestrictedDrag = false;

                fx._viewer.VisibleExtent = _extent ;
                _rextent = fx._viewer.VisibleExtent;

                // A positive _scale is applied to the viewer. Zero or a near-zero value keeps the
                // fitted extent, and the scale that results is passed back through _scale.
                if ( _scale > 1e-10 )
                    fx._viewer.ScaleAsFloat = _scale ;

                _scale = fx._viewer.ScaleAsFloat;

                // When _print is false, only the extent and scale are worked out and nothing is
                // drawn. GetDrawingParams relies on this.
                if  ( !_print )
                    return;

                if ( beforePrintMapEvent != null )
                {
                    var args = new DRAROVEL_PrintMapEventArgs(fx._viewer,  _rect,  activePrinter,printCanvas );
                    try
                    {
                        beforePrintMapEvent( this, args );
                    }
                    finally
                    {
                        __Global.FreeObject( ref args );
                    }
                }


                // The whole printed area and a single tile are turned into map extents here, while
                // the viewer still shows the full _extent at the full canvas size. This must
                // happen before the tile loop changes VisibleExtent.
                area = fx._viewer.ScreenToMapRect(__Global.Rect(0, 0, canvasSize.X, canvasSize.Y));
                vrct = fx._viewer.ScreenToMapRect(__Global.Rect(0, 0, TileSize, TileSize));

                fx._viewer.LabelsReg.Reset() ;

                // A temporary visible extent set on the manager takes priority. Otherwise the
                // whole print area is used, so that layers clipped to the visible extent load data
                // for all tiles and not just the first one.
                if ( __Global.GisIsNoWorld(this.FTemporaryVisibleExtent) )
                    fx._viewer.TemporaryVisibleExtent = area;
                else
                    fx._viewer.TemporaryVisibleExtent = this.FTemporaryVisibleExtent;


                fx.metPaintTopmostLabelsOnTop = __Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Paint.Topmost.LabelsOnTop", false);
                fx.metPaintLabelsOnTop        = __Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Paint.LabelsOnTop", false);


                // The number of tile columns is the ceiling of width over TileSize. For a width of
                // 1000 and a TileSize of 512, there are 2 columns and the last one is 488 px wide.
                tcolstart = _rect.Width / TileSize;
                if (_rect.Width % TileSize > 0) tcolstart++;
                trowstart = _rect.Height / TileSize;
                if (_rect.Height % TileSize > 0) trowstart++;

                trowstop = trowstart - 1 ;
                drow = 0;

                while ( drow <= trowstop )
                {
                    tcolstop = tcolstart - 1 ;
                    dcol = 0;

                    while ( dcol <= tcolstop )
                    {
                        // The canvas size reported to the viewer is the size of this tile, which
                        // is smaller for the last row and column. ControlCanvasWidth and
                        // ControlCanvasHeight return it while customCanvasSize is set.
                        canvasSize = __Global.Point(
                            __Global.Min(TileSize, _rect.Width  - (dcol * TileSize)),
                            __Global.Min(TileSize, _rect.Height - (drow * TileSize))
                        );

                        // The map extent of each tile is taken from a TileSize-pixel extent
                        // measured once from the origin. The last column is clamped to area.XMax
                        // so it never reaches past the printed area.
                        tile.XMin = area.XMin + dcol * ( vrct.XMax - vrct.XMin ) ;
                        tile.XMax = __Global.Min( tile.XMin + ( vrct.XMax - vrct.XMin ), area.XMax ) ;

                        // Rows go down from area.YMax because map Y grows upward while screen rows
                        // grow downward. The bottom row is clamped to area.YMin.
                        tile.YMax = area.YMax - drow * ( vrct.YMax - vrct.YMin ) ;
                        tile.YMin = __Global.Max( tile.YMax - ( vrct.YMax - vrct.YMin ), area.YMin ) ;

                        fx._viewer.VisibleExtent = tile;
                        // The scale is pinned for every tile, so features sized by scale match
                        // across tile seams. It is reset to 0 in the finally block.
                        fx._viewer.TemporaryScaleInternal = _scale ;
                        drawMapTile(ref fx, __Global.Rect(
                                _rect.Left + (dcol * TileSize),
                                _rect.Top  + (drow * TileSize),
                                __Global.Min( _rect.Right,  _rect.Left + (dcol + 1) * TileSize ),
                                __Global.Min( _rect.Bottom, _rect.Top  + (drow + 1) * TileSize )
                            ),
                            drow.ToString() + dcol.ToString()
                        ) ;
                        dcol++;
                    }
                    drow++;
                }
            }
            finally
            {
                customCanvasSize = false ;
                if ( _print )
                {
                    fx._viewer.TemporaryScaleInternal = 0 ;
                    fx._viewer.TemporaryVisibleExtent = tv ;

                    if ( afterPrintMapEvent != null )
                    {

                        var args = new DRAROVEL_PrintMapEventArgs(fx._viewer, _rect, activePrinter, printCanvas);
                        try
                        {
                            afterPrintMapEvent(this, args);
                        }
                        finally
                        {
                            __Global.FreeObject(ref args);
                        }
                     }

                }
                fx._viewer.RestrictedDrag = dr;
            }
        }
        #endregion

        #region internal

        /// <inheritdoc />
        internal protected override void draw_box(
            Rectangle _rect,
            DRAROVEL_Color _color,
            DRAROVEL_Color _framecolor,
            int _framewidth
        )
        {
            if ( _color!=DRAROVEL_Color.None )
            {
                var brush = new SolidBrush( __Global.WinFormsColor( _color) ) ;
                try
                {
                    printCanvas.FillRectangle(brush, _rect) ;
                }
                finally
                {
                   __Global.FreeObject( ref brush );
                }
            }
            draw_frame( _rect, _framecolor, _framewidth ) ;
        }

        /// <inheritdoc />
        internal protected override void draw_map(
            Rectangle _rect,
            IGIS_Viewer _viewer,
            DRAROVEL_Extent _extent,
            bool _background,
            ref double _scale,
            ref DRAROVEL_Extent _rextent,
            bool _print
        )
        {
            var type = new BasemapContext() { _viewer = _viewer };
            // 3D views are printed from the 3D window's own tiles. No 2D extent or scale is
            // applied.
            if ((type._viewer is DRAROVEL_ViewerWnd) && (type._viewer as DRAROVEL_ViewerWnd).View3D)
                this.drawMap3D(_rect, type._viewer );
            else
            {
                // For 2D printing the viewer's paint state, parent and basemap flags are all
                // changed. They are restored in reverse order.
                var ps = type._viewer.StorePaintState();
                try
                {
                    var vpar = type._viewer.ReParent(this as IGIS_ViewerParent);
                    try
                    {
                        storeBasemaps(ref type);
                        this.drawMap2D(_rect, type._viewer, _extent, _background, ref _scale, ref _rextent, _print);
                    }
                    finally
                    {
                        restoreBasemaps(ref type);
                        type._viewer.ReParent(vpar);
                    }
                }
                finally
                {
                    type._viewer.RestorePaintState(ref ps);
                }
            }
        }

        /// <inheritdoc />
        internal protected override void draw_control(
            Rectangle _rect,
            IGIS_PrintableControl _control,
            double _scale
        )
        {
            IGIS_ViewerParent vpar = null;
            bool oldGlowScale = false, oldGlowNorthArrow = false;

            if ( _control==null )
                return ;

            // Only scale bars, north arrows and legends are printed. Any other control, or one
            // without a viewer, is skipped.
            if ( ! ( ( _control is DRAROVEL_ControlScale )           ||
                     ( _control is DRAROVEL_ControlNorthArrow )      ||
                     ( _control is DRAROVEL_ControlLegend )
#if LORLAREL_WPF
                     || ( _control is LorlaRel.NDK.WPF.DRAROVEL_ControlScale )
                     || ( _control is LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow )
                     || ( _control is LorlaRel.NDK.WPF.DRAROVEL_ControlLegend )
#endif
            )      )
                return ;

            if ( _control is DRAROVEL_ControlScale )
            {
                if ( ((DRAROVEL_ControlScale)_control).GIS_Viewer == null  )
                    return ;

                // The control's viewer is given this manager as its parent and the print scale
                // while printing. Glow can be turned off through metadata. All of these are put
                // back in the finally block.
                vpar = ((DRAROVEL_ControlScale)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                ((DRAROVEL_ControlScale)_control).GIS_Viewer.TemporaryScaleInternal = _scale;

                if ( metPrintDisableGlow )
                {
                    oldGlowScale = ((DRAROVEL_ControlScale)_control).Glow;
                    ((DRAROVEL_ControlScale)_control).Glow = false;
                }
            }

#if LORLAREL_WPF
            if (_control is LorlaRel.NDK.WPF.DRAROVEL_ControlScale)
            {
                if (((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).GIS_Viewer == null)
                    return;

                vpar = ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).GIS_Viewer.TemporaryScaleInternal = _scale;

                if (metPrintDisableGlow)
                {
                    oldGlowScale = ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).Glow;
                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).Glow = false;
                }
            }
#endif

            if ( _control is DRAROVEL_ControlNorthArrow )
            {
                if ( ((DRAROVEL_ControlNorthArrow)_control).GIS_Viewer == null  )
                    return ;

                vpar = ((DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                ((DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.TemporaryScaleInternal = _scale;

                if ( metPrintDisableGlow )
                {
                    oldGlowNorthArrow = ((DRAROVEL_ControlNorthArrow)_control).Glow;
                    ((DRAROVEL_ControlNorthArrow)_control).Glow = false;
                }
            }

#if LORLAREL_WPF
            if (_control is LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)
            {
                if (((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).GIS_Viewer == null)
                    return;

                vpar = ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.TemporaryScaleInternal = _scale;

                if (metPrintDisableGlow)
                {
                    oldGlowNorthArrow = ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).Glow;
                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).Glow = false;
                }
            }
#endif

            if ( _control is DRAROVEL_ControlLegend )
            {
                if ( ((DRAROVEL_ControlLegend)_control).GIS_Viewer == null  )
                    return ;

                vpar = ((DRAROVEL_ControlLegend)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                ((DRAROVEL_ControlLegend)_control).GIS_Viewer.TemporaryScaleInternal= _scale;
            }

#if LORLAREL_WPF
            if (_control is LorlaRel.NDK.WPF.DRAROVEL_ControlLegend )
            {
                if (((LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control).GIS_Viewer == null)
                    return;

                vpar = ((LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                ((LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control).GIS_Viewer.TemporaryScaleInternal = _scale;
            }
#endif

            try
            {
                printControl(_rect, _control);
            }
            finally
            {
                if ( _control is DRAROVEL_ControlScale )
                {
                    if ( metPrintDisableGlow )
                        ((DRAROVEL_ControlScale)_control).Glow = oldGlowScale;

                    ((DRAROVEL_ControlScale)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                    ((DRAROVEL_ControlScale)_control).GIS_Viewer.ReParent(vpar);
                }
                
#if LORLAREL_WPF
                if (_control is LorlaRel.NDK.WPF.DRAROVEL_ControlScale)
                {
                    if (metPrintDisableGlow)
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).Glow = oldGlowScale;

                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).GIS_Viewer.ReParent(vpar);
                }
#endif

                if ( _control is DRAROVEL_ControlNorthArrow )
                {
                    if ( metPrintDisableGlow )
                        ((DRAROVEL_ControlNorthArrow)_control).Glow = oldGlowNorthArrow;

                    ((DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                    ((DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.ReParent(vpar);
                }

#if LORLAREL_WPF
                if (_control is LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)
                {
                    if (metPrintDisableGlow)
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).Glow = oldGlowNorthArrow;

                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.ReParent(vpar);
                }
#endif

                if ( _control is DRAROVEL_ControlLegend )
                {
                    ((DRAROVEL_ControlLegend)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                    ((DRAROVEL_ControlLegend)_control).GIS_Viewer.ReParent(vpar);
                }

#if LORLAREL_WPF
                if (_control is LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)
                {
                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control).GIS_Viewer.ReParent(vpar);
                }
#endif

            }
        }

        /// <inheritdoc />
        internal protected override void draw_legend(
            Rectangle _rect,
            IGIS_PrintableControl _control,
            double _scale,
            string _compactView,
            string _reverseOrder,
            string _font,
            string _fontSize,
            string _fontColor
        )
        {
            if ( _control==null )
                return ;

            if ( ! ( ( _control is DRAROVEL_ControlLegend )
#if LORLAREL_WPF
                     || ( _control is LorlaRel.NDK.WPF.DRAROVEL_ControlLegend )
#endif
            )      )
                return ;

            DRAROVEL_ControlLegend cll = null;
#if LORLAREL_WPF
            LorlaRel.NDK.WPF.DRAROVEL_ControlLegend clw = null;
#endif

            bool compactView, reverseOrder;
            string font;
            float fontsize;
            Color fontcolor;

            if ( _control is DRAROVEL_ControlLegend )
            {
                cll = (DRAROVEL_ControlLegend)_control;
                compactView  = cll.CompactView;
                reverseOrder = cll.ReverseOrder;
                font         = cll.Font.Name;
                fontsize     = cll.Font.Size;
                fontcolor    = cll.ForeColor;

            }
#if LORLAREL_WPF
            else
            {
                clw = (LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control;
                compactView  = clw.CompactView;
                reverseOrder = clw.ReverseOrder;
                font         = clw.API.Font.Name;
                fontsize     = clw.API.Font.Size;
                fontcolor    = clw.API.ForeColor;
            }
#else
            else return ;
#endif

            try
            {
                if ( _control is DRAROVEL_ControlLegend )
                {
                    // Template parameters override the legend settings only for this print. An
                    // empty parameter keeps the current value, and the originals are put back in
                    // the finally block.
                    cll.CompactView  = __Global.ParamBoolean( _compactView, cll.CompactView ) ;
                    cll.ReverseOrder = __Global.ParamBoolean( _reverseOrder, cll.ReverseOrder ) ;
                    cll.Font         = new Font(__Global.ParamString( _font, cll.Font.Name ), (float)(__Global.ParamFloat( _fontSize, cll.Font.Size ))) ;
                    cll.ForeColor    = __Global.WinFormsColor(__Global.ParamColor( _fontColor, __Global.GISColor( cll.ForeColor ) ) );
                }
#if LORLAREL_WPF
                else
                {
                    clw.CompactView  = __Global.ParamBoolean( _compactView, clw.CompactView ) ;
                    clw.ReverseOrder = __Global.ParamBoolean( _reverseOrder, clw.ReverseOrder ) ;
                    clw.API.Font         = new Font(__Global.ParamString( _font, clw.API.Font.Name ), (float)(__Global.ParamFloat( _fontSize, clw.API.Font.Size ))) ;
                    clw.API.ForeColor    = __Global.WinFormsColor(__Global.ParamColor( _fontColor, __Global.GISColor( clw.API.ForeColor ) ) );
                }
#endif

                IGIS_ViewerParent vpar;

                if ( _control is DRAROVEL_ControlLegend )
                {
                    vpar = ((DRAROVEL_ControlLegend)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                    ((DRAROVEL_ControlLegend)_control).GIS_Viewer.TemporaryScaleInternal = _scale;
                }
#if LORLAREL_WPF
                else
                {
                    vpar = ((LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control).GIS_Viewer.TemporaryScaleInternal = _scale;
                }
#else
            else return ;
#endif

                try
                {
                    printControl(_rect, _control);
                }
                finally
                {
                    if ( _control is DRAROVEL_ControlLegend )
                    {
                        ((DRAROVEL_ControlLegend)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                        ((DRAROVEL_ControlLegend)_control).GIS_Viewer.ReParent(vpar);
                    }
#if LORLAREL_WPF
                    else
                    {
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlLegend)_control).GIS_Viewer.ReParent(vpar);
                    }
#endif
                }
            }
            finally
            {
                if ( _control is DRAROVEL_ControlLegend )
                {
                    cll.CompactView  = compactView ;
                    cll.ReverseOrder = reverseOrder ;
                    cll.Font         = new Font(font, fontsize) ;
                    cll.ForeColor    = fontcolor ;
                }
#if LORLAREL_WPF
                else
                {
                    clw.CompactView  = compactView ;
                    clw.ReverseOrder = reverseOrder ;
                    clw.API.Font     = new Font(font, fontsize) ;
                    clw.API.ForeColor= fontcolor ;
                }
#endif
            }
        }

        /// <inheritdoc />
        internal protected override void draw_scale(
            Rectangle _rect,
            IGIS_PrintableControl _control,
            double _scale,
            string _dividers,
            string _dividerColor1,
            string _dividerColor2,
            string _font,
            string _fontSize,
            string _fontColor
        )
        {
            if ( _control==null )
                return ;

            if ( ! ( ( _control is DRAROVEL_ControlScale )
#if LORLAREL_WPF
                     || ( _control is LorlaRel.NDK.WPF.DRAROVEL_ControlScale )
#endif
            )      )
                return ;

            DRAROVEL_ControlScale cscale = null;
#if LORLAREL_WPF
            LorlaRel.NDK.WPF.DRAROVEL_ControlScale ctrlScaleLegacy = null;
#endif

            int dividers;
            Color dividercolor1 = new Color(), dividercolor2 = new Color();
#if LORLAREL_WPF
            MediaColor dividercolor1Media = new MediaColor(), dividercolor2Media = new MediaColor();
#endif
            string font = null;
            float fontsize = 0;
            Color fontcolor = new Color();
            bool oldGlowScale = false;

            if ( _control is DRAROVEL_ControlScale )
            {
                cscale = (DRAROVEL_ControlScale)_control;
                dividers       = cscale.Dividers;
                dividercolor1  = cscale.DividerColor1;
                dividercolor2  = cscale.DividerColor2;
                font           = cscale.Font.Name;
                fontsize       = cscale.Font.Size;
                fontcolor      = cscale.ForeColor;
                oldGlowScale = false;
            }
#if LORLAREL_WPF
            else
            {
                ctrlScaleLegacy = (LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control;
                dividers        = ctrlScaleLegacy.Dividers;
                dividercolor1Media   = ctrlScaleLegacy.DividerColor1.Color;
                dividercolor2Media   = ctrlScaleLegacy.DividerColor2.Color;
                oldGlowScale = false;
            }
#else
            else return ;
#endif

            try
            {
                if ( _control is DRAROVEL_ControlScale )
                {
                    // Template parameters override the scale bar settings only for this print. The
                    // WPF variant takes divider settings only. Originals are restored afterwards.
                    cscale.Dividers = __Global.ParamInteger( _dividers, cscale.Dividers );
                    cscale.DividerColor1 = __Global.WinFormsColor(__Global.ParamColor(_dividerColor1, __Global.GISColor(cscale.DividerColor1)));
                    cscale.DividerColor2 = __Global.WinFormsColor(__Global.ParamColor(_dividerColor2, __Global.GISColor(cscale.DividerColor2)));
                    cscale.Font = new Font(__Global.ParamString( _font, cscale.Font.Name ), (float)(__Global.ParamFloat( _fontSize, cscale.Font.Size ))) ;
                    cscale.ForeColor = __Global.WinFormsColor(__Global.ParamColor(_fontColor, __Global.GISColor(cscale.ForeColor)));
                }
#if LORLAREL_WPF
                else
                {
                    ctrlScaleLegacy.Dividers = __Global.ParamInteger( _dividers, ctrlScaleLegacy.Dividers );
                    ctrlScaleLegacy.DividerColor1 = new System.Windows.Media.SolidColorBrush( __Global.WPFColor( __Global.ParamColor(_dividerColor1, __Global.GISColor(ctrlScaleLegacy.DividerColor1.Color) ) ) );
                    ctrlScaleLegacy.DividerColor2 = new System.Windows.Media.SolidColorBrush( __Global.WPFColor( __Global.ParamColor(_dividerColor2, __Global.GISColor(ctrlScaleLegacy.DividerColor2.Color) ) ) );
                }
#endif

                IGIS_ViewerParent vpar;

                if ( _control is DRAROVEL_ControlScale )
                {
                    vpar  = ((DRAROVEL_ControlScale)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                    ((DRAROVEL_ControlScale)_control).GIS_Viewer.TemporaryScaleInternal = _scale;
                }
#if LORLAREL_WPF
                else
                {
                    vpar  = ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).GIS_Viewer.TemporaryScaleInternal = _scale;
                }
#else
            else return ;
#endif

                if ( metPrintDisableGlow )
                {
                    if ( _control is DRAROVEL_ControlScale )
                    {
                        oldGlowScale = ((DRAROVEL_ControlScale)_control).Glow;
                        ((DRAROVEL_ControlScale)_control).Glow = false;
                    }
#if LORLAREL_WPF
                    else
                    {
                        oldGlowScale = ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).Glow;
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).Glow = false;
                    }
#endif
                }

                try
                {
                    printControl(_rect, _control);
                }
                finally
                {
                    if ( metPrintDisableGlow )
                    {
                        if ( _control is DRAROVEL_ControlScale )
                            ((DRAROVEL_ControlScale)_control).Glow = oldGlowScale;
#if LORLAREL_WPF
                        else
                            ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).Glow = oldGlowScale;
#endif
                    }

                    if ( _control is DRAROVEL_ControlScale )
                    {
                        ((DRAROVEL_ControlScale)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                        ((DRAROVEL_ControlScale)_control).GIS_Viewer.ReParent(vpar);
                    }
#if LORLAREL_WPF
                    else
                    {
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlScale)_control).GIS_Viewer.ReParent(vpar);
                    }
#endif
                }
            }
            finally
            {
                if ( _control is DRAROVEL_ControlScale )
                {
                    cscale.Dividers      = dividers;
                    cscale.DividerColor1 = dividercolor1;
                    cscale.DividerColor2 = dividercolor2;
                    cscale.Font = new Font(font, fontsize) ;
                    cscale.ForeColor = fontcolor;
                }
#if LORLAREL_WPF
                else
                {
                    ctrlScaleLegacy.Dividers = dividers;
                    var m1 = dividercolor1Media;
            
                    ctrlScaleLegacy.DividerColor1 = new System.Windows.Media.SolidColorBrush( m1 );
                    var m2 = dividercolor2Media;
            
                    ctrlScaleLegacy.DividerColor2 = new System.Windows.Media.SolidColorBrush( m2);
                }
#endif

            }
        }

        /// <inheritdoc />
        internal protected override void draw_northArrow(
            Rectangle _rect,
            IGIS_PrintableControl _control,
            double _scale,
            string _style,
            string _color1,
            string _color2,
            string _path
        )
        {
            if ( _control==null )
                return ;

            if ( ! ( ( _control is DRAROVEL_ControlNorthArrow )
#if LORLAREL_WPF
                     || ( _control is LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow )
#endif
            )      )
                return ;

            DRAROVEL_ControlNorthArrow  cn  = null;
#if LORLAREL_WPF
            LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow  cnW = null;
#endif

            DRAROVEL_ControlNorthArrowStyle style;
            Color color1 = new Color(), color2 = new Color();
#if LORLAREL_WPF
            MediaColor wncolor1 = new MediaColor(), wncolor2 = new MediaColor();
#endif
            string path;
            bool oldGlowScale = false;

            if ( _control is DRAROVEL_ControlNorthArrow )
            {
                cn = (DRAROVEL_ControlNorthArrow)_control;
                style  = cn.Style;
                color1 = cn.Color1;
                color2 = cn.Color2;
                path   = cn.Path;
                oldGlowScale = false;
            }
#if LORLAREL_WPF
            else
            {
                cnW = (LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control;
                style  = cnW.SymbolStyle;
                wncolor1 = cnW.Color1.Color;
                wncolor2= cnW.Color2.Color;
                path   = cnW.Path;
                oldGlowScale = false;
            }
#else
            else return ;
#endif

            try
            {
                if ( _control is DRAROVEL_ControlNorthArrow )
                {
                    // The north arrow style, colours and path are overridden only while printing
                    // and restored afterwards.
                    cn.Style = __Global.ParamNorthArrowStyle( _style, cn.Style  );
                    cn.Color1 = __Global.WinFormsColor(__Global.ParamColor(_color1, __Global.GISColor(cn.Color1)));
                    cn.Color2 = __Global.WinFormsColor(__Global.ParamColor(_color2, __Global.GISColor(cn.Color2)));
                    cn.Path  =  __Global.ParamString( _path, cn.Path   )  ;
                }
#if LORLAREL_WPF
                else
                {
                    cnW.SymbolStyle = __Global.ParamNorthArrowStyle(_style , cnW.SymbolStyle );
                    cnW.Color1 = new System.Windows.Media.SolidColorBrush( __Global.WPFColor( __Global.ParamColor (_color1, __Global.GISColor(cnW.Color1.Color )) ));
                    cnW.Color2 = new System.Windows.Media.SolidColorBrush( __Global.WPFColor( __Global.ParamColor (_color2, __Global.GISColor(cnW.Color2.Color )) ));
                    cnW.Path = __Global.ParamString( _path,   cnW.Path   )  ;
                }
#endif

                IGIS_ViewerParent vpar;

                if ( _control is DRAROVEL_ControlNorthArrow )
                {
                    vpar  = ((DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                    ((DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.TemporaryScaleInternal = _scale;
                }
#if LORLAREL_WPF
                else
                {
                    vpar  = ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.ReParent(this as IGIS_ViewerParent);
                    ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.TemporaryScaleInternal = _scale;
                }
#else
            else return ;
#endif

                if ( metPrintDisableGlow )
                {
                    if ( _control is DRAROVEL_ControlNorthArrow )
                    {
                        oldGlowScale = ((DRAROVEL_ControlNorthArrow)_control).Glow;
                        ((DRAROVEL_ControlNorthArrow)_control).Glow = false;
                    }
#if LORLAREL_WPF
                    else
                    {
                        oldGlowScale = ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).Glow;
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).Glow = false;
                    }
#endif
                }

                try
                {
                    printControl(_rect, _control);
                }
                finally
                {
                    if ( metPrintDisableGlow )
                    {
                        if ( _control is DRAROVEL_ControlNorthArrow )
                            ((DRAROVEL_ControlNorthArrow)_control).Glow = oldGlowScale;
#if LORLAREL_WPF
                        else
                            ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).Glow = oldGlowScale;
#endif
                    }

                    if ( _control is DRAROVEL_ControlNorthArrow )
                    {
                        ((DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                        ((DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.ReParent(vpar);
                    }
#if LORLAREL_WPF
                    else
                    {
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.TemporaryScaleInternal = 0;
                        ((LorlaRel.NDK.WPF.DRAROVEL_ControlNorthArrow)_control).GIS_Viewer.ReParent(vpar);
                    }
#endif
                }
            }
            finally
            {
                if ( _control is DRAROVEL_ControlNorthArrow )
                {
                    cn.Style  = style;
                    cn.Color1 = color1;
                    cn.Color2 = color2;
                    cn.Path   = path;
                }
#if LORLAREL_WPF
                else
                {
                    cnW.SymbolStyle = style;
                    var w1 = wncolor1;
                    cnW.Color1 = new System.Windows.Media.SolidColorBrush( w1 );
                    var w2 = wncolor2;
                    cnW.Color2 = new System.Windows.Media.SolidColorBrush( w2 );
                    cnW.Path = path;
                }
#endif
            }
        }

        /// <inheritdoc />
        internal protected override void draw_graphic(
            Rectangle _rect,
            DRAROVEL_TemplateGraphic _graphic,
            string _path
        )
        {
            try
            {
                // A zero-sized target draws nothing. Any error while loading or drawing a graphic
                // is absorbed, so one bad picture does not stop the page.
                if ( ( _rect.Width==0 ) || ( _rect.Height==0 ) )
                    return ;

                var grf = new GraphicContext() {
                    manager  = this,
                    _graphic = _graphic,
                    _rect    = _rect
                };
                grf.w = grf._rect.Width;
                grf.h = grf._rect.Height;

                if (_graphic == null)
                {
                    var n = __Global.UpperCase(__Global.GetFileExt(_path));
                    // Icons and metafiles are drawn directly. Other file types are loaded as
                    // symbols.
                    if ( n==".ICO" )
                    {
                        Icon icn = new System.Drawing.Icon( _path ) ;
                        try
                        {
                            printCanvas.DrawIcon( icn, grf._rect ) ;
                        }
                        finally
                        {
                           __Global.FreeObject( ref icn ) ;
                        }

                        return ;
                    }
                    if ( ( n==".WMF" ) || ( n==".EMF" ) )
                    {
                        Image img = new Metafile(_path) ;
                        try
                        {
                            grf.im = printCanvas.InterpolationMode;
                            printCanvas.InterpolationMode = InterpolationMode.NearestNeighbor;
                            grf.pom = printCanvas.PixelOffsetMode;
                            printCanvas.PixelOffsetMode = PixelOffsetMode.Half;
                            try
                            {
                                printCanvas.DrawImage( img, grf._rect);
                            }
                            finally
                            {
                                printCanvas.PixelOffsetMode = grf.pom;
                                printCanvas.InterpolationMode = grf.im;
                            }
                        }
                        finally
                        {
                           __Global.FreeObject( ref img ) ;
                        }

                        return ;
                    }
                }

                customCanvasSize = true;
                try
                {
                    canvasSize = __Global.Point(grf._rect.Width, grf._rect.Height);

                    if ( _graphic != null )
                    {
                        drawGraphicBitmap(ref grf); 
                    }
                    else
                    {
                        grf.sym = __Global.SymbolList().Prepare(_path);

                        if ( grf.sym != null )
                        {
                            try
                            {
                                drawGraphicBitmap(ref grf);
                            }
                            finally
                            {
                                // A symbol prepared from a path is removed from the symbol list
                                // after drawing, so the list does not keep it between prints.
                                __Global.SymbolList().InternalDelete(_path);
                            }
                        }
                    }
                    
                }
                finally
                {
                    customCanvasSize = false ;
                }
                
            }
            catch( Exception) {}
        }

        internal protected override void draw_text(
            Rectangle _rect,
            string _text,
            string _name,
            DRAROVEL_FontStyle _style,
            int _size,
            DRAROVEL_Color _color,
            DRAROVEL_LabelAlignment _align,
            DRAROVEL_Color _bgColor,
            int _bgWidth
        )
        {
            // The font size is taken in the canvas's page unit, which is pixels at this point.
            var fnt = new Font( _name, (float)_size, __Global.WinFormsFontStyle(_style)) ;
            Brush fbrush = new SolidBrush( __Global.WinFormsColor(_color )) ;
            Brush brush;
            var drw = new StringFormat(StringFormat.GenericTypographic) ;
            Color clr ;
            Pen  pen ;

            try
            {
                switch ( _align )
                {
                    case DRAROVEL_LabelAlignment.Center:
                        drw.LineAlignment = StringAlignment.Near ;
                        drw.Alignment     = StringAlignment.Center ;
                        break;
                    case DRAROVEL_LabelAlignment.RightJustify:
                        drw.LineAlignment = StringAlignment.Near ;
                        drw.Alignment     = StringAlignment.Far ;
                        break;
                    default:
                        drw.LineAlignment = StringAlignment.Near ;
                        drw.Alignment     = StringAlignment.Near ;
                        break;
                }

                // The background colour fills the box and outlines it with a 1 px pen in the same
                // colour. A positive _bgWidth then adds a black border of that width.
                if(_bgColor != DRAROVEL_Color.None)
                {
                    clr = __Global.WinFormsColor(_bgColor);
                    brush = new SolidBrush(clr);
                    pen = new Pen(clr, 1);
                    try
                    {
                        printCanvas.FillRectangle(brush, _rect);
                        printCanvas.DrawRectangle(pen, _rect);
                    }
                    finally
                    {
                        __Global.FreeObject( ref brush );
                        __Global.FreeObject( ref pen );
                    }
                }

                if(_bgWidth > 0)
                {
                    pen = new Pen(__Global.WinFormsColor(DRAROVEL_Color.Black), (float)_bgWidth);
                    try
                    {
                        printCanvas.DrawRectangle(pen, _rect);
                    }
                    finally
                    {
                        __Global.FreeObject( ref pen );
                    }
                }

                printCanvas.DrawString(_text, fnt, fbrush, _rect, drw);
            }
            finally
            {
                __Global.FreeObject( ref drw );
                __Global.FreeObject( ref fbrush );
                __Global.FreeObject( ref fnt );
            }

        }

        internal protected override void draw_frame(
            Rectangle _rect,
            DRAROVEL_Color _color,
            int _width
        )
        {
            if ( ( _color != DRAROVEL_Color.None ) && ( _width > 0 ) )
            {
                var pen  = new Pen( __Global.WinFormsColor( _color ), (float)_width ) ;
                try
                {
                    // The pen is centred on the rectangle edge, so the rectangle is moved inward
                    // by half the width to keep the whole stroke inside _rect. For width 5, pf = 2
                    // and pe = 2; for width 4, pf = 2 and pe = 1, because the odd pixel falls on
                    // the inner side of the left and top edges.
                    int pf = _width / 2;
                    // Right and bottom edges are pulled in by (width-1)/2 because DrawRectangle
                    // already covers one pixel past Right and Bottom.
                    int pe = (_width - 1) / 2 ;
                    Rectangle rect = __Global.Rect(_rect.Left + pf, _rect.Top + pf,
                                                   _rect.Right - pe, _rect.Bottom - pe);
                    printCanvas.DrawRectangle(pen, rect);
                }
                finally
                {
                    __Global.FreeObject( ref pen ) ;
                }
            }
        }

        #endregion internal

        #region IGIS_ViewerParent

        /// <inheritdoc />
        public void ControlClose()
        {
        }

        /// <inheritdoc />
        public void ControlDrawTexture(
            Object _bmp,
            DRAROVEL_Extent _extent,
            int _ppi
        )
        {
            ControlDrawTexture(
                _bmp,
                null as DRAROVEL_LayerAbstract,
                _extent,
                _ppi
            ) ;
        }

        /// <inheritdoc />
        public void ControlDrawTexture(
            Object _bmp,
            DRAROVEL_LayerAbstract _layer,
            DRAROVEL_Extent _extent,
            int _ppi
        )
        {
            // The viewer is locked while the extent and drag restriction are changed for the
            // texture, and they are restored before it is unlocked.
            printViewer.Lock() ;
            var vrect = printViewer.VisibleExtent ;
            var visibleDragResestrictions = printViewer.RestrictedDrag;

            customCanvasSize = true;
            try
            {
                var b = (_bmp as DRAROVEL_Bitmap).NativeBitmap as Bitmap ;

                canvasSize = __Global.Point(b.Width, b.Height);
                printViewer.RestrictedDrag = false;

                printViewer.VisibleExtent = _extent;

                Graphics g = Graphics.FromImage( b ) ;
                try
                {
                    // The bitmap is filled with the viewer colour first, so an empty viewer still
                    // gives a filled texture.
                    g.Clear(Color.FromArgb( (int)printViewer.Color.ARGB ) );
                }
                finally
                {
                    g.Dispose() ;
                }

                if ( printViewer.IsEmpty )
                    return ;

                var ctx = new DRAROVEL_RendererContext() ;
                try
                {
                    ctx.AssignBaseMap(b, false );
                    ctx.AssignSelection(null, true );
                    ctx.AssignCharts(null, true );
                    ctx.AssignLabels(null, true);

                    // Any context left from an earlier draw is released before a new one is
                    // created on the shared renderer.
                    printRenderer.ReleaseContext();
                    printRenderer.CreateContext(this, printViewer, ctx, new Point( 0, 0), (int)__Global.RoundS( b.Width ), (int)__Global.RoundS( b.Height ), _ppi, printViewer.FontScale ) ;
                    try
                    {
                        printViewer.LabelsReg.Reset() ;
                        printRenderer.BeforeDraw() ;
                        printViewer.BeginPaintInternal() ;
                        if (_layer != null)
                        {
                            var l = _layer as DRAROVEL_Layer;
                            // The layer's transparency is locked around its paint and always
                            // unlocked.
                            printRenderer.LockTransparent(l.Transparency);
                            try
                            {
                                try
                                {
                                    l.Renderer = printRenderer;
                                    l.Paint();
                                }
                                catch (Exception ex)
                                {
                                    // The viewer can choose to absorb a paint exception from a
                                    // layer. Otherwise it is thrown again.
                                    if (!printViewer.NotifyPaintException(l.Name, ex))
                                        throw;
                                }
                            }
                            finally
                            {
                                printRenderer.UnlockTransparent();
                            }
                        }
                        else
                        {
                            printViewer.Draw( printRenderer, DRAROVEL_DrawMode.AllExcept3D );
                        }
                    }
                    finally
                    {
                        printViewer.EndPaintInternal() ;
                        printRenderer.AfterDraw() ;
                        // Selection, charts and labels are merged onto the base map in that order,
                        // so labels end up on top.
                        g = Graphics.FromImage( ctx.BaseMap as Bitmap ) ;
                        try
                        {
                            if ( ctx.Selection!=null )
                                __Global.DrawRendererTransparentBitmap(
                                    g, ctx.Selection as Bitmap, printViewer.SelectionTransparency
                                );

                            if ( ctx.Charts!=null )
                                __Global.DrawRendererTransparentBitmap(
                                    g, ctx.Charts as Bitmap, 100
                                );

                            if ( ctx.Labels!=null)
                                     __Global.DrawRendererTransparentBitmap(
                                    g, ctx.Labels as Bitmap, 100
                                );
                         }
                         finally
                         {
                            g.Dispose() ;
                         }
                    }
                }
                finally
                {
                    __Global.FreeObject( ref ctx ) ;
                    printRenderer.ReleaseContext() ;
                }
            }
            finally
            {
                customCanvasSize = false ;
                printViewer.VisibleExtent = vrect;
                printViewer.RestrictedDrag = visibleDragResestrictions;
                printViewer.Unlock(false);
            }
        }

        /// <inheritdoc />
        public Object ControlRenderer()
        {
            var val = (Object)printRenderer;
             return val ;
        }

        /// <inheritdoc />
        public void ControlFlash(
            int _times,
            int _delay
        )
        {
        }

        /// <inheritdoc />
        public int ControlSystemPPI()
        {  
            // The system PPI and the control PPI are both the printer PPI, so that controls size
            // fonts and lines for the printer.
            var val = (int)printPpi;
             return val ;
        }

        /// <inheritdoc />
        public int ControlPPI()
        {  
            var val = (int)printPpi;
             return val ;
        }

        /// <inheritdoc />
        public float ControlCanvasScale()
        {  
            var val = (float)1;
             return val ;
        }

        /// <inheritdoc />
        public int ControlCanvasHeight()
        {
            int val ;
            // While a map tile, graphic or texture is being drawn, the canvas size is the custom
            // size. Otherwise it is the printer's print area.
            if(customCanvasSize)
                val = canvasSize.Y;
            else
                val = activePrinter.PrintArea.Height;
             return val ;
        }

        /// <inheritdoc />
        public int ControlCanvasWidth()
        {
            int val;
            if(customCanvasSize)
                 val = canvasSize.X;
            else
                val = activePrinter.PrintArea.Width;
             return val ;
        }

        /// <inheritdoc />
        public void ControlRepaint()
        {
        }

        /// <inheritdoc />
        public void ControlProcessMessages()
        {
        }

        /// <inheritdoc />
        public bool ControlUpdateSynchronize(
            bool _interrupt
        )
        {  
            // Updates always report synchronized, because printing draws in a single pass.
            var val = (bool)true;
             return val ;
        }

        /// <inheritdoc />
        public void ControlUpdateWholeMap()
        {
        }

        /// <inheritdoc />
        public void ControlUpdateProgressive()
        {
        }

        /// <inheritdoc />
        public void ControlUpdateTopmost()
        {
        }

        /// <inheritdoc />
        public void ControlUpdateBasemap()
        {
        }

        /// <inheritdoc />
        public void ControlUpdateSelection()
        {
        }

        /// <inheritdoc />
        public void ControlUpdateEditor(
            bool _final
        )
        {
        }

        /// <inheritdoc />
        public void ControlHourglassShow()
        {
        }

        /// <inheritdoc />
        public void ControlHourglassHide()
        {
        }

        /// <inheritdoc />
        public bool ControlHourglassShake()
        {  
            var val = (bool)false;
             return val ;
        }

        /// <inheritdoc />
        public void ControlSet3DMode(
            DRAROVEL_Viewer3DMode _mode
        )
        {
        }

        /// <inheritdoc />
        public void ControlRaiseEditorChangeEvent(
            Object _sender
        )
        {
        }

        /// <inheritdoc />
        public void ControlAutoCenterViewport(
            double _dx,
            double _dy
        )
        {}

        /// <inheritdoc />
        public Object SetViewer(
            object _viewer
        )
        {  
            Object val =null;
             return val ;
        }

        /// <inheritdoc />
        public Object GetViewer()
        {
            Object val =null;
             return val ;
        }
        #endregion IGIS_ViewerParent
        #region internal

        /// <inheritdoc />
        internal protected override void doDestroy()
        {
            // Handlers are dropped before the base cleanup, so no event fires while the manager is
            // being destroyed.
            beforePrintEvent = null;
            afterPrintEvent = null;
            printPageEvent = null;
            beforePrintPageEvent = null;
            afterPrintPageEvent = null;
            beforePrintMapEvent = null;
            afterPrintMapEvent = null;

            base.doDestroy();
        }
        #endregion internal
        #region public

        /// <summary>
        /// Creates and initializes an instance of DRAROVEL_PrintManager
        /// </summary>
        public DRAROVEL_PrintManager()
        {
            beforePrintEvent = null ;
            afterPrintEvent = null ;
            printPageEvent = null ;
            beforePrintPageEvent = null ;
            afterPrintPageEvent = null ;
            beforePrintMapEvent = null ;
            afterPrintMapEvent = null ;
            customCanvasSize = false;
            inPrintPage = false;
        }


        /// <inheritdoc />
        public override void Print(
           IGIS_Viewer _viewer
        )
        {
            double _scale = 0;
            Print(_viewer, null, ref _scale);
        }

        /// <inheritdoc />
        public override void Print(
            IGIS_Viewer _viewer,
            Object _printer
        )
        {
            double _scale = 0;
            Print(_viewer, _printer, ref _scale);
        }

        /// <inheritdoc />
        public override void Print(
            IGIS_Viewer _viewer,
            Object _printer,
            ref double _scale
        )
        {
            if ( _viewer != null )
            {
                // A viewer with no world extent, or one that is painting, is not printed.
                // Background processes are awaited so the data is complete before the print
                // starts.
                if ( __Global.GisIsNoWorld( _viewer.Extent ) )
                    return ;

                if (_viewer.InPaint)
                    return;

                _viewer.WaitForBackgroundProcesses();
            }

            // A non-null printViewer means a print is already running on this manager, so a nested
            // call returns at once.
            if ( printViewer != null )
                return ;

            if (_printer != null)
            {
                if (!(_printer is DRAROVEL_Printer))
                    return;

                activePrinter = _printer as DRAROVEL_Printer;
            }
            else
            {
                // With no printer given, a printer is made around a new PrintDocument. This
                // manager owns it and frees it at the end.
                activePrinter = new DRAROVEL_Printer(new System.Drawing.Printing.PrintDocument());
            }

            try
            {
                // A physical printer without a PrintDocument cannot print. Virtual printers do not
                // need one.
                if (!activePrinter.VirtualPrinter && (activePrinter.Printer == null))
                    return ;

                if ( _viewer == null )
                {
                    // A template printer may print without a viewer. Any other printer with no
                    // viewer returns early.
                    if ( _printer is DRAROVEL_PrinterTemplate )
                    {
                        printViewer = null;
                        rendererPrototype = new DRAROVEL_RendererWinForms() ;
                    }
                    else
                        if ( printViewer == null )
                            return ;
                }
                else
                {
                    printViewer = _viewer ;
                    rendererPrototype = new DRAROVEL_RendererWinForms() ;
                }

                if ( this.BeforePrintEvent != null )
                    this.BeforePrintEvent( this,
                                           new DRAROVEL_PrintEventArgs(
                                               activePrinter.Printer ) ) ;

                try
                {
                    activePrinter.Title = this.Title ;
                    // The subtitle is shown in brackets after the title. If both are empty, the
                    // product name is used, and then the executable file name.
                    if ( !__Global.IsStringEmpty( this.Subtitle ) )
                        activePrinter.Title = activePrinter.Title + " [" + this.Subtitle + "]" ;

                    if ( __Global.IsStringEmpty( activePrinter.Title ) )
                        activePrinter.Title = System.Windows.Forms.Application.ProductName ;

                    if ( __Global.IsStringEmpty( activePrinter.Title ) )
                        activePrinter.Title =
                            __Global.GetFileName(
                                System.Windows.Forms.Application.ExecutablePath
                            ) ;

                    // Page numbering starts at 1 when the printer has none set.
                    if ( activePrinter.PageNumber == 0 )
                        activePrinter.PageNumber = 1 ;

                    printScale = _scale ;

                    if (_printer is DRAROVEL_PrinterTemplate)
                    {
                        // Template printers, and previews on machines with no printer installed,
                        // render one page directly with null Graphics and empty bounds, not
                        // through PrintDocument.
                        doPrintPage(this, new PrintPageEventArgs(null, __Global.Rect(0, 0, 0, 0), __Global.Rect(0, 0, 0, 0), null));
                        _scale = printScale;
                    }
                    else if (_printer is DRAROVEL_PrinterPreview && System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
                    {
                        doPrintPage(this, new PrintPageEventArgs(null, __Global.Rect(0, 0, 0, 0), __Global.Rect(0, 0, 0, 0), null));
                        _scale = printScale;
                    }
                    else
                    {

                        // The handler is attached only for this job and always removed, so a
                        // printer object passed in by the caller does not collect handlers over
                        // repeated prints.
                        activePrinter.Printer.PrintPage += new PrintPageEventHandler(this.doPrintPage);
                        try
                        {
                            activePrinter.Printer.Print();
                        }
                        finally
                        {
                            activePrinter.Printer.PrintPage -= new PrintPageEventHandler(this.doPrintPage);
                            // The scale used for the page is passed back to the caller even if
                            // printing throws.
                            _scale = printScale;
                        }
                    }
                }
                finally
                {
                    if ( this.AfterPrintEvent != null )
                        this.AfterPrintEvent( this,
                                              new DRAROVEL_PrintEventArgs(
                                                  activePrinter.Printer ) ) ;
                }
            }
            finally
            {
                // printViewer is cleared only when a viewer was passed in. The renderer prototype
                // is freed only in the cases that created it. A caller-supplied printer is
                // released but not freed.
                if (_viewer != null)
                    printViewer = null;

                if (_viewer == null)
                {
                    if(_printer is DRAROVEL_PrinterTemplate)
                        __Global.FreeObject(ref rendererPrototype);
                }
                else
                    __Global.FreeObject( ref rendererPrototype );

                if (_printer == null)
                    __Global.FreeObject(ref activePrinter);
                else
                    activePrinter = null;
            }
        }

        /// <inheritdoc />
        public override void GetDrawingParams(
            IGIS_Viewer _viewer,
            DRAROVEL_Extent _extent,
            Rectangle _rect,
            ref double _scale
        )
        {
            var rextent = new DRAROVEL_Extent();
            if ( __Global.GisIsNoWorld( _extent ) )
                return ;

            if ( _viewer == null )
                return ;

            if (!inPrintPage)
                return;

            draw_map(_rect, _viewer, _extent, true, ref _scale, ref rextent, false);
        }


        /// <inheritdoc />
        public override void DrawMap(
            IGIS_Viewer _viewer,
            DRAROVEL_Extent _extent,
            Rectangle _rect,
            ref double _scale
            )
        {
            var rextent = new DRAROVEL_Extent();
            DrawMap(_viewer, _extent, _rect, ref _scale, ref rextent);
        }

        /// <inheritdoc />
        public override void DrawMap(
            IGIS_Viewer _viewer,
            DRAROVEL_Extent _extent,
            Rectangle _rect,
            ref double _scale,
            ref DRAROVEL_Extent _rextent
        )
        {
            if ( __Global.GisIsNoWorld( _extent ) )
                return ;

            if ( _viewer == null )
                return ;

            if (!inPrintPage)
                return;

            draw_map(_rect, _viewer, _extent, true, ref _scale, ref _rextent, true);
        }

        /// <inheritdoc />
        public override void DrawControl(
             IGIS_PrintableControl _control,
             Rectangle _rect
        )
        {
            DrawControl(_control, _rect, 0);
        }

        /// <inheritdoc />
        public override void DrawControl(
            IGIS_PrintableControl _control,
            Rectangle _rect,
            double _scale
        )
        {
            if ( printViewer == null )
                return ;

            if (!inPrintPage)
                return;

            draw_control(_rect, _control, _scale);
        }

        /// <inheritdoc />
        public override void DrawGraphic(
             String _path,
             Rectangle _rect
        )
        {
            if (!inPrintPage)
                return;

            draw_graphic(_rect, null, _path) ;
        }

        /// <inheritdoc />
        public override void DrawGraphic(
            DRAROVEL_TemplateGraphic _graphic,
            Rectangle _rect
        )
        {
            if (!inPrintPage)
                return;

            draw_graphic(_rect, _graphic, "");   
        }

        #endregion public

        #region properties


        /// <summary>
        /// Returns printer object.
        /// </summary>
        public DRAROVEL_Printer Printer
        {
            get {
                return activePrinter ;
            }
        }


        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_PrintManagerAbstract.BeforePrintEvent"/>
        public DRAROVEL_PrintEvent   BeforePrintEvent
        {
            get {
                return beforePrintEvent ;
            }
            set {
                beforePrintEvent = value ;
            }
        }

        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_PrintManagerAbstract.AfterPrintEvent"/>
        public DRAROVEL_PrintEvent   AfterPrintEvent
        {
            get {
                return afterPrintEvent ;
            }
            set {
                afterPrintEvent = value ;
            }
        }

        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_PrintManagerAbstract.PrintPageEvent"/>
        public DRAROVEL_PrintPageEvent PrintPageEvent
        {
            get {
                return printPageEvent ;
            }
            set {
                printPageEvent = value ;
            }
        }

        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_PrintManagerAbstract.BeforePrintPageEvent"/>
        public DRAROVEL_PrintPageEvent   BeforePrintPageEvent
        {
            get {
                return beforePrintPageEvent ;
            }
            set {
                beforePrintPageEvent = value ;
            }
        }

        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_PrintManagerAbstract.AfterPrintPageEvent"/>
        public DRAROVEL_PrintPageEvent   AfterPrintPageEvent
        {
            get {
                return afterPrintPageEvent ;
            }
            set {
                afterPrintPageEvent = value ;
            }
        }

        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_PrintManagerAbstract.BeforePrintMapEvent"/>
        public DRAROVEL_PrintMapEvent    BeforePrintMapEvent
        {
            get {
                return beforePrintMapEvent ;
            }
            set {
                beforePrintMapEvent = value ;
            }
        }

        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_PrintManagerAbstract.AfterPrintMapEvent"/>
        public DRAROVEL_PrintMapEvent    AfterPrintMapEvent
        {
            get {
                return afterPrintMapEvent ;
            }
            set {
                afterPrintMapEvent = value ;
            }
        }

        #endregion properties

        internal struct MapTileContext
        {
            public DRAROVEL_PrintManager manager;
            public bool _background;
            public IGIS_Viewer _viewer;
            public bool metPaintTopmostLabelsOnTop;
            public bool metPaintLabelsOnTop;
        }

        internal struct PageContext
        {
            public DRAROVEL_PrintManager manager;
            public DRAROVEL_Extent old_extent;
            public DRAROVEL_Extent rextent;
        }

        internal struct BasemapContext
        {
            public IGIS_Viewer _viewer;
            public bool[] basemap_store;
        }

        internal struct GraphicContext
        {
            public DRAROVEL_PrintManager manager;
            public int w;
            public int h;
            public DRAROVEL_TemplateGraphic _graphic;
            public DRAROVEL_SymbolAbstract sym;
            public InterpolationMode im;
            public PixelOffsetMode pom;
            public Rectangle _rect;
        }

        internal struct Tile3DContext
        {
            public Point tilesz;
            public Rectangle rct;
            public DRAROVEL_PrintManager manager;
            public DRAROVEL_Bitmap bmp;
        }

        internal static void drawDefaultPage(
            ref PageContext _ctx
        )
        {
            Point size;
            Font font;

            int top = 0;
            int height, x, y;
            Rectangle map_rect, text_rect;

            if (!__Global.IsStringEmpty(_ctx.manager.Title ))
            {
                font = _ctx.manager.createFont(_ctx.manager.TitleFont);
                try
                {
                    size = measureText(ref _ctx, _ctx.manager.Title, font);
                    // The band is 10% taller than the measured text, and the text is centred in
                    // it. For example, a title 40 px high gets a 44 px band with 2 px above it,
                    // and the map then starts 44 px down.
                    height = size.Y * 110 / 100;
                    text_rect = new Rectangle(0, top, _ctx.manager.activePrinter.PrintArea.Width, height);
                    x = text_rect.Left + (text_rect.Right - text_rect.Left - size.X) / 2;
                    y = text_rect.Top + (text_rect.Bottom - text_rect.Top - size.Y) / 2;
                    text_rect = new Rectangle(x, y, size.X, size.Y);
                    drawTitleText(ref _ctx, _ctx.manager.Title, font, __Global.WinFormsColor( _ctx.manager.TitleFont.Color ),  text_rect);
                }
                finally
                {
                    __Global.FreeObject(ref font);
                }
            }
            else
                height = 0;

            top += height;

            if (!__Global.IsStringEmpty( _ctx.manager.Subtitle ))
            {
                font = _ctx.manager.createFont(_ctx.manager.SubtitleFont);
                try
                {
                    size = measureText(ref _ctx, _ctx.manager.Subtitle, font);
                    height = size.Y * 110 / 100;
                    text_rect = new Rectangle(0, top, _ctx.manager.activePrinter.PrintArea.Width, height);
                    x = text_rect.Left + (text_rect.Right - text_rect.Left - size.X) / 2;
                    y = text_rect.Top + (text_rect.Bottom - text_rect.Top - size.Y) / 2;
                    text_rect = new Rectangle(x, y, size.X, size.Y);
                    drawTitleText(ref _ctx, _ctx.manager.Subtitle, font, __Global.WinFormsColor( _ctx.manager.SubtitleFont.Color ),  text_rect);
                }
                finally
                {
                    __Global.FreeObject(ref font);
                }
            }
            else
                height = 0;

            top += height;

            if (!__Global.IsStringEmpty(_ctx.manager.Footer))
            {
                font = _ctx.manager.createFont(_ctx.manager.FooterFont);
                try
                {
                    size = measureText(ref _ctx, _ctx.manager.Footer, font);
                    height = size.Y * 110 / 100;
                    // The footer is placed against the bottom of the print area. The map fills the
                    // space between the subtitle and the footer.
                    text_rect = new Rectangle(0, _ctx.manager.activePrinter.PrintArea.Height - height,
                        _ctx.manager.activePrinter.PrintArea.Width, height);
                    x = text_rect.Left + (text_rect.Right - text_rect.Left - size.X) / 2;
                    y = text_rect.Top + (text_rect.Bottom - text_rect.Top - size.Y) / 2;
                    text_rect = new Rectangle(x, y, size.X, size.Y);
                    drawTitleText(ref _ctx, _ctx.manager.Footer, font, __Global.WinFormsColor( _ctx.manager.FooterFont.Color ),  text_rect);
                }
                finally
                {
                    __Global.FreeObject(ref font);
                }
            }
            else
                height = 0;

            // The map gets whatever height is left after the title, subtitle and footer. For
            // example, on a 3000 px area with bands of 44, 33 and 30 px, it gets 2893 px starting
            // at 77.
            map_rect = new Rectangle(0,
                              0 + top,
                              _ctx.manager.activePrinter.PrintArea.Width,
                              _ctx.manager.activePrinter.PrintArea.Height - height - top
                              );

            _ctx.manager.draw_map(map_rect, _ctx.manager.printViewer, _ctx.old_extent, true, ref _ctx.manager.printScale,
                          ref _ctx.rextent, true);
        }

        internal static  Point measureText(
            ref PageContext  _ctx,
            string _text,
            Font _font
        )
        {
            StringFormat fmt;
            SizeF sz;
            Point result=new Point();

            try
            {
                fmt = new StringFormat(StringFormat.GenericTypographic) ;
                try
                {
                    fmt.FormatFlags = fmt.FormatFlags | StringFormatFlags.MeasureTrailingSpaces ;
                    // The width is measured with a 10000 px limit so that long titles do not wrap.
                    // If measuring fails, the size is 0x0.
                    sz = _ctx.manager.printCanvas.MeasureString(_text, _font, 10000, fmt);
                }
                finally
                {
                    __Global.FreeObject( ref fmt ) ;
                }

                result.X = (int)__Global.RoundS(sz.Width);
                result.Y = (int)__Global.RoundS(sz.Height);
            }
            catch (Exception)
            {
                result.X = 0;
                result.Y = 0;
            }

            return result;
        }

        internal static void drawTitleText(
            ref PageContext _ctx,
            string _text,
            Font _font,
            Color _color,
            Rectangle _rect
        )
        {
            Brush brush = new SolidBrush(_color);
            try
            {
                _ctx.manager.printCanvas.DrawString( _text, _font, brush, _rect.Left, _rect.Top ) ;
            }
            finally
            {
                __Global.FreeObject( ref brush );
            }
        }

        internal static void drawTile3D(
            ref Tile3DContext _ctx,
            int _x,
            int _y
        )
        {
            int w = _ctx.tilesz.X;
            int h = _ctx.tilesz.Y;

            // The right and bottom tiles are cut down to the part that lies inside rct. For
            // example, with rct 1000 wide and 256 px tiles, the tile at x = 768 keeps 232 px, and
            // the source rectangle is cut by the same amount so nothing is stretched.
            if (_ctx.rct.Left + _x + w > _ctx.rct.Right)
                w -= (_ctx.rct.Left + _x + w - _ctx.rct.Right);
            if (_ctx.rct.Top + _y + h > _ctx.rct.Bottom)
                h -= (_ctx.rct.Top + _y + h - _ctx.rct.Bottom);

            try
            {
                InterpolationMode im = _ctx.manager.printCanvas.InterpolationMode;
                _ctx.manager.printCanvas.InterpolationMode = InterpolationMode.NearestNeighbor;
                PixelOffsetMode pom = _ctx.manager.printCanvas.PixelOffsetMode;
                _ctx.manager.printCanvas.PixelOffsetMode = PixelOffsetMode.Half;
                try
                {
                    _ctx.manager.printCanvas.DrawImage(_ctx.bmp.NativeBitmap as Bitmap,
                        new Rectangle(_ctx.rct.Left + _x, _ctx.rct.Top + _y, w, h),
                        new Rectangle(0, 0, w, h),
                        GraphicsUnit.Pixel
                        );
                }
                finally
                {
                    _ctx.manager.printCanvas.PixelOffsetMode = pom;
                    _ctx.manager.printCanvas.InterpolationMode = im;
                }
            }
            finally
            {
            }
        }

        internal static void drawMapTile(
            ref MapTileContext _ctx,
            Rectangle _rect,
            string _name
            )
        {
            // An empty tile rectangle draws nothing. A zero-sized bitmap would fail when created.
            if ((_rect.Width == 0) || (_rect.Height == 0))
                return;

            int tdx = _rect.Width;
            int tdy = _rect.Height;

            Bitmap bmp = null;
            Graphics g = null;
            Bitmap topLabBmp = null;
            Bitmap labBmp = null;

            var ctx = new DRAROVEL_RendererContext();
            try
            {
                if (_ctx._background)
                    bmp = __Global.CreateRendererBitmap(tdx, tdy, Color.FromArgb((int)_ctx._viewer.Color.ARGB));
                else
                    bmp = __Global.CreateRendererBitmap(tdx, tdy, Color.FromArgb((int)DRAROVEL_Color.None.ToARGB()));
 
                bmp.SetResolution(_ctx.manager.printPpi, _ctx.manager.printPpi);

                ctx.AssignBaseMap(bmp, true );
                ctx.AssignSelection(null, true );
                ctx.AssignCharts(null, true );
                ctx.AssignLabels(null, true );

                // The renderer is sized to the tile and given the canvas's own DPI, not printPpi.
                // The font scale is fixed at 100.
                _ctx.manager.printRenderer.CreateContext(_ctx.manager, _ctx._viewer, ctx, new Point(0, 0), tdx, tdy, (int)__Global.RoundS( _ctx.manager.printCanvas.DpiX ), 100);

                var overlexmargin = _ctx._viewer.OverlappedExtentMargin ;
                try
                {
                    if ( _ctx.manager.FOverlappedExtentMargin < 0 )
                    {
                        // With no margin set, tiles use a margin of 72000 twips, which is 50
                        // inches, converted by the renderer. This lets labels and symbols near a
                        // tile edge be drawn in the tiles next to it.
                        _ctx._viewer.OverlappedExtentMargin = _ctx.manager.printRenderer.TwipsToPixels(72000, 0);
                    }
                    else
                    {
                        _ctx._viewer.OverlappedExtentMargin = _ctx.manager.FOverlappedExtentMargin ;
                    }

                    _ctx.manager.printRenderer.BeforeDraw();
                    _ctx._viewer.BeginPaintInternal();
                    _ctx._viewer.Draw(_ctx.manager.printRenderer, DRAROVEL_DrawMode.AllExceptTop );
                 }
                finally
                {
                    _ctx._viewer.EndPaintInternal();
                    _ctx.manager.printRenderer.AfterDraw();
                    g = Graphics.FromImage(bmp);
                    try
                    {
                        if (ctx.Selection != null)
                            __Global.DrawRendererTransparentBitmap(g, ctx.Selection as Bitmap, _ctx._viewer.SelectionTransparency);

                        if (ctx.Charts != null)
                            __Global.DrawRendererTransparentBitmap(g, ctx.Charts as Bitmap, 100);

                        if (ctx.Labels != null)
                        {
                            // If labels are meant to go on top, they are kept aside and merged
                            // only after the topmost layers are drawn, so topmost layers never
                            // cover them.
                            if (!_ctx.metPaintLabelsOnTop)
                                __Global.DrawRendererTransparentBitmap(g, ctx.Labels as Bitmap, 100);
                            else
                                labBmp = new Bitmap(ctx.Labels as Bitmap);
                        }
 
                    }
                    finally
                    {
                        g.Dispose();
                    }

                     // The context has to be released before the topmost pass creates a new one on
                     // the same renderer.
                     _ctx.manager.printRenderer.ReleaseContext();

                    // Topmost layers need a second pass with a fresh context. Selection and charts
                    // are not created in this pass, and labels are created only when the metadata
                    // switch asks for them.
                    if (_ctx._viewer.IsTopmost)
                    {
                        ctx.AssignSelection(null, false);
                        ctx.AssignCharts(null, false);
                        if (_ctx.metPaintTopmostLabelsOnTop)
                            ctx.AssignLabels(null, true);
                        else
                            ctx.AssignLabels(null, false);

                        _ctx.manager.printRenderer.CreateContext( _ctx.manager as IGIS_ViewerParent, _ctx._viewer,  ctx, new Point(0, 0), tdx, tdy, (int)__Global.RoundS( _ctx.manager.printCanvas.DpiX ), 100);
                        try
                        {
                            _ctx.manager.printRenderer.BeforeDraw();
                            _ctx._viewer.BeginPaintInternal();
                            _ctx._viewer.Draw(_ctx.manager.printRenderer, DRAROVEL_DrawMode.Top );
                        }
                        finally
                        {
                            _ctx._viewer.EndPaintInternal();
                            _ctx.manager.printRenderer.AfterDraw();
                        }
                        
                    
                        if (ctx.Labels != null)
                        {
                            if (!_ctx.metPaintLabelsOnTop)
                            {
                                g = Graphics.FromImage(bmp);
                                try
                                {
                                    __Global.DrawRendererTransparentBitmap(g, ctx.Labels as Bitmap, 100);
                                }
                                finally
                                {
                                    g.Dispose();
                                }
                            }
                            else
                                topLabBmp = new Bitmap(ctx.Labels as Bitmap);
                        }

                        _ctx.manager.printRenderer.ReleaseContext();
                    }

                    // Normal labels are merged first and topmost labels last, so the topmost
                    // labels win where they overlap.
                    if (labBmp != null)
                    {
                        g = Graphics.FromImage(bmp);
                        try
                        {
                            __Global.DrawRendererTransparentBitmap(g, labBmp, 100);
                        }
                        finally
                        {
                            labBmp.Dispose();
                            g.Dispose();
                        }
                    }

                    if (topLabBmp != null)
                    {
                        g = Graphics.FromImage(bmp);
                        try
                        {
                            __Global.DrawRendererTransparentBitmap(g, topLabBmp, 100);
                        }
                        finally
                        {
                            topLabBmp.Dispose();
                            g.Dispose();
                        }
                    }
                    
                    // This is restored only on the path where no exception was thrown inside the
                    // finally block above.
                    _ctx._viewer.OverlappedExtentMargin = overlexmargin;
                }
 
            }
            finally
            {
                // The tile bitmap is copied to the print canvas even when drawing failed, so a
                // tile painted with only its background still fills its place.
                _ctx.manager.printCanvas.DrawImage(bmp, _rect);

                __Global.FreeObject( ref ctx );
            }
        }

        internal static void storeBasemaps(
            ref BasemapContext _ctx
            )
        {
            if (_ctx._viewer == null)
                return;
            int i;

            // The store is resized to the current layer count. Restore reads it by index, so the
            // layer list must not change between store and restore.
            Array.Resize(ref _ctx.basemap_store, _ctx._viewer.Items.Count);
            for (i = 0; i < _ctx._viewer.Items.Count; ++i)
            {
                _ctx.basemap_store[i] = (_ctx._viewer.Items[i] as DRAROVEL_Layer).Basemap;
                // The basemap flag is turned off for printing, so every layer draws directly into
                // the printed tiles.
                if (_ctx.basemap_store[i])
                    (_ctx._viewer.Items[i] as DRAROVEL_Layer).Basemap = false;
            }
        }

        internal static void restoreBasemaps(
            ref BasemapContext _ctx
            )
        {
            if (_ctx._viewer == null)
                return;

            int i;
            for (i = 0; i < _ctx._viewer.Items.Count; ++i)
            {
                // Only layers that were basemaps are set back. The others were never changed.
                if (_ctx.basemap_store[i])
                    (_ctx._viewer.Items[i] as DRAROVEL_Layer).Basemap = _ctx.basemap_store[i];
            }
        }

        internal static void drawGraphicBitmap(
            ref GraphicContext  _ctx
            )
        {
            bool drawn = false;
            DRAROVEL_RendererContext ctx = new DRAROVEL_RendererContext();
            DRAROVEL_RendererAbstract grf;
            Bitmap nbmp = null;
            try
            {
                grf = (_ctx.manager.rendererPrototype as DRAROVEL_RendererAbstract).CreateInstance();

                nbmp = new Bitmap(_ctx.w, _ctx.h);
                nbmp.SetResolution(_ctx.manager.printPpi, _ctx.manager.printPpi);
                Graphics ng = Graphics.FromImage(nbmp);
                ng.Clear(Color.Transparent);
                ng.Dispose();

                ctx.AssignBaseMap(nbmp, true);

                grf.CreateContext(
                    _ctx.manager,
                    _ctx.manager.printViewer,
                    ctx,
                    new Point(0, 0),
                    _ctx.w,
                    _ctx.h,
                    _ctx.manager.printPpi,
                    100
                );

                try
                {
                    grf.BeforeDraw();

                    if (_ctx._graphic != null)
                    {
                        drawn = _ctx._graphic.Draw(grf, __Global.Rect(0, 0, _ctx.w, _ctx.h));
                    }
                    else if (_ctx.sym != null)
                    {
                        // A symbol with zero width or height is skipped. In that case drawn stays
                        // false and nothing is copied to the canvas.
                        if ((_ctx.sym.Width == 0) || (_ctx.sym.Height == 0))
                            return;

                        // The symbol is scaled to fit the box while keeping its aspect ratio. For
                        // example, a 100x50 symbol in a 200x200 box gives f = 2, and the larger
                        // side, 200, is passed as a negative size.
                        var f = __Global.Min(
                            (double)_ctx.w / (double)_ctx.sym.Width,
                            (double)_ctx.h / (double)_ctx.sym.Height);

                        _ctx.sym.Prepare(_ctx.manager.printViewer,
                            -(int)__Global.Max(
                                __Global.RoundS(_ctx.sym.Width * f),
                                __Global.RoundS(_ctx.sym.Height * f)
                            ) ,
                            DRAROVEL_Color.Black,
                            DRAROVEL_Color.Black,
                            0, 0, DRAROVEL_LabelPosition.MiddleCenter,
                            true, grf);

                        // The symbol is drawn at the centre of the bitmap because it was prepared
                        // with middle-centre position.
                        _ctx.sym.Draw(_ctx.w / 2, _ctx.h / 2);

                        _ctx.sym.Unprepare();

                        drawn = true;
                    }
                }
                finally
                {
                    grf.AfterDraw();
                    grf.ReleaseContext();
                    __Global.FreeObject(ref grf);
                }
            }
            finally
            {
                // The bitmap is copied to the canvas only when something was drawn, so failed or
                // empty graphics leave the page untouched.
                if (drawn)
                {
                    _ctx.im = _ctx.manager.printCanvas.InterpolationMode;
                    _ctx.manager.printCanvas.InterpolationMode = InterpolationMode.NearestNeighbor;
                    _ctx.pom = _ctx.manager.printCanvas.PixelOffsetMode;
                    _ctx.manager.printCanvas.PixelOffsetMode = PixelOffsetMode.Half;
                    try
                    {
                        _ctx.manager.printCanvas.DrawImage(nbmp, _ctx._rect);
                    }
                    finally
                    {
                        _ctx.manager.printCanvas.PixelOffsetMode = _ctx.pom;
                        _ctx.manager.printCanvas.InterpolationMode = _ctx.im;
                    }
                }
                
                __Global.FreeObject(ref ctx);
            }
        }
    }
}
