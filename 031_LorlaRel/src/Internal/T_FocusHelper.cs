/*
 * Puts focus in the designer form back on the control stored as Settings.FocusControl.
 * ActiveControl is assigned only when it differs, so a form whose focus is already right is left
 * untouched.
 */
using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
namespace Internal {
    internal class T_FocusHelper
    {

        public static void RestoreActiveControl()
        {
            if(LorlaRel.NDK.WinForms.__Global.Settings.DesignerForm.ActiveControl != LorlaRel.NDK.WinForms.__Global.Settings.FocusControl) 
                LorlaRel.NDK.WinForms.__Global.Settings.DesignerForm.ActiveControl= LorlaRel.NDK.WinForms.__Global.Settings.FocusControl ;
        }

        public T_FocusHelper()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }
    }
}
