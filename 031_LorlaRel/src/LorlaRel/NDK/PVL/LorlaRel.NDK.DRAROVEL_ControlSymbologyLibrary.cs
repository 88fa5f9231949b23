/*
 * Shows a modal dialog for picking one symbol from the symbol library. A category combo box
 * filters a scrollable SVG list, and clicking a list entry prepares that symbol and exposes it
 * through Symbol. DoInitControls builds the controls, and its last step creates the path list and
 * fetches the library handle. DoShowForm must run after that: it opens the library for browsing,
 * fills the combo box and loads the list. fLIbPath is kept parallel to the list's items, so that a
 * clicked index can be mapped back to a library path.
 */
using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
 
namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// <c>DRAROVEL_ControlSymbologyLibrary</c> creates form for the SymbologyLibrary list.
    /// </summary>
    public class DRAROVEL_ControlSymbologyLibrary : LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm
    {
        /// <summary>
        /// Scrollable panel that hosts pnlLibrary1; it is sized to fill the client area above the
        /// button row.
        /// </summary>
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlPanel DRAROVEL_PvlControlSVG ;
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlSVGList pnlLibrary1 ;
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlComboEdit txtCategory ;
        /// <summary>
        /// Symbol prepared by the last click in the list; doCategory does not reset it when the
        /// list is reloaded.
        /// </summary>
        internal LorlaRel.NDK.DRAROVEL_SymbolAbstract oS  ;
        internal string sItOnlyCategory;
        /// <summary>
        /// Library paths in the same order as the items in pnlLibrary1, so that index i in one
        /// matches index i in the other.
        /// </summary>
        internal LorlaRel.RTL.TStringList fLIbPath;
        internal LorlaRel.NDK.DRAROVEL_SymbolLibrarySVG fSym;

        internal void doCreateControls( Object _sender )
        {
            // Runs at the end of DoInitControls, so both objects exist before DoShowForm first
            // calls doCategory.
            fLIbPath = new TStringList();
            fSym = DRAROVEL_SymbolLibrarySVG.Handle ;
        }

        internal void doCategory( Object _sender )
        {
            // Both lists are cleared together so that they stay index-aligned.
            pnlLibrary1.ItemsClear();
            this.fLIbPath.Clear();

            // An empty text falls back to the second combo entry.
            if( System.String.IsNullOrEmpty( txtCategory.Text ) )
                txtCategory.ItemIndex = 1 ;

            // Text shorter than two characters leaves the list empty; for example, typing "a"
            // shows nothing until a second character is entered.
            if( ( txtCategory.Text == null ) || ( txtCategory.Text.Length < 2 ) )
                return;

            int i;
            Boolean useFiler;
            String lib, item , tname, selectCategory ;

            selectCategory = txtCategory.Text;
            // An exact category name lists every symbol of that category. Any other text loops
            // over the wildcard library and keeps only symbols whose caption contains the text,
            // ignoring case. For example, "tree" matches a caption "Pine Tree".
            if( this.fSym.Categories.IndexOf( selectCategory ) > -1 )
            {
                lib = selectCategory;
                useFiler = false;
            }
            else
            {
                lib = new String( '*', 1 );
                useFiler = true;
            }

            TStringList libs;
            pnlLibrary1.BeginUpdate();
            libs = new TStringList();
            try
            {
                // The loop result is copied into a local list, which the finally block frees.
                libs.Assign( this.fSym.Loop( lib ) );

                for( i = 0; i < libs.Count; ++i )
                {
                    item = libs[i];
                    tname = this.fSym.GetCaption( item );

                    // If a filter selected and not matching, skip
                    if( ( useFiler )
                        && ( !LorlaRel.RTL.__Global.LowerCase( tname ).Contains( LorlaRel.RTL.__Global.LowerCase( selectCategory ) ) )
                      )
                        continue;

                    // Add to the list
                    fLIbPath.Add( item );
                    // The path and the visible item are added together, keeping fLIbPath
                    // index-aligned with the panel.
                    pnlLibrary1.ItemsAdd( item ) ;
                }
            }
            finally
            {
                // EndUpdate and the freeing of the local list run even if the loop throws.
                pnlLibrary1.EndUpdate();
                Object obj = libs;
                LorlaRel.RTL.__Global.FreeObject( ref obj );
            }
        }

        internal void doClickSVG( Object _sender )
        {
            // Clicks on an empty entry or with no selection are ignored.
            if( LorlaRel.RTL.__Global.IsStringEmpty( pnlLibrary1[pnlLibrary1.ItemIndex] ) )
                return;

            if ( pnlLibrary1.ItemIndex < 0 )
                return ;

            // The list index is mapped to a library path through fLIbPath, and that path is handed
            // to the symbol list to prepare the chosen symbol.
            oS = __Global.SymbolList().Prepare( this.fLIbPath[pnlLibrary1.ItemIndex] );
        }

        /// <summary>
        /// <see cref="DRAROVEL_PvlGenericFormAbstract.DoInitForm"/>
        /// </summary>
        public override void DoInitForm()
        {
            Caption = __Global._rsrc( __Global.GIS_RS_LEGEND_DLGLIB ) ;

            // Sets the fixed client size on which the layout in DoInitControls is based.
            ClientHeight = 289 ;
            ClientWidth = 372 ;
        }

        /// <summary>
        /// <see cref="DRAROVEL_PvlGenericFormAbstract.DoInitControls"/>
        /// </summary>
        public override void DoInitControls()
        {
            // OK is anchored to the bottom right, one margin in from each edge.
            btnOK.Place( 0, 20, null, -Context.HMargin, null, ClientHeight - btnCancel.Height - Context.VMargin );

            DRAROVEL_PvlControlSVG = new DRAROVEL_PvlPanel( Context ) ;
            // The panel height leaves room for the button row: the client height minus two
            // vertical margins, four vertical spaces and the OK button height.
            DRAROVEL_PvlControlSVG.Place( ClientWidth - 2 * Context.HMargin,
                                      ClientHeight - 2 * Context.VMargin - 4 * Context.VSpace - btnOK.Height,
                                      null, Context.HMargin,
                                      null, Context.VMargin
                                    ) ;
            DRAROVEL_PvlControlSVG.Scrollable = true ;
            DRAROVEL_PvlControlSVG.TabOrder = 1 ;

            pnlLibrary1 = new DRAROVEL_PvlSVGList( Context ) ;
            // Clicking a list entry selects its symbol.
            pnlLibrary1.OnClick = doClickSVG;
            DRAROVEL_PvlControlSVG.AddComponent( pnlLibrary1 );

            btnCancel.Visible = false ;
            btnHelp.Visible = false ;
            btnOK.TabOrder = 2;

            txtCategory = new DRAROVEL_PvlComboEdit( Context ) ;
            txtCategory.Place(ClientWidth - btnOK.Width - 2 * Context.HMargin - Context.HSpace,
                              btnOK.Height,
                              btnOK, -Context.HSpace,
                              btnOK, -1
                             ) ;
            txtCategory.TabOrder = 0 ;
            txtCategory.OnChange = doCategory ;

            // Typing in or choosing from the combo box reloads the list through doCategory.
            doCreateControls( this );
        }

        /// <summary>
        /// <see cref="DRAROVEL_PvlGenericFormAbstract.DoPlaceButtons"/> 
        /// </summary>
        public override void DoPlaceButtons()
        {
            btnOK.Place( 0, 20, null, -Context.HMargin, null, ClientHeight - btnCancel.Height - Context.VMargin );

            // The combo box is re-placed to the left of OK only once it exists.
            if ( txtCategory != null )
                txtCategory.Place( ClientWidth - btnOK.Width - 2 * Context.HMargin - Context.HSpace,
                                   btnOK.Height,
                                   btnOK, -Context.HSpace,
                                   btnOK, -1
                                 ) ;
        }
        
        /// <summary>
        /// <see cref="DRAROVEL_PvlGenericFormAbstract.DoShowForm"/> 
        /// </summary>
        public override void DoShowForm()
        {
            // A preset category is shown as the initial filter text.
            if( !( LorlaRel.RTL.__Global.IsStringEmpty( sItOnlyCategory  ) ) )
               txtCategory.Text = sItOnlyCategory ;

            // Opens the library before Categories is read to fill the combo box.
            fSym.OpenForBrowsing( sItOnlyCategory );
            int i;
            for ( i = 0 ; i < fSym.Categories.Count ; ++i )
                txtCategory.ItemsAdd( fSym.Categories[i] );

            // A category that is not in the combo box gives -1, which Max raises to 0 so that the
            // first entry is selected.
            int index = LorlaRel.RTL.__Global.Max( 0, txtCategory.IndexOf( sItOnlyCategory ) );
            txtCategory.ItemIndex = index ;

            // Loads the list for the chosen category.
            doCategory( this );
        }

        /// <summary>
        /// <see cref="DRAROVEL_PvlGenericFormAbstract.DoRedraw"/> 
        /// </summary>
        public override void  DoRedraw()
        {
            pnlLibrary1.DoRedraw();
        }

        /// <summary>
        /// <see cref="DRAROVEL_PvlGenericFormAbstract.DoCreate"/>
        /// </summary>
        public override void DoCreate()
        {
            sItOnlyCategory = "";
        }

        /// <summary>
        /// Shows the form modally.
        /// </summary>
        public DRAROVEL_PvlModalResult Execute()
        {
            return this.Execute(null);
        }

        /// <summary>
        /// Shows the form modally.
        /// </summary>
        public DRAROVEL_PvlModalResult Execute( Action<DRAROVEL_PvlModalResult> _proc             )
        {
            // Shows the form modally, and passes whether a callback was supplied.
            return  ShowModal( _proc, _proc != null  ) ;
        }

        #region Property

            /// <summary>
            /// <see cref="DRAROVEL_SymbolAbstract"/>
            /// </summary>
            public DRAROVEL_SymbolAbstract Symbol
            {
                // Holds the symbol prepared by the last click, or one set by the caller
                // beforehand.
                get
                { return oS ; }
                set
                { oS = value ; }
            }

            /// <summary>
            /// Category shown when the form opens.
            /// </summary>
            public String OnlyCategory
            {
                get
                { return sItOnlyCategory ; }
                set
                { sItOnlyCategory = value ; }
            }

        #endregion

        /// <inheritdoc />
        protected internal override void doDestroy()
        {
            // Frees the path list, then stores back whatever FreeObject leaves in the reference
            // before base cleanup runs.
            Object obj = fLIbPath;
            LorlaRel.RTL.__Global.FreeObject( ref obj );
            fLIbPath = obj as TStringList;
            base.doDestroy();
        }

		
        // Metadata /////////////////////////////////////////////////////////

        /// <inheritdoc />
        public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass()
        {
            // Returns the shared metaclass, so this dialog can be created through its factory
            // methods.
            return LorlaRel.NDK.PVL.DRAROVEL_ControlSymbologyLibrary.MetaClass.Instance;
        }

        /// <summary>
        /// Meta class container with static METHODS extraction.
        /// </summary>
        new public class MetaClass : DRAROVEL_PvlModalForm.MetaClass
        {
            /// <summary>
            /// Meta class instance.
            /// </summary>
            public static readonly LorlaRel.NDK.PVL.DRAROVEL_ControlSymbologyLibrary.MetaClass Instance
                = new LorlaRel.NDK.PVL.DRAROVEL_ControlSymbologyLibrary.MetaClass();

            /// <summary>
            /// Protected constructor; callers use the single Instance.
            /// </summary>
            internal protected MetaClass() : base()
            {
            }


            /// <see cref="LorlaRel.RTL.__MetaClass.ActualType()"/>
            public override Type ActualType()
            {
                return typeof(LorlaRel.NDK.PVL.DRAROVEL_ControlSymbologyLibrary);
            }

            /// <see cref="LorlaRel.RTL.__MetaClass.new(Object)"/>
            public override Object @new( Object _owner)
            {
                // Factory used by the metaclass to build the dialog for a given owner.
                return new LorlaRel.NDK.PVL.DRAROVEL_ControlSymbologyLibrary( _owner ) ;
            }

            /// <see cref="LorlaRel.RTL.__MetaClass.new(Object,DRAROVEL_PvlGenericFormAbstract)"/>
            public override Object @new( Object _owner, DRAROVEL_PvlGenericFormAbstract _self )
            {
                return new LorlaRel.NDK.PVL.DRAROVEL_ControlSymbologyLibrary( _owner, _self );
            }
        }; // end of class MetaClass
        
        public DRAROVEL_ControlSymbologyLibrary( Object _owner) : base(_owner)
        {
        }

        public DRAROVEL_ControlSymbologyLibrary( Object _owner,
                          LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _self) : base(_owner,_self)
        {
        }
    } // DRAROVEL_ControlSymbologyLibrary
} //.
