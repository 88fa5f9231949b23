/*
 * Print settings that a report reads and partly writes back: page and unit choices, zoom, columns
 * and rows, image toggles, mhStartName and mhEndName, flow direction, limits, video aspect and
 * laser rings. The index members and PdfReportFile are write-only, so callers can store them here
 * but cannot read them back.
 */
namespace TORLATIX.LaserScan.Reporting
{
    public interface IPrintOptions
    {
        IScanProperties ScanProperties { get; }
        bool printAllPeaks{ get; }
        bool medianAsReferenceLine { get; set; }
        bool pageA4 { get; set; }
        bool landscape { get; set; }
        bool unitMM { get; set; }
        int zoom { get; set; }
        int columns { get; set; }
        int rows { get; set; }
        bool showImgOvality { get; set; }
        bool showImgDiameter { get; set; }
        bool showImgCapacity { get; set; }
        string mhStartName { get; }
        string mhEndName { get; }
        bool inspInFlowDirection { get; }
        float VideoAspect { get; }
        float OvalityLimitPC { get; }
        float DiameterLimitPC { get; }
        float AreaLimitPC { get; }
        int zoomIndex { set; }
        int columnsIndex { set; }
        int rowsIndex { set; }
        string VideoDocumentName { get; }
        string PdfReportFile { set; }
        LaserData[] LaserData { get; }
    }
}
