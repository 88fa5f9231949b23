/*
 * Supplies the non-generic participant base between ListEditBaseControl<ParticipantRowModel> and
 * ParticipantControl. Its designer container is released in Dispose before the base class
 * disposes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant
{
  public class ParticipantObjectEditDesignerControl : ListEditBaseControl<ParticipantRowModel>
  {
    public ParticipantObjectEditDesignerControl()
    {
      InitializeComponent();
    }

    private IContainer components;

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
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = AutoScaleMode.Font;
    }
  }
}
