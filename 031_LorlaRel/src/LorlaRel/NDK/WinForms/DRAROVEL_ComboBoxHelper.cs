using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  ///   Drives an owner-drawn combobox of encoded items kept in sections (Top, recently used,
  ///   Custom, Bottom). Items come from PrepareItem; values unknown to the list are turned into
  ///   items by ValueEvent, command items (custom flag) ask CustomEvent for the value to add, and
  ///   drawing is handed to RenderEvent. The recently used values are the persisted state.
  /// </summary>
  public class DRAROVEL_ComboBoxHelper : DRAROVEL_PersistentFormHelper
  {
    private const char SEPARATOR = '\t' ;

    internal ComboBox                           oCombo ;
    internal int                                iLruSize ;
    internal EventHandler                       oFillEvent ;
    internal List<string>[]                     oSections ;
    internal bool                               bFilling ;
    internal bool                               bSelecting ;
    internal int                                iLastIndex ;

    /// <summary>Asked to make an item (PrepareItem) for a value not in the list.</summary>
    public event DRAROVEL_ComboBoxHelperValueEvent  ValueEvent ;

    /// <summary>Draws one item; without a handler the caption is written.</summary>
    public event DRAROVEL_ComboBoxHelperRenderEvent RenderEvent ;

    /// <summary>Asked for the item to add when a command item is chosen.</summary>
    public event DRAROVEL_ComboBoxHelperCustomEvent CustomEvent ;

    /// <summary>
    ///   Attaches the helper to _combo.
    /// </summary>
    /// <param name="_combo">combobox to drive</param>
    /// <param name="_key">persistence key of the recently used list</param>
    /// <param name="_lruSize">number of recently used values kept</param>
    /// <param name="_fillEvent">raised after a value was chosen (may be null)</param>
    public DRAROVEL_ComboBoxHelper(
      ComboBox     _combo,
      string       _key,
      int          _lruSize,
      EventHandler _fillEvent
    ) : base( _key )
    {
      oCombo     = _combo ;
      iLruSize   = _lruSize ;
      oFillEvent = _fillEvent ;
      oSections  = new List<string>[ 4 ] ;
      for ( int i = 0 ; i < oSections.Length ; i++ )
        oSections[i] = new List<string>() ;
      iLastIndex = -1 ;

      oCombo.DrawMode = DrawMode.OwnerDrawFixed ;
      oCombo.DrawItem += doDrawItem ;
      oCombo.SelectedIndexChanged += doSelectedIndexChanged ;
    }

    #region items

    private static string[] split( string _item )
    {
      // "<position><custom><class><caption>\t<value>"
      int sep = _item.IndexOf( SEPARATOR ) ;
      return new[] {
        _item.Substring( 0, 1 ), _item.Substring( 1, 1 ), _item.Substring( 2, 1 ),
        _item.Substring( 3, sep - 3 ), _item.Substring( sep + 1 )
      } ;
    }

    private static int    itemPosition( string _item ) { return _item[0] - '0' ; }
    private static bool   itemCustom  ( string _item ) { return _item[1] == '1' ; }
    private static char   itemClass   ( string _item ) { return _item[2] ; }
    private static string itemCaption ( string _item ) { return split( _item )[3] ; }
    private static string itemValue   ( string _item ) { return split( _item )[4] ; }

    /// <summary>
    ///   Starts (re)filling: the Top, Custom and Bottom sections are emptied; recently used
    ///   values stay.
    /// </summary>
    public void BeginFill()
    {
      bFilling = true ;
      oSections[ (int)DRAROVEL_ComboBoxHelperPosition.Top    ].Clear() ;
      oSections[ (int)DRAROVEL_ComboBoxHelperPosition.Custom ].Clear() ;
      oSections[ (int)DRAROVEL_ComboBoxHelperPosition.Bottom ].Clear() ;
    }

    /// <summary>
    ///   Ends filling: restores the persisted recently used values and shows the sections.
    /// </summary>
    public void EndFill()
    {
      bFilling = false ;
      LoadState() ;
      rebuild( Value ) ;
    }

    /// <summary>
    ///   Adds an item made by PrepareItem to its section; an item of the same value there is
    ///   replaced. A recently used item goes first and the section is cut to its size.
    /// </summary>
    public void SetItem( string _item )
    {
      if ( IsStringEmpty( _item ) )
        return ;
      int pos = itemPosition( _item ) ;
      var section = oSections[ pos ] ;
      string value = itemValue( _item ) ;
      int idx = section.FindIndex( s => itemValue( s ) == value ) ;
      if ( pos == (int)DRAROVEL_ComboBoxHelperPosition.Lru )
      {
        if ( idx >= 0 )
          section.RemoveAt( idx ) ;
        section.Insert( 0, _item ) ;
        while ( section.Count > iLruSize )
          section.RemoveAt( section.Count - 1 ) ;
      }
      else if ( idx >= 0 )
        section[ idx ] = _item ;
      else
        section.Add( _item ) ;

      if ( !bFilling )
        rebuild( Value ) ;
    }

    private static bool IsStringEmpty( string _s ) { return string.IsNullOrEmpty( _s ) ; }

    private void rebuild( string _selected )
    {
      bSelecting = true ;
      try
      {
        oCombo.BeginUpdate() ;
        oCombo.Items.Clear() ;
        foreach ( var section in oSections )
          foreach ( var item in section )
            oCombo.Items.Add( item ) ;
        oCombo.EndUpdate() ;
        oCombo.SelectedIndex = findValue( _selected ) ;
        iLastIndex = oCombo.SelectedIndex ;
      }
      finally
      {
        bSelecting = false ;
      }
    }

    private int findValue( string _value )
    {
      if ( _value == null )
        return -1 ;
      for ( int i = 0 ; i < oCombo.Items.Count ; i++ )
      {
        var item = (string)oCombo.Items[i] ;
        if ( !itemCustom( item ) && itemValue( item ) == _value )
          return i ;
      }
      return -1 ;
    }

    #endregion

    #region value

    /// <summary>
    ///   Value of the selected item (null when none); setting a value not in the list adds the
    ///   item that ValueEvent makes for it.
    /// </summary>
    public string Value
    {
      get
      {
        if ( oCombo.SelectedIndex < 0 )
          return null ;
        return itemValue( (string)oCombo.Items[ oCombo.SelectedIndex ] ) ;
      }
      set
      {
        if ( findValue( value ) < 0 && ValueEvent != null && !IsStringEmpty( value ) )
        {
          string item = ValueEvent( this, new DRAROVEL_ComboBoxHelperValueEventArgs( value ) ) ;
          if ( !IsStringEmpty( item ) )
          {
            bFilling = true ;
            try { SetItem( item ) ; }
            finally { bFilling = false ; }
            value = itemValue( item ) ;
          }
        }
        rebuild( value ) ;
      }
    }

    private void doSelectedIndexChanged( object _sender, EventArgs _e )
    {
      if ( bSelecting || oCombo.SelectedIndex < 0 )
        return ;

      string item = (string)oCombo.Items[ oCombo.SelectedIndex ] ;
      if ( itemCustom( item ) )
      {
        string res = null ;
        if ( CustomEvent != null )
          res = CustomEvent( this, new DRAROVEL_ComboBoxHelperCustomEventArgs( itemValue( item ) ) ) ;
        if ( res == null )
        {
          // no handler: a command item is chosen as it is
          iLastIndex = oCombo.SelectedIndex ;
        }
        else if ( res == "" )
        {
          // cancelled: back to the previous choice
          bSelecting = true ;
          try { oCombo.SelectedIndex = iLastIndex < oCombo.Items.Count ? iLastIndex : -1 ; }
          finally { bSelecting = false ; }
          return ;
        }
        else
        {
          SetItem( res ) ;
          rebuild( itemValue( res ) ) ;
        }
      }
      else
      {
        iLastIndex = oCombo.SelectedIndex ;
        if ( itemPosition( item ) == (int)DRAROVEL_ComboBoxHelperPosition.Lru )
          SetItem( item ) ;
      }

      if ( oFillEvent != null )
        oFillEvent( this, EventArgs.Empty ) ;
    }

    private void doDrawItem( object _sender, DrawItemEventArgs _e )
    {
      if ( _e.Index < 0 || _e.Index >= oCombo.Items.Count )
        return ;
      var part = split( (string)oCombo.Items[ _e.Index ] ) ;
      if ( RenderEvent != null )
      {
        RenderEvent( this, new DRAROVEL_ComboBoxHelperRenderEventArgs(
          oCombo, _e.Graphics, _e.BackColor, _e.ForeColor, _e.Font ?? oCombo.Font,
          _e.Bounds, _e.State, part[2][0], part[3], part[4] ) ) ;
      }
      else
      {
        _e.DrawBackground() ;
        using ( var brush = new SolidBrush( _e.ForeColor ) )
          _e.Graphics.DrawString( part[3], _e.Font ?? oCombo.Font, brush, _e.Bounds.Left + 2, _e.Bounds.Top + 2 ) ;
      }
    }

    #endregion

    #region persistence

    /// <summary>
    ///   Recently used values, one a line.
    /// </summary>
    protected internal override string fget_State()
    {
      var values = new List<string>() ;
      foreach ( var item in oSections[ (int)DRAROVEL_ComboBoxHelperPosition.Lru ] )
        values.Add( itemValue( item ) ) ;
      return string.Join( "\n", values ) ;
    }

    /// <summary>
    ///   Restores recently used values through ValueEvent (oldest last, so order is kept).
    /// </summary>
    protected internal override void fset_State( string _value )
    {
      if ( IsStringEmpty( _value ) || ValueEvent == null )
        return ;
      var values = _value.Split( '\n' ) ;
      bool filling = bFilling ;
      bFilling = true ;
      try
      {
        for ( int i = values.Length - 1 ; i >= 0 ; i-- )
        {
          string item = ValueEvent( this, new DRAROVEL_ComboBoxHelperValueEventArgs( values[i] ) ) ;
          if ( !IsStringEmpty( item ) && itemPosition( item ) == (int)DRAROVEL_ComboBoxHelperPosition.Lru )
            SetItem( item ) ;
        }
      }
      finally
      {
        bFilling = filling ;
      }
    }

    #endregion

    /// <summary>
    ///   Metaclass: makes encoded items.
    /// </summary>
    public new class MetaClass : DRAROVEL_PersistentFormHelper.MetaClass
    {
      /// <summary>The Instance static object of MetaClass.</summary>
      public static new readonly MetaClass Instance = new MetaClass() ;

      /// <summary>Initializes a new instance of MetaClass.</summary>
      protected internal MetaClass()
      {
      }

      /// <inheritdoc/>
      public override Type ActualType()
      {
        return typeof( DRAROVEL_ComboBoxHelper ) ;
      }

      /// <summary>
      ///   Encodes an item for SetItem.
      /// </summary>
      /// <param name="_custom">command item: choosing it raises CustomEvent</param>
      /// <param name="_class">item class handed to RenderEvent ('C' caption only…)</param>
      /// <param name="_position">section of the list</param>
      /// <param name="_caption">text shown</param>
      /// <param name="_value">value of the item</param>
      public string PrepareItem(
        bool                            _custom,
        char                            _class,
        DRAROVEL_ComboBoxHelperPosition _position,
        string                          _caption,
        string                          _value
      )
      {
        return ( (int)_position ).ToString() + ( _custom ? "1" : "0" ) + _class +
               ( _caption ?? "" ).Replace( SEPARATOR, ' ' ) + SEPARATOR + ( _value ?? "" ) ;
      }
    }
  }
}
