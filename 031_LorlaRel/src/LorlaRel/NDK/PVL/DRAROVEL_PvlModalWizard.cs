namespace LorlaRel.NDK.PVL
{
	using System;

	using LorlaRel.NDK;
	using LorlaRel.RTL;

	/// <summary>
	/// Platform version of ModalWizard.
	/// </summary> 
	public abstract class DRAROVEL_PvlModalWizard : DRAROVEL_PvlInternalFormAbstract
	{
		internal DRAROVEL_PvlModalWizard wizard;
		internal DRAROVEL_PvlPages       pages ;

		/// <inheritdoc/>
		public DRAROVEL_PvlModalWizard(
			object                _owner
		)
		: base( _owner )
		{
			// Throws if the context built something other than a wizard for this owner.
			wizard = (DRAROVEL_PvlModalWizard)self;
			wizard.DoCreate() ;
            DoCreate();
		}

		/// <inheritdoc/>
		public DRAROVEL_PvlModalWizard(
			Object _owner,
			DRAROVEL_PvlGenericFormAbstract _self
		)
		: base( _owner, _self )
		{
			wizard = (DRAROVEL_PvlModalWizard)self;
		}

		/// <summary>
		/// Button Next.
		/// </summary>
		protected internal virtual DRAROVEL_PvlModalButton fget_btnNext()
		{
			// The as cast yields null for a non-wizard instance, which would make the field access
			// throw.
			return (GenericFormInstance as DRAROVEL_PvlModalWizard).btnNext;
		}
		/// <summary>
		/// Button Next.
		/// </summary>
		public DRAROVEL_PvlModalButton btnNext
		{
			get { return fget_btnNext(); }
		}

		/// <summary>
		/// Button Previous.
		/// </summary>
		protected internal virtual DRAROVEL_PvlModalButton fget_btnPrevious()
		{
			return (GenericFormInstance as DRAROVEL_PvlModalWizard).btnPrevious;
		}
		/// <summary>
		/// Button Previous.
		/// </summary>
		public DRAROVEL_PvlModalButton btnPrevious
		{
			get { return fget_btnPrevious(); }
		}

		/// <summary>
		/// Proceed to next page.
		/// </summary>
		/// <param name="_sender">
		/// object calling the event
		/// </param>
		protected internal void btnNextClick( System.Object _sender )
		{
			// Already on the last page: nothing to advance.
			if ( WizardInstance.Pages.IsLast() )
				return;
    
			WizardInstance.Pages.Next( btnNext );
    
			// On the last page Next hides and OK shows; on any other page the reverse, so exactly
			// one of them is visible.
			if ( WizardInstance.Pages.IsLast() )
				btnNext.Visible = false;
			else
				btnNext.Visible = true;

            if ( WizardInstance.Pages.IsLast() )
				btnOK.Visible     = true   ;
			else
				btnOK.Visible     = false  ;
    
			// Previous stays disabled on the first page.
			btnPrevious.Enabled   = WizardInstance.Pages.IsFirst() ? false : true   ;
		}

		/// <summary>
		/// Proceed to previous page.
		/// </summary>
		/// <param name="_sender">
		/// object calling the event
		/// </param>
		protected internal void btnPreviousClick( System.Object _sender )
		{
			// Already on the first page: nothing to go back to.
			if ( WizardInstance.Pages.IsFirst() )
				return;
    
			WizardInstance.Pages.Previous( btnPrevious );
    
			// Same button rules as Next, so either direction leaves the buttons consistent with
			// the page.
			if ( WizardInstance.Pages.IsLast() )
				btnNext.Visible = false;
			else
				btnNext.Visible = true;

			if ( WizardInstance.Pages.IsLast() )
				btnOK.Visible     = true   ;
			else
				btnOK.Visible     = false  ;
    
			btnPrevious.Enabled   = WizardInstance.Pages.IsFirst() ? false : true   ;
		}

		/// <summary>
		/// Initialize pages.
		/// Must be overriden in implementation blocks. Neccessary to link DRAROVEL_Pages instance.
		/// </summary>
		public virtual void DoInitPages()
		{
		}

		/// <summary>
		/// Pages table.
		/// </summary>
		public DRAROVEL_PvlPages Pages
		{
			get { return pages ; }
			set { pages = value; }
		}

		/// <summary>
		/// Actual instance of the wizard.
		/// </summary>
		public DRAROVEL_PvlModalWizard WizardInstance
		{
			get { return wizard ; }
			set { wizard = value; }
		}
        /// <inheritdoc/>
        public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass() { return DRAROVEL_PvlModalWizard.MetaClass.Instance; }
		/// <summary>
		/// Metaclass.
		/// </summary>
		public new class MetaClass : DRAROVEL_PvlInternalFormAbstract.MetaClass
		{
			/// <summary>
			/// Abstract class instance.
			/// </summary>
            public new static readonly DRAROVEL_PvlModalWizard.MetaClass Instance = new DRAROVEL_PvlModalWizard.MetaClass();

			#region .ctor
			protected internal MetaClass() { /* needed for MetaClass distinctivness */ }
			#endregion .ctor

            /// <inheritdoc/>
            public override System.Type ActualType() { return typeof(DRAROVEL_PvlModalWizard); }

            /// <inheritdoc/>
            public override Object @new( Object _owner ) { throw new System.Exception("abstract method"); }

            /// <inheritdoc/>
            public override Object @new( Object _owner, DRAROVEL_PvlGenericFormAbstract _self) { throw new System.Exception("abstract method"); }
        }
	}
}
