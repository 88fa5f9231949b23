/*
 * Runs a sequence of wizard pages inside a panel. AddPage appends pages, and Next, Previous and
 * Activate switch the single active page: the old page is deactivated, the new one activated, and
 * OnPageChange fired. A page's Next or Previous link replaces the default step of one position.
 * During Next and Previous, the four buttons of the wizard owning the context's form are disabled
 * and then set back to their earlier states. An Abort that is pending once the old page has been
 * deactivated cancels that one switch.
 */
namespace LorlaRel.NDK.PVL
{
    using System;
    using System.Windows;

    using LorlaRel.RTL;

    public class DRAROVEL_PvlPages : DRAROVEL_PvlControl
    {
        /// <summary>
        /// Inner panel that provides this control's platform object and the context in which pages
        /// are created.
        /// </summary>
        internal DRAROVEL_PvlPanel oPanel = null;
        /// <summary>
        /// One-shot flag: Abort sets it, and the next Next or Previous that checks it clears it.
        /// </summary>
        internal bool bAbort;
        internal LorlaRel.RTL.TList<LorlaRel.NDK.PVL.DRAROVEL_PvlPage> oPages =
                 null;
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlPage oActivePage = null             ;
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlEvent fOnPageChange = null              ;
        internal LorlaRel.NDK.PVL.DRAROVEL_PvlContext oPageContext                 ;
        /// <summary>
        /// Button references and their enabled states captured by disableButtons, and written back
        /// by restoreButtons.
        /// </summary>
        internal DRAROVEL_PvlModalButton oBtnOK = null ;
        internal bool bBtnOKEnabled = false;
        internal DRAROVEL_PvlModalButton oBtnCancel = null ;
        internal bool bBtnCancelEnabled = false;
        internal DRAROVEL_PvlModalButton oBtnNext = null ;
        internal bool bBtnNextEnabled = false;
        internal DRAROVEL_PvlModalButton oBtnPrevious = null ;
        internal bool bBtnPreviousEnabled = false;

        /// <summary>
        /// Pages are created in the panel's context rather than in _context, and this control
        /// reuses the panel's platform control instead of creating its own.
        /// </summary>
        protected internal override void doCreate(DRAROVEL_PvlContext _context) {
            oPanel = new DRAROVEL_PvlPanel( _context ) ;
            oPlatform = oPanel.PlatformControl as IGIS_PvlBase ;
            oPages = new LorlaRel.RTL.TList<DRAROVEL_PvlPage>( ) ;
            bAbort = false;
            oPageContext = oPanel.Context ;
        }

        /// <summary>
        /// Destroy emitter
        /// </summary>
        protected internal override void doDestroy( ) {
            if( oPages != null )
            foreach( var _item in oPages ) {
                LorlaRel.RTL.__Global.FreeObjectNotNil( _item );
            }

            object FreeObjectVar = oPages ;
            LorlaRel.RTL.__Global.FreeObject( ref FreeObjectVar ) ;
            oPages = (LorlaRel.RTL.TList<DRAROVEL_PvlPage>)( FreeObjectVar ) ;
            // oPlatform is the panel's platform control and is cleared before the base teardown
            // runs.
            oPlatform = null;
            base.doDestroy( ) ;
        }
        /// <summary>
        /// Remembers each wizard button's enabled state before turning it off, so restoreButtons
        /// can return it exactly. This requires the context's form to be a DRAROVEL_PvlModalWizard, and
        /// the cast throws otherwise.
        /// </summary>
        internal void disableButtons() {
                                                                             DRAROVEL_PvlPages self = this;
            oBtnOK = ((self.Context.oForm as LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard)).WizardInstance.btnOK ;
            bBtnOKEnabled = oBtnOK.Enabled;
            oBtnOK.Enabled = false;
            oBtnCancel = ((self.Context.oForm as LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard)).WizardInstance.btnCancel ;
            bBtnCancelEnabled = oBtnCancel.Enabled;
            oBtnCancel.Enabled = false;
            oBtnNext = ((self.Context.oForm as LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard)).WizardInstance.btnNext ;
            bBtnNextEnabled = oBtnNext.Enabled;
            oBtnNext.Enabled = false;
            oBtnPrevious = ((self.Context.oForm as LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard)).WizardInstance.btnPrevious ;
            bBtnPreviousEnabled = oBtnPrevious.Enabled;
            oBtnPrevious.Enabled = false;
        }
        /// <summary>
        /// Needs disableButtons to have run first, because it writes to the button references
        /// captured there. Any Enabled change made in between is overwritten with the saved value.
        /// </summary>
        internal void restoreButtons() {
            oBtnOK.Enabled = bBtnOKEnabled;
            oBtnCancel.Enabled = bBtnCancelEnabled;
            oBtnNext.Enabled = bBtnNextEnabled;
            oBtnPrevious.Enabled = bBtnPreviousEnabled;
        }

        /// <summary>
        /// Add next page.
        /// </summary>
        /// <returns>
        /// New page instance handler</returns>
        public DRAROVEL_PvlPage AddPage()
        {
                      // Refreshes this control's context from its form, then creates the page in
                      // the panel's context. The page fills this control from its origin and
                      // starts deactivated, with this control as sender. PageNumber is the page's
                      // list position; for example, the third page added gets 2.
                      DRAROVEL_PvlPages self = this;
            self.Context.Refresh();
            DRAROVEL_PvlPage lvPage = new DRAROVEL_PvlPage(oPageContext);
            lvPage.Width  = self.Width;
            lvPage.Height = self.Height;
            lvPage.Top    = 0;
            lvPage.Left   = 0;
            lvPage.Deactivate( this );
            oPages.Add(lvPage);
            lvPage.PageNumber  = oPages.IndexOf( lvPage ) ;
            return lvPage;
        }

