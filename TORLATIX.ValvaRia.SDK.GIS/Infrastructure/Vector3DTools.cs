using System;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    /// <summary>
    /// Headings are compass degrees (0 = +Y, 90 = +X); inclinations are degrees above the
    /// horizontal.
    /// </summary>
    public static class Vector3DTools
    {
        private const double DegToRad = Math.PI / 180.0;

        /// <summary>
        /// The unit vector pointing along the heading, tilted by the inclination.
        /// </summary>
        public static Vector3D Vector3DFromAngles(double angleXY, double angleZ = 0)
        {
            var horizontal = Math.Cos(angleZ * DegToRad);
            return new Vector3D(Math.Sin(angleXY * DegToRad) * horizontal,
                                Math.Cos(angleXY * DegToRad) * horizontal,
                                Math.Sin(angleZ * DegToRad));
        }

        /// <summary>
        /// The compass heading of the vector, in [0, 360).
        /// </summary>
        public static double GetAngleXY(this Vector3D vector)
        {
            var angle = Math.Atan2(vector.X, vector.Y) / DegToRad;
            return (angle + 360.0) % 360.0;
        }

        /// <summary>
        /// The inclination of the vector; 0 for a zero vector.
        /// </summary>
        public static double GetAngleZ(this Vector3D vector)
        {
            var length = vector.Length;
            return length == 0 ? 0 : Math.Asin(vector.Z / length) / DegToRad;
        }

        /// <summary>
        /// The vector turned by the angle (degrees, right-handed) about the axis.
        /// </summary>
        public static Vector3D Rotate(this Vector3D vector, double angle, Vector3D axis)
        {
            var k = axis;
            k.Normalize();
            var theta = angle * DegToRad;
            var cos = Math.Cos(theta);
            var sin = Math.Sin(theta);
            return vector * cos + Vector3D.CrossProduct(k, vector) * sin + k * (Vector3D.DotProduct(k, vector) * (1 - cos));
        }

        /// <summary>
        /// The point reached after the distance along the horizontal direction, climbing at the
        /// inclination.
        /// </summary>
        public static Point3D AddDistanceToPoint(this Point3D point, Vector3D direction, double directionZDeg, double distance)
        {
            var horizontal = new Vector3D(direction.X, direction.Y, 0);
            horizontal.Normalize();
            var step = horizontal * (Math.Cos(directionZDeg * DegToRad) * distance)
                       + new Vector3D(0, 0, Math.Sin(directionZDeg * DegToRad) * distance);
            return point + step;
        }
    }
}
