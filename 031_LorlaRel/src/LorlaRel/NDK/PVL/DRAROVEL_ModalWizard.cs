/*
 * Binds the PVL modal wizard to a WinForms window. The constructor creates a
 * gisModalWizardINTERNAL for the right owner, and the property accessors read and write that form,
 * converting client sizes with PPIFix. The form's initComponent calls the Do* overrides here in
 * turn. Each one builds its WinForms-side pieces (context, bottom buttons, page area) and then
 * hands on to WizardInstance. Button clicks also go to WizardInstance first and only then set the
 * form's DialogResult.
 */
using System;
using LorlaRel.NDK;
using LorlaRel.NDK.PVL;
using System.Windows.Forms;
using System.Drawing;


namespace LorlaRel.NDK.PVL
{
	/// <summary>
	/// Multipage modal form for PVL.
	/// </summary>
	public partial class DRAROVEL_ModalWizard : DRAROVEL_PvlModalWizard
	{
		/// <summary>
		/// Backing fields for the button getters; they stay null until DoInitButtons runs.
		/// </summary>
		internal DRAROVEL_PvlModalButton btnOKVar;
		internal DRAROVEL_PvlModalButton btnCancelVar;
		internal DRAROVEL_PvlModalButton btnHelpVar;
		internal DRAROVEL_PvlModalButton btnNextVar;
		internal DRAROVEL_PvlModalButton btnPreviousVar;
		/// <summary>
		/// Help callback: cleared in DoInitButtons and raised by btnHelpClick when set.
		/// </summary>
		internal DRAROVEL_HelpEvent evnOnHelpVar;
		internal bool bShowModalVar;
		/// <summary>
		/// Context built in DoInitContext; every button and the page area are created in it.
		/// </summary>
		internal DRAROVEL_PvlContext cxtMainVar;

		/// <inheritdoc/>
		override protected internal String fget_Name(
		 )
		{
			// Name and Caption map straight to the form's Name and Text.
			return (oForm as Internal.gisModalWizardINTERNAL).Name;
		}

		/// <inheritdoc/>
		override protected internal void fset_Name(
		  String _value
		)
		{
			(oForm as Internal.gisModalWizardINTERNAL).Name = _value;
		}

		/// <inheritdoc/>
		override protected internal String fget_Caption(
		 )
		{
			return (oForm as Internal.gisModalWizardINTERNAL).Text;
		}

		/// <inheritdoc/>
		override protected internal void fset_Caption(
		  String _value
		)
		{
			(oForm as Internal.gisModalWizardINTERNAL).Text = _value;
		}

		/// <inheritdoc/>
		override protected internal Int32 fget_ClientHeight(
		 )
		{
			return (int)LorlaRel.RTL.__Global.RoundS(
					(double)( oForm as Internal.gisModalWizardINTERNAL ).ClientSize.Height / PPIFix
			   );
		}

		/// <inheritdoc/>
		override protected internal void fset_ClientHeight(
		  Int32 _value
		)
		{
			// ClientSize is a Size struct, so it is copied, changed and assigned back as a whole.
			// The logical value is scaled to pixels, so 200 at PPIFix 1.25 gives 250.
			Internal.gisModalWizardINTERNAL form = oForm as Internal.gisModalWizardINTERNAL ;
			System.Drawing.Size s = form.ClientSize;
			s.Height = (int)LorlaRel.RTL.__Global.RoundS( _value * PPIFix );
			form.ClientSize = s;
		}

		/// <inheritdoc/>
		override protected internal Int32 fget_ClientWidth(
		 )
		{
			return (int)LorlaRel.RTL.__Global.RoundS(
					(double)( oForm as Internal.gisModalWizardINTERNAL ).ClientSize.Width / PPIFix
			   );
		}

		/// <inheritdoc/>
		override protected internal void fset_ClientWidth(
		  Int32 _value
		)
		{
			Internal.gisModalWizardINTERNAL form = oForm as Internal.gisModalWizardINTERNAL ;
			System.Drawing.Size s = form.ClientSize;
			s.Width = (int)LorlaRel.RTL.__Global.RoundS( _value * PPIFix );
			form.ClientSize = s;
		}

		/// <inheritdoc/>
		override protected internal Single fget_CanvasScale(
		 )
		{
			// Canvas scale is fixed at 1.0 here, while DPI is reported separately through PPI and
			// PPIFix.
			return 1.0f;
		}

		/// <inheritdoc/>
		override protected internal Int32 fget_PPI(
		 )
		{
			// The form's Ppi, measured in initComponent and replaced by OnDpiChanged.
			return ( oForm as Internal.gisModalWizardINTERNAL ).Ppi;
		}

		/// <inheritdoc/>
		override protected internal Single fget_PPIFix(
		 )
		{
			return ( oForm as Internal.gisModalWizardINTERNAL ).PpiFix;
		}

		/// <inheritdoc/>
		override protected internal Boolean fget_RightToLeft(
		 )
		{
			return ( ( oForm as Internal.gisModalWizardINTERNAL ).RightToLeft == System.Windows.Forms.RightToLeft.Yes ) ;
		}

