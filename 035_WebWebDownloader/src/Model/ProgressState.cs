/*
 * Record holding a progress fraction or value, the current file name and two flags.
 */
namespace Web.WebDownloader.Model;

public record ProgressState
{
    public bool Override { get; set; }
    public double ProgressValue { get; set; }
    public string CurrentFile { get; set; }
    public bool IncludeLightViewer { get; set; } = false;
}
