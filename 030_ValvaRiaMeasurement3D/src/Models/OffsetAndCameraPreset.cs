/*
 * Pairs an offset value with a camera preset value.
 */
namespace ValvaRia.Measurement3D.Models
{
    public class OffsetAndCameraPreset
    {
        public double Offset { get; set; }
        public double CameraPreset { get; set; }
    }
}
