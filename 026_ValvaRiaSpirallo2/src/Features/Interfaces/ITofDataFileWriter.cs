using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Formats TofDataPoint objects into a text representation suitable for
/// writing tofData.txt files in both realtime recording and reprocessing workflows.
/// </summary>
public interface ITofDataFileWriter
{
    /// <summary>
    /// Produces the tofData.txt text without writing it, for use when no file should be written
    /// yet.
    /// </summary>
    String BuildContent(IEnumerable<TofDataPoint> dataPoints);
    /// <summary>
    /// Writes the same formatted content that BuildContent returns to filePath.
    /// </summary>
    void WriteToFile(String filePath, IEnumerable<TofDataPoint> dataPoints);
}
