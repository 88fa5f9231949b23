/*
 * Abstract modal form whose owner-only constructor relies on the base chain: the generic base asks
 * the context to build the shared form instance, and the internal-form base keeps it as the modal
 * instance. This constructor then runs creation on that instance and on itself. The copy
 * constructor wraps an existing instance and skips creation. MetaClass reports the type, but both
 * of its factory methods throw because the class is abstract.
 */
namespace LorlaRel.NDK.PVL
{
	using System;

	using LorlaRel.RTL;
	using LorlaRel.NDK;

	/// <summary>
	/// Platform version of ModalForm.
	/// </summary> 
	public abstract class DRAROVEL_PvlModalForm : DRAROVEL_PvlInternalFormAbstract
	{
		/// <inheritdoc/>
		public DRAROVEL_PvlModalForm(
			object                _owner
		) : base( _owner )
		{
            // The modal instance exists at this point because the base constructor set it, so its
            // creation runs before this wrapper's own DoCreate.
            modal.DoCreate();
			DoCreate() ;
		}

		/// <inheritdoc/>
		public DRAROVEL_PvlModalForm(
			object                _owner,
			DRAROVEL_PvlGenericFormAbstract _self
		) : base( _owner, _self )
		{
		}

        /// <inheritdoc/>
        public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass() { return DRAROVEL_PvlModalForm.MetaClass.Instance; } 
		/// <summary>
		/// Metaclass.
		/// </summary>
		public new class MetaClass : DRAROVEL_PvlInternalFormAbstract.MetaClass
		{
			/// <summary>
			/// Abstract class instance.
			/// </summary>
            public new static readonly DRAROVEL_PvlModalForm.MetaClass Instance = new DRAROVEL_PvlModalForm.MetaClass();

			#region .ctor
			/// <summary>
			/// Because the constructor is protected internal, outside code reaches this metaclass
			/// only through the static Instance field or a derived metaclass.
			/// </summary>
			protected internal MetaClass() { /* needed for MetaClass distinctivness */ }
			#endregion .ctor

            /// <inheritdoc/>
            public override System.Type ActualType() { return typeof(DRAROVEL_PvlModalForm); }

            /// <inheritdoc/>
            public override Object @new( Object _owner ) { throw new System.Exception("abstract method"); }

            /// <inheritdoc/>
            public override Object @new( Object _owner, DRAROVEL_PvlGenericFormAbstract _self) { throw new System.Exception("abstract method"); }
        }
	}
}
