namespace LorlaRel.NDK.PVL
{
	using System;

	using LorlaRel.RTL;

	/// <summary>
	/// Platform version of Form.
	/// </summary> 
	public class DRAROVEL_PvlForm : DRAROVEL_PvlGenericFormAbstract
	{
		internal DRAROVEL_PvlForm generic;
		internal DRAROVEL_PvlEvent evnOnClose;
		internal DRAROVEL_PvlEvent evnOnShow;

		// Check if the GIS Form is a bridge between GUI and DLL, and fixes accordingly if form not belongs to self (external instantiating)
		protected internal void checkForm()
		{
			if ( GenericFormInstance.oForm == null )
				GenericFormInstance.oForm = this.oForm ;
			else if ( oForm == null )
				oForm = GenericFormInstance.oForm ;
		}


		/// <inheritdoc/>
		public DRAROVEL_PvlForm (
			Object _owner
		) : base( _owner )
		{
			// The double cast lets a generic form reference be cast to DRAROVEL_PvlForm; it throws if
			// the context built another type.
			generic = (DRAROVEL_PvlForm)(object)self  ;
			// DoCreate runs on the forwarded instance only; this class's own DoCreate is empty.
			generic.DoCreate() ;
		}

		/// <inheritdoc/>
		public DRAROVEL_PvlForm (
			Object _owner,
			DRAROVEL_PvlGenericFormAbstract _self
		) : base( _owner, _self )
		{
		}
		/// <summary>
		/// Show the form as modal form and waits until it is closed.
		/// </summary>
		/// <returns>
		/// modal result
		/// </returns>
		public virtual DRAROVEL_PvlModalResult ShowModal
												(
												)
		{
			// No callback and no freeing after close.
			return ShowModal(null, false);
		}

		/// <summary>
		/// Show the form as nonmodal.
		/// </summary>
		/// <param name="_proc">
		/// callback event;
		/// </param>
		public virtual void Show(
									System.Action<DRAROVEL_PvlModalResult> _proc
								)
		{
			generic.Show( _proc );
		}

		/// <inheritdoc/>
		public virtual void Show(
							)
		{
			// The cast picks the callback overload instead of recursing into this one.
			Show( (System.Action<DRAROVEL_PvlModalResult>)null );
		}

		/// <summary>
		/// Close form current Form.
		/// </summary>
		public virtual void Close
												(
												)
		{
			generic.Close();
		}

        /// <inheritdoc/>
        public override void DoCreate()
		{
		}

		/// <summary>
		/// Actual instance of the form.
		/// </summary>
		public DRAROVEL_PvlForm FormInstance
		{
			get { return generic; }
			set { generic = value; }
		}

		/// <summary>
		/// OnClose event.
		/// </summary>
		public DRAROVEL_PvlEvent OnClose
		{
			get { return evnOnClose  ; }
			set { evnOnClose = value ; }
		}
		/// <summary>
		/// OnShow event.
		/// </summary>
		public DRAROVEL_PvlEvent OnShow
		{
			get { return evnOnShow  ; }
			set { evnOnShow = value ; }
		}

        /// <inheritdoc/>
        public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass() { return DRAROVEL_PvlForm.MetaClass.Instance; } 
		/// <summary>
		/// Metaclass.
		/// </summary>
		public new class MetaClass : DRAROVEL_PvlGenericFormAbstract.MetaClass
		{
			/// <summary>
			/// Class instance.
			/// </summary>
            public new static readonly DRAROVEL_PvlForm.MetaClass Instance = new DRAROVEL_PvlForm.MetaClass();

			#region .ctor
			protected internal MetaClass() { /* needed for MetaClass distinctivness */ }
			#endregion .ctor

            /// <inheritdoc/>
            public override System.Type ActualType() { return typeof(DRAROVEL_PvlForm); }

            /// <inheritdoc/>
            public override Object @new( Object _owner )
			{
                return (Object)new DRAROVEL_PvlForm( _owner );
			}

            /// <inheritdoc/>
            public override Object @new( Object _owner, DRAROVEL_PvlGenericFormAbstract _self)
			{
				return (Object)new  DRAROVEL_PvlForm( _owner, _self );
			}
        }
	}
}
