/*
 * Draws a horizontal slider whose track shows a gradient toward the current colour and maps the
 * marker position to a value between 0 and 1. In plain mode the gradient starts from black; in
 * alpha mode it starts from a checkerboard. PrepareBitmaps paints the track once into
 * backgroundBitmap. Each paint copies that into frameBitmap, draws the marker over it with
 * DrawMarker and blits the frame. A mouse press inside the 4-pixel margins starts tracking, and
 * moves and the release update the value and raise ValueChanged; SetValue only moves the marker.
 * SetColor marks the bitmaps stale so the next paint regenerates the gradient.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace Internal {
	/// <summary>
	/// Component for displaying or editing color.
	/// </summary>
	[global::System.ComponentModel.ToolboxItem( false )]
	internal class ColorValueSlider : System.Windows.Forms.Control
	{ 
		#region private

			/// <summary>
			/// Cleared by SetColor; OnPaint calls PrepareBitmaps while it is false.
			/// </summary>
			protected bool  bitmapsReady ;
			protected System.Drawing.Bitmap  backgroundBitmap ;
			protected System.Drawing.Bitmap  frameBitmap ;
			/// <summary>
			/// Marker centre in pixels; 4 is the left end of the track and matches value 0.
			/// </summary>
			protected int  markerPosition ;
			/// <summary>
			/// True from a mouse press inside the track until the next release, so mouse moves drag
			/// the marker only after a press.
			/// </summary>
			protected bool  tracking ;
			protected double  currentValue ;
			protected LorlaRel.NDK.DRAROVEL_Color  currentColor ;
			protected bool  alphaMode ;
			protected System.EventHandler  changeEvent ;

			protected internal double GetValue(			
			)
			{
				double result = currentValue; // return
				 return result ;
			}
			
			protected internal void SetValue(			
				double _value
			)
			{
				// Clamps the value to [0, 1]: 1.7 becomes 1 and -0.2 becomes 0.
				if ( _value > 1 )
					currentValue = 1 ;
				else
					if ( _value < 0 )
						currentValue = 0 ;
					else
						currentValue = _value ;

				// Maps the value onto x from 4 to Width - 5. For Width 100, value 1 gives 91 + 4 =
				// 95 and value 0 gives 4. No ValueChanged is raised here.
				markerPosition = (int)LorlaRel.RTL.__Global.RoundS( currentValue * ( this.Width - 8 - 1 ) + 4 ) ;
				Invalidate() ;
			}

			protected internal LorlaRel.NDK.DRAROVEL_Color GetColor(			
			)
			{
				 return currentColor ;
			}
			
			protected internal void SetColor(			
				LorlaRel.NDK.DRAROVEL_Color _value
			)
			{
				currentColor = _value ;
				// Forces PrepareBitmaps to rebuild the gradient for the new colour on the next
				// paint.
				bitmapsReady = false ;
				Invalidate() ;
			}

			protected internal bool GetAlpha(			
			)
			{
				bool result = alphaMode; // return
				 return result ;
			}
			
			protected internal void SetAlpha(			
				bool _value
			)
			{
				// Does not clear bitmapsReady or invalidate. The switch between plain and
				// checkered track shows only when the bitmaps are next rebuilt, for example after
				// SetColor.
				alphaMode = _value ;
			}

	
			protected internal bool IsInside(			
				int _x, 
				int _y
			)
			{
				bool result = true ; // return
				// Accepts x from 4 to Width - 5, the same span SetValue maps to; y is not checked.
				if( ( _x < 4 ) || ( _x > this.Width - 4 - 1 ) )
				   result = false ;

			   return result ;
			}
			
			protected internal void DrawMarker(			
			)
			{
				// Starts each time from a fresh copy of the background, so the previous marker is
				// erased rather than piled up.
				System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage( frameBitmap ) ;
				try {
					graphics.DrawImage( backgroundBitmap, 0, 0 ) ;
					System.Drawing.Pen pen = new System.Drawing.Pen( System.Drawing.Color.Black ) ;
					System.Drawing.Brush brush = new System.Drawing.SolidBrush( System.Drawing.Color.White ) ;
					// Outline of a 5-pixel-wide bar centred on markerPosition. It spans the full
					// height, with each corner cut by one pixel.
					System.Drawing.Point[] points = new System.Drawing.Point[]{
					LorlaRel.RTL.__Global.Point( markerPosition - 1, 0 ),
					LorlaRel.RTL.__Global.Point( markerPosition - 2, 1 ),
					LorlaRel.RTL.__Global.Point( markerPosition - 2, this.Height - 2 ),
					LorlaRel.RTL.__Global.Point( markerPosition - 1, this.Height - 1 ),
					LorlaRel.RTL.__Global.Point( markerPosition + 1, this.Height - 1 ),
					LorlaRel.RTL.__Global.Point( markerPosition + 2, this.Height - 2 ),
					LorlaRel.RTL.__Global.Point( markerPosition + 2, 1 ),
					LorlaRel.RTL.__Global.Point( markerPosition + 1, 0 ),
					LorlaRel.RTL.__Global.Point( markerPosition - 1, 0 )
					} ;

					graphics.FillPolygon( brush, points ) ;
					graphics.DrawPolygon( pen, points ) ;
					pen.Dispose() ;
				}
				finally {
					graphics.Dispose() ;
				}
			}
			
			protected internal void RaiseChange(			
			)
			{
				if ( changeEvent != null )
					 changeEvent( this, new System.EventArgs() ) ;

			}
			
			/// <summary>
			/// Recreates both bitmaps at the current control size, passing the old ones through
			/// FreeObject before replacing them.
			/// </summary>
			protected internal void PrepareBitmaps(			
			)
			{
				ColorValueSlider self = this;
				System.Drawing.Graphics graphics ;
				object tempObj;
				tempObj = backgroundBitmap;
				LorlaRel.RTL.__Global.FreeObject( ref tempObj ) ;
				backgroundBitmap = (System.Drawing.Bitmap)tempObj;
				backgroundBitmap = new System.Drawing.Bitmap( this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb ) ;
				graphics = System.Drawing.Graphics.FromImage( backgroundBitmap ) ;
				graphics.Clear( System.Drawing.SystemColors.ButtonFace ) ;
				graphics.Dispose() ;
				// The track style is chosen from the Alpha property at rebuild time.
				if ( self.Alpha )
					self.DrawAlphaGradient() ;
				else
					self.DrawGradient() ;

				tempObj = frameBitmap;
				LorlaRel.RTL.__Global.FreeObject( ref tempObj ) ;
				frameBitmap = (System.Drawing.Bitmap)tempObj;
				// frameBitmap only needs the right size here; DrawMarker fills it from
				// backgroundBitmap on each paint.
				frameBitmap = new System.Drawing.Bitmap( this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb ) ;
				bitmapsReady = true ;
			}
			
			protected internal void DrawGradient(			
			)
			{
				System.Drawing.Imaging.BitmapData bits = backgroundBitmap.LockBits(
													   new System.Drawing.Rectangle( 0, 0, this.Width, this.Height ),
													   System.Drawing.Imaging.ImageLockMode.ReadWrite,
													   backgroundBitmap.PixelFormat
												   ) ;
				System.Drawing.Graphics graphics ;
				System.IntPtr row ;
				try
				{
					int y ;
					int x ; 
					int lastRow = this.Height - 4 - 1;
					for ( 
					            y = 4 ;
					            y <= lastRow ;
					            y++
					     )
					{ 
						// Rows are stepped by Stride because 24-bit rows can be padded beyond 3 *
						// Width bytes.
						row = bits.Scan0 + y * bits.Stride ;
						int lastColumn = this.Width - 4 - 1;
						for ( 
						            x = 4 ;
						            x <= lastColumn ;
						            x++
						     )
						{ 
							// Format24bppRgb stores each pixel as blue, green, red, hence offsets
							// 0, 1 and 2. Each channel is scaled by (x - 4) / (Width - 8). For
							// Width 100 and red 200, x = 4 gives 0 and x = 50 gives 46 / 92 * 200
							// = 100.
							System.Runtime.InteropServices.Marshal.WriteByte( row, 3 * x, (byte)LorlaRel.RTL.__Global.RoundS( ( (double)( x - 4 ) / (double)( this.Width - 8 ) ) * ( (uint)this.currentColor.B ) ) ) ;
							System.Runtime.InteropServices.Marshal.WriteByte( row, 3 * x + 1, (byte)LorlaRel.RTL.__Global.RoundS( ( (double)( x - 4 ) / (double)( this.Width - 8 ) ) * ( (uint)this.currentColor.G ) ) ) ;
							System.Runtime.InteropServices.Marshal.WriteByte( row, 3 * x + 2, (byte)LorlaRel.RTL.__Global.RoundS( ( (double)( x - 4 ) / (double)( this.Width - 8 ) ) * ( (uint)this.currentColor.R ) ) ) ;
						}
					}
				}
				finally 
				{
					backgroundBitmap.UnlockBits( bits ) ;
				}

				graphics = System.Drawing.Graphics.FromImage( backgroundBitmap ) ;
				// A black outline drawn in the margin frames the gradient.
				graphics.DrawRectangle( new System.Drawing.Pen( System.Drawing.Color.Black ), 3, 3, this.Width - 4 + 1 - 3, this.Height - 4 + 1 - 3 - 1 ) ;
				graphics.Dispose() ;
			}

			protected internal void DrawAlphaGradient(			
			)
			{
				System.Drawing.Imaging.BitmapData bits ;
				System.Drawing.Graphics graphics ;
				System.IntPtr row ;
				double ratio ;
				int y ;
				int x ; 
				byte red = this.currentColor.R ;
				byte green = this.currentColor.G ;
				byte blue = this.currentColor.B ;
				System.Boolean darkCell ;
				System.Boolean darkRow ;
				darkRow = false ;
				bits = backgroundBitmap.LockBits(
						new System.Drawing.Rectangle( 0, 0, this.Width, this.Height ),
						System.Drawing.Imaging.ImageLockMode.ReadWrite,
						backgroundBitmap.PixelFormat
					) ;
				try
				{
					int lastRow = this.Height - 4 - 1;
					for ( 
								y = 4 ;
						y <= lastRow ;
						y++
						)
					{ 
						// Flips the shade every 8 rows, starting at row 4; each row starts its
						// cells from that shade, which gives 8x8 checks.
						if ( ( ( y - 4 ) % 8 ) == 0 ) 
							darkRow = !darkRow ;

						darkCell = darkRow ;
						row = bits.Scan0 + y * bits.Stride ;
						int lastColumn = this.Width - 4 - 1;
						for ( 
									x = 4 ;
							x <= lastColumn ;
							x++
							)
						{ 
							// Flips every 8 columns. darkRow becomes true at row 4 and darkCell
							// flips to false at column 4, so the top-left check is light.
							if ( ( ( x - 4 ) % 8 ) == 0 ) 
								darkCell = !darkCell ;

							// Blends from the check shade at the left end (192 dark, 255 light)
							// toward the colour. For example, ratio 0.5 on a light check with blue
							// 0 gives 0.5 * 0 + 0.5 * 255 = 127.5 before rounding.
							ratio = (double)( x - 4 ) / (double)( this.Width - 8 ) ;
							if ( darkCell ) 
							{
								 System.Runtime.InteropServices.Marshal.WriteByte( row, 3 * x, (byte)LorlaRel.RTL.__Global.RoundS( ratio * ( (uint)blue ) + ( 1 - ratio ) * ( 192 ) ) ) ;
								 System.Runtime.InteropServices.Marshal.WriteByte( row, 3 * x + 1, (byte)LorlaRel.RTL.__Global.RoundS( ratio * ( (uint)green ) + ( 1 - ratio ) * ( 192 ) ) ) ;
								 System.Runtime.InteropServices.Marshal.WriteByte( row, 3 * x + 2, (byte)LorlaRel.RTL.__Global.RoundS( ratio * ( (uint)red ) + ( 1 - ratio ) * ( 192 ) ) ) ;
							}
							else
							{
								 System.Runtime.InteropServices.Marshal.WriteByte( row, 3 * x, (byte)LorlaRel.RTL.__Global.RoundS( ratio * ( (uint)blue ) + ( 1 - ratio ) * ( 255 ) ) ) ;
								 System.Runtime.InteropServices.Marshal.WriteByte( row, 3 * x + 1, (byte)LorlaRel.RTL.__Global.RoundS( ratio * ( (uint)green ) + ( 1 - ratio ) * ( 255 ) ) ) ;
								 System.Runtime.InteropServices.Marshal.WriteByte( row, 3 * x + 2, (byte)LorlaRel.RTL.__Global.RoundS( ratio * ( (uint)red ) + ( 1 - ratio ) * ( 255 ) ) ) ;
							}

						}
					}
				}
				finally 
				{
					backgroundBitmap.UnlockBits( bits ) ;
				}

				graphics = System.Drawing.Graphics.FromImage( backgroundBitmap ) ;
				graphics.DrawRectangle( new System.Drawing.Pen( System.Drawing.Color.Black ), 3, 3, this.Width - 4 + 1 - 3, this.Height - 4 + 1 - 3 - 1 ) ;
				graphics.Dispose() ;
			}

	
			protected override void OnMouseDown(
				System.Windows.Forms.MouseEventArgs e
			)
			{
				ColorValueSlider self = this;
				if ( !self.IsInside( e.X, e.Y ) )  return ;
				markerPosition = e.X ;
				// The marker follows the pointer exactly, and the value is (x - 4) / (Width - 9).
				// For Width 100, x = 95 gives 1 and x = 50 gives 46 / 91.
				currentValue = (double)( markerPosition - 4 ) / (double)( this.Width - 8 - 1 ) ;
				Invalidate() ;
				// Unlike SetValue, user input raises ValueChanged.
				self.RaiseChange() ;
				tracking = true ;
			}
			
			protected override void OnMouseMove(
				System.Windows.Forms.MouseEventArgs e
			)
			{
				ColorValueSlider self = this;
				// Drags only while tracking, and ignores points outside the track so the last
				// inside value stays.
				if ( !tracking )  return ;
				if ( !self.IsInside( e.X, e.Y ) )  return ;
				markerPosition = e.X ;
				currentValue = (double)( markerPosition - 4 ) / (double)( this.Width - 8 - 1 ) ;
				Invalidate() ;
				self.RaiseChange() ;
			}
			
			protected override void OnMouseUp(
				System.Windows.Forms.MouseEventArgs e
			)
			{
				ColorValueSlider self = this;
				if ( !tracking )  return ;
				// Releasing outside the track ends the drag without changing the value.
				if ( !self.IsInside( e.X, e.Y ) ) 
				{
					tracking = false ;
					return ;
				}

				markerPosition = e.X ;
				currentValue = (double)( markerPosition - 4 ) / (double)( this.Width - 8 - 1 ) ;
				Invalidate() ;
				self.RaiseChange() ;
				tracking = false ;
			}

			protected override void OnPaint(			
				System.Windows.Forms.PaintEventArgs e
			)
			{
				ColorValueSlider self = this;
				if ( !bitmapsReady )  self.PrepareBitmaps() ;
				// The marker is redrawn onto the frame on every paint, even when the background is
				// reused.
				self.DrawMarker() ;
				e.Graphics.DrawImage( frameBitmap, 0, 0 ) ;
			}
		#endregion Private

		#region public
			/// <summary>
			/// Control constructor.
			/// </summary>
			public  ColorValueSlider(
			)
			{
				dz.M7xdy9o0nyDgeRAAAy() ;
				gSk.t6mT() ;
				DoubleBuffered = true ;
				// Starts at the value-0 position with white, so the first paint shows a
				// black-to-white gradient.
				markerPosition = 4 ;
				currentColor = LorlaRel.NDK.DRAROVEL_Color.White ;
				alphaMode = false ;
				bitmapsReady = false ;
			}
		#endregion Public

		#region public properties
			/// <summary>
			/// Color selection.
			/// </summary>
			public double Value
			{
				get
				{
					ColorValueSlider self = this;
					return self.GetValue() ;
				}
				set
				{
					ColorValueSlider self = this;
					self.SetValue( value ) ;
				}
			}
			
			/// <summary>
			/// Color selected.
			/// </summary>
			public LorlaRel.NDK.DRAROVEL_Color Color
			{
				get
				{
					ColorValueSlider self = this;
					return self.GetColor() ;
				}
				set
				{
					ColorValueSlider self = this;
					self.SetColor( value ) ;
				}
			}
			
			/// <summary>
			/// Alpha.
			/// </summary>
			public bool Alpha
			{
				get
				{
					ColorValueSlider self = this;
					return self.GetAlpha() ;
				}
				set
				{
					ColorValueSlider self = this;
					self.SetAlpha( value ) ;
				}
			}
		#endregion Public properties

		#region public events
			/// <summary>
			/// Value changed.
			/// </summary>
			public event System.EventHandler ValueChanged
			{
				add
				{
					// Handlers are kept in changeEvent, which RaiseChange invokes.
					changeEvent = (System.EventHandler)System.Delegate.Combine( changeEvent, value ) ;
				}
				remove
				{
					changeEvent = ( System.EventHandler )System.Delegate.Remove( changeEvent, value ) ;
				}
			}
		#endregion public events
	}
}
