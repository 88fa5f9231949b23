// Stand-in for devDept.Geometry: PointRGB, a 3D point carrying its own colour.
namespace devDept.Geometry
{
    public class PointRGB : Point3D
    {
        public PointRGB(double x, double y, double z, byte red, byte green, byte blue)
            : base(x, y, z)
        {
            R = red;
            G = green;
            B = blue;
        }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }
    }
}
