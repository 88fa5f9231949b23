/*
 * Renders a north-arrow symbol as a WPF panel and rotates it to match the direction of north in an
 * attached map viewer. The control subscribes to a DRAROVEL_ViewerWnd and redraws on each PAINTED
 * notification, and each property setter except InternalName also redraws through Draw. Draw feeds
 * a fresh DrawingVisual into a child canvas host and invalidates the panel. The real drawing
 * happens in drawBmpInternalFirst, which builds an off-screen single-point vector map, places the
 * chosen SVG symbol at its center, sizes and rotates it, optionally adds a glow, and returns a
 * GDI+ bitmap. DrawBmp converts between WriteableBitmap and GDI+ bitmaps around that step, and the
 * same path serves on-screen rendering, printing and clipboard export. The canvas host only exists
 * after the first size change, so drawing before layout does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.IO;

using LorlaRel.RTL ;
using LorlaRel.NDK ;
using LorlaRel.NDK.Common ;
using LorlaRel.NDK.WPF;

namespace LorlaRel.NDK.WPF
{
    /// <summary>
    /// Used to selection of northarrow style
    /// </summary>
    public enum DRAROVEL_ControlNorthArrowStyle
    {
      	/// <summary>
      	/// Medium arrow (A).
      	/// </summary>
        Arrow1 = 0,
      	/// <summary>
      	/// Medium arrow (B).
      	/// </summary>
        Arrow2 = 1,
      	/// <summary>
      	/// Needle (A).
      	/// </summary>
        Needle1 = 2,
      	/// <summary>
      	/// Needle (B).
      	/// </summary>
        Needle2 = 3,
      	/// <summary>
      	/// Needle (C).
      	/// </summary>
        Needle3 = 4,
      	/// <summary>
      	/// Rose (A).
      	/// </summary>
        Rose1 = 5,
      	/// <summary>
      	/// Rose (B).
      	/// </summary>
        Rose2 = 6,
      	/// <summary>
      	/// Rose (C).
      	/// </summary>
        Rose3 = 7,
      	/// <summary>
      	/// Disk (A).
      	/// </summary>
        Disk1 = 8,
      	/// <summary>
      	/// Disk (B).
      	/// </summary>
        Disk2 = 9,
      	/// <summary>
      	/// Disk (C).
      	/// </summary>
        Disk3 = 10,
      	/// <summary>
      	/// Outline Triangle.
      	/// </summary>
        Triangle1 = 11,

    }

    /// <summary>
    ///   Control for managing NorthArrow.
    /// </summary>
    /// <example>
    /// <code>
    /// // add NorthArrow control to the Canvas
    /// DRAROVEL_ControlNorthArrow arrow = new DRAROVEL_ControlNorthArrow();
    /// canvasMap.Children.Add(arrow);
    /// Canvas.SetTop(arrow, 20);
    /// Canvas.SetLeft(arrow, 20);
    /// arrow.GIS_Viewer = GIS_Viewer;
    /// </code>
    /// </example>
    public class DRAROVEL_ControlNorthArrow : Panel, IGIS_Subscribe, IGIS_PrintableControl
    {
        /// <summary>
        /// Viewer being tracked; it is set through fset_GIS_Viewer, which moves the event
        /// subscription, and a CLOSE_PROJECT event clears it directly.
        /// </summary>
        internal DRAROVEL_ViewerWnd   parent                         ;
        /// <summary>
        /// When true, the rendered symbol gets a half-transparent halo in the viewer's background
        /// color; doCreate turns it on by default.
        /// </summary>
        internal bool             fGlow                          ;
        /// <summary>
        /// Brush whose color becomes the marker fill; the setter ignores null, so after doCreate
        /// this is never null.
        /// </summary>
        internal SolidColorBrush  fColor1                        ;
        /// <summary>
        /// Brush whose color becomes the marker outline; null assignments are ignored as for
        /// fColor1.
        /// </summary>
        internal SolidColorBrush  fColor2                        ;
        /// <summary>
        /// Symbol source used instead of the embedded style when not null or empty; if it cannot be
        /// prepared, the Wingdings fallback applies.
        /// </summary>
        internal string           fPath                          ;
        internal DRAROVEL_ControlNorthArrowStyle
                                  fSymbolStyle                   ;
        /// <summary>
        /// Holds a DRAROVEL_CanvasHost once initializeBuffer has run; stays null until the first size
        /// change, and Paint and OnRender do nothing while it is null.
        /// </summary>
        internal Object           Canvas                         ;
        /// <summary>
        /// Twelve in-memory SVG streams filled by doCreate in the same order as the style enum, so
        /// Arrow1 is item 0 and Triangle1 is item 11.
        /// </summary>
        internal LorlaRel.RTL.TObjectList<Object>
                                  inkStreams                     ;
        /// <summary>
        /// True from construction until the first SizeChanged builds the canvas host;
        /// initializeBuffer clears it, so later size changes do not create another host.
        /// </summary>
        internal bool             paint                          ;

        #region Properties protected

        /// <summary>
        /// MapViewer.
        /// </summary>
        protected internal void fset_GIS_Viewer(
            DRAROVEL_ViewerWnd _value
        )
        {
            // Reassigning the same viewer returns early, which avoids a second Subscribe and an
            // extra redraw.
            if ( parent == _value ) return ;
            // The old viewer is unsubscribed first so it stops sending PAINTED events to this
            // control.
            if ( parent != null ) parent.UnSubscribe( this as IGIS_Subscribe ) ;

            parent = _value ;

            // Subscribing routes the viewer's events, including PAINTED and CLOSE_PROJECT, into
            // SubscribedEvent.
            if ( parent != null ) parent.Subscribe( this as IGIS_Subscribe ) ;

           // Redraw so the rotation reflects the new viewer, or falls back to 0 when it is null.
           Draw() ;
        }

        /// <summary>
        /// Glowing effect.
        /// </summary>
        protected internal void fset_Glow(
            bool _value
        )
        {
            // An unchanged value returns early without a redraw.
            if ( fGlow == _value ) return ;
            fGlow = _value ;

            Draw() ;
        }

        /// <summary>
        /// Symbol color1.
        /// </summary>
        protected internal void fset_Color1(
            SolidColorBrush _value
        )
        {
          // Null is ignored and the previous brush kept; any non-null brush triggers a redraw,
          // even one equal to the current brush.
          if ( _value == null ) return ;
          fColor1 = _value ;

          Draw() ;
        }

        /// <summary>
        /// Symbol color2.
        /// </summary>
        protected internal void fset_Color2(
            SolidColorBrush _value
        )
        {
          // Same null rule as fset_Color1.
          if ( _value == null ) return ;
          fColor2 = _value ;

          Draw() ;
        }

        /// <summary>
        /// Symbol style.
        /// </summary>
        protected internal void fset_Style(
            DRAROVEL_ControlNorthArrowStyle _value
        )
        {
          // No equality or range check: every assignment redraws, and the value must be a defined
          // member because it indexes inkStreams when Path is empty.
          fSymbolStyle  = _value ;

          Draw() ;
        }

        /// <summary>
        /// Symbol path.
        /// </summary>
        protected internal void fset_Path(
            string  _value
        )
        {
          // Setting null or an empty string returns to the embedded symbol chosen by SymbolStyle.
          fPath  = _value ;

          Draw() ;
        }

        /// <summary>
        /// Control Internal Name.
        /// </summary>
        protected internal string fget_InternalName(
        )
        {
            // do not localize
            string result = "nothing";

            // Always returns the fixed text, whatever was passed to fset_InternalName.
            return result ;
        }

        /// <summary>
        /// The explicit interface members forward to the protected getter and setter, so printing
        /// code and the InternalName property see the same value.
        /// </summary>
        string IGIS_PrintableControl.fget_InternalName(
        )
        {
            return fget_InternalName(
            ) ;
        }

        /// <summary>
        /// Control Internal Name.
        /// </summary>
        protected internal void fset_InternalName(
            string _value
        )
        {
        }

        void IGIS_PrintableControl.fset_InternalName(
            string _value
        )
        {
            // Forwards to fset_InternalName, which stores nothing.
            fset_InternalName(
                _value
            ) ;
        }
#endregion

        /// <summary>
        /// Creates the child canvas host that Paint draws into, sized to the panel's actual size at
        /// that moment and pinned to the top-left corner with no margin.
        /// </summary>
        internal void initializeBuffer(
        )
        {
            // Cleared first so the SizeChanged handler builds the host only once.
            paint = false ;
            Canvas = new LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost() ;

            // Added as a child so the host's visual becomes part of this panel's visual tree.
            Children.Add( Canvas as LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost ) ;

            ( Canvas as LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost ).Width = this.ActualWidth ;
            ( Canvas as LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost ).Height = this.ActualHeight ;

            ( Canvas as LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost ).Margin = new Thickness( 0, 0, 0, 0 ) ;
            ( Canvas as LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost ).HorizontalAlignment = HorizontalAlignment.Left ;
            ( Canvas as LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost ).VerticalAlignment = VerticalAlignment.Top ;
        }

        /// <summary>
        /// Hooked in doCreate; while paint is true the first size change builds the buffer, and
        /// after that the handler returns without work.
        /// </summary>
        internal void DRAROVEL_ControlNorthArrow_SizeChanged(
          object           _sender ,
          SizeChangedEventArgs       _e
        )
        {
            if ( paint )
                initializeBuffer( ) ;
            else
                return  ;
        }

        /// <summary>
        /// Re-renders the arrow into a new DrawingVisual held by the canvas host, then invalidates
        /// the panel so WPF calls OnRender again for the panel's own drawing context.
        /// </summary>
        internal void Paint(
        )
        {
            // Before the first size change there is no host, so nothing is drawn.
            if ( Canvas == null )
                return ;

            ( Canvas as LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost ).Clear();

            DrawingVisual dv   = new DrawingVisual() ;
            ( Canvas as LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost ).SetSource(dv) ;
            DrawingContext dc = dv.RenderOpen() ;
            // OnRender is reused to draw into the visual's context, and the context must be closed
            // before its content is committed to the visual.
            OnRender( dc ) ;
            dc.Close() ;

            this.InvalidateVisual() ;
        }

        /// <summary>
        /// Handles the viewer's PAINTED notification.
        /// </summary>
        internal void doPainted(
            object      _sender
        )
        {
            // With no viewer, or an empty one, there is nothing to orient to, so any previous
            // arrow is cleared instead of redrawn.
            if ( parent is null || parent.IsEmpty )
            {
                if ( Canvas is not null )
                {
                    ( Canvas as LorlaRel.NDK.WPF.Internal.DRAROVEL_CanvasHost ).Clear();
                    this.InvalidateVisual();
                }
                return ;
            }

            // Otherwise redraw so the rotation follows the view that was just painted.
            Draw() ;
        }

        /// <summary>
        /// Renders the symbol into a GDI+ bitmap. With _bmp given, the symbol is drawn over its
        /// content and that same object is returned; with null, a new bitmap of the control's
        /// actual size is returned, or null if no symbol could be prepared. A non-zero _ppi
        /// overrides the viewer's PPI.
        /// </summary>
        internal System.Drawing.Bitmap drawBmpInternalFirst(
            System.Drawing.Bitmap _bmp    ,
            int           _ppi
        )
        {
			    System.Drawing.Rectangle rect  ;

            // The target rectangle comes from the given bitmap or, if there is none, from
            // ActualWidth and ActualHeight rounded by Convert.ToInt32, which rounds halves to
            // even, so 128.5 gives 128.
            if( _bmp is not null )
              rect = LorlaRel.RTL.__Global.Rect(
                       0                 ,
                       0                 ,
                       _bmp.Width ,
                       _bmp.Height
                     ) ;
            else
              rect = LorlaRel.RTL.__Global.Rect(
                       0                 ,
                       0                 ,
                       Convert.ToInt32( ActualWidth  ) ,
                       Convert.ToInt32( ActualHeight )
                     ) ;

            // The off-screen viewer is disposed when the method returns, so its bitmap is copied
            // before that happens.
            using var bmp = new DRAROVEL_ViewerBmp(
                                  rect.Width   ,
                                  rect.Height
                                ) ;

                                if( parent is not null )
                                {
                                    // The viewer's PPI and a new instance of its renderer type are
                                    // used for the off-screen drawing.
                                    bmp.CustomPPI = parent.PPI;
                                    bmp.Renderer = parent.Renderer.CreateInstance();
                                }
                                // A non-zero _ppi takes precedence over the viewer's PPI.
                                if( _ppi != 0 ) bmp.CustomPPI = _ppi ;
                                var lyr = new DRAROVEL_LayerVector();
                                bmp.Add( lyr );

                                // An extent symmetric around the origin, followed by FullExtent,
                                // places the point (0, 0) in the middle of the bitmap.
                                lyr.Extent = LorlaRel.NDK.__Global.GisExtent( -90, -90, 90, 90 );
                                bmp.FullExtent();

                                // One point shape with one part and one vertex carries the marker.
                                var shp = lyr.CreateShape( DRAROVEL_ShapeType.Point );
                                shp.AddPart();
                                shp.AddPoint( LorlaRel.NDK.__Global.GisPoint( 0, 0 ) );

                                if ( string.IsNullOrEmpty( fPath ) )
                                    shp.Params.Marker.Symbol = LorlaRel.NDK.__Global.SymbolList().Prepare( LorlaRel.RTL.__Global.Format( "priv://northarrowres_%d.svg", (int)fSymbolStyle ), inkStreams[ ( int )fSymbolStyle ] as Stream);
                                else
                                    shp.Params.Marker.Symbol = LorlaRel.NDK.__Global.SymbolList().Prepare(fPath);

                                // Falls back to a font glyph when the chosen symbol cannot be
                                // prepared.
                                if ( shp.Params.Marker.Symbol is null )
                                      shp.Params.Marker.Symbol = LorlaRel.NDK.__Global.SymbolList().Prepare( "Wingdings:225:NORMAL" ) ;

                                // With no symbol at all, the caller's bitmap is returned
                                // untouched, or null if none was passed.
                                if ( shp.Params.Marker.Symbol is null )
                                    return _bmp ;

                                // The marker size is the negated smaller canvas side scaled by
                                // 8/9: for a smaller side of 90, -90 * 8 / 9 gives -80.
                                shp.Params.Marker.Size = -LorlaRel.RTL.__Global.Min(
                                                           bmp.ControlCanvasWidth() ,
                                                           bmp.ControlCanvasHeight()
                                                         ) * 8 / 9 ;

                                bmp.Color = DRAROVEL_Color.None;
                                // Fill and outline copy the ARGB components of Color1 and Color2
                                // at draw time.
                                shp.Params.Marker.Color = DRAROVEL_Color.FromARGB( Color1.Color.A, Color1.Color.R, Color1.Color.G, Color1.Color.B );
                                shp.Params.Marker.OutlineColor = DRAROVEL_Color.FromARGB( Color2.Color.A, Color2.Color.R, Color2.Color.G, Color2.Color.B );

                                // With no viewer, or an empty one, the arrow is drawn unrotated.
                                if (
                                     ( parent is null ) || parent.IsEmpty
                                   )
                                    shp.Params.Marker.SymbolRotate = 0 ;
                                else
                                {
                                    // Screen point at the viewer's center, using integer halves of
                                    // its actual size.
                                    var pt1 = new System.Drawing.Point(
                                                Convert.ToInt32( parent.ActualWidth )/2 ,
                                                Convert.ToInt32( parent.ActualHeight )/2
                                              );

                                    var ptg1 = parent.ScreenToMap( pt1 ) ;
                                    // A second point 10 pixels lower on screen; the vector from it
                                    // to the center is the screen's upward direction.
                                    var pt2 = parent.ScreenToMap( LorlaRel.RTL.__Global.Point( pt1.X, pt1.Y + 10 ) ) ;

                                    // Both points go through the viewer's coordinate system to
                                    // WGS, so the angle is measured geographically rather than in
                                    // projected map units.
                                    ptg1 = parent.CS.ToWGS( ptg1 ) ;
                                    pt2 = parent.CS.ToWGS( pt2 ) ;

                                    // The angle of the upward screen vector in WGS, plus the
                                    // viewer's rotation, minus a quarter turn. In a north-up,
                                    // unrotated view the center lies due north of the lower point,
                                    // so the Y difference is positive, the X difference is zero,
                                    // the arctangent is π/2 and the rotation comes out as 0.
                                    shp.Params.Marker.SymbolRotate = LorlaRel.RTL.__Global.ArcTan2(
                                                                       ptg1.Y - pt2.Y,
                                                                       ptg1.X - pt2.X
                                                                     ) +
                                                                     parent.RotationAngle -
                                                                     ( Math.PI / 2 );
                                }
                                // Renders the layer into the off-screen bitmap before it is copied
                                // or given a glow.
                                bmp.Draw();

                                // Glow path: copy the rendered bitmap, add a halo, then deliver
                                // that copy.
                                if ( fGlow )
                                {
           				              using var tmpBmp = new DRAROVEL_Bitmap();

                                      tmpBmp.LoadFromBitmap( bmp.Bitmap as System.Drawing.Bitmap, "" );

                                      DRAROVEL_Color color ;
                                      if( parent is not null)
                                        color = DRAROVEL_Color.FromARGB( parent.BackgroundColor.A, parent.BackgroundColor.R, parent.BackgroundColor.G, parent.BackgroundColor.B ) ;
                                      else
                                        color = DRAROVEL_Color.White ;

                                      // The halo keeps the RGB of the viewer background, or white
                                      // without a viewer, but forces alpha to 128 for half
                                      // opacity.
                                      color = DRAROVEL_Color.FromARGB( ( byte )128, color.R, color.G, color.B);

                                      // Halo width scales with resolution: 5 at 96 PPI, 10 at 192
                                      // PPI.
                                      tmpBmp.MakeGlowing( color, 5 * bmp.PPI / 96 ) ;

                                      // A new Bitmap copy is made so the result does not depend on
                                      // tmpBmp or bmp, which are both disposed when the method
                                      // returns.
                                      if (_bmp is null)
                                        _bmp = new System.Drawing.Bitmap(tmpBmp.NativeBitmap as System.Drawing.Bitmap);
                                      else
                                        using ( var canvas = System.Drawing.Graphics.FromImage( _bmp ) )
                                        {
                                          // Drawn over the caller's bitmap into rect, which covers
                                          // that bitmap's full size.
                                          canvas.DrawImage( tmpBmp.NativeBitmap as System.Drawing.Bitmap, rect ) ;
                                        }
                                }
                                else
                                {
                                    // Same delivery as the glow path, using the plain rendered
                                    // bitmap.
                                    if( _bmp is null )
                                      _bmp = new System.Drawing.Bitmap(bmp.Bitmap as System.Drawing.Bitmap);
                                    else
                                      using ( var canvas = System.Drawing.Graphics.FromImage( _bmp ) )
                                      {
                                        canvas.DrawImage( bmp.Bitmap as System.Drawing.Bitmap, rect ) ;
                                      }
                                }

              return _bmp ;
          }

        /// <summary>
        ///  Initializes the <see cref="DRAROVEL_ControlNorthArrow"/> class.
        /// </summary>
        public DRAROVEL_ControlNorthArrow(
        ) : base()
        {
             LorlaRel.NDK.WPF.Internal.DRAROVEL_Register.RegisterAssembly();

            // Design mode is stored in a process-wide static, so the most recently constructed
            // control sets the value that OnRender and DrawBmp read for every instance.
            LorlaRel.NDK.__Global.IsDesignMode = System.ComponentModel.DesignerProperties.GetIsInDesignMode(this);
            LorlaRel.NDK.__Global.VerifyLicense(this) ;

            doCreate() ;

            // Set after doCreate so the size change from the first layout, here at 128 by 128,
            // builds the canvas host.
            paint = true ;
            this.Width = 128 ;
            this.Height = 128 ;
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        protected internal void doCreate(
        )
        {
            // Defaults: a glowing Arrow1 symbol with black fill and black outline.
            fGlow =  true;
            fColor1 = new SolidColorBrush(Colors.Black);
            fColor2 = new SolidColorBrush(Colors.Black);

            // The stream order must match the enum values, since the style number indexes this
            // list.
            inkStreams = new LorlaRel.RTL.TObjectList<Object>(true);
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_arrow1));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_arrow2));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_needle1));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_needle2));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_needle3));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_rose1));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_rose2));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_rose3));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_disk1));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_disk2));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_disk3));
            (inkStreams as LorlaRel.RTL.TObjectList<Object>).Add(new MemoryStream(LorlaRel.NDK.Properties.Resources.northarrow_triangle1));

            fSymbolStyle = DRAROVEL_ControlNorthArrowStyle.Arrow1;

            // The handler builds the canvas host on the first size change, and Paint needs that
            // host.
            this.SizeChanged += DRAROVEL_ControlNorthArrow_SizeChanged;
        }

        /// <inheritdoc/>
        protected override void OnRender(
            DrawingContext _dc
        )
        {
            // Draws in design mode even without a viewer; at run time it needs the canvas host and
            // a non-empty viewer, otherwise the panel stays blank.
            if ( LorlaRel.NDK.__Global.IsDesignMode || ( Canvas != null && GIS_Viewer != null && !GIS_Viewer.IsEmpty ) )
            {
                WriteableBitmap bmp = null;
                    base.OnRender( _dc ) ;


                    Rect controlRect    = new Rect( 0, 0, ActualWidth, ActualHeight);

                    // Controls of 5 units or less on either side are skipped.
                    if( this.ActualWidth <= 5 ||
                        this.ActualHeight <= 5 ) return ; //nothing to print


                    // A fresh WriteableBitmap is built on every render, at the resolution DrawBmp
                    // picks.
                    bmp = DrawBmp( null,0);
                    if ( bmp is not null)
                    {
                        // The bitmap's Width and Height are device-independent units derived from
                        // its DPI, so at 192 DPI a 256-pixel bitmap covers 128 units.
                        _dc.DrawImage(bmp, new Rect(0.0, 0.0, bmp.Width, bmp.Height));
                    }
            }
        }
#region Methods

        /// <summary>
        /// Draw a NorthArrow.
        /// </summary>
        public void Draw(
        )
        {
            // Public entry for redrawing; each property setter except InternalName, and each
            // handled PAINTED notification, ends up here.
            Paint() ;
        }

        /// <summary>
        /// Draw a NorthArrow into WriteableBitmap..
        /// </summary>
        /// <param name="_bmp">
        /// if not passed outside BitmapSource will be recreated;
        /// </param>
        /// <param name="_ppi">
        /// if not 0 than overwrites ppi
        /// </param>
        public WriteableBitmap DrawBmp(
            WriteableBitmap _bmp ,
            int _ppi
        )
        {
            // Output PPI is the explicit _ppi first, then the viewer's PPI outside design mode,
            // else 96.
            int targetPPI;
            if (_ppi != 0)
                targetPPI = _ppi;
            else if (LorlaRel.NDK.__Global.IsDesignMode==false && GIS_Viewer != null)
                targetPPI = GIS_Viewer.PPI;
            else
                targetPPI = 96;

            System.Drawing.Bitmap bmpIn;
            // A supplied WriteableBitmap is copied into a GDI+ bitmap so the symbol can be drawn
            // over its existing pixels.
            if (_bmp is not null)
                bmpIn = From_WriteableBitmap(_bmp, Convert.ToInt32(_bmp.DpiX));
            else
                bmpIn = null;

            // _ppi, not targetPPI, is passed on; inside, the viewer's PPI is used when _ppi is 0.
            var bmpOut = drawBmpInternalFirst(bmpIn, _ppi);
            WriteableBitmap result;
            // A null bmpOut means no symbol was available and no bitmap was passed in.
            if (bmpOut is not null)
            {
                // Pixels are written back into _bmp when it is given, or into a new bitmap at
                // targetPPI; the GDI+ intermediate is then disposed.
                result = To_WriteableBitmap(bmpOut, _bmp, targetPPI);
                ((System.Drawing.Bitmap)bmpOut).Dispose();                
            }
            else
                result = null;
            return result;
        }

        /// <summary>
        /// Print Graphic (abstract method).
        /// </summary>
        /// <param name="_bitmap">
        /// graphic class
        /// </param>
        public void PrintBmp(
            DRAROVEL_Bitmap  _bitmap
        )
        {
          // Draws in place through Graphics onto the native bitmap of _bitmap when that is a
          // System.Drawing.Bitmap, so the returned reference is not needed.
          drawBmpInternalFirst(_bitmap.NativeBitmap as System.Drawing.Bitmap,0);
        }

        /// <inheritdoc/>
        public IGIS_PrintableControl CreateCopy(
        )
        {
            // No copy is produced; callers receive null.
            IGIS_PrintableControl result = null;

            return result;
        }

        /// <inheritdoc/>
        public void FreeCopy(
            IGIS_PrintableControl _control
        )
        {

        }

        /// <summary>
        /// Print Clipboard (abstract method).
        /// </summary>
        public void PrintClipboard(
        )
        {
            WriteableBitmap bmp = null;

                // Renders at the default resolution with no target bitmap, then puts the image on
                // the system clipboard.
                bmp = DrawBmp(null,0);
                System.Windows.Clipboard.SetImage(bmp);
        }

        /// <inheritdoc/>
        public void SubscribedEvent(
          Object _sender  ,
          int    _event  ,
          Object _context
        )
        {
          // Only CLOSE_PROJECT and PAINTED are handled; other events are ignored.
          switch ( ( DRAROVEL_EventID )_event )
          {
              // Clears the field directly instead of going through fset_GIS_Viewer, so neither
              // UnSubscribe nor Draw runs here.
              case DRAROVEL_EventID.CLOSE_PROJECT : parent = null;
                                                break ;

              // PAINTED events with a null context are ignored.
              case DRAROVEL_EventID.PAINTED       : if (_context is not null)
                                                  doPainted(_context) ;

                                                break ;
          }
        }
#endregion

#region Public properties

        /// <summary>
        ///   Control Internal Name.
        /// </summary>
        /// <remarks>
        ///   For internal use only.
        /// </remarks>
        [System.ComponentModel.Browsable( false )]
        [System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden
        )]
        public string InternalName
        {
            // Always reads the fixed value from fget_InternalName; writes are discarded.
            get { return this.fget_InternalName(); }
            set { this.fset_InternalName(value); }
        }

        /// <summary>
        /// MapViewer.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public DRAROVEL_ViewerWnd GIS_Viewer
        {
            get
            {
                return parent;
            }
            set
            {
                // Goes through fset_GIS_Viewer so the subscription moves along with the reference.
                this.fset_GIS_Viewer(value);
            }
        }

        /// <summary>
        /// Symbol color1.
        /// </summary>
        public SolidColorBrush Color1
        {
            get
            {
                return fColor1;
            }
            set
            {
                // The setter ignores null, so the getter then still returns the previous brush.
                this.fset_Color1(value);
            }
        }

        /// <summary>
        /// Symbol color2.
        /// </summary>
        public SolidColorBrush Color2
        {
            get
            {
                return fColor2;
            }
            set
            {
                this.fset_Color2(value);
            }
        }

        /// <summary>
        /// Glowing effect.
        /// </summary>
        public bool Glow
        {
            get
            {
                return fGlow;
            }
            set
            {
                this.fset_Glow(value);
            }
        }

        /// <summary>
        /// Symbol style.
        /// </summary>
        public DRAROVEL_ControlNorthArrowStyle SymbolStyle
        {
            get
            {
                return fSymbolStyle;
            }
            set
            {
                // Any value redraws immediately, even the current one.
                this.fset_Style(value);
            }
        }

        /// <summary>
        /// Symbol path.
        /// </summary>
        public string Path
        {
            get
            {
                return fPath;
            }
            set
            {
                this.fset_Path(value);
            }
        }

#endregion
        /// <summary>
        /// Copies a WriteableBitmap into a new GDI+ Format32bppArgb bitmap. The source must hold 4
        /// bytes per pixel, because the buffer and stride assume it. Bytes are copied as they are,
        /// which lines up because WPF Bgra32 and GDI+ 32bppArgb both store B, G, R, A in memory.
        /// </summary>
        internal static System.Drawing.Bitmap From_WriteableBitmap(
        WriteableBitmap wBmp,
        int ppi
    )
        {
            // WriteableBitmap's width, height, and pixels:
            int w = Convert.ToInt32(wBmp.PixelWidth);
            int h = Convert.ToInt32(wBmp.PixelHeight);
            System.Drawing.Imaging.PixelFormat pixelFormat = System.Drawing.Imaging.PixelFormat.Format32bppArgb;

            byte[] pixelArray = null;

            // Output (new)
            System.Drawing.Bitmap _result = new System.Drawing.Bitmap(w, h, pixelFormat);

            // For a 128 by 128 source this is 65536 bytes.
            int arraySize = 4 * w * h; // 4 bytes per pixel
            Array.Resize(ref pixelArray, arraySize);

            // Output bytes from WriteableBitmap to the pixelArray
            System.Windows.Int32Rect _rect = new System.Windows.Int32Rect(0, 0, w, h);
            // A stride of 4 * w packs rows with no padding; the later copy of Height * Stride
            // bytes matches the array size because a 32bpp GDI+ stride is also 4 * width.
            wBmp.CopyPixels(_rect, pixelArray, 4 * w, 0);

            // Lock the bits of newBmp:
            var _bitmapData = _result.LockBits(
                new System.Drawing.Rectangle(0, 0, _result.Width, _result.Height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                pixelFormat
                );

            // Copy pixelArray to _bitmapData
            System.Runtime.InteropServices.Marshal.Copy(pixelArray, 0, _bitmapData.Scan0, _result.Height * _bitmapData.Stride);

            // Unlock, we are done. newBmp should now be visible.
            _result.UnlockBits(_bitmapData);

            return _result;
        }


        /// <summary>
        /// Copies a GDI+ bitmap into a WriteableBitmap: into wBmp when it is given, which must be
        /// at least as large as nBmp, or otherwise into a new Bgra32 bitmap with ppi on both axes.
        /// </summary>
        internal static WriteableBitmap To_WriteableBitmap(
          System.Drawing.Bitmap nBmp,
          WriteableBitmap wBmp,
          int ppi
        )
        {
            // WriteableBitmap's width, height, and pixels:
            int w = nBmp.Width;
            int h = nBmp.Height;

            byte[] pixelArray = null;

            WriteableBitmap _result;
            if (wBmp is not null)
                _result = wBmp;
            else
            _result = new System.Windows.Media.Imaging.WriteableBitmap(
                nBmp.Width,
                nBmp.Height,
                ppi,
                ppi,  
                System.Windows.Media.PixelFormats.Bgra32,
                null
                );

            // Buffer for packed 32-bit rows; 256 by 256 pixels need 262144 bytes. LockBits below
            // requests 32bppArgb, so GDI+ converts other formats and the stride is 4 * width,
            // matching this buffer.
            var arraySize = 4 * nBmp.Width * nBmp.Height;
            Array.Resize(ref pixelArray, arraySize);

            // Lock the bits of nbp:
            var _bitmapData = nBmp.LockBits(
                new System.Drawing.Rectangle(0, 0, nBmp.Width, nBmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb
                );

            // Copy _bitmapData to pixelArray
            System.Runtime.InteropServices.Marshal.Copy(_bitmapData.Scan0, pixelArray, 0, nBmp.Height * _bitmapData.Stride);

            nBmp.UnlockBits(_bitmapData);

            System.Windows.Int32Rect _rect = new System.Windows.Int32Rect(0, 0, nBmp.Width, nBmp.Height);
            // The stride of 4 * width matches the packed buffer, and the write fills the top-left
            // rectangle of nBmp's size.
            _result.WritePixels(_rect, pixelArray, 4 * nBmp.Width, 0);

            return _result;
        }
    }
}
