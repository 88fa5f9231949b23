using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    public static class Calculations
    {
        /// <summary>
        /// Depth (map units) taken for a node whose depth is not recorded.
        /// </summary>
        public const double DefaultNodeHeight = 2.0;

        /// <summary>
        /// True when the points lie within the precision (a distance in map units) of each other.
        /// </summary>
        public static bool ArePointsSimilar(Point3D point, Point3D otherPoint, double precision) =>
            (point - otherPoint).Length <= precision;
    }
}
