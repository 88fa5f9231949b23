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
    /// Platform independent control for OpenSaveDialog form.
    /// </summary>
    public abstract class DRAROVEL_PvlOpenSaveDialog : DRAROVEL_PvlSystemForm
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
            /// This runs even though the class is abstract, so Instance is available to the derived
            /// meta classes.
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
                // Reports the abstract type; the concrete open and save meta classes override it.
                return typeof(DRAROVEL_PvlOpenSaveDialog);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <returns></returns>
            public override object @new(object _owner)
            {
                // The class is abstract, so it cannot be created here; use the meta class of
                // DRAROVEL_PvlOpenDialog or DRAROVEL_PvlSaveDialog instead.
                throw new Exception("abstract method");
           }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <param name="_self"></param>
            /// <returns></returns>
			public override object @new(object _owner, DRAROVEL_PvlSystemForm _self)
            {
                // Throws for the same reason as the single-argument overload.
                throw new Exception("abstract method");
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
        public DRAROVEL_PvlOpenSaveDialog(Object _owner)
                                    : base(_owner)

        {
            // Records the owner as parent; the open and save constructors both go through here.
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
        public DRAROVEL_PvlOpenSaveDialog(Object _owner, DRAROVEL_PvlSystemForm _self)
                                    : base(_owner, _self)
        { }
        #endregion constructor

		#region property Filter
					
        /// <inheritdoc cref="fget_Filter"/>
        protected internal virtual String fget_Filter()
        {
            // Works only when oFormInstance derives from this class; otherwise the cast gives null
            // and this line throws.
            return (oFormInstance as DRAROVEL_PvlOpenSaveDialog).Filter;
        }

		/// <inheritdoc cref="fget_Filter"/>
		protected internal virtual void fset_Filter( String _value )
        {
            (oFormInstance as DRAROVEL_PvlOpenSaveDialog).Filter = _value;
        }

        /// <summary>
        /// Property Filter Getter.
        /// Gives/sets control filter value.
        /// </summary>
        /// <returns>filter</returns>
		public String Filter
		{
			// The filter string is passed as is to the platform form, which decides its syntax.
			get { return fget_Filter ( ); }

        // Set it before Execute for it to apply to the dialog.
        set { fset_Filter ( value ); }

		}

		#endregion   //-- property Filter

		#region property FileName
					
        /// <inheritdoc cref="fget_FileName"/>
        protected internal virtual String fget_FileName()
        {
            // After Execute, holds the file the user picked.
            return (oFormInstance as DRAROVEL_PvlOpenSaveDialog).FileName;
        }

		/// <inheritdoc cref="fget_FileName"/>
		protected internal virtual void fset_FileName( String _value )
        {
            (oFormInstance as DRAROVEL_PvlOpenSaveDialog).FileName = _value;
        }

        /// <summary>
        /// Property FileName Getter.
        /// Gives/sets the file name.
        /// </summary>
        /// <returns>file name</returns>
		public String FileName
		{
			// Read the chosen file through this property once Execute has returned.
			get { return fget_FileName ( ); }

        // Set it before Execute to suggest a starting name.
        set { fset_FileName ( value ); }

		}

        #endregion property FileName

        #region method Execute
        /// <summary>
        /// Execute the form. This call is blocking: the code will stop until modal dialog is closed.
        /// </summary>
        /// <returns>
        /// modal result
        /// </returns>
        public virtual DRAROVEL_PvlModalResult Execute()
        {
            // Blocks until the dialog closes; check the modal result before trusting FileName.
            return (oFormInstance as DRAROVEL_PvlOpenSaveDialog).Execute();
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
            // Returns the abstract MetaClass; the derived classes override this with their own.
            return MetaClass.Instance ;
        }
        #endregion other methods
    }

    /// <summary>
    /// Platform independent control for OpenDialog form.
    /// </summary>
    public class DRAROVEL_PvlOpenDialog : DRAROVEL_PvlOpenSaveDialog
    {
        #region other methods

        /// <summary>
        /// Get the meta class of the class instance.
        /// </summary>
        /// <returns>
        /// Class of this instance.
        /// </returns>
        public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
        {
            // Here MetaClass resolves to the nested DRAROVEL_PvlOpenDialog.MetaClass, not the base
            // one.
            return MetaClass.Instance ;
        }
        #endregion other methods

        #region newMetaClass, MetaClass

        /// <summary>
        /// Automatically created MetaClass.
        /// </summary>
        public new class MetaClass : DRAROVEL_PvlOpenSaveDialog.MetaClass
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
            /// Created once for the open variant, before first use.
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
                // Reports the open type, so the factory can tell it apart from the save dialog.
                return typeof(DRAROVEL_PvlOpenDialog);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <returns></returns>
            public override object @new(object _owner)
            {
                // A concrete factory, in place of the throwing base one.
                return new DRAROVEL_PvlOpenDialog(_owner);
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
                return new DRAROVEL_PvlOpenDialog(_owner, _self);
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
        public DRAROVEL_PvlOpenDialog(Object _owner)
                                    : base(_owner)

        { }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="_owner">
        /// the owner
        /// </param>
        /// <param name="_self">
        /// self control
        /// </param>
        public DRAROVEL_PvlOpenDialog(Object _owner, DRAROVEL_PvlSystemForm _self)
                                    : base(_owner, _self)
        { }
        #endregion constructor
    }

    /// <summary>
    /// Platform independent control for SaveDialog form.
    /// </summary>
    public class DRAROVEL_PvlSaveDialog : DRAROVEL_PvlOpenSaveDialog
    {
        #region other methods

        /// <summary>
        /// Get the meta class of the class instance.
        /// </summary>
        /// <returns>
        /// Class of this instance.
        /// </returns>
        public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
        {
            // Here MetaClass resolves to the nested DRAROVEL_PvlSaveDialog.MetaClass.
            return MetaClass.Instance ;
        }
        #endregion other methods

        #region newMetaClass, MetaClass

        /// <summary>
        /// Automatically created MetaClass.
        /// </summary>
        public new class MetaClass : DRAROVEL_PvlOpenSaveDialog.MetaClass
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
            /// Created once for the save variant, before first use.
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
                // Reports the save type, so the factory can tell it apart from the open dialog.
                return typeof(DRAROVEL_PvlSaveDialog);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <returns></returns>
            public override object @new(object _owner)
            {
                // A concrete factory, in place of the throwing base one.
                return new DRAROVEL_PvlSaveDialog(_owner);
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
                return new DRAROVEL_PvlSaveDialog(_owner, _self);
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
        public DRAROVEL_PvlSaveDialog(Object _owner)
                                    : base(_owner)

        { }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="_owner">
        /// the owner
        /// </param>
        /// <param name="_self">
        /// self control
        /// </param>
        public DRAROVEL_PvlSaveDialog(Object _owner, DRAROVEL_PvlSystemForm _self)
                                    : base(_owner, _self)
        { }
        #endregion constructor
    }
}
