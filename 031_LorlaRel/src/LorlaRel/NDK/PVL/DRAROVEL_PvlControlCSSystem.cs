using System;

using LorlaRel.RTL;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Coordinate system selection dialog.
    /// </summary>
    public class DRAROVEL_PvlControlCSSystem
            : DRAROVEL_PvlSystemForm
    {
        #region MetaClass

        /// <summary>
        /// Metaclass for the dialog: lets callers create the dialog through a type object instead
        /// of a direct constructor call.
        /// </summary>
        public new class MetaClass : DRAROVEL_PvlSystemForm.MetaClass
        {
            /// <summary>
            /// Single shared metaclass, set once by the static constructor before first use.
            /// </summary>
            public static readonly DRAROVEL_PvlControlCSSystem.MetaClass Instance;
            protected internal MetaClass()
            {
            }
            static MetaClass()
            {
                Instance = new DRAROVEL_PvlControlCSSystem.MetaClass();
            }

            #region MetaClass members

            public override Type ActualType()
            {
                return typeof(DRAROVEL_PvlControlCSSystem);
            }

            /// <summary>
            /// Builds a new dialog for the owner without a component to change.
            /// </summary>
            public override object @new(
                object _owner
            )
            {
                return new DRAROVEL_PvlControlCSSystem(_owner);
            }

            /// <summary>
            /// Builds a new dialog that stands for the given component being changed.
            /// </summary>
            public override object @new(
                object _owner,
                DRAROVEL_PvlSystemForm _self
            )
            {
                return new DRAROVEL_PvlControlCSSystem(_owner, _self);
            }

            #endregion
        }

        #endregion

        #region .ctor and property

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_owner">
        ///  owner
        /// </param>
        public DRAROVEL_PvlControlCSSystem(
            object _owner
        )
            : base(_owner)
        {
            // Only this overload stores the owner in oParent; the two-argument overload leaves it
            // to the base constructor.
            oParent = _owner;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_owner">
        ///  owner
        /// </param>
        /// <param name="_self">
        ///  currently changed component
        /// </param>
        public DRAROVEL_PvlControlCSSystem(
            object _owner,
            DRAROVEL_PvlSystemForm _self
        )
            : base(_owner, _self)
        {
        }

        /// <summary>
        /// Coordinate system of the control (if any).
        /// </summary>
        /// <returns>
        /// The coordinate system
        /// </returns>
        protected internal virtual DRAROVEL_CSCoordinateSystem fget_CS()
        {
            // Forwards to the form instance; if oFormInstance is null or not a
            // DRAROVEL_PvlControlCSSystem, the cast gives null and the call throws.
            return (oFormInstance as DRAROVEL_PvlControlCSSystem).CS;
        }

        /// <summary>
        /// Coordinate system of the control (if any).
        /// </summary>
        public DRAROVEL_CSCoordinateSystem CS
        {
            get
            {
                return fget_CS();
            }
        }
        #endregion

        #region public

        /// <summary>
        /// Execute CS selection dialog.
        /// </summary>
        /// <param name="_cs">
        ///  current coordinate system
        /// </param>
        /// <param name="_proc">
        ///  event for modal result
        /// </param>
        /// <returns>
        /// Modal result: MRCANCEL, MROK(0), MROK+1, ...
        /// </returns>
        virtual public DRAROVEL_PvlModalResult Execute(
            DRAROVEL_CSCoordinateSystem _cs,
            System.Action<DRAROVEL_PvlModalResult> _proc
        )
        {
            // Delegates to the same overload on the form instance, so the result and the callback
            // come from that object.
            return (oFormInstance as DRAROVEL_PvlControlCSSystem).Execute(_cs, _proc);
        }

        /// <summary>
        /// Execute CS selection dialog.
        /// </summary>
        /// <param name="_cs">
        ///  current coordinate system
        /// </param>
        /// <param name="_proc">
        ///  event for modal result
        /// </param>
        /// <param name="_onhelp">
        ///  event for help
        /// </param>
        /// <returns>
        /// Modal result: mrCancel, mrOk(0), mrOk+1, ...
        /// </returns>
        virtual public DRAROVEL_PvlModalResult Execute(
            DRAROVEL_CSCoordinateSystem _cs,
            DRAROVEL_HelpEvent _onhelp,
            System.Action<DRAROVEL_PvlModalResult> _proc
        )
        {
            // Same forwarding as the overload without help, with the help event passed through.
            return (oFormInstance as DRAROVEL_PvlControlCSSystem).Execute(_cs, _onhelp, _proc);
        }

        /// <summary>
        /// Overridden so factory code sees this dialog's metaclass rather than the base form's.
        /// </summary>
        public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
        {
            return DRAROVEL_PvlControlCSSystem.MetaClass.Instance;
        }

        #endregion
    } // class DRAROVEL_PvlControlCSSystem
} // namespace LorlaRel.NDK.PVL
