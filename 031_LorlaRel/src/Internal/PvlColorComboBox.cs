/*
 * Provides a colour picker drop-down built on an owner-drawn WinForms combo box. Its rows are
 * preset colours, followed by fixed bottom rows for by-renderer, custom colour and by-field
 * choices. Fill relies on the native control made in doCreate and counts the fixed rows in
 * bottomItemsCount. fset_Value and onIdle each turn a parameter text into a row, insert it just
 * above those fixed rows and select it. onIdle runs on every selection change and, for the custom
 * and field rows, opens a colour or field dialog whose result is collected in a ModalState.
 * localDrawItem paints each row from its '|'-separated text, and lastValue keeps the previous
 * value so the colour dialog can start from it.
 */
namespace Internal
{
using System;
using LorlaRel.NDK;
using LorlaRel.NDK.PVL;
using LorlaRel.RTL;

    internal class PvlColorComboBox
        : PvlComboBoxBase,
          IGIS_PvlColorComboBox
    {
      /// <summary>
      /// Creates the native combo box and wires it up. DropDownList stops free typing, so every
      /// value comes from a row. OwnerDrawFixed hands all row painting to localDrawItem.
      /// SelectedValueChanged routes each selection change into onIdle. The parent is set last,
      /// from the context's native parent, once the control is fully configured.
      /// </summary>
      protected internal override void doCreate( DRAROVEL_PvlContext  _context )
      {
         fnative_control  = new System.Windows.Forms.ComboBox() ;
         ( fnative_control as System.Windows.Forms.ComboBox   ).IntegralHeight = false;
         ( fnative_control as System.Windows.Forms.ComboBox   ).DropDownStyle  = System.Windows.Forms.ComboBoxStyle.DropDownList;
         ( fnative_control as System.Windows.Forms.ComboBox   ).DrawMode       = System.Windows.Forms.DrawMode     .OwnerDrawFixed;
         ( fnative_control as System.Windows.Forms.ComboBox   ).MaxDropDownItems = 5;
         ( fnative_control as System.Windows.Forms.ComboBox   ).DrawItem        += new System.Windows.Forms.DrawItemEventHandler( localDrawItem );
         ( fnative_control as System.Windows.Forms.ComboBox   ).SelectedValueChanged += new EventHandler( fSelectedValueChanged );
         ( fnative_control as System.Windows.Forms.Control    ).Parent          = _context.NativeParent as System.Windows.Forms.Control;

      }

      /// <summary>
      /// Reacts to the row just chosen. If it is the field or custom row, a dialog is run and its
      /// result is read back from x.val. That result is parsed, and only an ARGB or FIELD parameter
      /// becomes a new row; anything else leaves the list unchanged.
      /// </summary>
      protected internal override void  onIdle( System.Object _sender )
      {
         ModalState x ;
         string func = null ;
         string value = null ;
         string name = null ;
         DRAROVEL_Color color ;
         System.Action<DRAROVEL_PvlModalResult> modalResult;

         // A fresh ModalState per call keeps the dialog references and the result of this
         // selection apart from earlier ones. Its val stays null unless a dialog callback sets it.
         x = new ModalState() ;
         if (fget_Value() == "FIELD")
         { // Select fields
            x.frmf = new DRAROVEL_ControlFieldFactor( Context.NativeParent ) ;
            // A null field list counts the same as an empty one, and both abort with an error
            // before the dialog is filled.
            if ( fieldNames is not null ? fieldNames.Count == 0 : true )
            {
                throw new EGIS_Exception(LorlaRel.NDK.__Global._rsrcna(LorlaRel.NDK.__Global.GIS_RS_ERR_FIELDFACTOR_NOFIELDS), "", 0) ;
            }
            x.frmf.FillFields( fieldNames ) ;
            x.frmf.FillUnits( DRAROVEL_FieldFactorUnitsType.NoScale ) ;

            x.frmf.FillFields( fieldNames ) ;
            x.frmf.FillUnits( DRAROVEL_FieldFactorUnitsType.NoScale ) ;

            // The callback stores the chosen field in x.val only when the dialog closes with OK.
            modalResult = x.onFieldFactorClose;
            x.frmf.Execute(modalResult); ;
         }
         else if (fget_Value() == "CUSTOM")
         { // Select color
            x.frmc = new DRAROVEL_ControlColor(Context.NativeParent);

            // The colour dialog starts from the previously selected value. colorFromParam returns
            // gray when that value is not an ARGB parameter.
            color = PvlColorComboBox.colorFromParam(lastValue);
            modalResult = x.onColorClose;
            x.frmc.Execute(color, modalResult );
         }

         // Splits the dialog result into function, value and name parts. Only the function and
         // value are used to build the new row.
         LorlaRel.NDK.__Global.SplitParamAsText( x.val, ref func, ref value, ref name ) ;
         if ( func == "ARGB" )
         {
            // Lru placement is used for both colour and field results, the same as for field
            // values in fset_Value.
            x.val = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem( false, 'c', DRAROVEL_PvlComboBoxHelperPosition.Lru, value, x.val ) ;
         }
         else if ( func == "FIELD" )
         {
            x.val = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem( false, 'f', DRAROVEL_PvlComboBoxHelperPosition.Lru, value, x.val ) ;
         }
         else
         {
            x.val = "" ;
         }
         // The new row goes just above the fixed bottom rows. For example, with 10 colours plus
         // the custom and field rows, Count is 12 and bottomItemsCount is 2, so the row is
         // inserted at index 10 and index 13-1-2 = 10 is selected.
         if (!( LorlaRel.RTL.__Global.IsStringEmpty( x.val ) ))
         {
            ( fnative_control as System.Windows.Forms.ComboBox ).Items.Insert( ( fnative_control as System.Windows.Forms.ComboBox ).Items.Count - bottomItemsCount, x.val ) ;
            ( fnative_control as System.Windows.Forms.ComboBox ).SelectedIndex = ( fnative_control as System.Windows.Forms.ComboBox ).Items.Count - 1 - bottomItemsCount ;
         }
         // Recorded after any insertion, so the next custom dialog starts from whatever is now
         // selected.
         lastValue = fget_Value();
      }

      protected internal void  fSelectedValueChanged( System.Object sender ,
                                                           System.EventArgs e
                                                           )
      {
         // Every selection change, including the ones made in code by Fill, fset_Value and onIdle
         // itself, is funnelled into onIdle.
         onIdle( inCombo ) ;
      }

      protected internal void  localDrawItem( System.Object sender ,
                                                    System.Windows.Forms.DrawItemEventArgs e
                                                    )
      {
         string[] item;
         string func;
         string param;
         string name;
         System.Drawing.StringFormat st;
         System.Drawing.Rectangle rect;
         byte _A;
         byte _R;
         byte _G;
         byte _B;
         System.Drawing.SizeF size;
         string prefix = null;
         string part = null;
         string suffix = null;

         // Index -1 means there is no item to paint, for example an empty selection box, so
         // nothing is drawn.
         if ( e.Index == -1 )
         {
            return ;
         }
         // Expects the item text to have at least three '|'-separated parts. The first character
         // of part one is dropped to get the row kind, part two is the visible label and part
         // three is the stored value.
         item = ( fnative_control as System.Windows.Forms.ComboBox   ).Items[ e.Index ].ToString().Split(new char[] { '|' }) ;
         func = item[ 0 ].Substring( 1 ) ;
         param = item[ 1 ] ;
         name = item[ 2 ] ;
         st = new System.Drawing.StringFormat();
         // In right-to-left layout, text is aligned to the far edge.
         if ( ( fnative_control as System.Windows.Forms.ComboBox ).RightToLeft == System.Windows.Forms.RightToLeft.Yes )
         {
            st.Alignment = System.Drawing.StringAlignment.Far;
         }
         else
         {
            st.Alignment = System.Drawing.StringAlignment.Near ;
         }
         System.Drawing.Graphics graphics = e.Graphics ;
         // Clears the row with the background for its current state, such as selected or normal,
         // before anything is drawn on it.
         graphics.FillRectangle( new System.Drawing.SolidBrush( e.BackColor ) , e.Bounds ) ;
         System.Drawing.RectangleF textRect ;
         // The colour row kinds draw a square swatch followed by the label.
         if ( String.Equals(func, "cT") || String.Equals(func, new string('c', 1)) || String.Equals(func, "cL"))
         {
            // Builds the swatch square, inset by 1 pixel at the top-left and 4 pixels shorter than
            // the row. For example, bounds of 100x20 at (0,0) give a 16x16 square at (1,1), which
            // moves to X = 1+100-16-4 = 81 in right-to-left layout.
            rect = e.Bounds;
            rect.X = rect.X + 1;
            rect.Y = rect.Y + 1;
            rect.Height = rect.Height - 4;
            if ((fnative_control as System.Windows.Forms.ComboBox).RightToLeft == System.Windows.Forms.RightToLeft.Yes)
            {
               rect.X = rect.X + rect.Width - rect.Height - 4;
            }
            rect.Width = rect.Height;
            // Parses the stored value part to get the ARGB value. Only the colour branches
            // call this, so field and text rows never reach the hex parse.
            PvlColorComboBox.splitColor(name, out _A, out _R, out _G, out _B);
            // A disabled row shows a plain gray swatch instead of its colour.
            if ((e.State & System.Windows.Forms.DrawItemState.Disabled) != 0)
            {
               graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Gray), rect);
               graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Gray), rect);
            }
            else
            {
               LorlaRel.NDK.PVL.__Global.draw_color(e.Graphics, DRAROVEL_Color.FromARGB(_A, _R, _G, _B), rect, 4, true);
               graphics.DrawRectangle(new System.Drawing.Pen(e.ForeColor), rect);
            }
            // The label sits 5 pixels past the swatch, on the side set by the layout direction,
            // and is centred vertically in the row.
            size = graphics.MeasureString( param , e.Font ) ;
            if ( ( fnative_control as System.Windows.Forms.ComboBox   ).RightToLeft == System.Windows.Forms.RightToLeft.Yes )
            {
               textRect = new System.Drawing.RectangleF( rect.Left - 5 - size.Width, e.Bounds.Top + LorlaRel.RTL.__Global.RoundS( e.Bounds.Height - size.Height ) / 2, size.Width , size.Height ) ;
            }
            else
            {
               textRect = new System.Drawing.RectangleF( rect.Right + 5, e.Bounds.Top + LorlaRel.RTL.__Global.RoundS( e.Bounds.Height - size.Height ) / 2, size.Width , size.Height ) ;
            }
            graphics.DrawString( param , e.Font , new System.Drawing.SolidBrush( e.ForeColor ) , textRect , st) ;
         }
         else if ( String.Equals( func, new string( 'f', 1 ) ) )
         {
            // Field rows show only the middle part of the label's parameter text, falling back to
            // its first part when the middle part is empty.
            LorlaRel.NDK.__Global.SplitParamAsText( param, ref prefix, ref part, ref suffix ) ;
            if (LorlaRel.RTL.__Global.IsStringEmpty(part))
            {
                part = prefix;
            }
            size = graphics.MeasureString( part, e.Font );
            if ( ( fnative_control as System.Windows.Forms.ComboBox   ).RightToLeft == System.Windows.Forms.RightToLeft.Yes )
            {
               textRect = new System.Drawing.RectangleF( e.Bounds.Left + e.Bounds.Width - 4 - size.Width, e.Bounds.Top + LorlaRel.RTL.__Global.RoundS( e.Bounds.Height - size.Height ) / 2, size.Width , size.Height ) ;
            }
            else
            {
               textRect = new System.Drawing.RectangleF( e.Bounds.Left + 4, e.Bounds.Top + LorlaRel.RTL.__Global.RoundS( e.Bounds.Height - size.Height ) / 2, size.Width , size.Height ) ;
            }
            graphics.DrawString( part , e.Font, new System.Drawing.SolidBrush( e.ForeColor ) , textRect , st ) ;
         }
         else
         {
            // Any other row kind, such as the renderer, custom and field command rows, is drawn as
            // plain text with 4 pixels of padding.
            size = graphics.MeasureString( param , e.Font ) ;
            if ( ( fnative_control as System.Windows.Forms.ComboBox ).RightToLeft == System.Windows.Forms.RightToLeft.Yes )
            {
               textRect = new System.Drawing.RectangleF( e.Bounds.Left + e.Bounds.Width - 4 - size.Width, e.Bounds.Top + LorlaRel.RTL.__Global.RoundS( e.Bounds.Height - size.Height ) / 2, size.Width , size.Height ) ;
            }
            else
            {
               textRect = new System.Drawing.RectangleF( e.Bounds.Left + 4, e.Bounds.Top + LorlaRel.RTL.__Global.RoundS( e.Bounds.Height - size.Height ) / 2, size.Width , size.Height ) ;
            }
            graphics.DrawString( param, e.Font, new System.Drawing.SolidBrush( e.ForeColor ) , textRect , st ) ;
         }
      }

      /// <summary>
      /// Shows an externally set value by inserting it as a row above the fixed bottom rows and
      /// selecting it. RENDERER and ARGB values use Top placement, while FIELD values use Lru. An
      /// unknown function, or any exception while parsing, adds no row, but lastValue is still
      /// refreshed from the current selection.
      /// </summary>
      protected internal override void  fset_Value( string value )
      {
         string func = null;
         string param = null;
         string name = null;
          string val;

         try
         {
             LorlaRel.NDK.__Global.SplitParamAsText(value, ref func, ref param, ref name);
             if ( func == "RENDERER" )
             {
                 val = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem( false, 'r', DRAROVEL_PvlComboBoxHelperPosition.Top, param, value ) ;
            }
            else if ( func == "ARGB" )
            {
                 val = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem( false, 'c', DRAROVEL_PvlComboBoxHelperPosition.Top, param, value ) ;
            }
            else if ( func == "FIELD" )
            {
                 val = LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem( false, 'f', DRAROVEL_PvlComboBoxHelperPosition.Lru, param, value ) ;
            }
             else
                 val = "";
         }
         catch (Exception )
         {
             val = "" ;
         }
         if (!(LorlaRel.RTL.__Global.IsStringEmpty(val)))
         {
             ( fnative_control as System.Windows.Forms.ComboBox ).Items.Insert( ( fnative_control as System.Windows.Forms.ComboBox ).Items.Count - bottomItemsCount, val ) ;
             ( fnative_control as System.Windows.Forms.ComboBox ).SelectedIndex = ( fnative_control as System.Windows.Forms.ComboBox ).Items.Count - 1 - bottomItemsCount ;
         }
         lastValue = fget_Value();
      }

      /// <summary>
      /// Fills the list with the default colour list, which is freed in the finally block even if
      /// filling throws.
      /// </summary>
      public void  Fill( bool   fields ,
                         bool   showByRenderer
                         )
      {
         LorlaRel.RTL.TStringList colors = LorlaRel.NDK.PVL.__Global.PrepareComboBoxColorsList();
         try
         {
            Fill( fields, showByRenderer, colors);
         }
         finally
         {
            object obj = colors;
            LorlaRel.RTL.__Global.FreeObject( ref obj );
         }
      }

      /// <summary>
      /// Adds each colour row in list order, then the fixed bottom rows in this order: by renderer
      /// (optional), custom (always) and by field (optional). Every fixed row raises
      /// bottomItemsCount, which later insertions use to stay above them. Selecting index 0 at the
      /// end also raises the selection change that runs onIdle.
      /// </summary>
      public void  Fill( bool   fields ,
                         bool   showByRenderer ,
                         LorlaRel.RTL.TStringList colors
                         )
      {
         int i;

         for (i = 0; i < colors.Count; i++)
         {
             addColor( colors[ i ] );
         }
         if ( showByRenderer )
         {
             ( fnative_control as System.Windows.Forms.ComboBox ).Items.Add( LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem( false, 'r', DRAROVEL_PvlComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYRENDERER, "RENDERER" ) ) ;
            bottomItemsCount++;
         }
         ( fnative_control as System.Windows.Forms.ComboBox ).Items.Add( LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem( true, 'C', DRAROVEL_PvlComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...", "CUSTOM" ) ) ;
         bottomItemsCount++;
         if ( fields )
         {
            ( fnative_control as System.Windows.Forms.ComboBox ).Items.Add( LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem( true, 'C', DRAROVEL_PvlComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYFIELD + "...", "FIELD" ) ) ;
            bottomItemsCount++;
         }
         ( fnative_control as System.Windows.Forms.ComboBox ).SelectedIndex = 0 ;
      }

      public override void  SetFocus()
			{
         ( fnative_control as System.Windows.Forms.ComboBox   ).Focus();
			}

      /// <summary>
      /// Returns the shared MetaClass singleton instead of creating a new instance on each call.
      /// </summary>
      public override PvlBaseControl.MetaClass GetMetaClass()
      {
          return MetaClass.Instance;
      }

      public PvlColorComboBox(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : base(_context)
      {

      }

      /// <summary>
      /// Type descriptor for this control: it reports the runtime type and builds new instances for
      /// a given context.
      /// </summary>
      public class MetaClass : PvlComboBoxBase.MetaClass
      {
          public static readonly MetaClass Instance = new MetaClass();

          protected internal MetaClass()
          {
          }

          public override Type ActualType()
          {
             return typeof( PvlColorComboBox );
          }

          public override object @new( DRAROVEL_PvlContext  _context )
          {
             return new PvlColorComboBox(_context );
          }
      }

      /// <summary>
      /// Previous value of the control, used only to seed the custom colour dialog in onIdle.
      /// </summary>
      private String lastValue;

      /// <summary>
      /// Holds the dialogs opened by one onIdle call and the parameter text their close callbacks
      /// produce.
      /// </summary>
      internal sealed class ModalState
      {
         public string val;
         public DRAROVEL_ControlFieldFactor frmf;
         public DRAROVEL_ControlColor frmc;

         /// <summary>
         /// On OK, stores the chosen field name as a FIELD parameter with an empty name part. On
         /// any other result, val is left as it was.
         /// </summary>
         public void onFieldFactorClose(LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult _modal_result)
         {
            if ( _modal_result != LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK )
            {
               return;
            }
                    val = frmf.cmbFields.Text;
            val = LorlaRel.NDK.__Global.ConstructParamAsText( "FIELD", val, "" ) ;
         }

         /// <summary>
         /// On OK, stores the colour as an ARGB parameter holding exactly 8 hex digits. For
         /// example, opaque red 0xFFFF0000 becomes FFFF0000.
         /// </summary>
         public void onColorClose(LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult _modal_result)
         {
            if ( _modal_result != LorlaRel.NDK.PVL.DRAROVEL_PvlModalResult.OK )
            {
               return;
            }
                    val = LorlaRel.RTL.__Global.IntToHex((int)frmc.Color.ARGB, 8);
            val = LorlaRel.NDK.__Global.ConstructParamAsText("ARGB", val, "");
         }
      }

      /// <summary>
      /// Turns a parameter text into a colour. Only an ARGB function is parsed, by prefixing its
      /// value with '$' before StrToInt64; every other function gives gray.
      /// </summary>
      internal static DRAROVEL_Color colorFromParam( String _str )
      {
         string func = null;
         string value = null;
         string name = null;
         DRAROVEL_Color result ;

         LorlaRel.NDK.__Global.SplitParamAsText( _str, ref func, ref value, ref name );
         if ( func == "ARGB" )
         {
            result = DRAROVEL_Color.FromARGB( (uint)LorlaRel.RTL.__Global.StrToInt64( "$" + value ) ) ;
         }
         else
         {
            result = DRAROVEL_Color.Gray ;
         }
         return result ;
      }

      /// <summary>
      /// Parses the value part with the same '$' prefix as colorFromParam, but does not check the
      /// function first, and returns the four channels as separate bytes.
      /// </summary>
      internal static void splitColor( String _str ,
                                       out byte  _A ,
                                       out byte  _R ,
                                       out byte  _G ,
                                       out byte  _B
                                       )
      {
         DRAROVEL_Color color;
         string func = null;
         string value = null;
         string name = null;

         LorlaRel.NDK.__Global.SplitParamAsText(_str, ref func, ref value, ref name);
         color = DRAROVEL_Color.FromARGB((uint)LorlaRel.RTL.__Global.StrToInt64("$" + value));
         _A = color.A;
         _R = color.R;
         _G = color.G;
         _B = color.B;
      }

      /// <summary>
      /// Adds a colour row with Top placement. _name is passed both as the label and as the value
      /// inside the ARGB parameter.
      /// </summary>
      internal void  addColor( string _name )
      {
         ( fnative_control as System.Windows.Forms.ComboBox ).Items.Add( LorlaRel.NDK.PVL.__Global.PrepareComboBoxItem( false, 'c', DRAROVEL_PvlComboBoxHelperPosition.Top, _name, LorlaRel.NDK.__Global.ConstructParamAsText("ARGB", _name, "") ) ) ;
      }
    }

}
