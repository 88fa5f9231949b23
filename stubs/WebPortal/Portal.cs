// Stand-in for the ValvaRia web portal: answers the endpoints the web downloader calls, from a folder of files.
// Folder layout: <root>/<projectId>/** are a project's files, <root>/<projectId>.json optionally overrides its project
// info (ProjectName, CompanyId, IsAllowedToDownload, IsUpgrading, ..., HasCleverScan), <root>/System/** are system
// files (LightViewer.zip, CleverScan.zip). Files are handed out through signed ("pre-signed") URLs.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace WebPortal;

public sealed class Portal : IAsyncDisposable
{
    /// <summary>Where prepareData leaves the project's LightViewer data archive, relative to the project folder.</summary>
    public const string LightViewerDataPath = "Misc/Temp/LightViewer/AppData.zip";

    private readonly WebApplication _app;
    private readonly string _root;
    private readonly byte[] _signingKey = RandomNumberGenerator.GetBytes(32);
    private readonly ConcurrentDictionary<string, Guid> _tokens = new();

    /// <summary>Storage paths ("projectId/relative/path" or "System/name") of every file served.</summary>
    public ConcurrentQueue<string> ServedFiles { get; } = new();

    /// <summary>Projects whose download was logged, in order.</summary>
    public ConcurrentQueue<Guid> DownloadLogs { get; } = new();

    /// <summary>http://localhost:PORT (the downloader accepts links to localhost only among local hosts).</summary>
    public string BaseUrl { get; private set; } = "";

    private Portal(string root)
    {
        _root = Path.GetFullPath(root);
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        _app = builder.Build();
        _app.Urls.Add("http://127.0.0.1:0");
        _app.Use(RequireToken);
        MapEndpoints(_app);
    }

    public static async Task<Portal> StartAsync(string rootFolder)
    {
        var portal = new Portal(rootFolder);
        await portal._app.StartAsync();
        var address = portal._app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        portal.BaseUrl = "http://localhost:" + new Uri(address).Port;
        return portal;
    }

    /// <summary>The link a user copies from the portal: a guest login for one project.</summary>
    public string ProjectLink(Guid projectId) => $"{BaseUrl}/api/Project/{projectId}/GuestLogin";

    public IEnumerable<Guid> ProjectIds() =>
        Directory.EnumerateDirectories(_root).Select(Path.GetFileName).Where(name => Guid.TryParse(name, out _)).Select(Guid.Parse!);

    /// <summary>Completes when the host is asked to stop (Ctrl+C, SIGTERM).</summary>
    public Task WaitForShutdownAsync() => _app.WaitForShutdownAsync();

    public ValueTask DisposeAsync() => _app.DisposeAsync();

    private async Task RequireToken(HttpContext context, Func<Task> next)
    {
        var path = context.Request.Path;
        if (path.StartsWithSegments("/api") && !path.StartsWithSegments("/api/Project"))
        {
            var header = context.Request.Headers.Authorization.ToString();
            if (!header.StartsWith("Bearer ") || !_tokens.ContainsKey(header["Bearer ".Length..]))
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
        }

        await next();
    }

    private void MapEndpoints(WebApplication app)
    {
        // Guest login: any link below /api/Project/{id}/ of an existing project gives a token.
        app.MapGet("/api/Project/{projectId:guid}/{**rest}", (Guid projectId) =>
        {
            if (!Directory.Exists(ProjectFolder(projectId)))
                return Results.NotFound();
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
            _tokens[token] = projectId;
            return Results.Text(token);
        });

        app.MapGet("/api/Projects/{projectId:guid}", (Guid projectId) =>
            Directory.Exists(ProjectFolder(projectId)) ? Results.Text(ProjectInfo(projectId).ToJsonString(), "application/json") : Results.NotFound());

        app.MapGet("/api/Projects/{projectId:guid}/VxFilesStream", (Guid projectId) =>
        {
            var folder = ProjectFolder(projectId);
            if (!Directory.Exists(folder))
                return Results.NotFound();
            // Name carries the file's path within the project too, as RelativePath, under which the downloader stores each file.
            var files = Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories).Select(file => new FileInfo(file)).Select(file => new
            {
                Name = Path.GetRelativePath(folder, file.FullName).Replace(Path.DirectorySeparatorChar, '/'),
                ItemTypeEnum = 2,
                RelativePath = Path.GetRelativePath(folder, file.FullName).Replace(Path.DirectorySeparatorChar, '/'),
                Extension = file.Extension,
                ModificationDate = file.LastWriteTimeUtc,
                Size = file.Length
            });
            return Results.Json(files);
        });

        app.MapPost("/api/Projects/{projectId:guid}/LogDownloaded", (Guid projectId) =>
        {
            DownloadLogs.Enqueue(projectId);
            Console.WriteLine($"Download logged for project {projectId}");
            return Results.Ok();
        });

        app.MapPost("/api/Storage/Project/{projectId:guid}/PreSignedBatchDownload", (Guid projectId, PathsRequest request) =>
            Results.Json(request.Paths.Distinct().ToDictionary(path => path, path => SignedUrl($"{projectId}/{path}"))));

        app.MapGet("/api/Storage/System/File", (string path) => Results.Text(SignedUrl($"System/{path}")));

        app.MapGet("/api/{companyId:guid}/{projectId:guid}/LightViewer/hasCleverscan", (Guid companyId, Guid projectId) =>
            Results.Text((ProjectInfo(projectId)["HasCleverScan"]?.GetValue<bool>() ?? false) ? "true" : "false"));

        app.MapGet("/api/{companyId:guid}/{projectId:guid}/LightViewer/prepareData", (Guid companyId, Guid projectId) =>
            File.Exists(Path.Combine(ProjectFolder(projectId), LightViewerDataPath)) ? Results.Text(LightViewerDataPath) : Results.NotFound());

        // The signed URLs: no token, the signature proves the portal handed the URL out.
        app.MapGet("/storage/{**path}", (string path, string? signature) =>
        {
            if (signature != Sign(path))
                return Results.StatusCode(StatusCodes.Status403Forbidden);
            var file = Path.GetFullPath(Path.Combine(_root, path));
            if (!file.StartsWith(_root + Path.DirectorySeparatorChar) || !File.Exists(file))
                return Results.NotFound();
            ServedFiles.Enqueue(path);
            return Results.File(file, "application/octet-stream");
        });
    }

    private string ProjectFolder(Guid projectId) => Path.Combine(_root, projectId.ToString());

    /// <summary>Project info with defaults (named after its folder, downloadable), overridden by &lt;root&gt;/&lt;projectId&gt;.json.</summary>
    private JsonObject ProjectInfo(Guid projectId)
    {
        var info = new JsonObject
        {
            ["ProjectId"] = projectId,
            ["CompanyId"] = Guid.Empty,
            ["ProjectName"] = projectId.ToString(),
            ["ProjectFolderName"] = projectId.ToString(),
            ["IsAllowedToDownload"] = true
        };
        var infoFile = ProjectFolder(projectId) + ".json";
        if (File.Exists(infoFile))
            foreach (var (name, value) in JsonNode.Parse(File.ReadAllText(infoFile))!.AsObject())
                info[name] = value?.DeepClone();
        return info;
    }

    private string SignedUrl(string path) =>
        $"{BaseUrl}/storage/{string.Join('/', path.Split('/').Select(Uri.EscapeDataString))}?signature={Sign(path)}";

    private string Sign(string path) => Convert.ToHexString(HMACSHA256.HashData(_signingKey, Encoding.UTF8.GetBytes(path)));

    public record PathsRequest(List<string> Paths);
}
