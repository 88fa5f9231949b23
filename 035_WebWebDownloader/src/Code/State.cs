/*
 * Static properties hold process-wide session values shared by all callers. WebClientCreator reads
 * AccessToken from here.
 */
namespace Web.WebDownloader.Code;

public static class State
{
    public static string ProjectId { get; set; }
    static string _projectLinkUrl;
    public static string ProjectLinkUrl
    {
        set => _projectLinkUrl = value;
    }

    public static string ValvaRiaWebUrl { get; set; }
    public static string AccessToken { get; set; }

    public static bool IncludeLightViewer { get; set; }
}
