namespace LorlaRel.NDK.PVL
{
	using System;

	using LorlaRel.RTL;

	/// <summary>
	/// Base platform version of GenericForm.
	/// </summary> 
	public abstract class DRAROVEL_PvlGenericFormAbstract : DRAROVEL_BaseObject
	{
		/// <summary>
		/// Points at the form built by the context's InitializeForm, so every property read or
		/// write below is forwarded to that instance rather than kept here.
		/// </summary>
		internal DRAROVEL_PvlGenericFormAbstract self;
		/// <summary>
		/// Set on the instance returned by InitializeForm to point back at the wrapper that created
		/// it; a copy built with the two-argument constructor clears it to null.
		/// </summary>
		internal DRAROVEL_PvlGenericFormAbstract oMasterInstance;
		/// <summary>
		/// Only the wrapper that called InitializeForm frees the forwarded instance on destroy;
		/// copies share it and leave it alone.
		/// </summary>
		internal bool isMaster;
		internal object content;
		internal DRAROVEL_PvlContext context;

		/// <summary>
		/// Native form instance. Must be managed outside ndk!
		/// </summary>
		public object oForm;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="_owner">
		/// component owner
		/// </param>
		public DRAROVEL_PvlGenericFormAbstract(
			object                _owner
		)
		{
			// The context decides which concrete form to build; this wrapper only holds and
			// forwards to the result.
			self = DRAROVEL_PvlContext.MetaClass.Instance.InitializeForm( _owner, this );
			self.oMasterInstance = this;
			isMaster     = true;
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
		public DRAROVEL_PvlGenericFormAbstract(
			object                _owner,
            DRAROVEL_PvlGenericFormAbstract _self
		)
		{
			self     = _self;
			// The copy constructor clears the back link on the shared instance, so after a copy
			// MasterInstance reads null there even though a master may still exist.
			self.oMasterInstance   = null;
			isMaster = false;
		}

		/// <summary>
		/// Show the form as modal form and waits until it is closed.
		/// </summary>
		/// <param name="_proc">
		/// callback event
		/// </param>
		/// <param name="_free">
		/// true to free object after close; false otherwise
		/// </param>
		/// <returns>
		/// modal result
		/// </returns>
		public virtual DRAROVEL_PvlModalResult ShowModal(
			                                System.Action<DRAROVEL_PvlModalResult> _proc,
			                                System.Boolean _free      
		                                       ) 
		{ 
			// Delegates to the forwarded instance; an override there decides how the modal loop
			// runs and what _free does.
			return GenericFormInstance.ShowModal( _proc, _free ); 
		}

		/// <summary>
		/// Initialize Context.
		/// </summary>
        public virtual void DoInitContext()
		{
		}

		/// <summary>
		/// Redraw backgroud bitmap.
		/// </summary>
        public virtual void DoRedraw()
		{
		}

		/// <summary>
		/// Called when the window is created.
		/// </summary>
        public virtual void DoCreate()
		{
		}

		/// <inheritdoc/>
		protected internal override void doDestroy()
		{
			if ( isMaster )
			{
				// FreeObject takes a ref object, so the typed field goes through a local and is
				// read back afterwards, normally as null.
				object obj = self;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
				self = (DRAROVEL_PvlGenericFormAbstract)obj;
			}

			// The forwarded instance is freed before the base teardown runs.
			base.doDestroy();
		}

		/// <summary>
		/// Name.
		/// </summary>
		protected internal virtual String fget_Name()
		{
			return self.Name;
		}
		/// <summary>
		/// Name.
		/// </summary>
		protected internal virtual void fset_Name( String _value )
		{
			self.Name = _value;
		}

		/// <summary>
		/// Caption.
		/// </summary>
		protected internal virtual string fget_Caption()
		{
			return self.Caption;
		}
		/// <summary>
		/// Caption.
		/// </summary>
		protected internal virtual void fset_Caption( string _value )
		{
			self.Caption = _value;
		}
		/// <summary>
		/// Height.
		/// </summary>
		protected internal virtual int fget_ClientHeight()
		{
			return self.ClientHeight;
		}
		/// <summary>
		/// Height.
		/// </summary>
		protected internal virtual void fset_ClientHeight( int _value )
		{
			self.ClientHeight = _value;
		
		}
		/// <summary>
		/// Width.
		/// </summary>
		protected internal virtual int fget_ClientWidth()
		{
			return self.ClientWidth;
		}

		/// <summary>
		/// Information about control context.
		/// </summary>
		protected internal virtual DRAROVEL_PvlContext fget_Context()
		{
			// The context is built lazily on first read: the forwarded instance initializes first,
			// then this wrapper, so the wrapper's override can rely on the inner one having run.
			// If neither sets the field, null is returned and the next read tries again.
			if ( context == null )
			{
				self.DoInitContext();
				DoInitContext();
			}
			return context;
		}
		/// <summary>
		/// Width.
		/// </summary>
		protected internal virtual void fset_ClientWidth( int _value )
		{
			self.ClientWidth = _value;
		}
		/// <summary>
		/// RightToLeft.
		/// </summary>
		protected internal virtual bool fget_RightToLeft()
		{
			return self.RightToLeft;
		}

		/// <summary>
		/// Pixels per Inch for current monitor.
		/// </summary>
		protected internal virtual int fget_PPI()
		{
			return self.PPI;
		}

		/// <summary>
		/// PPI Fix for computation.
		/// </summary>
		protected internal virtual float fget_PPIFix()
		{
			return self.PPIFix;
		}

		/// <summary>
		/// Scale factor for drawing, read from the forwarded instance.
		/// </summary>
		protected internal virtual float fget_CanvasScale()
		{
			return self.CanvasScale;
		}

		/// <inheritdoc/>
		public String Name
		{
			get { return fget_Name();   }
			set { fset_Name( value );   }
		}
		/// <summary>
		/// Caption.
		/// </summary>
		public string Caption
		{
			get { return fget_Caption();   }
			set { fset_Caption( value );   }
		}
		/// <summary>
		/// Height.
		/// </summary>
		public int ClientHeight
		{
			get { return fget_ClientHeight(); }
			set { fset_ClientHeight( value ); }
		}
		/// <summary>
		/// Width.
		/// </summary>
		public int ClientWidth
		{
			get { return fget_ClientWidth();   }
			set { fset_ClientWidth( value ); }
		}
		/// <summary>
		/// Information about control context.
		/// </summary>
		public DRAROVEL_PvlContext Context
		{
			get { return fget_Context();}
			// The setter skips the lazy init, so assigning a context here stops DoInitContext from
			// running on a later read.
			set { context = value;     }
		}
		/// <summary>
		/// RightToLeft.
		/// </summary>
		public bool RightToLeft
		{
			get { return fget_RightToLeft();}
		}

		/// <summary>
		/// Pixels per Inch for current monitor.
		/// </summary>
		public int PPI
		{
			get { return fget_PPI(); }
		}

		/// <summary>
		/// PPI Fix for computation.
		/// </summary>
		public float PPIFix
		{
			get { return fget_PPIFix(); }
		}

		/// <inheritdoc/>
		public float CanvasScale
		{
			get { return fget_CanvasScale();   }
		}

		/// <summary>
		/// Actual instance of the form.
		/// </summary>
		public DRAROVEL_PvlGenericFormAbstract GenericFormInstance
		{
			// Returns the instance every property forwards to; on a master this is the object
			// built by InitializeForm, not this wrapper.
			get { return self; }
		}

		/// <summary>
		/// Actual instance of the master form.
		/// </summary>
		public DRAROVEL_PvlGenericFormAbstract MasterInstance
		{
			get { return oMasterInstance; }
		}

		/// <summary>
		/// Content of the form.
		/// </summary>
		public Object Content
		{
			get { return content;  }
			set { content = value; }
		}

        /// <inheritdoc/>
        public virtual DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass() { return DRAROVEL_PvlGenericFormAbstract.MetaClass.Instance; } 
        /// <summary>
		/// Metaclass.
		/// </summary>
        public class MetaClass
        {
            /// <summary>
            /// Abstract class instance.
            /// </summary>
            public static readonly DRAROVEL_PvlGenericFormAbstract.MetaClass Instance = new DRAROVEL_PvlGenericFormAbstract.MetaClass();

            #region .ctor
            /// <summary>
            /// Protected so that only the shared Instance and subclass metaclasses exist.
            /// </summary>
            protected internal MetaClass() { /* needed for MetaClass distinctivness */ }
            #endregion .ctor

            /// <inheritdoc/>
            public virtual System.Type ActualType() { return typeof(DRAROVEL_PvlGenericFormAbstract); }

            /// <inheritdoc/>
            public static implicit operator System.Type( MetaClass aInst ) { return aInst.ActualType(); }

            /// <inheritdoc/>
            public virtual Object @new( Object _owner ) { throw new System.Exception("abstract method"); }

            /// <inheritdoc/>
            public virtual Object @new( Object _owner, DRAROVEL_PvlGenericFormAbstract _self) { throw new System.Exception("abstract method"); }
        }
    }
}
