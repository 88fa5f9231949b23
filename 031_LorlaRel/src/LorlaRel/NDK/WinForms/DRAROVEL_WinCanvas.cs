/*
 * Two WinForms combo boxes hand their item lists to a DRAROVEL_ComboBoxHelper held in uactProv,
 * and two EventArgs classes carry NMEA message data. The helper calls back through ValueEvent,
 * RenderEvent and CustomEvent, and each combo answers by building item strings with PrepareItem.
 * The symbol combo draws bitmap items it gets from GetBitmapEvent and caches them in the shared
 * __Global.oItemCache. The field-value combo places a borderless TextBox and Panel on its owner
 * and over itself. Its fill callback splices the chosen value into that text at the caret position
 * recorded on the last key-up or mouse-up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  /// ToolboxItem(false) keeps this control out of the designer toolbox.
  /// </summary>
  [System.ComponentModel.ToolboxItem( false )]
  /// <summary>
  /// <para>
  /// Symbol combo box.
  /// </para>
  /// <para>
  /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
  /// </para>
  /// </summary>
  public class DRAROVEL_SymbolComboBox : ComboBox
  {
    #region actions provider
    /// <summary>
    /// Owns the item list; the constructor creates it with the combo's name plus "_Symbol" and no
    /// fill callback, and Value reads and writes straight through it.
    /// </summary>
    internal DRAROVEL_ComboBoxHelper    uactProv;
    #endregion

    /// <summary>
    /// Backing delegates for the custom-accessor events below; ueventCustom and ueventRender test
    /// them for null and invoke them directly.
    /// </summary>
    internal DRAROVEL_ComboBoxHelperCustomEvent    c_onCustom;
    internal DRAROVEL_ComboBoxHelperGetBitmapEvent c_onGetBitmap;

    /// <summary>
    /// <para>
    /// Custom event.
    /// </para>
    /// <para>
    /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
    /// </para>
    /// </summary>
    public event DRAROVEL_ComboBoxHelperCustomEvent CustomEvent
    {
      // Delegate.Combine with a null first argument returns the new handler, and removing the last
      // handler sets the field back to null, which the callers check.
      add {  c_onCustom   = Delegate.Combine(c_onCustom, value) as DRAROVEL_ComboBoxHelperCustomEvent; }
      remove {  c_onCustom   = Delegate.Remove(c_onCustom, value) as DRAROVEL_ComboBoxHelperCustomEvent; }
    }

    /// <summary>
    /// <para>
    /// Fire every time when a bitmap needs to be updated.
    /// </para>
    /// <para>
    /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
    /// </para>
    /// </summary>
    public event DRAROVEL_ComboBoxHelperGetBitmapEvent GetBitmapEvent
    {
      add { c_onGetBitmap = Delegate.Combine(c_onGetBitmap, value) as DRAROVEL_ComboBoxHelperGetBitmapEvent; }
      remove { c_onGetBitmap = Delegate.Remove(c_onGetBitmap, value) as DRAROVEL_ComboBoxHelperGetBitmapEvent; }
    }

    /// <summary>
    /// Turns a stored value back into a list item: values whose split type is "STOCK" become 's'
    /// items at Top, any other non-empty value becomes a 'B' item at Lru, and empty input or any
    /// exception while splitting or preparing yields "".
    /// </summary>
    private string ueventValue( object _sender,
                                DRAROVEL_ComboBoxHelperValueEventArgs _e
                              )
    {
      string _type  = null ;
      string _name  = null ;
      string _param = null ;
      try
      {
        // Fill builds each stock value with ConstructParamAsText("STOCK", name, ""), so splitting
        // such a value here gives _type "STOCK".
        LorlaRel.NDK.__Global.SplitParamAsText( _e.Value, ref _type, ref _name, ref _param );
        switch ( _type )
        {
          case "STOCK"   :
            {
              // The whole unsplit value serves as both caption and value, so a restored stock item
              // keeps the same value text that Fill gave it.
              return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                          false,
                          's',
                          DRAROVEL_ComboBoxHelperPosition.Top,
                          _e.Value,
                          _e.Value
                        );
            }
          default         :
            {
              // Non-stock values are 'B' items, which ueventRender draws through GetBitmapEvent.
              if ( !LorlaRel.RTL.__Global.IsStringEmpty( _e.Value ) )
              {
                return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                            false,
                            'B',
                            DRAROVEL_ComboBoxHelperPosition.Lru,
                            _e.Value,
                            _e.Value
                          );
              }
              else
                return "";
            }
        }
      }
      catch ( Exception )
      {
        return "";
      }
    }

    /// <summary>
    /// Asks CustomEvent subscribers for a value and wraps a non-empty answer as a 'B' item at Lru;
    /// an empty answer gives "", and with no subscriber the result stays null. With several
    /// subscribers only the last handler's return value is used.
    /// </summary>
    private string ueventCustom( object _sender,
                                 DRAROVEL_ComboBoxHelperCustomEventArgs _e
                               )
    {
      string _item = null;
      if ( c_onCustom != null )
      {
        var _val = c_onCustom( this, _e ) ;
        if ( !LorlaRel.RTL.__Global.IsStringEmpty( _val ) )
          _item = DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                      false,
                      'B',
                      DRAROVEL_ComboBoxHelperPosition.Lru,
                      _val,
                      _val
                    );
        else
          _item = "";
      }
      return _item ;
    }

    /// <summary>
    /// Paints one list item: selected items use the system highlight colours and others use the
    /// control's colours; the background fills the full bounds and content is drawn in bounds
    /// shrunk by 1 px per side, e.g. (0,0,100,20) becomes (1,1,98,18).
    /// </summary>
    private void ueventRender( object _sender,
                               DRAROVEL_ComboBoxHelperRenderEventArgs _e
                             )
    {
      var _self = this;
      Color _color  ;
      Color _fcolor ;

      if ( ( _e.State & DrawItemState.Selected ) != 0 )
      {
        _color  = SystemColors.Highlight  ;
        _fcolor = SystemColors.HighlightText ;
      }
      else
      {
        _color  = this.BackColor ;
        _fcolor = this.ForeColor ;
      }

      // fill background
      _e.Graphics.FillRectangle( new SolidBrush( _color ), _e.Bounds ) ;

      Rectangle _boundsA  = Rectangle.Inflate( _e.Bounds, -1, -1 )  ;

      // 'C' items draw their caption text, 'B' and 's' items draw a bitmap, and any other class
      // gets only the background.
      switch ( _e.ClassEx )
      {
        case 'C' :
          {
            // The caption starts 4 px right of and below the inner box's corner, in the
            // selection-dependent text colour.
            _e.Graphics.DrawString( _e.Caption, _e.Font, new SolidBrush( _fcolor ),
                                    _boundsA.Left + 4, _boundsA.Top + 4
                                  );
            break ;
          }
        case 'B' :
        case 's' :
          {
            // bitmap and nothing else
            if ( ( c_onGetBitmap != null ) )
            {
              // For a 98x18 inner box and black item colour the key is type name, value, "98",
              // "18" and "-16777216" joined by underscores. It uses _e.ForeColor, not _fcolor, so
              // selected and unselected drawings of one item share a cache entry. Every control of
              // this type shares the global cache.
              string _key   = _self.GetType().Name        + "_" +
                              _e.Value                    + "_" +
                              _boundsA.Width.ToString()   + "_" +
                              _boundsA.Height.ToString()  + "_" +
                              _e.ForeColor.ToArgb().ToString()       ;
              DRAROVEL_Bitmap _bmp ;
              if ( !( __Global.oItemCache.TryGetValue( _key, out _bmp ) ) )
              {
                // Right minus Left plus 1 equals Width plus 1, so a 98x18 box asks for a 99x19
                // bitmap.
                _bmp = c_onGetBitmap( _sender, new DRAROVEL_ComboBoxHelperGetBitmapEventArgs(
                                     _e.Value                    ,
                                     _e.ForeColor                ,
                                     _e.Font                     ,
                                     _boundsA.Right-_boundsA.Left + 1,
                                     _boundsA.Bottom-_boundsA.Top + 1
                                   )
                           ) ;
                // The result is cached even when empty, so GetBitmapEvent is raised only once per
                // key; TryGetValue above keeps Add from meeting a duplicate key.
                __Global.oItemCache.Add( _key, _bmp ) ;
              }
              // Empty or null bitmaps are skipped, leaving only the filled background.
              if ( !DRAROVEL_Bitmap.IsNilOrEmpty( _bmp ) )
              {
                // Drawn unscaled at the inner box's top-left corner; a native bitmap that is not a
                // System.Drawing.Bitmap becomes null through the as-cast.
                _e.Graphics.DrawImage( _bmp.NativeBitmap as System.Drawing.Bitmap,
                                       _boundsA.Left, _boundsA.Top
                                     );
              }
            }
            break ;
          }
      }
    }

    /// <summary>
    /// Value getter reads the helper's current value rather than SelectedItem.
    /// </summary>
    private string geActiveValue(
    )
    {
      string result = uactProv.Value;

      return result;
    }

    /// <summary>
    /// Value setter passes the string straight to the helper.
    /// </summary>
    private void seActiveValue(
      string _val
    )
    {
      uactProv.Value = _val;
    }


    /// <summary>
    /// <para>
    /// Constructor.
    /// </para>
    /// <para>
    /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
    /// </para>
    /// </summary>
    public DRAROVEL_SymbolComboBox(
    ) :
      base()
    {
      // The helper must exist before the handlers below are attached to it.
      uactProv = new DRAROVEL_ComboBoxHelper( this, this.Name + "_Symbol",
                                          3, null
                                        ) ;
      uactProv.ValueEvent  += ueventValue;
      uactProv.RenderEvent += ueventRender;
      uactProv.CustomEvent += ueventCustom;

      // Integer arithmetic enlarges rows by half, e.g. 16 px becomes 24 px; the drop-down then
      // shows eight rows plus 3 px, 8*24+3 = 195 px.
      ItemHeight = ItemHeight*3/2;
      DropDownHeight = 8*ItemHeight + 3;

      // DropDownList lets the user pick items but not type free text.
      DropDownStyle  = ComboBoxStyle.DropDownList;

    }

    /// <summary>
    /// <para>
    /// Set default symbols and editor item.
    /// </para>
    /// <para>
    /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
    /// </para>
    /// </summary>
    public void Fill(
    )
    {
      // Item additions run between BeginFill and EndFill; EndFill sits in finally so the helper
      // leaves fill mode even if an addition throws.
      uactProv.BeginFill();
      try
      {
        // Eight stock symbols share one pattern: class 's', Top position, the symbol name as
        // caption and STOCK parameter text as value, which ueventValue later recognises.
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
            false,
            's',
            DRAROVEL_ComboBoxHelperPosition.Top,
            "BOX",
            LorlaRel.NDK.__Global.ConstructParamAsText( "STOCK",
                                        "BOX",
                                        "" )
                       )
                        );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                  false,
                                  's',
                                  DRAROVEL_ComboBoxHelperPosition.Top,
                                  "CIRCLE",
                                    LorlaRel.NDK.__Global.
                                      ConstructParamAsText(
                                      "STOCK",
                                      "CIRCLE", "" )
                         )
                         );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                  false,
                                  's',
                                  DRAROVEL_ComboBoxHelperPosition.Top,
                                  "CROSS",
                                      LorlaRel.NDK.__Global.
                                        ConstructParamAsText(
                                        "STOCK",
                                        "CROSS", "" )
                         )
                         );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 's',
                                 DRAROVEL_ComboBoxHelperPosition.Top,
                                 "DIAGCROSS",
                                 LorlaRel.NDK.__Global.
                                 ConstructParamAsText(
                                 "STOCK",
                                 "DIAGCROSS", "" )
                         )
                         );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 's',
                                 DRAROVEL_ComboBoxHelperPosition.Top,
                                 "TRIANGLEUP",
                                 LorlaRel.NDK.__Global.
                                 ConstructParamAsText(
                                 "STOCK",
                                 "TRIANGLEUP", "" )
                         )
                         );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 's',
                                 DRAROVEL_ComboBoxHelperPosition.Top,
                                 "TRIANGLEDOWN",
                                 LorlaRel.NDK.__Global.
                                 ConstructParamAsText(
                                 "STOCK",
                                 "TRIANGLEDOWN", "" )
                                 )
                         );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 's',
                                 DRAROVEL_ComboBoxHelperPosition.Top,
                                 "TRIANGLELEFT",
                                 LorlaRel.NDK.__Global.
                                 ConstructParamAsText(
                                 "STOCK",
                                 "TRIANGLELEFT", "" )
                         )
                         );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 false,
                                 's',
                                 DRAROVEL_ComboBoxHelperPosition.Top,
                                 "TRIANGLERIGHT",
                                LorlaRel.NDK.__Global.
                                ConstructParamAsText(
                                "STOCK",
                                "TRIANGLERIGHT", "" )
                         )
                         );
        // The last item is a text item of class 'C' at Bottom, captioned by the localised resource
        // plus "..." and valued "SYMBOL"; it is the only item here built with true as the first
        // argument.
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                                 true,
                                 'C',
                                 DRAROVEL_ComboBoxHelperPosition.Bottom,
                                LorlaRel.NDK.__Global._rsrcna( LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL ) +
                                  "...",
                                "SYMBOL"
                              )
                         );
      }
      finally
      {
        // After EndFill the first item (BOX) is selected, so the control never starts blank.
        uactProv.EndFill();
        SelectedIndex = 0;
      }

    }

    /// <summary>
    /// <para>
    /// An active value.
    /// </para>
    /// <para>
    /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
    /// </para>
    /// </summary>
    public string Value { get { return geActiveValue();  } set { seActiveValue( value ); } }
  }

  /// <summary>
  /// ToolboxItem(false) keeps this control out of the designer toolbox.
  /// </summary>
  [System.ComponentModel.ToolboxItem(false)]
  /// <summary>
  /// <para>
  /// Field value combo box.
  /// </para>
  /// <para>
  /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
  /// </para>
  /// </summary>
  public class DRAROVEL_FieldValueComboBox : ComboBox
  {
    /// <summary>
    /// The panel and text box are children of the owner, not of this combo, and OnResize lays them
    /// over the combo's face.
    /// </summary>
    internal Panel             panelBorder ;
    internal TextBox           textBox     ;
    internal DRAROVEL_ComboBoxHelper
                        uactProv   ;
    /// <summary>
    /// Caret position and selection length in textBox, captured on key-up and mouse-up so they
    /// survive focus moving to the list; -1 means no position yet, and the next insertion appends
    /// at the end.
    /// </summary>
    internal int        ufieldStart;
    internal int        ufieldCount;
    /// <summary>
    /// Backing delegate for the new TextChanged event; it fires for textBox edits, not for this
    /// combo's own text.
    /// </summary>
    internal EventHandler c_onChange;

    /// <summary>
    /// Every value becomes an 'F' item at Top, with the value as both caption and value.
    /// </summary>
    private string ueventValue( object _sender,
                                DRAROVEL_ComboBoxHelperValueEventArgs _e
                              )
    {
      string _item = DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                         false,
                         'F',
                         DRAROVEL_ComboBoxHelperPosition.Top,
                         _e.Value,
                         _e.Value
                       );
      return _item ;
    }

    /// <summary>
    /// A Down key in the text box is re-raised as this combo's KeyDown and marked handled, so the
    /// text box does not act on it.
    /// </summary>
    private void ueventKeyDown(object _sender,
                                      KeyEventArgs _e
                              )
    {
      if (_e.KeyCode == Keys.Down)
      {
        OnKeyDown(_e);
        _e.Handled = true;
      }
    }

    /// <summary>
    /// Records the selection after each key so ueventFillValue knows where to insert.
    /// </summary>
    private void ueventKeyUp(object _sender,
                                    KeyEventArgs _e
                            )
    {
      ufieldStart = textBox.SelectionStart;
      ufieldCount = textBox.SelectionLength;
    }
    /// <summary>
    /// While the list is dropped down, typed characters are swallowed so they do not reach the text
    /// box.
    /// </summary>
    private void ueventKeyPress(object _sender,
                                            KeyPressEventArgs _e
                               )
    {
      if (DroppedDown)
        _e.Handled = true;
    }

    /// <summary>
    /// Records the selection after a click, for the same reason as on key-up.
    /// </summary>
    private void ueventMouseUp(object _sender,
                        MouseEventArgs _e
                      )
    {
      ufieldStart = textBox.SelectionStart;
      ufieldCount = textBox.SelectionLength;
    }

    /// <summary>
    /// Subscribers receive the text box as sender.
    /// </summary>
    private void ueventTextChanged(object _sender,
                        EventArgs _e
                      )
    {
      if( c_onChange != null )
      c_onChange(_sender,_e);
    }

    /// <summary>
    /// Fill callback given to the helper: replaces the recorded selection in the text with the
    /// helper's value, then puts the caret after the insertion, e.g. start 4 plus
    /// "&lt;b&gt;&lt;/b&gt;" (7 chars) gives caret 11.
    /// </summary>
    private void ueventFillValue(
                        object      _sender,
                        EventArgs   _e
                                 )
    {
      // With no helper value the text is left untouched.
      if (uactProv.Value == null)
        return;

      string _name ;

      _name = textBox.Text ;

      // With no recorded position the value is appended, e.g. text "Label " gives start 6.
      if ( ufieldStart < 0 )
        ufieldStart = (_name != null ? _name.Length : 0) ;

      LorlaRel.RTL.__Global.Delete( ref _name, ufieldStart, ufieldCount );
      LorlaRel.RTL.__Global.Insert( uactProv.Value, ref _name, ufieldStart );
      // Focus returns to the text box before its text and caret are set.
      textBox.Focus();
      textBox.Text = _name;
      textBox.SelectionStart = ufieldStart + (uactProv.Value != null ? uactProv.Value.Length : 0);

      // The next insertion defaults to the end of the new text until the user moves the caret
      // again; ufieldCount keeps its last value.
      ufieldStart = (_name != null ? _name.Length : 0);

      // Clears the combo's selection, so no list item stays shown after the value has gone into
      // the text.
      SelectedIndex = -1;
    }

    /// <summary>
    /// Jumps to the next item whose part after the first '|' starts with the pressed letter,
    /// ignoring case. The search runs from just after the selection to the end, then wraps from 0
    /// through the current item. With item 2 of 5 selected, it checks 3, 4, 0, 1, 2.
    /// </summary>
    private void ueventKeyDownFirstChar(object _sender,
                                              KeyEventArgs _e
                                       )
    {
      // Key codes below 65 (Keys.A) are ignored, which includes the arrow keys re-raised by
      // ueventKeyDown.
      if((int)_e.KeyCode < 65)
        return;

      int _start ;

      _start = Items.Count - 1;
      for( int _idx = SelectedIndex +1; _idx <= _start; _idx++)
      {
        string[] _val = ( Items[_idx] as string ).Split(new Char [] {'|'}) ;
        // Keys.A to Keys.Z are 65 to 90, so casting the key code to char yields the uppercase
        // letter.
        if( LorlaRel.RTL.__Global.UpperCase(new string(_val[1][0], 1))==
            LorlaRel.RTL.__Global.UpperCase(new string( (char)(short)(int)_e.KeyCode, 1 ) ) )
        {
          SelectedIndex = _idx;
          return;
        }
      }

      // When SelectedIndex is -1 the first loop has already scanned every item and this loop runs
      // zero times.
      _start = SelectedIndex;
      for( int _idx = 0; _idx <= _start; _idx++ )
      {
        string[] _val = ( Items[_idx] as string ).Split(new Char [] {'|'}) ;
        if( LorlaRel.RTL.__Global.
            UpperCase( new string(_val[ 1 ][ 0 ], 1 ) )==
            LorlaRel.RTL.__Global.
            UpperCase( new string( ( char ) ( short ) ( int ) _e.KeyCode, 1 ) ) )
        {
          SelectedIndex = _idx;
          return;
        }
      }
    }

    /// <summary>
    /// Raises the Resize event.
    /// </summary>
    /// <param name="_e">the source</param>
    protected override void OnResize( EventArgs _e )
    {
      // The overlays live in the owner, so the combo's Left and Top are added to client
      // coordinates. For a 120x21 client area the panel is 101x19 at (Left+1, Top+1) and the text
      // box is 100 wide at Left+3. The rightmost 19 px of the combo stay uncovered.
      base.OnResize( _e );
      panelBorder.Location  = new Point( this.Left + this.ClientRectangle.Left+1, this.Top + this.ClientRectangle.Top + 1 );
      panelBorder.Size      = new Size ( this.ClientRectangle.Width-19, this.ClientRectangle.Height-2 );
      textBox.Left          = this.Left + this.ClientRectangle.Left+3;
      // The text box drops 4 px when the combo is taller than it; otherwise only 1 px.
      if ( this.ClientRectangle.Height > textBox.Height )
        textBox.Top         = this.Top + this.ClientRectangle.Top + 4;
      else
        textBox.Top         = this.Top + this.ClientRectangle.Top + 1;
      textBox.Width         = this.ClientRectangle.Width-20;
    }

    /// <summary>
    /// Value reads the text box, not the helper or the selected item.
    /// </summary>
    private string geActiveValue(
    )
    {
      string result = textBox.Text;

      return result;
    }

    /// <summary>
    /// Setting Value replaces the text box text and raises its TextChanged.
    /// </summary>
    private void seActiveValue(
      string _val
    )
    {
      textBox.Text = _val;
    }

    /// <summary>
    /// Event raised when a text change occurs.
    /// </summary>
    public new event EventHandler        TextChanged
    {
      // Hides ComboBox.TextChanged, so code subscribing through this type listens to the text box
      // instead.
      add {  c_onChange   = Delegate.Combine(c_onChange, value) as EventHandler;    }
      remove {  c_onChange   = Delegate.Remove(c_onChange, value) as EventHandler;    }
    }

    /// <summary>
    /// <para>
    /// Constructor.
    /// </para>
    /// <para>
    /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
    /// </para>
    /// </summary>
    /// <param name="_owner">
    /// owner of the control
    /// </param>
    public DRAROVEL_FieldValueComboBox(
      Control _owner
    ) : base()
    {
      // Hidden while the overlays and helper are built, then shown at the end.
      Visible   = false;
      TabStop   = false;

      panelBorder                  = new Panel();
      panelBorder.BorderStyle      = BorderStyle.None;
      panelBorder.TabStop          = false;

      textBox                      = new TextBox();
      textBox.BorderStyle          = BorderStyle.None;
      // The panel takes the text box's background, so the covered area reads as a single edit
      // field.
      panelBorder.BackColor        = textBox.BackColor;

      // The text box is added before the panel, so it sits in front of it in the owner's z-order.
      _owner.Controls.Add( textBox );
      _owner.Controls.Add( panelBorder );
      textBox.KeyDown              += ueventKeyDown;
      textBox.KeyUp                += ueventKeyUp;
      textBox.KeyPress             += ueventKeyPress;
      textBox.MouseUp              += ueventMouseUp;
      textBox.TextChanged          += ueventTextChanged;
      this.KeyDown                 += ueventKeyDownFirstChar ;
      // The helper gets ueventFillValue as its callback, which is how picking an item edits the
      // text box.
      uactProv = new DRAROVEL_ComboBoxHelper(this, this.Name + "_FieldValue",
                                         0,
                                         ueventFillValue) ;
      uactProv.ValueEvent          += ueventValue;

      DropDownStyle                = ComboBoxStyle.DropDownList;
      // The drop-down shows eight rows plus 12 px.
      DropDownHeight               = 8 * ItemHeight + 12;
      // Until the user places the caret, insertions append at the end.
      ufieldStart                  = -1;

      Visible = true;
    }

    /// <summary>
    /// <para>
    /// Set list of field templates and binders.
    /// </para>
    /// <para>
    /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
    /// </para>
    /// </summary>
    /// <param name="_lst">
    /// list of field names
    /// </param>
    public void Fill(
        RTL.TStringList _lst
    )
    {
      // Each field name becomes an item captioned by the name whose value is the name in braces,
      // e.g. CITY gives "{CITY}". Six fixed markup snippets follow: bold, italic, underline, red
      // font, line break, rule. An empty list still yields the six snippets.
      uactProv.BeginFill();
      try
      {
        string _item  ;
        for( int _i = 0; _i <= _lst.Count - 1; _i++ )
        {
          _item = _lst[_i];
          uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                            false,
                            'F',
                            DRAROVEL_ComboBoxHelperPosition.Top,
                            _item,
                            "{" + _item + "}"
                          )
                          );
        }
        // Snippet captions are the resource constants used as they stand, not passed through
        // _rsrcna as in the symbol combo.
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                          false,
                          'F',
                          DRAROVEL_ComboBoxHelperPosition.Top,
                          LorlaRel.NDK.__Global.GIS_RS_CONTROL_VARIOUS_CBH_BOLD,
                          "<b></b>"
                         )
                        );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                           false,
                           'F',
                           DRAROVEL_ComboBoxHelperPosition.Top,
                           LorlaRel.NDK.__Global.GIS_RS_CONTROL_VARIOUS_CBH_ITALIC,
                           "<i></i>"
                          )
                        );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                           false,
                           'F',
                           DRAROVEL_ComboBoxHelperPosition.Top,
                           LorlaRel.NDK.__Global.GIS_RS_CONTROL_VARIOUS_CBH_UNDERLINE,
                           "<u></u>"
                          )
                        );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                           false,
                           'F',
                           DRAROVEL_ComboBoxHelperPosition.Top,
                           LorlaRel.NDK.__Global.GIS_RS_CONTROL_VARIOUS_CBH_FONT,
                           "<font color=\"FF0000\"></font>"
                          )
                        );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                          false,
                          'F',
                          DRAROVEL_ComboBoxHelperPosition.Top,
                          LorlaRel.NDK.__Global.GIS_RS_CONTROL_VARIOUS_CBH_NEW_LINE,
                          "<br>"
                         )
                        );
        uactProv.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
                           false,
                           'F',
                           DRAROVEL_ComboBoxHelperPosition.Top,
                           LorlaRel.NDK.__Global.GIS_RS_CONTROL_VARIOUS_CBH_HORIZONTAL_LINE,
                           "<hr>"
                           )
                        );
      }
      finally
      {
        // EndFill runs even if an addition throws; unlike the symbol combo, no item is selected
        // afterwards.
        uactProv.EndFill();
      }
    }

    /// <summary>
    /// <para>
    /// An active value.
    /// </para>
    /// <para>
    /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
    /// </para>
    /// </summary>
    public string Value { get { return geActiveValue();  } set { seActiveValue( value ); } }
  }

  /// <summary >
  /// Global system class.
  /// It contains event holder.
  /// <para >
  /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
  /// </para>
  /// </summary>
  public class DRAROVEL_GpsNmeaEventArgs : EventArgs
  {
    /// <summary>
    /// Values are stored once by the constructor and exposed through read-only properties; the list
    /// is kept by reference, so later changes to it by the caller show through Items.
    /// </summary>
    internal string                uname     ;
    internal RTL.TStringList       uitems    ;
    internal bool                  uwasParsed;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="_name">default name of the NMEA message</param>
    /// <param name="_items">NMEA items</param>
    /// <param name="_parsed">true if message was recognized; false if ignored</param>
    public DRAROVEL_GpsNmeaEventArgs( string _name, RTL.TStringList _items, bool _parsed ) : base()
    {
      uname      = _name         ;
      uitems     = _items        ;
      uwasParsed = _parsed       ;
    }

    /// <summary >
    /// NMEA Message name.
    /// </summary>
    public string Name
    {
      get {
            return uname      ;
          }
    }

    /// <summary >
    /// String in Items[0] are names of NMEA fields and others are values of these fields.
    /// </summary>
    public RTL.TStringList Items
    {
      get {
            return uitems     ;
          }
    }

    /// <summary >
    /// Whether the NMEA message was recognized or not.
    /// </summary>
    public bool Parsed
    {
      get {
            return uwasParsed  ;
          }
    }
  }

  /// <summary >
  /// Global system class.
  /// It contains event holder.
  /// <para >
  /// For Delphi users: <b>LorlaRel</b> is prefix for <b>DRAROVEL</b>.
  /// </para>
  /// </summary>
  public class DRAROVEL_GpsNmeaMessageEventArgs : EventArgs
  {
    /// <summary>
    /// Holds the raw message text exactly as passed to the constructor.
    /// </summary>
    internal string                unmeaMessage   ;

    /// <summary >
    /// This event is supposed to be used internally.
    /// Constructor.
    /// </summary>
    /// <param name="_message">NMEA message</param>
    public DRAROVEL_GpsNmeaMessageEventArgs(
      string _message
    )
    : base()
    {
      unmeaMessage = _message;
    }

    /// <summary >
    /// NMEA Message before processing.
    /// </summary>
    public string NmeaMessage {
                                get{
                                    return unmeaMessage;
                                  }
                              }
  }

}
