/*
 * A mutable vector with length, in-place normalizing, dot and cross products, the angle between
 * two vectors in degrees, and componentwise arithmetic. Points subtract to it and move by it, and
 * equality is exact on all three coordinates.
 */
using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension
{
    /// <summary>
    /// A direction and length in space.
    /// </summary>
    public struct Vector3D : IEquatable<Vector3D>
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>
        /// Scales this vector to length 1; a zero vector stays zero.
        /// </summary>
        public void Normalize()
        {
            // Length is read once before dividing because each division changes the components it
            // is computed from; (3,4,0) becomes (0.6,0.8,0).
            var length = Length;
            // Without this return, 0/0 would turn every component into NaN.
            if (length == 0)
            {
                return;
            }

            X /= length;
            Y /= length;
            Z /= length;
        }

        public static double DotProduct(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        /// <summary>
        /// (1,0,0) × (0,1,0) gives (0,0,1); swapping the arguments negates the result.
        /// </summary>
        public static Vector3D CrossProduct(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        /// <summary>
        /// Angle between the vectors in degrees, 0 to 180.
        /// </summary>
        public static double AngleBetween(Vector3D a, Vector3D b)
        {
            var lengths = a.Length * b.Length;
            // A zero vector has no direction, so 0 is returned instead of dividing by zero.
            if (lengths == 0)
            {
                return 0;
            }

            // Rounding can push the ratio just past ±1, where Math.Acos returns NaN, so it is
            // clamped; (1,0,0) and (0,1,0) give a cosine of 0 and so 90 degrees.
            var cos = Math.Max(-1, Math.Min(1, DotProduct(a, b) / lengths));
            return Math.Acos(cos) * 180 / Math.PI;
        }

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);

        public static Vector3D operator *(Vector3D a, double factor) => new Vector3D(a.X * factor, a.Y * factor, a.Z * factor);

        public static Vector3D operator *(double factor, Vector3D a) => a * factor;

        public static Vector3D operator /(Vector3D a, double divisor) => new Vector3D(a.X / divisor, a.Y / divisor, a.Z / divisor);

        public bool Equals(Vector3D other) => X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);

        public override bool Equals(object obj) => obj is Vector3D other && Equals(other);

        public override int GetHashCode() => (X, Y, Z).GetHashCode();

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", X, Y, Z);
    }
}
