using System;
using System.Collections.Generic;
using System.IO;
using LaserScan.Reporting.Engine.Contracts;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Report;

/// <summary>
/// The data of the CSV export of a measurement: the measurement's video and index files, the
/// contractor and header cells and the scan data of the report data provider.
/// </summary>
public class SpiralloCsvExportDataProvider : ICsvExportDataProvider
{
    private readonly MeasurementReportDataProvider _data;
    private readonly MeasurementPaths? _paths;

    public SpiralloCsvExportDataProvider(MeasurementReportDataProvider data, MeasurementPaths? paths)
    {
        _data = data ?? throw new ArgumentNullException(nameof(data));
        _paths = paths;
    }

    public string VideoFileName => _paths?.MeasurementFilePath ?? string.Empty;

    /// <summary>
    /// The last write time of the video file, or DateTime.MinValue when there is none.
    /// </summary>
    public DateTime VideoFileDate =>
        _paths != null && File.Exists(_paths.MeasurementFilePath) ? File.GetLastWriteTime(_paths.MeasurementFilePath) : DateTime.MinValue;

    public string TimeDistanceFileName => _paths?.IndexFilePath ?? string.Empty;

    public string ContractorCompanyName => _data.CompanyName;
    public string ContractorStreet => _data.StreetAndNo;
    public string ContractorCity => _data.PlzCity;
    public string ContractorTelephone => _data.TelNumber;

    /// <summary>
    /// The contractor settings keep no fax number, so the line is left out of the export.
    /// </summary>
    public string ContractorFax => string.Empty;

    public string ContractorHomepage => _data.WebLink;

    public IReadOnlyList<(string Key, string Value)> CustomCells => new List<(string, string)>
    {
        (_data.Cell01Label, _data.Cell01Value), (_data.Cell02Label, _data.Cell02Value),
        (_data.Cell03Label, _data.Cell03Value), (_data.Cell04Label, _data.Cell04Value),
        (_data.Cell05Label, _data.Cell05Value), (_data.Cell06Label, _data.Cell06Value),
        (_data.Cell07Label, _data.Cell07Value), (_data.Cell08Label, _data.Cell08Value),
        (_data.Cell09Label, _data.Cell09Value), (_data.Cell10Label, _data.Cell10Value),
        (_data.Cell11Label, _data.Cell11Value), (_data.Cell12Label, _data.Cell12Value),
    };

    public ReportDataPoint[] ScanData => _data.ScanData;
}
