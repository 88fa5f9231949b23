using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LorlaRel.RTL;
using LorlaRel.NDK;
using static LorlaRel.RTL.__Global;
using static LorlaRel.NDK.__Global;

namespace LorlaRel.NDK.PVL {
	/// <summary>
	/// Modal dialog that reads a numeric value in spnFactor and a unit from cmbUnits. One of the
	/// Fill methods must be called before showing it, because cmbUnits starts with no items.
	/// </summary>
	public class DRAROVEL_ControlSizeForm : DRAROVEL_PvlModalForm {
		///<summary>
		///Create a caption static.
		///</summary>
		public DRAROVEL_PvlLabel lblValue ;
		///<summary>
		///Create a caption static.
		///</summary>
		public DRAROVEL_PvlLabel lblUnits ;
		///<summary>
		///Create a edit.
		///</summary>
		public DRAROVEL_PvlEdit spnFactor ;
		///<summary>
		///Create a combobox.
		///</summary>
		public DRAROVEL_PvlComboBox cmbUnits ;
		///<summary>
		///Relating to DRAROVEL_ControlSizeForm.IsRotation property.
		///</summary>
		public bool isRotation = false ;
		/// <summary>
		/// Validator bound to spnFactor. It is replaced each time Precision is set, so the range
		/// limits below are applied again on every rebuild.
		/// </summary>
		public IGIS_ValueValidator vvedtValue ;
		///<summary>
		///Set the precision of a form.
		///</summary>
		internal void GetValueValidator(
			int _precision
		) {
			// The old validator is freed before a new one is built, so setting Precision twice
			// leaves only one helper attached to spnFactor.
			object obj = vvedtValue ;
			LorlaRel.RTL.__Global.FreeObject( ref obj );
			vvedtValue = obj as IGIS_ValueValidator;
			vvedtValue = new DRAROVEL_ValueValidatorEditHelper( spnFactor) as IGIS_ValueValidator;
			vvedtValue.Precision = _precision;
			// The lower bound is -66535, not the negative of the upper bound 65535, so the
			// accepted range is not symmetric.
			vvedtValue.MinVal = (float)-66535;
			vvedtValue.MaxVal = (float)65535;
		}

		///<inheritdoc/>
		public override void DoInitForm(
			
		) {
			Caption = _rsrc(GIS_RS_CUSTOMSIZE );
			ClientHeight = 104;
			ClientWidth = 275;
			Name = "DRAROVEL_ControlSizeForm";
		}

		///<inheritdoc/>
		public override void  DoInitControls( 
		) {
			int top;
			top = Context.VMargin ;
			lblValue = new DRAROVEL_PvlLabel ( Context );
			(lblValue as DRAROVEL_PvlLabel).Place
				(115, 0, null, Context.HMargin, null, top);
			lblValue.Caption = _rsrc(GIS_RS_CUSTOMSIZE_VALUE ) ;
			// The reference is cleared before any controls exist, so the first Precision set below
			// has nothing to free.
			vvedtValue = null;
			lblUnits = new DRAROVEL_PvlLabel ( Context );
			(lblUnits as DRAROVEL_PvlLabel).Place
				(-Context.VMargin, 0, lblValue, Context.HSpace, null, top);
			lblUnits.Caption = _rsrc(GIS_RS_CUSTOMSIZE_UNITS ) ;
			// The edit row starts one label height plus LSpace below the caption row, so each
			// label stays directly above its own control.
			top = top + lblValue.Height + Context.LSpace ;
			spnFactor = new DRAROVEL_PvlEdit ( Context );
			(spnFactor as DRAROVEL_PvlEdit).Place
				(115, 0, null, Context.HMargin, null, top);
			spnFactor.TabOrder = 0 ;
			{ spnFactor.Text = "1" ; }
			( lblValue as DRAROVEL_PvlLabel ).FocusControl = spnFactor;
			cmbUnits = new DRAROVEL_PvlComboBox ( Context );
			(cmbUnits as DRAROVEL_PvlComboBox).Place
				(-Context.HMargin, 0, spnFactor, Context.HSpace, null, top);
			cmbUnits.TabOrder = 1 ;
			// Help is hidden until Execute supplies a handler. Execute sets this visibility again
			// for each call.
			btnHelp.Visible =  evnOnHelp != null ;
			btnHelp.TabOrder = 2 ;
			btnCancel.TabOrder = 4 ;
			btnOK.TabOrder = 3 ;
			// This must run after spnFactor is created, because the setter builds a validator
			// around it. It yields two decimal places until a caller sets a different value.
			Precision = 2;
			// Leaves room for two button heights below the combo box. The buttons then sit at the
			// bottom, one VMargin up from the edge.
			ClientHeight = cmbUnits.Top + cmbUnits.Height +
						  btnOK.Height*2 + Context.VMargin ;
			btnHelp.Top = ClientHeight - btnHelp.Height - Context.VMargin ;
			btnCancel.Top = btnHelp.Top ;
			btnOK.Top = btnHelp.Top ;
		}

