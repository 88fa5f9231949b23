/*
 * Declares the interfaces that a control implementation has to provide for these forms and
 * dialogs. Every control interface extends IGIS_PvlControl, directly or through another interface,
 * and gets from it size, position, visibility, focus and redraw. Each interface adds its own state
 * as fget_/fset_ method pairs instead of C# properties. Handlers go in and come back out as plain
 * delegate values through these pairs, and most of them are DRAROVEL_PvlEvent, which carries only
 * the sender. IGIS_PvlContext creates the platform objects by parent and name and reports layout
 * spacing and screen scale, while tree nodes form their own hierarchy outside the control chain.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK.PVL
{
  /// <summary>
  ///   Button control.
  /// </summary>
  public interface IGIS_PvlButton : IGIS_PvlControl
  {
    /// <summary>
    /// State is a getter/setter method pair rather than a property, so an implementer writes two
    /// methods and callers call them explicitly.
    /// </summary>
    string fget_Caption() ;
    void fset_Caption( string _value ) ;
    bool fget_Default() ;
    void fset_Default( bool _value ) ;
    /// <summary>
    /// The handler is passed as a delegate value through a setter, not declared as a C# event, so
    /// += is not available here; callers who want two handlers must combine them themselves, for
    /// example with Delegate.Combine.
    /// </summary>
    DRAROVEL_PvlEvent fget_OnClick() ;
    void fset_OnClick( DRAROVEL_PvlEvent _value ) ;
  }

  /// <summary>
  ///   List of SVG symbols; served like a list box.
  /// </summary>
  public interface IGIS_PvlSVGList : IGIS_PvlListBox
  {
  }

  /// <summary>
  ///   Button of modal dialogs and wizards (OK, Cancel, Help).
  /// </summary>
  public interface IGIS_PvlModalButton : IGIS_PvlButton
  {
  }

  /// <summary>
  ///   Check box control.
  /// </summary>
  public interface IGIS_PvlCheckBox : IGIS_PvlControl
  {
    /// <summary>
    /// IGIS_PvlRadioButton inherits Checked and Caption from here, so radio buttons share this
    /// contract and add only the group members.
    /// </summary>
    bool fget_Checked() ;
    void fset_Checked( bool _value ) ;
    string fget_Caption() ;
    void fset_Caption( string _value ) ;
    int fget_FontSize() ;
    void fset_FontSize( int _value ) ;
    DRAROVEL_FontStyle fget_FontStyle() ;
    void fset_FontStyle( DRAROVEL_FontStyle _value ) ;
    string fget_FontFamily() ;
    void fset_FontFamily( string _value ) ;
    DRAROVEL_PvlEvent fget_OnClick() ;
    void fset_OnClick( DRAROVEL_PvlEvent _value ) ;
  }

  /// <summary>
  ///   Color bar control.
  /// </summary>
  public interface IGIS_PvlColorBar : IGIS_PvlControl
  {
    double fget_Value() ;
    void fset_Value( double _value ) ;
    DRAROVEL_Color fget_Color() ;
    void fset_Color( DRAROVEL_Color _value ) ;
    bool fget_Alpha() ;
    void fset_Alpha( bool _value ) ;
    DRAROVEL_PvlEvent fget_OnChange() ;
    void fset_OnChange( DRAROVEL_PvlEvent _value ) ;
  }

  /// <summary>
  ///   Color combo box control.
  /// </summary>
  public interface IGIS_PvlColorComboBox : IGIS_PvlCustomComboBox
  {
    /// <summary>
    /// The two Fill overloads differ only by a trailing TStringList of values, and the two bool
    /// flags come first in both.
    /// </summary>
    void Fill( bool _field, bool _renderer ) ;
    void Fill( bool _field, bool _renderer, TStringList _values ) ;
  }

  /// <summary>
  ///   Color preview control.
  /// </summary>
  public interface IGIS_PvlColorPreview : IGIS_PvlControl
  {
    DRAROVEL_Color fget_Color() ;
    void fset_Color( DRAROVEL_Color _value ) ;
    bool fget_Border() ;
    void fset_Border( bool _value ) ;
    DRAROVEL_PvlEvent fget_OnClick() ;
    void fset_OnClick( DRAROVEL_PvlEvent _value ) ;
  }

  /// <summary>
  ///   Color ramp combo box control.
  /// </summary>
  public interface IGIS_PvlColorRampComboBox : IGIS_PvlControl
  {
    DRAROVEL_ColorMapMode fget_Mode() ;
    void fset_Mode( DRAROVEL_ColorMapMode _value ) ;
    void fset_Index( int _value ) ;
    int fget_Index() ;
    /// <summary>
    /// Item reads an entry by integer index and ItemCount gives how many there are; neither has a
    /// setter, so through this interface entries are produced only by Fill.
    /// </summary>
    string fget_Item( int _idx ) ;
    int fget_ItemCount() ;
    DRAROVEL_ColorSchema fget_ColorSchemas() ;
    void fset_ColorSchemas( DRAROVEL_ColorSchema _value ) ;
    bool fget_Reverse() ;
    void fset_Reverse( bool _value ) ;
    bool fget_ShowNames() ;
    void fset_ShowNames( bool _value ) ;
    DRAROVEL_PvlEvent fget_OnChange() ;
    void fset_OnChange( DRAROVEL_PvlEvent _value ) ;
    /// <summary>
    /// The default of -1 belongs to this interface declaration: a call through an
    /// IGIS_PvlColorRampComboBox reference that omits the argument passes -1, even when the
    /// implementing class declares a different default for its own method.
    /// </summary>
    DRAROVEL_ColorMap[] Value( int _subClass = -1 ) ;
    void Fill() ;
    /// <summary>
    /// Lock and Unlock are separate calls with no result, so nothing in the interface makes each
    /// Lock be matched by an Unlock.
    /// </summary>
    void Lock() ;
    void Unlock() ;
  }

  /// <summary>
  ///   Color wheel control.
  /// </summary>
  public interface IGIS_PvlColorWheel : IGIS_PvlControl
  {
    DRAROVEL_Color fget_Color() ;
    void fset_Color( DRAROVEL_Color _value ) ;
    DRAROVEL_PvlEvent fget_OnChange() ;
    void fset_OnChange( DRAROVEL_PvlEvent _value ) ;
    /// <summary>
    /// Takes the hue as a double and returns bytes in R, G, B order, unlike the blue-first
    /// DRAROVEL_RGBTriple.
    /// </summary>
    DRAROVEL_PvlRGBVal HueToRGB( double _hue ) ;
  }

  /// <summary>
  ///   Combo box control.
  /// </summary>
  public interface IGIS_PvlComboBox : IGIS_PvlControl
  {
    int fget_ItemsCount() ;
    string fget_Item( int _idx ) ;
    int fget_ItemIndex() ;
    void fset_ItemIndex( int _value ) ;
    string fget_Text() ;
    void fset_Text( string _value ) ;
    /// <summary>
    /// Tag is an nint, so it takes 4 bytes in a 32-bit process and 8 in a 64-bit one, which is
    /// enough to hold a pointer or a handle.
    /// </summary>
    nint fget_Tag() ;
    void fset_Tag( nint _value ) ;
    bool fget_Sorted() ;
    void fset_Sorted( bool _value ) ;
    int fget_DropDownCount() ;
    void fset_DropDownCount( int _value ) ;
    DRAROVEL_PvlEvent fget_OnChange() ;
    void fset_OnChange( DRAROVEL_PvlEvent _value ) ;
    /// <summary>
    /// BeginUpdate, EndUpdate, ItemsClear and ItemsAdd are the only members here that change the
    /// item list; IndexOf searches it by string and returns an int position.
    /// </summary>
    void BeginUpdate() ;
    void EndUpdate() ;
    void ItemsClear() ;
    void ItemsAdd( string _item ) ;
    int IndexOf( string _item ) ;
  }

  /// <summary>
  ///   Editable combo box control.
  /// </summary>
  public interface IGIS_PvlComboEdit : IGIS_PvlComboBox
  {
    bool fget_FilteredSearch() ;
    void fset_FilteredSearch( bool _value ) ;
  }

  /// <summary>
  ///   Control context.
  /// </summary>
  public interface IGIS_PvlContext
  {
    /// <summary>
    /// Given a parent and a name, this returns an IGIS_PvlBase, so a caller must cast the result to
    /// reach members of a specific control interface.
    /// </summary>
    IGIS_PvlBase CreateObject( DRAROVEL_PvlBase _parent, string _name ) ;
    /// <summary>
    /// Only the two margins have setters; the spaces, canvas scale, PPI and PPI fix are read-only
    /// through this interface.
    /// </summary>
    int fget_HMargin() ;
    void fset_HMargin( int _value ) ;
    int fget_VMargin() ;
    void fset_VMargin( int _value ) ;
    int fget_HSpace() ;
    int fget_VSpace() ;
    int fget_LSpace() ;
    float fget_CanvasScale() ;
    float fget_PPIFix() ;
    int fget_PPI() ;
    int ClientWidth() ;
    TStringList GetAllFonts() ;
  }

  /// <summary>
  ///   Base control.
  /// </summary>
  public interface IGIS_PvlControl : IGIS_PvlBase
  {
    /// <summary>
    /// NativeControl is typed as object, so reaching the platform widget takes a cast to the
    /// toolkit's own type.
    /// </summary>
    object fget_NativeControl() ;
    bool fget_IsStyled() ;
    /// <summary>
    /// Anchors is a plain int, while DRAROVEL_PvlAnchor is a set of 0 to 3 values that are not bit
    /// flags, so how anchors combine into this int is up to the implementation.
    /// </summary>
    int fget_Anchors() ;
    void fset_Anchors( int _value ) ;
    DRAROVEL_PvlAlign fget_Align() ;
    void fset_Align( DRAROVEL_PvlAlign _value ) ;
    bool fget_Enabled() ;
    void fset_Enabled( bool _value ) ;
    int fget_Width() ;
    void fset_Width( int _value ) ;
    int fget_Height() ;
    void fset_Height( int _value ) ;
    int fget_Left() ;
    void fset_Left( int _value ) ;
    int fget_Top() ;
    void fset_Top( int _value ) ;
    int fget_TabOrder() ;
    void fset_TabOrder( int _value ) ;
    bool fget_Visible() ;
    void fset_Visible( bool _value ) ;
    string fget_Hint() ;
    void fset_Hint( string _value ) ;
    void SetFocus() ;
    void DoRedraw() ;
  }

  /// <summary>
  ///   Bitmap combo box control.
  /// </summary>
  public interface IGIS_PvlCustomBitmapComboBox : IGIS_PvlCustomComboBox
  {
    /// <summary>
    /// Type has no setter, so the kind of bitmap list is fixed by the implementation, not chosen by
    /// the caller.
    /// </summary>
    DRAROVEL_PvlCustomBitmapType fget_Type() ;
    /// <summary>
    /// Called to fetch the bitmap shown for an item; it returns DRAROVEL_Bitmap.
    /// </summary>
    DRAROVEL_PvlComboBoxHelperGetBitmapEvent fget_GetBitmapEvent() ;
    void fset_GetBitmapEvent( DRAROVEL_PvlComboBoxHelperGetBitmapEvent _value ) ;
    /// <summary>
    /// FillStyle, FillPattern and FillMarker each take a flag for whether symbols are included;
    /// FillShield takes none.
    /// </summary>
    void FillStyle( bool _hasSymbol ) ;
    void FillPattern( bool _hasSymbol ) ;
    void FillMarker( bool _hasSymbol ) ;
    void FillShield() ;
  }

  /// <summary>
  ///   Custom combo box control.
  /// </summary>
  public interface IGIS_PvlCustomComboBox : IGIS_PvlControl
  {
    /// <summary>
    /// Value is a string for every custom combo, color and size lists included, so numbers and
    /// colors reach callers as text.
    /// </summary>
    string fget_Value() ;
    void fset_Value( string _value ) ;
    TStringList fget_Fields() ;
    void fset_Fields( TStringList _value ) ;
    DRAROVEL_PvlEvent fget_OnChange() ;
    void fset_OnChange( DRAROVEL_PvlEvent _value ) ;
  }

  /// <summary>
  ///   Edit control.
  /// </summary>
  public interface IGIS_PvlEdit : IGIS_PvlControl
  {
    string fget_Text() ;
    void fset_Text( string _value ) ;
    /// <summary>
    /// SelectionStart and SelectionLength can both be set, while SelectedText is read-only, so a
    /// selection is changed by position and length.
    /// </summary>
    int fget_SelectionStart() ;
    void fset_SelectionStart( int _value ) ;
    int fget_SelectionLength() ;
    void fset_SelectionLength( int _value ) ;
    string fget_SelectedText() ;
    DRAROVEL_PvlEvent fget_OnChange() ;
    void fset_OnChange( DRAROVEL_PvlEvent _value ) ;
    DRAROVEL_PvlEvent fget_OnClick() ;
    void fset_OnClick( DRAROVEL_PvlEvent _value ) ;
    /// <summary>
    /// Key handlers receive the key code or the character by ref, so a handler can overwrite it;
    /// what the control then does with the changed value is left to the implementation.
    /// </summary>
    DRAROVEL_PvlKeyEvent fget_OnKeyDown() ;
    void fset_OnKeyDown( DRAROVEL_PvlKeyEvent _value ) ;
    DRAROVEL_PvlKeyPressEvent fget_OnKeyPress() ;
    void fset_OnKeyPress( DRAROVEL_PvlKeyPressEvent _value ) ;
    void SetFontAlarm() ;
    void SetFontDefault() ;
  }

  /// <summary>
  ///   Group box control.
  /// </summary>
  public interface IGIS_PvlGroupBox : IGIS_PvlControl
  {
    string fget_Caption() ;
    void fset_Caption( string _value ) ;
  }

  /// <summary>
  ///   Icon button control.
  /// </summary>
  public interface IGIS_PvlIconButton : IGIS_PvlControl
  {
    bool fget_Pushed() ;
    void fset_Pushed( bool _value ) ;
    DRAROVEL_PvlEvent fget_OnClick() ;
    void fset_OnClick( DRAROVEL_PvlEvent _value ) ;
  }

  /// <summary>
  ///   Label control.
  /// </summary>
  public interface IGIS_PvlLabel : IGIS_PvlControl
  {
    string fget_Caption() ;
    void fset_Caption( string _value ) ;
    /// <summary>
    /// FocusControl is typed as the DRAROVEL_PvlControl class, not as an interface, so any value
    /// assigned must be of that type.
    /// </summary>
    DRAROVEL_PvlControl fget_FocusControl() ;
    void fset_FocusControl( DRAROVEL_PvlControl _value ) ;
    int fget_FontSize() ;
    void fset_FontSize( int _value ) ;
    DRAROVEL_FontStyle fget_FontStyle() ;
    void fset_FontStyle( DRAROVEL_FontStyle _value ) ;
    string fget_FontFamily() ;
    void fset_FontFamily( string _value ) ;
    DRAROVEL_PvlLabelTextAlignment fget_Alignment() ;
    void fset_Alignment( DRAROVEL_PvlLabelTextAlignment _value ) ;
  }

  /// <summary>
  ///   List box control.
  /// </summary>
  public interface IGIS_PvlListBox : IGIS_PvlControl
  {
    /// <summary>
    /// ItemList and SelectedItems both return a TList&lt;string&gt;, while Selected reads or writes
    /// the state of one item by index.
    /// </summary>
    TList<string> fget_ItemList() ;
    int fget_ItemsCount() ;
    string fget_Item( int _idx ) ;
    int fget_ItemIndex() ;
    void fset_ItemIndex( int _value ) ;
    bool fget_Multiselect() ;
    void fset_Multiselect( bool _value ) ;
    TList<string> fget_SelectedItems() ;
    bool fget_Selected( int _index ) ;
    void fset_Selected( int _index, bool _value ) ;
    DRAROVEL_PvlEvent fget_OnClick() ;
    void fset_OnClick( DRAROVEL_PvlEvent _value ) ;
    void BeginUpdate() ;
    void EndUpdate() ;
    void ItemsClear() ;
    void ItemsAdd( string _item ) ;
  }

  /// <summary>
  ///   Memo control.
  /// </summary>
  public interface IGIS_PvlMemo : IGIS_PvlControl
  {
    System.Drawing.Point fget_CursorPos() ;
    void fset_CursorPos( System.Drawing.Point _value ) ;
    string fget_Text() ;
    void fset_Text( string _value ) ;
    int fget_SelectionStart() ;
    void fset_SelectionStart( int _value ) ;
    int fget_SelectionLength() ;
    void fset_SelectionLength( int _value ) ;
    string fget_SelectedText() ;
    bool fget_WordWrap() ;
    void fset_WordWrap( bool _value ) ;
    DRAROVEL_PvlEvent fget_OnChange() ;
    void fset_OnChange( DRAROVEL_PvlEvent _value ) ;
    DRAROVEL_PvlEvent fget_OnClick() ;
    void fset_OnClick( DRAROVEL_PvlEvent _value ) ;
    DRAROVEL_PvlKeyEvent fget_OnKeyDown() ;
    void fset_OnKeyDown( DRAROVEL_PvlKeyEvent _value ) ;
    DRAROVEL_PvlKeyPressEvent fget_OnKeyPress() ;
    void fset_OnKeyPress( DRAROVEL_PvlKeyPressEvent _value ) ;
    void SetFontAlarm() ;
    void SetFontDefault() ;
    void Clear() ;
    void AppendText( string _value ) ;
    void AppendLine( string _value ) ;
  }

  /// <summary>
  ///   Panel control.
  /// </summary>
  public interface IGIS_PvlPanel : IGIS_PvlControl
  {
    bool fget_Scrollable() ;
    void fset_Scrollable( bool _value ) ;
    bool fget_Border() ;
    void fset_Border( bool _value ) ;
    /// <summary>
    /// Only the second overload takes an id, and GetById looks components up by such an id; what it
    /// returns for an unknown id is not stated here.
    /// </summary>
    void AddComponent( DRAROVEL_PvlControl _component ) ;
    void AddComponent( DRAROVEL_PvlControl _component, string _id ) ;
    void RemoveAllComponents() ;
    DRAROVEL_PvlControl GetById( string _id ) ;
  }

  /// <summary>
  ///   Preview panel control.
  /// </summary>
  public interface IGIS_PvlPreviewPanel : IGIS_PvlControl
  {
    string fget_Caption() ;
    void fset_Caption( string _value ) ;
    int fget_FontSize() ;
    void fset_FontSize( int _value ) ;
    DRAROVEL_FontStyle fget_FontStyle() ;
    void fset_FontStyle( DRAROVEL_FontStyle _value ) ;
    string fget_FontFamily() ;
    void fset_FontFamily( string _value ) ;
    bool fget_Border() ;
    void fset_Border( bool _value ) ;
    DRAROVEL_Bitmap fget_Bitmap() ;
    void fset_Bitmap( DRAROVEL_Bitmap _value ) ;
    DRAROVEL_Color fget_Color() ;
    void fset_Color( DRAROVEL_Color _value ) ;
    DRAROVEL_Color fget_StyledAreaColor() ;
    void Invalidate() ;
  }

  /// <summary>
  ///   Radio button control.
  /// </summary>
  public interface IGIS_PvlRadioButton : IGIS_PvlCheckBox
  {
    /// <summary>
    /// Group is a plain string name and UncheckGroup takes a DRAROVEL_PvlRadioButton; which buttons
    /// it clears is decided by the implementation.
    /// </summary>
    string fget_Group() ;
    void fset_Group( string _value ) ;
    void UncheckGroup( DRAROVEL_PvlRadioButton _button ) ;
  }

  /// <summary>
  ///   Size combo box control.
  /// </summary>
  public interface IGIS_PvlSizeComboBox : IGIS_PvlCustomComboBox
  {
    /// <summary>
    /// The four flags are positional and all bool, so swapping two arguments still compiles; pass
    /// them in the order symbol, line, field, renderer.
    /// </summary>
    void Fill( bool _forSymbol, bool _forLine, bool _field, bool _renderer ) ;
    void FillRealWorldUnits( bool _field ) ;
    void FillAggregation() ;
  }

  /// <summary>
  ///   Tree control.
  /// </summary>
  public interface IGIS_PvlTree : IGIS_PvlControl
  {
    /// <summary>
    /// Root has no setter, and CreateRoot is the only member here that makes one.
    /// </summary>
    DRAROVEL_PvlTreeNode fget_Root() ;
    DRAROVEL_PvlTreeNode fget_Selected() ;
    void fset_Selected( DRAROVEL_PvlTreeNode _value ) ;
    DRAROVEL_PvlEvent fget_OnClick() ;
    void fset_OnClick( DRAROVEL_PvlEvent _value ) ;
    DRAROVEL_PvlEvent fget_OnSelectChange() ;
    void fset_OnSelectChange( DRAROVEL_PvlEvent _value ) ;
    void CreateRoot() ;
  }

  /// <summary>
  ///   Tree node.
  /// </summary>
  public interface IGIS_PvlTreeNode
  {
    /// <summary>
    /// Tree nodes do not extend IGIS_PvlControl; they keep their own NativeControl, and unlike the
    /// control's version this one also has a setter.
    /// </summary>
    string fget_Caption() ;
    void fset_Caption( string _value ) ;
    bool fget_Expanded() ;
    void fset_Expanded( bool _value ) ;
    object fget_NativeControl() ;
    void fset_NativeControl( object _value ) ;
    DRAROVEL_PvlTreeNode fget_Parent() ;
    /// <summary>
    /// Node reads a child by index; the do* calls take the DRAROVEL_PvlTreeNode to act on, and
    /// create and move also take an int position.
    /// </summary>
    DRAROVEL_PvlTreeNode fget_Node( int _index ) ;
    void doCreateNode( DRAROVEL_PvlTreeNode _node, string _caption, int _index ) ;
    void doRemoveNode( DRAROVEL_PvlTreeNode _node ) ;
    void doDeleteNode( DRAROVEL_PvlTreeNode _node ) ;
    void doMoveNode( DRAROVEL_PvlTreeNode _node, DRAROVEL_PvlTreeNode _newParent, int _index ) ;
  }

  /// <summary>
  ///   Value validator.
  /// </summary>
  public interface IGIS_ValueValidator
  {
    /// <summary>
    /// Each value can be reached two ways, through an fget_/fset_ pair and through a property of
    /// the same name, so an implementation must provide both and keep them consistent.
    /// </summary>
    void fset_MinVal( double _value ) ;
    double fget_MinVal() ;
    void fset_MaxVal( double _value ) ;
    double fget_MaxVal() ;
    double fget_Value() ;
    void fset_Value( double _value ) ;
    void fset_Precision( int _value ) ;
    int fget_Precision() ;
    /// <summary>
    /// Valid takes no argument, so it judges the validator's own stored state.
    /// </summary>
    bool Valid() ;
    int Precision { get ; set ; }
    double MinVal { get ; set ; }
    double MaxVal { get ; set ; }
    double Value { get ; set ; }
  }

  /// <summary>
  ///   Field factor units type.
  /// </summary>
  public enum DRAROVEL_FieldFactorUnitsType
  {
    Angular = 0,
    Size = 1,
    Measure = 2,
    NoScale = 3,
    Color = 4
  }

  /// <summary>
  ///   Control alignment.
  /// </summary>
  public enum DRAROVEL_PvlAlign
  {
    /// <summary>
    /// None is 0, so a default or zeroed DRAROVEL_PvlAlign means no alignment.
    /// </summary>
    None = 0,
    Client = 1,
    Top = 2,
    Left = 3,
    Bottom = 4,
    Right = 5
  }

  /// <summary>
  ///   Control anchor.
  /// </summary>
  public enum DRAROVEL_PvlAnchor
  {
    /// <summary>
    /// With Top at 0 and Right at 3, OR-ing these values would lose Top, and Left|Bottom (1|2)
    /// would equal Right.
    /// </summary>
    Top = 0,
    Left = 1,
    Bottom = 2,
    Right = 3
  }

  public delegate DRAROVEL_Bitmap DRAROVEL_PvlComboBoxHelperGetBitmapEvent( object _sender, DRAROVEL_PvlComboBoxHelperGetBitmapEventArgs _e ) ;

  /// <summary>
  ///   Combo box helper item position.
  /// </summary>
  public enum DRAROVEL_PvlComboBoxHelperPosition
  {
    Top = 0,
    Lru = 1,
    Custom = 2,
    Bottom = 3
  }

  /// <summary>
  ///   Custom bitmap type.
  /// </summary>
  public enum DRAROVEL_PvlCustomBitmapType
  {
    Fill = 0,
    Marker = 1,
    Outline = 2,
    Shield = 3
  }

  /// <summary>
  /// Carries only the sender, so a handler has to read any new state back from the control, for
  /// example fget_Checked after OnClick.
  /// </summary>
  public delegate void DRAROVEL_PvlEvent( object _sender ) ;

  /// <summary>
  ///   Item list type.
  /// </summary>
  public enum DRAROVEL_PvlItemListType
  {
    Text = 0,
    SVG = 1
  }

  public delegate void DRAROVEL_PvlKeyEvent( object _sender, ref ushort _key ) ;
  public delegate void DRAROVEL_PvlKeyPressEvent( object _sender, ref char _char ) ;

  /// <summary>
  ///   Label text alignment.
  /// </summary>
  public enum DRAROVEL_PvlLabelTextAlignment
  {
    Left = 0,
    Center = 1,
    Right = 2
  }

  /// <summary>
  ///   Modal result.
  /// </summary>
  public enum DRAROVEL_PvlModalResult
  {
    None = 0,
    OK = 1,
    Cancel = 2,
    Abort = 3,
    No = 4,
    Yes = 5
  }

  /// <summary>
  ///   RGB value.
  /// </summary>
  public struct DRAROVEL_PvlRGBVal
  {
    /// <summary>
    /// Unlike DRAROVEL_RGBTriple, the order here is R, G, B.
    /// </summary>
    public byte R ;
    public byte G ;
    public byte B ;
  }
}
