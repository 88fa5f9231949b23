/*
 * Builds a WinForms side panel that edits the 3D state of a bound viewer: navigation buttons,
 * coordinate boxes, reference point, lights and shadows, base plane, wireframe and edges, Z and M
 * scaling, flood and DEM walls. Setting GIS_Viewer subscribes the panel to the viewer, and viewer
 * event 5 runs doUpdate on the UI thread to copy the 3D state into the controls, with updateLock
 * raised so the controls' change handlers do not write the same values back. User edits flow the
 * other way, through the do...Change and do...Click handlers, into viewer3D(), which finds the
 * IGIS_Viewer3D behind either the WinForms or the WPF viewer window. Holding a navigation button
 * runs tmrMove, whose ticks scale each step by how long the button has been held, and Mode picks
 * whether camera position, camera XYZ, camera rotation or sun position moves. On every resize,
 * doResize stacks the sections enabled in Options from top to bottom, with bevel separators
 * between them.
 */
namespace LorlaRel.NDK.WinForms {
        using System;
        using System.Windows.Forms;
        using System.Drawing;
        using System.ComponentModel;

        using LorlaRel.RTL;
        
        /// <summary>
        ///   3D view controller.
        /// </summary>
        [ToolboxBitmap(typeof(DRAROVEL_Control3D))]
        [ToolboxItem(true)]
        [Description("3D view controller.")]
        public class DRAROVEL_Control3D : System.Windows.Forms.Panel, IGIS_Subscribe
        {

            #region Private

            /// <summary>
            /// Strip of 16x16 images split in the constructor; the six navigation buttons take
            /// indexes 0 to 5 from it, so the bitmap must hold at least six frames.
            /// </summary>
            internal ImageList imgSmall;
            /// <summary>
            /// Strip of 32x32 images for btnMode; setMode uses indexes 0 to 3 (sun position, camera
            /// position, camera XYZ, camera rotation in that order), so the bitmap must hold at
            /// least four frames.
            /// </summary>
            internal ImageList imgLarge;
            internal Button btnTop;
            internal Button btnLeft;
            /// <summary>
            /// Cycles the 3D mode on each mouse press instead of moving anything; its image and
            /// tooltip are set by setMode to show the current mode.
            /// </summary>
            internal Button btnMode;
            internal ToolTip toolTip;
            internal Button btnRight;
            internal Button btnBottom;
            internal Button btnBackward;
            internal Button btnForward;
            /// <summary>
            /// Each DRAROVEL_Bevel is a 5-pixel top-line separator that doResize shows only above a
            /// section that follows another visible section.
            /// </summary>
            internal DRAROVEL_Bevel bvlCoordinates;
            internal Label lblX;
            internal TextBox edtX;
            internal Label lblY;
            internal TextBox edtY;
            internal Label lblZ;
            internal TextBox edtZ;
            internal DRAROVEL_Bevel bvlReference;
            internal Label lblReference;
            internal ComboBox cmbReference;
            internal DRAROVEL_SpinEdit speReferenceOffset;
            internal DRAROVEL_Bevel bvlLights;
            internal CheckBox chkLights;
            internal Label lblShadowIntensity;
            internal DRAROVEL_SpinEdit speShadowIntensity;
            internal DRAROVEL_Bevel bvlBasePlane;
            internal CheckBox chkBasePlane;
            internal DRAROVEL_SpinEdit speBasePlane;
            internal DRAROVEL_Bevel bvlFrameModes;
            internal CheckBox chkWireframe;
            internal CheckBox chkEdges;
            internal DRAROVEL_Bevel bvlScalings;
            internal Label lblScaleZ;
            internal DRAROVEL_SpinEdit speScaleZ;
            internal Label lblScaleM;
            internal DRAROVEL_SpinEdit speScaleM;
            internal DRAROVEL_Bevel bvlFlood;
            internal CheckBox chkFlood;
            internal DRAROVEL_SpinEdit speFlood;
            internal DRAROVEL_Bevel bvlWall;
            internal Label lblWall;
            internal ComboBox cmbWall;
            /// <summary>
            /// Drives continuous movement while a navigation button is held; it is enabled by
            /// startMove, disabled by stopMove, and toggled off and on again around each step by
            /// doTimer.
            /// </summary>
            internal System.Windows.Forms.Timer tmrMove;

            /// <summary>
            /// Milliseconds a press may last and still count as a single click; a shorter press
            /// gets one full step from stopMove, and doTimer ignores ticks until this much time has
            /// passed since the press.
            /// </summary>
            internal const int GIS_3D_MOVE_SPEED_DELAY = 500;
            /// <summary>
            /// Milliseconds after the delay at which the step factor stops growing; doMove divides
            /// the elapsed time by this and caps the result at 1, so 8000 ms or more gives a full
            /// step.
            /// </summary>
            internal const int GIS_3D_MOVE_SPEED_MAX = 8000;

            /// <summary>
            /// Carries the panel's horizontal DPI from doResize to scaleByPpi, passed by ref so the
            /// value is read once per layout.
            /// </summary>
            internal struct TDpi
            {
              public int ppi ;
            }

            /// <summary>
            /// Stored as an int in moveDirection; the mode-specific move methods act only on Left,
            /// Right, Top and Bottom, while Backward and Forward are handled only by moveZoom.
            /// </summary>
            internal enum TMoveDirection
            {
              Left     = 0,
              Right    = 1,
              Top      = 2,
              Bottom   = 3,
              Backward = 4,
              Forward  = 5
            }
            
            /// <summary>
            /// Set by the button MouseDown handlers before startMove, then read by every move
            /// method through TMoveArgs.ss during the press.
            /// </summary>
            internal int moveDirection ;
            /// <summary>
            /// Tick count taken at the press; stopMove and doTimer subtract it from the current
            /// tick count to get the press duration.
            /// </summary>
            internal uint moveStart ;
            /// <summary>
            /// True between startMove and stopMove; doTimer re-enables the timer only while this
            /// stays true, so a release ends the tick loop.
            /// </summary>
            internal bool moving ;
            /// <summary>
            /// Counter above zero while doUpdate is writing viewer values into the controls; the
            /// change handlers that check it return early so programmatic updates are not sent back
            /// to the viewer.
            /// </summary>
            internal int updateLock ;

            /// <summary>
            /// Bound viewer; every handler checks it, directly or through viewer3D(), and does
            /// nothing while it is null.
            /// </summary>
            internal IGIS_Viewer viewer = null;
            /// <summary>
            /// Backing field for the AutoSize property; when true, doResize sets the panel height
            /// to the bottom of the last laid-out section.
            /// </summary>
            internal bool autoSize ;
            /// <summary>
            /// Moves the subscription from the old viewer to the new one so the panel gets
            /// notifications only from the viewer it is bound to.
            /// </summary>
            internal void setViewer(  IGIS_Viewer _viewer ) {
                // Re-assigning the same viewer returns here, so the panel is never subscribed
                // twice to one viewer.
                if ( viewer == _viewer ) return ;
                if ( viewer != null) viewer.UnSubscribe( this ) ;
                viewer = _viewer ;
                if ( viewer != null) viewer.Subscribe( this ) ;
            }

            /// <summary>
            /// Stores the flag and calls Control.Update; the height itself is only recomputed by
            /// doResize on the next resize.
            /// </summary>
            internal void setAutoSize(  bool _value ) {
                autoSize = _value ;
                Update();
            }

            /// <summary>
            /// Current 3D mode; it selects which viewer property the navigation buttons move and
            /// which one the coordinate boxes show and edit.
            /// </summary>
            internal DRAROVEL_Viewer3DMode mode = DRAROVEL_Viewer3DMode.CameraPosition ;

