/*
 * Gives the report engine radius statistics read live from the wrapped scan properties.
 * AvgRadiusMM maps to the source's AvgRadiusAllMM, and the other four keep their names.
 */
namespace TORLATIX.LaserScan.Reporting.Adapters
{
    internal class ScanPropertiesReportAdapter : global::LaserScan.Reporting.Engine.Contracts.IReportScanStats
    {
        private readonly IScanProperties _inner;

        public ScanPropertiesReportAdapter(IScanProperties inner) => _inner = inner;

        public float MinRadiusMM => _inner.MinRadiusMM;
        public float MaxRadiusMM => _inner.MaxRadiusMM;
        public float AvgRadiusMM => _inner.AvgRadiusAllMM;
        public float MinRadiusScaleMM => _inner.MinRadiusScaleMM;
        public float MaxRadiusScaleMM => _inner.MaxRadiusScaleMM;
    }
}
