using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
	/// <summary>
	/// Keeps a WPF window (the fullscreen playback buttons) along the bottom edge of its WinForms owner while the
	/// owner moves or changes size.
	/// </summary>
	public sealed class ChildWindowLocationSynchronizer : IDisposable
	{
		private readonly Form _parent;
		private readonly System.Windows.Window _child;

		public ChildWindowLocationSynchronizer(Form parent, System.Windows.Window child)
		{
			_parent = parent;
			_child = child;
			_parent.LocationChanged += Synchronize;
			_parent.SizeChanged += Synchronize;
			_parent.Shown += Synchronize;
		}

		private void Synchronize(object sender, EventArgs e)
		{
			var bounds = _parent.Bounds;
			_child.Left = bounds.Left;
			_child.Width = bounds.Width;
			_child.Top = bounds.Bottom - _child.Height;
		}

		public void Dispose()
		{
			_parent.LocationChanged -= Synchronize;
			_parent.SizeChanged -= Synchronize;
			_parent.Shown -= Synchronize;
		}
	}
}
