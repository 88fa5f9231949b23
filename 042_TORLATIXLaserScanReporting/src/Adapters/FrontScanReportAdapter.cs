/*
 * Lets the report engine ask for a front view bitmap at a distance by passing the call straight to
 * the wrapped provider.
 */
using System.Drawing;
using global::LaserScan.Reporting.Engine.Contracts;
using LaserScan.Reporting;

namespace TORLATIX.LaserScan.Reporting.Adapters
{
    internal class FrontScanReportAdapter(IFrontScanProvider inner) : global::LaserScan.Reporting.Engine.Contracts.IReportFrontScanProvider
    {
        public Bitmap GetFrontView(double distanceMM) => inner.GetFrontView(distanceMM);
    }
}
