/*
 * Asynchronously reports a video file's duration as a nullable TimeSpan.
 */
namespace ValvaRia.Spirallo2.Features.Interfaces;

public interface IVideoDurationProvider
{
    Task<TimeSpan?> GetVideoDurationAsync(string filePath);
}
