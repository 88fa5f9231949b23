using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>The program's OK button of a dialog (its text is "OK" until the dialog sets an image).</summary>
    public class ButtonOK : Button
    {
        public ButtonOK()
        {
            Text = "OK";
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>The program's Cancel button of a dialog.</summary>
    public class ButtonCancel : Button
    {
        public ButtonCancel()
        {
            Text = "Cancel";
            DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>The button that saves a window's layout (the dialog gives it its click).</summary>
    public class ButtonSaveLayout : Button
    {
    }

    /// <summary>The button that writes a text on the video overlay (the dialog gives it its click).</summary>
    public class ButtonTextToOSD : Button
    {
    }
}
