/*
 * Decides which playback buttons are enabled for each video state by looking it up in a fixed
 * table and wrapping the result in a small query object.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
    public class VideoControlStateProvider
    {
        /// <summary>
        /// Closed and Error have no entry, so for them TryGetValue leaves the list null and every
        /// control reports disabled. For example, Playing enables PlayReverse, Pause, Stop and
        /// TakePicture but not Play, while Stopped enables only Play and TakePicture.
        /// </summary>
        private readonly Dictionary<VideoState, IEnumerable<VideoControlType>> _stateToEnabledControls = new Dictionary<VideoState, IEnumerable<VideoControlType>>
        {
            [VideoState.PlayingBackwards] = new[] { VideoControlType.Play, VideoControlType.Pause, VideoControlType.Stop, VideoControlType.TakePicture },
            [VideoState.Playing] = new[] { VideoControlType.PlayReverse, VideoControlType.Pause, VideoControlType.Stop, VideoControlType.TakePicture },
            [VideoState.Paused] = new[] { VideoControlType.PlayReverse, VideoControlType.Play, VideoControlType.Stop, VideoControlType.TakePicture },
            [VideoState.Stopped] = new[] { VideoControlType.Play, VideoControlType.TakePicture },
        };

        public VideoControlStateProvider()
        {

        }

        public VideoControlStates GetEnabledControls(VideoState videoState)
        {
            
            _stateToEnabledControls.TryGetValue(videoState, out var enabledControls);
            return new VideoControlStates(enabledControls);
        }
    }

    public class VideoControlStates
    {
        private readonly IEnumerable<VideoControlType> _enabledControls;

        internal VideoControlStates(IEnumerable<VideoControlType> enabledControls)
        {
            _enabledControls = enabledControls;
        }

        public bool IsControlEnabled(VideoControlType controlType)
        {
            // A null list means the state had no table entry, so all controls are treated as
            // disabled.
            if (_enabledControls == null)
            {
                return false;
            }
            return _enabledControls.Contains(controlType);
        }
    }
}
