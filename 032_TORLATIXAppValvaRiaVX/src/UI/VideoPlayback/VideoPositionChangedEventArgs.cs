using System;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoPlayback
{
	/// <summary>The played clip reached a new position; Distance is the clip's distance there (null: the clip has no index data).</summary>
	public class VideoPositionChangedEventArgs : EventArgs
	{
		public VideoPositionChangedEventArgs(TimeSpan position, double? distance)
		{
			Position = position;
			Distance = distance;
		}

		public TimeSpan Position { get; }

		public double? Distance { get; }
	}

	/// <summary>Which side follows the other while a clip plays: the position bar follows the player, or (while the user drags it) the player follows the bar.</summary>
	internal enum UpdatePlayerPlaybackPositionMode
	{
		TrackBarFollowsPlayer,
		PlayerFollowsTrackBar
	}
}
