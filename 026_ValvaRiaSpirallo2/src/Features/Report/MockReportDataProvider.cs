using LaserScan.Reporting.Engine.Contracts;

namespace ValvaRia.Spirallo2.Features.Report;

/// <summary>
/// Report options and scan statistics without a measurement behind them: the options come from the
/// report settings and the statistics from the scan data handed in. Without scan data there are no
/// statistics (ScanStats is null), so views show no radius values.
/// </summary>
public class MockReportDataProvider : IReportScanStats
{
    private readonly ReportSettings _settings;
    private readonly ReportDataPoint[] _scanData;
    private readonly (float MinRadius, float MaxRadius, float AvgRadius, float MinRadiusLimit, float MaxRadiusLimit) _radiusStats;

    private MockReportDataProvider(ReportSettings settings, ReportDataPoint[]? scanData)
    {
        _settings = settings ?? new ReportSettings();
        _scanData = scanData ?? Array.Empty<ReportDataPoint>();
        _radiusStats = CrossFileParser.ComputeRadiusStats(_scanData);
    }

    public static MockReportDataProvider FromSettings(ReportSettings settings, ReportDataPoint[]? scanData) => new(settings, scanData);

    public ReportSettings Settings => _settings;
    public ReportDataPoint[] ScanData => _scanData;
    public IReportScanStats? ScanStats => _scanData.Length > 0 ? this : null;

    public float MinRadiusMM => _radiusStats.MinRadius;
    public float MaxRadiusMM => _radiusStats.MaxRadius;
    public float AvgRadiusMM => _radiusStats.AvgRadius;
    public float MinRadiusScaleMM => _radiusStats.MinRadiusLimit;
    public float MaxRadiusScaleMM => _radiusStats.MaxRadiusLimit;
}
