/*
 * Holds a ToF data file path and an output path, and renders them for logs and as a quoted --tof
 * argument string.
 */
namespace ValvaRia.Spirallo;

public class SpiralloToFApiParameters : ISpiralloApiParameters
{
    public string TofDataFile { get; set; } = string.Empty;
    public string OutputPath { get; set; } = string.Empty;

    public string GetLoggerData()
    {
        return $"TofDataFile: {TofDataFile}, OutputPath: {OutputPath}";
    }

    /// <summary>
    /// Empty paths are not rejected; each becomes an empty quoted argument.
    /// </summary>
    public string GetRunParameters()
    {
        return $"--tof {SpiralloCommandLineArgument.Quote(TofDataFile)} {SpiralloCommandLineArgument.Quote(OutputPath)}";
    }
}