		///<summary>
		///Add available Units to the List.
		///</summary>
		///<param name="_rotation">
		///if true then perform FillRotationUnits
		///</param>
		public void FillUnits(
			bool _rotation
		) {
			// The same dialog serves both angles and lengths. The flag records which list was
			// loaded.
			isRotation = _rotation ;
			cmbUnits.BeginUpdate();
			try {
				cmbUnits.ItemsClear();
				if (_rotation)
				{
					cmbUnits.ItemsAdd( "deg" );
					cmbUnits.ItemsAdd( "rad" );
				}
				else
				{
					cmbUnits.ItemsAdd( "px" );
					cmbUnits.ItemsAdd( "dip" );
					cmbUnits.ItemsAdd( "twips" );
					cmbUnits.ItemsAdd( "pt" );
					cmbUnits.ItemsAdd( "mm" );
					cmbUnits.ItemsAdd( "cm" );
					cmbUnits.ItemsAdd( "m" );
					cmbUnits.ItemsAdd( "km" );
					cmbUnits.ItemsAdd( "in" );
					cmbUnits.ItemsAdd( "ft" );
					cmbUnits.ItemsAdd( "yd" );
					cmbUnits.ItemsAdd( "mi" );
					cmbUnits.ItemsAdd( "nm" );
				}
				// Choosing the first item means the dialog never opens with no unit selected.
				cmbUnits.ItemIndex = 0;
			}
			finally {
				cmbUnits.EndUpdate();
			}
		}

		///<summary>
		///Add units available to use in normal maps to the List.
		///</summary>
		public void FillRealWorldUnits(
			
		) {
			isRotation = false ;
			cmbUnits.BeginUpdate();
			try {
				cmbUnits.ItemsClear();
				cmbUnits.ItemsAdd( "in" );
				cmbUnits.ItemsAdd( "ft" );
				cmbUnits.ItemsAdd( "yd" );
				cmbUnits.ItemsAdd( "mi" );
				cmbUnits.ItemsAdd( "mm" );
				cmbUnits.ItemsAdd( "cm" );
				cmbUnits.ItemsAdd( "m");
				cmbUnits.ItemsAdd( "km" );
				cmbUnits.ItemsAdd( "nm" );
				cmbUnits.ItemIndex = 0;
			}
			finally {
				cmbUnits.EndUpdate();
			}
		}

		///<summary>
		///Add units available to use in print width property.
		///</summary>
		public void FillPrintWidthUnits(
			
		) {
			isRotation = false ;
			cmbUnits.BeginUpdate();
			try {
				cmbUnits.ItemsClear();
				cmbUnits.ItemsAdd( "px" );
				cmbUnits.ItemsAdd( "twips" );
				cmbUnits.ItemsAdd( "pt" );
				cmbUnits.ItemsAdd( "mm" );
				cmbUnits.ItemsAdd( "cm" );
				cmbUnits.ItemsAdd( "in" );
				cmbUnits.ItemIndex = 0;
			}
			finally {
				cmbUnits.EndUpdate();
			}
		}

		///<summary>
		///Add units available to use in PrintFontSize property.
		///</summary>
		public void FillPrintFontSizeUnits(
			
		) {
			isRotation = false ;
			cmbUnits.BeginUpdate();
			try {
				cmbUnits.ItemsClear();
				cmbUnits.ItemsAdd( "pt" );
				cmbUnits.ItemIndex = 0;
			}
			finally {
				cmbUnits.EndUpdate();
			}
		}

