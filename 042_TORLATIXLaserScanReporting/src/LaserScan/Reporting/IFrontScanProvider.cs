/*
 * Produces a bitmap front view for a distance given in millimetres.
 */
using System.Drawing;

namespace LaserScan.Reporting
{
    public interface IFrontScanProvider
    {
        Bitmap GetFrontView(double distanceMM);
    }
}
