/*
 * Declares how video index files are located, regenerated and written with calibration slope and
 * intercept. The factory picks a provider per recording type, using Default when no type is
 * passed.
 */
namespace ValvaRia.Spirallo2.Features.Interfaces
{
    /// <summary>
    /// Lets callers of RegenerateVideoIndexFile tell a freshly built index from one that already
    /// existed.
    /// </summary>
    public enum VideoIndexRegenerationResult
    {
        NotApplicable,
        Regenerated,
        ExistingIndexUsed
    }

    public interface IVideoIndexFileProvider
    {
        string GetVideoIndexFilePath(string videoFilePath);
        VideoIndexRegenerationResult RegenerateVideoIndexFile(string videoFilePath);
        void WriteCalibrationToVif(string vifFilePath, double slope, double intercept);
    }

    public interface IVideoIndexFileProviderFactory
    {
        IVideoIndexFileProvider GetVideoIndexFileProvider(Models.VideoRecordingType recordingType = Models.VideoRecordingType.Default);
    }
}
