#if NETFRAMEWORK
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.ValvaRiaCOMM_V4
{
    /// <summary>
    /// Mouse input on the live video for a device that takes it itself (QueryFeature of
    /// FUNC_FEATURE_EXTERNAL_MOUSE answers 1): each event goes to the device as that function with
    /// the position, the buttons (or the wheel's delta) and the kind of event.
    /// </summary>
    public partial class ValvaRiaCOMM
    {
        public ReturnCodes MouseDown(MouseEventArgs e, IntPtr handle) => SendMouse(e, "MouseDown", (int)e.Button);

        public ReturnCodes MouseUp(MouseEventArgs e, IntPtr handle) => SendMouse(e, "MouseUp", (int)e.Button);

        public ReturnCodes MouseMove(MouseEventArgs e, IntPtr handle) => SendMouse(e, "MouseMove", (int)e.Button);

        public ReturnCodes MouseWheel(MouseEventArgs e, IntPtr handle) => SendMouse(e, "MouseWheel", e.Delta);

        private ReturnCodes SendMouse(MouseEventArgs e, string kind, int buttonsOrDelta)
        {
            return ExecuteFunction(Functions.FUNC_FEATURE_EXTERNAL_MOUSE, e.X, e.Y, buttonsOrDelta, kind);
        }
    }
}
#endif
