using System;
using System.Windows.Forms;

namespace LorlaRel.NDK.PVL
{
    public partial class DRAROVEL_Form
    {
        /// <summary>
        /// Shows the native window: modal (bLastShowModal) waits until it closes, then reports the
        /// result to _proc; modeless reports it to _proc when the window closes. With _free the
        /// PVL form is freed once the result is reported.
        /// </summary>
        internal DRAROVEL_PvlModalResult doShow(
            Action<DRAROVEL_PvlModalResult> _proc,
            bool _free
        ) {
            var frm = (Internal.PvlFormWindowBase)oForm ;
            bFreeOnClose = _free ;

            if ( !bLastShowModal ) {
                frm.FormClosed += ( _s, _e ) => closed( modalResult( frm.DialogResult ), _proc ) ;
                frm.Show( frm.OwnerControl ) ;
                return DRAROVEL_PvlModalResult.None ;
            }

            var res = modalResult( frm.ShowDialog( frm.OwnerControl ) ) ;
            closed( res, _proc ) ;
            return res ;
        }

        private void closed( DRAROVEL_PvlModalResult _res, Action<DRAROVEL_PvlModalResult> _proc )
        {
            if ( _proc != null )
                _proc( _res ) ;
            if ( bFreeOnClose && ( MasterInstance != null ) )
                LorlaRel.RTL.__Global.FreeObject( MasterInstance ) ;
        }

        /// <summary>
        /// PVL result of a WinForms dialog result (Ignore, Retry and none give None).
        /// </summary>
        internal static DRAROVEL_PvlModalResult modalResult( DialogResult _res )
        {
            switch ( _res ) {
                case DialogResult.OK     : return DRAROVEL_PvlModalResult.OK ;
                case DialogResult.Cancel : return DRAROVEL_PvlModalResult.Cancel ;
                case DialogResult.Abort  : return DRAROVEL_PvlModalResult.Abort ;
                case DialogResult.No     : return DRAROVEL_PvlModalResult.No ;
                case DialogResult.Yes    : return DRAROVEL_PvlModalResult.Yes ;
                default                  : return DRAROVEL_PvlModalResult.None ;
            }
        }
    }
}
