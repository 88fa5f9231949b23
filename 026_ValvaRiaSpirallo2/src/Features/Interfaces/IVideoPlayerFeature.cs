/*
 * Extends the shared video player contract with LibVLCSharp media player access, state flags, and
 * methods to load and unload a video file.
 */
using LibVLCSharp.Shared;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Spirallo2.Features.Interfaces
{
    public interface IVideoPlayerFeature : IVideoPlayer
    {
        bool IsInitialized { get; }
        bool IsMediaLoaded { get; }
        bool IsPlaying { get; }
        MediaPlayer InitializeMediaPlayer(string videoFilePath);
        void UnLoadMedia();
        void LoadVideo(string videoFilePath);
        MediaPlayer GetMediaPlayer();
    }
}
