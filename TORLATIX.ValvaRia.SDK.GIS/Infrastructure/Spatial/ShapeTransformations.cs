using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Spatial
{
    /// <summary>
    /// Fits a shape between a fixed end and a new position of its other end.
    /// </summary>
    public static class ShapeTransformations
    {
        /// <summary>
        /// Turns and scales the shape in place about its first point (keepStart) or its last point
        /// so that the other end lands on newEnd. With keepZ the heights of the points stay and
        /// only the plan view is fitted.
        /// </summary>
        public static void RotateAndScale(this ShapeWKT shape, bool keepStart, Point3D newEnd, bool keepZ)
        {
            var points = shape.Points;
            if (points.Count < 2)
            {
                return;
            }

            var anchor = keepStart ? points.First() : points.Last();
            var end = keepStart ? points.Last() : points.First();
            var from = end - anchor;
            var to = newEnd - anchor;
            if (keepZ)
            {
                from.Z = 0;
                to.Z = 0;
            }
            if (from.Length == 0)
            {
                return;
            }

            var scale = to.Length / from.Length;
            for (var i = 0; i < points.Count; i++)
            {
                var offset = points[i] - anchor;
                var z = points[i].Z;
                if (keepZ)
                {
                    offset.Z = 0;
                }
                var moved = anchor + RotationBetween.Apply(from, to, offset) * scale;
                points[i] = keepZ ? new Point3D(moved.X, moved.Y, z) : moved;
            }
        }
    }
}
