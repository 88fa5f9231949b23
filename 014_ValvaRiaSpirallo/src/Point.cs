/*
 * Mutable value type pairing double X and Y coordinates.
 */
namespace ValvaRia.Spirallo
{
    public struct Point
    {
        public double X;
        public double Y;

        public Point(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }
    }
}
