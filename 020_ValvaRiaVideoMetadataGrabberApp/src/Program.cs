using System;
using ValvaRia.VideoMetadataGrabber;

namespace ValvaRia.VideoMetadataGrabber.App;

/// <summary>
/// Entry point class containing the application program logic.
/// </summary>
public class Program
{
    /// <summary>
    /// Expects the input video path as the first argument; with no arguments, args[0] throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static void Main(string[] args)
    {
        string inputFile = args[0];

        H264VideoMetadataGrabber h = new H264VideoMetadataGrabber(inputFile);
        // Run must finish before SeiDataOutput is read for the index.
        h.Run();

        Console.WriteLine(IndexGenerator.Generate(h.SeiDataOutput, OutputFormat.PLAIN, TimelineStrategy.ABSOLUTE_LIST_SIMPLE));
    }    
}
