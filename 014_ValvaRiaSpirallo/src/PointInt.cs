/*
 * Integer coordinates used for the scaled outline drawn into bitmaps.
 */
namespace ValvaRia.Spirallo
{
    public struct PointInt
    {
        public int X;
        public int Y;

        public PointInt(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }
    }
}
