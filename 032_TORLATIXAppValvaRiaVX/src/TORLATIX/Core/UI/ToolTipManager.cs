using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>Gives controls of a window their tool tips.</summary>
    public class ToolTipManager
    {
        private readonly ToolTip _toolTip = new ToolTip();

        public void Set(Control control, string text) => _toolTip.SetToolTip(control, text);
    }
}
