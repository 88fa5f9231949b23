using System;
using System.Collections.Generic;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
	/// <summary>
	/// Hands seeks to the playback engine and runs what waits for a seek after it. Of seeks asked for while one
	/// is being applied (a dragged position bar) only the last one is applied next.
	/// </summary>
	internal sealed class VideoSetPositionDispatcher
	{
		private readonly IclsVideoPlayback _playback;
		private readonly IVideoPlayer _owner;
		private readonly Queue<Action> _afterPositionSet = new Queue<Action>();
		private TimeSpan? _pendingPosition;
		private bool _applying;

		public VideoSetPositionDispatcher(IclsVideoPlayback playback, IVideoPlayer owner)
		{
			_playback = playback;
			_owner = owner;
		}

		public void DispatchSetPosition(TimeSpan position)
		{
			_pendingPosition = position;
			if (_applying)
				return;
			_applying = true;
			try
			{
				while (_pendingPosition.HasValue)
				{
					TimeSpan next = _pendingPosition.Value;
					_pendingPosition = null;
					TimeSpan length = _owner.TotalLength;
					if (length > TimeSpan.Zero && next > length)
						next = length;
					_playback.SetValue(enmVPFuncID.SetDStreamPos, Math.Max(0, next.TotalSeconds));
				}
			}
			finally
			{
				_applying = false;
			}
			RunWaitingActions();
		}

		/// <summary>Runs action once no seek is being applied: at once, or right after the current seek.</summary>
		public void ScheduleActionToExecuteAfterPositionIsSet(Action action)
		{
			_afterPositionSet.Enqueue(action);
			if (!_applying)
				RunWaitingActions();
		}

		private void RunWaitingActions()
		{
			while (_afterPositionSet.Count > 0)
				_afterPositionSet.Dequeue()();
		}
	}
}
