/*
 * Routes mouse input on the map viewer panel to gesture tracking, the 3D view, and the 2D modes
 * for panning, rectangle zoom, continuous zoom and editing. OnMouseDown records the start point
 * with setMouseStart and sets bFlagDragging, bFlagZooming or bFlagMouseDown according to
 * viewerMode. OnMouseMove acts only while the matching flag is set and keeps the last drawn point
 * in lastMousePosition. OnMouseUp finishes the action and clears the flag. Only the button in
 * modeMouseButton starts, drives or ends a mode, while the helper gets the modifier and button
 * state on most events. When View3D is true, each handler hands off to the 3D viewer and returns
 * before any 2D mode code runs.
 */
using System ;
using System.ComponentModel ;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.Drawing.Printing ;
using System.Resources ;
using System.Runtime.Serialization.Formatters.Binary ;
using System.Windows.Forms ;

using LorlaRel.NDK ;
using LorlaRel.RTL ;

#pragma warning disable 1591

namespace LorlaRel.NDK.WinForms
{
	public partial class DRAROVEL_ViewerWnd : System.Windows.Forms.Panel, IGIS_Viewer, IGIS_ViewerParent, IGIS_ViewerWnd
	{
		#region mouse handling

		// Process the "MouseDown" event of this MapViewer
		protected override void OnMouseDown( MouseEventArgs _e )
		{
			int x      = _e.X ;
			int y      = _e.Y ;

			// While a paint is in progress, the press only calls UpdateCancelOptional and is
			// dropped before base.OnMouseDown, so no MouseDown event is raised.
			if( InPaint ) {
				helper.UpdateCancelOptional() ;
				return ;
			}

			base.OnMouseDown( _e ) ;

			// These exits happen after the MouseDown event is raised: an empty viewer, an active
			// gesture, or UpdateCancelOptional returning true.
			if( IsEmpty )
				return ;

			if( helper.GestureActive() )
				return;

			ensurePointerMode() ;
			if( helper.UpdateCancelOptional() ) return ;

			var ptr = currentPointerMode() ;

			// In 3D the 2D modes below are never entered; select mode feeds gesture tracking,
			// other modes pass only the modeMouseButton button to the 3D view.
			if( View3D == true ) {
				if( oViewer3D.Mode == DRAROVEL_Viewer3DMode.Select ) {
					helper.GestureMouseDown( ( ( Control.ModifierKeys & Keys.Shift     ) != 0 ),
					                       ( ( Control.ModifierKeys & Keys.Alt       ) != 0 ),
					                       ( ( Control.ModifierKeys & Keys.Control   ) != 0 ),
					                       ( ( Control.MouseButtons & MouseButtons.Left) != 0 ),
					                       ( ( Control.MouseButtons & MouseButtons.Right) != 0 ),
					                       ( ( Control.MouseButtons & MouseButtons.Middle) != 0 ),
					                       ptr == DRAROVEL_PointerMode.Touch,
					                       ptr == DRAROVEL_PointerMode.Pen,
					                       x, y ) ;
				}
				else {
					if( modeMouseButton == _e.Button ) {
						oViewer3D.DoMouseDown( (short)(x), (short)(y) );
					}
				}
				return ;
			}

			// IsBusy is checked only on the 2D path, so a busy viewer still takes the 3D input
			// above.
			if( IsBusy ) return ;

			helper.GestureMouseDown( ( ( Control.ModifierKeys  & Keys.Shift     ) != 0 ),
			                       ( ( Control.ModifierKeys  & Keys.Alt       ) != 0 ),
			                       ( ( Control.ModifierKeys  & Keys.Control   ) != 0 ),
			                       ( ( Control.MouseButtons  & MouseButtons.Left  ) != 0 ),
			                       ( ( Control.MouseButtons  & MouseButtons.Right ) != 0 ),
			                       ( ( Control.MouseButtons  & MouseButtons.Middle) != 0 ),
			                       ptr == DRAROVEL_PointerMode.Touch,
			                       ptr == DRAROVEL_PointerMode.Pen,
			                       x, y ) ;
			// Gesture tracking has already seen every button; only the modeMouseButton button may go on to
			// start a mode. Other buttons such as XButton1 fall through and are not filtered.
			switch( _e.Button ){
				case MouseButtons.Left:{
					if ( modeMouseButton != MouseButtons.Left   ) return ;
					break ;
				}
				case MouseButtons.Middle:{
					if ( modeMouseButton != MouseButtons.Middle ) return ;
					break ;
				}
				case MouseButtons.Right:{
					if ( modeMouseButton != MouseButtons.Right  ) return ;
					break ;
				}
			}


			switch( viewerMode ){
				case DRAROVEL_ViewerMode.Drag: {
					bFlagDragging = true ;
					setMouseStart( x, y ) ;
					break ;
				}

				case DRAROVEL_ViewerMode.Zoom: {
					bFlagZooming = true ;
					setMouseStart( x, y ) ;
					break;
				}

				case DRAROVEL_ViewerMode.ZoomEx: {
					bFlagZooming = true ;
					setMouseStart( x, y ) ;
					break;
				}

				case DRAROVEL_ViewerMode.Edit:{
					// Only the first press of a gesture starts an edit; a further press while
					// DownCount exceeds 1 leaves the running edit alone.
					if( helper.GestureState.DownCount == 1 )
					{
						bFlagMouseDown = true;
						setMouseStart( x, y ) ;
						Editor.PointerMode = ptr ;
						// The second argument is true only when Control is not held.
						Editor.MouseBegin( __Global.Point( x, y ), ( Control.ModifierKeys & Keys.Control ) == 0 );
					}
					break;
				}
			}
		}

