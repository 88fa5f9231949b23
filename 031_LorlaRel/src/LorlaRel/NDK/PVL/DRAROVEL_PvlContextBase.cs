using System;

using LorlaRel.RTL;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Base context object.
    /// </summary>
    public class DRAROVEL_PvlContextBase
        : DRAROVEL_ObjectDisposable
    {
        #region MetaClass

        /// <summary>
        /// Metaclass for contexts: each virtual member forwards to the matching static do* routine
        /// and passes itself, so a derived metaclass can override a member or the routine can tell
        /// which class called it.
        /// </summary>
        public class MetaClass
        {
            /// <summary>
            /// Single shared metaclass, set once by the static constructor.
            /// </summary>
            public static readonly DRAROVEL_PvlContextBase.MetaClass Instance;
            protected internal MetaClass()
            {
            }
            static MetaClass()
            {
                Instance = new DRAROVEL_PvlContextBase.MetaClass();
            }
            virtual public Type ActualType()
            {
                return typeof(DRAROVEL_PvlContextBase);
            }
            /// <summary>
            /// Lets the metaclass be used wherever a Type is expected; the result follows
            /// ActualType, so derived metaclasses convert to their own type.
            /// </summary>
            public static implicit operator Type(
               DRAROVEL_PvlContextBase.MetaClass aInst
            )
            {
                return aInst.ActualType() ;
            }

            /// <summary>
            /// Passes this metaclass rather than the static Instance, so an override picks up the
            /// derived class.
            /// </summary>
            virtual public bool Support(
                    object _parent
            )
            {
                return DRAROVEL_PvlContextBase.doSupport(this, _parent);
            }

            virtual public object @new(
                object _parent,
                int _ppi,
                float _ppifix,
                float _canvasscale,
                bool _righttoleft,
                DRAROVEL_PvlContext _context
            )
            {
                return new DRAROVEL_PvlContextBase(
                    _parent, _ppi, _ppifix, _canvasscale, _righttoleft, _context
                ) ;
            }

            virtual public object @new(
                object _parent,
                DRAROVEL_PvlGenericFormAbstract _form,
                DRAROVEL_PvlContext _context
            )
            {
                return new DRAROVEL_PvlContextBase(
                    _parent, _form, _context
                );
            }

            virtual public object @new(
                object _parent,
                DRAROVEL_PvlContext _context
            )
            {
                return new DRAROVEL_PvlContextBase(
                    _parent, _context
                );
            }

            virtual public object @new(
                object _parent,
                DRAROVEL_PvlContext _context,
                DRAROVEL_PvlContext _refcontext
            )
            {
                return new DRAROVEL_PvlContextBase(
                    _parent, _context, _refcontext
                );
            }

            /// <summary>
            /// Every Create* member below follows one pattern: it calls the static do* routine with
            /// this metaclass, the parent and the preallocated instance.
            /// </summary>
            virtual public DRAROVEL_PvlModalForm CreateModalForm(
                object _parent,
                DRAROVEL_PvlModalForm _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateModalForm(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlModalWizard CreateModalWizard(
                object _parent,
                DRAROVEL_PvlModalWizard _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateModalWizard(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlForm CreateForm(
                object _parent,
                DRAROVEL_PvlForm _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateForm(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlOpenDialog CreateOpenDialog(
                object _parent,
                DRAROVEL_PvlOpenDialog _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateOpenDialog(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlSaveDialog CreateSaveDialog(
                object _parent,
                DRAROVEL_PvlSaveDialog _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateSaveDialog(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlSelectFolderDialog CreateSelectFolderDialog(
                object _parent,
                DRAROVEL_PvlSelectFolderDialog _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateSelectFolderDialog(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlOptionDialog CreateOptionDialog(
                object _parent,
                DRAROVEL_PvlOptionDialog _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateOptionDialog(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlInfoDialog CreateInfoDialog(
                object _parent,
                DRAROVEL_PvlInfoDialog _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateInfoDialog(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlWarningDialog CreateWarningDialog(
                object _parent,
                DRAROVEL_PvlWarningDialog _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateWarningDialog(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlErrorDialog CreateErrorDialog(
                object _parent,
                DRAROVEL_PvlErrorDialog _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateErrorDialog(this, _parent, _self);
            }

            /// <summary>
            /// In this class doCreateCSDialog returns null, so the result is null unless a derived
            /// metaclass overrides this member.
            /// </summary>
            virtual public DRAROVEL_PvlControlCSSystem CreateCSDialog(
                object _parent,
                DRAROVEL_PvlControlCSSystem _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateCSDialog(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlLineSymbolEditor CreateLineSymbologyDialog(
                object _parent,
                DRAROVEL_PvlLineSymbolEditor _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreateLineSymbologyDialog(this, _parent, _self);
            }

            virtual public DRAROVEL_PvlControlPrintPreviewSimple CreatePrintPreviewSimpleDialog(
                object _parent,
                DRAROVEL_PvlControlPrintPreviewSimple _self
            )
            {
                return DRAROVEL_PvlContextBase.doCreatePrintPreviewSimpleDialog(this, _parent, _self);
            }

        }
        #endregion

        #region .ctor

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_PvlContextBase(
            object _parent,
            int _ppi,
            float _ppifix,
            float _canvasscale,
            bool _righttoleft,
            DRAROVEL_PvlContext _context
        )
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_PvlContextBase(
            object _parent,
            DRAROVEL_PvlGenericFormAbstract _form,
            DRAROVEL_PvlContext _context
        )
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_PvlContextBase(
            object _parent,
            DRAROVEL_PvlContext _context
        )
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_PvlContextBase(
            object _parent,
            DRAROVEL_PvlContext _context,
            DRAROVEL_PvlContext _refcontext
        )
        {
        }

        #endregion

        #region Public routines

        /// <summary> 
        /// Is Pvl supported in this context.
        /// </summary>
        /// <param name="_parent">
        /// Parent object
        /// </param>
        /// <returns>
        /// true if support is enabled
        /// </returns>
        public static bool Support(
                object _parent
        )
        {
            // The static entry points always use the base metaclass Instance, so they do not pick
            // up overrides in derived metaclasses.
            return doSupport(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent);
        }

        /// <summary> 
        /// Is Pvl supported in this context.
        /// </summary>
        /// <param name="_parent">
        /// Parent object
        /// </param>
        /// <returns>
        /// true if support is enabled
        /// </returns>
        public static bool doSupport(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent
        )
        {
            // The base context never reports support; callers must treat a false result as "no
            // platform context available".
            return false;
        }

        /// <summary>
        /// Create a form window.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlForm
        /// </returns>
        public static DRAROVEL_PvlForm CreateForm(
            object _parent,
            DRAROVEL_PvlForm _self
        )
        {
            // Goes through the base metaclass; in this class the result is null.
            return doCreateForm(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create a form window.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlForm
        /// </returns>
        public static DRAROVEL_PvlForm doCreateForm(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlForm _self
        )
        {
            // All do* factory routines in this class return null regardless of arguments; callers
            // must check for null before using the result.
            return null;
        }

        /// <summary>
        /// Create a modal form window.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <remarks>
        /// It is mandatory for all third party frameworks like Android,
        ///  dotNet, Flex and WPF. Java AWT/Swing can use CreateForm(_parent) and
        ///  CreateModalResult parameter.
        /// </remarks>
        public static DRAROVEL_PvlModalForm CreateModalForm(
            object _parent,
            DRAROVEL_PvlModalForm _self
        )
        {
            // Same pattern as CreateForm: base metaclass, null result in this class.
            return doCreateModalForm(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create a modal form window.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlModalForm
        /// </returns>
        /// <remarks>
        /// It is mandatory for all third party frameworks like Android,
        ///  dotNet, Flex and WPF.
        /// </remarks>
        public static DRAROVEL_PvlModalForm doCreateModalForm(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlModalForm _self
        )
        {
            // Returns null here, as do all other do* routines in this class.
            return null;
        }

        /// <summary>
        /// Create a modal wizard form window.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlModalWizard
        /// </returns>
        public static DRAROVEL_PvlModalWizard CreateModalWizard(
            object _parent,
            DRAROVEL_PvlModalWizard _self
        )
        {
            return doCreateModalWizard(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create a modal wizard form window.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlModalWizard
        /// </returns>
        public static DRAROVEL_PvlModalWizard doCreateModalWizard(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlModalWizard _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create a Open dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlOpenDialog
        /// </returns>
        public static DRAROVEL_PvlOpenDialog CreateOpenDialog(
            object _parent,
            DRAROVEL_PvlOpenDialog _self
        )
        {
            return doCreateOpenDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create a Open dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlOpenDialog
        /// </returns>
        public static DRAROVEL_PvlOpenDialog doCreateOpenDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlOpenDialog _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create a Save dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlSaveDialog
        /// </returns>
        public static DRAROVEL_PvlSaveDialog CreateSaveDialog(
            object _parent,
            DRAROVEL_PvlSaveDialog _self
        )
        {
            return doCreateSaveDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create a Save dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlSaveDialog
        /// </returns>
        public static DRAROVEL_PvlSaveDialog doCreateSaveDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlSaveDialog _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create a Select Folder dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlSelectFolderDialog
        /// </returns>
        public static DRAROVEL_PvlSelectFolderDialog CreateSelectFolderDialog(
            object _parent,
            DRAROVEL_PvlSelectFolderDialog _self
        )
        {
            return doCreateSelectFolderDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create a Select Folder dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlSelectFolderDialog
        /// </returns>
        public static DRAROVEL_PvlSelectFolderDialog doCreateSelectFolderDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlSelectFolderDialog _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create an Optiondialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlOptionDialog
        /// </returns>
        public static DRAROVEL_PvlOptionDialog CreateOptionDialog(
            object _parent,
            DRAROVEL_PvlOptionDialog _self
        )
        {
            return doCreateOptionDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create an Optiondialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlOptionDialog
        /// </returns>
        public static DRAROVEL_PvlOptionDialog doCreateOptionDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlOptionDialog _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create an info box.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlInfoDialog
        /// </returns>
        public static DRAROVEL_PvlInfoDialog CreateInfoDialog(
            object _parent,
            DRAROVEL_PvlInfoDialog _self
        )
        {
            return doCreateInfoDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create an info box.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlInfoDialog
        /// </returns>
        public static DRAROVEL_PvlInfoDialog doCreateInfoDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlInfoDialog _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create a warning box.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlWarningDialog
        /// </returns>
        public static DRAROVEL_PvlWarningDialog CreateWarningDialog(
            object _parent,
            DRAROVEL_PvlWarningDialog _self
        )
        {
            return doCreateWarningDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create a warning box.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlWarningDialog
        /// </returns>
        public static DRAROVEL_PvlWarningDialog doCreateWarningDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlWarningDialog _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create an error box.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlErrorDialog
        /// </returns>
        public static DRAROVEL_PvlErrorDialog CreateErrorDialog(
            object _parent,
            DRAROVEL_PvlErrorDialog _self
        )
        {
            return doCreateErrorDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create an error box.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlErrorDialog
        /// </returns>
        public static DRAROVEL_PvlErrorDialog doCreateErrorDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlErrorDialog _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create a coordinate system selection dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlControlCSSystem
        /// </returns>
        public static DRAROVEL_PvlControlCSSystem CreateCSDialog(
            object _parent,
            DRAROVEL_PvlControlCSSystem _self
        )
        {
            return doCreateCSDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create a coordinate system selection dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlControlCSSystem
        /// </returns>
        public static DRAROVEL_PvlControlCSSystem doCreateCSDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlControlCSSystem _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create a line symbology dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlLineSymbolEditor
        /// </returns>
        public static DRAROVEL_PvlLineSymbolEditor CreateLineSymbologyDialog(
            object _parent,
            DRAROVEL_PvlLineSymbolEditor _self
        )
        {
            return doCreateLineSymbologyDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create a line symbology dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlLineSymbolEditor
        /// </returns>
        public static DRAROVEL_PvlLineSymbolEditor doCreateLineSymbologyDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlLineSymbolEditor _self
        )
        {
            return null;
        }

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <param name="_self">
        /// already allocated this instance
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlControlPrintPreviewSimple
        /// </returns>
        public static DRAROVEL_PvlControlPrintPreviewSimple CreatePrintPreviewSimpleDialog(
            object _parent,
            DRAROVEL_PvlControlPrintPreviewSimple _self
        )
        {
            return doCreatePrintPreviewSimpleDialog(DRAROVEL_PvlContextBase.MetaClass.Instance, _parent, _self);
        }

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        /// <param name="_parent">
        /// this
        /// </param>
        /// <returns>
        /// newly allocated DRAROVEL_PvlControlPrintPreviewSimple
        /// </returns>
        public static DRAROVEL_PvlControlPrintPreviewSimple doCreatePrintPreviewSimpleDialog(
            DRAROVEL_PvlContextBase.MetaClass _class,
            object _parent,
            DRAROVEL_PvlControlPrintPreviewSimple _self
        )
        {
            return null;
        }

        /// <summary>
        /// Virtual so derived contexts can report their own metaclass.
        /// </summary>
        virtual public DRAROVEL_PvlContextBase.MetaClass GetMetaClass()
        {
            return DRAROVEL_PvlContextBase.MetaClass.Instance;
        }

        #endregion
    } // class DRAROVEL_PvlContextBase
} // namespace LorlaRel.NDK.PVL
