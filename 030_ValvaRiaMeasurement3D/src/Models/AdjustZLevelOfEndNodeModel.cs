/*
 * Holds the inputs for moving an end node's levels: section, node, the 3D measurement, optional
 * new cover and chamber levels, and a measured altitude for display.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;

namespace ValvaRia.Measurement3D.Models
{
    public class AdjustZLevelOfEndNodeModel
    {
        public Section Section { get; set; }
        public Node Node { get; set; }
        public TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D Measurement3D { get; set; }
        public double? NewNodeCoverLevel { get; set; }
        public double? NewNodeChamberLevel { get; set; }
        public double MeasuredAltitudeToPrint { get; set; }
    }
}
