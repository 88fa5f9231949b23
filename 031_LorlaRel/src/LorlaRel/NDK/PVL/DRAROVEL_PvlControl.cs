/*
 * Base class for controls backed by a platform object (oPlatform), which does the real work; size,
 * position, alignment, anchors, enabled state, tab order, hint and visibility are forwarded to it.
 * The constructor first records the context and calls the virtual doCreate so a subclass can
 * create its platform object. It then adds the control to the context's oList and calls the
 * virtual initControl, so subclass initialisation can already use the platform object. Visibility
 * is also cached locally, and Place computes Left, Top, Width and Height from sibling controls,
 * the context's client width, its vertical spacing and its right-to-left flag. doDestroy passes
 * the platform object to the runtime helpers before the base teardown.
 */
namespace LorlaRel.NDK.PVL
{
    using System;

    public class DRAROVEL_PvlControl : DRAROVEL_PvlBase, IGIS_PvlControl
    {
        /// <summary>
        /// Set to null by the constructor and not read anywhere in this class.
        /// </summary>
        internal DRAROVEL_PvlContext oParentContext;
        /// <summary>
        /// Platform implementation behind this control. A subclass creates it in doCreate or it is
        /// assigned through Platform, and each getPlatformControl variant casts it to the interface
        /// that variant needs.
        /// </summary>
        protected internal IGIS_PvlBase oPlatform;
        protected internal DRAROVEL_PvlContext oContext;
        /// <summary>
        /// Local copy of visibility, true from construction. fget_Visible and Place read this flag
        /// instead of asking the platform object.
        /// </summary>
        protected internal bool bVisible;
        /// <summary>
        /// Context a container control (panel, group box) builds for its children.
        /// </summary>
        internal DRAROVEL_PvlContext oChildContext;

        public DRAROVEL_PvlControl(DRAROVEL_PvlContext _context) : base()
        {
            // Stored first so that the doCreate and initControl overrides called below can already
            // reach the context through fget_Context.
            oContext = _context;
            oParentContext = null;
            bVisible = true;
            // Virtual calls from the constructor run the subclass overrides before the subclass
            // constructor body. doCreate must therefore rely only on _context, not on fields a
            // subclass constructor would set.
            doCreate(_context);
            // Registration happens after the platform object exists and before initControl; if
            // doCreate throws, the control is never added to oList.
            _context.oList.Add(this);
            initControl();
        }

        protected internal virtual void doCreate(DRAROVEL_PvlContext _context) { }

        protected internal override void doDestroy()
        {
            // Both runtime helpers take a ref object, so the field is copied into a local. The
            // local is reloaded from oPlatform after FreeObject, so ReleaseInterface receives the
            // field value rather than whatever FreeObject left in the local. The result of
            // ReleaseInterface is written back to the field.
            object platform = oPlatform;
            LorlaRel.RTL.__Global.FreeObject(ref platform);
            platform = oPlatform;
            LorlaRel.RTL.__Global.ReleaseInterface(ref platform);
            oPlatform = (IGIS_PvlBase)platform;
            base.doDestroy();
        }

        internal void setPlatform(IGIS_PvlBase _platform)
        {
            oPlatform = _platform;
        }

        /// <summary>
        /// Casts the platform object to the control interface. A platform object without
        /// IGIS_PvlControl throws InvalidCastException. A null one passes through as null, so the
        /// forwarder that uses it throws NullReferenceException.
        /// </summary>
        internal virtual IGIS_PvlControl getPlatformControl()
        {
            IGIS_PvlControl result = (IGIS_PvlControl)((IGIS_PvlControl)oPlatform);
            return result;
        }

        internal virtual IGIS_PvlControl PlatformControl
        {
            get
            {
                return getPlatformControl();
            }
        }

        protected internal virtual void initControl() { }

        protected internal virtual void @add(object _control) { }

        protected internal virtual DRAROVEL_PvlContext fget_Context()
        {
            DRAROVEL_PvlContext result = oContext;
            return result;
        }

        protected internal virtual object fget_NativeControl()
        {
            object result = PlatformControl.fget_NativeControl();
            return result;
        }

        object IGIS_PvlControl.fget_NativeControl()
        {
            return this.fget_NativeControl();
        }

