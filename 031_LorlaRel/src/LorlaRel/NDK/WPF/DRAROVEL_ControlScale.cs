/*
 * Draws a map scale bar for a WPF map viewer: a row of alternately colored blocks whose total
 * length stands for a rounded ground distance, with that distance written below, painted by the
 * library's renderer into an offscreen bitmap. drawScale turns the map scale, pixel density and
 * units into a bar length and does the painting. DrawBmp converts between WPF WriteableBitmap and
 * GDI+ Bitmap around it, and OnRender, PrintBmp and PrintClipboard all reach drawScale. Attaching
 * a viewer through GIS_Viewer subscribes this control, and SubscribedEvent routes code 1 to
 * OnActiveChange to repaint. On-screen drawing needs the inner panel made on the first
 * SizeChanged; until then redraw returns at once.
 */
extern alias lib;

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using lib::LorlaRel.NDK;
using lib::LorlaRel.RTL;

using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace LorlaRel.NDK.WPF
{
    using DRAROVEL_Utils  = lib::LorlaRel.RTL.__Global;

    /// <summary>
    ///   Visual control used for displaying map scale.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Visual control for displaying map scale.")]
    public class DRAROVEL_ControlScale : Panel, IGIS_Subscribe, IGIS_PrintableControl
    {
        /// <summary>
        /// Viewer that supplies scale, PPI, font scale, renderer, coordinate system and background
        /// color; null until GIS_Viewer is set.
        /// </summary>
        internal DRAROVEL_ViewerWnd ownGisViewer;
        /// <summary>
        /// When true, drawScale adds a half-transparent halo in the viewer background color around
        /// the finished bar.
        /// </summary>
        internal bool ownGlow;
        /// <summary>
        /// Number of blocks in the bar, kept by fset_Dividers between 1 and 100; roundValue and the
        /// block loop both divide by it.
        /// </summary>
        internal int ownDividers;
        internal SolidColorBrush ownDividerColor1;
        internal SolidColorBrush ownDividerColor2;
        /// <summary>
        /// Units the distance is measured in; never left null by the setters, which fall back to a
        /// default picked by GisIsMetricSystem.
        /// </summary>
        internal DRAROVEL_CSUnits ownUnits;
        /// <summary>
        /// EPSG of explicitly chosen units, or 0 when ownUnits holds the default.
        /// </summary>
        internal int ownUnitsEPSG;
        /// <summary>
        /// Inner Elem4 panel that hosts the DrawingVisual built by redraw; null until the first
        /// size change, and redraw and OnActiveChange do nothing while it is null.
        /// </summary>
        internal object yPanel;
        /// <summary>
        /// True from the end of the constructor until the first SizeChanged, which creates the
        /// panel and clears it so the panel is made only once.
        /// </summary>
        internal bool yIsInit;
        #region init

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DRAROVEL_ControlScale()
        {
            // Design mode is stored in a shared global flag, which drawScale, OnRender and DrawBmp
            // read instead of asking the control again.
            lib::LorlaRel.NDK.__Global.IsDesignMode = System.ComponentModel.DesignerProperties.GetIsInDesignMode( this );

            lib::LorlaRel.NDK.__Global.VerifyLicense( this );

            // The bitmap factory is shared by the library; it is installed only when none is
            // present yet.
            if ( lib::LorlaRel.NDK.__Global.BitmapHelper == null )
                lib::LorlaRel.NDK.__Global.BitmapHelper = new DRAROVEL_BitmapFactoryCLR();

            // Defaults must be in place before yIsInit is set, because a size change after that
            // point builds the panel and may start drawing.
            doCreate();

            // mark as fully created
            yIsInit = true;

            // Default size of 185 by 40; drawScale fits the bar and text into whatever size the
            // control has when it paints.
            Height = 40;
            Width  = 185;
        }

        /// <summary>
        ///   Create an ControlScale
        /// </summary>
        protected internal void doCreate()
        {
            // Defaults: halo on, five blocks, black and white alternating fills.
            ownGlow = true;
            ownDividers = 5;
            ownDividerColor1 = new SolidColorBrush( System.Windows.Media.Colors.Black );
            ownDividerColor2 = new SolidColorBrush( System.Windows.Media.Colors.White );

            // Default units follow GisIsMetricSystem; the same choice is repeated in fset_Units
            // and fset_UnitsEPSG when they fall back.
            if (lib::LorlaRel.NDK.__Global.GisIsMetricSystem())
                ownUnits = lib::LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( 904201 );
            else
                ownUnits = lib::LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( 904202 );

            // Zero marks the units as defaulted rather than chosen through Units or UnitsEPSG.
            ownUnitsEPSG = 0;

            // The panel is built lazily from this handler, since ActualWidth and ActualHeight are
            // only known after layout.
            SizeChanged += (OnElemChange);
        }
        #endregion

        /// <summary>
        /// Moves the subscription from the old viewer to the new one so events from the old viewer
        /// stop arriving, then repaints.
        /// </summary>
        protected internal void fset_GIS_Viewer( DRAROVEL_ViewerWnd _value )
        {
            // Setting the same viewer again neither subscribes twice nor repaints.
            if ( ownGisViewer == _value ) return;

            if ( ownGisViewer != null )
                ownGisViewer.UnSubscribe( this as IGIS_Subscribe );

            ownGisViewer = _value;

            if ( ownGisViewer != null )
                ownGisViewer.Subscribe( this as IGIS_Subscribe );

            redraw();
        }

        protected internal void fset_Glow( bool _value )
        {
            // Repaints only when the value changes.
            if ( ownGlow == _value ) return;

            ownGlow = _value;
            redraw();
        }

        protected internal void fset_Dividers( int _value)
        {
            // The early exit compares the raw value, so an out-of-range value that clamps to the
            // current count still repaints.
            if ( ownDividers == _value ) return;

            // Values below 1 become 1 and values above 100 become 50; for example 0 gives 1, 150
            // gives 50 and 100 stays 100.
            if ( _value < 1 )
                ownDividers = 1;
            else if ( _value > 100 )
                ownDividers = 50;
            else
                ownDividers = _value;

            redraw();
        }

        protected internal void fset_DividerColor1( SolidColorBrush _value )
        {
            // A null brush is ignored, so the getter never returns null.
            if ( _value == null ) return;

            // Equality here is by reference; a different brush of the same color still repaints.
            if ( ownDividerColor1 == _value )
                return;

            ownDividerColor1 = _value;
            redraw();
        }

        protected internal void fset_DividerColor2( SolidColorBrush _value )
        {
            if ( _value == null ) return;

            if ( ownDividerColor2 == _value )
                return;

            ownDividerColor2 = _value;

            redraw();
        }

        protected internal DRAROVEL_CSUnits fget_Units(
            )
        {
            return ownUnits ;
        }

        protected internal void fset_Units(
            DRAROVEL_CSUnits _value
            )
        {
            // Given units are stored with their own EPSG; null restores the default units and
            // marks them with EPSG 0.
            if ( _value != null )
            {
                ownUnits = _value;
                ownUnitsEPSG = _value.EPSG;
            }
            else
            {
                if ( lib::LorlaRel.NDK.__Global.GisIsMetricSystem() )
                    ownUnits = lib::LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( 904201 );
                else
                    ownUnits = lib::LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( 904202 );

                ownUnitsEPSG = 0;
            }

            redraw();
        }

        protected internal int fget_UnitsEPSG(
            )
        {
            return ownUnitsEPSG;
        }

        protected internal void fset_UnitsEPSG(
            int _value
            )
        {
            // Looks the code up in the global units list; a code it does not resolve falls back to
            // the default units, and UnitsEPSG then reads 0.
            DRAROVEL_CSUnits csunits = lib::LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( _value );

            if ( csunits != null )
            {
                ownUnits = csunits;
                ownUnitsEPSG = csunits.EPSG;
            }
            else
            {
                if (lib::LorlaRel.NDK.__Global.GisIsMetricSystem())
                    ownUnits = lib::LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( 904201 );
                else
                    ownUnits = lib::LorlaRel.NDK.__Global.CSUnitsList().ByEPSG( 904202 );

                ownUnitsEPSG = 0;
            }

            redraw();
        }

        protected internal string fget_InternalName(
            )
        {
            // Always returns the same constant text; the setter below stores nothing.
            return "nothing";
        }

        string IGIS_PrintableControl.fget_InternalName(
            )
        {
            return fget_InternalName();
         }


        void  IGIS_PrintableControl.fset_InternalName(
            string _value
            )
        {
            fset_InternalName( _value );
        }

        protected internal void fset_InternalName(
            string _value
            )
        {
        }

        #region private
        /// <summary>
        /// Adds one Elem4 child sized to the control at the moment of the first size change and
        /// pinned to the top left corner.
        /// </summary>
        internal void initControls(
            )
        {

            // Cleared first so later size changes do not add a second panel.
            yIsInit   = false;
            yPanel    = new Internal.Elem4();
            this.Children.Add( yPanel   as Internal.Elem4);
            ( yPanel   as Internal.Elem4).Width = ActualWidth;
            ( yPanel   as Internal.Elem4).Height = ActualHeight;
            ( yPanel   as Internal.Elem4).Margin = new System.Windows.Thickness(0,0,0,0);
            ( yPanel   as Internal.Elem4).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            ( yPanel   as Internal.Elem4).VerticalAlignment = System.Windows.VerticalAlignment.Top;

        }

        /// <summary>
        /// Runs on every SizeChanged but acts only while yIsInit is still true, that is on the
        /// first one after construction.
        /// </summary>
        internal void   OnElemChange(
            object _sender,
            SizeChangedEventArgs _e
            )
        {
            if ( yIsInit )
            {
                initControls( );
            }
        }

        /// <summary>
        /// Paints through OnRender into a new DrawingVisual handed to the panel, then invalidates
        /// the control so WPF calls OnRender again with its own context.
        /// </summary>
        internal void   redraw(
            )
        {
            // Before the first size change there is no panel to draw into.
            if ( yPanel == null )
                return;

            ( yPanel   as Internal.Elem4).beginUpdate ();
            // beginUpdate is called before a fresh visual is added on each repaint.
            DrawingVisual   drawingVisual = new DrawingVisual();
            ( yPanel as Internal.Elem4).addDrawingVisual( drawingVisual );
            DrawingContext drwiContext = drawingVisual.RenderOpen();
            OnRender( drwiContext );
            drwiContext.Close();
            this.InvalidateVisual();
        }

        /// <summary>
        /// Paints the bar for map scale _scale into an offscreen bitmap of the target size and
        /// returns either _bmp with the bar drawn over it or, when _bmp is null, a new copy of the
        /// offscreen bitmap. When _scale is not positive and no viewer scale is usable, or the bar
        /// would be too short, it returns _bmp as given, which is null when none was passed.
        /// </summary>
        internal Bitmap drawScale(
            Bitmap _bmp,
            double _scale,
            int _ppi
             )
        {
            DRAROVEL_Bitmap   bitmap    = null ;
            System.Drawing.Rectangle r;
            DRAROVEL_RendererAbstract renderer = null;
            DRAROVEL_RendererContext rct = null;
            int                  base_fontscale ;
            bool                 specums ;
            int                   unitslen         ;
            int                   value            ;
            DRAROVEL_Color           clrwhite         ;
            DRAROVEL_Color clrblack;
            DRAROVEL_Color           clryellow        ;
            DRAROVEL_Color           clrlight         ;
            DRAROVEL_FontStyle       font_style       ;
            System.Drawing.Point xtext            ;
            double               d_value          ;
            double               d_rounded        ;
            int                  iProper          ;
            int                  iPixNew          ;
            String               sMeasure         ;
            int                  iStepWidth       ;
            int                  iLeft            ;
            int                  fScaleHeight     ;
            int                  iMarkHeight      ;
            int                  iSpcHeight       ;
            int                  iHeightScale;
            int                  iTop             ;
            double   fNewScale         ;
            int                    ei               ;
            TScaleInfo   scaleInfo        ;
            System.Drawing.Rectangle txtrect;
            scaleInfo = default(TScaleInfo);

            DRAROVEL_ControlScale self = this;
            scaleInfo.owner    = self;

            // The drawing area is the whole destination bitmap when one is given, otherwise the
            // control's current size rounded to whole pixels.
            if (_bmp != null)
                r = DRAROVEL_Utils.Rect(0, 0, _bmp.Width, _bmp.Height);
            else 
                r = DRAROVEL_Utils.Rect(0, 0, Convert.ToInt32(this.ActualWidth), Convert.ToInt32(this.ActualHeight));
            if ( !lib::LorlaRel.NDK.__Global.IsDesignMode ) 
            {
                // With _ppi 0 outside design mode the viewer's PPI and font scale are used, so
                // GIS_Viewer must be set; an explicit _ppi gets font scale 100, and design mode
                // always uses 96 and 100.
                if (_ppi==0)
                {
                    scaleInfo.ppi       = self.GIS_Viewer.PPI;
                    base_fontscale = self.GIS_Viewer.FontScale;
                } else
                {
                    scaleInfo.ppi       = _ppi;
                    base_fontscale = 100;
                }
            } else
            {
                scaleInfo.ppi       = 96;
                base_fontscale = 100;
            }

            renderer = null ;
            // All drawing goes into this bitmap first; it is composed onto the destination and
            // freed in the outer finally.
            bitmap = new DRAROVEL_Bitmap  ( r.Width, r.Height);
            try
            {

                // Automatic unit choice and unit-labelled text are used only when the viewer's
                // coordinate system has a nonzero EPSG.
                specums  = ( self.GIS_Viewer != null ) && ( self.GIS_Viewer.CS.EPSG != 0 ) ;
                // Prefers a new instance of the viewer's own renderer; without a viewer it tries
                // the SharpDX renderer and falls back to GDI+ if that throws.
                if (self.GIS_Viewer != null)
                    renderer = self.GIS_Viewer.Renderer.CreateInstance();
                else
                {
                    try
                    {
                        renderer = new LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX();
                    }
                    catch (System.Exception)
                    {

                    }
                    if ( renderer == null)
                        renderer = new LorlaRel.NDK.GdiPlus.DRAROVEL_RendererGdiPlus();
                }

                rct  = new DRAROVEL_RendererContext();
                try
                {
                    // Renderer output is directed into the offscreen bitmap through this context.
                    rct.AssignBaseMap( bitmap.NativeBitmap , false);
                    if ( !lib::LorlaRel.NDK.__Global.IsDesignMode)
                        renderer.CreateContext(null,null , rct , DRAROVEL_Utils.Point(0,0), (int)DRAROVEL_Utils.RoundS (r.Width), (int)DRAROVEL_Utils.RoundS (r.Height), scaleInfo.ppi, base_fontscale );
                    else
                        renderer.CreateContext(null,null , rct , DRAROVEL_Utils.Point(0,0), (int)DRAROVEL_Utils.RoundS (r.Width), (int)DRAROVEL_Utils.RoundS (r.Height), 96, 100 );

                    renderer.BeforeDraw();
                    // DRAROVEL_Color.None is used as the background so the frame stays transparent;
                    // the glow and the caller's bitmap show through.
                    clrwhite = DRAROVEL_Color.None;
                    clrblack = DRAROVEL_Color.Black;
                    // The two divider brushes are converted into renderer colors, alpha included,
                    // for odd and even blocks.
                    clryellow = DRAROVEL_Color.FromARGB(self.DividerColor1.Color.A, self.DividerColor1.Color.R, self.DividerColor1.Color.G, self.DividerColor1.Color.B);
                    clrlight = DRAROVEL_Color.FromARGB(self.DividerColor2.Color.A, self.DividerColor2.Color.R, self.DividerColor2.Color.G, self.DividerColor2.Color.B);
                    font_style = DRAROVEL_FontStyle.None;
                    renderer.CanvasFont.Style = font_style;
                    sMeasure  = "";

                    // clear frame background
                    renderer.CanvasBrush.Color = clrwhite;
                    renderer.CanvasBrush.Style = DRAROVEL_BrushStyle.Solid;
                    renderer.CanvasPen.Color   = clrwhite;
                    renderer.CanvasPen.Style   = DRAROVEL_PenStyle.Solid;
                    renderer.CanvasDrawRectangle( r );

                    // A positive _scale wins; otherwise the viewer's current scale is used.
                    scaleInfo.scale  = _scale;
                    if ( ( scaleInfo.scale <= 0 ) && ( self.GIS_Viewer != null ) )
                        scaleInfo.scale = self.GIS_Viewer.ScaleAsFloat ;
                    if ( scaleInfo.scale <= 0 )
                        return _bmp;

                    // Available length is the full width of the area.
                    int length = ( r.Right - r.Left ) ;
                    int digits = 2 ;

                    // Reserves room for two characters the height of a digit, then drops a further
                    // tenth; for example width 185 and digit height 16 give 185 - 32 = 153, then
                    // 153 - 15 = 138 pixels.
                    xtext = renderer.CanvasTextExtent(new String('0', 1));

                    value = length - digits*xtext.Y;
                    value = value - (value/10) ;

                    // if underline is too short, do not execute it.
                    if ( value < 5 )
                        return _bmp;

                    // Distance is first computed in the configured units so AutoSelect can pick
                    // units suited to its size, then recomputed in whatever units were picked.
                    scaleInfo.units    = self.fget_Units();
                    d_value = paintLenToValue(ref scaleInfo , value  ) ;

                    // AutoSelect receives the distance by reference and may change it as well as
                    // return other units.
                    if ( specums )
                        scaleInfo.units     = self.fget_Units().AutoSelect( false, ref d_value);

                    d_value = paintLenToValue(ref scaleInfo , value) ;
                    // Rounds the distance so each block covers a round amount; continuing the
                    // example, 365.1 over 5 blocks is 73.02, kept as 70, giving 350.
                    d_rounded = roundValue(ref scaleInfo , d_value);

                    if ( specums )
                    {
                        // With automatic units the rounded value is scaled back by the units
                        // factor and formatted with its unit text; otherwise only the number is
                        // written.
                        sMeasure = scaleInfo.units.AsLinear (d_rounded * scaleInfo.units.Factor, false) ;

                    }
                    else
                        sMeasure = DRAROVEL_Utils.FloatToStr (d_rounded) ;

                    // A zero rounded distance would give a zero-length bar, so nothing is drawn.
                    if ( d_rounded  == 0 )
                        return _bmp;

                    // Shrinks the pixel length in the same ratio as the rounding: 138 * 350 /
                    // 365.1 rounds to 132 pixels.
                    value = (int)DRAROVEL_Utils.RoundS (value * d_rounded / d_value) ;

                    // one part length
                    fNewScale = (double)1 * value /self.ownDividers ;

                    // Block width is truncated to whole pixels, 132 / 5 = 26.4 gives 26, and the
                    // bar is centered using the truncated total: (185 - 130) / 2 gives a left edge
                    // of 27.
                    iStepWidth  = (int)DRAROVEL_Utils.TruncS (fNewScale) ;
                    iLeft       = r.Left + (r.Right - r.Left - iStepWidth * self.ownDividers) / 2;

                    unitslen = iLeft;
                    // Mark and gap heights are derived from the height of the final label, with
                    // minimums of 3 and 2 pixels; a 16 pixel label gives a 4 pixel bar and a 2
                    // pixel gap.
                    xtext =  renderer.CanvasTextExtent (sMeasure);
                    fScaleHeight = xtext.Y ;
                    iMarkHeight  = Math.Max( 3, fScaleHeight / 4) ;
                    iSpcHeight   = Math.Max( 2, fScaleHeight / 8);
                    iHeightScale = iMarkHeight + iSpcHeight + fScaleHeight;
                    // Centers bar, gap and label vertically but never above the top edge; with
                    // height 40 and total 22 the bar starts at 20 - 11 = 9.
                    iTop         = Math.Max(r.Top, r.Top + (r.Bottom - r.Top) / 2 - iHeightScale / 2);

                    // draw base scale line
                    renderer.CanvasBrush.Style = DRAROVEL_BrushStyle.Solid;
                    renderer.CanvasPen.Style = DRAROVEL_PenStyle.Solid;
                    renderer.CanvasPen.LineJoin = DRAROVEL_LineJoin.Bevel;
                    renderer.CanvasPen.Width = 1;
                    renderer.CanvasPen.Color   = clrblack;
                    // Odd blocks take DividerColor1 and even blocks DividerColor2, each outlined
                    // in black.
                    for ( ei = 1 ; ei <= self.ownDividers ; ei ++ )
                    {
                        if (ei % 2 == 1 )
                             renderer.CanvasBrush.Color  = clryellow;
                        else 
                            renderer.CanvasBrush.Color  = clrlight;
                        // Each block is a closed rectangle whose last point repeats the first.
                        renderer.CanvasDrawPolygon ( new System.Drawing.Point[] {
                                DRAROVEL_Utils.Point( unitslen, iTop ),
                                DRAROVEL_Utils.Point( unitslen + iStepWidth, iTop),
                                DRAROVEL_Utils.Point( unitslen + iStepWidth,  iTop+ iMarkHeight ), 
                                DRAROVEL_Utils.Point( unitslen, iTop + iMarkHeight ),
                                DRAROVEL_Utils.Point(  unitslen,  iTop ) }) ;
                        // The next start is recomputed from iLeft rather than added up, so block n
                        // always begins at iLeft + (n - 1) * iStepWidth.
                        unitslen = Convert.ToInt32 ( iLeft + ei * iStepWidth) ;
                    }

                    // output text
                    renderer.CanvasBrush.Color = clrwhite  ;
                    renderer.CanvasPen.Color = renderer.CanvasBrush.Color;
                    // Clear brush and transparent pen so only the black glyphs are drawn over the
                    // bar area.
                    renderer.CanvasBrush.Style = DRAROVEL_BrushStyle.Clear;
                    renderer.CanvasFont.Color = clrblack ;
                    iProper = r.Left ;
                    iPixNew = r.Right - r.Left ;
                    xtext   = renderer.CanvasTextExtent ( sMeasure );
                    // The label is centered on the whole area width, not on the bar, and starts
                    // just below the blocks.
                    int text_left = iProper + (iPixNew - xtext.X) / 2;
                    int text_top  = iTop + iMarkHeight ;
                    // The gap above the text is an eighth of the height of a sample with ascender
                    // and descender, at least 2 pixels.
                    xtext   = renderer.CanvasTextExtent ( "Ay" );
                    txtrect = DRAROVEL_Utils.Rect( text_left, text_top + Math.Max( 2, xtext.Y / 8 ), r.Right, r.Bottom );
                    renderer.CanvasDrawText( txtrect, sMeasure);

                    // Closes drawing and releases the context before the offscreen bitmap is read
                    // for glow and copying.
                    renderer.AfterDraw();

                    renderer.ReleaseContext();
                }
                finally
                {
                    // FreeObject receives the object by reference, and whatever it writes back is
                    // cast into the local again; the renderer and context are freed even when
                    // drawing returns early or throws.
                    object oo = renderer; lib::LorlaRel.NDK.__Global.FreeObject( ref oo ); renderer = (DRAROVEL_RendererAbstract)oo;
                    oo = rct; lib::LorlaRel.NDK.__Global.FreeObject( ref oo ); rct = (DRAROVEL_RendererContext)oo;
                }
                // The halo color is the viewer background, or white without a viewer, forced to
                // alpha 128.
                if (self.Glow)
                {
                    DRAROVEL_Color clr2;
                    if (self.GIS_Viewer != null)
                        clr2 = DRAROVEL_Color.FromARGB(self.GIS_Viewer.BackgroundColor.A, self.GIS_Viewer.BackgroundColor.R, self.GIS_Viewer.BackgroundColor.G, self.GIS_Viewer.BackgroundColor.B);
                    else
                        clr2 = DRAROVEL_Color.White;
                    clr2 = DRAROVEL_Color.FromARGB((byte)128 , clr2.R , clr2.G, clr2.B );
                    // Halo radius grows with pixel density: 5 at 96 PPI, 10 at 192 PPI, with
                    // integer division.
                    bitmap.MakeGlowing(clr2, 5 * scaleInfo.ppi / 96);
                }

                // Without a destination the offscreen bitmap is copied into a new Bitmap, which
                // must happen before the offscreen bitmap is freed below.
                if (_bmp==null)
                    _bmp    = new System.Drawing.Bitmap(  bitmap.NativeBitmap as System.Drawing.Bitmap ) ;
                else
                {
                    // With a destination the bar is drawn over its existing content across the
                    // full area, so the destination's own image shows through transparent parts.
                    System.Drawing.Graphics dst = Graphics.FromImage(_bmp);
                    try
                    {
                        dst.DrawImage(bitmap.NativeBitmap as System.Drawing.Bitmap, r);
                    }
                    finally
                    {
                        dst.Dispose();
                    }
                }

            }
            finally
            {
                // Frees the offscreen bitmap on every path, including the early returns inside the
                // inner try.
                object oo = bitmap; lib::LorlaRel.NDK.__Global.FreeObject( ref oo ); bitmap = (DRAROVEL_Bitmap)oo;
            }

            return _bmp  ;
        }

        /// <summary>
        /// With no viewer or an empty viewer the control is only invalidated, and OnRender then
        /// draws nothing; otherwise it repaints fully.
        /// </summary>
        internal void   OnActiveChange(
            object _sender
            )
        {
            DRAROVEL_ControlScale self = this;

            if ( ( self.GIS_Viewer == null ) || ( self.GIS_Viewer.IsEmpty ) )
            {
                if ( yPanel != null )
                {
                    (yPanel as Internal.Elem4).beginUpdate ();
                    this.InvalidateVisual();
                }
            }
            else
                self.redraw();
        }

        /// <summary>
        /// Values shared by the conversion helpers for one drawScale call; owner gives roundValue
        /// access to the divider count.
        /// </summary>
        internal struct TScaleInfo
        {
            public double       scale ;
            public int          ppi;
            public DRAROVEL_CSUnits units ;
            public DRAROVEL_ControlScale owner;
        }

        /// <summary>
        /// Converts a length in screen pixels to a ground distance in the given units: pixels over
        /// PPI give inches, over 39.370078740157481 inches per meter give meters, divided by the
        /// scale give ground meters, divided by the units Factor give units. For example 138 pixels
        /// at 96 PPI and scale 0.0001 give about 365.1 with Factor 1.
        /// </summary>
        internal static double paintLenToValue(
            ref TScaleInfo _scaleInfo ,
            int _paintlen
            )
        {
            double result = ( double)1 / _scaleInfo.scale /
                ( 39.370078740157481 * _scaleInfo.ppi) * _paintlen * ( double)1 /_scaleInfo.units.Factor;
            return result  ;
        }

        /// <summary>
        /// Converts pixels to twips at 1440 per inch, so 96 pixels at 96 PPI give 1440.
        /// </summary>
        internal static double pixelsToTwips(
            ref TScaleInfo _scaleInfo ,
            int _scaleinch
            )
        {
            double result = ( double)1 * _scaleinch * (double)1440 / _scaleInfo.ppi;

             return result ;
        }

        /*
         * 
         *  Keeps only the first significant digit of a single divider
         *  value and replaces the following digits with ZERO. It is used
         *  for more formal string representation.
         */
        internal static double roundValue(
            ref TScaleInfo _scaleInfo  ,
            double _value
            )
        {
            int i;
            bool cleared ;
            bool has_values ;

            // Works on the text form of the per-block value so digits can be replaced directly,
            // then multiplies the result back by the divider count.
            System.Text.StringBuilder str = new System.Text.StringBuilder( DRAROVEL_Utils.DotFloatToStr (_value / _scaleInfo.owner.ownDividers));
                try
                {
                    // cleared stays true while only digits and dots are seen; has_values turns
                    // true at the first nonzero digit, and every later nonzero digit becomes zero.
                    cleared = true ;
                    has_values = false ;

                    // Leading zeros are left alone, so 0.0347 becomes 0.0300; any other character,
                    // such as an exponent marker, stops the zeroing, so digits after it are kept.
                    for ( i = 0; i < str.Length; i++ )
                    {
                        char c = str[i];
                        if (( c >= '1') && ( c <= '9'))
                        {
                            if ( cleared && has_values )
                                str[i] = '0' ;
                            has_values = true;
                        }
                        else if (( c != '0') && ( c != '.'))
                            cleared = false;
                    }
                    
                    return  DRAROVEL_Utils.DotStrToFloat (str.ToString()) * _scaleInfo.owner.ownDividers ;
                }
                finally
                {
                    // The builder is passed to FreeObject after the return value has been
                    // computed.
                    object oo = str; lib::LorlaRel.NDK.__Global.FreeObject( ref oo ); str = (System.Text.StringBuilder)oo;
                }

        }
        #endregion



        #region Utilities

        /// <summary>
        /// Copies a WPF bitmap into a new 32 bits per pixel premultiplied GDI+ bitmap of the same
        /// size, using a buffer of 4 bytes per pixel and a row length of 4 times the width.
        /// </summary>
        internal static Bitmap bitmapSource2Bitmap(WriteableBitmap _wbmp, int _ppi)
        {
            byte[] rawImage=null;
            BitmapData bd;
            System.Windows.Int32Rect rect;

            int bwidth = Convert.ToInt32(_wbmp.PixelWidth);
            int bheight = Convert.ToInt32(_wbmp.PixelHeight);


            Bitmap bmp = new Bitmap(bwidth, bheight, PixelFormat.Format32bppPArgb);
            int size = 4 * bwidth * bheight;
            Array.Resize(ref rawImage, size);

            rect = new System.Windows.Int32Rect(0, 0, bwidth, bheight);
            _wbmp.CopyPixels(rect, rawImage, 4 * bwidth, 0);

            bd = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            // At 32 bits per pixel the GDI+ stride equals 4 times the width, so Height * Stride
            // matches the buffer length.
            System.Runtime.InteropServices.Marshal.Copy(rawImage, 0, bd.Scan0, bmp.Height * bd.Stride);
            bmp.UnlockBits(bd);

            return bmp;
        }

        /// <summary>
        /// Copies a GDI+ bitmap into a WPF bitmap, reusing _wbmp when given; otherwise it creates a
        /// Pbgra32 bitmap at _ppi DPI, whose byte layout matches premultiplied 32-bit GDI+ pixels.
        /// </summary>
        internal static WriteableBitmap bitmap2BitmapSource(Bitmap _src, WriteableBitmap _wbmp, int _ppi)
        {
            WriteableBitmap outputWbmp;
            byte[] rawImage = null;
            BitmapData bd;
            System.Windows.Int32Rect rect;

            // A reused bitmap receives the source pixels from its top left corner over the
            // source's size, so it must be at least that large.
            if ( _wbmp != null)
                outputWbmp = _wbmp;
            else
                outputWbmp = new WriteableBitmap(_src.Width, _src.Height, _ppi, _ppi, System.Windows.Media.PixelFormats.Pbgra32, null);

            int size = 4 * _src.Width * _src.Height;
            Array.Resize(ref rawImage, size);

            // The source is locked in the premultiplied ARGB format, so GDI+ supplies pixels in
            // that layout for the copy.
            bd = _src.LockBits(new System.Drawing.Rectangle(0, 0, _src.Width, _src.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
            System.Runtime.InteropServices.Marshal.Copy(bd.Scan0, rawImage, 0, _src.Height * bd.Stride);
            _src.UnlockBits(bd);

            rect = new System.Windows.Int32Rect(0, 0, _src.Width, _src.Height);
            outputWbmp.WritePixels(rect, rawImage, 4 * _src.Width, 0);

            return outputWbmp;
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Visual control internal name. Useful for printing in DLL applications.
        /// </summary>
        [
        System.ComponentModel.Browsable(false)
        ]
        [
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden
        )
        ]
        public string InternalName
        {
            get
            {
                return fget_InternalName();
            }
            set
            {
                fset_InternalName(value);
            }
        }


        /// <summary>
        /// Default CS Units used for scale calculating;
        /// </summary>
        [
        System.ComponentModel.Browsable(false)
        ]
        public DRAROVEL_CSUnits Units
        {
            get
            {
                DRAROVEL_ControlScale self = this;
                return self.fget_Units();
            }
            set
            {
                DRAROVEL_ControlScale self = this;
                self.fset_Units(value);
             }
        }


        /// <summary>
        /// Specify a viewer that this scale should use.
        /// </summary>
        [
        System.ComponentModel.Browsable(false)
        ]
        public DRAROVEL_ViewerWnd GIS_Viewer
        {
            get
            {
                return this.ownGisViewer;
            }

            // Goes through fset_GIS_Viewer so subscriptions move with the viewer.
            set
            {
                DRAROVEL_ControlScale self = this;
                self.fset_GIS_Viewer(value);
            }
        }

        /// <summary>
        /// Number of dividers on the scale bar.
        /// </summary>
        public int Dividers
        {
            get
            {
                return this.ownDividers;
            }

            // Clamped by fset_Dividers to the range 1 to 100.
            set
            {
                DRAROVEL_ControlScale self = this;
                self.fset_Dividers(value);
            }
        }

        /// <summary>
        /// Specify a first key color of dividers bar.
        /// </summary>
        public SolidColorBrush DividerColor1
        {
            get
            {
                return this.ownDividerColor1;
            }

            set
            {
                DRAROVEL_ControlScale self = this;
                self.fset_DividerColor1(value);
            }
        }

        /// <summary>
        /// Specify a second key color of dividers bar.
        /// </summary>
        public SolidColorBrush DividerColor2
        {
            get
            {
                return this.ownDividerColor2;
            }

            set
            {
                DRAROVEL_ControlScale self = this;
                self.fset_DividerColor2(value);
            }
        }

        /// <summary>
        /// Specify if glowing should be active. Enabled by default.
        /// </summary>
        public bool Glow
        {
            get
            {
                return this.ownGlow;
            }

            set
            {
                DRAROVEL_ControlScale self = this;
                self.fset_Glow(value);
            }
        }

        /// <summary>
        ///   Coordinate System Units EPSG code.
        /// </summary>
        public int UnitsEPSG
        {
            get
            {
                DRAROVEL_ControlScale self = this;
                return self.fget_UnitsEPSG();
            }

            // Unresolved codes reset the units to the default and make this property read 0.
            set
            {
                DRAROVEL_ControlScale self = this;
                self.fset_UnitsEPSG(value);
            }
        }

        #endregion

        #region IGIS_PaintControl

        /// <summary>
        ///   Redraw control on screen.
        /// </summary>
        public void Draw(
            )
        {
            DRAROVEL_ControlScale self = this;

            // Repaints only after the inner panel exists.
            self.redraw();
        }

        /// <summary>
        ///   Print control onto given bitmap.<br />
        ///   Auxilary/sub control will be requested with _ppi parameter equals to 0.
        /// </summary>
        /// <param name="_bitmap">
        ///   destination bitmap
        /// </param>
        public void PrintBmp(
            DRAROVEL_Bitmap _bitmap
            )
        {
            // drawScale draws in place when given a bitmap, so its return value is not needed; the
            // zero PPI makes it use the viewer's PPI and font scale, so GIS_Viewer must be set.
            DRAROVEL_ControlScale self = this;

            // get Bitmap from existing control
            self.drawScale( _bitmap.NativeBitmap as System.Drawing.Bitmap, self.GIS_Viewer.ScaleAsFloat, 0 ) ;
        }

        /// <summary>
        /// Creates a (light) copy of the control. Useful in multithreading painting.
        /// </summary>
        /// <returns>Control copy.</returns>
        public IGIS_PrintableControl CreateCopy(
            )
        {
            return null;
        }

        /// <summary>
        /// Release a control copy from memory.
        /// </summary>
        /// <param name="_control">Control copy to be in memory.</param>
        public void FreeCopy(
            IGIS_PrintableControl _control
            )
        {
        }


        #endregion



        #region Overrides

        /// <summary>
        ///   Render the scale bar onto the drawing context.
        /// </summary>
        /// <param name="_dc">
        ///   drawing context
        /// </param>
        protected override void OnRender(
            DrawingContext _dc
            )
        {
            DRAROVEL_ControlScale self = this;
            Rect rect;
            WriteableBitmap bmp = null;

            try
            {
                // Draws in design mode, or when the panel exists and an attached viewer is not
                // empty; otherwise the control stays blank.
                if ( lib::LorlaRel.NDK.__Global.IsDesignMode ||
                     ( ( yPanel != null ) && ( self.GIS_Viewer != null ) && !self.GIS_Viewer.IsEmpty ) )
                {
                    base.OnRender( _dc );

                    rect = new Rect( 0, 0, ActualWidth, ActualHeight );
                    // Areas of 5 pixels or less in either direction are skipped.
                    if ( ( rect.Width > 5 ) && ( rect.Height > 5 ) )
                    {
                        // Outside design mode the viewer's current scale is used; in design mode,
                        // with no viewer to ask, a fixed scale is passed.
                        if ( !lib::LorlaRel.NDK.__Global.IsDesignMode )
                            bmp = self.DrawBmp( null, self.GIS_Viewer.ScaleAsFloat, 0 );
                        else
                            bmp = self.DrawBmp( null, 2e-06, 0 );

                        // The image is drawn at its own pixel size from the top left corner.
                        if ( bmp != null )
                            _dc.DrawImage( bmp, new Rect( 0, 0, bmp.Width, bmp.Height ) );
                    }
                }
            }
            finally
            {
                // The temporary WPF bitmap goes to FreeObject even when drawing throws.
                object oo = bmp; lib::LorlaRel.NDK.__Global.FreeObject( ref oo ); bmp = (WriteableBitmap)oo;
            }
        }

        /// <summary>
        ///   Creates a bitmap from existing control.<br />
        ///   Used in e.g. Bitmap Printing; "Print to PNG/JPG" methods.
        /// </summary>
        /// <param name="_bmp">
        ///   bitmap to reuse
        /// </param>
        /// <param name="_scale">
        ///  scale
        /// </param>
        /// <param name="_ppi">
        ///  pixel per inch; if 0 - use screen resultion
        /// </param>
        /// <returns>
        ///   control image as bitmap
        /// </returns>
        public WriteableBitmap DrawBmp(
            WriteableBitmap _bmp,
            double _scale,
            int _ppi
            )
        {
            // Renders the scale through GDI+ and returns a WPF bitmap: the reused _bmp when given,
            // a new one otherwise, or null when nothing was drawn and no bitmap was passed.
            DRAROVEL_ControlScale self = this;

            Bitmap bmp, bmp2;
            int scrppi;
            // DPI of a new output bitmap: explicit _ppi first, then the viewer's PPI outside
            // design mode, then 96.
            if (_ppi != 0)
                scrppi = _ppi;
            else
                if ((GIS_Viewer != null) && (!lib::LorlaRel.NDK.__Global.IsDesignMode))
                scrppi = GIS_Viewer.PPI;
            else
                scrppi = 96;

            // A given bitmap is copied to GDI+ so the bar can be drawn over its content and
            // written back.
            if (_bmp != null)
                bmp = bitmapSource2Bitmap(_bmp, Convert.ToInt32(_bmp.DpiX));
            else
                bmp = null;

            // _ppi is passed on unchanged, so 0 still means viewer PPI and font scale inside
            // drawScale.
            bmp2 = self.drawScale(bmp, _scale, _ppi);
            if ( bmp2 != null)
            {
                // Writes the result back into _bmp when one was given; the GDI+ bitmap is then
                // freed.
                _bmp = bitmap2BitmapSource(bmp2, _bmp, scrppi);
                object oo = bmp2; lib::LorlaRel.NDK.__Global.FreeObject(ref oo); bmp2 = (System.Drawing.Bitmap)oo;
            } else
                _bmp = null;

            return _bmp;
        }

        /// <summary>
        ///   Print control into the system clipboard.
        /// </summary>
        /// <param name="_scale">
        /// map scale
        /// </param>
        public virtual void PrintClipboard(
            double _scale
            )
        {
            DRAROVEL_ControlScale self = this;

            WriteableBitmap _bmp = null;
            try
            {
                // Renders at the given scale with PPI 0, so outside design mode a viewer must be
                // attached.
                _bmp = self.DrawBmp(null, _scale, 0);

                Clipboard.SetImage(_bmp);
            }
            finally
            {
                // The WPF bitmap is passed to FreeObject after it has been placed on the
                // clipboard.
                object oo = _bmp; lib::LorlaRel.NDK.__Global.FreeObject(ref oo); _bmp = (WriteableBitmap)oo;
            }

        }

        /// <summary>
        /// Process subscribed events.
        /// </summary>
        /// <param name="_sender">
        /// object which event is being intercepted
        /// </param>
        /// <param name="_event">
        /// event type
        /// </param>
        /// <param name="_context">
        /// provides additional information about event
        /// </param>
        public void SubscribedEvent(
            object _sender,
            int _event,
            object _context
            )
        {
            DRAROVEL_ControlScale self = this;

            // Only event codes 0 and 1 are handled; others are ignored.
            switch ( _event )
            {
                case 0:
                    // Clears the viewer reference directly without UnSubscribe, so a later
                    // GIS_Viewer assignment will not try to unsubscribe from it.
                    ownGisViewer = null;
                    break;

                case 1:
                    // Code 1 with a context repaints, or blanks the control when the viewer is
                    // missing or empty.
                    if ( _context != null )
                        self.OnActiveChange( _context );
                    break;
            }
        }
        #endregion
    }
}
