// Stand-in for LibVLCSharp.WinForms: VideoView, the control a LibVLCSharp MediaPlayer draws into. Hands the
// control's native window to the served LibVLCSharp player (X11 window on Linux/Mono, HWND on Windows).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace LibVLCSharp.WinForms
{
	public class VideoView : Control, ISupportInitialize
	{
		private MediaPlayer _mediaPlayer;

		public VideoView()
		{
			BackColor = System.Drawing.Color.Black;
		}

		/// <summary>The player shown here; setting it attaches the player to this control's window.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MediaPlayer MediaPlayer
		{
			get => _mediaPlayer;
			set
			{
				if (ReferenceEquals(_mediaPlayer, value)) return;
				Detach();
				_mediaPlayer = value;
				Attach();
			}
		}

		private void Attach()
		{
			if (_mediaPlayer == null || !IsHandleCreated) return;
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				_mediaPlayer.XWindow = (uint)Handle.ToInt64();
			else
				_mediaPlayer.Hwnd = Handle;
		}

		private void Detach()
		{
			// A player already disposed (its native reference released) has no window to clear.
			if (_mediaPlayer == null || _mediaPlayer.NativeReference == IntPtr.Zero) return;
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				_mediaPlayer.XWindow = 0;
			else
				_mediaPlayer.Hwnd = IntPtr.Zero;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Attach();
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Detach();
			base.OnHandleDestroyed(e);
		}

		public void BeginInit() { }
		public void EndInit() { }

		protected override void Dispose(bool disposing)
		{
			if (disposing) Detach();
			base.Dispose(disposing);
		}
	}
}
