/*
 * Wraps a WinForms ListBox as a portable list control. doCreate builds the native box and hooks
 * its Click event. The fget_/fset_ methods read or change it through nativeObject, and the
 * explicit IGIS_PvlListBox members forward to those methods. A click travels from the ListBox
 * through doOnClick and OnClick to the handler stored by fset_OnClick. BeginUpdate, EndUpdate,
 * ItemsClear and ItemsAdd fill the list directly, and MetaClass.Instance builds new instances from
 * a context.
 */
using System ;
using System.Windows.Forms ;

using LorlaRel.RTL ;
using LorlaRel.NDK ;
using LorlaRel.NDK.PVL ;

namespace Internal {
/// <summary>
/// Plain string list backed by a WinForms ListBox held in nativeObject. Every accessor casts nativeObject, so
/// doCreate must run before any of them.
/// </summary>
class DRAROVEL_PvlListBox : PvlControlWinForms, LorlaRel.NDK.PVL.IGIS_PvlListBox {

  #region private attributes

  /// <summary>
  /// Portable click handler; it is called with master, not with the native control.
  /// </summary>
  private LorlaRel.NDK.PVL.DRAROVEL_PvlEvent oOnClick_ ;
  #endregion //-- private attributes

  #region override public methods

  /// <summary>
  /// Creates the native ListBox and hooks Click to doOnClick before parenting it. BorderStyle None
  /// drops the frame, and IntegralHeight false lets the box keep any height it is given instead of
  /// snapping to whole rows.
  /// </summary>
  protected internal override void doCreate (
    LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context
  )
  {
  {
    nativeObject = new ListBox() ;
    (nativeObject as ListBox).Click+=new System.EventHandler(this.doOnClick) ;
    (nativeObject as ListBox).BorderStyle  = System.Windows.Forms.BorderStyle.None ;
    (nativeObject as ListBox).IntegralHeight = false ;
    // Margin returns a Padding struct, so it is copied, zeroed and assigned back, because C# does
    // not allow setting All on the value a property returns.
    Control _c = (Control)nativeObject;
    Padding _p = _c.Margin;
    _p.All = 0;
    _c.Margin = _p;
    (nativeObject as Control).Parent = _context.NativeParent as Control ;
  }
}


  #endregion // override public methods

  #region private events

  internal void OnClick(
    object _sender
  )
  {
    // With no handler stored through fset_OnClick, a click is ignored.
    if( oOnClick_ != null )
       oOnClick_( master )    ;
  }
  #endregion // private events

  #region private events forwarders

  internal void doOnClick(
    object sender,
    System.EventArgs e 
  )
  {
    // The native sender is dropped and master is passed instead.
    this.OnClick(master) ;
  }
  #endregion // private events

  #region private methods

  internal LorlaRel.RTL.TList<string> fget_ItemList(
  )
  {
    LorlaRel.RTL.TList<string> result = new LorlaRel.RTL.TList<string> ();
    {
      int _idx ;
      // _stop is Count - 1, so an empty box gives -1: the guard below skips the do-while and an
      // empty list, not null, is returned. With 3 items the loop adds indexes 0, 1 and 2 and stops
      // when _idx reaches 3.
      int _stop = (nativeObject as ListBox).Items.Count - 1 ;
      _idx = 0;
      if (_idx <= _stop )
      do {
        // Items are read back as their ToString text, so strings added by ItemsAdd come back
        // unchanged.
        result.Add( (nativeObject as ListBox).Items[_idx].ToString() );
        ++_idx ;
      } while ( (_idx) != (_stop + 1) );
    }
     return result ;
  }

  internal int fget_ItemsCount(
  )
  {
    int result = (nativeObject as ListBox).Items.Count ;
    return result ;
  }

  internal String fget_Item(
    int _idx
  )
  {
    String result = default(String) ;
    // A negative index gives null. An index at or past Count is not checked here and throws from
    // the Items indexer.
    if ( _idx >= 0 ) {
      result = (nativeObject as ListBox).Items[_idx].ToString() ;
    }
    return result ;
  }

  internal int fget_ItemIndex(
  )
  {
    // Reads -1 when nothing is selected.
    int result = (nativeObject as ListBox).SelectedIndex ;
    return result ;
  }

  internal void fset_ItemIndex(
    int _value
  )
  {
    {
      (nativeObject as ListBox).SelectedIndex = _value ;
    }
  }

  internal LorlaRel.RTL.TList<string> fget_SelectedItems(
  )
  {
    LorlaRel.RTL.TList<string> result = new LorlaRel.RTL.TList<string> ();
    {
      int _idx ;
      // Same loop as fget_ItemList but over SelectedItems, so in single-selection mode the list
      // has at most one string.
      int _stop = (nativeObject as ListBox).SelectedItems.Count - 1 ;
      _idx = 0;
      if (_idx <= _stop )
      do {
        result.Add( (nativeObject as ListBox).SelectedItems[_idx].ToString() );
        ++_idx ;
      } while ( (_idx) != (_stop + 1) );
    }
     return result ;
  }