        protected internal virtual bool fget_IsStyled()
        {
            // No platform call is made; this class always reports false, and subclasses may
            // override.
            bool result = false;
            return result;
        }

        bool IGIS_PvlControl.fget_IsStyled()
        {
            return this.fget_IsStyled();
        }

        protected internal int fget_Anchors()
        {
            int result = PlatformControl.fget_Anchors();
            return result;
        }

        int IGIS_PvlControl.fget_Anchors()
        {
            return this.fget_Anchors();
        }

        protected internal void fset_Anchors(int _value)
        {
            PlatformControl.fset_Anchors(_value);
        }

        void IGIS_PvlControl.fset_Anchors(int _value)
        {
            this.fset_Anchors(_value);
        }

        protected internal DRAROVEL_PvlAlign fget_Align()
        {
            DRAROVEL_PvlAlign result = PlatformControl.fget_Align();
            return result;
        }

        DRAROVEL_PvlAlign IGIS_PvlControl.fget_Align()
        {
            return this.fget_Align();
        }

        protected internal void fset_Align(DRAROVEL_PvlAlign _value)
        {
            PlatformControl.fset_Align(_value);
        }

        void IGIS_PvlControl.fset_Align(DRAROVEL_PvlAlign _value)
        {
            this.fset_Align(_value);
        }

        protected internal bool fget_Enabled()
        {
            bool result = PlatformControl.fget_Enabled();
            return result;
        }

        bool IGIS_PvlControl.fget_Enabled()
        {
            return this.fget_Enabled();
        }

        protected internal virtual void fset_Enabled(bool _value)
        {
            PlatformControl.fset_Enabled(_value);
        }

        void IGIS_PvlControl.fset_Enabled(bool _value)
        {
            this.fset_Enabled(_value);
        }

        protected internal int fget_Width()
        {
            int result = PlatformControl.fget_Width();
            return result;
        }

        int IGIS_PvlControl.fget_Width()
        {
            return this.fget_Width();
        }

        protected internal void fset_Width(int _value)
        {
            PlatformControl.fset_Width(_value);
        }

        void IGIS_PvlControl.fset_Width(int _value)
        {
            this.fset_Width(_value);
        }

        protected internal int fget_Height()
        {
            int result = PlatformControl.fget_Height();
            return result;
        }

        int IGIS_PvlControl.fget_Height()
        {
            return this.fget_Height();
        }

        protected internal void fset_Height(int _value)
        {
            PlatformControl.fset_Height(_value);
        }

        void IGIS_PvlControl.fset_Height(int _value)
        {
            this.fset_Height(_value);
        }

        protected internal int fget_Left()
        {
            int result = PlatformControl.fget_Left();
            return result;
        }

        int IGIS_PvlControl.fget_Left()
        {
            return this.fget_Left();
        }

        protected internal void fset_Left(int _value)
        {
            PlatformControl.fset_Left(_value);
        }

        void IGIS_PvlControl.fset_Left(int _value)
        {
            this.fset_Left(_value);
        }

        protected internal int fget_Top()
        {
            int result = PlatformControl.fget_Top();
            return result;
        }

        int IGIS_PvlControl.fget_Top()
        {
            return this.fget_Top();
        }

        protected internal void fset_Top(int _value)
        {
            PlatformControl.fset_Top(_value);
        }

        void IGIS_PvlControl.fset_Top(int _value)
        {
            this.fset_Top(_value);
        }

        protected internal int fget_TabOrder()
        {
            int result = PlatformControl.fget_TabOrder();
            return result;
        }

        int IGIS_PvlControl.fget_TabOrder()
        {
            return this.fget_TabOrder();
        }

        protected internal void fset_TabOrder(int _value)
        {
            PlatformControl.fset_TabOrder(_value);
        }

        void IGIS_PvlControl.fset_TabOrder(int _value)
        {
            this.fset_TabOrder(_value);
        }

        protected internal bool fget_Visible()
        {
            // Returns the cached flag, so a visibility change made directly on the platform object
            // is not seen here.
            bool result = bVisible;
            return result;
        }

        bool IGIS_PvlControl.fget_Visible()
        {
            return this.fget_Visible();
        }

