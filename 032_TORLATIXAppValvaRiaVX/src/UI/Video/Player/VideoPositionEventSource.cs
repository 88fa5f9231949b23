using System;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
	/// <summary>
	/// Reads the position of an opened video at a fixed interval (a WinForms timer, so on the thread that made it)
	/// and tells when it changed; UpdatePosition tells at once of a position set from outside.
	/// </summary>
	internal sealed class VideoPositionEventSource : IDisposable
	{
		private readonly IVideoPlayer _player;
		private readonly System.Windows.Forms.Timer _timer;
		private TimeSpan? _lastPosition;

		public event EventHandler<TimeSpan> VideoPositionChanged;

		public VideoPositionEventSource(IVideoPlayer player, TimeSpan interval)
		{
			_player = player;
			_timer = new System.Windows.Forms.Timer { Interval = Math.Max(1, (int)interval.TotalMilliseconds) };
			_timer.Tick += (s, e) => Poll();
			_timer.Start();
		}

		private void Poll()
		{
			if (!_player.IsOpened)
			{
				_lastPosition = null;
				return;
			}
			TimeSpan position = _player.MediaPosition;
			if (_lastPosition != position)
				UpdatePosition(position);
		}

		public void UpdatePosition(TimeSpan position)
		{
			_lastPosition = position;
			VideoPositionChanged?.Invoke(this, position);
		}

		public void Dispose()
		{
			_timer.Stop();
			_timer.Dispose();
		}
	}
}
