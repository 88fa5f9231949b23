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
    /// Platform independent control for LineSymbolEditor form.
    /// </summary>
    public class DRAROVEL_PvlLineSymbolEditor : DRAROVEL_PvlSystemForm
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
                return typeof(DRAROVEL_PvlLineSymbolEditor);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <returns></returns>
            public override object @new(object _owner)
            {
                // Builds the wrapper with only an owner.
                return new DRAROVEL_PvlLineSymbolEditor(_owner);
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
                return new DRAROVEL_PvlLineSymbolEditor(_owner, _self);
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
        public DRAROVEL_PvlLineSymbolEditor(Object _owner)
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
        public DRAROVEL_PvlLineSymbolEditor(Object _owner, DRAROVEL_PvlSystemForm _self)
                                    : base(_owner, _self)
        { }
        #endregion constructor

            #region property Symbol

        /// <inheritdoc cref="fget_Symbol"/>
        protected internal virtual String fget_Symbol()
        {
            // Goes to the form instance's accessor, so the platform override handles the symbol
            // string.
            return (oFormInstance as DRAROVEL_PvlLineSymbolEditor).fget_Symbol();
        }

		/// <inheritdoc cref="fget_Symbol"/>
		protected internal virtual void fset_Symbol( String _symbol )
        {
            (oFormInstance as DRAROVEL_PvlLineSymbolEditor).fset_Symbol(_symbol);
        }

        /// <summary>
        /// Property Symbol Getter.
        /// Gives/sets symbol string.
        /// </summary>
        /// <returns>symbol</returns>
		public String Symbol
		{
			// Read after Execute to get the edited symbol.
			get { return fget_Symbol ( ); }

        // Set it before Execute so the editor opens with the starting symbol.
        set { fset_Symbol ( value ); }

		}


        #endregion property Symbol

        #region method Execute
		/// <summary>
		/// Executes the dialog.
		/// </summary>
		/// <param name="_path">path to resources</param>
        /// <param name="_proc">anonymous procedure for handling ModalResult</param>
        public virtual DRAROVEL_PvlModalResult Execute( 
								   String _path,
								   System.Action<DRAROVEL_PvlModalResult> _proc
								  )
        {
			// The result is reported through _proc and also returned.
			return (oFormInstance as DRAROVEL_PvlLineSymbolEditor).Execute(
																_path,
																_proc
																) ;
        }

		/// <summary>
		/// Executes the dialog.
		/// </summary>
		/// <param name="_path">path to resources</param>
        /// <param name="_onhelp">anonymous procedure with support URL with path suffix</param>
        /// <param name="_proc">anonymous procedure for handling ModalResult</param>
		public virtual DRAROVEL_PvlModalResult Execute( 
		                           String _path,
		                           DRAROVEL_HelpEvent _onhelp,
		                           System.Action<DRAROVEL_PvlModalResult> _proc
		                          )
		{
			// Same as the overload above, with a help handler passed on to the platform editor.
			return (oFormInstance as DRAROVEL_PvlLineSymbolEditor).Execute(
																_path,
																_onhelp,
																_proc
																) ;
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
