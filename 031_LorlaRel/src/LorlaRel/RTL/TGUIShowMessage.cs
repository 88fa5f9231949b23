/*
 * Shows a message as a modal Windows Forms message box with an OK button and the information icon.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using Internal;
namespace LorlaRel.RTL {
    /// <summary>
    /// DRAROVEL_ShowMessage implementation
    /// </summary>
    public class TGUIShowMessage : IGUIShowMessage
    {
        public void ShowMessage( string _title, string _text)
        {
            // MessageBox.Show takes the text before the caption, so _text becomes the body and
            // _title the window title.
            MessageBox.Show
               (
                 _text,
                 _title,
                 MessageBoxButtons.OK,
                 MessageBoxIcon.Information
               );
        }

        public TGUIShowMessage()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }
    }
}
