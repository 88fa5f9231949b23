using System;

namespace LorlaRel.NDK.PVL
{
	public partial class DRAROVEL_ModalWizard
	{
		/// <summary>
		///   Shows the wizard window as a modal dialog over its owner and waits until it closes;
		///   the result goes to oLastModalResult (here and on the wizard) and to _proc; with
		///   _free the wizard is freed afterwards.
		/// </summary>
		public override DRAROVEL_PvlModalResult ShowModal( Action<DRAROVEL_PvlModalResult> _proc, bool _free )
		{
			var frm = oForm as Internal.gisModalWizardINTERNAL ;
			var res = DRAROVEL_Form.modalResult( frm.ShowDialog( frm.OwnerControl ) ) ;
			oLastModalResult = res ;
			if ( WizardInstance != null )
				WizardInstance.oLastModalResult = res ;
			if ( _proc != null )
				_proc( res ) ;
			if ( _free && ( MasterInstance != null ) )
				LorlaRel.RTL.__Global.FreeObject( MasterInstance ) ;
			return res ;
		}
	}
}
