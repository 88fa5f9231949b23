/*
 * Provides an edit control for node inspection rows that adds nothing to its generic base beyond
 * the designer container and font-based scaling.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    public class NodInspectionObjectEditDesignerControl : ObjectEditControl<NodInspRowModel>
    {
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public NodInspectionObjectEditDesignerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer container only on an explicit dispose, then lets the base class
        /// clean up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