		///<summary>
		///Add units available to use in Snap Factor.
		///</summary>
		public void FillSnapUnits(
			
		) {
			isRotation = false ;
			cmbUnits.BeginUpdate();
			try {
				cmbUnits.ItemsClear();
				cmbUnits.ItemsAdd( "cm" );
				cmbUnits.ItemsAdd( "mm" );
				cmbUnits.ItemsAdd( "pt" );
				cmbUnits.ItemsAdd( "in" );
				cmbUnits.ItemsAdd( "px" );
				cmbUnits.ItemIndex = 0;
			}
			finally {
				cmbUnits.EndUpdate();
			}
		}

		///<summary>
		///Show the DRAROVEL_ControlSizeForm form as dialog.
		///</summary>
		///<returns>
		///As DRAROVEL_PvlModalResult.IDOK dialog result.
		///</returns>
		public DRAROVEL_PvlModalResult Execute(
			
		) {
				// Without a close callback, the dialog runs as a blocking modal call.
				return Execute( (System.Action<DRAROVEL_PvlModalResult>)null); 
		}

		///<summary>
		///Show the DRAROVEL_ControlSizeForm form as dialog.
		///</summary>
		///<param name="_proc">
		///procedure to be called on closing dialog
		///</param>
		///<returns>
		///As DRAROVEL_PvlModalResult.IDOK dialog result.
		///</returns>
		public DRAROVEL_PvlModalResult Execute(
			System.Action<DRAROVEL_PvlModalResult> _proc
		) {
			DRAROVEL_HelpEvent _onhelp = null;

				return Execute( _onhelp , _proc); 
		}

		///<summary>
		///Show the DRAROVEL_ControlSizeForm form as dialog.
		///</summary>
		///<param name="_onhelp">
		///  own help event
		///</param>
		///<param name="_proc">
		///procedure to be called on closing dialog
		///</param>
		///<returns>
		///As DRAROVEL_PvlModalResult.IDOK dialog result.
		///</returns>
		public DRAROVEL_PvlModalResult Execute(
			DRAROVEL_HelpEvent _onhelp ,
			System.Action<DRAROVEL_PvlModalResult> _proc
		) {
			evnOnHelp = _onhelp ;
			btnHelp.Visible = evnOnHelp != null ;
			// A callback makes ShowModal run the dialog non-blocking and report the result through
			// _proc.
			return ShowModal( _proc, (_proc != null) );
		}

		///<summary>
		///Set the precision of a form.
		///</summary>
		public int Precision {
			set {
				GetValueValidator( value );
			}
		}

		///<inheritdoc/>
		public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass() {
			return MetaClass.Instance;
		}

    #region Dephi internal mechanism

     ///<summary>
		///DRAROVEL_ControlSizeFormMeta class internal type.
		///</summary>
		public new class MetaClass : DRAROVEL_PvlModalForm.MetaClass {
			
			///<summary>
			///Anchor to an instance of DRAROVEL_ControlSizeForm class.
			///</summary>
			public static readonly DRAROVEL_ControlSizeForm.MetaClass Instance
                                                = new DRAROVEL_ControlSizeForm.MetaClass();
			
			///<inheritdoc/>
			protected internal MetaClass(
				
			) :base()
			{}

			///<inheritdoc/>
			public override Type ActualType() {
				return typeof(DRAROVEL_ControlSizeForm);
			}

			///<inheritdoc/>
			public override object @new(object _owner) {
				return new DRAROVEL_ControlSizeForm(_owner);
			}

			///<inheritdoc/>
			public override object @new(object _owner, DRAROVEL_PvlGenericFormAbstract _self) {
				return new DRAROVEL_ControlSizeForm(_owner, _self);
			}
		}

		///<summary>
		///Create form as sub component.
		///</summary>
		///<param name="_owner">
		/// owner object
		///</param>
		public  DRAROVEL_ControlSizeForm(
			object _owner
		) :base (_owner)
		{
		}

		///<summary>
		///Create form as sub component.
		///</summary>
		///<param name="_owner">
		/// owner object
		/// </param>
		/// <param name="_self">
		/// PVL form
		/// </param>
		public  DRAROVEL_ControlSizeForm(
			object _owner,
			DRAROVEL_PvlGenericFormAbstract _self
		) :base (_owner, _self)
		{
		}
    #endregion Dephi internal mechanism

    }
}