            /// <summary>
            /// Accepts only the four listed modes, then refreshes the mode button, its tooltip and
            /// the coordinate labels, and finally reloads the coordinate values through doUpdate.
            /// </summary>
            internal void setMode(  DRAROVEL_Viewer3DMode _value ) {
                // Any other value, such as Zoom, returns here before the button or the labels
                // change, so mode keeps its previous value.
                switch( _value ) {
					case DRAROVEL_Viewer3DMode.CameraPosition 	: mode = _value ; break;
					case DRAROVEL_Viewer3DMode.CameraXYZ 		: mode = _value ; break;
					case DRAROVEL_Viewer3DMode.CameraRotation 	: mode = _value ; break;
					case DRAROVEL_Viewer3DMode.SunPosition 		: mode = _value ; break;
                    default									: return ;
                }
                // Picks the large image and tooltip for the new mode; the indexes here must match
                // the frame order of the 32x32 strip.
                switch( mode ) {
					case DRAROVEL_Viewer3DMode.CameraPosition 	: btnMode.Image = imgLarge.Images[1] ; 
                                                              toolTip.SetToolTip( btnMode, LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_ROTATION      ) ) ; break ;
					case DRAROVEL_Viewer3DMode.CameraXYZ 		: btnMode.Image = imgLarge.Images[2] ; 
                                                              toolTip.SetToolTip( btnMode, LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_XYZ_POSITION  ) ) ; break ;
					case DRAROVEL_Viewer3DMode.CameraRotation 	: btnMode.Image = imgLarge.Images[3] ; 
                                                              toolTip.SetToolTip( btnMode, LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_CAMERA_ANGLE  ) ) ; break ;
					case DRAROVEL_Viewer3DMode.SunPosition 		: btnMode.Image = imgLarge.Images[0] ; 
                                                              toolTip.SetToolTip( btnMode, LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_SUN_POSITION  ) ) ; break ;
                    default									: btnMode.Image = imgLarge.Images[1] ; 
                                                              toolTip.SetToolTip( btnMode, LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_ROTATION      ) ) ; break ;
                }
                // Relabels the three coordinate rows for the units of the new mode and shows them
                // only when ShowCoordinates is set in Options.
                switch( mode ) {
					case DRAROVEL_Viewer3DMode.CameraPosition 	: lblX.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_VERTICAL   ) ; 
							                                  lblY.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_HORIZONTAL ) ; 
							                                  lblZ.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_DISTANCE   ) ; 
							                                  lblX.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtX.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
  		                                                      lblY.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtY.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  lblZ.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtZ.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ; break ;
					case DRAROVEL_Viewer3DMode.CameraXYZ 		: lblX.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_X          ) ;
							                                  lblY.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_Y          ) ;
							                                  lblZ.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_Z          ) ;
							                                  lblX.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtX.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  lblY.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtY.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  lblZ.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtZ.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ; break ;
					case DRAROVEL_Viewer3DMode.CameraRotation 	: lblX.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_VERTICAL   ) ;
							                                  lblY.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_TILT       ) ;
							                                  lblZ.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_HORIZONTAL ) ;
							                                  lblX.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtX.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  lblY.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtY.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  lblZ.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtZ.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ; break ;
					// Sun position is a 2D value, so the Z row is hidden in this mode whatever the
					// options say, and only X and Y are labelled.
					case DRAROVEL_Viewer3DMode.SunPosition 		: lblX.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_VERTICAL   ) ;
							                                  lblY.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_COORDINATE_HORIZONTAL ) ;
							                                  lblX.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtX.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
  		                                                      lblY.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  edtY.Visible = ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates   ) ) ;
							                                  lblZ.Visible = false ;
							                                  edtZ.Visible = false ; break ;
                    default									: break ;
                }
                // Loads the values of the new mode into the edit boxes so they never show numbers
                // left over from the previous mode; it does nothing while no viewer is bound.
                doUpdate( this, EventArgs.Empty ) ;
            }

            /// <summary>
            /// Flags for which sections doResize lays out; setMode also reads ShowCoordinates to
            /// decide whether the coordinate rows are visible.
            /// </summary>
            internal DRAROVEL_Control3DOption options ;

            /// <summary>
            /// Stores the flags and calls Control.Update; sections are shown or hidden by doResize
            /// on the next resize.
            /// </summary>
            internal void setOptions(  DRAROVEL_Control3DOption _value ) {
                options = _value ;
                Update() ;
            }

            /// <summary>
            /// When true, doResize takes the panel's RightToLeft from
            /// LorlaRel.NDK.__Global._rsbidi() on every layout.
            /// </summary>
            internal bool rightToLeftFromTranslation	 = false;
            /// <summary>
            /// Guards Dispose so the viewer is unsubscribed only on the first call.
            /// </summary>
            internal bool disposed 	 = false;

            /// <summary>
            /// Only stores the flag; the new setting takes effect the next time doResize runs.
            /// </summary>
            internal void setRightToLeftFromTranslation(  bool _value ) {
                if ( _value != rightToLeftFromTranslation  ) rightToLeftFromTranslation = _value ;
            }

            /// <summary>
            /// Puts translated captions on the labels, check boxes and combo lists; it runs on
            /// every doResize and also through the LocalizedNotification subscription made in the
            /// constructor.
            /// </summary>
            internal void doLocalize(  ) {
                lblReference.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_REFERENCE_POINT          ) ;
                chkLights.Text          = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_LIGHTS                   ) ;
                lblShadowIntensity.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_SHADOW_INTESITY          ) ;
                chkBasePlane.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_BASEPLANE                ) ;
                chkWireframe.Text       = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_WIREFRAME                ) ;
                chkEdges.Text           = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_EDGES                    ) ;
                lblScaleZ.Text          = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_SCALE_Z                  ) ;
                lblScaleM.Text          = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_SCALE_M                  ) ;
                chkFlood.Text           = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_FLOOD                    ) ;
                lblWall.Text            = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_WALL                     ) ;
                
                // The combo boxes start empty, so the first call adds six blank entries; later
                // calls only replace texts, which keeps the count fixed and the selected index
                // where it was.
                if ( cmbReference.Items.Count <= 0 ) {
                    cmbReference.Items.Add ( "" ); cmbReference.Items.Add ( "" );
                    cmbReference.Items.Add ( "" ); cmbReference.Items.Add ( "" );
                    cmbReference.Items.Add ( "" ); cmbReference.Items.Add ( "" ); }
                
                // The item order here is the mapping that doReferenceChange and doUpdate use
                // between SelectedIndex and ReferencePointMode, so reordering these lines requires
                // the same change in both methods.
                cmbReference.Items[0] = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_REFERENCE_BASE             ) ;	
                cmbReference.Items[1] = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_REFERENCE_ZERO             ) ;	
                cmbReference.Items[2] = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_REFERENCE_LOWEST           ) ;	
                cmbReference.Items[3] = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_REFERENCE_HIGHEST          ) ;	
                cmbReference.Items[4] = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_REFERENCE_ON_DEM           ) ;	
                cmbReference.Items[5] = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_REFERENCE_FLY_ON_DEM       ) ;	

                // Three wall entries are created once; their order 0 to 2 must match the index
                // mapping in doWallChange and doUpdate.
                if ( cmbWall.Items.Count <= 0 ) {
                    cmbWall.Items.Add( ""); cmbWall.Items.Add( ""); cmbWall.Items.Add( ""); }

                cmbWall.Items[0] = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_WALLS_OFF                  ) ;	
                cmbWall.Items[1] = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_WALLS_COLOR                ) ;	
                cmbWall.Items[2] = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_3D_WALLS_TEXTURE              ) ;	
            }

            /// <summary>
            /// Finds the 3D interface behind the bound viewer, whether it is the WinForms or the
            /// WPF viewer window; for any other viewer, or for no viewer, it returns null and the
            /// callers stop early.
            /// </summary>
            internal IGIS_Viewer3D viewer3D(  ) {
                if ( viewer is  DRAROVEL_ViewerWnd ) return ( viewer as  DRAROVEL_ViewerWnd ).Viewer3D ;

                if ( viewer is  LorlaRel.NDK.WPF.DRAROVEL_ViewerWnd ) 
                    return ( viewer as  LorlaRel.NDK.WPF.DRAROVEL_ViewerWnd ).Viewer3D ;
                

                // Reached for a null viewer too, because an is test on null is false, so callers'
                // null checks on viewer3D() also cover an unbound panel.
                return null ;
            }

            /// <summary>
            /// Width of the viewer in pixels, used by moveCameraXYZ to size a step; it returns 0
            /// for unknown viewer types, which makes that step zero.
            /// </summary>
            internal int viewerWidth(  ) {
                if ( viewer is  DRAROVEL_ViewerWnd ) return ( viewer as  DRAROVEL_ViewerWnd ).Width ;
                
                // The WPF window reports a double ActualWidth, rounded here to whole pixels.
                if ( viewer is  LorlaRel.NDK.WPF.DRAROVEL_ViewerWnd ) 
                    return ( int ) LorlaRel.RTL.__Global.RoundS( ( viewer as  LorlaRel.NDK.WPF.DRAROVEL_ViewerWnd ).ActualWidth ) ;
                

                return 0 ;
            }
            
                                                            
            /// <summary>
            /// Lays out every section enabled in Options from top to bottom, moving disabled ones
            /// off-screen, and refreshes captions and reading direction first so the label sizes
            /// used below are current.
            /// </summary>
            internal void doResize( object _sender, EventArgs _e ) 
            {
                TDpi   dpi;
                int    left, labelLeft, top, itemWidth, middle, sections;
                Graphics gr;
                
                // A temporary Graphics only reads the horizontal DPI and is disposed at once; the
                // rounded value feeds scaleByPpi for the spin edit sizes below.
                gr = CreateGraphics() ;
                dpi.ppi = ( int ) LorlaRel.RTL.__Global.RoundS( gr.DpiX ) ;
                gr.Dispose() ;
                
                // Only when the option is on does the translation decide the reading direction;
                // otherwise RightToLeft keeps whatever value it already has.
                if ( rightToLeftFromTranslation )
                {
                  if ( LorlaRel.NDK.__Global._rsbidi() ) 
                    RightToLeft =  System.Windows.Forms.RightToLeft.Yes ;
                  else
                    RightToLeft =  System.Windows.Forms.RightToLeft.No ;
                }
                
                // Captions are refreshed before layout so that any language change is applied
                // before the controls are placed.
                doLocalize()  ;
                
                sections = 0 ;
                // The navigation cross is centred on middle; sections counts the sections already
                // placed so that a bevel is only drawn between two sections.
                middle = ClientSize.Width / 2 ;
                top = 10 ;
                left = middle - 10 ;
                
                // With a 100-pixel wide panel (middle 50): Top at (40,10); Left at (10,40); the
                // 40x40 Mode button at (30,30); Right at (70,40); Bottom at (40,70); Backward at
                // (40,95) and Forward at (40,115), leaving top at 140 for the next section.
                if ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowNavigation) ) {
                    btnTop.Visible  = true  ; 
                    btnTop.Width    = 20 ; btnTop.Height   = 20 ; 
                    btnTop.Top      = top ; btnTop.Left     = left ; 
                    top = top + btnTop.Height + 0 ;
                    left = middle - 20 ;
                    left = left - 20 - 0 ;
                    btnLeft.Visible  = true  ; 
                    btnLeft.Width    = 20 ; btnLeft.Height   = 20 ; 
                    btnLeft.Top      = top + 10 ; btnLeft.Left     = left ; 
                    left = left + btnLeft.Width + 0 ;
                    btnMode.Visible  = true  ; 
                    btnMode.Width    = 40 ; btnMode.Height   = 40 ; 
                    btnMode.Top      = top ; btnMode.Left     = left ; 
                    left = left + btnMode.Width + 0 ;
                    btnRight.Visible  = true  ; 
                    btnRight.Width    = 20 ; btnRight.Height   = 20 ; 
                    btnRight.Top      = top + 10 ; btnRight.Left     = left ; 
                    top = top + btnMode.Height + 0 ;
                    left = middle - 10 ;
                    btnBottom.Visible  = true  ; 
                    btnBottom.Width    = 20 ; btnBottom.Height   = 20 ; 
                    btnBottom.Top      = top ; btnBottom.Left     = left ; 
                    top = top + btnBottom.Height + 5 ;
                    btnBackward.Visible  = true  ; 
                    btnBackward.Width    = 20 ; btnBackward.Height   = 20 ; 
                    btnBackward.Top      = top ; btnBackward.Left     = left ; 
                    top = top + btnBackward.Height + 0 ;
                    btnForward.Visible  = true  ; 
                    btnForward.Width    = 20 ; btnForward.Height   = 20 ; 
                    btnForward.Top      = top ; btnForward.Left     = left ; 
                    top = top + btnForward.Height + 0 ;
                    top = top + 5 ;
                    sections = sections + 1 ;
                }
                else
                {
                    // Hidden controls are also moved far to the left, so they stay out of view
                    // even if something makes them visible again.
                    btnTop.Visible  = false ;  btnTop.Left  = - 100000 ; 
                    btnLeft.Visible  = false ;  btnLeft.Left  = - 100000 ; 
                    btnMode.Visible  = false ;  btnMode.Left  = - 100000 ; 
                    btnRight.Visible  = false ;  btnRight.Left  = - 100000 ; 
                    btnBottom.Visible  = false ;  btnBottom.Left  = - 100000 ; 
                    btnBackward.Visible  = false ;  btnBackward.Left  = - 100000 ; 
                    btnForward.Visible  = false ;  btnForward.Left  = - 100000 ; 
                }
                // Edit boxes start 5 pixels from the left edge and labels 2 pixels, and both span
                // the width minus a 5-pixel margin on each side.
                left = 5 ;
                labelLeft = 2 ;
                // For a 100-pixel client width, items are 90 pixels wide; a client width under 10
                // gives a negative width.
                itemWidth = ClientSize.Width - 5 - 5;


                // Each section below follows one pattern: an optional separator, then a label and
                // an input row stacked by their current heights, then a 5-pixel gap and a sections
                // count increase.
                if ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowCoordinates) ) {
                    // The separator shows only when an earlier section was placed, so the first
                    // visible section never starts with a line.
                    bvlCoordinates.Visible  = ( sections > 0 ) ;
                    bvlCoordinates.Width    = ClientSize.Width ; 
                    bvlCoordinates.Height   = 5 ; 
                    bvlCoordinates.Top      = top ;
                    if ( bvlCoordinates.Visible ) bvlCoordinates.Left = ClientRectangle.Left ; else bvlCoordinates.Left = - 100000 ;
                    // Space for the separator is added only when it is shown, keeping the first
                    // section flush with the top spacing.
                    if ( sections > 0 ) top += bvlCoordinates.Height;
                    
                    lblX.Visible = true;
                    lblX.Width   = itemWidth;
                    lblX.Top     = top;
                    lblX.Left    = labelLeft;
                    
                    top += lblX.Height;
                    
                    edtX.Visible = true;
                    edtX.Width    = itemWidth;
                    edtX.Top      = top ;
                    edtX.Left     = left ; 
                    
                    top += edtX.Height;
                    
                    lblY.Visible = true;
                    lblY.Width    = itemWidth;
                    lblY.Top      = top ;
                    lblY.Left     = labelLeft ; 
                    
                    top += lblY.Height;
                    
                    edtY.Visible = true;
                    edtY.Width    = itemWidth;
                    edtY.Top      = top ;
                    edtY.Left     = left ; 
                    
                    top += edtY.Height;
                    
                    lblZ.Visible = true;
                    lblZ.Width    = itemWidth;
                    lblZ.Top      = top ;
                    lblZ.Left     = labelLeft ; 
                    
                    top += lblZ.Height;
                    
                    edtZ.Visible = true;
                    edtZ.Width    = itemWidth;
                    edtZ.Top      = top ;
                    edtZ.Left     = left ; 
                    
                    top = top + edtZ.Height + 5;
                    sections = sections + 1 ;
                }
                else
                {
                    bvlCoordinates.Visible = false ; bvlCoordinates.Left = - 100000 ;
                    lblX.Visible = false ; lblX.Left = - 100000 ;
                    edtX.Visible = false ; edtX.Left = - 100000 ;
                    lblY.Visible = false ; lblY.Left = - 100000 ;
                    edtY.Visible = false ; edtY.Left = - 100000 ;
                    lblZ.Visible = false ; lblZ.Left = - 100000 ;
                    edtZ.Visible = false ; edtZ.Left = - 100000 ;
                }
                

                // Reference point section: caption, mode list and offset spin edit, all at full
                // item width.
                if ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowReferencePoint) ) {
                    bvlReference.Visible  = ( sections > 0 ) ;
                    bvlReference.Width    = ClientSize.Width; 
                    bvlReference.Height   = 5; 
                    bvlReference.Top      = top;
                    if ( bvlReference.Visible ) bvlReference.Left = ClientRectangle.Left; else bvlReference.Left = - 100000;
                    if ( sections > 0 ) top += bvlReference.Height;
                    
                    lblReference.Visible = true;
                    lblReference.Width    = itemWidth;
                    lblReference.Top      = top;
                    lblReference.Left     = labelLeft;
                    
                    top += lblReference.Height;
                    
                    cmbReference.Visible = true;
                    
                    cmbReference.Width    = itemWidth;
                    cmbReference.Top      = top;
                    cmbReference.Left     = left;
                    
                    top += cmbReference.Height;
                    
                    speReferenceOffset.Visible = true;
                    
                    speReferenceOffset.Width    = itemWidth;
                    speReferenceOffset.Top      = top;
                    speReferenceOffset.Left     = left;
                    
                    top = top + speReferenceOffset.Height + 5;
                    sections = sections + 1 ;
                }
                else
                {
                    bvlReference.Visible = false ; bvlReference.Left = - 100000 ;
                    lblReference.Visible = false ; lblReference.Left = - 100000 ;
                    cmbReference.Visible = false ; cmbReference.Left = - 100000 ;
                    speReferenceOffset.Visible = false ; speReferenceOffset.Left = - 100000 ;
                }

                // Lights section: the lights check box, then the shadow caption, then a shadow
                // spin edit whose width is set by PlaceControl rather than itemWidth.
                if ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowLights) ) {
                    bvlLights.Visible  = ( sections > 0 ) ;
                    bvlLights.Width    = ClientSize.Width; 
                    bvlLights.Height   = 5; 
                    bvlLights.Top      = top;
                    if ( bvlLights.Visible ) bvlLights.Left = ClientRectangle.Left; else bvlLights.Left = - 100000;
                    if ( sections > 0 )  top += bvlLights.Height;
                    
                    chkLights.Visible = true;
                    chkLights.Width   = itemWidth;
                    chkLights.Top     = top;
                    chkLights.Left    = left;
                    
                    top += chkLights.Height;
                    
                    lblShadowIntensity.Visible = true;
                    lblShadowIntensity.Width   = itemWidth;
                    lblShadowIntensity.Top     = top;
                    lblShadowIntensity.Left    = labelLeft;
                    
                    top += lblShadowIntensity.Height;
                    
                    speShadowIntensity.Visible = true ;
                    speShadowIntensity.Top     = top ;
                    
                    // Passes the spin edit's RightToLeft, the left offset and a size of 50 scaled
                    // by DPI to LorlaRel.NDK.__Global.PlaceControl; at 144 DPI that size is 75.
                    __Global.PlaceControl( speShadowIntensity.RightToLeft, null, speShadowIntensity, left, scaleByPpi( ref dpi, 50 ));
                    
                    top = top + speShadowIntensity.Height + 5;
                    sections = sections + 1 ;
                }
                else
                {
                    bvlLights.Visible = false ; bvlLights.Left = - 100000 ;
                    chkLights.Visible = false ; chkLights.Left = - 100000 ;
                    lblShadowIntensity.Visible = false ; lblShadowIntensity.Left = - 100000 ;
                    speShadowIntensity.Visible = false ; speShadowIntensity.Left = - 100000 ;
                }

                // ShowFrameModes covers two groups: the base plane pair and, after its own
                // separator, the wireframe and edges pair; both count as one section.
                if ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowFrameModes) ) {
                    bvlBasePlane.Visible  = ( sections > 0 ) ;
                    bvlBasePlane.Width    = ClientSize.Width; 
                    bvlBasePlane.Height   = 5; 
                    bvlBasePlane.Top      = top;
                    if ( bvlBasePlane.Visible ) bvlBasePlane.Left = ClientRectangle.Left; else bvlBasePlane.Left = - 100000;
                    if ( sections > 0 ) top += bvlBasePlane.Height;
                    
                    chkBasePlane.Visible = true;
                    chkBasePlane.Width   = itemWidth;
                    chkBasePlane.Top     = top;
                    chkBasePlane.Left    = left;
                    
                    top += chkBasePlane.Height;
                    
                    speBasePlane.Visible = true;
                    speBasePlane.Width   = itemWidth;
                    speBasePlane.Top     = top;
                    speBasePlane.Left    = left;
                    
                    top = top + speBasePlane.Height + 5;
                    
                    // This inner separator uses the same sections test, so with nothing above it
                    // the frame-mode group has no line between its base-plane and wireframe parts.
                    bvlFrameModes.Visible  = ( sections > 0 ) ;
                    bvlFrameModes.Width    = ClientSize.Width; 
                    bvlFrameModes.Height   = 5; 
                    bvlFrameModes.Top      = top;
                    if ( bvlFrameModes.Visible ) bvlFrameModes.Left = ClientRectangle.Left; else bvlFrameModes.Left = - 100000;
                    if ( sections > 0 ) top += bvlFrameModes.Height;
                    
                    chkWireframe.Visible = true;
                    chkWireframe.Width   = itemWidth;
                    chkWireframe.Top     = top;
                    chkWireframe.Left    = left;
                    
                    top += chkWireframe.Height;
                    
                    chkEdges.Visible = true;
                    chkEdges.Width   = itemWidth;
                    chkEdges.Top     = top;
                    chkEdges.Left    = left;
                    
                    top = top + chkEdges.Height + 5;
                    
                    sections = sections + 1 ;
                }
                else
                {
                    bvlBasePlane.Visible = false ; bvlBasePlane.Left = - 100000 ;
                    chkBasePlane.Visible = false ; chkBasePlane.Left = - 100000 ;
                    speBasePlane.Visible = false ; speBasePlane.Left = - 100000 ;
                    bvlFrameModes.Visible = false ; bvlFrameModes.Left = - 100000 ;
                    chkWireframe.Visible = false ; chkWireframe.Left = - 100000 ;
                    chkEdges.Visible = false ; chkEdges.Left = - 100000 ;
                }
                

                // Scalings section: two caption and spin-edit pairs for Z and M, each spin edit
                // placed by PlaceControl with the DPI-scaled size.
                if ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowScalings) ) {
                    bvlScalings.Visible  = ( sections > 0 ) ;
                    bvlScalings.Width    = ClientSize.Width; 
                    bvlScalings.Height   = 5; 
                    bvlScalings.Top      = top;
                    if ( bvlScalings.Visible ) bvlScalings.Left = ClientRectangle.Left; else bvlScalings.Left = - 100000;
                    if ( sections > 0 ) top += bvlScalings.Height;
                    
                    lblScaleZ.Visible = true;
                    lblScaleZ.Width   = itemWidth;
                    lblScaleZ.Top     = top;
                    lblScaleZ.Left    = labelLeft;
                    
                    top += lblScaleZ.Height;
                    
                    speScaleZ.Visible = true ;
                    speScaleZ.Top     = top ;
                    
                    __Global.PlaceControl( speScaleZ.RightToLeft, null, speScaleZ, left, scaleByPpi( ref dpi, 50 ) );
                    
                    top = top + speScaleZ.Height + 5;
                    lblScaleM.Visible = true;
                    lblScaleM.Width   = itemWidth;
                    lblScaleM.Top     = top;
                    lblScaleM.Left    = labelLeft;
                    
                    top += lblScaleM.Height;
                    
                    speScaleM.Visible = true ;
                    speScaleM.Top     = top ;
                    
                    __Global.PlaceControl( speScaleM.RightToLeft, null, speScaleM, left, scaleByPpi( ref dpi, 50 ) );
                    
                    top = top + speScaleM.Height + 5;
                    sections = sections + 1 ;
                }
                else
                {
                    bvlScalings.Visible = false ; bvlScalings.Left = - 100000 ;
                    lblScaleZ.Visible = false ; lblScaleZ.Left = - 100000 ;
                    speScaleZ.Visible = false ; speScaleZ.Left = - 100000 ;
                    lblScaleM.Visible = false ; lblScaleM.Left = - 100000 ;
                    speScaleM.Visible = false ; speScaleM.Left = - 100000 ;
                }

                // Flood section: the flood check box and its level spin edit, both at full item
                // width.
                if ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowFloods) ) {
                    bvlFlood.Visible  = ( sections > 0 ) ;
                    bvlFlood.Width    = ClientSize.Width; 
                    bvlFlood.Height   = 5; 
                    bvlFlood.Top      = top;
                    if ( bvlFlood.Visible ) bvlFlood.Left = ClientRectangle.Left; else bvlFlood.Left = - 100000;
                    if ( sections > 0 ) top += bvlFlood.Height;
                    
                    chkFlood.Visible = true;
                    chkFlood.Width   = itemWidth;
                    chkFlood.Top     = top;
                    chkFlood.Left    = left;
                    
                    top += chkFlood.Height;
                    
                    speFlood.Visible = true;
                    speFlood.Width   = itemWidth;
                    speFlood.Top     = top;
                    speFlood.Left    = left;
                    
                    top = top + speFlood.Height + 5;
                    sections = sections + 1 ;
                }
                else
                {
                    bvlFlood.Visible = false ; bvlFlood.Left = - 100000 ;
                    chkFlood.Visible = false ; chkFlood.Left = - 100000 ;
                    speFlood.Visible = false ; speFlood.Left = - 100000 ;
                }
                
                // Walls is the last section, so it does not increase sections; its bottom plus a
                // 5-pixel gap becomes the height used for AutoSize.
                if ( 0 != ( int )(Options & DRAROVEL_Control3DOption.ShowWalls) ) {
                    bvlWall.Visible  = ( sections > 0 ) ;
                    bvlWall.Width    = ClientSize.Width; 
                    bvlWall.Height   = 5; 
                    bvlWall.Top      = top;
                    if ( bvlWall.Visible ) bvlWall.Left = ClientRectangle.Left; else bvlWall.Left = - 100000;
                    if ( sections > 0 ) top += bvlWall.Height;
                    
                    lblWall.Visible = true;
                    lblWall.Width   = itemWidth;
                    lblWall.Top     = top;
                    lblWall.Left    = labelLeft;
                    
                    top += lblWall.Height;
                    
                    cmbWall.Visible = true;
                    
                    cmbWall.Width    = itemWidth;
                    cmbWall.Top      = top;
                    cmbWall.Left     = left;
                    
                    top = top + cmbWall.Height + 5;
                }
                else
                {
                    bvlWall.Visible = false ; bvlWall.Left = - 100000 ;
                    lblWall.Visible = false ; lblWall.Left = - 100000 ;
                    cmbWall.Visible = false ; cmbWall.Left = - 100000;
                }
                
                // Uses this panel's AutoSize property, so with AutoSize on, the height exactly
                // fits the visible sections.
                if ( this.AutoSize ) Height = top ;

            }

            /// <summary>
            /// Begins a hold on a navigation button: it records the start tick, marks the panel as
            /// moving, holds viewer repaints and starts the timer; it does nothing without a bound
            /// 3D view.
            /// </summary>
            internal void startMove(  ) {
                DRAROVEL_Control3D self = this;

                if ( ( self.GIS_Viewer == null ) || ( self.viewer3D()  == null ) ) return ;
                // stopMove and doTimer measure the hold from this tick.
                moveStart = LorlaRel.RTL.__Global.GetTickCount() ;
                moving = true ;
                // Paired with UnlockUpdates in stopMove so the viewer can group the repeated steps
                // of one hold.
                self.viewer3D().LockUpdates() ;
                tmrMove.Enabled = true ;
            }

            /// <summary>
            /// Ends a hold: it stops the timer, clears moving, applies one full step for a short
            /// click and releases the viewer lock taken in startMove.
            /// </summary>
            internal void stopMove() {
                DRAROVEL_Control3D self = this;
                if ( ( self.GIS_Viewer == null ) || ( self.viewer3D()  == null ) ) return ;
                tmrMove.Enabled = false ;
                moving = false ;
                // A press shorter than 500 ms never passed doTimer's delay, so it gets one step at
                // factor 1 instead; for example a 200 ms click on Left in CameraPosition mode
                // turns the camera by 15 degrees.
                if ( ( int )( LorlaRel.RTL.__Global.GetTickCount() - moveStart ) < GIS_3D_MOVE_SPEED_DELAY ) 
                    self.doMove( GIS_3D_MOVE_SPEED_MAX ) ;
                // Released after the click step so that step is part of the same locked update.
                self.viewer3D().UnlockUpdates() ;
            }

            /// <summary>
            /// Bundles the step factor, between 0 and 1, with the panel so the static move methods
            /// can read moveDirection and reach the 3D view.
            /// </summary>
            internal struct TMoveArgs
            {
              public double factor ;
              public DRAROVEL_Control3D ss ;
            }
            
            /// <summary>
            /// Changes the camera position angles by up to 15 degrees per step: Left and Right
            /// change Y, Top and Bottom change X, and all other directions leave the point as it
            /// was.
            /// </summary>
            static internal void moveCameraPosition( ref TMoveArgs _args )
            {
              double delta ;
              DRAROVEL_Point3D pt;
              
              // At factor 0.25 the step is 3.75 degrees, about 0.0654 radians.
              delta = _args.factor * LorlaRel.RTL.__Global.DegToRad( 15 ) ;
              pt = _args.ss.viewer3D().CameraPosition ;
              switch( (TMoveDirection)_args.ss.moveDirection ) {
                case TMoveDirection.Left   :  pt.Y -= delta ; break ;
                case TMoveDirection.Right  :  pt.Y += delta ; break ;
                case TMoveDirection.Top    :  pt.X += delta ; break ;
                case TMoveDirection.Bottom :  pt.X -= delta ; break ;
              }
              _args.ss.viewer3D().CameraPosition = pt ;
            }

            /// <summary>
            /// Moves the camera in map units; at full factor a step is a tenth of the view width,
            /// for example pixel size 2 times an 800-pixel viewer over 10 gives 160 units.
            /// </summary>
            static internal void moveCameraXYZ( ref TMoveArgs _args )
            {
              double delta ;
              DRAROVEL_Point3D pt;
            
              // A viewer type that viewerWidth does not recognise yields width 0 and therefore no
              // movement.
              delta = _args.factor * _args.ss.viewer3D().PixelSize.X * _args.ss.viewerWidth() / 10 ;
              pt = _args.ss.viewer3D().CameraPositionEx ;
              switch( (TMoveDirection)_args.ss.moveDirection ) {
                case TMoveDirection.Left   :  pt.X -= delta ; break ;
                case TMoveDirection.Right  :  pt.X += delta ; break ;
                case TMoveDirection.Top    :  pt.Y += delta ; break ;
                case TMoveDirection.Bottom :  pt.Y -= delta ; break ;
              }
              _args.ss.viewer3D().CameraPositionEx = pt ;
            }

            /// <summary>
            /// Turns the camera by up to 15 degrees per step: Left and Right change Z, Top and
            /// Bottom change X, and Y is never changed here.
            /// </summary>
            static internal void moveCameraRotation( ref TMoveArgs _args )
            {
              double delta ;
              DRAROVEL_Point3D pt;
            
              delta = _args.factor * LorlaRel.RTL.__Global.DegToRad( 15 ) ;
              pt = _args.ss.viewer3D().CameraRotation ;
              switch( (TMoveDirection)_args.ss.moveDirection ) {
                case TMoveDirection.Left   :  pt.Z -= delta ; break ;
                case TMoveDirection.Right  :  pt.Z += delta ; break ;
                case TMoveDirection.Top    :  pt.X += delta ; break ;
                case TMoveDirection.Bottom :  pt.X -= delta ; break ;
              }
              _args.ss.viewer3D().CameraRotation = pt ;
            }

            /// <summary>
            /// The sun position is a 2D point; Left and Right change Y, Top and Bottom change X,
            /// each by up to 15 degrees per step.
            /// </summary>
            static internal void moveSunPosition( ref TMoveArgs _args )
            {
              double delta ;
              DRAROVEL_Point pt;
            
              delta = _args.factor * LorlaRel.RTL.__Global.DegToRad( 15 ) ;
              pt = _args.ss.viewer3D().SunPosition ;
              switch( (TMoveDirection)_args.ss.moveDirection ) {
                case TMoveDirection.Left   :  pt.Y -= delta ; break ;
                case TMoveDirection.Right  :  pt.Y += delta ; break ;
                case TMoveDirection.Top    :  pt.X += delta ; break ;
                case TMoveDirection.Bottom :  pt.X -= delta ; break ;
              }
              _args.ss.viewer3D().SunPosition = pt ;
            }

            /// <summary>
            /// Runs after every mode move but changes the camera only for Backward and Forward, so
            /// zoom works in every mode while the other directions return without writing.
            /// </summary>
            static internal void moveZoom( ref TMoveArgs _args )
            {
              double delta ;
              DRAROVEL_Point3D pt;
              bool changed;
            
              // The factor is halved, so a full step scales the distance by 1.5: Forward takes Z
              // from 1000 to 1500 and Backward takes it from 1000 to about 666.67.
              delta = _args.factor * ( 1d / 2 ) ;
              pt = _args.ss.viewer3D().CameraPosition ;
              changed = false ;
              switch( (TMoveDirection)_args.ss.moveDirection ) {
                case TMoveDirection.Backward : {
                  // Dividing by the same factor that Forward multiplies by keeps one Backward step
                  // and one Forward step inverse to each other.
                  pt.Z /= ( 1 + delta ) ;
                  changed = true ;
                } break ;
                case TMoveDirection.Forward : {
                  pt.Z *= ( 1 + delta ) ;
                  changed = true ;
                } break ;
              }
              // The position is written back only when a zoom direction changed it, so the other
              // directions do not trigger a redundant camera update.
              if ( changed ) {
                _args.ss.viewer3D().CameraPosition = pt ;
              }
            }
            

            /// <summary>
            /// Cycles position, XYZ, rotation, sun, then back to position; each assignment goes
            /// through setMode, which also relabels the controls and reloads their values.
            /// </summary>
            internal void doModeMouseDown(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this;

                switch( self.mode )
                {
                    case DRAROVEL_Viewer3DMode.CameraPosition   : self.Mode = DRAROVEL_Viewer3DMode.CameraXYZ             ; break ;
                    case DRAROVEL_Viewer3DMode.CameraXYZ        : self.Mode = DRAROVEL_Viewer3DMode.CameraRotation        ; break ;
                    case DRAROVEL_Viewer3DMode.CameraRotation   : self.Mode = DRAROVEL_Viewer3DMode.SunPosition           ; break ;
                    case DRAROVEL_Viewer3DMode.SunPosition      : self.Mode = DRAROVEL_Viewer3DMode.CameraPosition        ; break ;
                    // Assigning Zoom goes through setMode, which returns for any mode outside the
                    // four listed, so mode is left unchanged.
                    case DRAROVEL_Viewer3DMode.Zoom             : self.Mode = DRAROVEL_Viewer3DMode.Zoom                  ; break ;
                    default                                 : self.Mode = DRAROVEL_Viewer3DMode.CameraPosition        ; break ;
                }
           }

            /// <summary>
            /// Each MouseDown handler stores its direction before startMove so the first timer tick
            /// and the click step in stopMove both see it.
            /// </summary>
            internal void doTopMouseDown(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this;

                moveDirection = ( int ) TMoveDirection.Top ;
                self.startMove() ;
            }

            /// <summary>
            /// Each MouseUp handler only calls stopMove, which applies the click step when the
            /// press was short.
            /// </summary>
            internal void doTopMouseUp(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this;

                self.stopMove() ;
            }

            internal void doLeftMouseDown(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this;

                moveDirection = ( int ) TMoveDirection.Left ;
                self.startMove() ;
            }

            internal void doLeftMouseUp(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this;

                self.stopMove() ;
            }

            internal void doRightMouseDown(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this;

                moveDirection = ( int ) TMoveDirection.Right ;
                self.startMove() ;
            }

            internal void doRightMouseUp(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this;

                self.stopMove() ;
            }

            internal void doBottomMouseDown(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this;

                moveDirection = ( int ) TMoveDirection.Bottom ;
                self.startMove() ;
            }

            internal void doBottomMouseUp(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this;

                self.stopMove() ;
            }

            internal void doBackwardMouseDown(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this ;
                moveDirection = ( int ) TMoveDirection.Backward ;
                self.startMove() ;
            }

            internal void doBackwardMouseUp(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this ;
                self.stopMove() ;
            }

            internal void doForwardMouseDown(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this ;
                moveDirection = ( int ) TMoveDirection.Forward ;
                self.startMove() ;
            }

            internal void doForwardMouseUp(  object _sender, MouseEventArgs _e ) {
                DRAROVEL_Control3D self = this ;
                self.stopMove() ;
            }


            /// <summary>
            /// Turns the elapsed time into a factor between 0 and 1 and dispatches to the move
            /// method of the current mode, then always offers the step to moveZoom.
            /// </summary>
            internal void doMove(  uint _time ) {
                TMoveArgs args;
                args = new TMoveArgs() ;

                args.ss = this ;
                // Time is capped at 8000 before dividing, for example 2000 ms gives 0.25 and 12000
                // ms gives 1.
                args.factor = LorlaRel.RTL.__Global.Min( ( long ) GIS_3D_MOVE_SPEED_MAX, ( long ) _time ) / (double)GIS_3D_MOVE_SPEED_MAX;

                // For Backward or Forward the mode methods below leave their values untouched,
                // because their switches list only the four planar directions.
                switch( mode ) {
                    case DRAROVEL_Viewer3DMode.CameraPosition   : moveCameraPosition( ref args ) ;
                        break ;
                    case DRAROVEL_Viewer3DMode.CameraXYZ        : moveCameraXYZ( ref args ) ;
                        break ;
                    case DRAROVEL_Viewer3DMode.CameraRotation   : moveCameraRotation( ref args ) ;
                        break ;
                    case DRAROVEL_Viewer3DMode.SunPosition      : moveSunPosition( ref args ) ;
                        break ;
                    default                                 : break ;
                }
                moveZoom( ref args ) ;
            }

            /// <summary>
            /// Timer tick during a hold: it waits out the delay, then moves by a factor based on
            /// the time held beyond the delay.
            /// </summary>
            internal void doTimer(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this ;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                // During the first 500 ms the tick returns with the timer still running, so a
                // short click is left to stopMove.
                if  ( ( int )( LorlaRel.RTL.__Global.GetTickCount() -  moveStart ) < GIS_3D_MOVE_SPEED_DELAY ) return ;
                // The timer is off while doMove runs so a slow viewer update cannot make ticks
                // pile up.
                tmrMove.Enabled = false ;
                try {
                    // Elapsed time minus the delay, so movement ramps up from zero; 2500 ms after
                    // the press gives 2000 and a factor of 0.25.
                    self.doMove( LorlaRel.RTL.__Global.GetTickCount() - moveStart - ( uint ) GIS_3D_MOVE_SPEED_DELAY ) ;
                }
                finally { if ( moving ) tmrMove.Enabled = true ; }
            }
            
            /// <summary>
            /// Scales a 96-DPI pixel size to the measured DPI and rounds it, for example 50 at 120
            /// DPI gives 62.5, which RoundS rounds.
            /// </summary>
            internal static int scaleByPpi(  ref TDpi _dpi, int _size )
            {
              int r;
              
              r = ( int ) LorlaRel.RTL.__Global.RoundS( _size * _dpi.ppi / 96d ) ;
              return r;
            }

            /// <summary>
            /// Sets the viewer's reference point mode from the list index; indexes outside 0 to 5,
            /// such as -1 with no selection, change nothing.
            /// </summary>
            internal void doReferenceChange(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                // doUpdate sets SelectedIndex while updateLock is raised, so this returns instead
                // of writing the same mode back.
                if ( updateLock > 0 ) return ;
                switch( cmbReference.SelectedIndex ) {
                    case 0 : self.viewer3D().ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.Base ; break ;
                    case 1 : self.viewer3D().ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.Zero ; break ;
                    case 2 : self.viewer3D().ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.Lowest ; break ;
                    case 3 : self.viewer3D().ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.Highest ; break ;
                    case 4 : self.viewer3D().ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.OnDem ; break ;
                    case 5 : self.viewer3D().ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.FlyOnDem ; break ;
                }
            }

            /// <summary>
            /// TextChanged fires while the user types, so the offset is applied only when the spin
            /// edit reports a valid value.
            /// </summary>
            internal void doReferenceOffsetChange(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                if ( updateLock > 0 ) return ;
                if ( !speReferenceOffset.Valid() ) return ;
                self.viewer3D().ReferencePointOffsetZ = speReferenceOffset.Value ;
            }

            /// <summary>
            /// Click comes from the user, not from doUpdate setting Checked, so this handler and
            /// the other Click handlers have no updateLock check.
            /// </summary>
            internal void doLightsClick(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                self.viewer3D().ShowLights = chkLights.Checked ;
            }

            /// <summary>
            /// Shows shadow intensity, but the viewer takes a shadows level, so the value is
            /// inverted.
            /// </summary>
            internal void doShadowChange(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                if ( updateLock > 0 ) return ;
                if ( !speShadowIntensity.Valid() ) return ;
                // An intensity of 60 becomes a ShadowsLevel of 40; 0 becomes 100 and 100 becomes
                // 0.
                self.viewer3D().ShadowsLevel = (int)LorlaRel.RTL.__Global.RoundS( 100 - speShadowIntensity.Value ) ;
            }

            /// <summary>
            /// Toggles only the Active part of the base plane; the plane is read, changed and
            /// written back so its Level stays as it was.
            /// </summary>
            internal void doBasePlaneClick(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                DRAROVEL_Viewer3DBasePlane plane;
                // The full plane is assigned back below so the viewer receives the change through
                // its BasePlane setter.
                plane = self.viewer3D().BasePlane ;
                plane.Active = chkBasePlane.Checked ;
                self.viewer3D().BasePlane = plane ;
            }

            /// <summary>
            /// Updates only the plane's Level, with the same read, change and write-back as the
            /// check box handler, once the typed value is valid.
            /// </summary>
            internal void doBasePlaneLevelChange(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                if ( updateLock > 0 ) return ;
                if ( !speBasePlane.Valid() ) return ;
                DRAROVEL_Viewer3DBasePlane plane;
                plane = self.viewer3D().BasePlane ;
                plane.Level = speBasePlane.Value ;
                self.viewer3D().BasePlane = plane ;
            }

            /// <summary>
            /// Copies the check box state straight into the viewer's wireframe flag.
            /// </summary>
            internal void doWireframeClick(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                self.viewer3D().ShowWireframe = chkWireframe.Checked ;
            }

            internal void doEdgesClick(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                self.viewer3D().ShowVectorEdges = chkEdges.Checked ;
            }

            /// <summary>
            /// The spin edit shows a percentage, so 150 becomes a ScaleZ of 1.5 and -50 becomes
            /// -0.5; doUpdate does the reverse.
            /// </summary>
            internal void doScaleZChange(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                if ( updateLock > 0 ) return ;
                if ( !speScaleZ.Valid() ) return ;
                self.viewer3D().ScaleZ = speScaleZ.Value / 100d ;
            }

            /// <summary>
            /// Same percentage mapping for ScaleM, so 100 gives 1.0.
            /// </summary>
            internal void doScaleMChange(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                if ( updateLock > 0 ) return ;
                if ( !speScaleM.Valid() ) return ;
                self.viewer3D().ScaleM = speScaleM.Value / 100d ;
            }

            /// <summary>
            /// Shared by the flood check box and the flood spin edit, so each change writes both
            /// Active and Level; a check box click is ignored while the level text is invalid.
            /// </summary>
            internal void doFloodChange(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                if ( updateLock > 0 ) return ;
                if ( !speFlood.Valid() ) return ;
                DRAROVEL_Viewer3DFlood flood;
                flood = self.viewer3D().Flood ;
                flood.Active = chkFlood.Checked ;
                flood.Level = speFlood.Value ;
                self.viewer3D().Flood = flood ;
            }

            /// <summary>
            /// Maps the list index to the DEM wall style; any index outside 0 to 2 changes nothing.
            /// </summary>
            internal void doWallChange(  object _sender, EventArgs _e ) {
                DRAROVEL_Control3D self = this;
                if ( self.GIS_Viewer == null ) return ;
                if ( self.viewer3D()  == null ) return ;
                if ( updateLock > 0 ) return ;
                switch( cmbWall.SelectedIndex ) {
                    case 0 : self.viewer3D().DemWalls = DRAROVEL_Viewer3DDemWall.Invisible ; break ;
                    case 1 : self.viewer3D().DemWalls = DRAROVEL_Viewer3DDemWall.Solid ; break ;
                    case 2 : self.viewer3D().DemWalls = DRAROVEL_Viewer3DDemWall.Texture ; break ;
                }
        }

            /// <summary>
            /// On Enter in any of the three coordinate boxes, parses all shown boxes for the
            /// current mode and applies them together to the viewer.
            /// </summary>
            internal void doCoordinateKeyDown(  object _sender, KeyEventArgs _e ) {
                DRAROVEL_Control3D p = this;
                // Key code 13 is Enter; other keys return at once, so typing alone never changes
                // the viewer.
                if ( _e.KeyValue != 13 ) return ;
                if ( p.viewer3D()  == null ) return ;
                switch( p.mode ) {
                    // Position angles are typed in degrees and stored in radians, while the Z
                    // distance is taken as typed.
                    case DRAROVEL_Viewer3DMode.CameraPosition : {
                        DRAROVEL_Point3D c = p.viewer3D().CameraPosition ;
                        // A box that fails to parse turns red and the method returns before
                        // assigning, so the viewer keeps its old value; a box that parses turns
                        // black again.
                        try {
                            c.X = LorlaRel.RTL.__Global.DegToRad( LorlaRel.RTL.__Global.StrToFloat( edtX.Text ) ) ;

                            edtX.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtX.ForeColor = Color.Red ;return ; }
                        try {
                            c.Y = LorlaRel.RTL.__Global.DegToRad( LorlaRel.RTL.__Global.StrToFloat( edtY.Text ) ) ;

                            edtY.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtY.ForeColor = Color.Red ;return ; }
                        try {
                            c.Z = LorlaRel.RTL.__Global.StrToFloat( edtZ.Text ) ;

                            edtZ.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtZ.ForeColor = Color.Red ;return ; }
                        // The point is assigned only after all three boxes have parsed, so a
                        // partial edit is never applied.
                        p.viewer3D().CameraPosition = c ;
                    } break ;
                    // XYZ mode takes all three values as plain map coordinates, without any angle
                    // conversion.
                    case DRAROVEL_Viewer3DMode.CameraXYZ : {
                        DRAROVEL_Point3D c = p.viewer3D().CameraPositionEx ;
                        try {
                            c.X = LorlaRel.RTL.__Global.StrToFloat( edtX.Text ) ;

                            edtX.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtX.ForeColor = Color.Red ;return ; }
                        try {
                            c.Y = LorlaRel.RTL.__Global.StrToFloat( edtY.Text ) ;

                            edtY.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtY.ForeColor = Color.Red ;return ; }
                        try {
                            c.Z = LorlaRel.RTL.__Global.StrToFloat( edtZ.Text ) ;

                            edtZ.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtZ.ForeColor = Color.Red ;return ; }
                        p.viewer3D().CameraPositionEx = c ;
                    } break ;
                    // All three rotation angles are typed in degrees and converted to radians.
                    case DRAROVEL_Viewer3DMode.CameraRotation : {
                        DRAROVEL_Point3D c = p.viewer3D().CameraRotation ;
                        try {
                            c.X = LorlaRel.RTL.__Global.DegToRad( LorlaRel.RTL.__Global.StrToFloat( edtX.Text ) ) ;

                            edtX.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtX.ForeColor = Color.Red ;return ; }
                        try {
                            c.Y = LorlaRel.RTL.__Global.DegToRad( LorlaRel.RTL.__Global.StrToFloat( edtY.Text ) ) ;

                            edtY.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtY.ForeColor = Color.Red ;return ; }
                        try {
                            c.Z = LorlaRel.RTL.__Global.DegToRad( LorlaRel.RTL.__Global.StrToFloat( edtZ.Text ) ) ;

                            edtZ.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtZ.ForeColor = Color.Red ;return ; }
                        p.viewer3D().CameraRotation = c ;
                    } break ;
                    // The sun position is stored in 2D, so it is widened to 3D for editing and
                    // narrowed back after X and Y are set; the hidden Z box is never read.
                    case DRAROVEL_Viewer3DMode.SunPosition : {
                        DRAROVEL_Point3D c = LorlaRel.NDK.__Global.GisPoint3DFrom2D( p.viewer3D().SunPosition ) ;
                        try {
                            c.X = LorlaRel.RTL.__Global.DegToRad( LorlaRel.RTL.__Global.StrToFloat( edtX.Text ) ) ;

                            edtX.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtX.ForeColor = Color.Red ;return ; }
                        try {
                            c.Y = LorlaRel.RTL.__Global.DegToRad( LorlaRel.RTL.__Global.StrToFloat( edtY.Text ) ) ;

                            edtY.ForeColor = Color.Black;
                        }
                        catch ( Exception ) { edtY.ForeColor = Color.Red ;return ; }
                        p.viewer3D().SunPosition = LorlaRel.NDK.__Global.GisPoint2DFrom3D(c) ;
                    } break ;
                }
            }

            /// <summary>
            /// Copies the viewer's 3D state into every control: the mode's coordinates, reference
            /// point, lights, base plane, frame modes, scalings, flood and walls.
            /// </summary>
            internal void doUpdate( object _sender, System.EventArgs _e ) 
            {
                DRAROVEL_Control3D r = this ;
                // Without a bound viewer or a 3D view the controls keep their current values.
                if ( r.GIS_Viewer == null ) return ;
                if ( r.viewer3D()  == null ) return ;
                this.Enabled = true;
                // The counter goes up before any control is touched, and the finally block takes
                // it down, so an exception cannot leave the change handlers blocked.
                updateLock ++ ;
                try {
                    switch( r.mode ) {
                        case DRAROVEL_Viewer3DMode.CameraPosition : {
                            DRAROVEL_Point3D c = r.viewer3D().CameraPosition ;
                            // Angles are shown in whole degrees with '%.0f' and distances with two
                            // decimals with '%.2f'; an X of 0.5236 radians shows as 30.
                            edtX.Text = LorlaRel.RTL.__Global.Format( "%.0f", new object[] { LorlaRel.RTL.__Global.RadToDeg( c.X ) } ) ;
                            edtY.Text = LorlaRel.RTL.__Global.Format( "%.0f", new object[] { LorlaRel.RTL.__Global.RadToDeg( c.Y ) } ) ;
                            edtZ.Text = LorlaRel.RTL.__Global.Format( "%.2f", new object[] { c.Z } ) ;
                        } break ;
                        case DRAROVEL_Viewer3DMode.CameraXYZ : {
                            DRAROVEL_Point3D c = r.viewer3D().CameraPositionEx ;
                            edtX.Text = LorlaRel.RTL.__Global.Format( "%.0f", new object[] { c.X } ) ;
                            edtY.Text = LorlaRel.RTL.__Global.Format( "%.0f", new object[] { c.Y } ) ;
                            edtZ.Text = LorlaRel.RTL.__Global.Format( "%.2f", new object[] { c.Z } ) ;
                        } break ;
                        case DRAROVEL_Viewer3DMode.CameraRotation : {
                            DRAROVEL_Point3D c = r.viewer3D().CameraRotation ;
                            edtX.Text = LorlaRel.RTL.__Global.Format( "%.0f", new object[] { LorlaRel.RTL.__Global.RadToDeg( c.X ) } ) ;
                            edtY.Text = LorlaRel.RTL.__Global.Format( "%.0f", new object[] { LorlaRel.RTL.__Global.RadToDeg( c.Y ) } ) ;
                            edtZ.Text = LorlaRel.RTL.__Global.Format( "%.0f", new object[] { LorlaRel.RTL.__Global.RadToDeg( c.Z ) } ) ;
                        } break ;
                        case DRAROVEL_Viewer3DMode.SunPosition : {
                            DRAROVEL_Point3D c = LorlaRel.NDK.__Global.GisPoint3DFrom2D( r.viewer3D().SunPosition ) ;
                            edtX.Text = LorlaRel.RTL.__Global.Format( "%.0f", new object[] { LorlaRel.RTL.__Global.RadToDeg( c.X ) } ) ;
                            edtY.Text = LorlaRel.RTL.__Global.Format( "%.0f", new object[] { LorlaRel.RTL.__Global.RadToDeg( c.Y ) } ) ;
                        } break ;
                    }
                    // Maps the viewer's mode onto the list index in the same order doLocalize
                    // filled the list; a mode not listed leaves the selection as it was.
                    switch( r.viewer3D().ReferencePointMode ) {
                        case DRAROVEL_Viewer3DReferenceMode.Base     : cmbReference.SelectedIndex = 0 ; break ;
                        case DRAROVEL_Viewer3DReferenceMode.Zero     : cmbReference.SelectedIndex = 1 ; break ;
                        case DRAROVEL_Viewer3DReferenceMode.Lowest   : cmbReference.SelectedIndex = 2 ; break ;
                        case DRAROVEL_Viewer3DReferenceMode.Highest  : cmbReference.SelectedIndex = 3 ; break ;
                        case DRAROVEL_Viewer3DReferenceMode.OnDem    : cmbReference.SelectedIndex = 4 ; break ;
                        case DRAROVEL_Viewer3DReferenceMode.FlyOnDem : cmbReference.SelectedIndex = 5 ; break ;
                    }
                    speReferenceOffset.Value = r.viewer3D().ReferencePointOffsetZ ;
                    chkLights.Checked = r.viewer3D().ShowLights ;
                    chkBasePlane.Checked = r.viewer3D().BasePlane.Active ;
                    // The level is written only when it differs, so an equal value is not
                    // rewritten in the spin edit.
                    if ( speBasePlane.Value != r.viewer3D().BasePlane.Level ) speBasePlane.Value = r.viewer3D().BasePlane.Level ;
                    chkWireframe.Checked = r.viewer3D().ShowWireframe ;
                    chkEdges.Checked = r.viewer3D().ShowVectorEdges ;
                    // The viewer's scale factors are shown as rounded percentages, so a ScaleZ of
                    // 1.25 shows as 125.
                    speScaleZ.Value = LorlaRel.RTL.__Global.RoundS( r.viewer3D().ScaleZ * 100 ) ;
                    speScaleM.Value = LorlaRel.RTL.__Global.RoundS( r.viewer3D().ScaleM * 100 ) ;

                    // Clears any red error colour left by doCoordinateKeyDown, since the boxes now
                    // hold values read back from the viewer.
                    edtX.ForeColor = Color.Black;
                    edtY.ForeColor = Color.Black;
                    edtZ.ForeColor = Color.Black;
                    chkFlood.Checked = r.viewer3D().Flood.Active ;
                    // Same compare-before-write as the base plane level.
                    if  ( speFlood.Value != r.viewer3D().Flood.Level ) speFlood.Value = r.viewer3D().Flood.Level ;
                    // A wall style not listed leaves the wall list selection as it was.
                    switch( r.viewer3D().DemWalls ) {
                        case DRAROVEL_Viewer3DDemWall.Invisible : cmbWall.SelectedIndex = 0 ; break ;
                        case DRAROVEL_Viewer3DDemWall.Solid : cmbWall.SelectedIndex = 1 ; break ;
                        case DRAROVEL_Viewer3DDemWall.Texture : cmbWall.SelectedIndex = 2 ; break ;
                    }
                }
                finally { updateLock -- ; }
            }

            #endregion //Private

            /// <summary>
            /// Unsubscribes from the viewer once, guarded by disposed, then always lets the base
            /// panel dispose its child controls.
            /// </summary>
            protected override void Dispose(  bool _disposing ) 
            {
                if ( !disposed ) {
                    disposed = true ;
                        if ( viewer != null ) viewer.UnSubscribe( this ) ;
                } 
                base.Dispose( _disposing ) ; 
            }
            #region Constructor

            /// <summary>
            ///   Instantiate a new instance.
            /// </summary>
            public DRAROVEL_Control3D(

            )
            {
              // Runs before any child control is built.
              LorlaRel.NDK.__Global.GisCheckIfKeyNotExists() ;
              updateLock = 0 ;
            
              Bitmap	bmp ;
              
              // The 16x16 strip is loaded from the assembly resources and split into the
              // navigation button images.
              bmp = new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_CONTROL3D_IMAGES_16x16) ;
              imgSmall = new ImageList() ;
              imgSmall.ImageSize = new Size( 16, 16 );
              imgSmall.ColorDepth = ColorDepth.Depth24Bit ;
              // The top-left pixel of each strip is taken as its transparent colour.
              imgSmall.TransparentColor = bmp.GetPixel( 0, 0 ) ;
              // AddStrip cuts the bitmap into frames of ImageSize width, so the strip width must
              // be a multiple of 16 here and of 32 for the large list.
              imgSmall.Images.AddStrip( bmp ) ;
              
              bmp = new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_CONTROL3D_IMAGES_32x32 ) ;
              imgLarge = new ImageList() ;
              imgLarge.ImageSize = new Size( 32, 32 );
              imgLarge.ColorDepth = ColorDepth.Depth24Bit ;
              imgLarge.TransparentColor = bmp.GetPixel( 0, 0 ) ;
              imgLarge.Images.AddStrip( bmp ) ;
              
              // Every navigation button is flat and borderless and shows only an image from the
              // small strip.
              btnTop  			= new Button() ;
              btnTop.Parent       = this ;
              btnTop.FlatStyle    = FlatStyle.Flat;
              btnTop.FlatAppearance.BorderSize = 0;
              // MouseDown and MouseUp, rather than Click, are used so a held button keeps moving
              // until it is released.
              btnTop.MouseDown   += new MouseEventHandler( doTopMouseDown );
              btnTop.MouseUp     += new MouseEventHandler( doTopMouseUp );
              btnTop.Image        = imgSmall.Images[4];
              
              btnLeft  			= new Button() ;
              btnLeft.Parent       = this ;
              btnLeft.FlatStyle    = FlatStyle.Flat;
              btnLeft.FlatAppearance.BorderSize = 0;
              btnLeft.MouseDown   += new MouseEventHandler( doLeftMouseDown );
              btnLeft.MouseUp     += new MouseEventHandler( doLeftMouseUp );
              btnLeft.Image        = imgSmall.Images[2];
              
              btnMode  			= new Button() ;
              btnMode.Parent       = this ;
              btnMode.FlatStyle    = FlatStyle.Flat;
              btnMode.FlatAppearance.BorderSize = 0;
              // The mode button handles only MouseDown, so one press advances the mode exactly
              // once; its image comes from setMode when Mode is set below.
              btnMode.MouseDown   += new MouseEventHandler( doModeMouseDown );
              // Created here, after btnMode, because setMode sets btnMode's tooltip through it.
              toolTip 				= new ToolTip() ;
              
              btnRight  			= new Button() ;
              btnRight.Parent       = this ;
              btnRight.FlatStyle    = FlatStyle.Flat;
              btnRight.FlatAppearance.BorderSize = 0;
              btnRight.MouseDown   += new MouseEventHandler( doRightMouseDown );
              btnRight.MouseUp     += new MouseEventHandler( doRightMouseUp );
              btnRight.Image        = imgSmall.Images[3];
              
              btnBottom  			= new Button() ;
              btnBottom.Parent       = this ;
              btnBottom.FlatStyle    = FlatStyle.Flat;
              btnBottom.FlatAppearance.BorderSize = 0;
              btnBottom.MouseDown   += new MouseEventHandler( doBottomMouseDown );
              btnBottom.MouseUp     += new MouseEventHandler( doBottomMouseUp );
              btnBottom.Image        = imgSmall.Images[5];
              
              btnBackward  			= new Button() ;
              btnBackward.Parent       = this ;
              btnBackward.FlatStyle    = FlatStyle.Flat;
              btnBackward.FlatAppearance.BorderSize = 0;
              btnBackward.MouseDown   += new MouseEventHandler( doBackwardMouseDown );
              btnBackward.MouseUp     += new MouseEventHandler( doBackwardMouseUp );
              btnBackward.Image        = imgSmall.Images[0];
              
              btnForward  			= new Button() ;
              btnForward.Parent       = this ;
              btnForward.FlatStyle    = FlatStyle.Flat;
              btnForward.FlatAppearance.BorderSize = 0;
              btnForward.MouseDown   += new MouseEventHandler( doForwardMouseDown );
              btnForward.MouseUp     += new MouseEventHandler( doForwardMouseUp );
              btnForward.Image        = imgSmall.Images[1];
              
              // Separators are created with their 5-pixel height and top-line shape; doResize
              // later sets their width and position.
              bvlCoordinates  			= new DRAROVEL_Bevel( this ) ;
              bvlCoordinates.Parent       = this ;
              bvlCoordinates.Height   	= 5;
              bvlCoordinates.Shape    	= TBevelShape.TopLine ;
              
              lblX  			= new Label() ;
              lblX.Parent       = this ;
              lblX.Text     	= "lblX";
              // Labels are first sized to their placeholder text; doResize then stacks the rows
              // using these heights.
              lblX.Size     	= lblX.PreferredSize ;
              
              edtX  			= new TextBox() ;
              edtX.Parent       = this ;
              // All three boxes share one KeyDown handler, so Enter in any of them applies every
              // coordinate of the current mode.
              edtX.KeyDown     += new KeyEventHandler( doCoordinateKeyDown );
              
              lblY  			= new Label() ;
              lblY.Parent       = this ;
              lblY.Text     	= "lblY";
              lblY.Size     	= lblY.PreferredSize ;
              
              edtY  			= new TextBox() ;
              edtY.Parent       = this ;
              edtY.KeyDown     += new KeyEventHandler( doCoordinateKeyDown );
              
              lblZ  			= new Label() ;
              lblZ.Parent       = this ;
              lblZ.Text     	= "lblZ";
              lblZ.Size     	= lblZ.PreferredSize ;
              
              edtZ  			= new TextBox() ;
              edtZ.Parent       = this ;
              edtZ.KeyDown     += new KeyEventHandler( doCoordinateKeyDown );
              
              bvlReference  			= new DRAROVEL_Bevel( this ) ;
              bvlReference.Parent       = this ;
              bvlReference.Height  	    = 5;
              bvlReference.Shape   	    = TBevelShape.TopLine ;
              
              lblReference  			= new Label() ;
              lblReference.Parent       = this ;
              lblReference.Text  	    = "lblReference";
              lblReference.Size     	= lblReference.PreferredSize ;
              
              cmbReference  			= new ComboBox() ;
              cmbReference.Parent       = this ;
              // A DropDownList style allows only the listed entries, so SelectedIndex always
              // matches one of the mapped reference modes or -1.
              cmbReference.SelectedIndexChanged += new EventHandler( doReferenceChange );
              cmbReference.DropDownStyle = ComboBoxStyle.DropDownList ;
              
              speReferenceOffset  			= new DRAROVEL_SpinEdit() ;
              speReferenceOffset.Parent       = this ;
              speReferenceOffset.Increment 	= 1;
              // TextChanged fires on every edit, including the Value assignment a few lines below;
              // with no viewer bound yet the handler returns at once.
              speReferenceOffset.TextChanged += new EventHandler( doReferenceOffsetChange );
              // Offset range of plus or minus 9999999 with two decimals and a step of 1.
              speReferenceOffset.MinVal   	= - 9999999;
              speReferenceOffset.MaxVal   	=   9999999;
              speReferenceOffset.Precision 	= 2;
              speReferenceOffset.Value    	= 0 ;
              
              bvlLights  			= new DRAROVEL_Bevel( this ) ;
              bvlLights.Parent       = this ;
              bvlLights.Height   	= 5;
              bvlLights.Shape    	= TBevelShape.TopLine ;
              
              chkLights  			= new CheckBox() ;
              chkLights.Parent       = this ;
              chkLights.Click       += new EventHandler( doLightsClick );
              chkLights.Text     	= "chkLights";
              
              lblShadowIntensity  			= new Label() ;
              lblShadowIntensity.Parent       = this ;
              lblShadowIntensity.Text  	    = "lblShadowIntensity";
              lblShadowIntensity.Size     	= lblShadowIntensity.PreferredSize ;
              
              speShadowIntensity  			= new DRAROVEL_SpinEdit() ;
              speShadowIntensity.Parent       = this ;
              // Shadow intensity moves in steps of 5 within 0 to 100; the default 60 would send a
              // ShadowsLevel of 40 once a viewer is bound and the value changes.
              speShadowIntensity.Increment 	= 5;
              speShadowIntensity.TextChanged += new EventHandler( doShadowChange );
              speShadowIntensity.MinVal   	= 0;
              speShadowIntensity.MaxVal   	= 100;
              speShadowIntensity.Value    	= 60 ;
              
              bvlBasePlane  			= new DRAROVEL_Bevel( this ) ;
              bvlBasePlane.Parent       = this ;
              bvlBasePlane.Height   	= 5;
              bvlBasePlane.Shape    	= TBevelShape.TopLine ;
              
              chkBasePlane  			= new CheckBox() ;
              chkBasePlane.Parent       = this ;
              chkBasePlane.Click       += new EventHandler( doBasePlaneClick );
              chkBasePlane.Text     	= "chkBasePlane";
              chkBasePlane.Size     	= chkBasePlane.PreferredSize ;
              
              speBasePlane  			= new DRAROVEL_SpinEdit() ;
              speBasePlane.Parent       = this ;
              // Base plane level steps by 0.1 with two decimals over the same wide range as the
              // reference offset.
              speBasePlane.Increment 	= 0.1;
              speBasePlane.TextChanged += new EventHandler( doBasePlaneLevelChange );
              speBasePlane.MinVal   	= - 9999999;
              speBasePlane.MaxVal   	=   9999999;
              speBasePlane.Precision 	= 2;
              speBasePlane.Value    	= 0 ;
              
              bvlFrameModes  			= new DRAROVEL_Bevel() ;
              bvlFrameModes.Parent       = this ;
              bvlFrameModes.Height   	= 5;
              bvlFrameModes.Shape    	= TBevelShape.TopLine ;
              
              chkWireframe  			= new CheckBox() ;
              chkWireframe.Parent       = this ;
              chkWireframe.Click       += new EventHandler( doWireframeClick );
              chkWireframe.Text     	= "chkWireframe";
              chkWireframe.Size     	= chkWireframe.PreferredSize ;
              
              chkEdges  			= new CheckBox() ;
              chkEdges.Parent       = this ;
              chkEdges.Click       += new EventHandler( doEdgesClick );
              chkEdges.Text     	= "chkEdges";
              chkEdges.Size     	= chkEdges.PreferredSize ;
              
              bvlScalings  			= new DRAROVEL_Bevel( this ) ;
              bvlScalings.Parent       = this ;
              bvlScalings.Height   	= 5;
              bvlScalings.Shape    	= TBevelShape.TopLine ;
              
              lblScaleZ  			= new Label() ;
              lblScaleZ.Parent       = this ;
              lblScaleZ.Text  	    = "lblScaleZ";
              lblScaleZ.Size     	= lblScaleZ.PreferredSize ;
              
              speScaleZ  			= new DRAROVEL_SpinEdit() ;
              speScaleZ.Parent       = this ;
              // Scale percentages step by 10 between -999 and 999; the default 100 stands for a
              // factor of 1.0.
              speScaleZ.Increment 	= 10;
              speScaleZ.TextChanged += new EventHandler( doScaleZChange );
              speScaleZ.MinVal   	= -999;
              speScaleZ.MaxVal   	= 999;
              speScaleZ.Value    	= 100 ;
              
              lblScaleM  			= new Label() ;
              lblScaleM.Parent       = this ;
              lblScaleM.Text  	    = "lblScaleM";
              lblScaleM.Size     	= lblScaleM.PreferredSize ;
              
              speScaleM  			= new DRAROVEL_SpinEdit() ;
              speScaleM.Parent       = this ;
              speScaleM.Increment 	= 10;
              speScaleM.TextChanged += new EventHandler( doScaleMChange );
              speScaleM.MinVal   	= -999;
              speScaleM.MaxVal   	= 999;
              speScaleM.Value    	= 100 ;
              
              bvlFlood  			= new DRAROVEL_Bevel( this ) ;
              bvlFlood.Parent       = this ;
              bvlFlood.Height   	= 5;
              bvlFlood.Shape    	= TBevelShape.TopLine ;
              
              chkFlood  			= new CheckBox() ;
              chkFlood.Parent       = this ;
              // The flood check box and the flood spin edit use one handler, so both feed a single
              // Flood update.
              chkFlood.Click       += new EventHandler( doFloodChange );
              chkFlood.Text     	= "chkFlood";
              
              speFlood  			= new DRAROVEL_SpinEdit() ;
              speFlood.Parent       = this ;
              speFlood.Increment 	= 0.1;
              speFlood.TextChanged += new EventHandler( doFloodChange );
              speFlood.MinVal   	= - 9999999;
              speFlood.MaxVal   	=   9999999;
              speFlood.Precision 	= 2;
              speFlood.Value    	= 0 ;
              
              bvlWall  			= new DRAROVEL_Bevel( this ) ;
              bvlWall.Parent       = this ;
              bvlWall.Height   	= 5;
              bvlWall.Shape    	= TBevelShape.TopLine ;
              
              lblWall  			= new Label() ;
              lblWall.Parent       = this ;
              lblWall.Text  	    = "lblWall";
              lblWall.Size     	= lblWall.PreferredSize ;
              
              cmbWall  			= new ComboBox() ;
              cmbWall.Parent       = this ;
              // Wall styles are restricted to the three list entries filled by doLocalize.
              cmbWall.SelectedIndexChanged += new EventHandler( doWallChange );
              cmbWall.DropDownStyle = ComboBoxStyle.DropDownList ;
              
              // Created disabled; only startMove turns it on.
              tmrMove              = new System.Windows.Forms.Timer() ;
              // An interval of 1 ms asks for ticks as often as the timer can deliver them, and the
              // step size comes from elapsed time, not from the tick count.
              tmrMove.Interval     = 1 ;
              tmrMove.Tick        += new EventHandler( doTimer );
              tmrMove.Enabled      = false ;
              // By default every section is shown; changing Options takes effect on the next
              // resize.
              options              =   DRAROVEL_Control3DOption.ShowNavigation | DRAROVEL_Control3DOption.ShowCoordinates | DRAROVEL_Control3DOption.ShowReferencePoint | DRAROVEL_Control3DOption.ShowLights | DRAROVEL_Control3DOption.ShowFrameModes | DRAROVEL_Control3DOption.ShowScalings | DRAROVEL_Control3DOption.ShowFloods | DRAROVEL_Control3DOption.ShowWalls;
              // Going through the Mode setter sets the mode button's image, tooltip and labels;
              // doUpdate returns early because no viewer is bound yet.
              Mode              =   DRAROVEL_Viewer3DMode.CameraPosition;
              
              // The handler is attached before the size is set below, so that size change can run
              // the first layout.
              Resize			+= new EventHandler( doResize );
              
              // Default size of 100 by 400; with AutoSize on, the height is replaced by the
              // laid-out height on each resize.
              this.Width        = 100;
              this.Height       = 400;

              disposed = false ;
              // The localization notification calls doLocalize so captions follow language changes
              // without waiting for a resize.
              LorlaRel.NDK.__Global.LocalizedNotification.Subscribe(
                new DRAROVEL_LocalizedNotificationProc( this.doLocalize ) ) ;

            }

            #endregion //Constructor

            #region IGIS_Subscribe Members

            /// <summary>
            /// Receives viewer notifications: event 0 drops the viewer reference, event 5 refreshes
            /// the controls, and all other events are ignored.
            /// </summary>
            public void SubscribedEvent(
                object _sender, int _event, object _context
            )
            {
                switch ( _event ) {
                    case 0 : {
                            // The reference is cleared without UnSubscribe, so a later setViewer
                            // or Dispose finds null and does not unsubscribe from that viewer.
                            viewer = null; break ;
                        }
                    case 5 : {
                            // Invoke runs doUpdate on the thread that owns the panel's handle and
                            // waits for it, so the controls are touched only on that thread,
                            // whatever thread raised the event.
                            Invoke( new EventHandler( doUpdate ), new object[] { _sender, EventArgs.Empty } ) ;
                            break ;
                        }
                }
            }

            #endregion //IGIS_Subscribe Members

            #region Properties

            /// <summary>
            ///   Check, if autosize is neccessary.
            /// </summary>
            public bool AutoSize {
                get {
                    return autoSize;
              }
              // Goes through setAutoSize, which stores the flag and repaints; the height changes
              // on the next doResize.
              set {
                  DRAROVEL_Control3D _GisRef = this;
                  _GisRef.setAutoSize( value );
              }
            }
            
            /// <summary>
            /// Gets or sets current 3D mode.
            /// </summary>
            public DRAROVEL_Viewer3DMode Mode {
                get {
                    return mode;
              }
              // Goes through setMode, so an unsupported mode is ignored and a supported one
              // relabels the controls and reloads their values.
              set {
                  DRAROVEL_Control3D _GisRef = this;
                  _GisRef.setMode( value );
              }
            }
            
            /// <summary>
            /// Gets or sets current 3D options.
            /// </summary>
            public DRAROVEL_Control3DOption Options {
                get {
                    return options;
              }
              // Goes through setOptions; setMode and doResize read the flags through the getter.
              set {
                  DRAROVEL_Control3D _GisRef = this;
                  _GisRef.setOptions( value );
              }
            }
            
            /// <summary>
            /// Viewer bundled with 3D Control.
            /// </summary>
            public IGIS_Viewer GIS_Viewer {
                get {
                    return viewer;
              }
              // Goes through setViewer, which moves the subscription and skips re-subscribing the
              // same viewer.
              set {
                  DRAROVEL_Control3D _GisRef = this;
                  _GisRef.setViewer( value );
              }
            }			
            
            /// <summary>
			///   True will cause to translate RightToLeft form order from
			///   JSON files. Is useful when runtime translation 
			///   is designed in design time.
			/// </summary>
			[DefaultValue( typeof(bool), "False")]
			public bool RightToLeftFromTranslation {
				get {
					return rightToLeftFromTranslation ;
              }
              // Goes through setRightToLeftFromTranslation; the next doResize applies the reading
              // direction.
              set {
                  DRAROVEL_Control3D _GisRef = this;
                  _GisRef.setRightToLeftFromTranslation( value );
              }
			}		
            #endregion  //Properties
    }
}
