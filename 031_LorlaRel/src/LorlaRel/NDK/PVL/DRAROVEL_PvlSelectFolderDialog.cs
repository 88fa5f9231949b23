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
    /// Platform independent control for SelectFolderDialog form.
    /// </summary>
    public class DRAROVEL_PvlSelectFolderDialog : DRAROVEL_PvlSystemForm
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
                return typeof(DRAROVEL_PvlSelectFolderDialog);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <returns></returns>
            public override object @new(object _owner)
            {
                // Builds the wrapper with only an owner.
                return new DRAROVEL_PvlSelectFolderDialog(_owner);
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
                return new DRAROVEL_PvlSelectFolderDialog(_owner, _self);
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
        public DRAROVEL_PvlSelectFolderDialog(Object _owner)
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
        public DRAROVEL_PvlSelectFolderDialog(Object _owner, DRAROVEL_PvlSystemForm _self)
                                    : base(_owner, _self)
        { }
        #endregion constructor

            #region property Directory

        /// <inheritdoc cref="fget_Directory"/>
        protected internal virtual String fget_Directory()
        {
            // Read-only; it is filled by the platform form after Execute.
            return (oFormInstance as DRAROVEL_PvlSelectFolderDialog).Directory;
        }

        /// <summary>
        /// Property Directory Getter.
        /// Gives values denoting directory name.
        /// </summary>
        /// <returns></returns>
		public String Directory 
		{
			// No setter, so a starting folder cannot be set through this wrapper.
			get { return fget_Directory ( ); }
		}


        #endregion property Directory

        #region method Execute
        /// <summary>
        /// Execute the form. This call is blocking: the code will stop until modal dialog is closed.
        /// </summary>
        /// <returns>
        /// modal result
        /// </returns>
        public virtual DRAROVEL_PvlModalResult Execute()
        {
            // Blocks until the dialog closes; read Directory only after checking the result.
            return (oFormInstance as DRAROVEL_PvlSelectFolderDialog).Execute();
        }
        #endregion method Execute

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