        /// <summary>
        /// Next page.
        /// </summary>
        public void Next(Object _sender)
        {
            DRAROVEL_PvlPages self = this;
            self.disableButtons();
            try {
                // Deactivating the current page lets it call Abort. If the flag is set afterwards,
                // it is cleared and the switch is dropped, so the same page stays active.
                if (oActivePage != null) oActivePage.Deactivate(_sender);
                if (bAbort) {
                    bAbort = !bAbort;
                    return;
                }

                int index;
                // Without a Next link, the following list position is used; for example, page 1 of
                // pages 0 to 2 goes to 2. With a link, the linked page's position is used, which
                // may lie earlier in the list.
                if(oActivePage.Next == null)
                    index = oPages.IndexOf(oActivePage) + 1;
                else
                    index = oPages.IndexOf(oActivePage.Next);

                // Cleared so Activate does not deactivate the old page a second time.
                oActivePage = null;
                self.Activate(index, _sender);
            }
            finally
            {
                // Also runs on abort or on an exception, so the buttons always return to their
                // saved states.
                self.restoreButtons();
            }
        }

        /// <summary>
        /// Previous page.
        /// </summary>
        public void Previous(Object _sender)
        {
            DRAROVEL_PvlPages self = this;
            self.disableButtons();
            try
            {
                if (oActivePage != null) oActivePage.Deactivate(_sender) ;
                if (bAbort) {
                           bAbort = !bAbort;
                           return;
                         }

                int index;
                // Without a Previous link, the step is one position back. On page 0 this yields
                // -1, which is passed straight to Activate.
                if (oActivePage.Previous == null)
                    index = oPages.IndexOf(oActivePage) - 1;
                else
                    index = oPages.IndexOf(oActivePage.Previous);

                oActivePage = null;
                self.Activate(index, _sender);
            }
            finally
            {
                self.restoreButtons();
            }
        }

        /// <summary>
        /// Check if current page is last page.
        /// </summary>
        /// <returns>
        /// If true this page is last page</returns>
        public bool IsLast()
        {
            // A page without a Next link always counts as last. A page with a link counts as last
            // only when it sits at the end of the list. An active page is required.
            int index = oPages.IndexOf(oActivePage) ;
            bool isLast;
            if(oActivePage.Next != null)
                isLast = index == oPages.Count-1;
            else
                isLast = true;
            return isLast;
        }

        /// <summary>
        /// Check if current page is first page.
        /// </summary>
        /// <returns>
        /// If true this page is first page</returns>
        public bool IsFirst()
        {
            // Mirrors IsLast: a page without a Previous link counts as first, and a linked page
            // counts as first only at position 0.
            int index = oPages.IndexOf(oActivePage) ;
            bool isFirst;
            if(oActivePage.Previous != null)
                isFirst = index == 0;
            else
                isFirst = true;
            return isFirst;
        }

        /// <summary>
        /// Activate next page.
        /// </summary>
        ///  <param name="_pageNr">
        /// index of page. "0" - first page, etc.</param>
        ///  <param name="_sender">
        /// caller</param>
        public void Activate(int _pageNr, Object _sender)
        {
            // _pageNr must lie within 0..Count-1. OnPageChange fires after the new page has been
            // activated, with this control as its argument.
            if (oActivePage != null) oActivePage.Deactivate( _sender ) ;
            oActivePage = oPages[ _pageNr ] ;
            oActivePage.Activate( _sender ) ;
            if (fOnPageChange != null) fOnPageChange( this ) ;
        }
        /// <summary>
        /// Deliberately empty: this control does not move focus itself.
        /// </summary>
        public override void SetFocus() {
          
        }

        /// <summary>
        /// No more processing (this page is last page).
        /// </summary>
        public void Abort() {
          // Takes effect only in the next Next or Previous call, checked right after the current
          // page is deactivated.
          bAbort = true ;
        }

        /// <summary>
        /// Event called after change of page.
        /// </summary>
        public DRAROVEL_PvlEvent OnPageChange
        {
            get { return fOnPageChange ; }
            set { fOnPageChange = value ; }
        }

        /// <summary>
        /// Initializes a new PvlControl.
        /// </summary>
        ///  <param name="_context">
        /// context</param>
        public DRAROVEL_PvlPages(
            DRAROVEL_PvlContext _context
            )
         : base( _context )
        {
        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass() {
          return MetaClass.Instance;
        }

        /// <summary>
        /// DRAROVEL_PvlPages class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlControl.MetaClass {
          public static readonly DRAROVEL_PvlPages.MetaClass Instance = new DRAROVEL_PvlPages.MetaClass();
         protected internal MetaClass() {
          }
          public override System.Type ActualType() {
            return typeof( LorlaRel.NDK.PVL.DRAROVEL_PvlPages);
          }
          public object @new(DRAROVEL_PvlContext _context)
                        {
                          return new DRAROVEL_PvlPages(_context) ;
                        }
        } // end of class MetaClass
    }

}
