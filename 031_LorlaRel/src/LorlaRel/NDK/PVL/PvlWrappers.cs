namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// ComboEdit platform wrapper
    /// </summary>
    public class DRAROVEL_PvlComboEdit : DRAROVEL_PvlComboBox, IGIS_PvlComboEdit
    {
        /// <summary>
        /// Create platform version of a control.
        /// </summary>
        /// <param name="_context">
        /// context within which the control is to be instantiated
        /// </param>
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            // The "ComboEdit" key selects which native control the platform factory builds. okCd
            // casts the result to IGIS_PvlComboEdit, so the factory must return an object
            // implementing that interface for this key.
            oPlatform = _context.oPlatform.CreateObject(this, "ComboEdit");
        }

        /// <summary>
        /// This hides the combo box version with a narrower return type. An explicit cast throws
        /// InvalidCastException when oPlatform is of another type. A null oPlatform passes the cast
        /// as null and fails on first use.
        /// </summary>
        internal new virtual IGIS_PvlComboEdit okCd()
        {
            return (IGIS_PvlComboEdit)oPlatform;
        }

        /// <summary>
        /// The cast is redone on every access and nothing is cached, so a later reassignment of
        /// oPlatform takes effect on the next call.
        /// </summary>
        internal new virtual IGIS_PvlComboEdit PlatformControl
        {
            get
            {
                return okCd();
            }
        }

        protected internal bool fget_FilteredSearch()
        {
            return PlatformControl.fget_FilteredSearch();
        }

        /// <summary>
        /// The explicit interface member routes through the protected internal method, so callers
        /// using the interface and callers using the class take the same forwarding path.
        /// </summary>
        bool IGIS_PvlComboEdit.fget_FilteredSearch()
        {
         return fget_FilteredSearch();
        }

        protected internal void fset_FilteredSearch(bool _value)
        {
          PlatformControl.fset_FilteredSearch(_value);
        }

        void IGIS_PvlComboEdit.fset_FilteredSearch(bool _value)
        {
         fset_FilteredSearch(_value);
        }

        /// <summary>
        /// Each combo box override below goes to the ComboEdit platform object rather than to the
        /// base implementation. Every call therefore needs doCreate to have assigned oPlatform
        /// first.
        /// </summary>
        protected internal override int fget_ItemsCount()
        {
            return PlatformControl.fget_ItemsCount();
        }

        protected internal override string fget_Item(int _idx)
        {
            return PlatformControl.fget_Item(_idx);
        }

        protected internal override int fget_ItemIndex()
        {
            return PlatformControl.fget_ItemIndex();
        }

        protected internal override void fset_ItemIndex(int _value)
        {
          PlatformControl.fset_ItemIndex(_value);
        }

        protected internal override string fget_Text()
        {
            return PlatformControl.fget_Text();
        }

        protected internal override void fset_Text(string _value)
        {
          PlatformControl.fset_Text(_value);
        }

        protected internal override nint fget_Tag()
        {
            return PlatformControl.fget_Tag();
        }

        protected internal override void fset_Tag(nint _value)
        {
          PlatformControl.fset_Tag(_value);
        }

        protected internal override bool fget_Sorted()
        {
            return PlatformControl.fget_Sorted();
        }

        protected internal override void fset_Sorted(bool _value)
        {
          PlatformControl.fset_Sorted(_value);
        }

        protected internal override int fget_DropDownCount()
        {
            return PlatformControl.fget_DropDownCount();
        }

        protected internal override void fset_DropDownCount(int _value)
        {
          PlatformControl.fset_DropDownCount(_value);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate are forwarded unpaired. Any pairing or nesting rules are those
        /// of the native control.
        /// </summary>
        public override void BeginUpdate()
        {
            PlatformControl.BeginUpdate();
        }

        public override void EndUpdate()
        {
            PlatformControl.EndUpdate();
        }

        public override void ItemsClear()
        {
            PlatformControl.ItemsClear();
        }

        public override void ItemsAdd(string _item)
        {
            PlatformControl.ItemsAdd(_item);
        }

        public override int IndexOf(string _item)
        {
            return PlatformControl.IndexOf(_item);
        }

        /// <summary>
        /// Specifies that the combo box will be do filtered rather
        /// than full search.
        /// </summary>
        [DRAROVEL_ControlProperty]
        public bool FilteredSearch
        {
            get
            {
                return fget_FilteredSearch();
            }
            
            set
            {
                fset_FilteredSearch(value);
            }
        }

        /// <summary>
        /// The constructor only passes the context to the base class. The native control comes from
        /// doCreate, not from here.
        /// </summary>
        public DRAROVEL_PvlComboEdit(DRAROVEL_PvlContext _context) : base(_context)
        {}
        /// <summary>
        /// MetaClass for DRAROVEL_PvlComboEdit.class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlComboBox.MetaClass
        {
            /// <summary>
            /// Our class.
            /// </summary>
            public static readonly DRAROVEL_PvlComboEdit.MetaClass Instance;

            /// <exclude/>
            protected internal MetaClass()
            {}

            /// <summary>
            /// The static constructor builds the single shared MetaClass instance once per type.
            /// Every GetMetaClass call returns that same object.
            /// </summary>
            static MetaClass()
            {
             Instance = new DRAROVEL_PvlComboEdit.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_PvlComboEdit);
            }

            /// <summary>
            /// Constructor of a proper platform control.
            /// </summary>
            /// <param name="_context">
            /// context within which the control is to be instantiated
            /// </param>
            /// <returns>
            /// instance of a specially designed execution context
            /// </returns>
            public object @new(DRAROVEL_PvlContext _context)
            {
              return new DRAROVEL_PvlComboEdit(_context);
            }

        }

        /// <summary>
        /// This returns the type's own shared MetaClass rather than the base one, so the control
        /// reports its most derived type.
        /// </summary>
        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
         return DRAROVEL_PvlComboEdit.MetaClass.Instance;
        }

    }
    /// <summary>
    /// ColorPreview platform wrapper
    /// </summary>
    public class DRAROVEL_PvlColorPreview : DRAROVEL_PvlControl, IGIS_PvlColorPreview
    {
        /// <summary>
        /// Create platform version of a control.
        /// </summary>
        /// <param name="_context">
        /// context within which the control is to be instantiated
        /// </param>
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            // The "ColorPreview" key must give an object implementing IGIS_PvlColorPreview, or
            // okCd throws on the cast.
            oPlatform = _context.oPlatform.CreateObject(this, "ColorPreview");
        }

        /// <summary>
        /// This returns the ColorPreview interface type. Every property below depends on this cast
        /// succeeding.
        /// </summary>
        internal new virtual IGIS_PvlColorPreview okCd()
        {
            return (IGIS_PvlColorPreview)oPlatform;
        }

        internal new virtual IGIS_PvlColorPreview PlatformControl
        {
            get
            {
                return okCd();
            }
        }

        protected internal DRAROVEL_Color fget_Color()

        {
            return PlatformControl.fget_Color();
        }

        DRAROVEL_Color IGIS_PvlColorPreview.fget_Color()

        {
         return fget_Color();
        }

        protected internal void fset_Color(DRAROVEL_Color _value)

        {
          PlatformControl.fset_Color(_value);
        }

        void IGIS_PvlColorPreview.fset_Color(DRAROVEL_Color _value)

        {
         fset_Color(_value);
        }

        protected internal bool fget_Border()
        {
            return PlatformControl.fget_Border();
        }

        bool IGIS_PvlColorPreview.fget_Border()
        {
         return fget_Border();
        }

        protected internal void fset_Border(bool _value)
        {
          PlatformControl.fset_Border(_value);
        }

        void IGIS_PvlColorPreview.fset_Border(bool _value)
        {
         fset_Border(_value);
        }

        protected internal DRAROVEL_PvlEvent fget_OnClick()

        {
            return PlatformControl.fget_OnClick();
        }

        DRAROVEL_PvlEvent IGIS_PvlColorPreview.fget_OnClick()

        {
         return fget_OnClick();
        }

        /// <summary>
        /// The handler is stored on the native control, not in this wrapper. Reading OnClick back
        /// returns whatever the platform object holds.
        /// </summary>
        protected internal void fset_OnClick(DRAROVEL_PvlEvent _value)

        {
          PlatformControl.fset_OnClick(_value);
        }

        void IGIS_PvlColorPreview.fset_OnClick(DRAROVEL_PvlEvent _value)

        {
         fset_OnClick(_value);
        }



        /// <summary>
        /// Current color.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public DRAROVEL_Color Color
        {
            get
            {
                return fget_Color();
            }
            
            set

            {
                fset_Color(value);
            }
        }

        /// <summary>
        /// If true draw black broader.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public bool Border
        {
            get
            {
                return fget_Border();
            }
            
            set
            {
                fset_Border(value);
            }
        }

        /// <summary>
        /// Called on mouse single click event.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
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


        public DRAROVEL_PvlColorPreview(DRAROVEL_PvlContext _context) : base(_context)
        {}
        /// <summary>
        /// MetaClass for DRAROVEL_PvlColorPreview.class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            /// <summary>
            /// Our class.
            /// </summary>
            public static readonly DRAROVEL_PvlColorPreview.MetaClass Instance;

            /// <exclude/>
            protected internal MetaClass()
            {}

            static MetaClass()
            {
             Instance = new DRAROVEL_PvlColorPreview.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_PvlColorPreview);
            }

            /// <summary>
            /// Constructor of a proper platform control.
            /// </summary>
            /// <param name="_context">
            /// context within which the control is to be instantiated
            /// </param>
            /// <returns>
            /// instance of a specially designed execution context
            /// </returns>
            public object @new(DRAROVEL_PvlContext _context)
            {
              return new DRAROVEL_PvlColorPreview(_context);
            }

        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
         return DRAROVEL_PvlColorPreview.MetaClass.Instance;
        }

    }
    /// <summary>
    /// ColorWheel platform wrapper
    /// </summary>
    public class DRAROVEL_PvlColorWheel : DRAROVEL_PvlControl, IGIS_PvlColorWheel
    {
        /// <summary>
        /// Create platform version of a control.
        /// </summary>
        /// <param name="_context">
        /// context within which the control is to be instantiated
        /// </param>
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            // The "ColorWheel" key must give an object implementing IGIS_PvlColorWheel, or okCd
            // throws on the cast.
            oPlatform = _context.oPlatform.CreateObject(this, "ColorWheel");
        }

        internal new virtual IGIS_PvlColorWheel okCd()
        {
            return (IGIS_PvlColorWheel)oPlatform;
        }

        internal new virtual IGIS_PvlColorWheel PlatformControl
        {
            get
            {
                return okCd();
            }
        }

        protected internal DRAROVEL_Color fget_Color()

        {
            return PlatformControl.fget_Color();
        }

        DRAROVEL_Color IGIS_PvlColorWheel.fget_Color()

        {
         return fget_Color();
        }

        protected internal void fset_Color(DRAROVEL_Color _value)

        {
          PlatformControl.fset_Color(_value);
        }

        void IGIS_PvlColorWheel.fset_Color(DRAROVEL_Color _value)

        {
         fset_Color(_value);
        }

        protected internal DRAROVEL_PvlEvent fget_OnChange()

        {
            return PlatformControl.fget_OnChange();
        }

        DRAROVEL_PvlEvent IGIS_PvlColorWheel.fget_OnChange()

        {
         return fget_OnChange();
        }

        protected internal void fset_OnChange(DRAROVEL_PvlEvent _value)

        {
          PlatformControl.fset_OnChange(_value);
        }

        void IGIS_PvlColorWheel.fset_OnChange(DRAROVEL_PvlEvent _value)

        {
         fset_OnChange(_value);
        }



        /// <summary>
        /// Convert hue to RGB color.
        /// </summary>
        /// <param name="_hue">
        /// hue value
        /// </param>
        public DRAROVEL_PvlRGBVal HueToRGB(double _hue)
        {
            return PlatformControl.HueToRGB(_hue);
        }

        /// <summary>
        /// Current color.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public DRAROVEL_Color Color
        {
            get
            {
                return fget_Color();
            }
            
            set

            {
                fset_Color(value);
            }
        }

        /// <summary>
        /// Called on value change event.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public DRAROVEL_PvlEvent OnChange
        {
            get
            {
                return fget_OnChange();
            }
            
            set

            {
                fset_OnChange(value);
            }
        }


        public DRAROVEL_PvlColorWheel(DRAROVEL_PvlContext _context) : base(_context)
        {}
        /// <summary>
        /// MetaClass for DRAROVEL_PvlColorWheel.class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            /// <summary>
            /// Our class.
            /// </summary>
            public static readonly DRAROVEL_PvlColorWheel.MetaClass Instance;

            /// <exclude/>
            protected internal MetaClass()
            {}

            static MetaClass()
            {
             Instance = new DRAROVEL_PvlColorWheel.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_PvlColorWheel);
            }

            /// <summary>
            /// Constructor of a proper platform control.
            /// </summary>
            /// <param name="_context">
            /// context within which the control is to be instantiated
            /// </param>
            /// <returns>
            /// instance of a specially designed execution context
            /// </returns>
            public object @new(DRAROVEL_PvlContext _context)
            {
              return new DRAROVEL_PvlColorWheel(_context);
            }

        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
         return DRAROVEL_PvlColorWheel.MetaClass.Instance;
        }

    }
    /// <summary>
    /// ColorBar platform wrapper
    /// </summary>
    public class DRAROVEL_PvlColorBar : DRAROVEL_PvlControl, IGIS_PvlColorBar
    {
        /// <summary>
        /// Create platform version of a control.
        /// </summary>
        /// <param name="_context">
        /// context within which the control is to be instantiated
        /// </param>
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            // The "ColorBar" key must give an object implementing IGIS_PvlColorBar, or okCd throws
            // on the cast.
            oPlatform = _context.oPlatform.CreateObject(this, "ColorBar");
        }

        internal new virtual IGIS_PvlColorBar okCd()
        {
            return (IGIS_PvlColorBar)oPlatform;
        }

        internal new virtual IGIS_PvlColorBar PlatformControl
        {
            get
            {
                return okCd();
            }
        }

        protected internal double fget_Value()
        {
            return PlatformControl.fget_Value();
        }

        double IGIS_PvlColorBar.fget_Value()
        {
         return fget_Value();
        }

        /// <summary>
        /// The value goes to the native control unchanged. No clamping to the documented 0..1 range
        /// happens in this wrapper.
        /// </summary>
        protected internal void fset_Value(double _value)
        {
          PlatformControl.fset_Value(_value);
        }

        void IGIS_PvlColorBar.fset_Value(double _value)
        {
         fset_Value(_value);
        }

        protected internal DRAROVEL_Color fget_Color()

        {
            return PlatformControl.fget_Color();
        }

        DRAROVEL_Color IGIS_PvlColorBar.fget_Color()

        {
         return fget_Color();
        }

        protected internal void fset_Color(DRAROVEL_Color _value)

        {
          PlatformControl.fset_Color(_value);
        }

        void IGIS_PvlColorBar.fset_Color(DRAROVEL_Color _value)

        {
         fset_Color(_value);
        }

        protected internal bool fget_Alpha()
        {
            return PlatformControl.fget_Alpha();
        }

        bool IGIS_PvlColorBar.fget_Alpha()
        {
         return fget_Alpha();
        }

        /// <summary>
        /// Alpha only toggles rendering of the transparency slide on the native control. The
        /// wrapper keeps no state of its own.
        /// </summary>
        protected internal void fset_Alpha(bool _value)
        {
          PlatformControl.fset_Alpha(_value);
        }

        void IGIS_PvlColorBar.fset_Alpha(bool _value)
        {
         fset_Alpha(_value);
        }

        protected internal DRAROVEL_PvlEvent fget_OnChange()

        {
            return PlatformControl.fget_OnChange();
        }

        DRAROVEL_PvlEvent IGIS_PvlColorBar.fget_OnChange()

        {
         return fget_OnChange();
        }

        protected internal void fset_OnChange(DRAROVEL_PvlEvent _value)

        {
          PlatformControl.fset_OnChange(_value);
        }

        void IGIS_PvlColorBar.fset_OnChange(DRAROVEL_PvlEvent _value)

        {
         fset_OnChange(_value);
        }



        /// <summary>
        /// Value from the range 0..1.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public double Value
        {
            get
            {
                return fget_Value();
            }
            
            set
            {
                fset_Value(value);
            }
        }

        /// <summary>
        /// Current color.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public DRAROVEL_Color Color
        {
            get
            {
                return fget_Color();
            }
            
            set

            {
                fset_Color(value);
            }
        }

        /// <summary>
        /// If true transparency slide will be also rendered.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public bool Alpha
        {
            get
            {
                return fget_Alpha();
            }
            
            set

            {
                fset_Alpha(value);
            }
        }

        /// <summary>
        /// Called on control event.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public DRAROVEL_PvlEvent OnChange
        {
            get
            {
                return fget_OnChange();
            }
            
            set

            {
                fset_OnChange(value);
            }
        }


        public DRAROVEL_PvlColorBar(DRAROVEL_PvlContext _context) : base(_context)
        {}
        /// <summary>
        /// MetaClass for DRAROVEL_PvlColorBar.class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            /// <summary>
            /// Our class.
            /// </summary>
            public static readonly DRAROVEL_PvlColorBar.MetaClass Instance;

            /// <exclude/>
            protected internal MetaClass()
            {}

            static MetaClass()
            {
             Instance = new DRAROVEL_PvlColorBar.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_PvlColorBar);
            }

            /// <summary>
            /// Constructor of a proper platform control.
            /// </summary>
            /// <param name="_context">
            /// context within which the control is to be instantiated
            /// </param>
            /// <returns>
            /// instance of a specially designed execution context
            /// </returns>
            public object @new(DRAROVEL_PvlContext _context)
            {
              return new DRAROVEL_PvlColorBar(_context);
            }

        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
         return DRAROVEL_PvlColorBar.MetaClass.Instance;
        }

    }
    /// <summary>
    /// DRAROVEL_PvlCustomComboBox platform wrapper
    /// </summary>
    public class DRAROVEL_PvlCustomComboBox : DRAROVEL_PvlControl, IGIS_PvlCustomComboBox
    {
        /// <summary>
        /// This class does not override doCreate. SizeComboBox and ColorComboBox below each
        /// override it with their own key, and their okCd casts to their own narrower interface.
        /// </summary>
        internal new virtual IGIS_PvlCustomComboBox okCd()
        {
            return (IGIS_PvlCustomComboBox)oPlatform;
        }

        internal new virtual IGIS_PvlCustomComboBox PlatformControl
        {
            get
            {
                return okCd();
            }
        }

        protected internal string fget_Value()

        {
            return PlatformControl.fget_Value();
        }

        string IGIS_PvlCustomComboBox.fget_Value()

        {
         return fget_Value();
        }

        protected internal void fset_Value(string _value)

        {
          PlatformControl.fset_Value(_value);
        }

        void IGIS_PvlCustomComboBox.fset_Value(string _value)

        {
         fset_Value(_value);
        }

        /// <summary>
        /// Fields is read and written here, but the public Fields property is declared only in the
        /// derived classes.
        /// </summary>
        protected internal LorlaRel.RTL.TStringList fget_Fields()

        {
            return PlatformControl.fget_Fields();
        }

        LorlaRel.RTL.TStringList IGIS_PvlCustomComboBox.fget_Fields()

        {
         return fget_Fields();
        }

        /// <summary>
        /// The list reference is handed over as is. Whether the native control copies it or keeps
        /// it is decided there.
        /// </summary>
        protected internal void fset_Fields(LorlaRel.RTL.TStringList _value)

        {
          PlatformControl.fset_Fields(_value);
        }

        void IGIS_PvlCustomComboBox.fset_Fields(LorlaRel.RTL.TStringList _value)

        {
         fset_Fields(_value);
        }

        protected internal DRAROVEL_PvlEvent fget_OnChange()

        {
            return PlatformControl.fget_OnChange();
        }

        DRAROVEL_PvlEvent IGIS_PvlCustomComboBox.fget_OnChange()

        {
         return fget_OnChange();
        }

        protected internal void fset_OnChange(DRAROVEL_PvlEvent _value)

        {
          PlatformControl.fset_OnChange(_value);
        }

        void IGIS_PvlCustomComboBox.fset_OnChange(DRAROVEL_PvlEvent _value)

        {
         fset_OnChange(_value);
        }



        /// <summary>
        /// DRAROVEL_Styles value.
        /// </summary>
        [DRAROVEL_ControlProperty]
        public string Value
        {
            get
            {
                return fget_Value();
            }
            
            set

            {
                fset_Value(value);
            }
        }

        /// <summary>
        /// Called on value change event.
        /// </summary>
        [DRAROVEL_ControlProperty]
        public DRAROVEL_PvlEvent OnChange
        {
            get
            {
                return fget_OnChange();
            }
            
            set

            {
                fset_OnChange(value);
            }
        }


        public DRAROVEL_PvlCustomComboBox(DRAROVEL_PvlContext _context) : base(_context)
        {}
        /// <summary>
        /// MetaClass for DRAROVEL_PvlCustomComboBox.class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            /// <summary>
            /// Our class.
            /// </summary>
            public static readonly DRAROVEL_PvlCustomComboBox.MetaClass Instance;

            /// <exclude/>
            protected internal MetaClass()
            {}

            static MetaClass()
            {
             Instance = new DRAROVEL_PvlCustomComboBox.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_PvlCustomComboBox);
            }

            /// <summary>
            /// Constructor of a proper platform control.
            /// </summary>
            /// <param name="_context">
            /// context within which the control is to be instantiated
            /// </param>
            /// <returns>
            /// instance of a specially designed execution context
            /// </returns>
            public object @new(DRAROVEL_PvlContext _context)
            {
              return new DRAROVEL_PvlCustomComboBox(_context);
            }

        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
         return DRAROVEL_PvlCustomComboBox.MetaClass.Instance;
        }

    }
    /// <summary>
    /// SizeComboBox platform wrapper
    /// </summary>
    public class DRAROVEL_PvlSizeComboBox : DRAROVEL_PvlCustomComboBox, IGIS_PvlSizeComboBox
    {
        /// <summary>
        /// Create platform version of a control.
        /// </summary>
        /// <param name="_context">
        /// context within which the control is to be instantiated
        /// </param>
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            // The "SizeComboBox" key must give an object implementing IGIS_PvlSizeComboBox, which
            // okCd casts to.
            oPlatform = _context.oPlatform.CreateObject(this, "SizeComboBox");
        }

        internal new virtual IGIS_PvlSizeComboBox okCd()
        {
            return (IGIS_PvlSizeComboBox)oPlatform;
        }

        internal new virtual IGIS_PvlSizeComboBox PlatformControl
        {
            get
            {
                return okCd();
            }
        }


        /// <summary>
        /// Fill combo box with a list of predefined standard sizes.
        /// </summary>
        /// <param name="_forSymbol">
        /// if true then fill with symbol size
        /// </param>
        /// <param name="_forLine">
        /// if true then fill with line size
        /// </param>
        /// <param name="_field">
        /// if true then fill with fields
        /// </param>
        /// <param name="_renderer">
        /// if true then fill with renderers
        /// </param>
        public void Fill(bool _forSymbol, bool _forLine,
                         bool _field, bool _renderer)
        {

            // All four flags are forwarded together. How combinations such as both _forSymbol and
            // _forLine are resolved is left to the native control.
            PlatformControl.Fill(_forSymbol, _forLine,
                                 _field, _renderer);
        }

        /// <summary>
        /// Fill combo box with a list of units with real world value.
        /// </summary>
        /// <param name="_field">if true then fill with fields</param>
        public void FillRealWorldUnits(bool _field)
        {

            PlatformControl.FillRealWorldUnits(_field);
        }

        /// <summary>
        /// Fill combo box with a list of aggregation predefined standard sizes.
        /// </summary>
        public void FillAggregation()
        {

            PlatformControl.FillAggregation();
        }

        /// <summary>
        /// This exposes the base fget_Fields and fset_Fields under a property attribute with the
        /// "StringList" kind.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "StringList")]
        public LorlaRel.RTL.TStringList Fields
        {
            get
            {
                return fget_Fields();
            }
            
            set

            {
                fset_Fields(value);
            }
        }


        public DRAROVEL_PvlSizeComboBox(DRAROVEL_PvlContext _context) : base(_context)
        {}
        /// <summary>
        /// MetaClass for DRAROVEL_PvlSizeComboBox.class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlCustomComboBox.MetaClass
        {
            /// <summary>
            /// Our class.
            /// </summary>
            public static readonly DRAROVEL_PvlSizeComboBox.MetaClass Instance;

            /// <exclude/>
            protected internal MetaClass()
            {}

            static MetaClass()
            {
             Instance = new DRAROVEL_PvlSizeComboBox.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_PvlSizeComboBox);
            }

            /// <summary>
            /// Constructor of a proper platform control.
            /// </summary>
            /// <param name="_context">
            /// context within which the control is to be instantiated
            /// </param>
            /// <returns>
            /// instance of a specially designed execution context
            /// </returns>
            public object @new(DRAROVEL_PvlContext _context)
            {
              return new DRAROVEL_PvlSizeComboBox(_context);
            }

        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
         return DRAROVEL_PvlSizeComboBox.MetaClass.Instance;
        }

    }
    /// <summary>
    /// ColorComboBox platform wrapper
    /// </summary>
    public class DRAROVEL_PvlColorComboBox : DRAROVEL_PvlCustomComboBox, IGIS_PvlColorComboBox
    {
        /// <summary>
        /// Create platform version of a control.
        /// </summary>
        /// <param name="_context">
        /// context within which the control is to be instantiated
        /// </param>
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            // The "ColorComboBox" key must give an object implementing IGIS_PvlColorComboBox,
            // which okCd casts to.
            oPlatform = _context.oPlatform.CreateObject(this, "ColorComboBox");
        }

        internal new virtual IGIS_PvlColorComboBox okCd()
        {
            return (IGIS_PvlColorComboBox)oPlatform;
        }

        internal new virtual IGIS_PvlColorComboBox PlatformControl
        {
            get
            {
                return okCd();
            }
        }


        /// <summary>
        /// Fill combo box with a list of predefined standard colors.
        /// </summary>
        /// <param name="_field">
        /// if true then fill with fields
        /// </param>
        /// <param name="_renderer">
        /// if true then fill with renderers
        /// </param>
        public void Fill(bool _field, bool _renderer)
        {

            PlatformControl.Fill(_field, _renderer);
        }

        /// <summary>
        /// Fill combo box with a list of predefined standard colors based
        /// on provided values
        /// </summary>
        /// <param name="_field">
        /// if true then fill with fields
        /// </param>
        /// <param name="_renderer">
        /// if true then fill with renderers
        /// </param>
        /// <param name="_values">
        /// values for which to match the colors (prefixed with *_STD_*)
        /// </param>
        public void Fill(bool _field, bool _renderer,
                         RTL.TStringList _values)
        {
            PlatformControl.Fill(_field, _renderer,
                                _values);
        }

        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "StringList")]
        public LorlaRel.RTL.TStringList Fields
        {
            get
            {
                return fget_Fields();
            }
            
            set

            {
                fset_Fields(value);
            }
        }


        public DRAROVEL_PvlColorComboBox(DRAROVEL_PvlContext _context) : base(_context)
        {}
        /// <summary>
        /// MetaClass for DRAROVEL_PvlColorComboBox.class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlCustomComboBox.MetaClass
        {
            /// <summary>
            /// Our class.
            /// </summary>
            public static readonly DRAROVEL_PvlColorComboBox.MetaClass Instance;

            /// <exclude/>
            protected internal MetaClass()
            {}

            static MetaClass()
            {
             Instance = new DRAROVEL_PvlColorComboBox.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_PvlColorComboBox);
            }

            /// <summary>
            /// Constructor of a proper platform control.
            /// </summary>
            /// <param name="_context">
            /// context within which the control is to be instantiated
            /// </param>
            /// <returns>
            /// instance of a specially designed execution context
            /// </returns>
            public object @new(DRAROVEL_PvlContext _context)
            {
              return new DRAROVEL_PvlColorComboBox(_context);
            }

        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
         return DRAROVEL_PvlColorComboBox.MetaClass.Instance;
        }

    }
    /// <summary>
    /// DRAROVEL_PvlCustomBitmapComboBox platform wrapper
    /// </summary>
    public class DRAROVEL_PvlCustomBitmapComboBox : DRAROVEL_PvlCustomComboBox, IGIS_PvlCustomBitmapComboBox
    {
        /// <summary>
        /// This class does not override doCreate. Its okCd cast needs oPlatform to implement
        /// IGIS_PvlCustomBitmapComboBox.
        /// </summary>
        internal new virtual IGIS_PvlCustomBitmapComboBox okCd()
        {
            return (IGIS_PvlCustomBitmapComboBox)oPlatform;
        }

        internal new virtual IGIS_PvlCustomBitmapComboBox PlatformControl
        {
            get
            {
                return okCd();
            }
        }

        protected internal DRAROVEL_PvlCustomBitmapType fget_Type()

        {
            return PlatformControl.fget_Type();
        }

        DRAROVEL_PvlCustomBitmapType IGIS_PvlCustomBitmapComboBox.fget_Type()

        {
         return fget_Type();
        }

        /// <summary>
        /// The bitmap callback is stored on the native control. The native control calls it to
        /// render each row.
        /// </summary>
        protected internal DRAROVEL_PvlComboBoxHelperGetBitmapEvent fget_GetBitmapEvent()

        {
            return PlatformControl.fget_GetBitmapEvent();
        }

        DRAROVEL_PvlComboBoxHelperGetBitmapEvent IGIS_PvlCustomBitmapComboBox.fget_GetBitmapEvent()

        {
         return fget_GetBitmapEvent();
        }

        protected internal void fset_GetBitmapEvent(DRAROVEL_PvlComboBoxHelperGetBitmapEvent _value)

        {
          PlatformControl.fset_GetBitmapEvent(_value);
        }

        void IGIS_PvlCustomBitmapComboBox.fset_GetBitmapEvent(DRAROVEL_PvlComboBoxHelperGetBitmapEvent _value)

        {
         fset_GetBitmapEvent(_value);
        }



        /// <summary>
        /// Fill combo box with a named style.
        /// </summary>
        /// <param name="_hasSymbol">
        /// <c>false</c> if symbol is not used (line only styles)
        /// </param>
        public void FillStyle(bool _hasSymbol)
        {
            PlatformControl.FillStyle(_hasSymbol);
        }

        /// <summary>
        /// Fill combo box with a named pattern.
        /// </summary>
        /// <param name="_hasSymbol">
        /// <c>false</c> if symbol is not used (line only styles)
        /// </param>
        public void FillPattern(bool _hasSymbol)
        {
            PlatformControl.FillPattern(_hasSymbol);
        }

        /// <summary>
        /// Fill combo box with a named marker.
        /// </summary>
        /// <param name="_hasSymbol">
        /// <c>false</c> if symbol is not used (line only styles)
        /// </param>
        public void FillMarker(bool _hasSymbol)
        {
            PlatformControl.FillMarker(_hasSymbol);
        }

        /// <summary>
        /// Fill combo box with a named shield.
        /// </summary>
        public void FillShield()
        {
            PlatformControl.FillShield();
        }

        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "StringList")]
        public LorlaRel.RTL.TStringList Fields
        {
            get
            {
                return fget_Fields();
            }
            
            set

            {
                fset_Fields(value);
            }
        }

        /// <summary>
        /// What is in the control.
        /// </summary>
        [DRAROVEL_ControlProperty]
        public DRAROVEL_PvlCustomBitmapType Type
        {
            get
            {
                return fget_Type();
            }
        }

        /// <summary>
        /// Access the method to be called when platform specific code need to
        /// execute a render method to get a bitmap for each combobox row.
        /// </summary>
        [DRAROVEL_ControlProperty]
        public DRAROVEL_PvlComboBoxHelperGetBitmapEvent GetBitmapEvent
        {
            get
            {
                return fget_GetBitmapEvent();
            }
            
            set

            {
                fset_GetBitmapEvent(value);
            }
        }


        public DRAROVEL_PvlCustomBitmapComboBox(DRAROVEL_PvlContext _context) : base(_context)
        {}
        /// <summary>
        /// MetaClass for DRAROVEL_PvlCustomBitmapComboBox.class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlCustomComboBox.MetaClass
        {
            /// <summary>
            /// Our class.
            /// </summary>
            public static readonly DRAROVEL_PvlCustomBitmapComboBox.MetaClass Instance;

            /// <exclude/>
            protected internal MetaClass()
            {}

            static MetaClass()
            {
             Instance = new DRAROVEL_PvlCustomBitmapComboBox.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_PvlCustomBitmapComboBox);
            }

            /// <summary>
            /// Constructor of a proper platform control.
            /// </summary>
            /// <param name="_context">
            /// context within which the control is to be instantiated
            /// </param>
            /// <returns>
            /// instance of a specially designed execution context
            /// </returns>
            public object @new(DRAROVEL_PvlContext _context)
            {
              return new DRAROVEL_PvlCustomBitmapComboBox(_context);
            }

        }

        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
         return DRAROVEL_PvlCustomBitmapComboBox.MetaClass.Instance;
        }

    }
    /// <summary>
    /// DRAROVEL_PvlCheckBox platform wrapper
    /// </summary>
    public class DRAROVEL_PvlCheckBox : DRAROVEL_PvlControl, IGIS_PvlCheckBox
    {
        /// <summary>
        /// Create platform version of a control.
        /// </summary>
        /// <param name="_context">
        /// context within which the control is to be instantiated
        /// </param>
        protected internal override void doCreate(DRAROVEL_PvlContext _context)
        {
            // The "CheckBox" key must give an object implementing IGIS_PvlCheckBox, or okCd throws
            // on the cast.
            oPlatform = _context.oPlatform.CreateObject(this, "CheckBox");
        }

        internal new virtual IGIS_PvlCheckBox okCd()
        {
            return (IGIS_PvlCheckBox)oPlatform;
        }

        internal new virtual IGIS_PvlCheckBox PlatformControl
        {
            get
            {
                return okCd();
            }
        }

        /// <summary>
        /// The base initialisation runs first. The default caption is set after it, so it wins over
        /// anything the base step assigns.
        /// </summary>
        protected internal override void initControl()
        {
            base.initControl();

            // Caption forwards to PlatformControl, so this line needs oPlatform to be assigned
            // already when initControl runs.
            Caption = "DRAROVEL_PvlCheckBox";
        }

        protected internal bool fget_Checked()
        {
            return PlatformControl.fget_Checked();
        }

        bool IGIS_PvlCheckBox.fget_Checked()
        {
         return fget_Checked();
        }

        protected internal void fset_Checked(bool _value)
        {
          PlatformControl.fset_Checked(_value);
        }

        void IGIS_PvlCheckBox.fset_Checked(bool _value)
        {
         fset_Checked(_value);
        }

        protected internal string fget_Caption()

        {
            return PlatformControl.fget_Caption();
        }

        string IGIS_PvlCheckBox.fget_Caption()

        {
         return fget_Caption();
        }

        protected internal void fset_Caption(string _value)

        {
          PlatformControl.fset_Caption(_value);
        }

        void IGIS_PvlCheckBox.fset_Caption(string _value)

        {
         fset_Caption(_value);
        }

        protected internal int fget_FontSize()
        {
            return PlatformControl.fget_FontSize();
        }

        int IGIS_PvlCheckBox.fget_FontSize()
        {
         return fget_FontSize();
        }

        /// <summary>
        /// The font size goes to the native control unvalidated. Zero or negative sizes are handled
        /// there.
        /// </summary>
        protected internal void fset_FontSize(int _value)
        {
          PlatformControl.fset_FontSize(_value);
        }

        void IGIS_PvlCheckBox.fset_FontSize(int _value)
        {
         fset_FontSize(_value);
        }

        protected internal DRAROVEL_FontStyle fget_FontStyle()

        {
            return PlatformControl.fget_FontStyle();
        }

        DRAROVEL_FontStyle IGIS_PvlCheckBox.fget_FontStyle()

        {
         return fget_FontStyle();
        }

        protected internal void fset_FontStyle(DRAROVEL_FontStyle _value)

        {
          PlatformControl.fset_FontStyle(_value);
        }

        void IGIS_PvlCheckBox.fset_FontStyle(DRAROVEL_FontStyle _value)

        {
         fset_FontStyle(_value);
        }

        protected internal string fget_FontFamily()

        {
            return PlatformControl.fget_FontFamily();
        }

        string IGIS_PvlCheckBox.fget_FontFamily()

        {
         return fget_FontFamily();
        }

        protected internal void fset_FontFamily(string _value)

        {
          PlatformControl.fset_FontFamily(_value);
        }

        void IGIS_PvlCheckBox.fset_FontFamily(string _value)

        {
         fset_FontFamily(_value);
        }

        protected internal DRAROVEL_PvlEvent fget_OnClick()

        {
            return PlatformControl.fget_OnClick();
        }

        DRAROVEL_PvlEvent IGIS_PvlCheckBox.fget_OnClick()

        {
         return fget_OnClick();
        }

        protected internal void fset_OnClick(DRAROVEL_PvlEvent _value)

        {
          PlatformControl.fset_OnClick(_value);
        }

        void IGIS_PvlCheckBox.fset_OnClick(DRAROVEL_PvlEvent _value)

        {
         fset_OnClick(_value);
        }



        /// <summary>
        /// When form is shown on screen set focus to the control.
        /// </summary>
        public override void SetFocus()
        {
            PlatformControl.SetFocus();
        }

        /// <summary>
        /// If checked then true.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public bool Checked
        {
            get
            {
                return fget_Checked();
            }
            
            set
            {
                fset_Checked(value);
            }
        }

        /// <summary>
        /// Caption On the CheckBox.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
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

        /// <summary>
        /// Font style of the CheckBox.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public DRAROVEL_FontStyle FontStyle
        {
            get
            {
                return fget_FontStyle();
            }
            
            set

            {
                fset_FontStyle(value);
            }
        }

        /// <summary>
        /// Font size.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public int FontSize
        {
            get
            {
                return fget_FontSize();
            }
            
            set
            {
                fset_FontSize(value);
            }
        }

        /// <summary>
        /// Font family name.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
        public string FontFamily
        {
            get
            {
                return fget_FontFamily();
            }
            
            set

            {
                fset_FontFamily(value);
            }
        }

        /// <summary>
        /// Called on mouse single click event.
        /// </summary>
        [DRAROVEL_ControlProperty(DRAROVEL_ControlPropertyKind.ActiveControl, "")]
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


        public DRAROVEL_PvlCheckBox(DRAROVEL_PvlContext _context) : base(_context)
        {}
        /// <summary>
        /// MetaClass for DRAROVEL_PvlCheckBox.class.
        /// </summary>
        public class MetaClass : DRAROVEL_PvlControl.MetaClass
        {
            /// <summary>
            /// Our class.
            /// </summary>
            public static readonly DRAROVEL_PvlCheckBox.MetaClass Instance;

            /// <exclude/>
            protected internal MetaClass()
            {}

            static MetaClass()
            {
             Instance = new DRAROVEL_PvlCheckBox.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_PvlCheckBox);
            }

            /// <summary>
            /// Constructor of a proper platform control.
            /// </summary>
            /// <param name="_context">
            /// context within which the control is to be instantiated
            /// </param>
            /// <returns>
            /// instance of a specially designed execution context
            /// </returns>
            public object @new(DRAROVEL_PvlContext _context)
            {
              return new DRAROVEL_PvlCheckBox(_context);
            }

        }

        /// <summary>
        /// This returns the check box's own shared MetaClass instance, created once in its static
        /// constructor.
        /// </summary>
        public override DRAROVEL_PvlControl.MetaClass GetMetaClass()
        {
         return DRAROVEL_PvlCheckBox.MetaClass.Instance;
        }

    }
}
