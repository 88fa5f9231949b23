using System;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using PVL = LorlaRel.NDK.PVL;

namespace lorlarel.ndk.pvl {
    /// <summary>
    ///   Preview simple for print.
    /// </summary>
    public class DRAROVEL_ControlPrintPreviewSimple : PVL.DRAROVEL_PvlControlPrintPreviewSimple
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
        public DRAROVEL_ControlPrintPreviewSimple(Object _owner, PVL.DRAROVEL_PvlSystemForm _self) : base(_owner, _self)
        {
            // Wraps the WinForms print preview; all Preview overloads delegate to this one
            // instance.
            oForm = new LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreviewSimple();
        }

        protected internal override LorlaRel.NDK.IGIS_ViewerWnd fget_GIS_Viewer()
        {
            return ((LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreviewSimple)oForm).GIS_Viewer;
        }

        /// <summary>
        /// The hard cast requires a WinForms DRAROVEL_ViewerWnd; any other IGIS_ViewerWnd
        /// implementation throws InvalidCastException, while null passes through.
        /// </summary>
        protected internal override void fset_GIS_Viewer(LorlaRel.NDK.IGIS_ViewerWnd _GIS)
        {
            ((LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreviewSimple)oForm).GIS_Viewer = (LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd)_GIS;
        }

        public override void Preview()
        {
            // A zero scale is passed in and the result the preview writes back is discarded.
            double _scale = 0;
            ((LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreviewSimple)oForm).Preview(null, "", ref _scale);
        }

        /// <summary>
        /// Passes no print manager and an empty custom page; the scale chosen in the preview is
        /// written back to the caller.
        /// </summary>
        public override void Preview(ref double _scale)
        {
            ((LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreviewSimple)oForm).Preview(null, "", ref _scale);
        }

        public override void Preview(DRAROVEL_PrintManagerAbstract _printManager)
        {
            // Same as the parameterless overload, but with the given print manager.
            double _scale = 0;
            ((LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreviewSimple)oForm).Preview(_printManager, "", ref _scale);
        }

        public override void Preview(DRAROVEL_PrintManagerAbstract _printManager, ref double _scale)
        {
            ((LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreviewSimple)oForm).Preview(_printManager, "", ref _scale);
        }

        /// <summary>
        /// Only this overload forwards a custom page; every other overload passes an empty string.
        /// </summary>
        public override void Preview(DRAROVEL_PrintManagerAbstract _printManager, string _customPage, ref double _scale)
        {
            ((LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreviewSimple)oForm).Preview(_printManager, _customPage, ref _scale);
        }

        /// <summary>
        /// Frees the wrapped preview control before the base destruction runs.
        /// </summary>
        protected internal override void doDestroy()
        {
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

        /// <summary>
        /// Singleton factory that exposes this preview to the neutral layer.
        /// </summary>
        public new class MetaClass : PVL.DRAROVEL_PvlControlPrintPreviewSimple.MetaClass
        {

            #region Constants and Variables

            /// <summary>
            ///   Singleton instance of the class.
            /// </summary>
            public static readonly DRAROVEL_ControlPrintPreviewSimple.MetaClass Instance;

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
                Instance = new DRAROVEL_ControlPrintPreviewSimple.MetaClass();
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
                return typeof(global::lorlarel.ndk.pvl.DRAROVEL_ControlPrintPreviewSimple);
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
                return new DRAROVEL_ControlPrintPreviewSimple( _owner, _self );
            }
            #endregion Public

        }
        #endregion MetaClass
    }
}
