using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes
{
    public class LineStringShape : ShapeWKT, ILineShape
    {
        public LineStringShape(IEnumerable<Point3D> points, MeasurementType measurementType = MeasurementType.Unknown)
            : base(WKTType.LINESTRING, points, measurementType)
        {
        }

        /// <summary>
        /// A line through the points, or null when there are fewer than two.
        /// </summary>
        public static LineStringShape Create(IEnumerable<Point3D> points)
        {
            var list = points?.ToList();
            return list == null || list.Count < 2 ? null : new LineStringShape(list);
        }
    }
}
