namespace LorlaRel.NDK.PVL
{
    using System;
    using System.Windows;

    using LorlaRel.RTL;

    /// <summary>
    /// Button used by modal dialogs and wizards. Every property is forwarded to the native button
    /// that the platform context creates under the name "ModalButton".
    /// </summary>
    public class DRAROVEL_PvlModalButton : DRAROVEL_PvlControl
                                       , IGIS_PvlModalButton
    {
        /// <summary>
        /// Not read by this class. The Default property goes to the platform instead.
        /// </summary>
        protected internal bool FDefaut = false;

        protected internal override void doCreate(DRAROVEL_PvlContext _context) {
          // The platform context builds the native button. If that context does not create one,
          // oPlatform is null and every forwarded property fails.
          oPlatform  = _context.oPlatform.CreateObject( this, "ModalButton" ) ;
        }

        /// <summary>
        /// Initialize a new control
        /// </summary>
        protected internal override void initControl() {
          base.initControl() ;
          // Placeholder caption so a new button is visibly labelled. Callers are expected to set
          // the real text.
          Caption = "DRAROVEL_PvlModalButton" ;
        }

        /// <summary>
        /// Casts the stored platform object to the button interface, and throws if the back-end
        /// returned a different kind of object.
        /// </summary>
        internal new virtual IGIS_PvlModalButton okCd() {
          LorlaRel.NDK.PVL.IGIS_PvlModalButton result                   =
          (LorlaRel.NDK.PVL.IGIS_PvlModalButton)(oPlatform) ;
          return result;
        }

        /// <summary>
        /// Get framework object.
        /// </summary>
        /// <returns>
        /// framework object</returns>
        internal new virtual IGIS_PvlModalButton PlatformControl
        {
          get {
                return okCd() ;
            }
        }
        /// <summary>
        /// The caption lives only in the native button. Nothing is cached here.
        /// </summary>
        protected internal string fget_Caption() {
          string result ;
          result = PlatformControl.fget_Caption() ;
          return result;
        }

        /// <summary>
        /// Button caption text.
        /// </summary>
        string IGIS_PvlButton.fget_Caption()
        {
            return fget_Caption();
        }

        /// <summary>
        /// Button caption text.
        /// </summary>
        protected internal void fset_Caption(string _value) {
          PlatformControl.fset_Caption( _value ) ;
        }

        /// <summary>
        /// Button caption text.
        /// </summary>
        void IGIS_PvlButton.fset_Caption(string _value)
        {
            fset_Caption(_value);
        }
        /// <summary>
        /// Reports whether the native button fires on Enter, as the platform button stores it.
        /// </summary>
        protected internal bool fget_Default() {
          bool result ;
          result = PlatformControl.fget_Default() ;
          return result;
        }

        /// <summary>
        /// Execute action on Enter.
        /// </summary>
        bool IGIS_PvlButton.fget_Default()
        {
            return fget_Default();
        }

        /// <summary>
        /// Execute action on Enter.
        /// </summary>
        protected internal void fset_Default(bool _value) {
          PlatformControl.fset_Default( _value ) ;
        }

        /// <summary>
        /// Execute action on Enter.
        /// </summary>
        void IGIS_PvlButton.fset_Default(bool _value)
        {
            fset_Default(_value);
        }
        /// <summary>
        /// Click handlers are stored on the native button. Assigning a new handler replaces the
        /// previous one on that button.
        /// </summary>
        protected internal DRAROVEL_PvlEvent fget_OnClick() {
          DRAROVEL_PvlEvent result ;
          result = PlatformControl.fget_OnClick() ;
          return result;
        }

        /// <summary>
        /// Event called on click.
        /// </summary>
        DRAROVEL_PvlEvent IGIS_PvlButton.fget_OnClick()
        {
            return fget_OnClick();
        }

        /// <summary>
        /// Event called on click.
        /// </summary>
        protected internal void fset_OnClick(DRAROVEL_PvlEvent _value) {
          PlatformControl.fset_OnClick( _value ) ;
        }

        /// <summary>
        /// Event called on click.
        /// </summary>
        void IGIS_PvlButton.fset_OnClick(DRAROVEL_PvlEvent _value)
        {
            fset_OnClick(_value);
        }

      /// <summary>
      /// Button caption text, read from and written to the native button.
      /// </summary>
      public string Caption
      {
        get {
               return fget_Caption() ;
            }
        set {
               fset_Caption( value ) ;
            }
      }

      /// <summary>
      /// Execute action on Enter.
      /// </summary>
      public bool Default
      {
        get {
               return fget_Default() ;
            }
        set {
               fset_Default( value ) ;
            }
      }

      /// <summary>
      /// Event called on click.
      /// </summary>
      public DRAROVEL_PvlEvent OnClick
      {
        get {
               return fget_OnClick() ;
            }
        set {
               fset_OnClick( value ) ;
            }
      }
        /// <summary>
        /// Focus is delegated to the native button.
        /// </summary>
        public override void SetFocus() {
          PlatformControl.SetFocus() ;
        }

        /// <summary>
        /// Initializes a new PvlControl.
        /// </summary>
        ///  <param name="_context">
        /// context</param>
        public DRAROVEL_PvlModalButton(
            DRAROVEL_PvlContext _context
            )
         : base( _context )
        {
        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass() {
          return MetaClass.Instance;
        }

        /// <summary>
        /// DRAROVEL_PvlModalButton class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlControl.MetaClass {
          /// <summary>
          /// Singleton factory that creates DRAROVEL_PvlModalButton instances for a given context.
          /// </summary>
          public static readonly DRAROVEL_PvlModalButton.MetaClass Instance = new DRAROVEL_PvlModalButton.MetaClass();
         protected internal MetaClass() {
          }
          public override System.Type ActualType() {
            return typeof( LorlaRel.NDK.PVL.DRAROVEL_PvlModalButton);
          }
          public object @new(DRAROVEL_PvlContext _context)
                        {
                          return new DRAROVEL_PvlModalButton(_context) ;
                        }
        } // end of class MetaClass
    }

}
