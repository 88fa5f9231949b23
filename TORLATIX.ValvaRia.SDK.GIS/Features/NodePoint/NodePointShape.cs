/*
 * Holds a node's location as a shape of WKT type POINT, built from the given points and
 * measurement type, and hands that location back as a single point.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint
{
    /// <summary>
    /// The POINT shape of a node.
    /// </summary>
    public class NodePointShape : ShapeWKT, INodePointRetrievable
    {
        public NodePointShape(IEnumerable<Point3D> points, MeasurementType measurementType = MeasurementType.Unknown)
            : base(WKTType.POINT, points, measurementType)
        {
        }

        /// <summary>
        /// Only the first point counts, and an empty point list gives null instead of letting First
        /// throw.
        /// </summary>
        public Point3D? GetPoint() => Points.Count == 0 ? (Point3D?)null : Points.First();
    }
}
