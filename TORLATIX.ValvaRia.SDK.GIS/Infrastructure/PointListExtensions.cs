using System.Collections.Generic;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    public static class PointListExtensions
    {
        /// <summary>
        /// Writes the points as WKT of the given kind.
        /// </summary>
        public static string ToWKTString(this List<Point3D> points, WKTType wktType, MeasurementType measurementType) =>
            ShapeWKT.ToWKTString(points, wktType, measurementType);
    }
}
