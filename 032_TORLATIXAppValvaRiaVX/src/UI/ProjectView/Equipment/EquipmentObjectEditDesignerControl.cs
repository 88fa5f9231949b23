/*
 * Sits between the generic list-edit base control and the equipment control. It owns a component
 * container that Dispose releases, when disposing is true, before the base cleanup runs.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Equipment
{
    public class EquipmentObjectEditDesignerControl : ListEditBaseControl<EquipmentRowModel>
    {
        private IContainer components;

        public EquipmentObjectEditDesignerControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