  internal bool fget_Multiselect(
  )
  {
    // fset_Multiselect only switches between MultiSimple and One, and only MultiSimple reads true
    // here.
    bool result = (nativeObject as ListBox).SelectionMode == SelectionMode.MultiSimple ;
    return result ;
  }

  internal void fset_Multiselect(
    bool _value
  )
  {
    if ( _value == true ) {
      (nativeObject as ListBox).SelectionMode = SelectionMode.MultiSimple ;
    }
    else {
      (nativeObject as ListBox).SelectionMode = SelectionMode.One ;
    }
  }

  internal bool fget_Selected(
    int _idx
  )
  {
    // Indexes are not checked; one outside the item range throws from GetSelected, as it does from
    // SetSelected below.
    bool result = (nativeObject as ListBox).GetSelected(_idx) ;
    return result ;
  }

  internal void fset_Selected(
    int _idx,
    bool _value
  )
  {
    {
      (nativeObject as ListBox).SetSelected(_idx, _value);
    }
  }

  internal LorlaRel.NDK.PVL.DRAROVEL_PvlEvent fget_OnClick(
  )
  {
    LorlaRel.NDK.PVL.DRAROVEL_PvlEvent result = this.oOnClick_ ;
    return result ;
  }

  internal void fset_OnClick(
    LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _value
  )
  {
    this.oOnClick_ = _value ;
  }

  #endregion // private methods

  #region Interface DRAROVEL_IPvlListBox

      /// <summary>
      /// Each explicit IGIS_PvlListBox member below forwards to the internal method of the same
      /// name, so interface calls and direct calls behave alike.
      /// </summary>
      LorlaRel.RTL.TList<string> LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_ItemList(
      )
      {
        return this.fget_ItemList();
      }

      int LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_ItemsCount(
      )
      {
        return this.fget_ItemsCount();
      }

      String LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_Item(
        int _idx
      )
      {
        return this.fget_Item(_idx);
      }

      int LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_ItemIndex(
      )
      {
        return this.fget_ItemIndex();
      }

      void LorlaRel.NDK.PVL.IGIS_PvlListBox.fset_ItemIndex(
        int _value
      )
      {
        this.fset_ItemIndex(_value);
      }

      LorlaRel.RTL.TList<string> LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_SelectedItems(
      )
      {
        return this.fget_SelectedItems();
      }

      bool LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_Multiselect(
      )
      {
        return this.fget_Multiselect();
      }

      void LorlaRel.NDK.PVL.IGIS_PvlListBox.fset_Multiselect(
        bool _value
      )
      {
        this.fset_Multiselect(_value);
      }

      bool LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_Selected(
        int _idx
      )
      {
        return this.fget_Selected(_idx);
      }

      void LorlaRel.NDK.PVL.IGIS_PvlListBox.fset_Selected(
        int _idx,
        bool _value
      )
      {
        this.fset_Selected(_idx, _value);
      }

      LorlaRel.NDK.PVL.DRAROVEL_PvlEvent LorlaRel.NDK.PVL.IGIS_PvlListBox.fget_OnClick(
      )
      {
        return this.fget_OnClick();
      }

      void LorlaRel.NDK.PVL.IGIS_PvlListBox.fset_OnClick(
        LorlaRel.NDK.PVL.DRAROVEL_PvlEvent _value
      )
      {
        this.fset_OnClick(_value);
      }
#endregion // interface DRAROVEL_IPvlListBox

  #region public methods
  /// <summary>
  /// Pair with EndUpdate around a run of ItemsAdd calls so the ListBox repaints once instead of
  /// after each item.
  /// </summary>
  public void BeginUpdate(
  )
  { (nativeObject as ListBox).BeginUpdate();}
  

  public void EndUpdate(
  )
  { (nativeObject as ListBox).EndUpdate();}
  

  public void ItemsClear(
  )
  { (nativeObject as ListBox).Items.Clear();}
  

  /// <summary>
  /// The string is appended as is; duplicates and empty strings become separate rows.
  /// </summary>
  public void ItemsAdd(
    String _item
  )
  { (nativeObject as ListBox).Items.Add(_item);}
  

  #endregion // public methods

  #region public methods
  public override void SetFocus(
  )
  { (nativeObject as ListBox).Focus();}

  public override PvlNativeWinForms.MetaClass GetMetaClass(
  )
  { return DRAROVEL_PvlListBox.MetaClass.Instance;}
  
  #endregion // public methods




	/// <summary>
	/// Factory that creates DRAROVEL_PvlListBox from a context; a single instance is shared.
	/// </summary>
	public new class MetaClass : PvlControlWinForms.MetaClass
	{
	  public static readonly new MetaClass Instance ;

	  static MetaClass()
	  {
	   Instance = new MetaClass() ;
	  }
	  protected internal MetaClass() : base()
     {
     }
 
  
	  public override System.Type ActualType()
	  {
		return typeof(DRAROVEL_PvlListBox) ;
	  }
 
   
	   public override object @new(
        LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context
	  )
	  { 
		// The constructor only hands the context to the base; the ListBox itself is built in
		// doCreate.
		return new DRAROVEL_PvlListBox( _context ) ; 
	  }
   
	}



  public DRAROVEL_PvlListBox(
    LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context
  ) : base( _context )
  {
  }


  }
}
