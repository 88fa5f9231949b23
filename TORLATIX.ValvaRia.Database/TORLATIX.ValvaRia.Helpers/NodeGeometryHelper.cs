using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.Helpers
{
    /// <summary>
    /// The shape of a node and the sections that meet at it. A node shape holds the cover point
    /// first and, for nodes with a chamber, the chamber point (at invert level) second.
    /// </summary>
    public static class NodeGeometryHelper
    {
        /// <summary>Node type of a connection: a point on a pipe, it has no chamber.</summary>
        public const string ConnectionNodeType = "CON";

        /// <summary>The sections that start at the node, not deleted.</summary>
        public static List<SECTION> GetConnectedFromSections(Guid nodePk, WCUSEREntities context)
        {
            return context.SECTION.Where(s => s.OBJ_FromNode_REF == nodePk && s.OBJ_Deleted == null).ToList();
        }

        /// <summary>The sections that end at the node, not deleted.</summary>
        public static List<SECTION> GetConnectedToSections(Guid nodePk, WCUSEREntities context)
        {
            return context.SECTION.Where(s => s.OBJ_ToNode_REF == nodePk && s.OBJ_Deleted == null).ToList();
        }

        /// <summary>
        /// Rebuilds the node shape for its type. The cover point is the shape's first point, or,
        /// when the node has no shape, the end of a connected section that touches the node (first
        /// point of a section starting there, else last point of one ending there). A connection
        /// keeps only that point; other types get the chamber point below it, depthToInvert lower
        /// (without a depth the existing chamber point stays). Without typeChanged an existing shape
        /// is returned as it is; with no point to start from the given WKT is returned.
        /// </summary>
        public static string UpdateNodeShapeWkt(string shapeWkt, double? depthToInvert, double? wallThicknessAtNode,
            double? wallThicknessAtOtherNode, string nodeType, List<SECTION> connectedFromSections,
            List<SECTION> connectedToSections, bool typeChanged)
        {
            List<Point3D> points = string.IsNullOrWhiteSpace(shapeWkt) ? new List<Point3D>() : ShapeWKT.Parse(shapeWkt).Points.ToList();
            if (points.Count > 0 && !typeChanged)
            {
                return shapeWkt;
            }

            Point3D? cover = points.Count > 0 ? points[0] : SectionEndAtNode(connectedFromSections, first: true) ?? SectionEndAtNode(connectedToSections, first: false);
            if (cover == null)
            {
                return shapeWkt;
            }

            if (string.Equals(nodeType, ConnectionNodeType, StringComparison.OrdinalIgnoreCase))
            {
                return new List<Point3D> { cover.Value }.ToWKTString(WKTType.POINT, MeasurementType.Unknown);
            }

            var rebuilt = new List<Point3D> { cover.Value };
            if (depthToInvert.HasValue)
            {
                rebuilt.Add(new Point3D(cover.Value.X, cover.Value.Y, cover.Value.Z - depthToInvert.Value));
            }
            else if (points.Count > 1)
            {
                rebuilt.Add(points[1]);
            }

            return rebuilt.ToWKTString(rebuilt.Count > 1 ? WKTType.MULTIPOINT : WKTType.POINT, MeasurementType.Unknown);
        }

        private static Point3D? SectionEndAtNode(IEnumerable<SECTION> sections, bool first)
        {
            foreach (SECTION section in sections ?? Enumerable.Empty<SECTION>())
            {
                if (string.IsNullOrWhiteSpace(section.OBJ_Shape_WKT))
                {
                    continue;
                }

                IList<Point3D> line = ShapeWKT.Parse(section.OBJ_Shape_WKT).Points;
                if (line.Count > 0)
                {
                    return first ? line.First() : line.Last();
                }
            }

            return null;
        }
    }
}