        protected internal void fset_Visible(bool _value)
        {
            // The platform is set first and the cache second, so if the platform call throws,
            // bVisible keeps its old value.
            PlatformControl.fset_Visible(_value);
            bVisible = _value;
        }

        void IGIS_PvlControl.fset_Visible(bool _value)
        {
            this.fset_Visible(_value);
        }

        protected internal string fget_Hint()
        {
            string result = PlatformControl.fget_Hint();
            return result;
        }

        string IGIS_PvlControl.fget_Hint()
        {
            return this.fget_Hint();
        }

        protected internal void fset_Hint(string _value)
        {
            PlatformControl.fset_Hint(_value);
        }

        void IGIS_PvlControl.fset_Hint(string _value)
        {
            this.fset_Hint(_value);
        }

        //--------------------------------------------------------------------------
        public virtual void Place (int _width, int _height,
                                 DRAROVEL_PvlControl _xsibling, int _xdistance,
                                 DRAROVEL_PvlControl _ysibling, int _ydistance
                                 )
        {
            // Positions the control relative to optional siblings in one pass: vertical placement
            // first, then horizontal placement, which depends on the context's right-to-left flag.
            // Width and height are written only when positive. A negative _width instead means
            // stretching to a client edge, and a negative _xdistance measures from the other side.
            DRAROVEL_PvlControl self = (DRAROVEL_PvlControl)this;

            // The context is refreshed before any size or position is read or written.
            self.Context.Refresh();

            if (_width > 0)
                self.Width = _width;
            // Height is applied before the vertical step because centering reads self.Height. With
            // _ydistance -1, a 20-high control beside a sibling at Top 10 with Height 30 gets Top
            // 10 - (20 - 30) / 2 = 15. Otherwise the control goes _ydistance below the sibling's
            // bottom, or at Top _ydistance when there is no sibling.
            if (_height > 0)
                self.Height = _height;

            //y step
            if (_ydistance == -1)//center
                self.Top = _ysibling.Top - (self.Height - _ysibling.Height) / 2;
            else if (_ysibling != null)
                self.Top = _ysibling.Top + _ysibling.Height + _ydistance;
            else
                self.Top = _ydistance;

            // A distance of 0 with a sibling overrides the step above. After a visible sibling,
            // the context's VSpace is used as the gap. If the cached bVisible shows the sibling
            // hidden, this control takes the sibling's Top and so fills its slot.
            if ((_ysibling != null) && (_ydistance == 0))
            {
                if (_ysibling.bVisible)
                    self.Top = _ysibling.Top + _ysibling.Height + oContext.VSpace;
                else
                    self.Top = _ysibling.Top;
            }

            // Left to right: a non-negative _xdistance is a gap from the left client edge or from
            // the sibling's right edge. A negative one puts this control's right edge |_xdistance|
            // to the left of the sibling's Left, or of the client width.
            if (!self.Context.RightToLeft)
            {
                //x step
                if (_xdistance < 0)
                {
                    // Example: a sibling at Left 200, a control Width 80 and _xdistance -5 give
                    // Left 115, so the right edge is at 195. With no sibling, client width 400 and
                    // _xdistance -10, Left is 310.
                    if (_xsibling != null)
                        self.Left = _xsibling.Left - self.Width + _xdistance;
                    else
                        self.Left = self.Context.ClientWidth() - self.Width + _xdistance;
                }
                else
                {
                    if (_xsibling != null)
                        self.Left = _xsibling.Left + _xsibling.Width + _xdistance;
                    else
                        self.Left = _xdistance;
                    // A negative width stretches the control to the client edge less |_width|:
                    // client 400, Left 10 and _width -10 give Width 380, with the right edge at
                    // 390. This happens only in the non-negative distance branch.
                    if (_width < 0)
                        self.Width = self.Context.ClientWidth() - self.Left + _width;
                }
            }
            else
            {
                // Right to left mirrors the rules. A negative _xdistance now places the control
                // |_xdistance| to the right of the sibling's right edge, or that far from the left
                // client edge.
                if (_xdistance < 0)
                {
                    if (_xsibling != null)
                        self.Left = _xsibling.Left + _xsibling.Width - _xdistance;
                    else
                        self.Left = -_xdistance;
                }
                else
                {
                    // A non-negative distance counts from the right: the control ends _xdistance
                    // before the sibling's Left, or before the client width.
                    if (_xsibling != null)
                        if (_width < 0)
                        {
                            // With a negative width, the left edge is fixed at |_width| and Width
                            // fills the space up to the gap before the sibling.
                            self.Left = -_width;
                            self.Width = _xsibling.Left - self.Left - _xdistance;
                        }
                        else
                            self.Left = _xsibling.Left - self.Width - _xdistance;
                    else
                        if (_width < 0)
                    {
                        self.Left = -_width;
                        // Example: client 400, _width -10 and _xdistance 5 give Left 10 and Width
                        // 385, ending 5 short of the client width.
                        self.Width = self.Context.ClientWidth() - self.Left - _xdistance;
                    }
                    else
                        self.Left = self.Context.ClientWidth() - self.Width - _xdistance;
                }
            }
        }

