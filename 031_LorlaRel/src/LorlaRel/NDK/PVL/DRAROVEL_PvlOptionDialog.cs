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
    /// Platform independent control for OptionDialog form.
    /// </summary>
    public class DRAROVEL_PvlOptionDialog : DRAROVEL_PvlSystemForm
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
            /// Runs once per type, so Instance is created before first use.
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
                return typeof(DRAROVEL_PvlOptionDialog);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <returns></returns>
            public override object @new(object _owner)
            {
                // The factory path used when the form is created by its meta class.
                return new DRAROVEL_PvlOptionDialog(_owner);
            }

            /// <summary>
            /// Object creator.
            /// </summary>
            /// <param name="_owner"></param>
            /// <param name="_self"></param>
            /// <returns></returns>
            public override object @new(object _owner, DRAROVEL_PvlSystemForm _self)
            {
                // The second overload attaches an existing self form rather than starting a fresh
                // one.
                return new DRAROVEL_PvlOptionDialog(_owner, _self);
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
        public DRAROVEL_PvlOptionDialog(Object _owner)
                                    : base(_owner)

        {
            // Only this constructor records the owner as parent; the (_owner, _self) overload
            // leaves that to the base.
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
        public DRAROVEL_PvlOptionDialog(Object _owner, DRAROVEL_PvlSystemForm _self)
                                    : base(_owner, _self)
        { }
        #endregion constructor

        #region method Execute
        /// <summary>
        /// Execute the form. This call is blocking: the code will stop until modal dialog is closed.
        /// </summary>
        /// <returns>
        /// modal result
        /// </returns>
        public virtual DRAROVEL_PvlModalResult Execute()
        {
            // Blocks until the dialog is closed; every call goes to the platform form instance
            // held in oFormInstance.
            return (oFormInstance as DRAROVEL_PvlOptionDialog).Execute();
        }
        #endregion method Execute

            #region property Text

        /// <inheritdoc cref="fget_Text"/>
        protected internal virtual String fget_Text()
        {
            // If oFormInstance is not a DRAROVEL_PvlOptionDialog, the "as" cast gives null and this
            // line throws NullReferenceException.
            return (oFormInstance as DRAROVEL_PvlOptionDialog).Text;
        }

		/// <inheritdoc cref="fget_Text"/>
		protected internal virtual void fset_Text( String _value )
        {
            (oFormInstance as DRAROVEL_PvlOptionDialog).Text = _value;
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
            // Each read goes to the form instance; nothing is stored in the wrapper.
            get { return fget_Text(); }

            // The set is applied straight to the form instance, so it must exist at this point.
            set { fset_Text(value); }
        }


        #endregion property Text

        #region other methods

        /// <summary>
        /// Get the meta class of the class instance.
        /// </summary>
        /// <returns>
        /// Class of this instance.
        /// </returns>
        public override DRAROVEL_PvlSystemForm.MetaClass GetMetaClass()
        {
            // Returns the MetaClass declared here, which hides the base MetaClass through "new".
            return MetaClass.Instance ;
        }
        #endregion other methods
    }
}
