using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    /// <summary>
    /// Measures and turns point lists.
    /// </summary>
    public static class ShapeTools
    {
        /// <summary>
        /// The length along the points in their order; 0 for fewer than two.
        /// </summary>
        public static double GetShapeLength(this IList<Point3D> points)
        {
            double length = 0;
            for (var i = 1; i < points.Count; i++)
            {
                length += (points[i] - points[i - 1]).Length;
            }
            return length;
        }

        /// <summary>
        /// The shape turned about its first point so that its first segment points along the new
        /// direction; lengths stay.
        /// </summary>
        public static List<Point3D> RotateShapeToStartDirection(this List<Point3D> points, Vector3D newStartDirection)
        {
            if (points.Count < 2)
            {
                return points.ToList();
            }

            var origin = points[0];
            return points.Select(p => origin + RotationBetween.Apply(points[1] - origin, newStartDirection, p - origin)).ToList();
        }
    }

    /// <summary>
    /// The rotation that turns one direction onto another.
    /// </summary>
    internal static class RotationBetween
    {
        /// <summary>
        /// Turns v the way that turns from onto to. Parallel directions leave v as it is;
        /// opposite ones turn it half round about the vertical (or, for vertical directions, the
        /// X axis).
        /// </summary>
        internal static Vector3D Apply(Vector3D from, Vector3D to, Vector3D v)
        {
            if (from.Length == 0 || to.Length == 0)
            {
                return v;
            }

            var angle = Vector3D.AngleBetween(from, to);
            var axis = Vector3D.CrossProduct(from, to);
            if (axis.Length < 1e-12)
            {
                if (angle < 90)
                {
                    return v;
                }
                axis = from.X == 0 && from.Y == 0 ? new Vector3D(1, 0, 0) : new Vector3D(0, 0, 1);
            }

            return v.Rotate(angle, axis);
        }
    }
}
