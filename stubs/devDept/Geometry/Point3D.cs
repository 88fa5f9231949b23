// Stand-in for devDept.Geometry: Point3D, a point in 3D space.
namespace devDept.Geometry
{
    public class Point3D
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
    }
}
