/*
 * Tests ZmqVxDataProvider against a NetMQ RouterSocket that the test binds itself. A router
 * receives the sender's identity as frame 0, so Receive matches the message type on frame 1. Send
 * puts the identity "SpiralloVxDataProvider" first so the router can address the provider. The
 * first test goes through the program's services and startup file. The second builds the provider
 * directly with short timings to check command replies and heartbeat silence.
 */
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using NetMQ;
using NetMQ.Sockets;
using ValvaRia.Spirallo2.Providers;
using ValvaRia.Spirallo2.Services;
using Xunit;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// The link to the main program (ZmqVxDataProvider) with a router peer the test binds on 127.0.0.1
/// at the port the startup file names.
/// </summary>
public class ZmqLinkTests
{
	private static NetMQMessage Receive(RouterSocket peer, string type)
	{
		var message = new NetMQMessage();
		// Each try waits up to 10 s. Messages of other types are dropped until the wanted one
		// arrives.
		do Assert.True(peer.TryReceiveMultipartMessage(TimeSpan.FromSeconds(10), ref message), "nothing came over the link");
		while (message[1].ConvertToString() != type);
		return message;
	}

	private static void Send(RouterSocket peer, params string[] frames)
	{
		var message = new NetMQMessage();
		message.Append("SpiralloVxDataProvider");
		foreach (var frame in frames) message.Append(frame);
		peer.SendMultipartMessage(message);
	}

	/// <summary>
	/// Same shape as the SpiralloApplication section of the startup file, with the pipe key varied
	/// per call.
	/// </summary>
	private static string Settings(Guid pipe) => JsonSerializer.Serialize(new
	{
		SpiralloApplication = new { ProjectPrimaryKey = SampleProject.ProjectId, PipePrimaryKey = pipe, ProjectPath = Path.Combine(StartupTests.DocumentsRoot, "Projects", "Sample") }
	});

	[Fact]
	public void MainProgramPeer_ChangesSection_AndAProjectOpenedWhileRecordingWaitsForTheStop()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		int port = MqttTests.FreePort();
		string startupFile = Path.Combine(StartupTests.DocumentsRoot, "ValvaRia.Spirallo2", "spirallo_startup.json");
		// The port in the startup file is replaced with a free one, so the link connects to this
		// test's peer. The replacement needs the exact text "VxConnectionPort":47001 to be
		// present.
		File.WriteAllText(startupFile, File.ReadAllText(startupFile).Replace("\"VxConnectionPort\":47001", "\"VxConnectionPort\":" + port));
		int before = 0, otherSection = -1, whileRecording = -1, afterStop = 0;
		bool marked = false;

		StartupTests.RunOnUiThread(() =>
		{
			using var peer = new RouterSocket();
			// Bound before services are configured, so the peer exists when the link starts.
			peer.Bind("tcp://127.0.0.1:" + port);
			Assert.True(StartupTests.ConfigureServices());
			var vm = StartupTests.Services.GetRequiredService<MainViewModel>();
			StartupTests.Await(vm.OnCreate());
			before = vm.FilteredMeasurements.Count;
			// The first heartbeat is received and answered before the section messages are sent.
			Receive(peer, "Heartbeat");
			Send(peer, "Heartbeat");

			// A fresh pipe key matches none of the sample's measurements, so the list goes from 2
			// to 0.
			Send(peer, "SectionChanged", Settings(Guid.NewGuid()));
			StartupTests.PumpUntil(() => vm.FilteredMeasurements.Count == 0, TimeSpan.FromSeconds(10));
			otherSection = vm.FilteredMeasurements.Count;

			var recording = StartupTests.Services.GetRequiredService<IRecordingStateService>();
			// While recording, the project change is held back; the service only marks that data
			// changed.
			recording.SetRecording(true);
			Send(peer, "ProjectOpened", Settings(SampleProject.PipeId));
			StartupTests.PumpUntil(() => recording.DataChangedDuringRecording, TimeSpan.FromSeconds(10));
			// An extra second of pumping, so a reload that ran too early would show up as a
			// non-zero count.
			StartupTests.PumpUntil(() => false, TimeSpan.FromSeconds(1));
			marked = recording.DataChangedDuringRecording;
			whileRecording = vm.FilteredMeasurements.Count;
			recording.SetRecording(false);
			// Stopping the recording lets the held-back reload run, bringing the list back to 2.
			StartupTests.PumpUntil(() => vm.FilteredMeasurements.Count == 2, TimeSpan.FromSeconds(10));
			afterStop = vm.FilteredMeasurements.Count;
			((IDisposable)StartupTests.Services.GetRequiredService<ValvaRia.Spirallo2.Providers.Interfaces.IVxDataProvider>()).Dispose();
		});

		Assert.Equal(2, before);
		Assert.Equal(0, otherSection);
		Assert.True(marked);
		Assert.Equal(0, whileRecording);
		Assert.Equal(2, afterStop);
	}

	/// <summary>
	/// A command's reply fails it only as three frames whose second is "False"; no reply within the
	/// heartbeat timeout raises Disconnected.
	/// </summary>
	[Theory]
	[InlineData(new[] { "StartVideoRecording" }, null)]
	[InlineData(new[] { "StartVideoRecording", "True", "ignored" }, null)]
	[InlineData(new[] { "StartVideoRecording", "False" }, null)]
	[InlineData(new[] { "StartVideoRecording", "False", "No signal on HDMI" }, "No signal on HDMI")]
	[InlineData(new string[0], null)]
	public void CommandReply_SucceedsOrFails_AndSilenceDisconnects(string[] reply, string? error)
	{
		int port = MqttTests.FreePort(), disconnects = 0;
		using var peer = new RouterSocket();
		peer.Bind("tcp://127.0.0.1:" + port);
		// The last value is the heartbeat timeout: 400 ms for the silent case, and 10 s otherwise
		// so no disconnect can occur.
		using var link = new ZmqVxDataProvider(port, NullLogger<ZmqVxDataProvider>.Instance, new RecordingStateService(),
			TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(reply.Length == 0 ? 400 : 10_000));
		link.Disconnected += (_, _) => Interlocked.Increment(ref disconnects);

		var command = link.StartVideoRecordingAsync("rec", CancellationToken.None);
		// Frame 2 carries the command's argument, after the identity and the type.
		Assert.Equal("rec", Receive(peer, "StartVideoRecording")[2].ConvertToString());
		if (reply.Length == 0)
		{
			// 1200 ms spans three 400 ms timeouts, yet the assertion expects exactly one
			// Disconnected.
			Thread.Sleep(1200);
			Assert.Equal(1, disconnects);
			// The disconnect leaves the command pending rather than completing it.
			Assert.False(command.IsCompleted);
			return;
		}
		Send(peer, reply);

		// Wait wraps the fault in an AggregateException, so InnerException is the
		// ArgumentException. On success this is null.
		var failure = Record.Exception(() => command.Wait(TimeSpan.FromSeconds(10)))?.InnerException as ArgumentException;
		// Only the message prefix is compared, because ArgumentException appends its parameter
		// name to the message. With error null, a failure gives "" against null and fails the
		// test.
		Assert.Equal(error, failure?.Message.Substring(0, error?.Length ?? 0));
		if (failure != null) Assert.Equal("StartVideoRecording", failure.ParamName);
		Assert.True(command.IsCompleted);
		Assert.Equal(0, disconnects);
	}
}
