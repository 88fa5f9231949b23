using System;
using System.Windows.Forms;
using System.Drawing;

using System.ComponentModel;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   <para>
	///     Control for the bevel for visual containers.
	///   </para>
	///   <para>
	///     Control para obramowania dla kontenerów.
	///   </para>
	/// </summary>
	[ToolboxItem( false )]
	public class DRAROVEL_Bevel : Control
	{
		#region Protected

			/// <inheritdoc/>
			protected override void OnPaint( PaintEventArgs _e )
			{
				Graphics graph = _e.Graphics;
				Rectangle rectangle = this.ClientRectangle;
				Border3DStyle style = Border3DStyle.SunkenOuter;
				// Only a 2-pixel-high sunken line is drawn along the top edge, whatever the
				// control's height, so the bevel reads as a horizontal separator.
				ControlPaint.DrawBorder3D(graph, rectangle.Left, rectangle.Top, rectangle.Width, 2, style);
				base.OnPaint( _e );
			}

			/// <inheritdoc/>
			protected override void Dispose(bool _disposing)
			{
				if (_disposing && (components != null))
				{
					components.Dispose();
				}
				base.Dispose( _disposing );
			}
		#endregion

		#region Private
		internal System.ComponentModel.Container components = null;
		internal TBevelShape shape;
		internal void InitializeComponent()
		{
		}

		#endregion

		/// <summary>
		///   <para>
		///      Create an instance of object.
		///   </para>
		///   <para>
		///      Tworzy instancję obiektu.
		///   </para>
		/// </summary>
		public DRAROVEL_Bevel() : base()
		{
			// This call is required by the Win Forms Designer.

		
			InitializeComponent();
			 
			// ResizeRedraw repaints the whole client area on resize; without it the line keeps its
			// old width when the control grows.
			SetStyle( ControlStyles.ResizeRedraw, true );
		  
			// Double buffering avoids flicker when the border is repainted.
			SetStyle( ControlStyles.DoubleBuffer, true ); 

		}
		/// <summary>
		/// <para>
		/// Constructor,
		/// </para>
		/// </summary>
		/// <param name="_obj">
		///   unused
		/// </param>
		public DRAROVEL_Bevel( Object _obj ) : base()
		{
			// This call is required by the Win Forms Designer.
		
			InitializeComponent();
			 
			SetStyle( ControlStyles.ResizeRedraw, true );
		  
			SetStyle( ControlStyles.DoubleBuffer, true ); 

		}

		/// <summary>
		///   <para>
		///     Get or set shape method for the bevel control.
		///   </para>
		///   <para>
		///     Metoda pobierająca lub ustawiająca kształt kontrolki obramowania.
		///   </para>
		/// </summary>
		public TBevelShape Shape
		{
		  get
		  {
			return shape;
		  }
		  set
		  {
			// The shape is only stored; OnPaint ignores it and always draws the same sunken line.
			shape = value;
		  }
		}

	}

}
