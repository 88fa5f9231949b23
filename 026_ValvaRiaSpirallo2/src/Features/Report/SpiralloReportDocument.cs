/*
 * Build takes the scan data from the options, has the LaserScan engine lay out the report and draw
 * each page onto a white bitmap at 150 dpi, and adds every bitmap to the PrintingSystem as a page.
 * The loop ends when the engine says no page follows, or after 500 pages. The scan data kept by
 * Build is what HasEmptyScanData checks and what ExportToXlsx writes, so both follow the last
 * Build; before any Build the data is empty. ExportToXlsx writes a minimal spreadsheet package by
 * hand: five XML parts zipped together, with the sheet rows built as strings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using DevExpress.XtraPrinting;
using LaserScan.Reporting.Engine;
using LaserScan.Reporting.Engine.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace ValvaRia.Spirallo2.Features.Report;

/// <summary>
/// The laser-scan report of a measurement: Build draws every page with the LaserScan report engine
/// onto page bitmaps held by the printing system, which the preview shows and Print sends to a
/// printer.
/// </summary>
public class SpiralloReportDocument : ISpiralloReportDocument
{
    /// <summary>Page bitmaps are drawn at this resolution.</summary>
    private const float PageDpi = 150f;

    /// <summary>Guards against an engine that never reports the last page.</summary>
    private const int MaxPages = 500;

    private readonly ILogger _logger;
    private ReportDataPoint[] _scanData = Array.Empty<ReportDataPoint>();

    public SpiralloReportDocument(ILogger? logger = null)
    {
        _logger = logger ?? NullLogger.Instance;
    }

    public PrintingSystem PrintingSystem { get; } = new PrintingSystem();

    /// <summary>
    /// Also true when there are no points at all, since All over an empty array is true: before
    /// Build and after a Build without scan data.
    /// </summary>
    public bool HasEmptyScanData =>
        _scanData.All(p => p.DiameterMM == 0 && p.OvalityPC == 0 && p.AvgRadiusMM == 0 && (p.RadiiMM == null || p.RadiiMM.All(r => r == 0)));

    public void Build(IReportOptions options, IReportHeader header, IReportContractor contractor,
        IReportFrontScanProvider? frontScan, IReportSideScanProvider? sideScan = null)
    {
        if (options == null) throw new ArgumentNullException(nameof(options));
        // Stored before the empty check, so HasEmptyScanData and ExportToXlsx see this call's data
        // even when no page is drawn.
        _scanData = options.ScanData ?? Array.Empty<ReportDataPoint>();
        // The engine's graphs need at least one point; without scan data there is no report to draw
        // (HasEmptyScanData tells the view so).
        if (_scanData.Length == 0) return;

        var engine = new LaserScanReportEngine(frontScan!, _logger, sideScan);
        // Images are laid out only when a front scan provider exists and at least one image option
        // is on; CalculateLayout depends on this.
        bool hasImages = frontScan != null && (options.ShowImgOvality || options.ShowImgDiameter || options.ShowImgCapacity);
        var layout = engine.CalculateLayout(options, hasImages);
        var state = engine.BeginPrint(options, layout);

        PrintingSystem.ClearContent();
        PrintingSystem.Landscape = options.Landscape;
        // Paper in hundredths of an inch: A4 210 x 297 mm, Letter 8.5 x 11 in.
        var paper = options.PageA4 ? new Size(827, 1169) : new Size(850, 1100);
        // Landscape swaps the sides, so A4 becomes 1169 x 827.
        PrintingSystem.PageSize = options.Landscape ? new Size(paper.Height, paper.Width) : paper;

        // Millimetres to pixels at PageDpi: a 210 x 297 mm page gives 210 / 25.4 * 150 ≈ 1240.2 →
        // 1240 and 297 / 25.4 * 150 ≈ 1753.9 → 1754 pixels.
        int widthPx = (int)Math.Round(layout.PageWMM / 25.4f * PageDpi);
        int heightPx = (int)Math.Round(layout.PageHMM / 25.4f * PageDpi);
        bool more = true;
        // PrintPage answers whether another page follows. The page drawn when it answers false is
        // still added, so a one-page report gives one bitmap.
        for (int page = 0; more && page < MaxPages; page++)
        {
            // Math.Max keeps a zero-sized layout from reaching the Bitmap constructor, which
            // rejects a width or height of 0.
            var bmp = new Bitmap(Math.Max(1, widthPx), Math.Max(1, heightPx));
            // With the resolution set, the bitmap's physical size (pixels / dpi) matches the
            // layout's page size.
            bmp.SetResolution(PageDpi, PageDpi);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                more = engine.PrintPage(g, layout, state, options, header, contractor);
            }
            // The bitmap is not disposed here; it is handed to the printing system as a page.
            PrintingSystem.AddPage(bmp);
        }

        _logger.LogInformation("Report built with {PageCount} page(s).", PrintingSystem.Pages.Count);
    }

    public void Print(string printerName) => PrintingSystem.Print(printerName);

    /// <summary>
    /// Writes the scan data as one worksheet (distance, ovality, diameter, average radius, area) in
    /// the Office Open XML spreadsheet format.
    /// </summary>
    public void ExportToXlsx(string filePath)
    {
        var c = CultureInfo.InvariantCulture;
        var rows = new StringBuilder();
        // Row 1 holds the six headers as text; data point i goes into row i + 2.
        rows.Append(Row(1, new[] { "Distance (mm)", "Ovality (%)", "Diameter (mm)", "Avg. radius (mm)", "Area (%)", "Area (mm2)" }, text: true));
        for (int i = 0; i < _scanData.Length; i++)
        {
            var p = _scanData[i];
            // Invariant culture keeps the decimal point a '.', as the sheet XML needs: 12.5 is
            // written as "12.5", never "12,5".
            rows.Append(Row(i + 2, new[] { p.DistMM, p.OvalityPC, p.DiameterMM, p.AvgRadiusMM, p.AreaPC, p.AreaMM2 }.Select(v => v.ToString(c)).ToArray(), text: false));
        }

        // ZipArchiveMode.Create opens the file as a new file and fails when it already exists, so
        // an old export is deleted first.
        if (File.Exists(filePath)) File.Delete(filePath);
        using var zip = ZipFile.Open(filePath, ZipArchiveMode.Create);
        Write(zip, "[Content_Types].xml",
            "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
            "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
            "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
            "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
        Write(zip, "_rels/.rels",
            "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
            "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
        Write(zip, "xl/workbook.xml",
            "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" +
            "<sheets><sheet name=\"Scan data\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
        Write(zip, "xl/_rels/workbook.xml.rels",
            "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
            "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
        Write(zip, "xl/worksheets/sheet1.xml",
            "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" +
            rows + "</sheetData></worksheet>");
    }

    /// <summary>
    /// Text cells are inline strings, escaped so that &amp;, &lt; and &gt; cannot break the XML.
    /// Number cells carry the value as it is. Cells have no reference, so they fill columns A, B,
    /// C… in order.
    /// </summary>
    private static string Row(int index, string[] values, bool text)
    {
        var sb = new StringBuilder($"<row r=\"{index}\">");
        foreach (var v in values)
        {
            sb.Append(text
                ? $"<c t=\"inlineStr\"><is><t>{SecurityElement.Escape(v)}</t></is></c>"
                : $"<c><v>{v}</v></c>");
        }
        return sb.Append("</row>").ToString();
    }

    private static void Write(ZipArchive zip, string name, string content)
    {
        // UTF8Encoding(false) writes no byte order mark. Disposing the writer closes the entry,
        // which has to happen before the next CreateEntry, since an archive in Create mode allows
        // one open entry at a time.
        using var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false));
        writer.Write(content);
    }

    public void Dispose() => PrintingSystem.Dispose();
}
