/*
 * Wraps a TextBox as the native side of a PVL single-line edit. doCreate creates the TextBox,
 * stores it in nativeObject and hooks its TextChanged, Click, KeyDown and KeyPress events. The
 * interface getters and setters then reach it through the edit property and the four handler
 * fields. Each native event goes to the matching stored handler with master as sender. The key
 * handlers let the PVL handler rewrite or swallow a key before the TextBox acts on it. The nested
 * MetaClass singleton reports the type and builds instances.
 */
using System;
using System.Windows.Forms;

using LorlaRel.NDK.PVL;

namespace Internal
{
    /// <summary>
    /// A single-line edit mapped onto a Windows Forms TextBox. Events reach the PVL handlers with
    /// the PVL control (master) as sender.
    /// </summary>
    internal class PvlEditWinForms : PvlControlWinForms, IGIS_PvlEdit
    {
        /// <summary>
        /// The four handlers are read when each event fires, so they can be set or cleared after
        /// doCreate; null turns that event off.
        /// </summary>
        private DRAROVEL_PvlEvent         onChange   ;
        private DRAROVEL_PvlEvent         onClick    ;
        private DRAROVEL_PvlKeyEvent      onKeyDown  ;
        private DRAROVEL_PvlKeyPressEvent onKeyPress ;

        /// <summary>
        /// Valid once doCreate has stored a TextBox in nativeObject.
        /// </summary>
        private TextBox edit { get { return (TextBox)nativeObject ; } }

        protected internal override void doCreate( DRAROVEL_PvlContext _context )
        {
            var tb = new TextBox() ;
            nativeObject = tb ;
            // Scales the default height by PPIFix; e.g. 20 at 1.25 becomes 25.
            tb.Height = LorlaRel.RTL.__Global.RoundS( tb.Height * _context.PPIFix ) ;
            tb.Parent = _context.NativeParent as Control ;
            // TextChanged also fires when fset_Text assigns different text, so code that sets Text
            // gets its own change back.
            tb.TextChanged += ( _s, _e ) => { if ( onChange != null ) onChange( master ) ; } ;
            tb.Click       += ( _s, _e ) => { if ( onClick  != null ) onClick( master )  ; } ;
            // Key events use named methods because the handler's answer has to be written back
            // into the event arguments.
            tb.KeyDown     += doNativeKeyDown ;
            tb.KeyPress    += doNativeKeyPress ;
        }

        /// <summary>
        /// A handler that sets the key to 0 swallows it.
        /// </summary>
        private void doNativeKeyDown( object _sender, KeyEventArgs _e )
        {
            if ( onKeyDown == null ) return ;
            // KeyValue is the key code; the cast keeps its low 16 bits for the by-ref handler.
            ushort key = (ushort)_e.KeyValue ;
            onKeyDown( master, ref key ) ;
            // Only a zero answer acts, since KeyEventArgs has no settable key. SuppressKeyPress
            // also cancels the KeyPress that would follow, so the key never reaches the text.
            if ( key == 0 ) _e.SuppressKeyPress = true ;
        }

        /// <summary>
        /// A handler that sets the character to #0 swallows it; another character replaces it.
        /// </summary>
        private void doNativeKeyPress( object _sender, KeyPressEventArgs _e )
        {
            if ( onKeyPress == null ) return ;
            char c = _e.KeyChar ;
            onKeyPress( master, ref c ) ;
            // Handled stops the TextBox from inserting the character. Otherwise the returned
            // character is typed in its place; e.g. a handler turning 'a' into 'A' puts 'A' in the
            // text.
            if ( c == (char)0 ) _e.Handled = true ;
            else                _e.KeyChar = c ;
        }

        string IGIS_PvlEdit.fget_Text()                { return edit.Text ; }
        void   IGIS_PvlEdit.fset_Text( string _value ) { edit.Text = _value ; }
        /// <summary>
        /// Selection start and length count characters of Text; setting them moves the selection.
        /// </summary>
        int    IGIS_PvlEdit.fget_SelectionStart()          { return edit.SelectionStart ; }
        void   IGIS_PvlEdit.fset_SelectionStart( int _value ) { edit.SelectionStart = _value ; }
        int    IGIS_PvlEdit.fget_SelectionLength()          { return edit.SelectionLength ; }
        void   IGIS_PvlEdit.fset_SelectionLength( int _value ) { edit.SelectionLength = _value ; }
        /// <summary>
        /// Read-only: no setter replaces the selected text.
        /// </summary>
        string IGIS_PvlEdit.fget_SelectedText()        { return edit.SelectedText ; }

        DRAROVEL_PvlEvent IGIS_PvlEdit.fget_OnChange()                    { return onChange ; }
        void IGIS_PvlEdit.fset_OnChange( DRAROVEL_PvlEvent _value )       { onChange = _value ; }
        DRAROVEL_PvlEvent IGIS_PvlEdit.fget_OnClick()                     { return onClick ; }
        void IGIS_PvlEdit.fset_OnClick( DRAROVEL_PvlEvent _value )        { onClick = _value ; }
        DRAROVEL_PvlKeyEvent IGIS_PvlEdit.fget_OnKeyDown()                { return onKeyDown ; }
        void IGIS_PvlEdit.fset_OnKeyDown( DRAROVEL_PvlKeyEvent _value )   { onKeyDown = _value ; }
        DRAROVEL_PvlKeyPressEvent IGIS_PvlEdit.fget_OnKeyPress()          { return onKeyPress ; }
        void IGIS_PvlEdit.fset_OnKeyPress( DRAROVEL_PvlKeyPressEvent _value ) { onKeyPress = _value ; }

        /// <summary>
        /// Marks an invalid value: red text.
        /// </summary>
        void IGIS_PvlEdit.SetFontAlarm()   { edit.ForeColor = System.Drawing.Color.Red ; }
        /// <summary>
        /// Restores the system window-text colour, undoing SetFontAlarm.
        /// </summary>
        void IGIS_PvlEdit.SetFontDefault() { edit.ForeColor = System.Drawing.SystemColors.WindowText ; }

        public override void SetFocus()
        {
            edit.Focus() ;
        }

        public override PvlNativeWinForms.MetaClass GetMetaClass()
        {
            // The same singleton for every edit of this kind.
            return MetaClass.Instance ;
        }

        public PvlEditWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }

        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            /// <summary>
            /// new hides the base Instance, so PvlEditWinForms.MetaClass.Instance returns this
            /// type's singleton.
            /// </summary>
            public static readonly new PvlEditWinForms.MetaClass Instance = new PvlEditWinForms.MetaClass() ;

            protected internal MetaClass() {}

            public override Type ActualType()
            {
                return typeof( PvlEditWinForms ) ;
            }

            /// <summary>
            /// Factory that lets callers create the edit from the meta class alone.
            /// </summary>
            public override object @new( DRAROVEL_PvlContext _context )
            {
                return new PvlEditWinForms( _context ) ;
            }
        }
    }
}
