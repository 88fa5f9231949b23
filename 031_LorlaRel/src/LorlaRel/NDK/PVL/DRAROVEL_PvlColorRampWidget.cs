/*
 * Builds a panel holding a ramp combo box and four checkboxes (discrete, reverse, show all, show
 * names), and keeps each checkbox in step with the matching combo setting. A checkbox click or a
 * property setter changes one combo setting and then refills the list with Fill. Most of these
 * paths save the selected index before the refill and restore it afterwards, but show-all changes
 * reset it to 0. Place lays the controls out in one or two columns, works out an automatic height,
 * and attaches the checkbox click handlers through doWireUp, so clicks have no effect until Place
 * has run. customColorSchemas keeps the schema set that was saved when show-all was turned on, so
 * it can be restored when show-all is turned off.
 */
using System;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Panel for managing color ramp settings.
    /// </summary>
    public class DRAROVEL_PvlColorRampWidget : DRAROVEL_PvlControl
        , IGIS_PvlControl
    {
        /*
         * runtime controls
         */
            internal DRAROVEL_PvlCheckBox         chbDiscrete ;
            internal DRAROVEL_PvlCheckBox         chbReverse  ;
            internal DRAROVEL_PvlCheckBox         chbShowAll  ;
            internal DRAROVEL_PvlCheckBox         chbShowNames;
            /// <summary>
            /// The combo holds every ramp setting; the getters read mode, reverse, show-names and
            /// schemas from it, not from the checkboxes.
            /// </summary>
            internal DRAROVEL_PvlColorRampComboBox cbRamps     ;
            /// <summary>
            /// Schema set saved when show-all is switched on; None means nothing useful was saved,
            /// and switching show-all off then falls back to the four-family union.
            /// </summary>
            internal         DRAROVEL_ColorSchema customColorSchemas;

            internal IGIS_PvlPanel paControls;

            /// <summary>
            /// Read only by Place, so changing TwoColumns takes effect at the next Place call.
            /// </summary>
            internal bool m_twoColumns;

            protected internal override void doCreate(
                DRAROVEL_PvlContext _context
            )
            {
                // The platform object is created first because paControls is that same object cast
                // to a panel, and every control is added through it.
                oPlatform = _context.Platform.CreateObject( this, "Panel" );
                paControls = oPlatform as IGIS_PvlPanel;

                // The combo is created before the checkboxes because their initial Checked states
                // are copied from the combo's defaults.
                cbRamps = new DRAROVEL_PvlColorRampComboBox( Context );

                chbDiscrete = new DRAROVEL_PvlCheckBox(Context);
                chbDiscrete.Caption = LorlaRel.NDK.__Global._rsrcna( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_DISCRETE ) ;
                chbDiscrete.Visible = true;
                chbDiscrete.Checked = ( cbRamps.Mode == DRAROVEL_ColorMapMode.Discrete ) ;

                chbReverse = new DRAROVEL_PvlCheckBox(Context);
                chbReverse.Caption = LorlaRel.NDK.__Global._rsrcna( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_REVERSE );
                chbReverse.Visible = true;
                chbReverse.Checked = cbRamps.Reverse ;

                chbShowAll = new DRAROVEL_PvlCheckBox(Context);
                chbShowAll.Caption = LorlaRel.NDK.__Global._rsrcna( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_SHOWALL );
                chbShowAll.Visible = true;
                // Show-all starts checked exactly when the combo's schema set is None.
                chbShowAll.Checked = ( cbRamps.ColorSchemas == DRAROVEL_ColorSchema.None ) ;

                chbShowNames = new DRAROVEL_PvlCheckBox(Context);
                chbShowNames.Caption = LorlaRel.NDK.__Global._rsrcna( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_SHOWNAMES );
                chbShowNames.Visible = true;
                chbShowNames.Checked = cbRamps.ShowNames;

                // Components are added with the combo first, then the checkboxes in their column
                // order.
                paControls.AddComponent( cbRamps      );
                paControls.AddComponent( chbDiscrete  );
                paControls.AddComponent( chbReverse   );
                paControls.AddComponent( chbShowAll   );
                paControls.AddComponent( chbShowNames )  ;
            }

            internal void doDiscreteChange(
                object _sender
            )
            {
                // The index is saved before Fill because refilling rebuilds the list; restoring it
                // keeps the same position selected, e.g. index 3 stays 3 after switching to
                // discrete.
                int tmp = cbRamps.Index ;
                if ( chbDiscrete.Checked )
                    cbRamps.Mode = DRAROVEL_ColorMapMode.Discrete ;
                else
                    cbRamps.Mode = DRAROVEL_ColorMapMode.Continuous ;
                cbRamps.Fill();
                cbRamps.Index = tmp;
            }

            internal void doReverseChange(
                object _sender
            )
            {
                int tmp = cbRamps.Index ;
                cbRamps.Reverse = chbReverse.Checked ;
                cbRamps.Fill();
                cbRamps.Index = tmp;
            }

            internal void doShowAllChange(
                object _sender
            )
            {
                // Switching on saves the current schema set and widens the list to the union of
                // the four families.
                if ( chbShowAll.Checked ) {
                    customColorSchemas = cbRamps.ColorSchemas ;
                    cbRamps.ColorSchemas = DRAROVEL_ColorSchema.Diverging |
                                                 DRAROVEL_ColorSchema.Miscellaneous |
                                                 DRAROVEL_ColorSchema.Qualitative |
                                                 DRAROVEL_ColorSchema.Sequential
                                                 ;
                }
                else
                    if ( customColorSchemas == DRAROVEL_ColorSchema.None ) {
                        // A saved None, for example when the widget started with None and show-all
                        // was never switched on, is replaced by the four-family union rather than
                        // restored.
                        cbRamps.ColorSchemas = DRAROVEL_ColorSchema.Diverging |
                                                     DRAROVEL_ColorSchema.Miscellaneous |
                                                     DRAROVEL_ColorSchema.Qualitative |
                                                     DRAROVEL_ColorSchema.Sequential
                                                     ;
                    }
                    else {
                        cbRamps.ColorSchemas = customColorSchemas ;
                    }
                // Refill with the changed schema set.
                cbRamps.Fill();
                // The index goes to 0 rather than being restored, because the list now holds a
                // different set of ramps and the old position could point at another ramp or past
                // the end.
                cbRamps.Index = 0;
            }

            internal void doShowNamesChange(
                object _sender
            )
            {
                int tmp = cbRamps.Index ;
                cbRamps.ShowNames = chbShowNames.Checked ;
                cbRamps.Fill();
                cbRamps.Index = tmp;
            }

            internal void doSetComboHeight(
                int _val
            )
            {
                // Place reads cbRamps.Height when it computes the panel height, so set this before
                // Place.
                cbRamps.Height = _val ;
            }

            internal void doSetMode(
                DRAROVEL_ColorMapMode _mode
            )
            {
                // Unlike doSetDiscrete, this refills without restoring the selected index.
                cbRamps.Mode = _mode ;
                // The checkbox is kept in step with the mode so later clicks start from the right
                // state.
                chbDiscrete.Checked = _mode == DRAROVEL_ColorMapMode.Discrete ;
                cbRamps.Fill(); // refresh
            }

            internal DRAROVEL_ColorMapMode doGetMode(
            )
            {
                // Read from the combo, not from chbDiscrete.
                DRAROVEL_ColorMapMode result = cbRamps.Mode;
                return result;
            }

            internal void doSetReverseVisible(
                bool _value
           )
            {
                // Place adds height only for visible checkboxes, so visibility changes need a new
                // Place to resize the panel.
                chbReverse.Visible = _value;
            }

            internal bool doGetReverseVisible(
            )
            {
                bool result = chbReverse.Visible;
                return result;
            }

            internal void doSetDiscreteVisible(
                bool _value
           )
            {
                chbDiscrete.Visible = _value;
            }

            internal bool doGetDiscreteVisible(
            )
            {
                bool result = chbDiscrete.Visible;
                return result;
            }

            internal void doSetDiscrete(
                bool _value
           )
            {
                // Same mode switch as a click on chbDiscrete, plus syncing the checkbox; the index
                // is kept across the refill.
                int tmp = cbRamps.Index ;

                if ( _value )
                    cbRamps.Mode = DRAROVEL_ColorMapMode.Discrete ;
                else
                    cbRamps.Mode = DRAROVEL_ColorMapMode.Continuous ;
                cbRamps.Fill();
                cbRamps.Index = tmp;

                // The checkbox is updated after the combo, so the combo state is already final.
                chbDiscrete.Checked = _value;
            }

            internal bool doGetDiscrete(
            )
            {
                // True only for Discrete; any other mode reports false.
                bool result = cbRamps.Mode == DRAROVEL_ColorMapMode.Discrete;
                return result;
            }

            internal void doSetItemIndex( int _idx )
            {
                // Passed straight to the combo; range handling is the combo's.
                cbRamps.Index = _idx;
            }

            internal int doGetItemIndex( )
            {
                int result = cbRamps.Index;
                return result;
            }

            internal string doGetItem( int _idx )
            {
                // Index is passed through to the combo's indexer unchanged.
                string result = cbRamps[_idx];
                return result;
            }

            internal int doGetItemCount( )
            {
                // Count of the combo's current list, which changes after any refill.
                int result = cbRamps.ItemCount;
                return result;
            }

            internal void doSetShowAllVisible(
                bool _value
           )
            {
                chbShowAll.Visible = _value;
            }

            internal bool doGetShowAllVisible(
            )
            {
                bool result = chbShowAll.Visible;
                return result;
            }

            internal void doSetShowAll(
                bool _value
           )
            {
                // Same logic as doShowAllChange, but driven by _value and also syncing the
                // checkbox. Calling it with true twice saves the four-family union over the first
                // saved set, so a later false restores the union and not the original set.
                if ( _value ) {
                    customColorSchemas = cbRamps.ColorSchemas ;
                    cbRamps.ColorSchemas = DRAROVEL_ColorSchema.Diverging |
                                                 DRAROVEL_ColorSchema.Miscellaneous |
                                                 DRAROVEL_ColorSchema.Qualitative |
                                                 DRAROVEL_ColorSchema.Sequential
                                                 ;
                }
                else
                    if ( customColorSchemas == DRAROVEL_ColorSchema.None ) {
                        cbRamps.ColorSchemas = DRAROVEL_ColorSchema.Diverging |
                                                     DRAROVEL_ColorSchema.Miscellaneous |
                                                     DRAROVEL_ColorSchema.Qualitative |
                                                     DRAROVEL_ColorSchema.Sequential
                                                     ;
                    }
                    else {
                        cbRamps.ColorSchemas = customColorSchemas ;
                    }
                cbRamps.Fill();
                // As in doShowAllChange, the selection resets to the first ramp.
                cbRamps.Index = 0;

                // The checkbox is set last; doGetShowAll reads this checkbox, so ShowAll reflects
                // the last call.
                chbShowAll.Checked = _value;
            }

            internal bool doGetShowAll(
            )
            {
                // Reads the checkbox rather than the combo's schema set.
                bool result = chbShowAll.Checked;
                return result;
            }

            internal void doSetShowNamesVisible(
                bool _value
           )
            {
                chbShowNames.Visible = _value;
            }

            internal bool doGetShowNamesVisible(
            )
            {
                bool result = chbShowNames.Visible;
                return result;
            }

            internal void doSetColorSchemas(
                 DRAROVEL_ColorSchema _value
            )
            {
                cbRamps.ColorSchemas = _value ;
                // Show-all is checked only for None; customColorSchemas is left untouched, so a
                // later show-all change works from whatever was saved before.
                chbShowAll.Checked = (_value == DRAROVEL_ColorSchema.None );
                // The index is not restored here, unlike the reverse and show-names setters.
                cbRamps.Fill(); // refresh
            }

            internal DRAROVEL_ColorSchema doGetColorSchemas(
            )
            {
                DRAROVEL_ColorSchema result = cbRamps.ColorSchemas;
                return result;
            }

            internal void doSetShowNames(
                bool _value
            )
            {
                // Index saved and restored around the refill, as in doShowNamesChange.
                int tmp = cbRamps.Index ;
                cbRamps.ShowNames = _value ;
                chbShowNames.Checked = _value ;
                cbRamps.Fill();
                cbRamps.Index = tmp;
            }

            internal bool doGetShowNames(
            )
            {
                bool result = cbRamps.ShowNames;
                return result;
            }

            internal void doSetReverse(
                bool _value
            )
            {
                int tmp = cbRamps.Index ;
                // Combo is updated before the checkbox, then refilled with the index kept.
                cbRamps.Reverse = _value ;
                chbReverse.Checked = _value ;
                cbRamps.Fill();
                cbRamps.Index = tmp;
            }

            internal bool doGetReverse(
            )
            {
                bool result = cbRamps.Reverse;
                return result;
            }

            internal void doSetOnChange(
                DRAROVEL_PvlEvent _value
            )
            {
                // The handler is attached to the combo, so it follows combo selection changes;
                // checkbox clicks use their own handlers from doWireUp.
                cbRamps.OnChange = _value;
            }

            internal DRAROVEL_PvlEvent doGetOnChange(
            )
            {
                DRAROVEL_PvlEvent result = cbRamps.OnChange;
                return result;
            }

            internal void doWireUp(
            )
            {
                // Plain assignment replaces any earlier handler, so the repeated calls from every
                // Place do not stack handlers.
                chbDiscrete .OnClick = doDiscreteChange ;
                chbReverse  .OnClick = doReverseChange  ;
                chbShowAll  .OnClick = doShowAllChange  ;
                chbShowNames.OnClick = doShowNamesChange ;
            }

            protected internal override void fset_Enabled(
                bool _value
            )
            {
                // Every child control follows the panel's enabled state, so no checkbox stays
                // active while the panel is disabled.
                base.fset_Enabled( _value );
                chbDiscrete .Enabled = _value ;
                chbReverse  .Enabled = _value ;
                chbShowAll  .Enabled = _value ;
                chbShowNames.Enabled = _value ;
                cbRamps     .Enabled = _value ;
            }

            /// <summary>
            ///   Fill the ramps widget with currently available ramps.
            /// </summary>
            public void Fill()
            {
                // Rebuilds the list without saving or restoring the selected index.
                cbRamps.Fill();
            }

            /// <summary>
            ///   Lock a list of color ramps to a fixed subset. Useful to
            ///   stabilize a generated map rendering.
            ///   (after useage do not forget to Unlock)
            /// </summary>
            /// <link><see cref="Unlock"/></link>
            public void Lock()
            {
                // Pair each Lock with Unlock, as the summary says.
                cbRamps.Lock();
            }

            /// <summary>
            ///   Unlock a list of color ramps previously locked by Lock.
            /// </summary>
            /// <link><see cref="Lock"/></link>
            public void Unlock()
            {
                cbRamps.Unlock();
            }

            /// <summary>
            ///   Get a combination of the Items and ItemIndex.
            /// </summary>
            /// <param name="_subClass">
            ///   sub class value. Default is -1 which means current sub class
            /// </param>
            /// <returns>
            ///   Color Ramp or null of not found
            /// </returns>
            public DRAROVEL_ColorMap[] Value( int _subClass = -1 )
            {
                // _subClass is passed through; -1 asks the combo for the current sub class.
                DRAROVEL_ColorMap[] result = cbRamps.Value(_subClass) ;
                return result ;
            }

            public override void Place( int _width, int _height,
                            DRAROVEL_PvlControl _xsibling, int _xdistance,
                            DRAROVEL_PvlControl _ysibling, int _ydistance )
            {
                int h, w;

                // Zeroing Height lets the end of Place tell whether base.Place set a height. If it
                // is still 0 there, the computed h is used; otherwise the height base.Place set is
                // kept.
                Height = 0 ; // to trigger autoheight

                base.Place( _width, _height, _xsibling, _xdistance, _ysibling, _ydistance);

                // The combo spans the full widget width at the top.
                cbRamps.Place(Width, 0, null, 0, null, 0);

                if ( !m_twoColumns ) {

                    // One column: every checkbox gets the full rounded width.
                    w = (int)LorlaRel.RTL.__Global.RoundS(Width);

                    // h starts at top margin plus combo height. Each visible checkbox adds its
                    // height plus HSpace. Hidden checkboxes are still placed in the chain but add
                    // nothing, e.g. HMargin 8, combo 24, four visible 20-pixel checkboxes, HSpace
                    // 4: 8+24+4*24=128, then 136 after the bottom margin.
                    h = Context.HMargin + cbRamps.Height;

                    chbDiscrete.Place(w, 0, null, 0, cbRamps , Context.HSpace );
                    if ( chbDiscrete.Visible )
                        h = h + chbDiscrete.Height + Context.HSpace ;

                    // Each checkbox is anchored directly below the previous one with zero gap.
                    chbReverse.Place(w, 0, null, 0, chbDiscrete, 0 );
                    if ( chbReverse.Visible )
                        h = h + chbReverse.Height + Context.HSpace ;

                    chbShowAll.Place(w, 0, null, 0, chbReverse , 0 );
                    if ( chbShowAll.Visible )
                        h = h + chbShowAll.Height  + Context.HSpace ;

                    chbShowNames.Place(w, 0, null, 0, chbShowAll , 0 );
                    if ( chbShowNames.Visible )
                        h = h + chbShowNames.Height + Context.HSpace ;

                }
                else {

                    // Two columns: each is half the width less one margin, e.g. Width 300 and
                    // HMargin 8 give 150-8=142.
                    w = (int)( LorlaRel.RTL.__Global.RoundS( Width / 2.0 ) - Context.HMargin ) ;

                    h = Context.HMargin + cbRamps.Height;

                    chbDiscrete.Place(w, 0, null, 0, cbRamps , Context.HSpace );
                    if ( chbDiscrete.Visible )
                        h = h + chbDiscrete.Height + Context.HSpace ;

                    chbReverse.Place(w, 0, null, 0, chbDiscrete, 0 );
                    if ( chbReverse.Visible )
                        h = h + chbReverse.Height + Context.HSpace ;

                    // h is restarted for the right column; the final height is that of the
                    // taller column rather than the sum of both.
                    int hLeft = h;
                    h = Context.HMargin + cbRamps.Height;
                    // The right column starts beside chbDiscrete, separated by HMargin, and just
                    // below the combo, level with the left column.
                    chbShowAll.Place(w, 0, chbDiscrete, Context.HMargin , cbRamps , Context.HSpace );
                    if ( chbShowAll.Visible )
                        h = h + chbShowAll.Height  + Context.HSpace ;

                    // chbShowNames sits beside chbReverse and below chbShowAll, so the two rows
                    // line up.
                    chbShowNames.Place(w, 0, chbReverse , Context.HMargin , chbShowAll , 0 );
                    if ( chbShowNames.Visible )
                        h = h + chbShowNames.Height + Context.HSpace ;
                    // Example with 20-pixel checkboxes, HMargin 8, combo 24, HSpace 4: left column
                    // both visible gives 8+24+24+24=80; right column with names hidden gives 56; h
                    // becomes 80.
                    h = Math.Max( h, hLeft );

                }

                // Click handlers are attached here and nowhere else shown, so checkbox clicks do
                // nothing before the first Place.
                doWireUp();

                // Bottom margin; it applies only when the height is auto-computed.
                h = h + Context.HMargin;
                if ( Height == 0 )
                    Height = h ;
            }

        //////////////////////////////////////////////////////////
        // Public properties
        //////////////////////////////////////////////////////////
            /// <summary>
            ///   Height of color widget combobox.
            /// </summary>
            public int ComboHeight {
                set {
                    // Write-only; the combo is resized at once, but the panel height changes only
                    // at the next Place.
                    doSetComboHeight(value) ;
                }
            }

            /// <summary>
            ///   If true ramps controls will be placed in two columns (default is false).
            /// </summary>
            public bool TwoColumns
            {
                get {
                    return m_twoColumns;
                }
                set {
                    // No relayout here; call Place again to apply.
                    m_twoColumns = value;
                }
            }

            /// <summary>
            ///   Currently selected mode.
            /// </summary>
            public DRAROVEL_ColorMapMode Mode {
                get { return doGetMode() ; }
                // Sets the mode and refills, without keeping the selected index.
                set { doSetMode( value ) ; }
            }

            /// <summary>
            ///   Color ramp familes to include.
            /// </summary>
            /// <seealso cref="ShowAll">ShowAll</seealso>
            public DRAROVEL_ColorSchema ColorSchemas {
                get { return doGetColorSchemas() ; }
                // Setting None also checks show-all through doSetColorSchemas.
                set { doSetColorSchemas( value ) ; }
            }

            /// <summary>
            /// True if ramp should be taken in the reverse order.
            /// </summary>
            public bool Reverse {
                get { return doGetReverse() ; }
                // Keeps the selected index across the refill.
                set { doSetReverse( value ) ; }
            }

            /// <summary>
            ///   True if names should be shown.
            /// </summary>
            public bool ShowNames {
                get { return doGetShowNames() ; }
                // Keeps the selected index across the refill.
                set { doSetShowNames( value ) ; }
            }

            /// <summary>
            ///   True if all ramps should be shown; false if only ramps
            ///   from ColorSchemas list should be shown.
            /// </summary>
            public bool ShowAll {
                // Reads the checkbox, while setting goes through doSetShowAll, which also changes
                // the combo's schema set and resets the selection to 0.
                get { return doGetShowAll() ; }
                set { doSetShowAll( value ) ; }
            }

            /// <summary>
            ///   True if it is discrete ramp.
            /// </summary>
            public bool Discrete {
                // Setting keeps the selected index, unlike setting Mode.
                get { return doGetDiscrete() ; }
                set { doSetDiscrete( value ) ; }
            }

            /// <summary>
            ///   Number of ramps in the list.
            /// </summary>
            public int ItemCount {
                get {
                    // Follows the combo, so it changes after every refill.
                    return doGetItemCount() ;
                }
            }

            /// <summary>
            ///   Currently selected order in a zero-based list.
            /// </summary>
            public int ItemIndex {
                get {
                    return doGetItemIndex() ;
                }
                set {
                    // No range check at this level.
                    doSetItemIndex( value ) ;
                }
            }

            /// <summary>
            /// Get item from a given index in zero-based list.
            /// </summary>
            /// <param name="_idx">zero-based index</param>
            /// <returns>caption of item from a given index</returns>
            [System.Runtime.CompilerServices.IndexerName("Items")]
            public string this[int _idx] {
                get {
                    // Caption text from the combo at that zero-based index.
                    return doGetItem( _idx );
                }
            }

            /// <summary>
            ///  If true allow to reverse the color ramp.
            /// </summary>
            public bool ReverseVisible {
                get { return doGetReverseVisible() ; }
                // Set before Place, since Place counts only visible checkboxes in the height.
                set { doSetReverseVisible( value ) ; }
            }

            /// <summary>
            ///   If true allow to select discrete/continuous ramp.
            /// </summary>
            public bool DiscreteVisible {
                get { return doGetDiscreteVisible() ; }
                // Set before Place, since Place counts only visible checkboxes in the height.
                set { doSetDiscreteVisible( value ) ; }
            }

            /// <summary>
            /// If true allow to show all available color ramps.
            /// </summary>
            public bool ShowAllVisible {
                get { return doGetShowAllVisible() ; }
                // Set before Place, since Place counts only visible checkboxes in the height.
                set { doSetShowAllVisible( value ) ; }
            }

            /// <summary>
            ///   If true allow to show or hide ramp names.
            /// </summary>
            public bool ShowNamesVisible {
                get { return doGetShowNamesVisible() ; }
                // Set before Place, since Place counts only visible checkboxes in the height.
                set { doSetShowNamesVisible( value ) ; }
            }

            /// <summary>
            /// Gets / sets OnChange event.
            /// </summary>
            /// <value>OnChange event</value>
            public DRAROVEL_PvlEvent OnChange {
                get { return doGetOnChange() ; }
                // Stored on the combo, not on this panel.
                set { doSetOnChange( value ) ; }
            }

        /// <summary>
        ///   Create an instance.
        /// </summary>
        /// <param name="_context">
        ///   container context
        /// </param>
        public DRAROVEL_PvlColorRampWidget(
            DRAROVEL_PvlContext _context
        ) : base ( _context )
        {
        }

        ///<inheritdoc/>
        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
            // Returns the shared singleton, so every widget reports the same metaclass object.
            return MetaClass.Instance;
        }

        /// <summary>
        /// Class MetaClass.
        /// </summary>
        public new class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            /// <summary>
            /// The Instance static object of MetaClass.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Initializes a new instance of MetaClass.
            /// </summary>
            protected internal MetaClass(
            )
            {
            }

            ///<inheritdoc/>
            public override Type ActualType()
            {
                // Reports the widget type, overriding the base metaclass.
                return typeof(DRAROVEL_PvlColorRampWidget);
            }

            /// <summary>
            /// Creates an instance.
            /// </summary>
            /// <param name="_context">container context</param>
            public object @new(DRAROVEL_PvlContext _context )
            {
                // Factory used through the metaclass; it builds the widget with the given context
                // just as the public constructor does.
                return new DRAROVEL_PvlColorRampWidget(_context );
            }
        }

}
}
