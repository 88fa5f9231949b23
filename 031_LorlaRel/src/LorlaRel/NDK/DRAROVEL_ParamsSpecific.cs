namespace LorlaRel.NDK
{
	/// <summary>
	///   Abstract class implementing basic properties and methods for all specialized paramters classes.
	/// </summary>
	public abstract class DRAROVEL_ParamsSpecific : DRAROVEL_ParamsAbstract
	{
		#region privates
		internal LorlaRel.RTL.TPersistent FParent ;

		internal LorlaRel.RTL.TPersistent FOwner ;

		internal object fget_Shape()
		{
			object a ;
			// FParent is read as a DRAROVEL_ParamsSection; any other parent type yields null from the
			// cast.
			if (FParent!=null && (FParent as DRAROVEL_ParamsSection).FShape!=null) {
				a = (FParent as DRAROVEL_ParamsSection).FShape;
			} else {
				a = null;
			}
			return a;
		}
		#endregion privates

		#region public

		/// <summary>
		///   Touch the parent too.
		/// </summary>
		public override void Touch( )
		{
			DRAROVEL_ParamsSpecific b = this;
			base.Touch();
			
			// Changes propagate upward so the whole parameter chain is marked as modified.
			if(b.Parent!=null&& b.Parent is DRAROVEL_ParamsAbstract)
				((b.Parent as DRAROVEL_ParamsAbstract)).Touch();
		}

		/// <summary>
		///   Load parameters from specified TStrings object.
		/// </summary>
		/// <param name="_str">
		///   a TStrings object where parameters are stored
		/// </param>
		public virtual void LoadFromStrings(LorlaRel.RTL.TStrings _str)
		{
			DRAROVEL_Config cfg = DRAROVEL_ConfigFactory.CreateConfig(null,"");
			try {
				// The configuration reader expects a section header before the settings, so a
				// temporary header line is inserted here and removed again once the lines are
				// copied; the caller's list ends up unchanged.
				_str.Insert(0, LorlaRel.RTL.__Global.Format("[%s]", new object[]{"LorlaRel Layer"}));
				cfg.SetStrings(_str);
				_str.Delete(0);
				cfg.SetLayer(null);

				LoadFromConfig(cfg);
			} finally {
				// The configuration is released even if loading throws.
				object o =cfg; LorlaRel.RTL.__Global.FreeObject(ref o);cfg =( DRAROVEL_Config)o;
			}

		}

		/// <summary>
		///   Save parameters to specified TStrings object.
		/// </summary>
		/// <param name="_str">
		///   a TStrings object where parameters will be stored
		/// </param>
		public virtual void SaveToStrings(LorlaRel.RTL.TStrings _str)
		{
			DRAROVEL_Config cfg = DRAROVEL_ConfigFactory.CreateConfig(null,"");
			try {
				SaveToConfig(cfg);

				cfg.GetStrings(_str);

				// The first output line is the section header written by the configuration, so it
				// is dropped to keep the saved lines symmetric with LoadFromStrings.
				if (_str.Count >0)
					_str.Delete(0);
			} finally {
				object o =cfg; LorlaRel.RTL.__Global.FreeObject(ref o);cfg =( DRAROVEL_Config)o;
			}

		}

		/// <summary>
		///   Returns a master parameter.
		/// </summary>
		/// <returns>
		///   A master parameter.
		/// </returns>
		public DRAROVEL_ParamsAbstract GetRoot()
		{
			DRAROVEL_ParamsAbstract b ;
			// The root is the first entry of the parent section's list; without one, the first
			// entry of this object's own list is used, and failing both the parent section itself,
			// which may be null.
			if(FParent!=null && (FParent as DRAROVEL_ParamsSection).FList!=null && (FParent as DRAROVEL_ParamsSection).FList.Count>0)
				b = (FParent as DRAROVEL_ParamsSection).FList[0];
			else if(FList != null && FList.Count>0)
				b = FList[0];
			else
				b = (FParent as DRAROVEL_ParamsSection);
			return b;
		}

		#endregion public

		#region properties public

		/// <summary>
		///   Parent object.
		/// </summary>
		public LorlaRel.RTL.TPersistent Parent 
		{
			get { return FParent ; }
			set { FParent = value ; }
		}

		/// <summary>
		///   Shape object.
		/// </summary>
		public object Shape 
		{
			get
			{
				DRAROVEL_ParamsSpecific me = this ;
				return me.fget_Shape() ;
			}
		}
		#endregion properties public

		#region MetaFactory
		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsSpecific.MetaClass.Instance;
		}
		#endregion MetaFactory

		protected internal DRAROVEL_ParamsSpecific() { }

		#region FactoryClass
		
		public class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
		{
			static public readonly DRAROVEL_ParamsSpecific.MetaClass Instance;
			static MetaClass()  {
				Instance = new DRAROVEL_ParamsSpecific.MetaClass();
			}

			protected internal MetaClass() { }

			public override System.Type  ActualType() {
				return typeof(DRAROVEL_ParamsSpecific);
			}

			/// <summary>
			/// This type is abstract, so the factory cannot create an instance of it.
			/// </summary>
			public override object @new() {
				throw new System.Exception("abstract method");
			}
 
		} 
		#endregion FactoryClass
	}
}
