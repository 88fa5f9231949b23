using System;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK ;
using LorlaRel.RTL ;

namespace LorlaRel.NDK.WinForms
{
	/// <summary> 
	/// Color button
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class DRAROVEL_ColorPreview : Control
	{
		private Int32 cellSize_ ;
		private DRAROVEL_Color color_ ;
		private bool dialog_ ;
		private EventHandler dialogChange_ ;

		#region internal routines

		// CellSize
		internal Int32 getCellSize()
		{
			return cellSize_;
		}
		internal void  setCellSize( Int32 _value )
		{
			// Values below 2 are ignored and the previous cell size is kept.
			if ( _value < 2 )
				return ;

			cellSize_ = _value;
			Invalidate() ;
		}

		// Color
		internal DRAROVEL_Color getColor()
		{
			return color_;
		}
		internal void  setColor( DRAROVEL_Color _value )
		{
			color_ = _value;
			Invalidate() ;
		}
		#endregion

		#region events

		/// <summary>
		///  Called when user clicks in control window
		/// </summary>
		protected override void OnClick( System.EventArgs _e )
		{
			if ( !Dialog )
				return ;
			LorlaRel.NDK.PVL.DRAROVEL_ControlColor dlg =
				new LorlaRel.NDK.PVL.DRAROVEL_ControlColor( this );

			// The dialog reports back through this callback, so Color and DialogChange change only
			// when the result is OK and never on cancel.
			System.Action<LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult> _onclose = ( _modal_result ) =>
			{
				if ( _modal_result == LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK )
				{
					Color = dlg.Color;
					// DialogChange is raised only for changes made through the dialog; setting
					// Color in code never raises it.
					if ( dialogChange_!=null) dialogChange_( this, _e ) ;
				}
			};

			dlg.Execute( Color, _onclose ) ;
		}

		/// <summary>
		///  Called when paint is needed
		/// </summary>
		protected override void OnPaint( PaintEventArgs _e )
		{
			__Global.draw_color( _e.Graphics, color_,
								new Rectangle( 0, 0, Width, Height ),
								cellSize_, Enabled ) ;

			Pen pen ;
			if ( Enabled )
				pen = new Pen( System.Drawing.Color.Black ) ;
			else
				pen = new Pen( System.Drawing.Color.FromArgb( 0x88, 0x88, 0x88 ) ) ;
			// The rectangle is drawn at Width-1 and Height-1 so that the right and bottom edges
			// stay inside the client area.
			_e.Graphics.DrawRectangle( pen,
									   0,
									   0,
									   Width-1,
									   Height-1  ) ;
			pen.Dispose() ;
		}
		#endregion


		/// <summary>
		/// Initializes a new instance of the DRAROVEL_ColorPreview class.
		/// </summary>
		public DRAROVEL_ColorPreview() : base()
		{
			// Double buffering avoids flicker, because every change to the colour or cell size
			// invalidates and repaints the whole control.
			DoubleBuffered = true ;

			cellSize_ = 8 ;
			color_ = DRAROVEL_Color.White;
			dialog_ = true ;
		}

		///<summary>
		///  Color value.
		/// </summary>
		public DRAROVEL_Color Color
		{
			get
			{
				return getColor();
			}
			set
			{
				setColor( value );
			}
		}

		/// <summary>
		///  If true, a click opens the color dialog.
		/// </summary>
		public bool Dialog
		{
			get
			{
				return dialog_;
			}
			set
			{
				dialog_ = value ;
			}
		}

		///<summary>
		///  Preview cell size.
		/// </summary>
		public Int32 CellSize
		{
			get
			{
				return getCellSize() ;
			}
			set
			{
				setCellSize( value );
			}
		}

		/// <summary>
		///  Raised when the color was changed with the dialog.
		/// </summary>
		public event EventHandler DialogChange
		{
			add
			{
				dialogChange_ += value ;
			}
			remove
			{
				dialogChange_ -= value ;
			}
		}

	}
}
