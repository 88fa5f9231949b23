/*
 * A mutable position whose difference with another position is a Vector3D and which moves by
 * adding or subtracting a vector. Equality compares all three coordinates exactly, and ToString
 * writes them space-separated in the invariant culture.
 */
using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension
{
    /// <summary>
    /// A position in space (map units).
    /// </summary>
    public struct Point3D : IEquatable<Point3D>
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        /// <summary>
        /// This is the displacement from b to a: (3,4,0) minus (0,0,0) is the vector (3,4,0), of
        /// length 5, which Calculations.ArePointsSimilar compares with its precision.
        /// </summary>
        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point3D operator +(Point3D p, Vector3D v) => new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);

        public static Point3D operator -(Point3D p, Vector3D v) => new Point3D(p.X - v.X, p.Y - v.Y, p.Z - v.Z);

        public static bool operator ==(Point3D a, Point3D b) => a.Equals(b);

        public static bool operator !=(Point3D a, Point3D b) => !a.Equals(b);

        /// <summary>
        /// The comparison is exact, so points 1e-12 apart are unequal; ArePointsSimilar allows a
        /// tolerance.
        /// </summary>
        public bool Equals(Point3D other) => X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);

        public override bool Equals(object obj) => obj is Point3D other && Equals(other);

        public override int GetHashCode() => (X, Y, Z).GetHashCode();

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", X, Y, Z);
    }
}
