/*
 * Shows a grid of colour swatches drawn into one cached bitmap and lets a click pick a colour from
 * it. AddColor appends to the colour list and marks the bitmap stale. OnPaint rebuilds the bitmap
 * through DrawSamples only while it is stale, then blits it. OnMouseUp checks the clicked pixel
 * with IsOnSample, reads the colour back from the bitmap, stores it as the selected colour and
 * raises ColorChanged.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace Internal {
	/// <summary>
	/// Component for displaying or editing color.
	/// </summary>
	[global::System.ComponentModel.ToolboxItem( false )]
	internal class ColorPalette : System.Windows.Forms.Control
	{ 
		#region private
			/// <summary>
			/// Swatch colours in drawing order; DrawSamples lays them out top to bottom, then
			/// column by column.
			/// </summary>
			private LorlaRel.RTL.TList<LorlaRel.NDK.DRAROVEL_Color> colors ;
			/// <summary>
			/// Set false by AddColor so the next paint redraws the bitmap; DrawSamples sets it true
			/// when it finishes.
			/// </summary>
			private bool  bitmapReady ;
			/// <summary>
			/// Cached image of all swatches, created at the control size on the first DrawSamples
			/// and reused by later calls.
			/// </summary>
			private System.Drawing.Bitmap  bitmap ;
			private int  sampleWidth ;
			private int  sampleHeight ;
			private LorlaRel.NDK.DRAROVEL_Color  selectedColor ;
			private System.EventHandler  changeEvent ;
			internal LorlaRel.NDK.DRAROVEL_Color GetColor(			
			)
			{
				LorlaRel.NDK.DRAROVEL_Color result = selectedColor; // return
				 return result ;
			}
			
			internal bool IsOnSample(			
				int _x, 
				int _y
			)
			{
				bool result = true ; // return
				System.Drawing.Color pixel ;
				// A point outside the bitmap is never on a sample.
				if ( _x < 0 || _y < 0 || _x >= bitmap.Width || _y >= bitmap.Height )
				  return false ;

				pixel = bitmap.GetPixel( _x, _y ) ;
				// DrawSamples clears the background to ButtonFace, so a pixel of exactly that
				// colour counts as a gap between swatches.
				if ( pixel.A == System.Drawing.SystemColors.ButtonFace.A && pixel.R == System.Drawing.SystemColors.ButtonFace.R && pixel.G == System.Drawing.SystemColors.ButtonFace.G && pixel.B == System.Drawing.SystemColors.ButtonFace.B ) 
				  result = false ;

				return result ;
			}
			
			internal void DrawSamples(			
			)
			{
				if ( bitmap is null ) 
					bitmap = new System.Drawing.Bitmap( Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb ) ;

				System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage( bitmap ) ;
				try
				{
					    graphics.Clear( System.Drawing.SystemColors.ButtonFace );
						System.Int32 left = 0;
						System.Int32 top;
						System.Int32 x;
						System.Int32 row = 0;
						System.Int32 i;
						// Layout example: with 16x16 swatches, a 5px gap and Height 60, swatches
						// go at top 0, 21 and 42. The fourth would end at 63 + 16 = 79 > 60, so it
						// starts a new column at left 21, top 0.
						System.Int32 last = colors.Count - 1;
						for (i = 0; i <= last; i++ ){
							top = row * ( sampleHeight + 5 ) ;
							if( top + sampleHeight > Height )
							{
								   left = left + sampleWidth + 5 ;
								   row = 0 ;
								   top = 0 ;
							}

							// Right-to-left parents mirror the columns. For example, Width 100,
							// left 0 and sample width 16 give x = 100 - 0 - 16 - 1 = 83.
							if( Parent.RightToLeft == System.Windows.Forms.RightToLeft.Yes )
								x = Width - left - sampleWidth - 1 ;
							else    
								x = left ;

							graphics.FillRectangle( 
								   new System.Drawing.SolidBrush(
									   System.Drawing.Color.FromArgb( 
											colors[ i ].R, 
											colors[ i ].G, 
											colors[ i ].B 
									   )
								   ),
								   new System.Drawing.Rectangle( x, top, sampleWidth, sampleHeight)
								) ;

							graphics.DrawRectangle( 
								 new System.Drawing.Pen( System.Drawing.Color.Black ),
								 new System.Drawing.Rectangle(x, top, sampleWidth, sampleHeight)
							) ;
							// After a column wrap, row is 0 here, so the next swatch goes at top
							// sampleHeight + 5.
							row++ ;
					    }
				}
				finally 
				{
					graphics.Dispose() ;
				}

				bitmapReady = true ;
			}

			protected override void OnMouseUp(
				System.Windows.Forms.MouseEventArgs e
			)
			{
				ColorPalette self = this;
				if ( !self.IsOnSample( e.X, e.Y ) )  return ;
				// The selected colour is the bitmap pixel under the cursor, not an entry of the
				// colors list.
				System.Drawing.Color pixel = bitmap.GetPixel( e.X, e.Y ) ;
				selectedColor = LorlaRel.NDK.DRAROVEL_Color.FromRGB( pixel.R, pixel.G, pixel.B ) ;
				if ( changeEvent != null )
					 changeEvent( this, new System.EventArgs() ) ;
			}
			
			protected override void OnPaint(			
				System.Windows.Forms.PaintEventArgs e
			)
			{
				ColorPalette self = this;
				// Rebuilds the swatch image only after AddColor has marked it stale.
				if ( !bitmapReady )  self.DrawSamples() ;
				e.Graphics.DrawImage( bitmap, 0, 0 ) ;
			}
		#endregion Private

		#region public
			/// <summary>
			/// Control constructor.
			/// </summary>
			public  ColorPalette(
			)
			{
				dz.M7xdy9o0nyDgeRAAAy() ;
				gSk.t6mT() ;
				DoubleBuffered = true ;
				sampleWidth = 16 ;
				sampleHeight = 16 ;
				colors = new LorlaRel.RTL.TList<LorlaRel.NDK.DRAROVEL_Color>() ;
			}
			
			/// <summary>
			/// Set color sample size.
			/// </summary>
			/// <param name="_width">
			/// sample width</param>
			/// <param name="_height">
			/// sample height</param>
			public  void SetSampleSize(
				int _width, 
				int _height
			)
			{
				// The new size does not mark the bitmap stale; it is used the next time
				// DrawSamples runs.
				sampleWidth = _width ;
				sampleHeight = _height ;
			}
			
			/// <summary>
			/// Add new color sample.
			/// </summary>
			/// <param name="_value">
			/// color structure</param>
			public  void AddColor(
				LorlaRel.NDK.DRAROVEL_Color _value
			)
			{
				colors.Add( _value ) ;
				bitmapReady = false ;
			}
			
			/// <summary>
			/// Clear all color samples.
			/// </summary>
			public  void ClearColors(			
			)
			{
				// Only the list is emptied. bitmapReady is left as it is, so the cached image is
				// redrawn only after a later AddColor.
				colors.Clear() ;
			}
		#endregion Public

		#region public properties
			/// <summary>
			/// Color.
			/// </summary>
			public LorlaRel.NDK.DRAROVEL_Color Color
			{
				get
				{
					ColorPalette self = this;
					return self.GetColor() ;
				}
			}
		#endregion Public properties

		#region public events
			/// <summary>
			/// Color changed.
			/// </summary>
			public event System.EventHandler ColorChanged
			{
				add
				{
					// Handlers are kept in changeEvent, which OnMouseUp invokes after each pick.
					changeEvent = (System.EventHandler)System.Delegate.Combine( changeEvent, value ) ;
				}
				remove
				{
					changeEvent = (System.EventHandler)System.Delegate.Remove( changeEvent, value ) ;
				}
			}
		#endregion public events
	}
}
