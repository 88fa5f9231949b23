/*
 * A scrolling panel that shows one print layout element's properties as rows of child controls.
 * ShowElement clears the panel and locks the designer form while it adds rows: first the name,
 * then a type-specific index row, then the four location rows, then type-specific style rows. The
 * lock is released in a finally block. The constructor hooks DoResize so the rows follow the
 * panel's width. The public events store their handlers in internal fields that other code can
 * read, and Dispose frees the anchor cache.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms;

//--------------------------------------------------------------------------
[ToolboxItem(false)]
public partial class T_TemplateObjectInspector : Panel
{
  /// <summary>
  /// The handler fields below are filled only through the public event accessors at the end of the
  /// class, and they are null while nothing is subscribed.
  /// </summary>
  internal T_ElementEvent onInit;
  internal EventHandler onChange;
  internal EventHandler onClick;
  internal KeyPressEventHandler onKeyPress;
  internal EventHandler onEnter;
  internal EventHandler onExit;
  internal DRAROVEL_ComboBoxHelperCustomEvent onCustom;
  /// <summary>
  /// A single tooltip shared by every child control; DoHideToolTip and InvalidateToolTip update it.
  /// </summary>
  internal System.Windows.Forms.ToolTip toolTip;
  /// <summary>
  /// This object is owned by the panel and freed in Dispose.
  /// </summary>
  internal DRAROVEL_AnchorCache anchorCache;

  /// <summary>
  /// Uses the same 96-DPI scaling as ScaleContextValue, but measures this panel directly; at 192
  /// DPI, 1 becomes 2.
  /// </summary>
  internal int ScaleValue( int _value )
  {
    System.Drawing.Graphics g = CreateGraphics();
    int res = (int)LorlaRel.RTL.__Global.RoundS( _value * g.DpiX / 96 );
    g.Dispose();
    return res;
  }

  /// <summary>
  /// Removes each child and frees it through FreeObject, which leaves the panel empty.
  /// </summary>
  internal void ClearControls()
  {
    Control c;

    // The loop runs backwards because Remove shifts later controls down; a forward loop with i++
    // would skip every second control.
    for ( int i = Controls.Count -1; i >=0; --i) {
      c = Controls[i];
      Controls.Remove(c);
      // FreeObject takes a ref object, so the control is first copied into a variable of type
      // object.
      object obj = c;
      LorlaRel.RTL.__Global.FreeObject( ref obj );
    }
  }

  /// <summary>
  /// Senders of any other type are ignored, and their tooltip stays as it is.
  /// </summary>
  internal void DoHideToolTip(object _sender, EventArgs _e)
  {
    if (_sender is TextBox)
      toolTip.Hide(_sender as TextBox);
    else if (_sender is DRAROVEL_FontStylePanel)
      toolTip.Hide(_sender as DRAROVEL_FontStylePanel);
  }

  /// <summary>
  /// Lays out the children in the order they appear in Controls.
  /// </summary>
  internal void DoResize(object _sender, EventArgs _e)
  {
    // In right-to-left mode, t holds the width of the most recent label. Each non-label control
    // placed after that label uses it, so a label has to come before its editor in Controls.
    // Controls that appear before any label use 0.
    int t = 0;
    for ( int i = 0; i < Controls.Count; i++ ) {
      Control c = Controls[i];
      if (RightToLeft == RightToLeft.Yes) {
        if (c is Label) {
          t = c.Width;
          // In right-to-left mode, a client width of 300 and a label width of 80 place the editor
          // with 80 and (300 - 80) - 1 = 219.
          __Global.PlaceControl( RightToLeft, null, c, 0, t);
        }
        else
          __Global.PlaceControl( RightToLeft, null, c, t, (ClientRectangle.Width - t) - 1);
      }
      else if (!(c is Label)) {
        // In left-to-right mode, labels keep their bounds, and every other control is stretched to
        // the right edge of the client area.
        c.Width = ClientRectangle.Width - c.Left;
      }
    }
  }

  /// <summary>
  /// Owner-draw handler for combo boxes. It paints the item background, then draws the item's text
  /// aligned to the reading direction.
  /// </summary>
  internal void DoDrawComboItem(object _sender, DrawItemEventArgs _e)
  {
    System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
    // Right-to-left text is drawn against the far edge so it lines up with the right-aligned
    // layout that DoResize produces.
    if (RightToLeft == RightToLeft.Yes)
      sf.Alignment = System.Drawing.StringAlignment.Far;
    else
      sf.Alignment = System.Drawing.StringAlignment.Near;
    ComboBox cbox = _sender as ComboBox;
    _e.Graphics.FillRectangle( new System.Drawing.SolidBrush( _e.BackColor ),_e.Bounds );
    _e.Graphics.DrawRectangle( new System.Drawing.Pen( _e.BackColor ),_e.Bounds );

    // A negative index, which a combo box passes when it has no items, paints only the background.
    if (_e.Index < 0)
      return;
    string s = cbox.Items[_e.Index].ToString();
    // The text rectangle is inset by one scaled pixel at the top and bottom: one pixel at 96 DPI,
    // two at 192 DPI.
    System.Drawing.Rectangle r = LorlaRel.RTL.__Global.Rect( _e.Bounds.Left,_e.Bounds.Top+ ScaleValue(1),_e.Bounds.Right,_e.Bounds.Bottom- ScaleValue(1) );
    _e.Graphics.DrawString( s, _e.Font, new System.Drawing.SolidBrush( _e.ForeColor ), r, sf );
  }

  /// <summary>
  /// Creates the tooltip and the anchor cache, starts with no event handlers, and turns on
  /// scrolling so that rows beyond the panel's height can still be reached.
  /// </summary>
  public T_TemplateObjectInspector(
    ) : base(
    )
  {
    dz.M7xdy9o0nyDgeRAAAy();
    Internal.gSk.t6mT();
    onInit = null;
    onChange = null;
    onClick = null;
    onKeyPress = null;
    onEnter = null;
    onExit = null;
    onCustom = null;
    toolTip = new System.Windows.Forms.ToolTip();
    anchorCache = new DRAROVEL_AnchorCache();

    AutoScroll = true;
    // Hooking Resize here means every later width change lays the rows out again through DoResize.
    Resize += new System.EventHandler(
      DoResize);
  }

  /// <summary>
  /// The anchor cache is freed through an object variable, the result is stored back in the field,
  /// and only then is the base disposal run.
  /// </summary>
  protected override void Dispose(
    bool _disposing
  )
  {
    object obj = anchorCache;
    LorlaRel.RTL.__Global.FreeObject( ref obj );
    anchorCache = (DRAROVEL_AnchorCache)obj;
    base.Dispose( _disposing );
  }

  /// <summary>
  /// The public entry point for emptying the inspector; it has the same effect as ClearControls.
  /// </summary>
  public void Clear(
  )
  {
    ClearControls(
    );
  }

  /// <summary>
  /// Rebuilds the panel for one element. The row-building calls receive ctx by reference, so any
  /// change one of them makes to ctx carries over to the next.
  /// </summary>
  public void ShowElement(
    DRAROVEL_PrintLayoutElement _element
  )
  {
    DRAROVEL_PrintLayoutElement element = _element;
    ElementContext ctx = new ElementContext();
    ctx.tx = this;
    ctx._element = element;

    // The designer form is locked for the whole rebuild. The finally block unlocks it even on the
    // early return for a null element or on an exception.
    if (__Global.Settings.DesignerForm != null)
      __Global.Settings.DesignerForm.Lock();
    try
    {

      // The panel is cleared before the null check, so passing null leaves it empty.
      ClearControls(
      );

      if (element == null)
        return;

      ctx.t = 0;
      // The value column starts 90 pixels in at 96 DPI, or 135 at 144 DPI.
      ctx.rc_left = ScaleContextValue( ref ctx, 90 );

      // The name row comes first for every element type.
      m9Qd( ref ctx, "Name", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_NAME ), element.Name ); 

      // The first switch adds the index row. Box has no case here, so a box gets no index row.
      switch ( element.ElementType ) { 
        case DRAROVEL_PrintLayoutElementType.Map:
          // Begin [map specific]
          o9QO( ref ctx, "Index", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_INDEX ), "IndexMap", element.Index ); 
          // end [map specific]
          break;
        case DRAROVEL_PrintLayoutElementType.Legend:
          // Begin [legend specific]
          o9QO( ref ctx, "Index", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_INDEX ), "IndexLegend", element.Index ); 
          // end [legend specific]
          break;
        case DRAROVEL_PrintLayoutElementType.Scale:
          // Begin [scale specific]
          o9QO( ref ctx, "Index", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_INDEX ), "IndexScale", element.Index ); 
          // end [scale specific]
          break;
        case DRAROVEL_PrintLayoutElementType.NorthArrow:
          // Begin [northarrow specific]
          o9QO( ref ctx, "Index", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_INDEX ), "IndexNorthArrow", element.Index ); 
          // end [northarrow specific]
          break;
        case DRAROVEL_PrintLayoutElementType.Text:
          // Begin [text specific]
          o9QO( ref ctx, "Index", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_INDEX ), "IndexText", element.Index ); 
          // For text elements, the text row follows the index row and comes before the location
          // rows.
          m9Qd( ref ctx, "Text", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_TEXT ), ( element as DRAROVEL_PrintLayoutText ).Text ); 
          // end [text specific]
          break;
        case DRAROVEL_PrintLayoutElementType.Graphic:
          // Begin [graphic specific]
          o9QO( ref ctx, "Index", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_INDEX ), "IndexGraphics", element.Index ); 
          // The path row's button is named GraphicsPathBtn, one of the names that EnableAttribute
          // accepts.
          b9Q2( ref ctx, "GraphicsPath", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_PATH ), "GraphicsPathBtn", ( element as DRAROVEL_PrintLayoutGraphic ).Path ); 
          // end [graphic specific]
          break;

      }
      // predefined parameters         
      Q9Q3( ref ctx, "Left", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_LEFT ), element.Location.Left.AsText() ); 
      // The location rows are added for every element type, between the index row and the style
      // rows.
      Q9Q3( ref ctx, "Top", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_TOP ), element.Location.Top.AsText() ); 
      Q9Q3( ref ctx, "Right", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_RIGHT ), element.Location.Right.AsText() ); 
      Q9Q3( ref ctx, "Bottom", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_BOTTOM ), element.Location.Bottom.AsText() ); 
      // The second switch adds style rows. Map and Graphic have no case here, so the location rows
      // are their last rows. Each cast with as relies on ElementType matching the element's class.
      switch ( element.ElementType ) {
        case DRAROVEL_PrintLayoutElementType.Legend:
          // Begin [legend specific]
          y9Qb( ref ctx, "CompactView", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_COMPACTVIEW ), ( element as DRAROVEL_PrintLayoutLegend ).CompactView ); 
          y9Qb( ref ctx, "ReverseOrder", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_REVERSEORDER ), ( element as DRAROVEL_PrintLayoutLegend ).ReverseOrder ); 
          T9QF(ref ctx, "FontName", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_FONT), (element as DRAROVEL_PrintLayoutLegend).Font);
          h9Qk(ref ctx, "FontSize", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_SIZE),
            DRAROVEL_PrintUtils.PointsToText((element as DRAROVEL_PrintLayoutLegend).FontSize));
          G9Q7( ref ctx, "TextColor", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_COLOR ), DRAROVEL_PrintUtils.ColorToText( ( element as DRAROVEL_PrintLayoutLegend ).FontColor ), false ); 
          // end [legend specific]
          break;
        case DRAROVEL_PrintLayoutElementType.Scale:
          // Begin [scale specific]
          t9Q1( ref ctx, "Dividers", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_DIVIDERS ), ( element as DRAROVEL_PrintLayoutScale ).Dividers ); 
          G9Q7( ref ctx, "DividerColor1", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_DIVIDERCOLOR1 ), DRAROVEL_PrintUtils.ColorToText( ( element as DRAROVEL_PrintLayoutScale ).DividerColor1 ), false ); 
          G9Q7( ref ctx, "DividerColor2", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_DIVIDERCOLOR2 ), DRAROVEL_PrintUtils.ColorToText( ( element as DRAROVEL_PrintLayoutScale ).DividerColor2 ), false ); 
          T9QF(ref ctx, "FontName", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_FONT), (element as DRAROVEL_PrintLayoutScale).Font);
          h9Qk(ref ctx, "FontSize", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_SIZE),
            DRAROVEL_PrintUtils.PointsToText((element as DRAROVEL_PrintLayoutScale).FontSize));
          G9Q7( ref ctx, "TextColor", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_COLOR ), DRAROVEL_PrintUtils.ColorToText( ( element as DRAROVEL_PrintLayoutScale ).FontColor ), false ); 
          // end [scale specific]
          break;
        case DRAROVEL_PrintLayoutElementType.NorthArrow:
          // Begin [northarrow specific]
          G9Q7( ref ctx, "Color1", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_COLOR1 ), DRAROVEL_PrintUtils.ColorToText( ( element as DRAROVEL_PrintLayoutNorthArrow ).Color1 ), false ); 
          G9Q7( ref ctx, "Color2", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_COLOR2 ), DRAROVEL_PrintUtils.ColorToText( ( element as DRAROVEL_PrintLayoutNorthArrow ).Color2 ), false ); 
          // The north arrow's style row is added before its path row and path button.
          l9QI( ref ctx, "NarrowStyle", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_STYLE ), ( element as DRAROVEL_PrintLayoutNorthArrow ).Style ); 
          b9Q2( ref ctx, "NarrowPath", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_PATH ), "NarrowPathBtn", ( element as DRAROVEL_PrintLayoutNorthArrow ).Path ); 
          // end [northarrow specific]
          break;
        case DRAROVEL_PrintLayoutElementType.Box:
          // Begin [box specific]
          G9Q7( ref ctx, "BoxColor", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_COLOR ), DRAROVEL_PrintUtils.ColorToText( ( element as DRAROVEL_PrintLayoutBox ).Color ), true ); 
          G9Q7( ref ctx, "BoxFrame", LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_FRAME ), DRAROVEL_PrintUtils.ColorToText( ( element as DRAROVEL_PrintLayoutBox ).FrameColor ), false ); 
          h9Qk(ref ctx, "BoxWidth", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_WIDTH),
            DRAROVEL_PrintUtils.WidthToText((element as DRAROVEL_PrintLayoutBox).FrameWidth));
          // end [box specific]
          break;
        case DRAROVEL_PrintLayoutElementType.Text:
          // Begin [text specific]
          T9QF(ref ctx, "FontName", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_FONT), (element as DRAROVEL_PrintLayoutText).Font);
          h9Qk(ref ctx, "FontSize", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_SIZE),
            DRAROVEL_PrintUtils.PointsToText((element as DRAROVEL_PrintLayoutText).Size));
          // The font style is converted to text before it reaches its row.
          X9Qj(ref ctx, "FontStyle", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_STYLE),
            DRAROVEL_PrintUtils.FontStyleToText((element as DRAROVEL_PrintLayoutText).Style));

          t9Qm(ref ctx, "TextAlign", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_ALIGN),
            (element as DRAROVEL_PrintLayoutText).Align);
          G9Q7(ref ctx, "TextColor", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_COLOR),
            DRAROVEL_PrintUtils.ColorToText((element as DRAROVEL_PrintLayoutText).Color), false);
          // The text background color passes true as the last argument, while the text color above
          // passes false.
          G9Q7(ref ctx, "TextBgColor", LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_FIELD_BACKGROUND),
            DRAROVEL_PrintUtils.ColorToText((element as DRAROVEL_PrintLayoutText).BackgroundColor), true);
          // end [text specific]
          break;
      }
    }
    finally
    {
      if (__Global.Settings.DesignerForm != null)
        __Global.Settings.DesignerForm.Unlock();
    }
  }

  /// <summary>
  /// Any name other than these three is ignored. Labels are named "lbl" plus the name, so a label
  /// never matches, and only the first control with that name is changed.
  /// </summary>
  public void EnableAttribute(
    string _attribute,
    bool _enable
  )
  {
    if( ( _attribute == "Text" ) || ( _attribute == "GraphicsPath" ) || ( _attribute == "GraphicsPathBtn" ) ) {
      for ( int i = 0; i < Controls.Count; i++ ) {
        Control c = Controls[i];
        if ( c.Name == _attribute ) {
          c.Enabled = _enable;
          break;
        }
      }
    }
  }

  /// <summary>
  /// Returns true when the control is one of the panel's direct children or the panel itself.
  /// Controls nested inside a child are not found.
  /// </summary>
  public bool HasActiveControl(
    Control _activeControl
  )
  {
    bool res = false;

    for ( int i = 0; i < Controls.Count; i++ ) {
      if ( Controls[i].Equals( _activeControl ) ) {
        res = true;
        break;
      }
    }

    if ( this.Equals( _activeControl ) )
      res = true;
    
    return res;
  }

  /// <summary>
  /// Sets the tooltip to the control's current text. Controls of other types keep the tooltip they
  /// already have.
  /// </summary>
  public void InvalidateToolTip(
    Control _control
  )
  {
    if ( _control is DRAROVEL_FontStylePanel )
      toolTip.SetToolTip( _control, (_control as DRAROVEL_FontStylePanel).Text );
    else if ( _control is TextBox )
      toolTip.SetToolTip( _control, (_control as TextBox).Text );
  }

  /// <summary>
  /// Each accessor combines the handler into, or removes it from, the matching internal field. When
  /// the last handler is removed, Delegate.Remove returns null, so the field is null again.
  /// </summary>
  public event T_ElementEvent InitEvent {
    add {
      onInit = ( T_ElementEvent ) Delegate.Combine(onInit, value);
    }
    remove {
      onInit = ( T_ElementEvent ) Delegate.Remove(onInit, value);
    }
  }

  public event EventHandler ChangeEvent {
    add {
      onChange = ( EventHandler ) Delegate.Combine(onChange, value);
    }
    remove {
      onChange = ( EventHandler ) Delegate.Remove(onChange, value);
    }
  }

  public event EventHandler ClickEvent {
    add {
      onClick = ( EventHandler ) Delegate.Combine(onClick, value);
    }
    remove {
      onClick = ( EventHandler ) Delegate.Remove(onClick, value);
    }
  }

  public event KeyPressEventHandler KeyPressEvent {
    add {
      onKeyPress = ( KeyPressEventHandler ) Delegate.Combine(onKeyPress, value);
    }
    remove {
      onKeyPress = ( KeyPressEventHandler ) Delegate.Remove(onKeyPress, value);
    }
  }

  public event EventHandler EnterEvent {
    add {
      onEnter = ( EventHandler ) Delegate.Combine(onEnter, value);
    }
    remove {
      onEnter = ( EventHandler ) Delegate.Remove(onEnter, value);
    }
  }

  public event EventHandler ExitEvent {
    add {
      onExit = ( EventHandler ) Delegate.Combine(onExit, value);
    }
    remove {
      onExit = ( EventHandler ) Delegate.Remove(onExit, value);
    }
  }

  /// <summary>
  /// The custom event follows the same pattern, storing its handlers in onCustom.
  /// </summary>
  public event DRAROVEL_ComboBoxHelperCustomEvent CustomEvent {
    add {
      onCustom = ( DRAROVEL_ComboBoxHelperCustomEvent ) Delegate.Combine(onCustom, value);
    }
    remove {
      onCustom = ( DRAROVEL_ComboBoxHelperCustomEvent ) Delegate.Remove(onCustom, value);
    }
  }
}
