namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Provides paths for measurement artifacts and supporting data.
/// </summary>
public abstract class MeasurementPaths
{
    /// <summary>
    /// Paths for one measurement. Subclasses supply only the measurement file name, and every other
    /// path derives from the two root directories.
    /// </summary>
    public const string DefaultVIFFileExtension = ".txt";
    public const string DefaultVIFFileName = "video.txt";
    private const string CrossFileSuffix = ".cross";
    private const string OvalityComputationsSuffix = "_cs_stats.json";

    /// <summary>
    /// The base directory for project data.
    /// </summary>
    public string ProjectDirectory { get; }

    /// <summary>
    /// The root directory for a measurement (typically the concats directory for video).
    /// </summary>
    public string RootDirectory { get; }

    /// <summary>
    /// The directory that stores component video files used to build a measurement.
    /// </summary>
    public string VideoSecDirectory => Path.Combine(ProjectDirectory, "Video", "Sec");

    /// <summary>
    /// The output directory for computed artifacts (e.g., *.cross files).
    /// </summary>
    public string OutputDirectory => Path.Combine(RootDirectory, "Output");

    /// <summary>
    /// The report data directory (e.g., reportsData.txt).
    /// </summary>
    public string ReportsDataDirectory => Path.Combine(RootDirectory, "ReportsData");

    /// <summary>
    /// The measurement data file path (name is per-subclass).
    /// </summary>
    public string MeasurementFilePath => Path.Combine(RootDirectory, DefaultMeasurementFileNameValue);

    /// <summary>
    /// The index file for measurement data.
    /// </summary>
    public string IndexFilePath => Path.Combine(RootDirectory, DefaultVIFFileName);

    /// <summary>
    /// The measurement data file path relative to the project root.
    /// </summary>
    public string VideoFileRelativePath => Path.GetRelativePath(ProjectDirectory, MeasurementFilePath);

    /// <summary>
    /// The index file path relative to the project root.
    /// </summary>
    public string IndexFileRelativePath => Path.GetRelativePath(ProjectDirectory, IndexFilePath);

    /// <summary>
    /// The .cross file path derived from the measurement file name.
    /// </summary>
    public string CrossFilePath => BuildCrossFilePath(DefaultMeasurementFileNameValue);

    /// <summary>
    /// The *_cs_stats.json file path derived from the measurement file name.
    /// </summary>
    public string OvalityComputationsFilePath => BuildOvalityComputationsFilePath(DefaultMeasurementFileNameValue);

    protected abstract string DefaultMeasurementFileNameValue { get; }

    /// <summary>
    /// Both directories must be non-blank. Null, empty or whitespace throws ArgumentException.
    /// </summary>
    protected MeasurementPaths(string projectDirectory, string rootDirectory)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(projectDirectory);
        ArgumentException.ThrowIfNullOrWhiteSpace(rootDirectory);

        ProjectDirectory = projectDirectory;
        RootDirectory = rootDirectory;
    }

    /// <summary>
    /// Gets the path for a component video file in the Video/Sec folder.
    /// </summary>
    public string GetVideoSecFilePath(string fileName)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(fileName);
        return Path.Combine(VideoSecDirectory, fileName);
    }

    /// <summary>
    /// Gets the .cross file path for a specific measurement file name.
    /// </summary>
    public string GetCrossFilePath(string videoFileName)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(videoFileName);
        return BuildCrossFilePath(videoFileName);
    }

    /// <summary>
    /// Gets the *_cs_stats.json file path for a specific measurement file name.
    /// </summary>
    public string GetOvalityComputationsFilePath(string videoFileName)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(videoFileName);
        return BuildOvalityComputationsFilePath(videoFileName);
    }

    /// <summary>
    /// Only the file name without its extension is kept, so "video.mp4" becomes Output/video.cross.
    /// Two inputs that differ only in extension therefore map to the same file.
    /// </summary>
    private string BuildCrossFilePath(string videoFileName)
    {
        var nameWithoutExtension = Path.GetFileNameWithoutExtension(videoFileName);
        return Path.Combine(OutputDirectory, $"{nameWithoutExtension}{CrossFileSuffix}");
    }

    /// <summary>
    /// For example, "video.mp4" becomes Output/video_cs_stats.json.
    /// </summary>
    private string BuildOvalityComputationsFilePath(string videoFileName)
    {
        var nameWithoutExtension = Path.GetFileNameWithoutExtension(videoFileName);
        return Path.Combine(OutputDirectory, $"{nameWithoutExtension}{OvalityComputationsSuffix}");
    }
}
