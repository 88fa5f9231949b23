/*
 * Calls the web API at State's base URL. Each call runs through the shared retry pipeline and
 * creates a new HTTP client per attempt. GetModelAsync starts the project-info and file-list
 * requests concurrently and combines them into a DownloadModel once both finish. JSON is read
 * case-insensitively through a source-generated context. LogDownloaded is best-effort and swallows
 * its failures.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Polly;
using Web.ModernWebDownloader.Model;
using Web.WebDownloader.Code;
using Web.WebDownloader.Model;

namespace Web.WebDownloader.Service;

public static class ProjectService
{
    /// <summary>
    /// Case-insensitive matching lets camelCase JSON bind to PascalCase properties; the resolver
    /// supports only types registered in DownloaderJsonSerializerContext.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        PropertyNameCaseInsensitive = true,
        TypeInfoResolver = DownloaderJsonSerializerContext.Default
    };

    public static async Task<DownloadModel> GetModelAsync()
    {
        var projectTask = GetProjectInfoAsync();
        var storageFilesTask = PrepareVxFileListAsync();

        // WhenAll rethrows if either request ultimately fails, so .Result below only reads
        // completed tasks and never blocks.
        await Task.WhenAll(projectTask, storageFilesTask);

        return new DownloadModel
        {
            ProjectData = projectTask.Result,
            StorageFiles = storageFilesTask.Result
        };
    }

    internal static async Task<ProjectData> GetProjectInfoAsync()
    {
        var pipeline = RetryConfigurationProvider.ApiRetryPipeline;
        return await pipeline.ExecuteAsync(async ct =>
        {
            var url = State.ValvaRiaWebUrl + "/api/Projects/" + State.ProjectId;
            // Created inside the lambda so every retry attempt gets a new client, disposed when
            // that attempt ends.
            using var client = WebClientCreator.CreateWebClient();
            var responseString = await client.GetStringAsync(url, ct);
            return JsonSerializer.Deserialize<ProjectData>(responseString, _jsonOptions);
        });
    }
    
    internal static async Task<bool> CheckHasCleverScan(Guid companyId, Guid projectId)
    {
        var pipeline = RetryConfigurationProvider.ApiRetryPipeline;
        return await pipeline.ExecuteAsync(async ct =>
        {
            var url = State.ValvaRiaWebUrl + $"/api/{companyId}/{projectId}/LightViewer/hasCleverscan";
            using var client = WebClientCreator.CreateWebClient();
            var responseString = await client.GetStringAsync(url, ct);
            // A body other than "true" or "false" (case-insensitive) yields false without
            // throwing.
            bool.TryParse(responseString, out var result);
            return result;
        });
    }
    
    internal static async Task<string> PrepareLightViewerData(Guid companyId, Guid projectId)
    {
        var pipeline = RetryConfigurationProvider.ApiRetryPipeline;
        return await pipeline.ExecuteAsync(async ct =>
        {
            var url = State.ValvaRiaWebUrl + $"/api/{companyId}/{projectId}/LightViewer/prepareData";
            using var client = WebClientCreator.CreateWebClient();
            // Returns the raw response body unparsed.
            return await client.GetStringAsync(url, ct);
        });
    }

    private static async Task<IEnumerable<StorageFile>> PrepareVxFileListAsync()
    {
        var pipeline = RetryConfigurationProvider.ApiRetryPipeline;
        return await pipeline.ExecuteAsync(async ct =>
        {
            var vxFileUrl = State.ValvaRiaWebUrl + "/api/Projects/" + State.ProjectId + "/VxFilesStream/";
            using var client = WebClientCreator.CreateWebClient();
            var responseString = await client.GetStringAsync(vxFileUrl, ct);
            // A JSON null body deserializes to null rather than an empty list.
            return JsonSerializer.Deserialize<IEnumerable<StorageFile>>(responseString, _jsonOptions);
        });
    }
    
    internal static async Task LogDownloaded()
    {
        try
        {
            var pipeline = RetryConfigurationProvider.ApiRetryPipeline;
            await pipeline.ExecuteAsync(async ct =>
            {
                var logUrl = State.ValvaRiaWebUrl + "/api/Projects/" + State.ProjectId + "/LogDownloaded/";
                using var client = WebClientCreator.CreateWebClient();
                // The response status is not checked; only exceptions escape, and the outer catch
                // drops them once the pipeline gives up.
                await client.PostAsync(logUrl, null, ct);
            });
        }
        catch (Exception) { }
    }
}
