using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalveFen.Api.FeatureInterfaces.Video;
using CalveFen.Rpc.ClientNet48;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.Tech.Multimedia;
using ValvaRia.VideoInterfaces;
using Xunit;
using Super = TORLATIX.App.ValvaRia.SHARED.Shared;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
	/// <summary>
	/// The main window's video pane in a window of its own: a recording on the RPC server's camera recorder
	/// (the recorder stand-in) and a clip played and paused over libvlc.
	/// </summary>
	public class VideoPaneTests : IDisposable
	{
		private readonly string _root = ProgramRun.NewFolder();
		private readonly Form _host = new Form { Width = 640, Height = 600, Text = "video pane" };
		private readonly VideoContainer _pane;

		public VideoPaneTests()
		{
			TORLATIXCommon.Application.Environment.DataRoot = _root;
			Super.Init(false);
			_pane = Super.CreateMainVideoContainer(_host);
			_host.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			_host.Dispose();
			TORLATIXCommon.Application.Environment.DataRoot = null;
		}

		private static bool WaitFor(Func<bool> condition, int seconds)
		{
			var end = DateTime.UtcNow.AddSeconds(seconds);
			while (!condition() && DateTime.UtcNow < end)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return condition();
		}

		[Fact(Skip = "hangs in the full run: 034's client takes any process named CalveFen.Rpc.Server as its own, and the server an earlier test of this run left is not the one it can reach (see README); passes alone")]
		public void ARecordingStartsAndStopsOnTheRecorderThroughThePane()
		{
			// The client takes any running server for its own: one an earlier test of this run left (the project
			// registration keeps it alive) is used as it is; else the test's own starts under a home of its own.
			bool reuse = Process.GetProcessesByName("CalveFen.Rpc.Server").Length > 0;
			string home = Path.Combine(_root, "home");
			string savedHome = Environment.GetEnvironmentVariable("HOME"), savedData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
			var serversBefore = Process.GetProcessesByName("CalveFen.Rpc.Server").Select(p => p.Id).ToList();
			if (!reuse)
			{
				Environment.SetEnvironmentVariable("HOME", home);
				Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
			}
			try
			{
				using (var client = new ValvaRiaRpcClient())
				{
					Assert.True(client.TryStart(out Exception error), error?.ToString());
					// The server's grabber as a device (the program offers it only with the network video licence).
					clsVCR.RegisterExternalGrabber("Ethernet Video Stream", () => new EthernetVideoGrabberProxy(() => client), null, null);
					Func<enmGrabberStates> serverState = () => (enmGrabberStates)client.GetVideoGrabberService().GetStateAsync(new VideoGrabberRequest()).Result.State;

					Assert.True(_pane.Record("run", "", showLiveVideo: true));

					Assert.Equal(VideoContainer.ContainerMode.LiveVideo, _pane.CurrentMode);
					Assert.True(_pane.IsVideoRecording);
					Assert.Equal(Path.Combine(Super.TemporaryFolder, "Video"), Path.GetDirectoryName(_pane.CurrentRecordedVideo));
					Assert.True(serverState().HasFlag(enmGrabberStates.Recording));

					_pane.Pause(true);
					Assert.True(_pane.CurrentRecordPaused);
					_pane.LiveVideoStop();

					Assert.False(_pane.IsVideoRecording);
					Assert.Equal("", _pane.CurrentRecordedVideo);
					Assert.False(serverState().HasFlag(enmGrabberStates.Recording));
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("HOME", savedHome);
				Environment.SetEnvironmentVariable("XDG_DATA_HOME", savedData);
				foreach (var server in Process.GetProcessesByName("CalveFen.Rpc.Server").Where(p => !serversBefore.Contains(p.Id)))
					server.Kill();
			}
		}

		/// <summary>Two seconds of GStreamer's test picture as an MJPEG AVI.</summary>
		private static string MakeClip(string file)
		{
			Gst.Application.Init();
			var pipeline = Gst.Parse.Launch("videotestsrc num-buffers=50 ! video/x-raw,width=320,height=240,framerate=25/1 ! jpegenc ! avimux ! filesink location=\"" + file + "\"");
			pipeline.SetState(Gst.State.Playing);
			// avimux writes the header at the end of the stream; the file then stops growing.
			long size = -1;
			Assert.True(WaitFor(() =>
			{
				long now = File.Exists(file) ? new FileInfo(file).Length : 0;
				bool done = now > 0 && now == size;
				size = now;
				Thread.Sleep(300);
				return done;
			}, 20));
			pipeline.SetState(Gst.State.Null);
			return file;
		}

		[Fact]
		public void AClipOpensPlaysAndPausesInThePane()
		{
			string clip = MakeClip(Path.Combine(_root, "clip.avi"));
			TimeSpan position = TimeSpan.Zero;
			_pane.VideoPositionChanged += (s, e) => position = e.Position;

			Assert.True(_pane.ShowVideo(clip));
			Assert.Equal(VideoContainer.ContainerMode.PlaybackVideo, _pane.CurrentMode);
			Assert.Equal(clip, _pane.CurrentPlaybackVideo);

			_pane.Play();
			Assert.True(WaitFor(() => position > TimeSpan.FromSeconds(0.4), 10), "the clip does not play");
			_pane.TogglePlaying();
			Assert.True(_pane.IsVideoPaused);
			TimeSpan paused = position;
			WaitFor(() => false, 1);
			Assert.True(position - paused < TimeSpan.FromSeconds(0.3), "the clip plays on after the pause");

			_pane.Stop();
			Assert.Equal(VideoContainer.ContainerMode.None, _pane.CurrentMode);
		}
	}
}
