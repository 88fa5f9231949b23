/*
 * Adds an angle, a delta and a slice index to a coloured 3D point. The constructors chain from the
 * longest to the shortest, so each value is set only by an overload that takes it and otherwise
 * stays at zero. All three fields are readonly after construction.
 */
using devDept.Geometry;

namespace TORLATIX.LaserScan.Reporting
{
    public class PipePointRGB : PointRGB
    {
        public readonly double Degree;
        public readonly double Delta;
        public readonly int Slice;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PipePointRGB(double x, double y, double z, byte red, byte green, byte blue, double degree) : base(x, y, z, red, green, blue)
        {
            Degree = degree;
        }
        public PipePointRGB(double x, double y, double z, byte red, byte green, byte blue, double degree, double delta) 
            : this(x, y, z, red, green, blue, degree)
        {
            Delta = delta;
        }
        public PipePointRGB(double x, double y, double z, byte red, byte green, byte blue, double degree, double delta, int slice) 
            : this(x, y, z, red, green, blue, degree, delta)
        {
            Slice = slice;
        }
    }
}
