using System.Threading.Tasks;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces
{
    /// <summary>
    /// Provides information about the exact start and end times of the measurement within a video file by analyzing its embedded metadata.
    /// </summary>
    public interface IVideoRangeProvider
    {
        /// <summary>
        /// Finds the start and end of the measurement in the video, writing any intermediate files
        /// under outputDirectory.
        /// </summary>
        Task<VideoRange> RetrieveVideoRangeAsync(string videoFilePath, string outputDirectory, VideoRecordingType recordingType);
    }
}
