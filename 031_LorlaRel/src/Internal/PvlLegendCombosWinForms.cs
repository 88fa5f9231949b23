/*
 * Holds four PVL combo wrappers built the same way. doCreate creates the native WinForms control,
 * stores it in nativeObject, sets its parent from the context and forwards its change event to the
 * stored onChange with master as sender. Every member then reaches the control by casting
 * nativeObject. The editable combo adds list-based autocomplete, while the colour and size combos
 * pass Value and Fill through to the library's own combo boxes and keep a Fields list here. The
 * ramp combo lists the library's colour ramps filtered by schema, keeps them in a list parallel to
 * its items and turns the selected one into colour maps.
 */
using System;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.NDK.PVL;
using LorlaRel.NDK.WinForms;
using LorlaRel.RTL;

namespace Internal
{
    /// <summary>
    /// PVL 'ComboEdit': an editable Windows Forms ComboBox (free text plus a list); with
    /// FilteredSearch the typed text completes from the list.
    /// </summary>
    internal class PvlComboEditWinForms : PvlControlWinForms, IGIS_PvlComboEdit
    {
        private DRAROVEL_PvlEvent onChange ;
        /// <summary>
        /// Caller's value, stored and handed back through the Tag accessors only.
        /// </summary>
        private nint              tag      ;

        private ComboBox combo { get { return (ComboBox)nativeObject ; } }

        protected internal override void doCreate( DRAROVEL_PvlContext _context )
        {
            var cb = new ComboBox() ;
            nativeObject = cb ;
            // DropDown style allows free text, unlike the select-only list, so Text may match no
            // item.
            cb.DropDownStyle = ComboBoxStyle.DropDown ;
            // Height is scaled by PPIFix here as in the plain combo; the colour, size and ramp
            // combos below keep their default height.
            cb.Height = LorlaRel.RTL.__Global.RoundS( cb.Height * _context.PPIFix ) ;
            cb.Parent = _context.NativeParent as Control ;
            // TextChanged rather than SelectedIndexChanged, so each typed character reports a
            // change, and so does picking an item, since that replaces the text.
            cb.TextChanged += ( _s, _e ) => { if ( onChange != null ) onChange( master ) ; } ;
        }

        /// <summary>
        /// Reads as on for any autocomplete mode other than None, not only SuggestAppend.
        /// </summary>
        bool IGIS_PvlComboEdit.fget_FilteredSearch() { return combo.AutoCompleteMode != AutoCompleteMode.None ; }
        void IGIS_PvlComboEdit.fset_FilteredSearch( bool _value )
        {
            // The source is set on every call, even when switching off, so completion draws on the
            // list items whenever it is on.
            combo.AutoCompleteSource = AutoCompleteSource.ListItems ;
            // SuggestAppend both shows matching items and fills in the rest of the first match as
            // the user types.
            combo.AutoCompleteMode = _value ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None ;
        }

        int    IGIS_PvlComboBox.fget_ItemsCount()        { return combo.Items.Count ; }
        string IGIS_PvlComboBox.fget_Item( int _idx )    { return (string)combo.Items[ _idx ] ; }
        int    IGIS_PvlComboBox.fget_ItemIndex()         { return combo.SelectedIndex ; }
        void   IGIS_PvlComboBox.fset_ItemIndex( int _value ) { combo.SelectedIndex = _value ; }
        string IGIS_PvlComboBox.fget_Text()              { return combo.Text ; }
        /// <summary>
        /// Unlike the select-only combo, any string is kept as the text, whether or not it is in
        /// the list.
        /// </summary>
        void   IGIS_PvlComboBox.fset_Text( string _value ) { combo.Text = _value ; }
        nint   IGIS_PvlComboBox.fget_Tag()               { return tag ; }
        void   IGIS_PvlComboBox.fset_Tag( nint _value )  { tag = _value ; }
        bool   IGIS_PvlComboBox.fget_Sorted()            { return combo.Sorted ; }
        void   IGIS_PvlComboBox.fset_Sorted( bool _value ) { combo.Sorted = _value ; }
        int    IGIS_PvlComboBox.fget_DropDownCount()     { return combo.MaxDropDownItems ; }
        void   IGIS_PvlComboBox.fset_DropDownCount( int _value ) { combo.MaxDropDownItems = _value ; }
        DRAROVEL_PvlEvent IGIS_PvlComboBox.fget_OnChange()              { return onChange ; }
        void IGIS_PvlComboBox.fset_OnChange( DRAROVEL_PvlEvent _value ) { onChange = _value ; }
        void IGIS_PvlComboBox.BeginUpdate()              { combo.BeginUpdate() ; }
        void IGIS_PvlComboBox.EndUpdate()                { combo.EndUpdate() ; }
        void IGIS_PvlComboBox.ItemsClear()               { combo.Items.Clear() ; }
        void IGIS_PvlComboBox.ItemsAdd( string _item )   { combo.Items.Add( _item ) ; }
        int  IGIS_PvlComboBox.IndexOf( string _item )    { return combo.Items.IndexOf( _item ) ; }

