/*
 * Keeps two child panels, which the caller assigns, sized in proportion to this panel's height and
 * stretched to its full width, and recomputes their sizes on every resize. Nothing is resized
 * until both ButtonPanel and InfoPanel have been assigned.
 */
using System;
using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
namespace Internal {
    [System.ComponentModel.ToolboxItem(false)]
    internal class T_ButtonInfoPanel : System.Windows.Forms.Panel
    {
    private System.Windows.Forms.Panel FButtonPanel;
    private System.Windows.Forms.Panel FInfoPanel;
        protected override void OnResize(System.EventArgs _e)
        { 
            if( ButtonPanel != null && InfoPanel != null ) 
            { 
                // Each height is a fixed fraction of this panel's height, rounded by RoundS. For a
                // panel 900 pixels high, the button panel becomes 185 and the info panel 271
                // pixels high. Only Size changes here, and the panels' positions are left as they
                // are.
                ButtonPanel.Size =  new System.Drawing.Size(this.Width, (int)LorlaRel.RTL.__Global.RoundS(0.20555555555555555 * this.Height));
                InfoPanel.Size =  new System.Drawing.Size(this.Width, (int)LorlaRel.RTL.__Global.RoundS(0.3011111111111111 * this.Height));
            }
        }
        public System.Windows.Forms.Panel ButtonPanel
        {
            get { return FButtonPanel; }
            set { FButtonPanel = value; }
        }
        public System.Windows.Forms.Panel InfoPanel
        {
            get { return FInfoPanel; }
            set { FInfoPanel = value; }
        }

        public T_ButtonInfoPanel()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }

    } // T_ButtonInfoPanel
}