		/// <inheritdoc/>
		override protected internal DRAROVEL_PvlModalButton fget_btnOK(
		 )
		{
			return btnOKVar;
		}

		/// <inheritdoc/>
		override protected internal DRAROVEL_PvlModalButton fget_btnCancel(
		 )
		{
			return btnCancelVar;
		}

		/// <inheritdoc/>
		override protected internal DRAROVEL_PvlModalButton fget_btnHelp(
		 )
		{
			return btnHelpVar;
		}

		/// <inheritdoc/>
		override protected internal DRAROVEL_PvlModalButton fget_btnNext(
		 )
		{
			return btnNextVar;
		}

		/// <inheritdoc/>
		override protected internal DRAROVEL_PvlModalButton fget_btnPrevious(
		 )
		{
			return btnPreviousVar;
		}

		/// <inheritdoc/>
		override protected internal DRAROVEL_HelpEvent fget_evnOnHelp(
		 )
		{
			return evnOnHelpVar;
		}

		override protected internal void fset_evnOnHelp(
		  DRAROVEL_HelpEvent _value
		)
		{
			evnOnHelpVar = _value;
		}

		/// <inheritdoc/>
		override public void btnOKClick(
		  object _sender
		)
		{
			// WizardInstance handles the click first. Only a visible OK button sets
			// DialogResult.OK, which closes a form shown with ShowDialog. OK starts hidden, so an
			// Enter key that clicks it early does not close the form.
			WizardInstance.btnOKClick( _sender ) ;

			if ( btnOK.Visible )
				(oForm as Internal.gisModalWizardINTERNAL).DialogResult = DialogResult.OK ;

		}

		/// <inheritdoc/>
		override public void btnCancelClick(
		  object _sender
		)
		{
			// Same order as OK: WizardInstance first, then DialogResult.Cancel only while the
			// Cancel button is visible.
			WizardInstance.btnCancelClick( _sender ) ;

			if ( btnCancel.Visible )
				(oForm as Internal.gisModalWizardINTERNAL).DialogResult = DialogResult.Cancel ;

		}

		/// <inheritdoc/>
		override public void btnHelpClick(
		  object _sender
		)
		{
			WizardInstance.btnHelpClick( _sender ) ;

			// The event gets the wizard's Name; with no handler assigned, the click does nothing
			// beyond WizardInstance.
			if ( evnOnHelpVar != null )
				evnOnHelpVar( this, new DRAROVEL_HelpEventArgs( this.Name ) ) ;

		}

		/// <inheritdoc/>
		public DRAROVEL_ModalWizard(
		  object _owner,
		  DRAROVEL_PvlGenericFormAbstract _self
		) : base( _owner, _self )
		{
			// The owning WinForms control depends on the owner's kind. An owning modal form or
			// wizard supplies its own inner form; any other owner is cast to Control, giving null
			// if it is not one. Creating the form also sets this wizard's Content to it.
			if ( _owner is DRAROVEL_PvlModalForm )
				oForm = new Internal.gisModalWizardINTERNAL( this, _self, ((_owner as DRAROVEL_PvlGenericFormAbstract).GenericFormInstance as DRAROVEL_ModalForm).oForm as Control ) ;
			else if ( _owner is DRAROVEL_PvlModalWizard )
				oForm = new Internal.gisModalWizardINTERNAL( this, _self, ((_owner as DRAROVEL_PvlModalWizard).WizardInstance as DRAROVEL_ModalWizard).oForm as Control ) ;
			else
				oForm = new Internal.gisModalWizardINTERNAL( this, _self, _owner as Control ) ;
		}

		/// <inheritdoc/>
		public override void DoInitForm()
		{
			WizardInstance.DoInitForm() ;
		}

		/// <inheritdoc/>
		public override void DoUpdateGUI(
		)
		{
			// Application.DoEvents processes pending window messages so the form can repaint
			// during long work; event handlers may run inside this call.
			Application.DoEvents() ;
		}

		/// <inheritdoc/>
		public override void DoInitContext(
		)
		{
			// Content is the gisModalWizardINTERNAL form, set by its constructor, so the context
			// is built on that window. This must run before DoInitButtons, which creates every
			// button in cxtMainVar.
			cxtMainVar = new DRAROVEL_PvlContext( Content, this ) ;
			WizardInstance.Context = cxtMainVar ;
			WizardInstance.DoInitContext() ;
		}

		/// <inheritdoc/>
		public override void DoInitButtons(
		)
		{
			btnHelpVar = new DRAROVEL_PvlModalButton( cxtMainVar ) ;
			// Help goes at the left margin on the bottom row. btnHelp reads btnHelpVar, assigned
			// on the line above, so its height is already available.
			btnHelpVar.Place( 75, 0, null, cxtMainVar.HMargin, null, this.ClientHeight
				- this.btnHelp.Height - cxtMainVar.VMargin ) ;
			btnHelpVar.Caption = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_BTN_HELP ) ;
			btnHelpVar.OnClick = btnHelpClick ;
			evnOnHelpVar = null ;

