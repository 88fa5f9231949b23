using ValvaRia.VideoInterfaces;

namespace TORLATIX.ValvaRiaAPI.Common.VisionCapture.RIBSDeviceSharedTypes
{
    /// <summary>
    /// Capture states as grabber state flags: a device state at or above Preview shows live video
    /// (or records).
    /// </summary>
    public static class VCCaptureState
    {
        public const enmGrabberStates Preview = enmGrabberStates.LiveVideo;
    }
}
