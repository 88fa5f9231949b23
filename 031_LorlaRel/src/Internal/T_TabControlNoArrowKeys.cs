/*
 * TabControl that swallows the Left and Right arrow keys so they do not switch tabs.
 */
using LorlaRel.RTL;
using LorlaRel.NDK;
namespace Internal {
    internal class T_TabControlNoArrowKeys : System.Windows.Forms.TabControl
    {
        protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs _e)
        { 
            switch(_e.KeyCode )
            {
                case System.Windows.Forms.Keys.Left:
                case System.Windows.Forms.Keys.Right : 
                    // Handled is set before base.OnKeyDown, so KeyDown subscribers already see the
                    // key as handled and Windows Forms does not pass it on to the native control.
                    _e.Handled = true;
                    break;
            }
            base.OnKeyDown(_e);
        }

        public T_TabControlNoArrowKeys()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }
    }
}
