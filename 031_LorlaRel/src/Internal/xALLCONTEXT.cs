/*
 * Connects the portable context and control types to Windows Forms. WinFormsContext stores the
 * layout metrics it is built with: PPI, PPI fix, canvas scale, layout direction and margins. It
 * also returns fixed spacing values and builds native objects by looking a name up in oControlDict
 * and calling that entry's meta class. Its static factory methods and its MetaClass overrides both
 * call the same Do* methods, which construct the concrete form and dialog classes. Each context
 * also creates a ContextComponent that points back at both contexts, while ImageControl paints a
 * bitmap scaled or unscaled, and ColorPanel paints a color swatch through draw_color.
 */
using System;
using LorlaRel.NDK;
using LorlaRel.NDK.PVL;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using LorlaRel.RTL;

namespace Internal
{
    internal partial class WinFormsContext : LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase, LorlaRel.NDK.PVL.IGIS_PvlContext
    {
        protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlContext context;
        /// <summary>
        /// Native parent given at construction; ClientWidth casts it to a Windows Forms Control,
        /// and the constructor passes it to ContextComponent with the same cast.
        /// </summary>
        protected internal object parent;
        /// <summary>
        /// Pixels per inch, fixed at construction; the two-argument constructor uses 96.
        /// </summary>
        protected internal int ppi;
        protected internal int hMargin;
        protected internal int vMargin;
        /// <summary>
        /// Divisor that ClientWidth applies to the parent's client width; the default overloads use
        /// 1.
        /// </summary>
        protected internal float ppiFix;
        /// <summary>
        /// Canvas scale and layout direction are stored once and only read back through getters; no
        /// setter changes them.
        /// </summary>
        protected internal float canvasScale;
        protected internal bool rightToLeft;
        protected internal ContextComponent component;
        /// <summary>
        /// Main constructor that all other overloads chain to. The base class receives the same
        /// values, and this class also keeps its own copies, which its getters return.
        /// </summary>
        public WinFormsContext(object _parent, int _ppi, float _ppifix, float _canvasscale, bool _righttoleft, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : base(_parent, _ppi, _ppifix, _canvasscale, _righttoleft, _context)
        {
            context = _context;
            parent = _parent;
            ppi = _ppi;
            ppiFix = _ppifix;
            canvasScale = _canvasscale;
            rightToLeft = _righttoleft;
            // Both margins start at 8 pixels; only the reference-context overload replaces them,
            // and it does so after this body runs.
            hMargin = 8;
            vMargin = 8;
            // The component is built after every field is set and receives both the portable
            // context and this object. If the parent is not a Control, the as-cast passes null.
            component = new ContextComponent(parent as System.Windows.Forms.Control);
            component.pvlContext = context;
            component.context = this;
        }

        /// <summary>
        /// Default metrics: 96 PPI, PPI fix of 1, canvas scale of 1 and left-to-right layout.
        /// </summary>
        public WinFormsContext(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : this(_parent, 96, 1f, 1f, false, _context)
        {
        }

        /// <summary>
        /// Context of a form: PPI, PPI fix, canvas scale and layout direction come from the form.
        /// </summary>
        public WinFormsContext(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _form, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : this(_parent, _form.PPI, _form.PPIFix, _form.CanvasScale, _form.RightToLeft, _context)
        {
        }

        /// <summary>
        /// Context chained to another one (a panel's children): metrics and margins come from the
        /// reference context.
        /// </summary>
        public WinFormsContext(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _refcontext) : this(_parent, _refcontext.PPI, _refcontext.PPIFix, _refcontext.CanvasScale, _refcontext.RightToLeft, _context)
        {
            // These run after the chained constructor has set both margins to 8, so the reference
            // context's margins replace the defaults.
            hMargin = _refcontext.HMargin;
            vMargin = _refcontext.VMargin;
        }

        /// <summary>
        /// Each value has a protected internal method holding the logic and an explicit
        /// IGIS_PvlContext implementation that forwards to it, so callers through the interface and
        /// callers inside the assembly get the same result.
        /// </summary>
        protected internal int fget_HMargin()
        {
            int result = hMargin;
            return result;
        }

        int LorlaRel.NDK.PVL.IGIS_PvlContext.fget_HMargin()
        {
            return this.fget_HMargin();
        }

        protected internal void fset_HMargin(int value)
        {
            hMargin = value;
        }

        void LorlaRel.NDK.PVL.IGIS_PvlContext.fset_HMargin(int p0)
        {
            this.fset_HMargin(p0);
        }

        protected internal int fget_VMargin()
        {
            int result = vMargin;
            return result;
        }

        int LorlaRel.NDK.PVL.IGIS_PvlContext.fget_VMargin()
        {
            return this.fget_VMargin();
        }

        protected internal void fset_VMargin(int value)
        {
            vMargin = value;
        }

        void LorlaRel.NDK.PVL.IGIS_PvlContext.fset_VMargin(int p0)
        {
            this.fset_VMargin(p0);
        }

        /// <summary>
        /// Horizontal spacing is a constant 5 and does not depend on PPI, PPI fix or canvas scale;
        /// vertical spacing is also 5 and LSpace is 2.
        /// </summary>
        protected internal int fget_HSpace()
        {
            int result = 5;
            return result;
        }

        int LorlaRel.NDK.PVL.IGIS_PvlContext.fget_HSpace()
        {
            return this.fget_HSpace();
        }

        protected internal int fget_VSpace()
        {
            int result = 5;
            return result;
        }

        int LorlaRel.NDK.PVL.IGIS_PvlContext.fget_VSpace()
        {
            return this.fget_VSpace();
        }

        protected internal int fget_LSpace()
        {
            int result = 2;
            return result;
        }

        int LorlaRel.NDK.PVL.IGIS_PvlContext.fget_LSpace()
        {
            return this.fget_LSpace();
        }

        /// <summary>
        /// Canvas scale, PPI fix and PPI return the fields set by the constructor and cannot change
        /// afterwards, because no setters exist for them.
        /// </summary>
        protected internal float fget_CanvasScale()
        {
            float result = canvasScale;
            return result;
        }

        float LorlaRel.NDK.PVL.IGIS_PvlContext.fget_CanvasScale()
        {
            return this.fget_CanvasScale();
        }

        protected internal float fget_PPIFix()
        {
            float result = ppiFix;
            return result;
        }

        float LorlaRel.NDK.PVL.IGIS_PvlContext.fget_PPIFix()
        {
            return this.fget_PPIFix();
        }

        protected internal int fget_PPI()
        {
            int result = ppi;
            return result;
        }

        int LorlaRel.NDK.PVL.IGIS_PvlContext.fget_PPI()
        {
            return this.fget_PPI();
        }

        /// <summary>
        /// Builds a native object by name. On a hit in the global oControlDict, the stored value is
        /// treated as a NativeBase.MetaClass and asked for a new object bound to this instance's
        /// portable context. When the name is not in the dictionary, the result stays at its
        /// default, null.
        /// </summary>
        protected internal LorlaRel.NDK.PVL.IGIS_PvlBase CreateObject(LorlaRel.NDK.PVL.DRAROVEL_PvlBase _master, string _name)
        {
            object metaClass;
            NativeBase native;
            LorlaRel.NDK.PVL.IGIS_PvlBase result = default(LorlaRel.NDK.PVL.IGIS_PvlBase);
            if (LorlaRel.NDK.PVL.__Global.oControlDict.TryGetValue(_name, out metaClass))
            {
                // Because @new is virtual, a derived meta class stored in the dictionary creates
                // its own subtype. The code relies on the entry being a NativeBase.MetaClass whose
                // product is a NativeBase.
                native = (metaClass as NativeBase.MetaClass).@new(context) as NativeBase;
                // The master is assigned after construction because @new accepts only the context.
                native.master = _master;
                // NativeBase implements IGIS_PvlBase, so this cast returns the same instance
                // rather than null.
                result = (object)native as LorlaRel.NDK.PVL.IGIS_PvlBase;
            }

            return result;
        }

        LorlaRel.NDK.PVL.IGIS_PvlBase LorlaRel.NDK.PVL.IGIS_PvlContext.CreateObject(LorlaRel.NDK.PVL.DRAROVEL_PvlBase p0, string p1)
        {
            return this.CreateObject(p0, p1);
        }

        /// <summary>
        /// Each static entry point passes the shared meta class to the matching Do* method. Static
        /// callers and callers holding a MetaClass therefore get identical construction.
        /// </summary>
        public static LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm CreateModalForm(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm _self)
        {
            return DoCreateModalForm(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard CreateModalWizard(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard _self)
        {
            return DoCreateModalWizard(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlForm CreateForm(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlForm _self)
        {
            return DoCreateForm(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlOpenDialog CreateOpenDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlOpenDialog _self)
        {
            return DoCreateOpenDialog(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlSaveDialog CreateSaveDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlSaveDialog _self)
        {
            return DoCreateSaveDialog(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlOptionDialog CreateOptionDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlOptionDialog _self)
        {
            return DoCreateOptionDialog(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlInfoDialog CreateInfoDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlInfoDialog _self)
        {
            return DoCreateInfoDialog(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlWarningDialog CreateWarningDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlWarningDialog _self)
        {
            return DoCreateWarningDialog(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlErrorDialog CreateErrorDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlErrorDialog _self)
        {
            return DoCreateErrorDialog(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlControlCSSystem CreateCSDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlControlCSSystem _self)
        {
            return DoCreateCSDialog(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Same routing as the factory methods: the shared meta class is passed to DoSupport.
        /// </summary>
        public static bool Support(object _parent)
        {
            return DoSupport(WinFormsContext.MetaClass.Instance, _parent);
        }

        /// <summary>
        /// Collects the names of installed font families in the order the collection reports them.
        /// The finally block disposes the collection even if enumeration throws, and the list is
        /// empty when no families are returned.
        /// </summary>
        public LorlaRel.RTL.TStringList GetAllFonts()
        {
            LorlaRel.RTL.TStringList fonts = new LorlaRel.RTL.TStringList();
            System.Drawing.Text.InstalledFontCollection collection = new System.Drawing.Text.InstalledFontCollection();

            try
            {
                System.Drawing.FontFamily[] families;
                System.Drawing.FontFamily family;
                int i = 0;
                families = ((System.Drawing.Text.FontCollection)collection).Families;
                // Guards against a null family array so the method returns an empty list instead
                // of failing.
                if (families != null)
                {
                    for (; i < families.Length; i++)
                    {
                        family = families[i];
                        fonts.Add(family.Name);
                    }
                }
            }
            finally
            {
                ((object)collection as System.IDisposable)?.Dispose();
            }

            return fonts;
        }

        /// <summary>
        /// Converts the parent's client width by dividing by ppiFix, passing the quotient to RoundS
        /// and casting it to int. For example, a width of 150 with ppiFix 1.5 gives 100, and with
        /// the default ppiFix of 1 the width is unchanged.
        /// </summary>
        public int ClientWidth()
        {
            int result = (int)LorlaRel.RTL.__Global.RoundS((double)(parent as System.Windows.Forms.Control).ClientSize.Width / (double)ppiFix);
            return result;
        }

        public override LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass GetMetaClass()
        {
            return WinFormsContext.MetaClass.Instance;
        }

        /// <summary>
        /// Each Do* method constructs the concrete class that matches the requested portable type.
        /// It passes the native parent and the portable object to be served, then returns the
        /// result typed as that portable type.
        /// </summary>
        public static LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm DoCreateModalForm(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm _self)
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm result = new LorlaRel.NDK.PVL.DRAROVEL_ModalForm(_parent, _self);
            return result;
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard DoCreateModalWizard(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard _self)
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard result = new LorlaRel.NDK.PVL.DRAROVEL_ModalWizard(_parent, _self);
            return result;
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlForm DoCreateForm(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlForm _self)
        {
            // The portable form is passed as the generic abstract form type that the DRAROVEL_Form
            // constructor expects.
            LorlaRel.NDK.PVL.DRAROVEL_PvlForm result = new LorlaRel.NDK.PVL.DRAROVEL_Form(_parent, (LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract)_self);
            return result;
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlOpenDialog DoCreateOpenDialog(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlOpenDialog _self)
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlOpenDialog result = new lorlarel.ndk.pvl.DRAROVEL_OpenDialog(_parent, _self);
            return result;
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlSaveDialog DoCreateSaveDialog(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlSaveDialog _self)
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlSaveDialog result = new lorlarel.ndk.pvl.DRAROVEL_SaveDialog(_parent, _self);
            return result;
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlOptionDialog DoCreateOptionDialog(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlOptionDialog _self)
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlOptionDialog result = new lorlarel.ndk.pvl.DRAROVEL_OptionDialog(_parent, _self);
            return result;
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlInfoDialog DoCreateInfoDialog(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlInfoDialog _self)
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlInfoDialog result = new lorlarel.ndk.pvl.DRAROVEL_InfoDialog(_parent, _self);
            return result;
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlWarningDialog DoCreateWarningDialog(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlWarningDialog _self)
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlWarningDialog result = new lorlarel.ndk.pvl.DRAROVEL_WarningDialog(_parent, _self);
            return result;
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlErrorDialog DoCreateErrorDialog(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlErrorDialog _self)
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlErrorDialog result = new lorlarel.ndk.pvl.DRAROVEL_ErrorDialog(_parent, _self);
            return result;
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlControlCSSystem DoCreateCSDialog(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlControlCSSystem _self)
        {
            LorlaRel.NDK.PVL.DRAROVEL_PvlControlCSSystem result = new lorlarel.ndk.pvl.DRAROVEL_ControlCSSystem(_parent, _self);
            return result;
        }

        /// <summary>
        /// Finds the native object behind _parent before testing it. A portable control yields its
        /// NativeControl, a portable context yields its NativeParent, and anything else is tested
        /// as given.
        /// </summary>
        public static bool DoSupport(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent)
        {
            object native;
            if (_parent is LorlaRel.NDK.PVL.DRAROVEL_PvlControl)
            {
                native = (_parent as LorlaRel.NDK.PVL.DRAROVEL_PvlControl).NativeControl;
            }
            else
            {
                if (_parent is LorlaRel.NDK.PVL.DRAROVEL_PvlContext)
                {
                    native = (_parent as LorlaRel.NDK.PVL.DRAROVEL_PvlContext).NativeParent;
                }
                else
                {
                    native = _parent;
                }
            }

            // Equivalent to native being a Control or a DRAROVEL_PvlGenericFormAbstract; a null
            // native matches neither and gives false.
            bool result = !(native is System.Windows.Forms.Control) ? native is LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract : true;
            return result;
        }

        public partial class MetaClass : LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass
        {
            /// <summary>
            /// Shared meta class that every static factory method of WinFormsContext and
            /// GetMetaClass use.
            /// </summary>
            public static readonly WinFormsContext.MetaClass Instance;
            protected internal MetaClass()
            {
            }

            /// <summary>
            /// The static constructor runs once before Instance is first read, so readers never see
            /// it unset.
            /// </summary>
            static MetaClass()
            {
                Instance = new WinFormsContext.MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(WinFormsContext);
            }

            public override object @new(object _parent, int _ppi, float _ppifix, float _canvasscale, bool _righttoleft, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
            {
                return new WinFormsContext(_parent, _ppi, _ppifix, _canvasscale, _righttoleft, _context);
            }

            public override object @new(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract _form, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
            {
                return new WinFormsContext(_parent, _form, _context);
            }

            public override object @new(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
            {
                return new WinFormsContext(_parent, _context);
            }

            public override object @new(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context, LorlaRel.NDK.PVL.DRAROVEL_PvlContext _refcontext)
            {
                return new WinFormsContext(_parent, _context, _refcontext);
            }

            /// <summary>
            /// These overrides pass this meta class to the same Do* methods the static entry points
            /// use, so both routes create identical objects.
            /// </summary>
            public override LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm CreateModalForm(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlModalForm _self)
            {
                return WinFormsContext.DoCreateModalForm(this, _parent, _self);
            }

            public override LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard CreateModalWizard(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlModalWizard _self)
            {
                return WinFormsContext.DoCreateModalWizard(this, _parent, _self);
            }

            public override LorlaRel.NDK.PVL.DRAROVEL_PvlForm CreateForm(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlForm _self)
            {
                return WinFormsContext.DoCreateForm(this, _parent, _self);
            }

            public override LorlaRel.NDK.PVL.DRAROVEL_PvlOpenDialog CreateOpenDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlOpenDialog _self)
            {
                return WinFormsContext.DoCreateOpenDialog(this, _parent, _self);
            }

            public override LorlaRel.NDK.PVL.DRAROVEL_PvlSaveDialog CreateSaveDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlSaveDialog _self)
            {
                return WinFormsContext.DoCreateSaveDialog(this, _parent, _self);
            }

            public override LorlaRel.NDK.PVL.DRAROVEL_PvlOptionDialog CreateOptionDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlOptionDialog _self)
            {
                return WinFormsContext.DoCreateOptionDialog(this, _parent, _self);
            }

            public override LorlaRel.NDK.PVL.DRAROVEL_PvlInfoDialog CreateInfoDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlInfoDialog _self)
            {
                return WinFormsContext.DoCreateInfoDialog(this, _parent, _self);
            }

            public override LorlaRel.NDK.PVL.DRAROVEL_PvlWarningDialog CreateWarningDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlWarningDialog _self)
            {
                return WinFormsContext.DoCreateWarningDialog(this, _parent, _self);
            }

            public override LorlaRel.NDK.PVL.DRAROVEL_PvlErrorDialog CreateErrorDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlErrorDialog _self)
            {
                return WinFormsContext.DoCreateErrorDialog(this, _parent, _self);
            }

            public override LorlaRel.NDK.PVL.DRAROVEL_PvlControlCSSystem CreateCSDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlControlCSSystem _self)
            {
                return WinFormsContext.DoCreateCSDialog(this, _parent, _self);
            }

            public override bool Support(object _parent)
            {
                return WinFormsContext.DoSupport(this, _parent);
            }
        }
    }

    /// <summary>
    /// Internal ParentForm.
    /// </summary>
    internal class ParentForm : System.Windows.Forms.Form
    {
        protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlGenericFormAbstract form;
        protected internal System.Windows.Forms.Control control;
        protected internal int widthValue;
        protected internal int heightValue;
        protected internal float scaleValue;
        protected internal bool stateFlag;

        /// <summary>
        /// Instance constructor.
        /// </summary>
        public ParentForm()
        {
        }
    }

    /// <summary>
    /// Internal Control.
    /// </summary>
    internal class ImageControl : System.Windows.Forms.Control
    {
        /// <summary>
        /// Image for further processing.
        /// </summary>
        public System.Drawing.Bitmap SourceImage = null;
        /// <summary>
        /// True, if image scale should preserver ratio.
        /// </summary>
        public bool KeepRatio = false;
        /// <summary>
        /// Custom event.
        /// </summary>
        public LorlaRel.NDK.PVL.DRAROVEL_PvlEvent PaintEvent = null;

        /// <summary>
        /// When PaintEvent is assigned, it receives the paint arguments alone, and neither base
        /// painting nor image drawing happens. Otherwise the base paints first and the bitmap is
        /// drawn afterwards.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (PaintEvent != null)
                PaintEvent(e);
            else {
                base.OnPaint(e);
                if (SourceImage != null) {
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(BackColor);
                    int imageWidth = SourceImage.Width;
                    int imageHeight = SourceImage.Height;
                    // With KeepRatio set, an image that fits is drawn at its natural size and is
                    // never enlarged. An image that is too large is shrunk along the dimension
                    // that overflows most, then centered.
                    if (KeepRatio) {
                        int drawWidth, drawHeight;
                        // Fits in both directions, so the image is drawn unscaled and centered.
                        if ((imageWidth <= Width) && (imageHeight <= Height)) {
                            drawWidth = imageWidth;
                            drawHeight = imageHeight;
                        }
                        else if (((double)(imageWidth) / (double)(Width) > (double)(imageHeight) / (double)(Height))) {
                            drawWidth = Width;
                            drawHeight = ((int)(LorlaRel.RTL.__Global.RoundS((double)(Width) / (double)(imageWidth) * imageHeight)));
                        }
                        else {
                            drawWidth = ((int)(LorlaRel.RTL.__Global.RoundS((double)(Height) / (double)(imageHeight) * imageWidth)));
                            drawHeight = Height;
                        }
                        // The whole client area is filled with BackColor, so the bands left beside
                        // or above the centered image show the control's background color.
                        e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
                        // Integer division centers the image, and an odd remainder goes to the
                        // right or bottom. For example, with drawWidth 51 in a width of 200, the
                        // left gap is 74 and the right gap is 75.
                        e.Graphics.DrawImage(SourceImage, (Width - drawWidth) / 2, (Height - drawHeight) / 2, drawWidth, drawHeight);
                    }
                    else {
                        // Without KeepRatio, only the image's own rectangle is filled, and the
                        // image is drawn unscaled from the top-left; any part beyond the control's
                        // bounds is clipped by the control's graphics.
                        e.Graphics.FillRectangle(brush, 0, 0, imageWidth, imageHeight);
                        e.Graphics.DrawImage(SourceImage, 0, 0, imageWidth, imageHeight);
                    }
                }
            }
        }

        #region Constructors

        /// <summary>
        /// These constructors forward to the matching Control constructors; only the parameterless
        /// one enables double buffering.
        /// </summary>
        public ImageControl(System.Windows.Forms.Control parent, string text, int left, int top, int width, int height)
            : base(parent, text, left, top, width, height)
        {
        }

        public ImageControl(System.Windows.Forms.Control parent, string text)
            : base(parent, text)
        {
        }

        public ImageControl(string text, int left, int top, int width, int height)
            : base(text, left, top, width, height)
        {
        }

        public ImageControl(string text)
            : base(text)
        {
        }

        public ImageControl()
            : base()
        {
            // Painting into an off-screen buffer reduces flicker when the image is redrawn.
            this.DoubleBuffered = true;
        }

        #endregion
    }

    internal class ColorPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Passed unchanged to draw_color on every paint; it defaults to 0.
        /// </summary>
        internal int drawStyle = 0;
        internal LorlaRel.NDK.DRAROVEL_Color color;
        /// <summary>
        /// One-shot flag that the next paint clears, and only while color is None.
        /// </summary>
        internal bool skipPaint;

        public ColorPanel()
        {
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Painting has three cases. A pending skip with color None draws nothing. Color None draws
        /// BackColor with no border. Any other color draws that color with a gray border.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Only this one paint is suppressed: the flag is cleared, so the next paint draws
            // normally. If color is not None, the flag stays set and painting proceeds.
            if ((skipPaint) && (color == LorlaRel.NDK.DRAROVEL_Color.None)) {
                skipPaint = false;
                return;
            }
            // With no explicit color, the control's BackColor is converted by GISColor and drawn
            // over the full client rectangle, and no border is drawn.
            if (color == LorlaRel.NDK.DRAROVEL_Color.None) {
                LorlaRel.NDK.PVL.__Global.draw_color(e.Graphics, LorlaRel.RTL.__Global.GISColor(this.BackColor), LorlaRel.RTL.__Global.Rect(0, 0, this.Width, this.Height), drawStyle, this.Enabled);
                return;
            }
            // An explicit color gets a one-pixel border of gray (100, 100, 100). The width and
            // height are reduced by 1 because DrawRectangle covers one more pixel than its size,
            // which would otherwise push the right and bottom edges outside the panel.
            LorlaRel.NDK.PVL.__Global.draw_color(e.Graphics, color, LorlaRel.RTL.__Global.Rect(0, 0, this.Width, this.Height), drawStyle, this.Enabled);
            e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.FromArgb(100, 100, 100)), 0, 0, this.Width - 1, this.Height - 1);
        }

        /// <summary>
        /// Virtual, so a subclass can return its own meta class, while this class returns the
        /// shared instance.
        /// </summary>
        public virtual ColorPanel.MetaClass GetMetaClass()
        {
            return ColorPanel.MetaClass.Instance;
        }

        #region MetaClass

        /// <summary>
        /// Class for ColorPanel generation.
        /// </summary>
        public class MetaClass
        {
            /// <summary>
            /// Returns instance of the class.
            /// </summary>
            public static readonly ColorPanel.MetaClass Instance;

            /// <summary>
            /// Instance constructor.
            /// </summary>
            protected internal MetaClass()
            {
            }

            /// <summary>
            /// Runs once before Instance is first read.
            /// </summary>
            static MetaClass()
            {
                Instance = new ColorPanel.MetaClass();
            }

            /// <summary>
            /// Returns class instance type.
            /// </summary>
            /// <returns>
            /// Class instance type.
            /// </returns>
            public virtual System.Type ActualType()
            {
                return typeof(ColorPanel);
            }

            /// <summary>
            /// Allows the meta class to be used where a System.Type is expected, and yields
            /// whatever ActualType returns.
            /// </summary>
            public static implicit operator System.Type(ColorPanel.MetaClass aInst)
            {
                return aInst.ActualType();
            }

            /// <summary>
            /// Creates a new instance of the class.
            /// </summary>
            /// <returns>
            /// A new instance of the class.
            /// </returns>
            public virtual object @new()
            {
                return new ColorPanel();
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds references back to a WinFormsContext and its portable context, along with a list of
    /// PvlControlWinForms items, which AddItem fills and Destroy releases.
    /// </summary>
    internal class ContextComponent : System.Windows.Forms.Control
    {
        protected internal WinFormsContext context;
        protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlContext pvlContext;
        protected internal LorlaRel.RTL.TObjectList<PvlControlWinForms> items;

        /// <summary>
        /// The item list is created empty here; the context references are assigned by the
        /// WinFormsContext constructor after this returns.
        /// </summary>
        public ContextComponent(System.ComponentModel.Component _owner) : base()
        {
            items = new LorlaRel.RTL.TObjectList<PvlControlWinForms>();
        }

        /// <summary>
        /// Releases the item list, then the WinFormsContext, then the portable context. Each field
        /// is copied into an object-typed local because a ref argument must match the parameter
        /// type exactly, and whatever FreeObject leaves in the local is cast back into the field.
        /// </summary>
        public void Destroy()
        {
            object obj = items;
            LorlaRel.RTL.__Global.FreeObject(ref obj);
            items = (LorlaRel.RTL.TObjectList<PvlControlWinForms>)(obj);
            obj = context;
            LorlaRel.RTL.__Global.FreeObject(ref obj);
            context = (WinFormsContext)(obj);
            obj = pvlContext;
            LorlaRel.RTL.__Global.FreeObject(ref obj);
            pvlContext = (LorlaRel.NDK.PVL.DRAROVEL_PvlContext)(obj);
        }

        /// <summary>
        /// Appends the item to the list that Destroy later passes to FreeObject.
        /// </summary>
        public void AddItem(PvlControlWinForms _item)
        {
            items.Add(_item);
        }

        public virtual ContextComponent.MetaClass GetMetaClass()
        {
            return ContextComponent.MetaClass.Instance;
        }

        #region MetaClass

        /// <summary>
        /// Class for ContextComponent generation.
        /// </summary>
        public class MetaClass
        {
            /// <summary>
            /// Returns instance of the class.
            /// </summary>
            public static readonly ContextComponent.MetaClass Instance;

            /// <summary>
            /// Instance constructor.
            /// </summary>
            protected internal MetaClass()
            {
            }

            static MetaClass()
            {
                Instance = new ContextComponent.MetaClass();
            }

            /// <summary>
            /// Returns class instance type.
            /// </summary>
            /// <returns>
            /// Class instance type.
            /// </returns>
            public virtual System.Type ActualType()
            {
                return typeof(ContextComponent);
            }

            public static implicit operator System.Type(ContextComponent.MetaClass aInst)
            {
                return aInst.ActualType();
            }

            /// <summary>
            /// Creates a new instance of the class.
            /// </summary>
            /// <param name="_owner">
            /// Parent object.
            /// </param>
            /// <returns>
            /// A new instance of the class.
            /// </returns>
            public virtual object @new(System.ComponentModel.Component _owner)
            {
                return new ContextComponent(_owner);
            }
        }
        #endregion
    }

    /// <summary>
    /// Base type for the native objects that CreateObject builds from oControlDict entries. The
    /// context is set by the constructor, and the master is assigned by CreateObject immediately
    /// afterwards.
    /// </summary>
    internal class NativeBase : LorlaRel.RTL.DRAROVEL_ObjectDisposable, LorlaRel.NDK.PVL.IGIS_PvlBase
    {
        protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlBase master;
        protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlContext context;
        protected internal object nativeObject;
        /// <summary>
        /// Stores only the context; the master stays unset until CreateObject assigns it.
        /// </summary>
        public NativeBase(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context) : base()
        {
            context = _context;
        }

        #region MetaClass

        /// <summary>
        /// Class for NativeBase generation.
        /// </summary>
        public class MetaClass
        {
            /// <summary>
            /// Returns instance of the class.
            /// </summary>
            public static readonly NativeBase.MetaClass Instance;

            /// <summary>
            /// Instance constructor.
            /// </summary>
            protected internal MetaClass()
            {
            }

            static MetaClass()
            {
                Instance = new NativeBase.MetaClass();
            }

            /// <summary>
            /// Returns class instance type.
            /// </summary>
            /// <returns>
            /// Class instance type.
            /// </returns>
            public virtual System.Type ActualType()
            {
                return typeof(NativeBase);
            }

            public static implicit operator System.Type(NativeBase.MetaClass aInst)
            {
                return aInst.ActualType();
            }

            /// <summary>
            /// Creates a new instance of the class.
            /// </summary>
            /// <param name="_context">
            /// Related context.
            /// </param>
            /// <returns>
            /// A new instance of the class.
            /// </returns>
            public virtual object @new(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context)
            {
                // CreateObject reaches this through the dictionary entry, and an override in a
                // derived meta class lets that entry produce a subtype.
                return new NativeBase(_context);
            }
        }
        #endregion

        /// <summary>
        /// Virtual, so a derived native class can report its own meta class, while this class
        /// returns the shared instance.
        /// </summary>
        public virtual NativeBase.MetaClass GetMetaClass()
        {
            return NativeBase.MetaClass.Instance;
        }
    }

}
