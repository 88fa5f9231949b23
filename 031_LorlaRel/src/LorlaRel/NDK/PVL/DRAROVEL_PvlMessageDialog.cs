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
    /// Platform independent control for MessageDialog form.
    /// </summary>
    public class DRAROVEL_PvlMessageDialog : DRAROVEL_PvlSystemForm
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
                // Subclasses for info, warning and error override this to report their own type.
                return typeof(DRAROVEL_PvlMessageDialog);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <returns></returns>
            public override object @new(object _owner)
            {
                // Builds the wrapper with only an owner.
                return new DRAROVEL_PvlMessageDialog(_owner);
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
                return new DRAROVEL_PvlMessageDialog(_owner, _self);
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
        public DRAROVEL_PvlMessageDialog(Object _owner)
                                    : base(_owner)

        {
            // Only the single-argument constructor records the owner as parent.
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
        public DRAROVEL_PvlMessageDialog(Object _owner, DRAROVEL_PvlSystemForm _self)
                                    : base(_owner, _self)
        { }
        #endregion constructor

        #region method Execute
        /// <summary>
        /// Execute the form. This call is blocking: the code will stop until modal dialog is closed.
        /// </summary>
        public virtual void Execute()
        {
            (oFormInstance as DRAROVEL_PvlMessageDialog).Execute();
        }
        #endregion method Execute

            #region property Text

        /// <inheritdoc cref="fget_Text"/>
        protected internal virtual String fget_Text()
        {
            // If oFormInstance is not a DRAROVEL_PvlMessageDialog, the cast gives null and this line
            // throws.
            return (oFormInstance as DRAROVEL_PvlMessageDialog).Text;
        }

		/// <inheritdoc cref="fget_Text"/>
		protected internal virtual void fset_Text( String _value )
        {
            (oFormInstance as DRAROVEL_PvlMessageDialog).Text = _value;
        }

        /// <summary>
        /// Property Text Getter.
		/// Gives/sets the text associated with the self control.
        /// </summary>
        /// <returns>
        /// self text
        /// </returns>
        public String Text
        {
            // Forwarded to the form instance, so set it before calling Execute.
            get { return fget_Text(); }

            // The value is applied straight to the platform form.
            set { fset_Text(value); }
        }


            #endregion property Text

            #region property Title

        /// <inheritdoc cref="fget_Title"/>
        protected internal virtual String fget_Title()
        {
            // Read from the form instance each time.
            return (oFormInstance as DRAROVEL_PvlMessageDialog).Title;
        }

		/// <inheritdoc cref="fget_Title"/>
		protected internal virtual void fset_Title( String _value )
        {
            (oFormInstance as DRAROVEL_PvlMessageDialog).Title = _value;
        }

        /// <summary>
        /// Property Title Getter.
		/// Gives/sets the title of the self control.
        /// </summary>
        /// <returns>
        /// self title
        /// </returns>
        public String Title
        {
            // Forwarded to the form instance through fget_Title.
            get { return fget_Title(); }

            // Set it before Execute so the dialog opens with the intended title.
            set { fset_Title(value); }
        }


        #endregion property Title

        #region other methods

        /// <summary>
        /// Get the meta class of the class instance.
        /// </summary>
        /// <returns>
        /// Class of this instance.
        /// </returns>
        public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
        {
            // Returns the message-dialog singleton; the subclasses return their own.
            return MetaClass.Instance ;
        }
        #endregion other methods
    }
}
