/*
 * Holds the start position, travel direction flag, optional direction vector and Z angle passed to
 * a 3D measurement start.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration {
    public class MeasurementStartParams {
        public Point3D StartPosition { get; set; }
        public bool IsForward { get; set; }
        public Vector3D? Direction { get; set; }
        public double DirectionZDeg { get; set; }
    }
}
