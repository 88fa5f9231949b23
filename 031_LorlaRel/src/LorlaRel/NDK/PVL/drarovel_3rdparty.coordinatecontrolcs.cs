/*
 * Adapts the shared WinForms coordinate-system picker to the platform-neutral PVL dialog contract.
 * The constructor creates the WinForms form and keeps it in oForm, and CS reads the chosen system
 * back from that form. Both Execute overloads end in the one that shows the form, maps its
 * DialogResult to a PVL modal result and hands that result to an optional callback. doDestroy
 * releases the form before base teardown, and the nested MetaClass singleton lets the platform
 * create instances through @new and identify the type through ActualType.
 */
using System;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using PVL = LorlaRel.NDK.PVL;

namespace lorlarel.ndk.pvl {
    /// <summary>
    ///   Selects coordinate system.
    /// </summary>
    public class DRAROVEL_ControlCSSystem : PVL.DRAROVEL_PvlControlCSSystem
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
        public DRAROVEL_ControlCSSystem(Object _owner, PVL.DRAROVEL_PvlSystemForm _self) : base(_owner, _self)
        {
            // The form is created once per wrapper, and every later member casts oForm back to
            // this WinForms type, so storing any other type there makes those casts throw
            // InvalidCastException.
            oForm = new LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystem(true);
        }

        protected internal override LorlaRel.NDK.DRAROVEL_CSCoordinateSystem fget_CS()
        {
            // No copy is kept in the wrapper; each read goes to the form, so the result is
            // whatever the form holds at the moment of the call.
            return ((LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystem)oForm).CS;
        }

        public override PVL.DRAROVEL_PvlModalResult Execute(LorlaRel.NDK.DRAROVEL_CSCoordinateSystem _cs, Action<PVL.DRAROVEL_PvlModalResult> _proc)
        {
            DRAROVEL_HelpEvent _onhelp = null;
            // A typed null local is passed so the call binds to the three-argument overload, which
            // then runs with no help handler.
            return  Execute(_cs, _onhelp, _proc); // forwarder
        }

        public override PVL.DRAROVEL_PvlModalResult Execute(LorlaRel.NDK.DRAROVEL_CSCoordinateSystem _cs, DRAROVEL_HelpEvent _onhelp, Action<PVL.DRAROVEL_PvlModalResult> _proc)
        {
            // _cs and the help handler go to the form unchanged; the form's own Execute returns a
            // WinForms DialogResult that is translated below.
            System.Windows.Forms.DialogResult res = ((LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystem)oForm).Execute(_cs, _onhelp);

            PVL.DRAROVEL_PvlModalResult obj;
            // Only OK and Cancel have PVL equivalents, and any other result becomes None; for
            // example, a form closed with DialogResult.Abort yields None both to _proc and to the
            // caller.
            if (res == DialogResult.OK)
                obj = PVL.DRAROVEL_PvlModalResult.OK;
            else if (res == DialogResult.Cancel)
                obj = PVL.DRAROVEL_PvlModalResult.Cancel;
            else
                obj = PVL.DRAROVEL_PvlModalResult.None;

            // The callback runs synchronously before Execute returns and receives the same value
            // that is returned; a null callback is skipped.
            if (_proc != null)
                _proc(obj);
            return obj;
        }

        protected internal override void doDestroy()
        {
            // FreeObject needs a ref variable, so oForm is copied to a local and whatever
            // FreeObject leaves in that local is written back before the base class tears down.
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

        public new class MetaClass : PVL.DRAROVEL_PvlControlCSSystem.MetaClass
        {

            #region Constants and Variables

            /// <summary>
            ///   Singleton instance of the class.
            /// </summary>
            public static readonly DRAROVEL_ControlCSSystem.MetaClass Instance;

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
                // Built once by the static constructor and never reassigned because it is
                // readonly, so GetMetaClass returns this same instance for every wrapper.
                Instance = new DRAROVEL_ControlCSSystem.MetaClass();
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
                return typeof(global::lorlarel.ndk.pvl.DRAROVEL_ControlCSSystem);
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
                return new DRAROVEL_ControlCSSystem( _owner, _self );
            }
            #endregion Public

        }
        #endregion MetaClass
    }

}
