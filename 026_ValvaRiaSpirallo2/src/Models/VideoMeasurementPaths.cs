/*
 * Sets the measurement file name to video.mp4, so CrossFilePath is Output/video.cross and
 * OvalityComputationsFilePath is Output/video_cs_stats.json under RootDirectory.
 */
namespace ValvaRia.Spirallo2.Models;

public class VideoMeasurementPaths(string projectDirectory, string rootDirectory)
    : MeasurementPaths(projectDirectory, rootDirectory)
{
    public const string DefaultMeasurementFileName = "video.mp4";

    protected override string DefaultMeasurementFileNameValue => DefaultMeasurementFileName;
}
