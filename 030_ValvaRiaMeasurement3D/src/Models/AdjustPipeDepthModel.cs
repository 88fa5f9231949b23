/*
 * Carries one pipe-depth adjustment result: the section, the node to change, the nearest and
 * farthest nodes, and expected versus measured altitudes with their difference and display values.
 */
namespace ValvaRia.Measurement3D.Models
{
    public class AdjustPipeDepthModel
    {
        public Section Section { get; set; }
        public Node Node { get; set; }
        public double ExpectedPipeAltitude { get; set; }
        public double MeasuredAltitude { get; set; }
        public double VarietyBetweenMeasuredAndExpected { get; set; }
        public Node NearestNode { get; set; }
        public Node FarthestNode { get; set; }
        public double ExpectedPipeAltitudeToPrint { get; set; }
        public double MeasuredAltitudeToPrint { get; set; }
    }
}
