/*
 * Presses and releases the left mouse button on a LiveVideoPictureBox that has an overlay mouse
 * object set but no video device; the test passes when neither call throws.
 */
using System.Windows.Forms;
using Xunit;
using OSDObjects = ValvaRia.VideoInterfaces.OSDObjects;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The live video picture box the video pane's overlay menu picks a mouse object for.</summary>
    public class LiveVideoPictureBoxTests
    {
        /// <summary>
        /// Subclass that makes the protected mouse handlers callable, raising them with one click
        /// at point (5, 5).
        /// </summary>
        private sealed class PressablePictureBox : LiveVideoPictureBox
        {
            public void Press(MouseButtons button) => OnMouseDown(new MouseEventArgs(button, 1, 5, 5, 0));
            public void Release(MouseButtons button) => OnMouseUp(new MouseEventArgs(button, 1, 5, 5, 0));
        }

        [Fact]
        public void AnOverlayObjectPickedFromTheMenuLetsTheLeftButtonBePressedWithoutADevice()
        {
            using (var box = new PressablePictureBox { OSDMouseObject = OSDObjects.Arrow })
            {
                box.Press(MouseButtons.Left);
                box.Release(MouseButtons.Left);
            }
        }
    }
}
