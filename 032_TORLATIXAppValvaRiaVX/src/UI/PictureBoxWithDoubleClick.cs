using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    /// <summary>
    /// A picture box that reports clicks and double clicks like a button does (Click and
    /// DoubleClick), which the video views listen to.
    /// </summary>
    public class PictureBoxWithDoubleClick : PictureBox
    {
        public PictureBoxWithDoubleClick()
        {
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
        }
    }
}
