/*
 * Adapts the shared WinForms line-symbol editor to the PVL editor contract. The constructor
 * creates the WinForms editor form in oForm, and the Symbol accessors read and write the symbol
 * directly on that form, so no separate copy has to be kept in sync. Both Execute overloads funnel
 * into the one that runs the form with a path and an optional help handler, translates its
 * DialogResult into a PVL modal result and passes that result to an optional callback. doDestroy
 * frees the form, and the nested MetaClass singleton supplies creation and type lookup.
 */
using System;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using PVL = LorlaRel.NDK.PVL;

namespace lorlarel.ndk.pvl {
    /// <summary>
    ///   Edits a line symbol.
    /// </summary>
    public class DRAROVEL_LineSymbolEditor : PVL.DRAROVEL_PvlLineSymbolEditor
    {
        /// <summary>
        ///   Create object.
        /// </summary>
        /// <param name="_owner">
        ///   owner object
        /// </param>
        /// <param name="_self">
        ///   original platform instance
        /// </param>
        public DRAROVEL_LineSymbolEditor(Object _owner, PVL.DRAROVEL_PvlSystemForm _self) : base(_owner, _self)
        {
            // The true argument goes to the WinForms editor's constructor; every accessor below
            // casts oForm back to this WinForms type.
            oForm = new LorlaRel.NDK.WinForms.DRAROVEL_LineSymbolEditor(true);
        }

        protected internal override string fget_Symbol()
        {
            // Nothing is cached here; each read goes to the form and returns whatever symbol it
            // currently holds.
            return ((LorlaRel.NDK.WinForms.DRAROVEL_LineSymbolEditor)oForm).Symbol;
        }

        /// <summary>
        /// Writes straight into the form, so the getter and setter share one storage location.
        /// </summary>
        protected internal override void fset_Symbol(string _symbol)
        {
            ((LorlaRel.NDK.WinForms.DRAROVEL_LineSymbolEditor)oForm).Symbol = _symbol;
        }

        public override PVL.DRAROVEL_PvlModalResult Execute(string _path, Action<PVL.DRAROVEL_PvlModalResult> _proc)
        {
            DRAROVEL_HelpEvent _onhelp = null;
            // A typed null local selects the overload that takes a help handler, and that overload
            // then runs without one.
            return  Execute(_path, _onhelp, _proc); // forwarder
        }

        public override PVL.DRAROVEL_PvlModalResult Execute(string _path, DRAROVEL_HelpEvent _onhelp, Action<PVL.DRAROVEL_PvlModalResult> _proc)
        {
            // _path is handed to the form unchanged, and the WinForms DialogResult it returns is
            // mapped below.
            System.Windows.Forms.DialogResult res = ((LorlaRel.NDK.WinForms.DRAROVEL_LineSymbolEditor)oForm).Execute(_path, _onhelp);

            PVL.DRAROVEL_PvlModalResult obj;
            // OK and Cancel map one to one and every other DialogResult falls to None; for
            // instance, DialogResult.Retry gives None.
            if (res == DialogResult.OK)
                obj = PVL.DRAROVEL_PvlModalResult.OK;
            else if (res == DialogResult.Cancel)
                obj = PVL.DRAROVEL_PvlModalResult.Cancel;
            else
                obj = PVL.DRAROVEL_PvlModalResult.None;

            // The callback sees the result before the caller does, and it is invoked only when
            // non-null.
            if (_proc != null)
                _proc(obj);
            return obj;
        }

        protected internal override void doDestroy()
        {
            // The value goes through a local because FreeObject takes a ref argument; whatever it
            // leaves there is stored back in oForm before base cleanup.
            object frm = oForm;
            LorlaRel.RTL.__Global.FreeObject(ref frm);
            oForm = frm;
            base.doDestroy();
        }

        public override PVL.DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        #region MetaClass

        public new class MetaClass : PVL.DRAROVEL_PvlLineSymbolEditor.MetaClass
        {

            #region Constants and Variables

            /// <summary>
            ///   Singleton instance of the class.
            /// </summary>
            public static readonly DRAROVEL_LineSymbolEditor.MetaClass Instance;

            #endregion Constants and Variables

            #region Constructors

            /// <summary>
            /// Constructor.
            /// </summary>
            protected internal MetaClass()
                : base()
            {
            }

            /// <summary>
            ///   Static constructor.
            /// </summary>
            static MetaClass()
            {
                // A single instance created by the static constructor and shared by every
                // DRAROVEL_LineSymbolEditor through GetMetaClass.
                Instance = new DRAROVEL_LineSymbolEditor.MetaClass();
            }

            #endregion Constructors

            #region Public

            /// <summary>
            ///   Gets the actual object for meta purposes.
            /// </summary>
            /// <returns>
            ///   System.Type.
            /// </returns>
            public override System.Type ActualType()
            {
                return typeof(global::lorlarel.ndk.pvl.DRAROVEL_LineSymbolEditor);
            }

            /// <summary>
            ///   Create new instance of the object.
            /// </summary>
            /// <param name="_owner">
            ///   object onwner
            /// </param>
            /// <param name="_self">
            ///   original platform instance
            /// </param>
            /// <returns>
            ///   Instance of object.
            /// </returns>
            public override object @new( object _owner, LorlaRel.NDK.PVL.DRAROVEL_PvlSystemForm _self )
            {
                // Factory reached through the metaclass, so callers holding only the MetaClass can
                // create an editor without naming this type.
                return new DRAROVEL_LineSymbolEditor( _owner, _self );
            }
            #endregion Public

        }
        #endregion MetaClass
    }
}