        public override void SetFocus() { combo.Focus() ; }

        public override PvlNativeWinForms.MetaClass GetMetaClass() { return MetaClass.Instance ; }

        public PvlComboEditWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }

        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            public static readonly new PvlComboEditWinForms.MetaClass Instance = new PvlComboEditWinForms.MetaClass() ;
            protected internal MetaClass() {}
            public override Type ActualType() { return typeof( PvlComboEditWinForms ) ; }
            public override object @new( DRAROVEL_PvlContext _context ) { return new PvlComboEditWinForms( _context ) ; }
        }
    }

    /// <summary>
    /// PVL 'ColorComboBox' over the WinForms DRAROVEL_ColorComboBox: Value is the colour as params
    /// text ("ARGB:FF0000FF", "RENDERER", "FIELD:name").
    /// </summary>
    internal class PvlColorComboWinForms : PvlControlWinForms, IGIS_PvlColorComboBox
    {
        private DRAROVEL_PvlEvent onChange ;
        /// <summary>
        /// Field list held for the interface; fset_Fields replaces the whole object instead of
        /// copying its items.
        /// </summary>
        private TStringList       fields = new TStringList() ;

        private DRAROVEL_ColorComboBox combo { get { return (DRAROVEL_ColorComboBox)nativeObject ; } }

        protected internal override void doCreate( DRAROVEL_PvlContext _context )
        {
            var cb = new DRAROVEL_ColorComboBox() ;
            nativeObject = cb ;
            // No PPIFix scaling here: the library control keeps its own height.
            cb.Parent = _context.NativeParent as Control ;
            // Only a selection change is reported; typing is not forwarded.
            cb.SelectedIndexChanged += ( _s, _e ) => { if ( onChange != null ) onChange( master ) ; } ;
        }

        string IGIS_PvlCustomComboBox.fget_Value() { return combo.Value ; }
        /// <summary>
        /// The params text goes to the library combo as it is, which interprets it.
        /// </summary>
        void IGIS_PvlCustomComboBox.fset_Value( string _value ) { combo.Value = _value ; }
        TStringList IGIS_PvlCustomComboBox.fget_Fields() { return fields ; }
        void IGIS_PvlCustomComboBox.fset_Fields( TStringList _value ) { fields = _value ; }
        DRAROVEL_PvlEvent IGIS_PvlCustomComboBox.fget_OnChange() { return onChange ; }
        void IGIS_PvlCustomComboBox.fset_OnChange( DRAROVEL_PvlEvent _value ) { onChange = _value ; }
        void IGIS_PvlColorComboBox.Fill( bool _field, bool _renderer ) { combo.Fill( _field, _renderer ) ; }
        /// <summary>
        /// Refills the list, then selects the first of _values; a null or empty list leaves
        /// whatever selection Fill made.
        /// </summary>
        void IGIS_PvlColorComboBox.Fill( bool _field, bool _renderer, TStringList _values )
        {
            combo.Fill( _field, _renderer ) ;
            // Only the first value is used; any further entries of _values are ignored.
            if ( _values != null && _values.Count > 0 ) combo.Value = _values[ 0 ] ;
        }

        public override void SetFocus() { combo.Focus() ; }

        public override PvlNativeWinForms.MetaClass GetMetaClass() { return MetaClass.Instance ; }

        public PvlColorComboWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }

        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            public static readonly new PvlColorComboWinForms.MetaClass Instance = new PvlColorComboWinForms.MetaClass() ;
            protected internal MetaClass() {}
            public override Type ActualType() { return typeof( PvlColorComboWinForms ) ; }
            public override object @new( DRAROVEL_PvlContext _context ) { return new PvlColorComboWinForms( _context ) ; }
        }
    }

    /// <summary>
    /// PVL 'SizeComboBox' over the WinForms DRAROVEL_SizeComboBox: Value is the size as params
    /// text ("SIZE:8 pt", "RENDERER", "FIELD:name:1 pt").
    /// </summary>
    internal class PvlSizeComboWinForms : PvlControlWinForms, IGIS_PvlSizeComboBox
    {
        private DRAROVEL_PvlEvent onChange ;
        /// <summary>
        /// Field list held for the interface; fset_Fields replaces the whole object instead of
        /// copying its items.
        /// </summary>
        private TStringList       fields = new TStringList() ;

        private DRAROVEL_SizeComboBox combo { get { return (DRAROVEL_SizeComboBox)nativeObject ; } }

        protected internal override void doCreate( DRAROVEL_PvlContext _context )
        {
            var cb = new DRAROVEL_SizeComboBox() ;
            nativeObject = cb ;
            cb.Parent = _context.NativeParent as Control ;
            // As with the colour combo, only a selection change is reported.
            cb.SelectedIndexChanged += ( _s, _e ) => { if ( onChange != null ) onChange( master ) ; } ;
        }

        string IGIS_PvlCustomComboBox.fget_Value() { return combo.Value ; }
        void IGIS_PvlCustomComboBox.fset_Value( string _value ) { combo.Value = _value ; }
        TStringList IGIS_PvlCustomComboBox.fget_Fields() { return fields ; }
        void IGIS_PvlCustomComboBox.fset_Fields( TStringList _value ) { fields = _value ; }
        DRAROVEL_PvlEvent IGIS_PvlCustomComboBox.fget_OnChange() { return onChange ; }
        void IGIS_PvlCustomComboBox.fset_OnChange( DRAROVEL_PvlEvent _value ) { onChange = _value ; }
        /// <summary>
        /// The flags pass straight to the library combo, which decides which entries to list.
        /// </summary>
        void IGIS_PvlSizeComboBox.Fill( bool _forSymbol, bool _forLine, bool _field, bool _renderer ) { combo.Fill( _forSymbol, _forLine, _field, _renderer ) ; }
        void IGIS_PvlSizeComboBox.FillRealWorldUnits( bool _field ) { combo.FillRealWorldUnits( _field ) ; }
        void IGIS_PvlSizeComboBox.FillAggregation() { combo.FillAggregation() ; }

        public override void SetFocus() { combo.Focus() ; }

        public override PvlNativeWinForms.MetaClass GetMetaClass() { return MetaClass.Instance ; }

        public PvlSizeComboWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }

        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            public static readonly new PvlSizeComboWinForms.MetaClass Instance = new PvlSizeComboWinForms.MetaClass() ;
            protected internal MetaClass() {}
            public override Type ActualType() { return typeof( PvlSizeComboWinForms ) ; }
            public override object @new( DRAROVEL_PvlContext _context ) { return new PvlSizeComboWinForms( _context ) ; }
        }
    }

    /// <summary>
    /// PVL 'ColorRampComboBox': a list of the colour ramps of __Global.GisColorRampList() whose
    /// schema is among ColorSchemas; Value gives the chosen ramp's colours (Mode, Reverse).
    /// </summary>
    internal class PvlColorRampComboWinForms : PvlControlWinForms, IGIS_PvlColorRampComboBox
    {
        private DRAROVEL_PvlEvent     onChange ;
        /// <summary>
        /// Mode and reverse only take effect when Value realises a colour map; changing them does
        /// not refill the list.
        /// </summary>
        private DRAROVEL_ColorMapMode mode = DRAROVEL_ColorMapMode.Continuous ;
        /// <summary>
        /// Starts with all four schemas, so Fill keeps any ramp whose MapType holds at least one of
        /// them.
        /// </summary>
        private DRAROVEL_ColorSchema  schemas = DRAROVEL_ColorSchema.Sequential | DRAROVEL_ColorSchema.Diverging |
                                                DRAROVEL_ColorSchema.Qualitative | DRAROVEL_ColorSchema.Miscellaneous ;
        /// <summary>
        /// reverse is passed to RealizeColorMap by Value; showNames is only stored and returned.
        /// </summary>
        private bool reverse, showNames ;
        /// <summary>
        /// Parallel to combo.Items: the ramp at index i is the one whose name is item i, so both
        /// lists are cleared and filled together.
        /// </summary>
        private readonly System.Collections.Generic.List<DRAROVEL_GradientMap> shown = new System.Collections.Generic.List<DRAROVEL_GradientMap>() ;

        private ComboBox combo { get { return (ComboBox)nativeObject ; } }

        protected internal override void doCreate( DRAROVEL_PvlContext _context )
        {
            var cb = new ComboBox() ;
            nativeObject = cb ;
            cb.DropDownStyle = ComboBoxStyle.DropDownList ;
            cb.Parent = _context.NativeParent as Control ;
            cb.SelectedIndexChanged += ( _s, _e ) => { if ( onChange != null ) onChange( master ) ; } ;
        }

        /// <summary>
        /// Rebuilds both lists from GisColorRampList, keeping a ramp when its MapType shares any
        /// flag with schemas; e.g. with Sequential | Diverging, a ramp marked only Qualitative is
        /// skipped and the next kept ramp takes its index.
        /// </summary>
        public void Fill()
        {
            // The try/finally makes EndUpdate run even if reading the ramp list throws, so the
            // control does not stay frozen.
            combo.BeginUpdate() ;
            try
            {
                combo.Items.Clear() ;
                shown.Clear() ;
                foreach ( DRAROVEL_GradientMap m in LorlaRel.NDK.__Global.GisColorRampList() )
                  if ( ( m.MapType & schemas ) != 0 )
                  {
                      shown.Add( m ) ;
                      combo.Items.Add( m.Name ) ;
                  }
                // Selecting the first ramp raises onChange; with no matching ramps nothing is
                // selected and Value returns null.
                if ( combo.Items.Count > 0 ) combo.SelectedIndex = 0 ;
            }
            finally
            {
                combo.EndUpdate() ;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or the index lies beyond shown. A negative
        /// _subClass becomes 0, so the default -1 is passed as 0.
        /// </summary>
        public DRAROVEL_ColorMap[] Value( int _subClass = -1 )
        {
            int i = combo.SelectedIndex ;
            if ( i < 0 || i >= shown.Count ) return null ;
            return shown[ i ].RealizeColorMap( mode, Math.Max( 0, _subClass ), reverse ) ;
        }

        DRAROVEL_ColorMapMode IGIS_PvlColorRampComboBox.fget_Mode() { return mode ; }
        void IGIS_PvlColorRampComboBox.fset_Mode( DRAROVEL_ColorMapMode _value ) { mode = _value ; }
        /// <summary>
        /// Only the upper end is clamped: e.g. 10 with 4 items selects index 3, and with no items
        /// any index of 0 or more becomes -1.
        /// </summary>
        void IGIS_PvlColorRampComboBox.fset_Index( int _value ) { combo.SelectedIndex = Math.Min( _value, combo.Items.Count - 1 ) ; }
        int IGIS_PvlColorRampComboBox.fget_Index() { return combo.SelectedIndex ; }
        string IGIS_PvlColorRampComboBox.fget_Item( int _idx ) { return (string)combo.Items[ _idx ] ; }
        int IGIS_PvlColorRampComboBox.fget_ItemCount() { return combo.Items.Count ; }
        DRAROVEL_ColorSchema IGIS_PvlColorRampComboBox.fget_ColorSchemas() { return schemas ; }
        /// <summary>
        /// Setting the schemas refills the list at once, which resets the selection to the first
        /// matching ramp.
        /// </summary>
        void IGIS_PvlColorRampComboBox.fset_ColorSchemas( DRAROVEL_ColorSchema _value ) { schemas = _value ; Fill() ; }
        bool IGIS_PvlColorRampComboBox.fget_Reverse() { return reverse ; }
        void IGIS_PvlColorRampComboBox.fset_Reverse( bool _value ) { reverse = _value ; }
        bool IGIS_PvlColorRampComboBox.fget_ShowNames() { return showNames ; }
        void IGIS_PvlColorRampComboBox.fset_ShowNames( bool _value ) { showNames = _value ; }
        DRAROVEL_PvlEvent IGIS_PvlColorRampComboBox.fget_OnChange() { return onChange ; }
        void IGIS_PvlColorRampComboBox.fset_OnChange( DRAROVEL_PvlEvent _value ) { onChange = _value ; }
        /// <summary>
        /// Lock and Unlock map onto BeginUpdate and EndUpdate and have to be called in pairs.
        /// </summary>
        void IGIS_PvlColorRampComboBox.Lock() { combo.BeginUpdate() ; }
        void IGIS_PvlColorRampComboBox.Unlock() { combo.EndUpdate() ; }

        public override void SetFocus() { combo.Focus() ; }

        public override PvlNativeWinForms.MetaClass GetMetaClass() { return MetaClass.Instance ; }

        public PvlColorRampComboWinForms( DRAROVEL_PvlContext _context ) : base( _context ) { }

        public new class MetaClass : PvlControlWinForms.MetaClass
        {
            /// <summary>
            /// new hides the base Instance; each wrapper class has its own singleton.
            /// </summary>
            public static readonly new PvlColorRampComboWinForms.MetaClass Instance = new PvlColorRampComboWinForms.MetaClass() ;
            protected internal MetaClass() {}
            public override Type ActualType() { return typeof( PvlColorRampComboWinForms ) ; }
            public override object @new( DRAROVEL_PvlContext _context ) { return new PvlColorRampComboWinForms( _context ) ; }
        }
    }
}