		// Process the "MouseMove" event of this MapViewer
		protected override void OnMouseMove ( MouseEventArgs _e )
		{
			int     x         = _e.X ;
			int     y         = _e.Y ;
			double  zoom      = 0 ;
			Random  rnd       = null ;

			ensurePointerMode() ;
			var ptr = currentPointerMode() ;

			// Gesture tracking gets every move, before the 3D and mode checks; this handler has no
			// IsEmpty, InPaint or IsBusy check.
			helper.GestureMouseMove( ( ( Control.ModifierKeys & Keys.Shift     ) != 0 ) ,
			                       ( ( Control.ModifierKeys & Keys.Alt       ) != 0 ) ,
			                       ( ( Control.ModifierKeys & Keys.Control   ) != 0 ) ,
			                       ( ( Control.MouseButtons & MouseButtons.Left  ) != 0 ) ,
			                       ( ( Control.MouseButtons & MouseButtons.Right ) != 0 ) ,
			                       ( ( Control.MouseButtons & MouseButtons.Middle) != 0 ) ,
			                       ptr == DRAROVEL_PointerMode.Touch,
			                       ptr == DRAROVEL_PointerMode.Pen,
			                       x, y ) ;
			// With no modifier key and no button held, a pending drag or zoom ends the move here,
			// before base.OnMouseMove and before the flag clearing further down, so that clearing
			// meets set flags only while a modifier key is down.
			if( !((( Control.ModifierKeys & Keys.Control   ) != 0 )                ||
			      (( Control.ModifierKeys & Keys.Alt       ) != 0 )                ||
			      (( Control.ModifierKeys & Keys.Shift     ) != 0 )                ||
			      (( Control.MouseButtons & MouseButtons.Left   ) != 0 )              ||
			      (( Control.MouseButtons & MouseButtons.Right  ) != 0 )              ||
			      (( Control.MouseButtons & MouseButtons.Middle ) != 0 ) ) )
			{
				if ( bFlagZooming || bFlagDragging ) {
					return ;
				}
			}

			if( View3D == true ) {
				try{
					// Only moves reported with modeMouseButton reach the 3D viewer, and
					// base.OnMouseMove runs in finally even if DoMouseMove throws.
					if( modeMouseButton == _e.Button ) {
						Viewer3D.DoMouseMove( (short)(x), (short)(y) );
					}
				}
				finally{
					base.OnMouseMove(_e);
				}
				return ;
			}

			// With no button held, all three mode flags are cleared, so the mode cases below
			// return at their flag checks.
			if( !((( Control.MouseButtons & MouseButtons.Left   ) != 0 )              ||
			      (( Control.MouseButtons & MouseButtons.Right  ) != 0 )              ||
			      (( Control.MouseButtons & MouseButtons.Middle ) != 0 ) ) )
			{
				bFlagDragging = false;
				bFlagZooming = false;
				bFlagMouseDown = false;
			}

			try{
				switch( viewerMode ){
					case DRAROVEL_ViewerMode.Drag: {
						if( !bFlagDragging )
							return;

						// Points outside the client area are ignored rather than clamped; x equal
						// to Width still passes.
						if( x < 0  || y < 0 || x > this.Width || y > this.Height ) {
							return ;
						}
						// The delta is start minus current, and setMouseStart then moves the start
						// to the pointer, so each call passes only the step since the last move.
						// Example: start (100,100) and pointer (110,95) give DoDrag(-10, 5), and
						// the next start is (110,95).
						helper.DoDrag( mousePosition.X - x, mousePosition.Y - y ) ;
						setMouseStart( x, y );
						break;
					}

					case DRAROVEL_ViewerMode.Zoom: {
						if( !bFlagZooming )
							return;

						// Negative coordinates become 0, and values past Width or Height become
						// the rounded size minus one; exactly Width or Height is kept.
						if ( x < 0 )
							x = 0 ;
						if ( y < 0 )
							y = 0 ;
						if ( x > this.Width )
							x = (int)( __Global.RoundS( Width ) - 1 ) ;
						if ( y > this.Height )
							y = (int)( __Global.RoundS( Height ) - 1 ) ;

						// int.MinValue in lastMousePosition.X marks no previous frame; the old rectangle is
						// drawn again with the same arguments before the new one.
						if( lastMousePosition.X != int.MinValue ) {
							DrawFrame( lastMousePosition.X,
							           lastMousePosition.Y,
							           mousePosition.X - lastMousePosition.X,
							           mousePosition.Y - lastMousePosition.Y );
							setMouseStart( mousePosition.X, mousePosition.Y );
						}

						// A frame shorter than MinZoomSize, converted from twips to pixels, is not
						// drawn and lastMousePosition is not updated. Example: start (100,100) and
						// pointer (103,104) are 5 pixels apart, so nothing is drawn if the minimum
						// is above 5 pixels.
						if( __Global.Sqrt( __Global.Sqr( (double)( mousePosition.X - x ) ) + __Global.Sqr( (double)( mousePosition.Y - y ) ) ) < TwipsToPixels( MinZoomSize ) ) {
							return;
						}

						rnd = new Random();
						drawingColor1 = System.Drawing.Color.FromArgb(rnd.Next( 0x00FFFFFF )) ;

						// The frame's corner is at the pointer, and its signed width and height
						// reach back to the start point, so they can be negative.
						DrawFrame( x, y,
						           mousePosition.X - x, mousePosition.Y - y ) ;
						lastMousePosition.X = x;
						lastMousePosition.Y = y;

						break;
					}
					case DRAROVEL_ViewerMode.ZoomEx: {
						if( !bFlagZooming )
							return;
						if( lastMousePosition.X != int.MinValue ) {
							// Each step scales by (1 + |dy| / Height) to the tenth power, where dy
							// is the vertical change since the last move. Example: Height 500 and
							// dy 50 give 1.1^10, about 2.59; moving up inverts this to about
							// 0.386.
							zoom = (double)(__Global.Power( 1 + 1.0 * __Global.Abs( y - lastMousePosition.Y ) / Height, 10 ));
							// No vertical movement gives exactly 1 and returns without storing the
							// new position.
							if( zoom == 1 ) {
								return;
							}
							if( lastMousePosition.Y > y ) zoom = 1/zoom ;

							// The zoom is centred on the press point, because mousePosition is not
							// moved in this mode.
							helper.DoZoom( (double)(mousePosition.X), (double)(mousePosition.Y),
							             zoom, false, false ) ;
						}

						// When lastMousePosition.X is int.MinValue, no zoom is done and only the
						// position is stored.
						lastMousePosition.X = x;
						lastMousePosition.Y = y;
						break;
					}
					case DRAROVEL_ViewerMode.Edit:{
						if(!bFlagMouseDown)
							return;

						// With ShowDraggingTrack set, the previous track line is drawn again with
						// its old ends, and a new line in a fresh random colour goes from the
						// pointer to the press point.
						if( Editor.ShowDraggingTrack ) {
							if ( lastMousePosition.X != int.MinValue ) {
								dragLine( lastMousePosition.X, lastMousePosition.Y, mousePosition.X, mousePosition.Y ) ;
								setMouseStart( mousePosition.X, mousePosition.Y ) ;
							}

							rnd = new Random();
							drawingColor1 = System.Drawing.Color.FromArgb(rnd.Next( 0x00FFFFFF )) ;

							dragLine( x, y, mousePosition.X, mousePosition.Y ) ;
						}

						// lastMousePosition is updated even when no track is shown, and the editor
						// gets every move while the press lasts.
						lastMousePosition.X = x;
						lastMousePosition.Y = y;

						Editor.MouseMove( __Global.Point(x, y) ) ;

						break;
					}
				}
			}
			finally{
				// Every 2D path inside the try, including early returns, still raises the
				// MouseMove event.
				base.OnMouseMove(_e);
			}
		}

