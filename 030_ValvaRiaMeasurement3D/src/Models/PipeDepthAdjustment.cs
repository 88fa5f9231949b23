/*
 * Describes a depth change at one end of a section: the node, whether it is upstream, and optional
 * new depth, invert and chamber levels.
 */
using System;

namespace ValvaRia.Measurement3D.Models
{
    public class PipeDepthAdjustment
    {
        public Guid SectionId { get; set; }
        public bool IsUpstreamNode { get; set; }
        public double? NewDepth { get; set; }
        public double? NewInvert { get; set; }
        public Guid NodePk { get; set; }
        public double? NewChamberZ { get; set; }
        public double? NewDepthToInvert { get; set; }
    }
}