        /// <summary>
        /// Does nothing here; the radio button overrides it to forward focus to its platform
        /// object.
        /// </summary>
        public virtual void SetFocus()
        {
        }

        public virtual void DoRedraw()
        {
            DRAROVEL_PvlControl self = (DRAROVEL_PvlControl)this;

            // Refreshes the context before asking the platform object to redraw, the same order
            // Place uses.
            self.Context.Refresh();

            PlatformControl.DoRedraw();
        }
        public DRAROVEL_PvlContext Context
        {
            get
            {
                return fget_Context();
            }
        }
        public IGIS_PvlBase Platform
        {
            get
            {
                return oPlatform;
            }

            set
            {
                DRAROVEL_PvlControl self = (DRAROVEL_PvlControl)this;
                // setPlatform only assigns oPlatform; every forwarder and doDestroy then use the
                // new object.
                self.setPlatform(value);
            }
        }

        public object NativeControl
        {
            get
            {
                return fget_NativeControl();
            }
        }
        public bool IsStyled
        {
            get
            {
                return fget_IsStyled();
            }
        }
        public int Anchors
        {
            get
            {
                return fget_Anchors();
            }

            set
            {
                fset_Anchors(value);
            }
        }
        public DRAROVEL_PvlAlign Align
        {
            get
            {
                return fget_Align();
            }

            set
            {
                fset_Align(value);
            }
        }
        public bool Enabled
        {
            get
            {
                return fget_Enabled();
            }

            set
            {
                fset_Enabled(value);
            }
        }
        public int Width
        {
            get
            {
                return fget_Width();
            }

            set
            {
                fset_Width(value);
            }
        }
        public int Height
        {
            get
            {
                return fget_Height();
            }

            set
            {
                fset_Height(value);
            }
        }
        public int Left
        {
            get
            {
                return fget_Left();
            }

            set
            {
                fset_Left(value);
            }
        }
        public int Top
        {
            get
            {
                return fget_Top();
            }

            set
            {
                fset_Top(value);
            }
        }
        public int TabOrder
        {
            get
            {
                return fget_TabOrder();
            }

            set
            {
                fset_TabOrder(value);
            }
        }
        public bool Visible
        {
            get
            {
                return fget_Visible();
            }

            set
            {
                fset_Visible(value);
            }
        }
        public string Hint
        {
            get
            {
                return fget_Hint();
            }

            set
            {
                fset_Hint(value);
            }
        }


        /// <summary>
        /// Virtual, so each subclass returns its own singleton MetaClass even through a
        /// DRAROVEL_PvlControl reference.
        /// </summary>
        public virtual DRAROVEL_PvlControl.MetaClass GetMetaClass() { return DRAROVEL_PvlControl.MetaClass.Instance; }
        public class MetaClass
        {
            public readonly static MetaClass Instance = new MetaClass() ;
            protected internal MetaClass()
            {
            }

            public virtual System.Type ActualType() { return typeof( DRAROVEL_PvlControl ); }

            /// <summary>
            /// Lets a MetaClass be used where a System.Type is expected. The conversion goes
            /// through the virtual ActualType, so a subclass instance yields the subclass type.
            /// </summary>
            public static implicit operator System.Type(MetaClass aInst) { return aInst.ActualType(); }
            public object @new( DRAROVEL_PvlContext _context )
            {
                return new DRAROVEL_PvlControl( _context ) ;
            }
        }
    }
}