		// Process the 'MouseUp' event of this MapViewer
		protected override void OnMouseUp( MouseEventArgs _e )
		{
			// The try/finally raises the MouseUp event on every path, including the empty, busy
			// and early-return cases.
			try{
				if( IsEmpty )
					return ;

				if( IsBusy )
					return ;

				ensurePointerMode() ;

				int x = _e.X ;
				int y = _e.Y ;
				var ptr = currentPointerMode() ;

				if( View3D == true ) {
					if( oViewer3D.Mode == DRAROVEL_Viewer3DMode.Select ) {
						// While GestureCnt is above zero, the release neither reaches
						// GestureMouseUp nor ends the gesture.
						if( helper.GestureState.GestureCnt > 0 ) 
							return ;

						helper.GestureMouseUp( ( ( Control.ModifierKeys & Keys.Shift     ) != 0 ) ,
						                     ( ( Control.ModifierKeys & Keys.Alt       ) != 0 ) ,
						                     ( ( Control.ModifierKeys & Keys.Control   ) != 0 ) ,
						                     ( ( Control.MouseButtons & MouseButtons.Left  ) != 0 ) ,
						                     ( ( Control.MouseButtons & MouseButtons.Right ) != 0 ) ,
						                     ( ( Control.MouseButtons & MouseButtons.Middle) != 0 ) ,
						                     ptr == DRAROVEL_PointerMode.Touch,
						                     ptr == DRAROVEL_PointerMode.Pen,
						                     x, y ) ;
						helper.GestureEnd( true ) ;
					}
					else {
						if( modeMouseButton == _e.Button ) {
							Viewer3D.DoMouseUp() ;
						}
					}
					return ;
				}

				// Only the modeMouseButton release finishes a mode; a return inside a case skips
				// the gesture release below, so GestureEnd is not called then.
				if( modeMouseButton == _e.Button ) {
					switch( viewerMode ){
						case DRAROVEL_ViewerMode.Select: {
							if( bAutoCenter ) {
								// Only when bAutoCenter is set does a click in select mode centre the map
								// on the clicked point.
								CenterViewport( ScreenToMap( __Global.Point( x, y ) ) ) ;
							}
							break ;
						}
						case DRAROVEL_ViewerMode.Drag: {
							if( !bFlagDragging )
								return ;

							bFlagDragging = false ;

							// Drag and ZoomEx both end with FitScreenAnimation followed by
							// UpdateDelayed.
							helper.FitScreenAnimation() ;
							helper.UpdateDelayed() ;
							break ;
						}
						case DRAROVEL_ViewerMode.Zoom: {
							if( !bFlagZooming )
								return ;

							bFlagZooming  = false ;

							// Zoom to a rectangle only when a frame was actually drawn; a click
							// too short for MinZoomSize leaves lastMousePosition.X unchanged.
							if( lastMousePosition.X != int.MinValue ) {
								// Zooms to the rectangle between the press point and the corner of
								// the last drawn frame.
								helper.DoZoom( (double)(mousePosition.X), (double)(mousePosition.Y),
								             (double)(lastMousePosition.X), (double)(lastMousePosition.Y) ) ;
								helper.UpdateDelayed() ;
							}
							break ;
						}
						case DRAROVEL_ViewerMode.ZoomEx: {
							if( !bFlagZooming )
								return ;

							bFlagZooming = false ;

							helper.FitScreenAnimation() ;
							helper.UpdateDelayed() ;
							break ;
						}
						case DRAROVEL_ViewerMode.Edit:{
							if(!bFlagMouseDown)
								return ;

							// The editor receives the release point before bFlagMouseDown is
							// cleared.
							Editor.MouseEnd( __Global.Point( x, y ) ) ;
							bFlagMouseDown = false;
							break;
						}
					}
				}
				// Releases of other buttons skip the mode switch but still reach gesture tracking
				// here.
				helper.GestureMouseUp( ( ( Control.ModifierKeys & Keys.Shift     ) != 0 ) ,
				                     ( ( Control.ModifierKeys & Keys.Alt       ) != 0 ) ,
				                     ( ( Control.ModifierKeys & Keys.Control   ) != 0 ) ,
				                     ( ( Control.MouseButtons & MouseButtons.Left  ) != 0 ) ,
				                     ( ( Control.MouseButtons & MouseButtons.Right ) != 0 ) ,
				                     ( ( Control.MouseButtons & MouseButtons.Middle) != 0 ) ,
				                     ptr == DRAROVEL_PointerMode.Touch,
				                     ptr == DRAROVEL_PointerMode.Pen,
				                     x, y ) ;
				helper.GestureEnd( true ) ;
			} 
			finally{
				base.OnMouseUp( _e );
			}
		}

		#endregion mouse handling

		/// <inheritdoc/>
		protected override void OnPaintBackground(PaintEventArgs _e)
		{
			// Default background painting runs only in the designer, or when neither DirectX nor
			// Skia rendering is enabled.
			if( DesignMode || ( !useDirectX && !useSkia ) )
				base.OnPaintBackground( _e );
		}
	}
}

#pragma warning restore 1591
