using ADODB;
using DAO;
using Diag = System.Diagnostics;
using IO = System.IO;
using DIS = System.Data.Common;
using Cfg = System.Configuration;
using System;
using System.Data.Sql;
using LorlaRel.NDK;

namespace LorlaRel.NDK.PVL
{
    /// <summary>
    /// Platform independent control for ControlPrintPreviewSimple form.
    /// </summary>
    public class DRAROVEL_PvlControlPrintPreviewSimple : DRAROVEL_PvlSystemForm
    {
        #region newMetaClass, MetaClass

        /// <summary>
        /// Automatically created MetaClass.
        /// </summary>
        public new class MetaClass : DRAROVEL_PvlSystemForm.MetaClass
        {
            /// <summary>
            /// Instance of MetaClass class.
            /// </summary>
            public static readonly MetaClass Instance;

            /// <summary>
            /// Protected constructor.
            /// </summary>
            protected internal MetaClass() : base() { }
            /// <summary>
            /// Created once, before first use.
            /// </summary>
            static MetaClass()
            {
               Instance = new MetaClass();
            }

            /// <summary>
            /// Gets a type of base class.
            /// </summary>
            /// <returns></returns>
            public override Type ActualType()
            {
                // The type the factory below produces.
                return typeof(DRAROVEL_PvlControlPrintPreviewSimple);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <returns></returns>
            public override object @new(object _owner)
            {
                // Builds the wrapper with only an owner.
                return new DRAROVEL_PvlControlPrintPreviewSimple(_owner);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <param name="_self"></param>
            /// <returns></returns>
			public override object @new(object _owner, DRAROVEL_PvlSystemForm _self)
            {
                // Builds the wrapper around an existing self form.
                return new DRAROVEL_PvlControlPrintPreviewSimple(_owner, _self);
            }
        } // end of class MetaClass
        #endregion MetaClass

        #region constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="_owner">
        /// the owner
        /// </param>
        public DRAROVEL_PvlControlPrintPreviewSimple(Object _owner)
                                    : base(_owner)

        {
            // Only this constructor records the owner as parent.
            oParent = _owner;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="_owner">
        /// the owner
        /// </param>
        /// <param name="_self">
        /// self control
        /// </param>
        public DRAROVEL_PvlControlPrintPreviewSimple(Object _owner, DRAROVEL_PvlSystemForm _self)
                                    : base(_owner, _self)
        { }
        #endregion constructor

            #region property GIS_Viewer

        /// <inheritdoc cref="fget_GIS_Viewer"/>
        protected internal virtual IGIS_ViewerWnd fget_GIS_Viewer()
        {
            // Calls the form instance's accessor rather than its property, so the form's own
            // override of it is what runs.
            return (oFormInstance as DRAROVEL_PvlControlPrintPreviewSimple).fget_GIS_Viewer();
        }

		/// <inheritdoc cref="fget_GIS_Viewer"/>
		protected internal virtual void fset_GIS_Viewer( IGIS_ViewerWnd _GIS )
        {
            (oFormInstance as DRAROVEL_PvlControlPrintPreviewSimple).fset_GIS_Viewer(_GIS);
        }

        /// <summary>
        /// Property GIS_Viewer Getter.
        /// Gives/sets GIS engine's viewer wnd instance.
        /// </summary>
        /// <returns></returns>
		public IGIS_ViewerWnd GIS_Viewer 
		{
			// Set the viewer before calling Preview, so there is a map to show.
			get { return fget_GIS_Viewer ( ); }

		    // Forwarded to the form instance through fset_GIS_Viewer.
		    set { fset_GIS_Viewer ( value ) ;} 
		}


        #endregion property GIS_Viewer

        #region method Preview
		/// <summary>
		/// Preview. Global PrintMgr from DRAROVEL_Globals must be filled before.
		/// </summary>
		public virtual void Preview()
		{
			// The print manager is null here, so the global PrintMgr is needed; the scale starts
			// at 0 and whatever comes back is discarded.
			double scale = 0;
			(oFormInstance as DRAROVEL_PvlControlPrintPreviewSimple).Preview( null, "", ref scale ) ;
		}

		/// <summary>
		/// Preview customer size. Global PrintMgr from DRAROVEL_Globals must be filled before.
		/// </summary>
		/// <param name="_scale">Scale used for printing</param>
		public virtual void Preview(
								ref double _scale
							)
		{
			(oFormInstance as DRAROVEL_PvlControlPrintPreviewSimple).Preview( null, "", ref _scale ) ;
		}

		/// <summary>
		/// Preview customer size. Global PrintMgr from DRAROVEL_Globals must be filled before.
		/// </summary>
		/// <param name="_printManager"> Print manager class</param>
		public virtual void Preview(
								DRAROVEL_PrintManagerAbstract _printManager
							)
		{
			// A local 0 scale is passed and its result thrown away; use the ref overload to read
			// the scale back.
			double scale = 0;
			(oFormInstance as DRAROVEL_PvlControlPrintPreviewSimple).Preview( _printManager, "", ref scale ) ;
		}

		/// <summary>
		/// Preview customer size
		/// </summary>
		/// <param name="_printManager"> Print manager class</param>
		/// <param name="_scale">Scale used for printing</param>
		public virtual void Preview(
								DRAROVEL_PrintManagerAbstract _printManager,
								ref double _scale
							)
		{
			(oFormInstance as DRAROVEL_PvlControlPrintPreviewSimple).Preview( _printManager, "", ref _scale ) ;
		}

		/// <summary>
		/// Preview customer size
		/// </summary>
		/// <param name="_printManager"> Print manager class</param>
		/// <param name="_customPage">custom page to print; if empty normal page will be printed</param>
		/// <param name="_scale">Scale used for printing</param>
		public virtual void Preview(
								DRAROVEL_PrintManagerAbstract _printManager,
								String _customPage,
								ref double _scale
							)
		{
			(oFormInstance as DRAROVEL_PvlControlPrintPreviewSimple).Preview( _printManager, _customPage, ref _scale ) ;
		}
		#endregion method Preview

        #region other methods

        /// <summary>
        /// Get the meta class of the class instance.
        /// </summary>
        /// <returns>
        /// Class of this instance.
        /// </returns>
        public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
        {
            // Returns this class's MetaClass singleton.
            return MetaClass.Instance ;
        }
        #endregion other methods
    }
}
