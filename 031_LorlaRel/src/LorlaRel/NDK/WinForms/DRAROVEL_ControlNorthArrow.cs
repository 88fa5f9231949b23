/*
 * Draws a north arrow marker that turns to match where north lies on an assigned map viewer,
 * either in its own window or painted straight onto the viewer. Setting a viewer subscribes the
 * control to it, and SubscribedEvent then sends each paint event to doPaintControl in opaque mode
 * or to doPaintTransparent in transparent mode. DrawBmp does all rendering: it builds an
 * off-screen viewer holding one point whose marker symbol comes from embedded SVG streams or a
 * custom Path, turns it, optionally adds a glow, and records the viewer state it used.
 * isCacheValid compares that recorded state to decide whether the transparent path may reuse
 * bitmapCache. Property setters store the value and call doInvalidate, which sets needsRedraw and
 * asks for a repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using LorlaRel.NDK;
using LorlaRel.RTL;

using DRAROVEL_Type           = System.String ;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Visual control for displaying map North Arrow.
    /// </summary>
    [System.Drawing.ToolboxBitmap( typeof( DRAROVEL_ControlNorthArrow ) )]
    [Description( "Visual control for displaying map North Arrow." )]
    [ToolboxItem( true )]
    public class DRAROVEL_ControlNorthArrow : Panel
                          , IGIS_Subscribe
                          , IGIS_PrintableControl
    {
        /// <summary>
        /// Logical visibility behind the Visible property; in transparent mode at run time the
        /// window itself stays hidden, so this flag alone decides whether the arrow is painted onto
        /// the viewer.
        /// </summary>
        internal  bool                        visibleValue        ;
        internal  bool                        glowValue           ;
        internal  bool                        transparentValue    ;
        /// <summary>
        /// Image that doPaintTransparent reuses across viewer paints; it is freed and rebuilt on
        /// redraw, freed when a null context arrives, and freed in doDestroy.
        /// </summary>
        internal  System.Drawing.Bitmap       bitmapCache         ;
        internal  DRAROVEL_ViewerWnd              viewer              ;
        internal  System.Drawing.Color        color1Value         ;
        internal  System.Drawing.Color        color2Value         ;
        internal  DRAROVEL_Type                   pathValue           ;
        internal  DRAROVEL_ControlNorthArrowStyle styleValue          ;
        internal  DRAROVEL_Type                   internalNameValue   ;
        /// <summary>
        /// Symbol streams indexed by (int)styleValue in DrawBmp, so the order they are added in
        /// doCreate decides which symbol each style value selects.
        /// </summary>
        internal  TObjectList<Object>         symbolStreams       ;
        /// <summary>
        /// Set by doInvalidate and by setters; while true the next after-paint pass in
        /// doPaintTransparent rebuilds bitmapCache instead of reusing it.
        /// </summary>
        internal  bool                        needsRedraw         ;
        /// <summary>
        /// Together with the following last* fields, a snapshot taken at the end of each successful
        /// DrawBmp that isCacheValid compares against the current control and viewer.
        /// </summary>
        internal  Rectangle                   lastClientRect      ;
        internal  int                         lastPPI             ;
        internal  int                         lastViewerWidth     ;
        internal  int                         lastViewerHeight    ;
        internal  double                      lastRotation        ;
        internal  System.Drawing.Color        lastViewerBackColor ;
        /// <summary>
        /// 0 when the last render used the SharpDX renderer, 1 for any other renderer.
        /// </summary>
        internal  int                         lastRendererKind    ;
        internal  System.Drawing.Color        lastBackColor       ;
        /// <summary>
        /// Set first thing in doDestroy so Dispose runs the teardown only once.
        /// </summary>
        internal  bool                        destroyed           ;
        #region designer
            internal System.ComponentModel.Container components = null ;
        #endregion designer

        #region properties internal

            /// <summary>
            ///   Assigned viewer.
            /// </summary>
            protected internal void fset_GIS_Viewer(
               DRAROVEL_ViewerWnd _value
            )
            {
                // Same viewer again: returning early avoids an unsubscribe and resubscribe pair
                // and a needless repaint.
                if ( viewer == _value )
                  return;

                // The old viewer is unsubscribed before the field changes so it stops sending
                // events to this control.
                if ( viewer != null )
                  viewer.UnSubscribe( this as IGIS_Subscribe );
                viewer = _value ;
                if ( viewer != null )
                  viewer.Subscribe( this as IGIS_Subscribe );

                // Runs after the field is replaced, so the repaint request goes to the new viewer.
                doInvalidate() ;
            }

            /// <summary>
            ///   Visibility of the control.
            /// </summary>
            protected internal bool fget_Visible(
           )
            {
                return visibleValue;
            }
            /// <summary>
            ///   Visibility of the control.
            /// </summary>
            protected internal void fset_Visible(
               bool _value
            )
            {
                visibleValue = _value;

                // Opaque mode maps visibility onto the window; in transparent mode the window
                // stays hidden and the arrow lives in the viewer's paint, so only the viewer is
                // repainted.
                if(!Transparent)
                    base.Visible = _value;
                else if(GIS_Viewer != null)
                    GIS_Viewer.Invalidate();
            }

            /// <summary>
            ///   Glow.
            /// </summary>
            protected internal void fset_Glow(
               bool _value
            )
            {
                glowValue = _value ;
                doInvalidate() ;
            }

            /// <summary>
            ///   Transparent.
            /// </summary>
            protected internal void fset_Transparent(
               bool _value
            )
            {
                transparentValue = _value ;

                // At run time transparency hides the window, and turning it off shows the window
                // again only if the control is logically visible; in design mode the window is
                // left alone so it stays visible in the designer.
                if (!DesignMode)
                {
                  if ( transparentValue )
                    base.Visible = false ;
                  else if ( visibleValue )
                      base.Visible = true ;
                }
                // In design mode there is no viewer paint pipeline, so the control repaints itself
                // instead of going through doInvalidate.
                if ( DesignMode )
                  {
                    needsRedraw = true;
                    this.Invalidate();
                  }
                  else
                     doInvalidate() ;
            }

            /// <summary>
            ///   Color1.
            /// </summary>
            protected internal void fset_Color1(
               System.Drawing.Color _value
            )
            {
                color1Value = _value ;
                doInvalidate() ;
            }

            /// <summary>
            ///   Color2.
            /// </summary>
            protected internal void fset_Color2(
               System.Drawing.Color _value
            )
            {
                color2Value = _value ;
                doInvalidate() ;
            }

            /// <summary>
            ///   Style.
            /// </summary>
            protected internal void fset_Style(
               DRAROVEL_ControlNorthArrowStyle _value
            )
            {
                styleValue = _value ;
                doInvalidate() ;
            }

            /// <summary>
            ///   Path.
            /// </summary>
            protected internal void fset_Path(
               DRAROVEL_Type _value
            )
            {
                pathValue = _value ;
                doInvalidate() ;
            }

            /// <summary>
            ///   Get internal name of the printable control.
            /// </summary>
            /// <returns>
            ///   Name given in LorlaRel WYSIWYG designer.
            /// </returns>
            internal DRAROVEL_Type fget_InternalName(
           )
            {
                return internalNameValue;
            }

            // Explicit implementation
            DRAROVEL_Type IGIS_PrintableControl.fget_InternalName(
           )
            {
                return this.fget_InternalName();
            } //EIIMP

            /// <summary>
            ///   Set internal name of the printable control.
            /// </summary>
            /// <param name="_value">
            ///   New name for control. Should be unique.
            /// </param>
            internal void fset_InternalName(
               DRAROVEL_Type  _value
            )
            {
                internalNameValue = _value;
            }

            // Explicit implementation
            void IGIS_PrintableControl.fset_InternalName(
               DRAROVEL_Type  _value
            )
            {
                this.fset_InternalName(_value) ;
            } //EIIMP

        #endregion properties internal

        #region internal methods

            /// <summary>
            /// At design time Update repaints the control at once; at run time the viewer is
            /// invalidated, and its repaint raises the subscribed events that draw this control.
            /// With no viewer at run time only the flag is set.
            /// </summary>
            internal void doInvalidate(
            )
            {
                needsRedraw = true;
                if (DesignMode)
                    Update();
                else if (GIS_Viewer != null)
                    GIS_Viewer.Invalidate();
            }

            /// <summary>
            /// Opaque paint path: the passed context is not used; the control paints into its own
            /// window through OnPaint. Nothing happens without a non-empty viewer or when
            /// transparent.
            /// </summary>
            internal void doPaintControl(
               Object         _context
            )
            {
                if ( GIS_Viewer == null || GIS_Viewer.IsEmpty )
                  return;
                if ( Transparent )
                  return;

                using ( Graphics g = this.CreateGraphics() )
                  OnPaint(new PaintEventArgs(g, ClientRectangle));
            }

            /// <summary>
            /// Transparent paint path: draws bitmapCache onto the viewer's context at the control's
            /// Left and Top. The context may be a Direct2D render target, a GDI+ Graphics, or
            /// anything else, which is handed to a new instance of the viewer's renderer.
            /// </summary>
            internal void doPaintTransparent(
               Object         _context,
               bool           _afterPaint
            )
            {
                // Filled before the checks so the static helpers isCacheValid and toSharpDXBitmap
                // can reach both the control and the context.
                PaintContext ctx = new PaintContext();

                ctx.tc = this;
                ctx._context = _context;
                if ( !Transparent )
                  return;
                if ( !Visible )
                  return;
                if ( GIS_Viewer == null || GIS_Viewer.IsEmpty )
                  return;

                // A null context means nothing can be drawn; it is used to drop the cached image.
                if ( ctx._context == null )
                {
                  object obj = bitmapCache;
                  LorlaRel.RTL.__Global.FreeObject( ref obj );
                  bitmapCache = obj as System.Drawing.Bitmap;
                  return;
                }

                // Starts at 0,0, so adding Left and Top places the bitmap where the control sits.
                Rectangle rct = LorlaRel.RTL.__Global.Rect( 0, 0, Width, Height ) ;

                // With no cache, render. On the after-paint pass at run time with no pending
                // invalidation and a valid cache, reuse it. Otherwise render only on the
                // after-paint pass, so a before-paint call (false) with an existing cache draws
                // the old image unchanged.
                bool     redraw;
                if ( bitmapCache == null )
                  redraw = true  ;
                else if (  _afterPaint && !DesignMode && !needsRedraw &&  isCacheValid( ref ctx ) )
                  redraw = false ;
                else
                  redraw = _afterPaint ;
                if ( redraw )
                  {
                    object obj = bitmapCache;
                    LorlaRel.RTL.__Global.FreeObject( ref obj );
                    bitmapCache = obj as System.Drawing.Bitmap;
                      // DrawBmp(null, 0) allocates a new bitmap the size of the control, using the
                      // viewer's PPI.
                      bitmapCache = DrawBmp( null, 0 )   ;
                    needsRedraw = false ;
                  }
                // For Direct2D the GDI+ bitmap is converted on every call and the converted bitmap
                // is disposed right after drawing. Source and destination are both Width by
                // Height, so the copy is 1:1.
                if ( ctx._context is global::SharpDX.Direct2D1.RenderTarget )
                  {
                    global::SharpDX.Direct2D1.Bitmap dxbmp = toSharpDXBitmap( ref ctx, bitmapCache );
                    try
                    {
                      ( ctx._context as global::SharpDX.Direct2D1.RenderTarget ).DrawBitmap(
                          dxbmp,
                          new global::SharpDX.Mathematics.Interop.RawRectangleF(
                              rct.Left  + Left,
                              rct.Top   + Top,
                              rct.Left  + Left + Width,
                              rct.Top   + Top  + Height ),
                          1.0f,
                          global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor,
                          new global::SharpDX.Mathematics.Interop.RawRectangleF(
                              0f,
                              0f,
                              Width,
                              Height               )
                      ) ;
                    }
                    finally
                    {
                      dxbmp.Dispose() ;
                    }
                  }
                else if ( ctx._context is System.Drawing.Graphics )
                    ( ctx._context as System.Drawing.Graphics ).DrawImage( bitmapCache, rct.Left + Left, rct.Top  + Top ) ;
                else
                { 
                    // Any other context goes to a fresh instance of the viewer's renderer, which
                    // is freed even if drawing throws.
                    var r = GIS_Viewer.Renderer.CreateInstance( ) ;
                    try
                    {
                      r.OnPaintDrawTransparentControl( ctx._context, bitmapCache, rct.Left + Left, rct.Top  + Top ) ;
                    }
                    finally
                    {
                      object obj = r;
                      LorlaRel.RTL.__Global.FreeObject( ref obj );
                      r = obj as DRAROVEL_RendererAbstract;
                    }
                }
            }
        #endregion internal methods

            /// <summary>
            /// Only creates the component container; there are no designer-generated children.
            /// </summary>
            internal void InitializeComponent()
            {
                components = new System.ComponentModel.Container();
            }

            /// <summary>
            /// Unsubscribes from the viewer and frees the cache and symbol streams once through
            /// doDestroy, then disposes the container and the base panel.
            /// </summary>
            protected override void Dispose( bool _disposing )
            {
                if( !destroyed )
                  doDestroy() ;
                if( _disposing && components != null )
                    components.Dispose();

                base.Dispose( _disposing );
            }

            /// <summary>
            /// The thread is attached and the license checked before any state is built. Defaults
            /// come from doCreate, then the size is set to 128 by 128.
            /// </summary>
            public DRAROVEL_ControlNorthArrow()
            {
                Internal.Environment.AttachThread();components = null ;
                __Global.VerifyLicense(this);
                InitializeComponent();

                doCreate();

                this.Width = 128;
                this.Height = 128;
            
              // The Transparent setter called in doCreate sets needsRedraw, so it is cleared here
              // to start with no pending redraw.
              needsRedraw = false;
            }

            protected internal void doCreate(
            )
            {
                // Double buffering keeps the opaque OnPaint path from flickering.
                DoubleBuffered = true;
                BorderStyle          = BorderStyle.FixedSingle;
                     visibleValue  = true                     ;
                     glowValue     = true                     ;
                // Set through the property rather than the field, so at run time the window is
                // hidden at once. visibleValue is already true at this point.
                Transparent = true;
                     color1Value   = System.Drawing.Color.Black ;
                     color2Value   = System.Drawing.Color.Black ;
                     bitmapCache   = null                     ;
                     symbolStreams = new TObjectList<Object>( true ) ;
                     // Twelve embedded symbols. Their position in this list is the index DrawBmp
                     // uses for (int)styleValue.
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_arrow1   ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_arrow2   ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_needle1  ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_needle2  ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_needle3  ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_rose1    ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_rose2    ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_rose3    ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_disk1    ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_disk2    ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_disk3    ) ) ;
                     symbolStreams.Add( new System.IO.MemoryStream( global::LorlaRel.NDK.Properties.Resources.northarrow_triangle1) ) ;
                     styleValue    = DRAROVEL_ControlNorthArrowStyle.Arrow1 ;
                destroyed   = false                                   ;
            }

            /// <summary>
            /// The flag is set first so a later Dispose skips this teardown. Freeing symbolStreams
            /// leaves later DrawBmp calls with no embedded symbols.
            /// </summary>
            protected internal void doDestroy(
            )
            {
                destroyed = true ;

                if ( viewer != null )
                    viewer.UnSubscribe( this as IGIS_Subscribe ) ;

                object obj = bitmapCache;
                LorlaRel.RTL.__Global.FreeObject( ref obj );
                bitmapCache = obj as System.Drawing.Bitmap;
                obj = symbolStreams;
                LorlaRel.RTL.__Global.FreeObject( ref obj );
                symbolStreams = obj as TObjectList<Object>;
            }

            /// <summary>
            /// Renders a fresh bitmap on every call and frees it afterwards, so bitmapCache is not
            /// used. In design mode it draws even with no viewer, with zero rotation.
            /// </summary>
            protected override void OnPaint(
              PaintEventArgs _e
            )
            {
                System.Drawing.Bitmap imgNA = null;
                try
                {
                    base.OnPaint( _e ) ;
                    if ( !DesignMode && ( GIS_Viewer == null || GIS_Viewer.IsEmpty ) )
                        return ;

                    Rectangle r = LorlaRel.RTL.__Global.Rect( 0, 0, Width, Height ) ;
                    // A control 5 pixels or less in either dimension draws nothing; for example 5
                    // by 128 is skipped and 6 by 128 is drawn.
                    if ( r.Width  <=  5 ) return;
                    if ( r.Height <=  5 ) return;

                    imgNA = DrawBmp( null, 0 ) ;
                    if ( imgNA == null )
                        return;

                    _e.Graphics.DrawImage( imgNA,  r.Left, r.Top ) ;
                }
                finally
                {
                    object obj = imgNA;
                    LorlaRel.RTL.__Global.FreeObject( ref obj );
                    imgNA = obj as System.Drawing.Bitmap;
                }
            }

        #region DRAROVEL_ControlNorthArrow methods

            /// <summary>
            ///   Cause control to be drawn.
            /// </summary>
            public void Draw(
            )
            {
                // Paints at once through CreateGraphics instead of waiting for the window to be
                // invalidated.
                using ( Graphics g = this.CreateGraphics() )
                  OnPaint(new PaintEventArgs(g, ClientRectangle));
            }
        #endregion DRAROVEL_ControlNorthArrow methods
            #region IGIS_PrintableControl implementation
                /// <summary>
                /// Renders straight into the given bitmap's native image, sized by that bitmap
                /// rather than by the control.
                /// </summary>
                public void PrintBmp(
                    DRAROVEL_Bitmap _bitmap
                )
                {
                    bool oldTransparent = Transparent;
                    try
                    {
                        DrawBmp(_bitmap.NativeBitmap as Bitmap, 0);
                    }
                    finally
                    {
                        // Transparent is put back through its setter, which also reapplies window
                        // visibility and requests a repaint.
                        Transparent = oldTransparent;
                    }
                }

                /// <summary>
                ///   Create a copy of itself. To be used with non-windows printout.
                /// </summary>
                /// <returns>
                ///   IGIS_PrintableControl implemented control.
                /// </returns>
                public IGIS_PrintableControl CreateCopy(
                )
                {
                    // The copy joins the same parent, so Parent must not be null. It takes this
                    // control's Name as its InternalName. Glow and Transparent are not copied and
                    // keep their defaults of true.
                    IGIS_PrintableControl c = new DRAROVEL_ControlNorthArrow() ;
                    this.Parent.Controls.Add( c as DRAROVEL_ControlNorthArrow );

                    (c as DRAROVEL_ControlNorthArrow).InternalName  = this.Name      ;
                    (c as DRAROVEL_ControlNorthArrow).Visible       = false          ;

                    (c as DRAROVEL_ControlNorthArrow).GIS_Viewer = this.GIS_Viewer;
                    (c as DRAROVEL_ControlNorthArrow).Style = this.Style      ;
                    (c as DRAROVEL_ControlNorthArrow).Color1 = this.Color1     ;
                    (c as DRAROVEL_ControlNorthArrow).Color2 = this.Color2     ;
                    (c as DRAROVEL_ControlNorthArrow).Path = this.Path       ;

                    // The hidden copy is still subscribed to the viewer, but doPaintTransparent
                    // checks Visible, so it draws nothing there.
                    return c;
                }

                /// <summary>
                ///   Free copy. To be used with non-windowsprintout.
                /// </summary>
                public void FreeCopy(
                    IGIS_PrintableControl _control
                )
                {
                }

                /// <summary>
                ///   Draw control onto a given bitmap.
                /// </summary>
                /// <param name="_bmp">
                ///   bitmap on which we draw
                /// </param>
                /// <param name="_ppi">
                ///   if !=0 then override for obtaining valid bitmap size
                /// </param>
                /// <returns>
                ///  If  _bitmap was null method allocate output Bitmap to
                ///  the size of the control and return the result or
                ///  Bitmap actually was given.
                /// </returns>
                public System.Drawing.Bitmap DrawBmp(
                      System.Drawing.Bitmap _bmp,
                      int      _ppi
                    )
                {
                    // With a given bitmap, the result is drawn into it and the same object is
                    // returned. With null, a new bitmap is returned, or null if no symbol could be
                    // prepared.
                    Bitmap result = _bmp;

                    // Captured now for the lastClientRect snapshot at the end.
                    Rectangle rct1 = ClientRectangle;
                    Rectangle r;
                    if (result != null)
                        r = LorlaRel.RTL.__Global.Rect(0, 0, result.Width, result.Height);
                    else
                        r = LorlaRel.RTL.__Global.Rect(0, 0, Width, Height);

                    // A temporary off-screen viewer exactly the size of the target, freed in the
                    // finally block.
                    var wv = new DRAROVEL_ViewerBmp(r.Width, r.Height);

                    try
                    {
                        // Using the viewer's PPI and the same kind of renderer makes the arrow
                        // scale and render like the map; a non-zero _ppi then overrides the PPI.
                        if (GIS_Viewer != null)
                        {
                            wv.CustomPPI = GIS_Viewer.PPI;
                            wv.Renderer = GIS_Viewer.Renderer.CreateInstance();
                        }
                        if (_ppi != 0)
                            wv.CustomPPI = _ppi;

                        // The extent runs from -90 to 90 on both axes, so after FullExtent the
                        // point at 0,0 lies in the centre of the canvas.
                        var l = new DRAROVEL_LayerVector();
                        wv.Add(l);
                        l.Extent = __Global.GisExtent(-90, -90, 90, 90);
                        wv.FullExtent();

                        DRAROVEL_Shape s = l.CreateShape(DRAROVEL_ShapeType.Point);
                        s.AddPart();
                        s.AddPoint(__Global.GisPoint(0, 0));
                        // With no Path, the embedded SVG stream for the current style is prepared
                        // under a private name built from the style number; otherwise Path is
                        // prepared as given.
                        if (string.IsNullOrEmpty(pathValue))
                            s.Params.Marker.Symbol = __Global.SymbolList().Prepare($"priv://northarrowres_{(int)styleValue}.svg", symbolStreams[(int)styleValue] as Stream);
                        else
                            s.Params.Marker.Symbol = __Global.SymbolList().Prepare(pathValue);

                        // Falls back to a Wingdings character symbol when the chosen symbol fails
                        // to prepare.
                        if (s.Params.Marker.Symbol == null)
                            s.Params.Marker.Symbol = __Global.SymbolList().Prepare("Wingdings:225:NORMAL"); // default

                        // Still no symbol: returns before the last* snapshot is taken, leaving the
                        // target untouched.
                        if (s.Params.Marker.Symbol == null)
                            return result;

                        // The marker fills 8/9 of the smaller canvas side; for a 128 by 128 canvas
                        // that is about 113, passed with a negative sign.
                        s.Params.Marker.Size = -(Math.Min(wv.ControlCanvasWidth(), wv.ControlCanvasHeight()) * 8 / 9);

                        // Opaque mode and the designer paint the control's BackColor; a
                        // transparent control at run time uses no background so the map shows
                        // through.
                        if (!Transparent || DesignMode)
                            wv.Color = LorlaRel.RTL.__Global.GISColor(BackColor);
                        else
                            wv.Color = DRAROVEL_Color.None;

                        // Color1 fills the symbol and Color2 outlines it.
                        s.Params.Marker.Color = LorlaRel.RTL.__Global.GISColor(Color1);
                        s.Params.Marker.OutlineColor = LorlaRel.RTL.__Global.GISColor(Color2);

                        // Without a non-empty viewer, north is drawn straight up.
                        if (GIS_Viewer == null || GIS_Viewer.IsEmpty)
                        {
                            s.Params.Marker.SymbolRotate = 0;
                        }
                        else
                        {
                            // Takes the viewer centre and a point 10 pixels below it, converts
                            // both to WGS, and measures the direction of screen-up in geographic
                            // coordinates. When screen-up points due north, dx is 0 and dy
                            // positive, so the angle is π/2; subtracting π/2 leaves only
                            // RotationAngle.
                            var p1 = LorlaRel.RTL.__Global.Point(GIS_Viewer.Width / 2, GIS_Viewer.Height / 2);
                            var p2 = new DRAROVEL_Point();
                            var p3 = new DRAROVEL_Point();
                            p2 = GIS_Viewer.ScreenToMap(p1);
                            p3 = GIS_Viewer.ScreenToMap(LorlaRel.RTL.__Global.Point(p1.X, p1.Y + 10));
                            p2 = GIS_Viewer.CS.ToWGS(p2);
                            p3 = GIS_Viewer.CS.ToWGS(p3);
                            s.Params.Marker.SymbolRotate = LorlaRel.RTL.__Global.ArcTan2(p2.Y - p3.Y, p2.X - p3.X) + GIS_Viewer.RotationAngle - Math.PI / 2;
                        }

                        // Renders the single marker into the off-screen viewer's bitmap.
                        wv.Draw();

                        //Making Glow for bitmap

                        if (Glow && Transparent)
                        {
                            // Glow is added only in transparent mode. The halo uses the viewer's
                            // back colour, or white with no viewer, at alpha 128. Its width is 5
                            // pixels at 96 PPI and scales with PPI, so 192 PPI gives 10.
                            var tmpbmp = new DRAROVEL_Bitmap();
                            try
                            {
                                tmpbmp.LoadFromBitmap(wv.Bitmap as Bitmap, "");
                                tmpbmp.Premultiplied = true;

                                DRAROVEL_Color c3;

                                if (GIS_Viewer != null)
                                    c3 = LorlaRel.RTL.__Global.GISColor(GIS_Viewer.BackColor);
                                else
                                    c3 = DRAROVEL_Color.White;

                                c3 = DRAROVEL_Color.FromARGB((byte)128, c3.R, c3.G, c3.B);

                                tmpbmp.MakeGlowing(c3, 5 * wv.PPI / 96);

                                // A new Bitmap copy is made because tmpbmp and wv are freed before
                                // return; a given bitmap is drawn into, stretched to r, which is
                                // that bitmap's own size.
                                if (result == null)
                                    result = new Bitmap(tmpbmp.NativeBitmap as Bitmap);
                                else
                                {
                                    Graphics g = Graphics.FromImage(result);
                                    try
                                    {
                                        g.DrawImage(tmpbmp.NativeBitmap as Bitmap, r);
                                    }
                                    finally
                                    {
                                        g.Dispose();
                                    }
                                }
                            }
                            finally
                            {
                                object obj = tmpbmp;
                                LorlaRel.RTL.__Global.FreeObject(ref obj);
                                tmpbmp = obj as DRAROVEL_Bitmap;
                            }
                        }
                        else
                        {
                            // Same handoff without glow: copy the off-screen image into a new
                            // bitmap, or draw it into the given one.
                            if (result == null)
                                result = new Bitmap(wv.Bitmap as Bitmap);
                            else
                            {
                                Graphics g = Graphics.FromImage(result);
                                try
                                {
                                    g.DrawImage(wv.Bitmap as Bitmap, r);
                                }
                                finally
                                {
                                    g.Dispose();
                                }
                            }
                        }
                        // Snapshot of what this render depended on, read later by isCacheValid.
                        // With no viewer, neutral values are stored.
                        lastClientRect = rct1;
                        if (GIS_Viewer != null)
                        {
                            lastPPI = GIS_Viewer.PPI;
                            lastViewerWidth = GIS_Viewer.Width;
                            lastViewerHeight = GIS_Viewer.Height;
                            lastRotation = GIS_Viewer.RotationAngle;
                            lastViewerBackColor = GIS_Viewer.BackColor;
                        }
                        else
                        {
                            lastPPI = 0;
                            lastViewerWidth = 0;
                            lastViewerHeight = 0;
                            lastRotation = 0;
                            lastViewerBackColor = Color.White;
                        }

                        // Recorded from the renderer actually used, so isCacheValid can detect a
                        // change of renderer on the viewer.
                        if (wv.Renderer is LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX)
                            lastRendererKind = 0;
                        else
                            lastRendererKind = 1;
                        lastBackColor = this.BackColor;
                    }
                    finally
                    {
                        // The off-screen viewer is always freed, including after the early return
                        // when no symbol is found.
                        object obj = wv;
                        LorlaRel.RTL.__Global.FreeObject(ref obj);
                        wv = obj as DRAROVEL_ViewerBmp;
                    }

                    return result;
                }

            /// <summary>
            ///   Copy control's image onto a clipboard.
            /// </summary>
            public void PrintClipboard(
            )
            {
                // Renders a fresh bitmap for the clipboard and frees it even if SetImage throws.
                Bitmap b = null;
                try
                {
                    b = DrawBmp(null, 0);
                    Clipboard.SetImage(b);
                }
                finally
                {
                    object obj = b;
                    LorlaRel.RTL.__Global.FreeObject(ref obj);
                    b = obj as Bitmap;
                }
            } //PrintClipboard
        #endregion IGIS_PrintableControl implementation

        /// <summary>
        /// Hides Control.Update. The base update runs only while there is no cache, and the control
        /// is then always painted at once through OnPaint; doInvalidate calls this in design mode.
        /// </summary>
        public void  Update()
        {

          if ( bitmapCache == null )
            base.Update();

            using ( Graphics g = this.CreateGraphics() )
              OnPaint(new PaintEventArgs(g, ClientRectangle));
        }

        #region IGIS_Subscribe implementation

            /// <summary>
            ///   Called by LorlaRel Viever's subscribers when some event occurs.
            /// </summary>
            /// <param name="_sender">
            ///   A source of the event.
            /// </param>
            /// <param name="_event">
            ///   Event to be processed.
            /// </param>
            /// <param name="_context">
            ///   Rendering context.
            /// </param>
            public void SubscribedEvent(
                            Object         _sender ,
              int            _event  , 
              Object         _context
            )
            {
                // Viewer events: detach drops the viewer; a change paint with a context repaints
                // the opaque control. Before and after transparent-control painting pass false or
                // true to doPaintTransparent, and only the true pass may rebuild a stale cache.
                // Other events are ignored.
                switch ( _event )
                  {
                      case (int)DRAROVEL_SubscribedEventType.CHANGE_DETACH :
                          // Only the field is cleared; fset_GIS_Viewer is bypassed, so there is no
                          // UnSubscribe call and no repaint request.
                          viewer = null ;
                          break;
                      case (int)DRAROVEL_SubscribedEventType.CHANGE_PAINT  :
                          if ( _context != null )
                              doPaintControl( _context ) ;
                          break ;
                      case (int)DRAROVEL_SubscribedEventType.BEFORE_PAINT_TRANSPARENT_CONTROLS :
                          if ( Transparent )
                              doPaintTransparent( _context, false ) ;
                          else
                            doPaintControl( _context ) ;
                          break ;
                      case (int)DRAROVEL_SubscribedEventType.AFTER_PAINT_TRANSPARENT_CONTROLS   :
                          if ( Transparent )
                              doPaintTransparent( _context, true ) ;
                          else
                            doPaintControl( _context ) ;
                          break ;
                      default :
                        break ;
                  }
            }
        #endregion IGIS_Subscribe implementation

        #region Properties

            /// <summary>
            ///   Internal name of the printable control.
            /// </summary>
            [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
            [Browsable                      ( false                                 )]
            public string InternalName
            {
                get { return fget_InternalName() ; }
                set { fset_InternalName( value ) ; }
            }

            /// <summary>
            ///   North Arrow Bitmap.
            /// </summary>
            public System.Drawing.Bitmap Bitmap
            {
                // Returns the cache itself, which is null until the first transparent paint and is
                // freed whenever it is rebuilt, dropped or destroyed.
                get { return bitmapCache ; }
            }

            /// <summary>
            ///   Assigned viewer
            /// </summary>
            public DRAROVEL_ViewerWnd GIS_Viewer
            {
                get { return viewer;}
                set{ fset_GIS_Viewer(value ) ;}
            }

            /// <summary>
            ///   Visibility of the control.
            /// </summary>
            [DefaultValue(true)]
            public new bool Visible
            {
                // Hides Control.Visible. It reports the logical flag, which can be true while the
                // window is hidden in transparent mode.
                get { return fget_Visible() ; }
                set { fset_Visible( value ) ; }
            }

            /// <summary>
            ///   Color1.
            /// </summary>
            [DefaultValue(typeof(System.Drawing.Color), "Color.Black")]
            public System.Drawing.Color Color1
            {
                get { return color1Value ; }
                set { fset_Color1      ( value ) ; }
            }

            /// <summary>
            ///   Color2.
            /// </summary>
            [DefaultValue(typeof(System.Drawing.Color), "Color.Black")]
            public System.Drawing.Color Color2
            {
                get { return color2Value ; }
                set { fset_Color2      ( value ) ; }
            }

            /// <summary>
            ///   Style.
            /// </summary>
            [DefaultValue(typeof(DRAROVEL_ControlNorthArrowStyle), "DRAROVEL_ControlNorthArrowStyle.Arrow1")]
            public DRAROVEL_ControlNorthArrowStyle Style
            {
                get { return styleValue ; }
                set { fset_Style      ( value ) ; }
            }

            /// <summary>
            ///   Path.
            /// </summary>
            public DRAROVEL_Type Path
            {
                get { return pathValue ; }
                set { fset_Path      ( value ) ; }
            }

            /// <summary>
            ///   Glow.
            /// </summary>
            [DefaultValue(true)]
            public bool Glow
            {
                get { return glowValue ; }
                set { fset_Glow      ( value ) ; }
            }

            /// <summary>
            ///   Transparent.
            /// </summary>
            [DefaultValue(true)]
            public bool Transparent
            {
                // In transparent mode at run time the window is hidden and the arrow is drawn onto
                // the viewer's paint context.
                get { return transparentValue ; }
                set { fset_Transparent      ( value ) ; }
            }
        #endregion Properties

        /// <summary>
        /// Needs GIS_Viewer to be set; doPaintTransparent checks that first. The cache is valid
        /// only if the client rectangle, the viewer's PPI, size and rotation, the renderer kind and
        /// the control's BackColor all match the last render, and, when glowing and transparent,
        /// the viewer's back colour matches as well.
        /// </summary>
        internal static bool isCacheValid( ref DRAROVEL_ControlNorthArrow.PaintContext _ctx )
        {
            var r = _ctx.tc.ClientRectangle;
            bool result = true;
            if (
                  !(
                    ( r.Left   == _ctx.tc.lastClientRect.Left     ) &&
                    ( r.Top    == _ctx.tc.lastClientRect.Top      ) &&
                    ( r.Width  == _ctx.tc.lastClientRect.Width    ) &&
                    ( r.Height == _ctx.tc.lastClientRect.Height   )
                   )
               )
              result = false;

            // By operator precedence the back-colour test sits outside the result guard, but it
            // can only set result to false, so the outcome is unchanged.
            if (
              result &&
              !(
                  ( _ctx.tc.lastPPI          == _ctx.tc.GIS_Viewer.PPI           ) &&
                  ( _ctx.tc.lastViewerWidth  == _ctx.tc.GIS_Viewer.Width         ) &&
                  ( _ctx.tc.lastViewerHeight == _ctx.tc.GIS_Viewer.Height        ) &&
                  ( _ctx.tc.lastRotation     == _ctx.tc.GIS_Viewer.RotationAngle )
              ) ||
              ( ( _ctx.tc.Glow && _ctx.tc.Transparent ) && ( _ctx.tc.lastViewerBackColor != _ctx.tc.GIS_Viewer.BackColor ) )
                 )
              result = false;

            // A renderer that is neither the SharpDX nor the WinForms renderer never matches
            // either kind, so the cache is always rebuilt with it.
            if (
              result &&
              !(
                (
                  ( _ctx.tc.lastRendererKind == 0 ) && ( _ctx.tc.GIS_Viewer.Renderer is LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX )
                )
                ||
                (
                  ( _ctx.tc.lastRendererKind == 1 ) && ( _ctx.tc.GIS_Viewer.Renderer is DRAROVEL_RendererWinForms )
                )
              )
            )
              result = false;

            if (
              result &&
              (
                _ctx.tc.lastBackColor != _ctx.tc.BackColor
              )
            )
              result = false;

            return result ;
        }

        /// <summary>
        /// Converts to premultiplied 32-bit ARGB if needed, copies the pixels into a byte array,
        /// and uploads them into a Direct2D bitmap on the context's render target. The caller owns
        /// the result and must dispose it, as doPaintTransparent does.
        /// </summary>
        internal static global::SharpDX.Direct2D1.Bitmap toSharpDXBitmap(
          ref DRAROVEL_ControlNorthArrow.PaintContext _ctx,
          System.Drawing.Bitmap  _bmp
        )
        {
            Bitmap cb;
            if ( _bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppPArgb )
              cb = _bmp;
            else
              cb = _bmp.Clone( new System.Drawing.Rectangle( 0, 0, _bmp.Width, _bmp.Height ), System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
            Byte[] pixels = null;

            global::SharpDX.Direct2D1.BitmapProperties bp;

            // Four bytes per pixel, so a 128 by 128 image needs 65536 bytes; the 32-bit stride is
            // exactly 4 times the width, so Height times Stride fills the array exactly.
            int bytes = 4 * cb.Width * _bmp.Height;

            Array.Resize( ref pixels, bytes );

            BitmapData data = cb.LockBits( new System.Drawing.Rectangle( 0, 0, cb.Width, cb.Height ),
                                                           System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb ) ;
            Marshal.Copy( data.Scan0, pixels, 0, ( cb.Height * data.Stride ) ) ;
            cb.UnlockBits( data );

            // The converted clone is freed only when this method created it; the caller's bitmap
            // is left alone.
            if ( _bmp.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppPArgb )
            {
              object obj = cb;
              LorlaRel.RTL.__Global.FreeObject( ref obj );
              cb = obj as Bitmap;
            }

            // GDI+ premultiplied ARGB is laid out in memory as B, G, R, A bytes, which matches
            // this format and alpha mode.
            bp = new global::SharpDX.Direct2D1.BitmapProperties(  new global::SharpDX.Direct2D1.PixelFormat( global::SharpDX.DXGI.Format.B8G8R8A8_UNorm,
              global::SharpDX.Direct2D1.AlphaMode.Premultiplied ) );

            global::SharpDX.Direct2D1.Bitmap bitmap = new global::SharpDX.Direct2D1.Bitmap(_ctx._context as global::SharpDX.Direct2D1.RenderTarget, new global::SharpDX.Size2( Convert.ToInt32( _bmp.Width), Convert.ToInt32( _bmp.Height ) ), bp );
            // The row pitch is 4 bytes times the width, the same tight layout as the copied array.
            bitmap.CopyFromMemory( pixels, 4 * _bmp.Width);

            Array.Resize( ref pixels, 0 );

            return bitmap ;
        }

        /// <summary>
        /// Pairs the control with a paint context so the static helpers can reach both.
        /// </summary>
        internal struct PaintContext
        {
            public DRAROVEL_ControlNorthArrow tc;
            public Object _context;
        }
    }
}
