namespace LorlaRel.NDK
{
	using System;
	using System.Windows.Forms;
	using LorlaRel.RTL;

	/// <summary>
	/// Abstract class for 3D renderer using Direct3D.
	/// </summary>
	public abstract class DRAROVEL_Renderer3DDirectXAbstract : DRAROVEL_Renderer3DAbstract
	{
		#region Protected

		/// <inheritdoc/>
		protected internal override void doDestroy()
		{
			base.doDestroy();
		}

		/// <inheritdoc/>
		override protected internal float reverseValue(float _value)
		{
			// Direct3D needs no change here, so the value is returned as it is.
			float result = _value; return result;
		}

		#endregion // Protected

		#region Public

		/// <summary>
		/// Constructor
		/// </summary>
		public DRAROVEL_Renderer3DDirectXAbstract()
		{
		}

		#endregion // Public

		#region DRAROVEL_Renderer3DDirectXAbstract.MetaClass

		/// <summary>
		/// Metaclass methods. Do not use directly.
		/// </summary> 
		public class MetaClass : DRAROVEL_Renderer3DAbstract.MetaClass
		{
			/// <summary>
			/// MetaClass instance
			/// </summary>
			public static readonly MetaClass Instance;

			/// <summary>
			/// Metaclass constructor
			/// </summary>
			protected internal MetaClass()
				:base()
			{
		
			}
			/// <summary>
			/// Creates the single shared instance that GetMetaClass returns.
			/// </summary>
			static MetaClass()
			{
				Instance = new MetaClass();
			}
			/// <inheritdoc/>
			public override Type ActualType()       
			{
				return typeof(DRAROVEL_Renderer3DDirectXAbstract);
			}

			#region Methods

			/// <inheritdoc/>
			public override object @new()
			{
				// This renderer is abstract, so the metaclass cannot create an instance. Only
				// metaclasses of concrete subclasses can.
				throw new Exception("abstract method");
			}

			#endregion // Methods
	
		}// class MetaClass

		#endregion // DRAROVEL_Renderer3DDirectXAbstract.MetaClass

		/// <inheritdoc/>
		public override DRAROVEL_Renderer3DAbstract.MetaClass GetMetaClass()
		{
			// Subclasses override this to return their own metaclass. Otherwise a concrete
			// renderer would report this abstract one and @new would throw.
			return DRAROVEL_Renderer3DDirectXAbstract.MetaClass.Instance;
		}
	}
}
