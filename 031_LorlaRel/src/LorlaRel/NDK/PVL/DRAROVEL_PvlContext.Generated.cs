/*
 * Holds the display settings shared by PVL controls under one parent and passes layout queries on
 * to a platform context. That platform context is chosen from a global list of registered
 * framework metaclasses. Register, or MetaClass.Register, adds a metaclass to
 * __Global.lstFrameworks once. The constructors and the form and dialog factories then walk that
 * list in registration order and use the first metaclass whose Support accepts the parent. The
 * chosen platform context answers margins, spacing, PPI, canvas scale, fonts and client width, and
 * controls such as DRAROVEL_PvlModalButton call CreateObject on it to get their native objects. A
 * framework must therefore be registered before any context or form is created for a parent it
 * serves.
 */
namespace LorlaRel.NDK.PVL
{
    using System;
    using System.Windows;
    using System.Collections.Generic;

    using LorlaRel.RTL;

    /// <summary>
    /// The constructors and Refresh set the local fields iPPI, dPPIFix, dCanvasScale and
    /// bRightToLeft. Of these, only RightToLeft reads its field back; PPI, PPIFix and CanvasScale
    /// are read from oPlatform. oList holds objects that are freed together with the context, and
    /// oGroups maps each radio button to a string.
    /// </summary>
    public class DRAROVEL_PvlContext : DRAROVEL_PvlContextBase
                                   , IGIS_PvlContext
    {
        /// <summary>
        /// Framework.
        /// </summary>
        protected internal IGIS_PvlContext oPlatform ;
        /// <summary>
        /// Master context.
        /// </summary>
        protected internal DRAROVEL_PvlContext oMaster = null                                    ;
        /// <summary>
        /// To destroy.
        /// </summary>
        protected internal LorlaRel.RTL.TList<DRAROVEL_PvlBase> oList = null     ;
        /// <summary>
        /// To close.
        /// </summary>
        protected internal DRAROVEL_PvlGenericFormAbstract oForm = null        ;
        /// <summary>
        /// Native parent.
        /// </summary>
        protected internal object oNativeParent = null                   ;
        /// <summary>
        /// Parent.
        /// </summary>
        protected internal DRAROVEL_PvlControl oParent = null                          ;
        /// <summary>
        /// PPI fix.
        /// </summary>
        protected internal float dPPIFix                 ;
        /// <summary>
        /// Canvas scale.
        /// </summary>
        protected internal float dCanvasScale            ;
        /// <summary>
        /// Right to left.
        /// </summary>
        protected internal bool bRightToLeft             ;
        /// <summary>
        /// Actual PPI.
        /// </summary>
        protected internal int iPPI                      ;
        /// <summary>
        /// RadioButton groups.
        /// </summary>
        protected internal LorlaRel.RTL.TDictionary<DRAROVEL_PvlRadioButton, string>
                       oGroups                           ;

        /// <summary>
        /// Create platform object.
        /// </summary>
        ///  <param name="_parent">
        /// wanted parent</param>
        ///  <param name="_name">
        /// object name</param>
        /// <returns>
        /// object</returns>
        protected internal virtual
            IGIS_PvlBase   CreateObject       (
                                    DRAROVEL_PvlBase _parent   ,
                                    String       _name
                                  )
        {
            // Returns null in this class. The explicit interface method below calls this virtual,
            // so an override in a derived context is what an IGIS_PvlContext caller actually
            // reaches.
            IGIS_PvlBase result = default( IGIS_PvlBase ) ;
            return result;
        }

        /// <summary>
        /// Create platform object.
        /// </summary>
        ///  <param name="_parent">
        /// wanted parent</param>
        ///  <param name="_name">
        /// object name</param>
        /// <returns>
        /// object</returns>
        IGIS_PvlBase   IGIS_PvlContext.CreateObject(DRAROVEL_PvlBase IGIS_PvlContext_parent, String IGIS_PvlContext_name)
        {
            // Routes the interface call to the virtual method, so overrides also apply when the
            // caller holds only the interface.
            return CreateObject(IGIS_PvlContext_parent, IGIS_PvlContext_name);
        }

        /// <summary>
        /// Settings constructor: the caller supplies PPI, PPI fix, canvas scale and direction, and
        /// the first framework that supports _parent receives the same values together with this
        /// context. Unlike the other constructors, it never sets NativeParent or Parent. If no
        /// framework matches, oPlatform stays null.
        /// </summary>
        public DRAROVEL_PvlContext(
            object _parent        ,
            int _ppi              ,
            float _ppifix         ,
            float _canvasscale    ,
            bool _righttoleft
        )
         : base( _parent, _ppi, _ppifix, _canvasscale, _righttoleft, null ) 
        {
            iPPI          = _ppi           ;
            dPPIFix       = _ppifix        ;
            dCanvasScale  = _canvasscale   ;
            bRightToLeft  = _righttoleft   ;
            oPlatform     = null           ;
            oForm         = null           ;
            // The list and the dictionary are created before the framework lookup, so they exist
            // even when no framework matches.
            oList         = new LorlaRel.RTL.TList<DRAROVEL_PvlBase>();
            oGroups       = new LorlaRel.RTL.TDictionary<DRAROVEL_PvlRadioButton, string>();

            if( __Global.lstFrameworks != null )
            {
                foreach (DRAROVEL_PvlContextBase.MetaClass _mc in __Global.lstFrameworks) {
                    // Support decides, per framework, whether it can host _parent. The list order
                    // is the registration order.
                    if( _mc.Support( _parent ) )
                    {
                        oPlatform = _mc.@new(_parent, _ppi, _ppifix, _canvasscale, _righttoleft, this) as IGIS_PvlContext;
                        // Stops at the first supporting framework; later registrations for the
                        // same parent are never consulted.
                        return ;
                    }
                
                } // foreach metaclass
            } // if lstFrameworks
        }

        /// <summary>
        /// Form constructor: it starts from the defaults 96 PPI, PPI fix 1, canvas scale 1 and
        /// left-to-right, and keeps _form. Refresh can later copy the form's own values, and
        /// DRAROVEL_PvlPages reaches the wizard through this form.
        /// </summary>
        public DRAROVEL_PvlContext(
            object _parent        ,
            DRAROVEL_PvlGenericFormAbstract _form
        )
         : base( _parent, _form, null )
        {
            iPPI          = 96             ;
            dPPIFix       = 1              ;
            dCanvasScale  = 1              ;
            bRightToLeft  = false          ;
            oList         = new LorlaRel.RTL.TList<DRAROVEL_PvlBase>();
            oGroups       = new LorlaRel.RTL.TDictionary<DRAROVEL_PvlRadioButton, string>();
            oPlatform = null               ;
            oForm         = _form          ;

            if( __Global.lstFrameworks != null )
            {
                foreach (DRAROVEL_PvlContextBase.MetaClass _mc in __Global.lstFrameworks) {
                    if( _mc.Support( _parent ) )
                    {
                        // The framework gets the form and this context. The settings fields keep
                        // their defaults until Refresh runs.
                        oPlatform = _mc.@new(_parent, _form, this) as IGIS_PvlContext;

                        // A PvlControl parent supplies its NativeControl as the native parent and
                        // itself as Parent. Any other object is used as the native parent
                        // directly. Both are set only after a framework has matched.
                        if (_parent is DRAROVEL_PvlControl) {
                            oNativeParent = (_parent as DRAROVEL_PvlControl).NativeControl ;
                            oParent = (_parent as DRAROVEL_PvlControl) ;
                          }
                          else {
                            oNativeParent = _parent ;
                            oParent = null          ;
                          }
                          return ;
                    }

                } // foreach metaclass
            } // if lstFrameworks
        }

        public DRAROVEL_PvlContext(
            object _parent
        )
         : this( _parent, (DRAROVEL_PvlContext)null ) 
        {
        }

        public DRAROVEL_PvlContext(
            object _parent                  ,
            DRAROVEL_PvlContext _context
        )
         : base( _parent, (DRAROVEL_PvlContext)null ) 
        {
            iPPI          = 96             ;
            dPPIFix       = 1              ;
            dCanvasScale  = 1              ;
            bRightToLeft  = false          ;
            oList         = new LorlaRel.RTL.TList<DRAROVEL_PvlBase>();
            oGroups       = new LorlaRel.RTL.TDictionary<DRAROVEL_PvlRadioButton, string>();
            oPlatform     = null           ;
            oForm = null                   ;

            if( __Global.lstFrameworks != null )
            {
                foreach (DRAROVEL_PvlContextBase.MetaClass _mc in __Global.lstFrameworks) {
                    if( _mc.Support( _parent ) )
                    {
                        // The choice of @new overload depends only on whether _context was
                        // supplied.
                        if (_context != null)
                        {
                            oPlatform = _mc.@new(_parent, this, _context) as IGIS_PvlContext;
                        }
                        else
                        {
                            oPlatform = _mc.@new(_parent, this) as IGIS_PvlContext;
                        }

                        if (_parent is DRAROVEL_PvlControl) {
                            oNativeParent = (_parent as DRAROVEL_PvlControl).NativeControl ;
                            oParent = (_parent as DRAROVEL_PvlControl) ;
                          }
                          else {
                            oNativeParent = _parent ;
                            oParent = null          ;
                          }
                          return ;
                    }

                } // foreach metaclass
            } // if lstFrameworks
        }

        /// <summary>
        /// Frees every object collected in oList, then the list itself and the group dictionary,
        /// then runs the base teardown. Finally it detaches this context from its parent control.
        /// Objects placed in oList are owned by the context and are freed with it.
        /// </summary>
        protected internal override void doDestroy()
        {
            if ( oList != null )
            {
                if( oList != null )
                foreach( var _item in oList ) {
                    LorlaRel.RTL.__Global.FreeObjectNotNil( _item );
                }

            }
            // FreeObject takes its argument by reference, so each field is copied into an object
            // variable, and whatever value is left there is cast back into the field.
            object FreeObjectVar = oList ;
            LorlaRel.RTL.__Global.FreeObject( ref FreeObjectVar ) ;
            oList = (LorlaRel.RTL.TList<DRAROVEL_PvlBase>)( FreeObjectVar ) ;
            object FreeObjectVar1 = oGroups ;
            LorlaRel.RTL.__Global.FreeObject( ref FreeObjectVar1 ) ;
            oGroups = (LorlaRel.RTL.TDictionary<DRAROVEL_PvlRadioButton, string>)( FreeObjectVar1 ) ;
            base.doDestroy();

            DRAROVEL_PvlContext self = this;
            // The parent's back-reference is cleared only when Parent is set. That happens only in
            // the form and context constructors, after a framework has matched.
            if(self.Parent is not null) self.Parent.oChildContext = null;
        }

        /// <summary>
        /// Refresh current context.
        /// </summary>
        public void Refresh()
        {
            // Only a context built with a form copies anything here; other contexts keep their
            // construction values. DRAROVEL_PvlPages.AddPage calls this before creating each page.
            if( oForm != null )
            {
                iPPI      = oForm.PPI      ;
                dPPIFix   = oForm.PPIFix   ;
                dCanvasScale = oForm.CanvasScale ;
                bRightToLeft = oForm.RightToLeft ;
            }
        }

        // register framework

        /// <summary>
        /// Register new MetaFramework.
        /// </summary>
        ///  <param name="_context">
        /// MetaContext class to be registred</param>
        public static void Register(DRAROVEL_PvlContextBase.MetaClass _context)
        {
            // Adds the metaclass to the shared list through the static helper, which ignores a
            // metaclass instance already present.
            registerFramework(DRAROVEL_PvlContext.MetaClass.Instance, _context);
        }

        public static DRAROVEL_PvlGenericFormAbstract InitializeForm(
            object _parent,
            DRAROVEL_PvlGenericFormAbstract _self
        )
        {
            // Uses the first registered framework that supports _parent to build the concrete form
            // for _self.
            return initializeFormFramework(DRAROVEL_PvlContext.MetaClass.Instance, _parent, _self);
        }

        public static DRAROVEL_PvlSystemForm InitializeSystemForm(
            object _parent,
            DRAROVEL_PvlSystemForm _self
        )
        {
            // Same lookup as InitializeForm, but for the system dialog types handled by
            // initializeSystemFormFramework.
            return initializeSystemFormFramework(DRAROVEL_PvlContext.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Get a string list of all the fonts available.
        /// </summary>
        /// <returns>
        /// string list</returns>
        public virtual LorlaRel.RTL.TStringList GetAllFonts() {
            LorlaRel.RTL.TStringList result ;
            // The font list comes entirely from the platform context.
            result = oPlatform.GetAllFonts() ;
            return result;
        }
        protected internal virtual DRAROVEL_PvlControl CreateHelper() {
          // Returns null in this class; no helper control is built here.
          DRAROVEL_PvlControl result = null;
          return result;
        }
        /// <summary>
        /// This getter and every other fget_ or fset_ member below forward to oPlatform. Their
        /// values therefore come from the platform context, and they need a framework to have
        /// matched during construction.
        /// </summary>
        protected internal int fget_HMargin() {
            int result ;
            result = oPlatform.fget_HMargin();
            return result;
        }

        /// <summary>
        /// Horizontal margin for parent.
        /// </summary>
        int IGIS_PvlContext.fget_HMargin()
        {
            // Each explicit interface member only calls the protected method of the same name, so
            // the public properties and the interface return the same values.
            return fget_HMargin();
        }

        /// <summary>
        /// Horizontal margin for parent.
        /// </summary>
        protected internal void fset_HMargin(int _value) {
          // The margin is stored by the platform context, not in this class. Reading HMargin
          // afterwards asks the platform again.
          oPlatform.fset_HMargin(_value) ;
        }

        /// <summary>
        /// Horizontal margin for parent.
        /// </summary>
        void IGIS_PvlContext.fset_HMargin(int _value)
        {
            fset_HMargin(_value);
        }
        protected internal int fget_VMargin() {
            int result ;
            result = oPlatform.fget_VMargin();
            return result;
        }

        /// <summary>
        /// Vertical margin for parent.
        /// </summary>
        int IGIS_PvlContext.fget_VMargin()
        {
            return fget_VMargin();
        }

        /// <summary>
        /// Vertical margin for parent.
        /// </summary>
        protected internal void fset_VMargin(int _value) {
          oPlatform.fset_VMargin(_value) ;
        }

        /// <summary>
        /// Vertical margin for parent.
        /// </summary>
        void IGIS_PvlContext.fset_VMargin(int _value)
        {
            fset_VMargin(_value);
        }
        protected internal int fget_HSpace() {
            int result ;
            result = oPlatform.fget_HSpace();
            return result;
        }

        /// <summary>
        /// Horizontal space for child elements.
        /// </summary>
        int IGIS_PvlContext.fget_HSpace()
        {
            return fget_HSpace();
        }
        protected internal int fget_VSpace() {
            int result ;
            result = oPlatform.fget_VSpace();
            return result;
        }

        /// <summary>
        /// Vertical space for child elements.
        /// </summary>
        int IGIS_PvlContext.fget_VSpace()
        {
            return fget_VSpace();
        }
        protected internal int fget_LSpace() {
            int result ;
            result = oPlatform.fget_LSpace();
            return result;
        }

        /// <summary>
        /// Horizontal space for label.
        /// </summary>
        int IGIS_PvlContext.fget_LSpace()
        {
            return fget_LSpace();
        }
        protected internal float fget_CanvasScale() {
            float result ;
            result = oPlatform.fget_CanvasScale();
            return result;
        }

        /// <summary>
        /// Pixel canvas scale.
        /// </summary>
        float IGIS_PvlContext.fget_CanvasScale()
        {
            return fget_CanvasScale();
        }
        protected internal float fget_PPIFix() {
            float result ;
            result = oPlatform.fget_PPIFix();
            return result;
        }

        /// <summary>
        /// Pixel PPI Fix.
        /// </summary>
        float IGIS_PvlContext.fget_PPIFix()
        {
            return fget_PPIFix();
        }
        protected internal int fget_PPI() {
            int result ;
            result = oPlatform.fget_PPI();
            return result;
        }

        /// <summary>
        /// Actual system PPI.
        /// </summary>
        int IGIS_PvlContext.fget_PPI()
        {
            return fget_PPI();
        }

        /// <summary>
        /// Native parent.
        /// </summary>
        public object NativeParent
        {
            get {return oNativeParent;}
        }

        /// <summary>
        /// Parent.
        /// </summary>
        public DRAROVEL_PvlControl Parent
        {
            get {return oParent;}
        }

        /// <summary>
        /// Platform.
        /// </summary>
        public IGIS_PvlContext Platform
        {
            get {return oPlatform;}
        }

        /// <summary>
        /// Form.
        /// </summary>
        public DRAROVEL_PvlGenericFormAbstract Form
        {
            get {return oForm;}
        }

        /// <summary>
        /// Pixel canvas scale.
        /// </summary>
        public float CanvasScale
        {
            get {
                return fget_CanvasScale() ;
            }
        }

        /// <summary>
        /// Pixel PPIFix.
        /// </summary>
        public float PPIFix
        {
            get {
                return fget_PPIFix() ;
            }
        }

        /// <summary>
        /// Actual system PPI.
        /// </summary>
        public int PPI
        {
            get {
                return fget_PPI() ;
            }
        }

        /// <summary>
        /// Returns true if the container is for right-to-left language (Arabic, Hebrew).
        /// </summary>
        public bool RightToLeft
        {
            // Reads the local field, so the value is the constructor argument or the result of the
            // last Refresh, not the platform's value.
            get {return bRightToLeft;}
        }

        /// <summary>
        /// Horizontal margin for parent.
        /// </summary>
        public int HMargin
        {
            // Both accessors go through the platform, so the setter's effect depends on how the
            // platform context stores margins.
            get {
                return fget_HMargin() ;
            }
            set {
                fset_HMargin( value ) ;
            }
        }

        /// <summary>
        /// Vertical margin for parent.
        /// </summary>
        public int VMargin
        {
            get {
                return fget_VMargin() ;
            }
            set {
                fset_VMargin( value ) ;
            }
        }

        /// <summary>
        /// Horizontal space for child elements.
        /// </summary>
        public int HSpace
        {
            get {
                return fget_HSpace() ;
            }
        }

        /// <summary>
        /// Vertical space for child elements.
        /// </summary>
        public int VSpace
        {
            get {
                return fget_VSpace() ;
            }
        }

        /// <summary>
        /// Horizontal space for label.
        /// </summary>
        public int LSpace
        {
            get {
                return fget_LSpace() ;
            }
        }

        /// <summary>
        /// Actual working control width.
        /// </summary>
        /// <returns>
        /// actual control width</returns>
        public int ClientWidth() {
          int result ;
          // The width reported is whatever the platform context calculates for its control.
          result = oPlatform.ClientWidth() ;
          return result;
        }

        public override DRAROVEL_PvlContextBase.MetaClass GetMetaClass() {
          // Every instance returns the same singleton metaclass object.
          return DRAROVEL_PvlContext.MetaClass.Instance;
        }

        /// <summary>
        /// Register a framework if not registered yet.
        /// </summary>
        public static void registerFramework(DRAROVEL_PvlContext.MetaClass _meta, DRAROVEL_PvlContextBase.MetaClass _context)
        {
          // Creates the shared list on first use. It returns early if this exact metaclass
          // instance is already listed, comparing by reference rather than by type, and otherwise
          // appends it. Example: registering A, then B, then A again leaves the list as A, B, and
          // A wins for any parent both support.
          if( __Global.lstFrameworks == null )
          {
                __Global.lstFrameworks = new System.Collections.Generic.List<DRAROVEL_PvlContextBase.MetaClass>();
          }

          if( __Global.lstFrameworks != null )
          {
                foreach (DRAROVEL_PvlContextBase.MetaClass _mc in __Global.lstFrameworks) {
                    if( (object)_mc == (object)_context )
                    {
                        return ; // exists, so fast return
                    }
                
                } // foreach metaclass
          } // if lstFrameworks

          __Global.lstFrameworks.Add(
            _context
          );
        }

        /// <summary>
        /// Create a form by the framework supporting the parent.
        /// </summary>
        /// <returns>
        /// DRAROVEL_PvlGenericFormAbstract</returns>
        public static DRAROVEL_PvlGenericFormAbstract initializeFormFramework(DRAROVEL_PvlContext.MetaClass _meta, object _parent, DRAROVEL_PvlGenericFormAbstract _self)
        {
          DRAROVEL_PvlGenericFormAbstract result = null;
          // Returns null when no list exists or no framework supports _parent. Once a framework
          // supports _parent, the search stops. If _self is none of the three types, null is
          // returned without trying other frameworks.
          if( __Global.lstFrameworks != null )
          {
                foreach (DRAROVEL_PvlContextBase.MetaClass _mc in __Global.lstFrameworks) {
                    if( _mc.Support( _parent ) )
                    {
                        // The tests run modal form, then modal wizard, then plain form; the first
                        // type _self matches picks the factory method.
                        if( _self is DRAROVEL_PvlModalForm )
                        result = _mc.CreateModalForm( _parent, _self as DRAROVEL_PvlModalForm ) ;
                        else if( _self is DRAROVEL_PvlModalWizard )
                        result = _mc.CreateModalWizard( _parent, _self as DRAROVEL_PvlModalWizard ) ;
                        else if( _self is DRAROVEL_PvlForm )
                        result = _mc.CreateForm( _parent, _self as DRAROVEL_PvlForm ) ;

                        return result;
                    }
                
                } // foreach metaclass
          } // if lstFrameworks
          
          return result;
        }

        /// <summary>
        /// Create a system form by the framework supporting the parent.
        /// </summary>
        /// <returns>
        /// DRAROVEL_PvlSystemForm</returns>
        public static DRAROVEL_PvlSystemForm initializeSystemFormFramework(DRAROVEL_PvlContext.MetaClass _meta, object _parent, DRAROVEL_PvlSystemForm _self)
        {
          // Same lookup as initializeFormFramework, over ten dialog types tested in the order
          // written. The first type _self matches picks the factory. A supported parent with an
          // unmatched type yields null.
          DRAROVEL_PvlSystemForm result = null;
          if( __Global.lstFrameworks != null )
          {
                foreach (DRAROVEL_PvlContextBase.MetaClass _mc in __Global.lstFrameworks) {
                    if( _mc.Support( _parent ) )
                    {
                        if( _self is DRAROVEL_PvlOpenDialog )
                        result = _mc.CreateOpenDialog( _parent, _self as DRAROVEL_PvlOpenDialog ) ;
                        else if( _self is DRAROVEL_PvlSaveDialog )
                        result = _mc.CreateSaveDialog( _parent, _self as DRAROVEL_PvlSaveDialog ) ;
                        else if( _self is DRAROVEL_PvlOptionDialog )
                        result = _mc.CreateOptionDialog( _parent, _self as DRAROVEL_PvlOptionDialog ) ;
                        else if( _self is DRAROVEL_PvlInfoDialog )
                        result = _mc.CreateInfoDialog( _parent, _self as DRAROVEL_PvlInfoDialog ) ;
                        else if( _self is DRAROVEL_PvlWarningDialog )
                        result = _mc.CreateWarningDialog( _parent, _self as DRAROVEL_PvlWarningDialog ) ;
                        else if( _self is DRAROVEL_PvlErrorDialog )
                        result = _mc.CreateErrorDialog( _parent, _self as DRAROVEL_PvlErrorDialog ) ;
                        else if( _self is DRAROVEL_PvlControlCSSystem )
                        result = _mc.CreateCSDialog( _parent, _self as DRAROVEL_PvlControlCSSystem ) ;
                        else if( _self is DRAROVEL_PvlLineSymbolEditor )
                        result = _mc.CreateLineSymbologyDialog( _parent, _self as DRAROVEL_PvlLineSymbolEditor ) ;
                        else if( _self is DRAROVEL_PvlControlPrintPreviewSimple )
                        result = _mc.CreatePrintPreviewSimpleDialog( _parent, _self as DRAROVEL_PvlControlPrintPreviewSimple ) ;
                        else if( _self is DRAROVEL_PvlSelectFolderDialog )
                        result = _mc.CreateSelectFolderDialog( _parent, _self as DRAROVEL_PvlSelectFolderDialog ) ;

                        return result;
                    }
                
                } // foreach metaclass
          } // if lstFrameworks
          
          return result;
        }

        /// <summary>
        /// DRAROVEL_PvlContext class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlContextBase.MetaClass {
          /// <summary>
          /// Single shared metaclass that GetMetaClass returns and the static Register and
          /// Initialize helpers pass along.
          /// </summary>
          public static readonly DRAROVEL_PvlContext.MetaClass Instance = new DRAROVEL_PvlContext.MetaClass();
         /// <summary>
         /// Protected, so outside code uses Instance while derived metaclasses can still be
         /// constructed.
         /// </summary>
         protected internal MetaClass() {
          }
          public override System.Type ActualType() {
            return typeof( LorlaRel.NDK.PVL.DRAROVEL_PvlContext);
          }
          public virtual object @new(
                     object _parent        ,
                     int _ppi              ,
                     float _ppifix         ,
                     float _canvasscale    ,
                     bool _righttoleft
                   )
          {
              return new DRAROVEL_PvlContext(
                           _parent     ,
                           _ppi        ,
                           _ppifix     ,
                           _canvasscale,
                           _righttoleft
                           );
          }
          public virtual object @new(
                     object _parent        ,
                     DRAROVEL_PvlGenericFormAbstract _form
                   )
          {
              return new DRAROVEL_PvlContext(
                           _parent,
                           _form
                           );
          }
          public virtual object @new(
                     object _parent
                   )
          {
              return new DRAROVEL_PvlContext(
                           _parent
                           );
          }
          public virtual object @new(
                     object _parent                  ,
                     DRAROVEL_PvlContext _context
                   )
          {
              return new DRAROVEL_PvlContext(
                           _parent,
                           _context
                           );
          }
          /// <summary>
          /// Instance forms of the static helpers; each passes this metaclass as _meta.
          /// </summary>
          public virtual void Register(DRAROVEL_PvlContextBase.MetaClass _context)
          {
            DRAROVEL_PvlContext.registerFramework(this,_context );
          }
          public virtual DRAROVEL_PvlGenericFormAbstract InitializeForm(object _parent, DRAROVEL_PvlGenericFormAbstract _self)
          {
            return DRAROVEL_PvlContext.initializeFormFramework(this,_parent,_self );
          }
          public virtual DRAROVEL_PvlSystemForm InitializeSystemForm(object _parent, DRAROVEL_PvlSystemForm _self)
          {
            return DRAROVEL_PvlContext.initializeSystemFormFramework(this,_parent,_self );
          }
        } // end of class MetaClass
    }

}
