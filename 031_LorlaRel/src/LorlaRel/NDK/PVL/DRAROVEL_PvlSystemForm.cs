namespace LorlaRel.NDK.PVL
{
    using System;

    using LorlaRel.RTL;

    /// <summary>
    /// Base platform version of SystemForm.
    /// </summary> 
    public abstract class DRAROVEL_PvlSystemForm : DRAROVEL_PvlBase
    {
        internal bool isMaster;

        /// <summary>
        /// Native form instance. Must be managed outside ndk!
        /// </summary>
        public object oForm;

        /// <summary>
        /// Common form code.
        /// </summary>
        protected internal object oFormInstance;

        /// <summary>
        /// Keeps the owner passed to the constructor; the copy constructor leaves it null.
        /// </summary>
        protected internal object oParent;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="_owner">
        /// component owner
        /// </param>
        public DRAROVEL_PvlSystemForm(
            object _owner
        )
        {
            oParent = _owner;
            // The context builds the shared form; this wrapper holds it only as an object.
            oFormInstance = DRAROVEL_PvlContext.MetaClass.Instance.InitializeSystemForm(_owner, this);
            // When the owner is a context the form is also added to that context's object list.
            if (_owner as DRAROVEL_PvlContext != null)
            {
                (_owner as DRAROVEL_PvlContext).oList.Add(this as DRAROVEL_PvlBase);
            }
            isMaster = true;
        }

        /// <summary>
        /// Constructor to make a copy of shared dll interface.
        /// </summary>
        /// <param name="_owner">
        /// component owner
        /// </param>
        /// <param name="_self">
        /// component instance
        /// </param>
        public DRAROVEL_PvlSystemForm(
            object _owner,
            DRAROVEL_PvlSystemForm _self
        )
        {
            // A copy only shares the given form; it skips registration and never frees it.
            oFormInstance = _self;
            isMaster = false;
        }

        /// <inheritdoc/>
        protected internal override void doDestroy()
        {
            // Only the master frees the shared form.
            if (isMaster)
                LorlaRel.RTL.__Global.FreeObject(ref oFormInstance) ;


            base.doDestroy();
        }

        /// <inheritdoc/>
        public virtual DRAROVEL_PvlSystemForm.MetaClass GetMetaClass() 
        { 
            return DRAROVEL_PvlSystemForm.MetaClass.Instance ; 
        } 
        /// <summary>
        /// Metaclass.
        /// </summary>
        public class MetaClass
        {
            /// <summary>
            /// Abstract class instance.
            /// </summary>
            public static readonly DRAROVEL_PvlSystemForm.MetaClass Instance = new DRAROVEL_PvlSystemForm.MetaClass();

            #region .ctor
            protected internal MetaClass() { /* needed for MetaClass distinctivness */ }
            #endregion .ctor

            /// <inheritdoc/>
            public virtual System.Type ActualType() { return typeof(DRAROVEL_PvlSystemForm) ; }

            /// <inheritdoc/>
            public static implicit operator System.Type( MetaClass aInst ) { return aInst.ActualType(); }

            /// <inheritdoc/>
            public virtual Object @new( Object _owner ) 
            { 
                throw new System.Exception("abstract method");
            }

            /// <inheritdoc/>
            public virtual Object @new( Object _owner, DRAROVEL_PvlSystemForm _self) 
            { 
                throw new System.Exception("abstract method");
            }
        }
    }
}