			btnCancelVar = new DRAROVEL_PvlModalButton( cxtMainVar ) ;
			btnCancelVar.Caption = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_BTN_CANCEL ) ;
			btnCancelVar.OnClick = btnCancelClick ;

			btnNextVar = new DRAROVEL_PvlModalButton( cxtMainVar ) ;
			btnNextVar.Caption = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_BTN_NEXT ) ;
			btnNextVar.Default = true ;
			btnNextVar.OnClick = btnNextClick ;

			btnPreviousVar = new DRAROVEL_PvlModalButton( cxtMainVar ) ;
			btnPreviousVar.Caption = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_BTN_PREVIOUS ) ;
			btnPreviousVar.OnClick = btnPreviousClick ;
			btnPreviousVar.Enabled = false ;

			btnOKVar = new DRAROVEL_PvlModalButton( cxtMainVar ) ;
			// fget_btnOK returns btnOKVar, so this.btnOK here is the button just built; it is set
			// up but hidden.
			this.btnOK.Caption = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_BTN_OK ) ;
			this.btnOK.Visible = false ;
			this.btnOK.OnClick = btnOKClick ;

			// Hands on to WizardInstance once all five buttons exist.
			WizardInstance.DoInitButtons() ;
		}

		/// <inheritdoc/>
		public override void DoPlaceButtons(
		)
		{
			// The buttons form a chain. Cancel is placed first, Next against Cancel and Previous
			// against Next, so each must be placed before the one that refers to it. OK is placed
			// against Cancel with the same offset as Next, so the hidden OK shares Next's slot.
			// All of them use the vertical position ClientHeight minus button height minus
			// VMargin.
			btnCancelVar.Place( 75, 0,
				null, -cxtMainVar.HMargin,
				null, this.ClientHeight - this.btnCancel.Height - cxtMainVar.VMargin
			) ;
			btnNextVar.Place( 75, 0,
				btnCancelVar, -cxtMainVar.HSpace,
				null, this.ClientHeight - this.btnCancel.Height - cxtMainVar.VMargin
			) ;
			btnPreviousVar.Place( 75, 0,
				btnNextVar, -cxtMainVar.HSpace,
				null, this.ClientHeight - this.btnCancel.Height - cxtMainVar.VMargin
			) ;
			this.btnOK.Place( 75, 0,
				this.btnCancel, -cxtMainVar.HSpace,
				null, this.ClientHeight - this.btnCancel.Height - cxtMainVar.VMargin
			) ;
			WizardInstance.DoPlaceButtons() ;
		}

		/// <inheritdoc/>
		public override void DoInitPages(
		)
		{
			WizardInstance.Pages = new DRAROVEL_PvlPages( cxtMainVar ) ;
			// The page area spans the client width less both side margins, and its second size
			// argument comes from btnNext.Top, so DoPlaceButtons must have run first.
			WizardInstance.Pages.Place( this.ClientWidth - 2 * cxtMainVar.HMargin,
				btnNext.Top - cxtMainVar.VMargin,
				null, cxtMainVar.HMargin,
				null, cxtMainVar.VMargin
			) ;
			WizardInstance.DoInitPages() ;
		}

		/// <inheritdoc/>
		public override void DoInitControls(
		)
		{
			WizardInstance.DoInitControls() ;
		}

		/// <inheritdoc/>
		public override void DoShowForm(
		)
		{
			// Focus goes to OK when it can take it, otherwise to Cancel; with OK hidden at setup,
			// Cancel gets it unless the wizard has shown OK by then.
			if ( ( btnOK.Visible ) && ( btnOK.Enabled ) )
				btnOK.SetFocus();
			else if ( ( btnCancel.Visible ) && ( btnCancel.Enabled ) )
				btnCancel.SetFocus();

			WizardInstance.DoShowForm() ;
		}

		/// <inheritdoc/>
		public override void DoCreate(
		)
		{
			(oForm as Internal.gisModalWizardINTERNAL).initComponent( false ) ;
		}

		/// <inheritdoc/>
		public override void LockWindow(
		)
		{
			(oForm as Internal.gisModalWizardINTERNAL).gisLockWindow() ;
		}

		/// <inheritdoc/>
		public override void UnlockWindow(
		)
		{
			(oForm as Internal.gisModalWizardINTERNAL).gisUnlockWindow() ;
		}

		override protected internal void doDestroy(
			)
		{
		}

		/// <inheritdoc/>
		public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass() {
			return MetaClass.Instance;
		}

		/// <inheritdoc/>
		///
		public new class MetaClass : DRAROVEL_PvlModalWizard.MetaClass
		{
			/// <summary>
			///   A singleton instance.
			/// </summary>
			public static readonly MetaClass Instance;

			protected internal MetaClass() {
			}

			static MetaClass() {
				Instance = new MetaClass();
			}

			/// <inheritdoc/>
			public override Type ActualType() {
				return typeof(DRAROVEL_ModalWizard);
			}

			/// <inheritdoc/>
			public override object @new(object _owner, DRAROVEL_PvlGenericFormAbstract _self) {
				return new DRAROVEL_ModalWizard(_owner, _self);
			}
		}

	}

} // end of namespace LorlaRel.NDK.PVL
