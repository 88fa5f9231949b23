/*
 * Wraps a platform button object created through the context and forwards Caption, Default and
 * OnClick to it. The inherited constructor runs doCreate, which asks the context's platform
 * factory for a "Button" object and stores it in oPlatform. The constructor then registers the
 * control and calls initControl, which sets the first caption; because doCreate runs first, that
 * caption already has a platform object to write to. Each public property calls an internal
 * fget_/fset_ method that casts oPlatform to IGIS_PvlButton and delegates. The explicit
 * IGIS_PvlButton members route back through the same internal methods.
 */
namespace LorlaRel.NDK.PVL
{
    using System;

    public class DRAROVEL_PvlButton : DRAROVEL_PvlControl, IGIS_PvlButton
    {
        /// <summary>
        /// Called from the base constructor before initControl. Every forwarder in this class casts
        /// and calls the object returned here, so it must implement IGIS_PvlButton or the first
        /// property access throws InvalidCastException.
        /// </summary>
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            oPlatform = _context.oPlatform.CreateObject(this, "Button");
        }

        protected internal override void initControl()
        {
            DRAROVEL_PvlButton self = (DRAROVEL_PvlButton)this;

            base.initControl();

            // Sets the default caption to the class name; doCreate has already run, so the write
            // reaches the platform button.
            self.Caption = "DRAROVEL_PvlButton";
        }

        /// <summary>
        /// Hides rather than overrides the base getPlatformControl, so code typed as
        /// DRAROVEL_PvlControl still gets the IGIS_PvlControl view of the same oPlatform object.
        /// </summary>
        internal new virtual IGIS_PvlButton getPlatformControl()
        {
            IGIS_PvlButton result = (IGIS_PvlButton)((IGIS_PvlButton)oPlatform);
            return result;
        }

        internal new virtual IGIS_PvlButton PlatformControl
        {
            get
            {
                return getPlatformControl();
            }
        }

        internal virtual string fget_Caption()
        {
            string result = PlatformControl.fget_Caption();
            return result;
        }

        /// <summary>
        /// Explicit interface members call the internal virtual methods, so an override in a
        /// subclass also applies to callers holding an IGIS_PvlButton.
        /// </summary>
        string IGIS_PvlButton.fget_Caption()
        {
            return this.fget_Caption();
        }

        internal virtual void fset_Caption(string _value)
        {
            PlatformControl.fset_Caption(_value);
        }

        void IGIS_PvlButton.fset_Caption(string _value)
        {
            this.fset_Caption(_value);
        }

        internal virtual bool fget_Default()
        {
            bool result = PlatformControl.fget_Default();
            return result;
        }

        bool IGIS_PvlButton.fget_Default()
        {
            return this.fget_Default();
        }

        internal virtual void fset_Default(bool _value)
        {
            PlatformControl.fset_Default(_value);
        }

        void IGIS_PvlButton.fset_Default(bool _value)
        {
            this.fset_Default(_value);
        }

        /// <summary>
        /// Unlike Caption and Default, the OnClick accessors are not virtual, and they pass the
        /// handler straight to the platform object without keeping a copy here.
        /// </summary>
        internal DRAROVEL_PvlEvent fget_OnClick()
        {
            DRAROVEL_PvlEvent result = PlatformControl.fget_OnClick();
            return result;
        }

        DRAROVEL_PvlEvent IGIS_PvlButton.fget_OnClick()
        {
            return this.fget_OnClick();
        }

        internal void fset_OnClick(DRAROVEL_PvlEvent _value)
        {
            PlatformControl.fset_OnClick(_value);
        }

        void IGIS_PvlButton.fset_OnClick(DRAROVEL_PvlEvent _value)
        {
            this.fset_OnClick(_value);
        }

        public string Caption
        {
            get
            {
                return fget_Caption();
            }

            set
            {
                fset_Caption(value);
            }
        }
        public bool Default
        {
            get
            {
                return fget_Default();
            }

            set
            {
                fset_Default(value);
            }
        }
        public DRAROVEL_PvlEvent OnClick
        {
            get
            {
                return fget_OnClick();
            }

            set
            {
                fset_OnClick(value);
            }
        }

        public DRAROVEL_PvlButton(DRAROVEL_PvlContext _context) : base(_context)
        {
        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass() { return DRAROVEL_PvlButton.MetaClass.Instance; }
        public new class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            public new readonly static MetaClass Instance = new MetaClass() ;
            protected internal MetaClass()
            {
            }

            public override System.Type ActualType() { return typeof( DRAROVEL_PvlButton ); }

            public new object @new( DRAROVEL_PvlContext _context )
            {
                return new DRAROVEL_PvlButton( _context ) ;
            }
        }
    }
}
