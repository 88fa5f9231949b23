/*
 * Snapshots cover, chamber and invert levels of an upper and a lower node, plus a section's depths
 * at both ends, copied from the given node or section.
 */
namespace ValvaRia.Measurement3D.Models
{
    internal class NodesDepths
    {
        public double? UpperNodeCoverZ { get; set; }
        public double? UpperNodeChamberZ { get; set; }
        public double? LowerNodeCoverZ { get; set; }
        public double? LowerNodeChamberZ { get; set; }
        public double? UpperNodeInvertLevel { get; set; }
        public double? LowerNodeInvertLevel { get; set; }
        public double? SectionFromNodeDepth { get; set; }
        public double? SectionToNodeDepth { get; set; }

        public void UpdateUpperNode(Node node)
        {
            // A null node sets all three upper values to null rather than keeping the old ones;
            // the other two update methods behave the same way.
            UpperNodeCoverZ = node?.CoverZ;
            UpperNodeChamberZ = node?.ChamberZ;
            UpperNodeInvertLevel = node?.InvertLevel;
        }

        public void UpdateLowerNode(Node node)
        {
            LowerNodeCoverZ = node?.CoverZ;
            LowerNodeChamberZ = node?.ChamberZ;
            LowerNodeInvertLevel = node?.InvertLevel;
        }

        public void UpdateSection(Section section)
        {
            SectionFromNodeDepth = section?.FromNodeDepth;
            SectionToNodeDepth = section?.ToNodeDepth;
        }
    }
}
