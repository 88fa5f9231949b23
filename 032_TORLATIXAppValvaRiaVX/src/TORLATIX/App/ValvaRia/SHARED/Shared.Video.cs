using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX;

namespace TORLATIX.App.ValvaRia.SHARED
{
	public static partial class Shared
	{
		private static Control _mainVideoContainerHome;

		/// <summary>The main window's video pane; null until the main window made it.</summary>
		public static VideoContainer MainVideoContainer { get; private set; }

		public static bool HasActiveVideoContainer => MainVideoContainer != null && !MainVideoContainer.IsDisposed;

		/// <summary>Makes the video pane and puts it into home (the main window's video pane), filling it.</summary>
		public static VideoContainer CreateMainVideoContainer(Control home)
		{
			if (HasActiveVideoContainer)
				MainVideoContainer.Dispose();
			MainVideoContainer = new VideoContainer { Dock = DockStyle.Fill };
			_mainVideoContainerHome = home;
			home.Controls.Add(MainVideoContainer);
			return MainVideoContainer;
		}

		/// <summary>Shows the video pane in another window's panel (the observation entry) for a while.</summary>
		public static void ChangeMainVideoContainerLocation(Control newParent)
		{
			if (!HasActiveVideoContainer || newParent == null)
				return;
			MainVideoContainer.Parent = newParent;
		}

		/// <summary>Puts the video pane back into the main window; with stopPlayback a played clip is closed first.</summary>
		public static void ChangeBackMainVideoContainerLocation(bool stopPlayback)
		{
			if (!HasActiveVideoContainer)
				return;
			if (stopPlayback)
				MainVideoContainer.Stop();
			MainVideoContainer.Parent = _mainVideoContainerHome;
		}
	}
}
