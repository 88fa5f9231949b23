using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
	/// <summary>
	/// The playback buttons over the fullscreen video, in a window of their own: shown while the mouse is over
	/// them, transparent otherwise. Space plays or pauses, Escape closes (and so ends fullscreen).
	/// </summary>
	public class FullscreenVideoControls : Window, IDisposable
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.Video.FullscreenVideoControls";
		private readonly FullscreenVideoControlsViewModel _viewModel = new FullscreenVideoControlsViewModel();

		public FullscreenVideoControls()
		{
			WindowStyle = WindowStyle.None;
			ResizeMode = ResizeMode.NoResize;
			Topmost = true;
			Height = 48;
			var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
			panel.Children.Add(NewButton("PlayReverse", "Play reverse", () => _viewModel.PlayReverse()));
			panel.Children.Add(NewButton("PlayPause", "Play/Pause", () => _viewModel.TogglePlaying()));
			panel.Children.Add(NewButton("Stop", "Stop", () => _viewModel.Stop()));
			panel.Children.Add(NewButton("Close", "Close fullscreen mode", Close));
			Content = panel;
			MouseEnter += (s, e) => Opacity = 1;
			MouseLeave += (s, e) => Opacity = 0;
		}

		private static Button NewButton(string name, string text, Action click)
		{
			var button = new Button { Content = Translation.Txt(CLASS_NAME, name, text), Margin = new Thickness(4), MinWidth = 80 };
			button.Click += (s, e) => click();
			return button;
		}

		public void UpdatePlayer(IVideoPlayer player)
		{
			_viewModel.Player = player;
		}

		/// <summary>A key pressed in the fullscreen window.</summary>
		public void RaiseKeyDown(Key key)
		{
			if (key == Key.Space)
				_viewModel.TogglePlaying();
			else if (key == Key.Escape)
				Close();
		}

		public void Dispose()
		{
			_viewModel.Player = null;
		}
	}

	/// <summary>What the fullscreen buttons do to the player the video container hands on.</summary>
	public class FullscreenVideoControlsViewModel
	{
		public IVideoPlayer Player { get; set; }

		public void TogglePlaying() => Player?.TogglePlaying();

		public void PlayReverse() => Player?.PlayReverse();

		public void Stop() => Player?.Stop();
	}
}
