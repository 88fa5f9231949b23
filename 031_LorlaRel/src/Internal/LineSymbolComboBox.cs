/*
 * A combo box whose items are decimal index strings, each drawn as a preview of a line symbol
 * instead of as text. The constructor creates the helper, the symbol list and a bitmap viewer,
 * then calls initViewer once to build a layer holding one horizontal arc. The constructor adds no
 * items: UpdateItems fills the list and sizes the viewer, but only when the width or item height
 * has changed since its last run. For each item, doRender turns the value into an index, builds a
 * symbol for the current SymbolPart, picks the part of the arc to show, and copies the viewer's
 * bitmap into the item bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;

namespace Internal
{
	[ToolboxItemAttribute(false)]
	internal class LineSymbolComboBox : ComboBox
	{
		/// <summary>
		/// Routes the combo box's value and owner-draw requests to doValue and doRender, which the
		/// constructor attaches.
		/// </summary>
		private DRAROVEL_ComboBoxHelper
			helper ;
		private DRAROVEL_PredefinedLineSymbolList
			symbolList ;
		private DRAROVEL_ViewerBmp
			viewer ;
		/// <summary>
		/// Starts at 0 together with lastHeight, so the first UpdateItems call with a nonzero size
		/// rebuilds the list.
		/// </summary>
		private int
			lastWidth ;
		private int
			lastHeight ;
		private DRAROVEL_LayerVector
			layer ;
		/// <summary>
		/// Chooses both the item count in UpdateItems and the symbol and extent in doRender; the
		/// constructor sets TmV.ch9HLN9A6p. Setting it does not refill the list by itself, because
		/// UpdateItems returns early while the size is unchanged.
		/// </summary>
		private TmV
			symbolPart ;
		#region private privates
		// Inits symbol viewer control.
		internal void initViewer(
		)
			{
			viewer.RestrictedDrag = false ;
			layer = new DRAROVEL_LayerVector() ;
			layer.Name = "Symbol" ;
			layer.Open() ;

			// The arc runs from x -5 to 5 at y 0; doRender only swaps its symbol and the visible
			// window, so the shape is built once.
			DRAROVEL_Shape pl = layer.CreateShape(
				DRAROVEL_ShapeType.Arc, DRAROVEL_DimensionType.XY
			) ;
			pl.AddPart() ;
			pl.AddPoint(LorlaRel.NDK.__Global.GisPoint(-5,0)) ;
			pl.AddPoint(LorlaRel.NDK.__Global.GisPoint(5,0)) ;
			viewer.Add(layer) ;
			viewer.RecalcExtent() ;
			viewer.FullExtent() ;
			}


		// Renders tool.
		internal String doValue(
			object   __parameter0__,
			DRAROVEL_ComboBoxHelperValueEventArgs _parameters_
		)
			{
			// Passes the item value as both of the last two arguments, so the stored item keeps
			// the index string unchanged.
			string result = DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
				false,  'C',  DRAROVEL_ComboBoxHelperPosition.Bottom,  _parameters_.Value,
				_parameters_.Value
			) ;
		    return result;
			}


		// Event handler for renderer.
		internal void doRender(
			object   __parameter0__,
			DRAROVEL_ComboBoxHelperRenderEventArgs _parameters_
		)
			{
			var _e = _parameters_;
 			string sdf ;
			DRAROVEL_Extent ee ;
			Color color ;
			int idx_sym ;

			ee = new DRAROVEL_Extent();

			// Values come from UpdateItems as "0", "1", ..., so this gives the symbol index for
			// the item.
			idx_sym = LorlaRel.RTL.__Global.StrToInt(_e.Value ) ;

			switch( SymbolPart )
				{
				case TmV.chJ94r:
						{
						// Index 0 yields a bare "&" with no PrepareSymbol call. The TmV.ch9HLN9A6p
						// case always calls PrepareSymbol, passing 0 for the other two arguments.
						if( idx_sym == 0 )
							sdf = new string('&',1);
						else
							sdf = "&"+symbolList.PrepareSymbol( idx_sym, 1, 0 );

						layer.Params.Line.Symbol = LorlaRel.NDK.__Global.SymbolList().Prepare(sdf);
						// The window x -6 to -2.5 shows only the left end of the arc at -5, while
						// the middle case shows -5.5 to 5.5 (the whole arc) and the last case
						// shows 2.5 to 8 (the right end). A height of ±0.001 keeps the view a thin
						// strip.
						ee = LorlaRel.NDK.__Global.GisExtent(-6,-1E-3, -2.5, 1E-3) ;
						break;
						}
				case TmV.ch9HLN9A6p:
						{
						sdf = "&"+symbolList.PrepareSymbol( 0,  idx_sym,  0 );
						layer.Params.Line.Symbol = LorlaRel.NDK.__Global.SymbolList().Prepare(sdf);
						ee = LorlaRel.NDK.__Global.GisExtent(-5.5,-1E-3, 5.5, 1E-3) ;
				  		break;
						}
				case TmV.ch9Ie0zh:
						{
						if( idx_sym == 0 )
							sdf = new string('&',1);
						else
							sdf = "&"+symbolList.PrepareSymbol( 0, 1, idx_sym );

						layer.Params.Line.Symbol = LorlaRel.NDK.__Global.SymbolList().Prepare(sdf);
						ee = LorlaRel.NDK.__Global.GisExtent(2.5,-1E-3, 8, 1E-3) ;
					    break;
						}
				default:
					break;
				}

			// For any other SymbolPart this applies the default-constructed extent.
			viewer.VisibleExtent = ee ;

			// draw background
			if( ( DRAROVEL_ComboBoxHelperState.Selected & _e.State ) != 0 )
			  	color = System.Drawing.SystemColors.Highlight ;
			else
			  	color = this.BackColor ;

			viewer.Color = DRAROVEL_Color.FromARGB(color.A, color.R, color.G, color.B);
			viewer.Draw() ;
			// The bitmap is drawn at the item's top-left corner; UpdateItems sized it to the
			// control width by ItemHeight.
			_e.Graphics.DrawImage( viewer.Bitmap as Bitmap, _e.Bounds.X, _e.Bounds.Y ) ;
			}
		#endregion
		public LineSymbolComboBox(
			) 
			:
			base()
			{

			helper = new DRAROVEL_ComboBoxHelper( this, "", 0, null ) ;
			this.helper.ValueEvent += doValue;
			this.helper.RenderEvent += doRender;
			

			symbolList = new DRAROVEL_PredefinedLineSymbolList( ) ;

			viewer = new DRAROVEL_ViewerBmp();
			viewer.Color = DRAROVEL_Color.None;

			// Default
			symbolPart = TmV.ch9HLN9A6p ;

			lastWidth = 0 ;
			lastHeight = 0 ;

	        // Init symbol viewer control.
			initViewer (
			     ) ;
			}


		// Detects change in Width and Height of the combobox
		public void UpdateItems(
		)
		{
			{
			int last_selected, IDX_count =0 ;

			if( (lastWidth == this.Width ) && ( lastHeight == this.ItemHeight))
				return ;

			lastWidth = this.Width ;
			lastHeight = this.ItemHeight ;

			viewer.SetSize( lastWidth, lastHeight ) ;

			last_selected = this.SelectedIndex ;
			// No selection (-1) becomes 0, so after a rebuild the first item is selected.
			if(last_selected < 0) last_selected = 0;

			switch( SymbolPart )
					{
					  case TmV.chJ94r :
							{
							 IDX_count =  symbolList.StartCount;
							 break;
							}
					  case TmV.ch9HLN9A6p :
							{
							 IDX_count =  symbolList.LineCount;
							 break;
							}
					  case TmV.ch9Ie0zh :
							{
							 IDX_count =  symbolList.EndCount;
							 break;
							}
				   default:
					break;
					}

			this.BeginUpdate();

			this.Items.Clear();
			// Each value passed is the current Items.Count, which starts at 0 after Clear.
			for( int j_end = IDX_count - 1, j = 0 ; j <= j_end ; ++j)
				{
				this.helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
									false,  'C',  DRAROVEL_ComboBoxHelperPosition.Bottom,  LorlaRel.RTL.__Global.IntToStr( this.Items.Count ),
									LorlaRel.RTL.__Global.IntToStr( this.Items.Count  )
								   ) );
				}
			this.EndUpdate();

			// If the new list is shorter than the old selection index, the last item is selected.
			if( last_selected >= this.Items.Count ) last_selected = this.Items.Count - 1;
			this.SelectedIndex = last_selected;
			}
		}


		// Prepare symbol definition based on current setting.
		public string PrepareSymbol(
			int type_start,
			int type_line,
			int type_end)
		{
			string result = symbolList.PrepareSymbol(type_start, type_line, type_end);
			return result;
		}

		public TmV SymbolPart{get{return symbolPart;}
	 		set{symbolPart = value;}
	   }
	}
}
