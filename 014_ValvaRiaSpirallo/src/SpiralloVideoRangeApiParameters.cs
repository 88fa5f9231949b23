/*
 * Holds a VIF path and an output path, and renders them for logs and as a quoted --video-range
 * argument string.
 */
using System;

namespace ValvaRia.Spirallo;

public class SpiralloVideoRangeApiParameters : ISpiralloApiParameters
{
    public string VifPath { get; set; } = string.Empty;
    public string OutputPath { get; set; } = string.Empty;

    public string GetLoggerData()
    {
        return $"VifPath: {VifPath}, OutputPath: {OutputPath}";
    }

    public string GetRunParameters()
    {
        // If either path is null or empty, this throws before any argument string is built. The
        // log text has no such check.
        if (string.IsNullOrEmpty(VifPath) || string.IsNullOrEmpty(OutputPath))
        {
            throw new ArgumentException("Missing parameters");
        }
        return $"--video-range {SpiralloCommandLineArgument.Quote(VifPath)} {SpiralloCommandLineArgument.Quote(OutputPath)}";
    }
}
