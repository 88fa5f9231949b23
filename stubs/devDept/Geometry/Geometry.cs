// Stand-in for devDept.Geometry: the vector, plane, rotation and triangle types the 3D view builds its scene from.
using System;

namespace devDept.Geometry
{
    public class Point2D
    {
        public Point2D(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class Vector3D
    {
        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public class Plane
    {
        /// <summary>
        /// Only the origin and normal are kept in this stub. Eyeshot's Plane also builds X and Y
        /// axes from the normal.
        /// </summary>
        public Plane(Point3D origin, Vector3D normal) { Origin = origin; AxisZ = normal; }
        public Point3D Origin { get; }
        public Vector3D AxisZ { get; }
    }

    public class Quaternion
    {
        public Quaternion(double x, double y, double z, double w) { X = x; Y = y; Z = z; W = w; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public double W { get; }

        /// <summary>Rotates a point by this (normalised) quaternion.</summary>
        public void Rotate(double x, double y, double z, out double rx, out double ry, out double rz)
        {
            double n = Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
            double qx = X / n, qy = Y / n, qz = Z / n, qw = W / n;
            double tx = 2 * (qy * z - qz * y), ty = 2 * (qz * x - qx * z), tz = 2 * (qx * y - qy * x);
            rx = x + qw * tx + (qy * tz - qz * ty);
            ry = y + qw * ty + (qz * tx - qx * tz);
            rz = z + qw * tz + (qx * ty - qy * tx);
        }
    }

    /// <summary>Identity transformation.</summary>
    public class Transformation
    {
    }

    public class IndexTriangle
    {
        public IndexTriangle(int v1, int v2, int v3) { V1 = v1; V2 = v2; V3 = v3; }
        public int V1 { get; set; }
        public int V2 { get; set; }
        public int V3 { get; set; }
    }

    public class SmoothTriangle : IndexTriangle
    {
        public SmoothTriangle(int v1, int v2, int v3) : base(v1, v2, v3) { }
    }
}
