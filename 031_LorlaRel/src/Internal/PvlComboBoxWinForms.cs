/*
 * Wraps a drop-down-list ComboBox as the native side of a PVL select-only list. doCreate builds
 * the ComboBox, stores it in nativeObject and forwards its SelectedIndexChanged to the stored
 * change handler with master as sender. Every interface member then reaches the control by casting
 * nativeObject through the combo property. Item, index, sort and drop-down-count calls pass
 * straight to the ComboBox, while the tag and the handler are kept in fields here. The nested
 * MetaClass singleton reports the type and creates instances for a context.
 */
using System;
using System.Windows.Forms;

using LorlaRel.NDK.PVL;

namespace Internal
{
    /// <summary>
    /// A select-only list mapped onto a Windows Forms ComboBox (DropDownList). OnChange runs when
    /// the selected item changes, with the PVL control (master) as sender.
    /// </summary>
    internal class PvlComboBoxWinForms : PvlControlWinForms, IGIS_PvlComboBox
    {
        private DRAROVEL_PvlEvent onChange ;
        /// <summary>
        /// Caller's value, stored and handed back through fget_Tag and fset_Tag; nothing else here
        /// reads it.
        /// </summary>
        private nint              tag      ;

        /// <summary>
        /// Casts on every access, so it relies on the ComboBox that doCreate stores in
        /// nativeObject.
        /// </summary>
        private ComboBox combo { get { return (ComboBox)nativeObject ; } }

        protected internal override void doCreate( DRAROVEL_PvlContext _context )
        {
            var cb = new ComboBox() ;
            nativeObject = cb ;
            // DropDownList stops the user typing, so the text can only come from the list.
            cb.DropDownStyle = ComboBoxStyle.DropDownList ;
            // Scales the default height by the context's PPIFix; e.g. a height of 21 at PPIFix 1.5
            // gives 31.5 before RoundS.
            cb.Height = LorlaRel.RTL.__Global.RoundS( cb.Height * _context.PPIFix ) ;
            // The cast yields null when the context's parent is not a WinForms Control, and the
            // combo then gets no parent.
            cb.Parent = _context.NativeParent as Control ;
            // onChange is read when the event fires, so a handler set after creation still takes
            // effect; index changes made in code, such as fset_ItemIndex or fset_Text, raise it
            // too.
            cb.SelectedIndexChanged += ( _s, _e ) => { if ( onChange != null ) onChange( master ) ; } ;
        }

        int    IGIS_PvlComboBox.fget_ItemsCount()        { return combo.Items.Count ; }
        /// <summary>
        /// The cast holds for items added through ItemsAdd, which are strings.
        /// </summary>
        string IGIS_PvlComboBox.fget_Item( int _idx )    { return (string)combo.Items[ _idx ] ; }
        int    IGIS_PvlComboBox.fget_ItemIndex()         { return combo.SelectedIndex ; }
        /// <summary>
        /// -1 clears the selection; an index outside the items makes the ComboBox throw.
        /// </summary>
        void   IGIS_PvlComboBox.fset_ItemIndex( int _value ) { combo.SelectedIndex = _value ; }
        string IGIS_PvlComboBox.fget_Text()              { return combo.Text ; }

        /// <summary>
        /// The list is select-only: the text selects the item of that text (-1 if none).
        /// </summary>
        void   IGIS_PvlComboBox.fset_Text( string _value ) { combo.SelectedIndex = combo.Items.IndexOf( _value ) ; }
        nint   IGIS_PvlComboBox.fget_Tag()               { return tag ; }
        void   IGIS_PvlComboBox.fset_Tag( nint _value )  { tag = _value ; }
        bool   IGIS_PvlComboBox.fget_Sorted()            { return combo.Sorted ; }
        void   IGIS_PvlComboBox.fset_Sorted( bool _value ) { combo.Sorted = _value ; }
        /// <summary>
        /// The drop-down count maps onto MaxDropDownItems, the number of rows shown before the list
        /// scrolls.
        /// </summary>
        int    IGIS_PvlComboBox.fget_DropDownCount()     { return combo.MaxDropDownItems ; }
        void   IGIS_PvlComboBox.fset_DropDownCount( int _value ) { combo.MaxDropDownItems = _value ; }
        DRAROVEL_PvlEvent IGIS_PvlComboBox.fget_OnChange()              { return onChange ; }
        void IGIS_PvlComboBox.fset_OnChange( DRAROVEL_PvlEvent _value ) { onChange = _value ; }
        /// <summary>
        /// Pair with EndUpdate; in between the ComboBox does not repaint while items change.
        /// </summary>
        void IGIS_PvlComboBox.BeginUpdate()              { combo.BeginUpdate() ; }
        void IGIS_PvlComboBox.EndUpdate()                { combo.EndUpdate() ; }
        void IGIS_PvlComboBox.ItemsClear()               { combo.Items.Clear() ; }
        void IGIS_PvlComboBox.ItemsAdd( string _item )   { combo.Items.Add( _item ) ; }
        int  IGIS_PvlComboBox.IndexOf( string _item )    { return combo.Items.IndexOf( _item ) ; }

        public override void SetFocus()
        {
            combo.Focus() ;
        }

        public override PvlNativeWinForms.MetaClass GetMetaClass()
        {
            return MetaClass.Instance ;
        }

        public PvlComboBoxWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }

        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            /// <summary>
            /// new hides the base class's Instance, so this name returns this wrapper's own
            /// singleton.
            /// </summary>
            public static readonly new PvlComboBoxWinForms.MetaClass Instance = new PvlComboBoxWinForms.MetaClass() ;

            protected internal MetaClass() {}

            public override Type ActualType()
            {
                return typeof( PvlComboBoxWinForms ) ;
            }

            /// <summary>
            /// Factory that lets callers build the combo from the meta class alone.
            /// </summary>
            public override object @new( DRAROVEL_PvlContext _context )
            {
                return new PvlComboBoxWinForms( _context ) ;
            }
        }
    }
}
