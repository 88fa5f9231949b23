/*
 * The shape kind for unconnected points: it passes MULTIPOINT to the base, so writing wraps each
 * position in parentheses.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
    public class MultiPointShape : ShapeWKT
    {
        public MultiPointShape(IEnumerable<Point3D> points, MeasurementType measurementType = MeasurementType.Unknown)
            : base(WKTType.MULTIPOINT, points, measurementType)
        {
        }
    }
}
