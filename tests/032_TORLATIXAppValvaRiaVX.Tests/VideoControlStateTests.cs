/*
 * Checks, one button per row, whether VideoControlStateProvider enables a given player button in a
 * given playback state.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// Which player buttons each playback state enables; states without an entry enable none.
    /// </summary>
    public class VideoControlStateTests
    {
        [Theory]
        [InlineData(VideoState.Stopped, VideoControlType.Play, true)]
        [InlineData(VideoState.Playing, VideoControlType.Play, false)]
        [InlineData(VideoState.Paused, VideoControlType.PlayReverse, true)]
        [InlineData(VideoState.Closed, VideoControlType.Play, false)]
        public void Each_state_enables_its_buttons(VideoState state, VideoControlType button, bool enabled)
        {
            // A new provider is built for every row, and GetEnabledControls yields the set that
            // IsControlEnabled is queried on.
            Assert.Equal(enabled, new VideoControlStateProvider().GetEnabledControls(state).IsControlEnabled(button));
        }
    }
}
