using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    public static class Calculations
    {
        /// <summary>
        /// True when the points lie within the precision (a distance in map units) of each other.
        /// </summary>
        public static bool ArePointsSimilar(Point3D point, Point3D otherPoint, double precision) =>
            (point - otherPoint).Length <= precision;
    }
}
