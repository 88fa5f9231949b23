/*
 * Two shared Polly pipelines retry failed web calls, one for API requests and one for file
 * downloads that return a FileDownloadResult. Each one retries only selected exceptions and waits
 * longer before each further try. Because the fields are static and readonly, every caller uses
 * the same pipeline instances.
 */
using System.Net;
using System.Net.Http;
using Polly;
using Polly.Retry;
using Web.WebDownloader.Model;

namespace Web.WebDownloader.Code;

public static class RetryConfigurationProvider
{
    /// <summary>
    /// Up to 3 retries, so at most 4 tries in all. An HttpRequestException with no status code,
    /// such as a network failure, is retried, because null is not one of the excluded codes.
    /// </summary>
    public static readonly ResiliencePipeline ApiRetryPipeline = new ResiliencePipelineBuilder()
        .AddRetry(new RetryStrategyOptions
        {
            MaxRetryAttempts = 3,
            ShouldHandle = new PredicateBuilder().Handle<HttpRequestException>(
                    ex => ex.StatusCode is not (HttpStatusCode.BadRequest or HttpStatusCode.Forbidden
                        or HttpStatusCode.NotFound))
                .Handle<TaskCanceledException>(static ex => ex.InnerException is TimeoutException),
            DelayGenerator = static args =>
                ValueTask.FromResult<TimeSpan?>(TimeSpan.FromSeconds(5 * (args.AttemptNumber + 1)))
        })
        .Build();

    /// <summary>
    /// Up to 5 retries, with waits of 30, 60, 90, 120 and 150 seconds. BadRequest is retried here,
    /// and any IOException is retried as well.
    /// </summary>
    public static readonly ResiliencePipeline<FileDownloadResult> DownloadRetryPipeline =
        new ResiliencePipelineBuilder<FileDownloadResult>()
            .AddRetry(new RetryStrategyOptions<FileDownloadResult>
            {
                MaxRetryAttempts = 5,
                ShouldHandle = new PredicateBuilder<FileDownloadResult>().Handle<HttpRequestException>(
                        ex => ex.StatusCode is not (HttpStatusCode.Forbidden or HttpStatusCode.NotFound))
                    .Handle<IOException>(),
                DelayGenerator = static args =>
                    ValueTask.FromResult<TimeSpan?>(TimeSpan.FromSeconds(30 * (args.AttemptNumber + 1)))
            })
            .Build();
}
