namespace LorlaRel.NDK.PVL
{
	using System;

	using LorlaRel.RTL;

	/// <summary>
	/// Base platform version of InternalForm.
	/// </summary> 
	public abstract class DRAROVEL_PvlInternalFormAbstract : DRAROVEL_PvlGenericFormAbstract
	{
		internal DRAROVEL_PvlInternalFormAbstract modal;

		/// <summary>
		/// Last modal result.
		/// </summary>
		public DRAROVEL_PvlModalResult oLastModalResult;

		/// <inheritdoc/>
		public DRAROVEL_PvlInternalFormAbstract(
			object                _owner
		)
		: base( _owner )
		{
			// Assumes the forwarded instance is itself an internal form; otherwise the cast throws
			// inside the constructor.
			modal = (DRAROVEL_PvlInternalFormAbstract)self;
		}

		/// <inheritdoc/>
		public DRAROVEL_PvlInternalFormAbstract(
			object                _owner,
			DRAROVEL_PvlGenericFormAbstract _self
		)
		:base( _owner, _self )
		{
			modal = (DRAROVEL_PvlInternalFormAbstract)self;
		}

		/// <summary>
		/// Event executed after OK button is clicked.
		/// Must be overriden in implementation blocks.
		/// </summary>
		/// <param name="_sender">
		/// object calling the event
		/// </param>
		public virtual void btnOKClick( System.Object _sender )
		{
			return;
		}

		/// <summary>
		/// Event executed after Cancel button is clicked.
		/// Must be overriden in implementation blocks.
		/// </summary>
		/// <param name="_sender">
		/// object calling the event
		/// </param>
		public virtual void btnCancelClick( System.Object _sender )
		{
			return;
		}

		/// <summary>
		/// Event executed after Help button is clicked.
		/// Must be overriden in implementation blocks.
		/// </summary>
		/// <param name="_sender">
		/// object calling the event
		/// </param>
		public virtual void btnHelpClick( System.Object _sender )
		{
			return;
		}

		/// <summary>
		/// Form agent.
		/// </summary>
		public DRAROVEL_PvlInternalFormAbstract ModalInstance
		{
			get { return modal; }
		}

		/// <summary>
		/// Button OK.
		/// </summary>
		protected internal virtual DRAROVEL_PvlModalButton fget_btnOK()
		{
			// Buttons are read from the forwarded instance, so a wrapper exposes whatever buttons
			// that instance created.
			return ModalInstance.btnOK;
		}
		/// <summary>
		/// Button OK.
		/// </summary>
		public DRAROVEL_PvlModalButton btnOK
		{
			get { return fget_btnOK(); }
		}

		/// <summary>
		/// Button Cancel.
		/// </summary>
		protected internal virtual DRAROVEL_PvlModalButton fget_btnCancel()
		{
			return ModalInstance.btnCancel;
		}
		/// <summary>
		/// Button Cancel.
		/// </summary>
		public DRAROVEL_PvlModalButton btnCancel
		{
			get { return fget_btnCancel(); }
		}

		/// <summary>
		/// Button Help.
		/// </summary>
		protected internal virtual DRAROVEL_PvlModalButton fget_btnHelp()
		{
			return ModalInstance.btnHelp;
		}
		/// <summary>
		/// Button Help.
		/// </summary>
		public DRAROVEL_PvlModalButton btnHelp
		{
			get { return fget_btnHelp(); }
		}

		/// <summary>
		/// Handle help events.
		/// </summary>
		protected internal virtual  DRAROVEL_HelpEvent fget_evnOnHelp()
		{
			return ModalInstance.evnOnHelp;
		}

		/// <summary>
		/// Handle help events.
		/// </summary>
		protected internal virtual void fset_evnOnHelp(
										DRAROVEL_HelpEvent _value
									)
		{
			ModalInstance.evnOnHelp = _value;
		}

		/// <summary>
		/// Handle help events.
		/// </summary>
		public DRAROVEL_HelpEvent evnOnHelp
		{
			get { return fget_evnOnHelp(); }
			set { fset_evnOnHelp(value);   }
		}

        /// <inheritdoc/>
		public virtual void DoInitForm()
		{
		}

		/// <inheritdoc/>
		public virtual void DoUpdateGUI()
		{
			// Forwards to the same method on the forwarded instance; if that is this object the
			// call recurses, so an implementation must override it.
			ModalInstance.DoUpdateGUI();
		}

        /// <inheritdoc/>
		public virtual void DoInitButtons()
		{
		}

        /// <inheritdoc/>
		public virtual void DoPlaceButtons()
		{
		}

        /// <inheritdoc/>
		public virtual void DoInitControls()
		{
		}

        /// <summary>
        /// Called when PPI is changed.
        /// </summary>
        public virtual void DoAfterPPIChanged()
        {
        }

		/// <inheritdoc/>
		public virtual void DoShowForm()
		{
		}

        /// <inheritdoc/>
		public virtual void LockWindow()
		{
			// Forwards to the forwarded instance; the same recursion rule as DoUpdateGUI applies.
			ModalInstance.LockWindow();
		}

        /// <inheritdoc/>
		public virtual void UnlockWindow()
		{
			ModalInstance.UnlockWindow();
		}

		/// <inheritdoc/>
        public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass() { return DRAROVEL_PvlInternalFormAbstract.MetaClass.Instance; } 
		/// <summary>
		/// Metaclass.
		/// </summary>
		public new  class MetaClass : DRAROVEL_PvlGenericFormAbstract.MetaClass
		{
			/// <summary>
			/// Abstract class instance.
			/// </summary>
            public new static readonly DRAROVEL_PvlInternalFormAbstract.MetaClass Instance = new DRAROVEL_PvlInternalFormAbstract.MetaClass();

			#region .ctor
			protected internal MetaClass() { /* needed for MetaClass distinctivness */ }
			#endregion .ctor

            /// <inheritdoc/>
            public override System.Type ActualType() { return typeof(DRAROVEL_PvlInternalFormAbstract); }

            /// <inheritdoc/>
            public override Object @new( Object _owner ) { throw new System.Exception("abstract method"); }

            /// <inheritdoc/>
            public override Object @new( Object _owner, DRAROVEL_PvlGenericFormAbstract _self) { throw new System.Exception("abstract method"); }
        }
	}
}
