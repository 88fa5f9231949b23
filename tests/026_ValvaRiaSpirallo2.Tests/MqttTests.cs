/*
 * Tests the Spirallo MQTT link at two levels: the whole program against a local mosquitto broker
 * started by the simulator, and the MQTT handler alone fed by hand-written message sources. The
 * full test patches the broker port into appsettings.json and restores it afterwards; the handler
 * tests check which events each topic and payload produce, and that a link dropped during Init
 * leaves the handler disconnected.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using OSD_Simulator;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// The MQTT device as the program joins it (Device_CustomMQTT, SpiralloMqttHandler, publisher and the
/// orchestrator behind MainView) against mosquitto on 127.0.0.1, driven by 002's Spirallo simulator.
/// </summary>
public class MqttTests
{
	/// <summary>
	/// Lets the system pick a free loopback port by binding to port 0, reads it and releases it for
	/// the broker.
	/// </summary>
	internal static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	[Fact]
	public void SimulatorSeesRegistrationAndHeartbeat_UnlicensedTheRecordingMacroIsRefused()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		Environment.SetEnvironmentVariable("MOSQUITTO_BIND_ADDRESS", "127.0.0.1");
		int port = FreePort(), heartbeats = 0;
		var registration = new ConcurrentDictionary<string, string>();
		// The simulator waits this long for feedback on a macro before giving up.
		using var simulator = new MqttSimulatorService { FeedbackTimeout = TimeSpan.FromSeconds(2) };
		// Events arrive on other threads, hence the concurrent dictionary and the interlocked
		// counter.
		simulator.DeviceRegistrationReceived += (_, e) => registration[e.Property] = e.Value;
		simulator.HeartbeatReceived += (_, _) => Interlocked.Increment(ref heartbeats);
		// The broker starts first, then the simulator joins it as client "osd-sim" on the same
		// port.
		simulator.StartBrokerAsync(port).GetAwaiter().GetResult();
		simulator.ConnectAsync("127.0.0.1", port, "osd-sim").GetAwaiter().GetResult();
		// The program's "Mqtt" setting points the device at this broker.
		string settingsFile = Path.Combine(AppContext.BaseDirectory, "appsettings.json"), original = File.ReadAllText(settingsFile);
		// Only the number after "BrokerPort" is replaced; the original text is written back in
		// finally even when the test fails.
		File.WriteAllText(settingsFile, Regex.Replace(original, "\"BrokerPort\":\\s*\\d+", "\"BrokerPort\": " + port));
		// The starting values are the opposite of the expected ones, so an assertion can only pass
		// once the code has set them.
		bool connected = false, macro = true;
		SpiralloMqttState handlerState = SpiralloMqttState.None;
		DeviceStatus? device = null;
		int measurements = 0, enabledCommands = -1;
		try
		{
			StartupTests.RunOnUiThread(() =>
			{
				Assert.True(StartupTests.ConfigureServices());
				StartupTests.Services.GetRequiredService<IValvaRiaLicenseProvider>().Initialize("ValvaRia Spirallo2 - test");
				var handler = StartupTests.Services.GetRequiredService<ISpiralloMqttHandler>();
				using var view = StartupTests.Services.GetRequiredService<MainView>();
				view.Show();
				// Pumps the UI message loop for up to 20 seconds until the handler is connected
				// and the simulator has seen the sink registration and at least one heartbeat.
				StartupTests.PumpUntil(() => handler.IsConnected && simulator.HasReceivedSinkRegistration && heartbeats > 0, TimeSpan.FromSeconds(20));
				connected = handler.IsConnected;

				// Returns false when no feedback arrives within the two-second timeout.
				macro = StartupTests.Await(simulator.StartRecordingMacroAsync((int)SpiralloMqttMeasurementType.Laser));
				handlerState = handler.CurrentState;
				var viewModel = (MainViewModel)typeof(MainView).GetField("_viewModel", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(view)!;
				device = viewModel.Device;
				// Recording (camera), import and processing (the Spirallo program) stay refused.
				var recordingTab = (Control)typeof(MainView).GetField("recordingTabView", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(view)!;
				// Counts how many of the three buttons are enabled; all three are expected to be
				// disabled.
				enabledCommands = new[] { "btnEmptyStateStart", "btnEmptyStateImport", "btnReadyForProcessingProcess" }
					.Count(name => ((Control)recordingTab.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(recordingTab)!).Enabled);
				measurements = viewModel.Measurements.Count;
				// The view closes first; then the handler, publisher and device are disposed,
				// closing their MQTT connections while the broker still runs.
				view.Close();
				((IDisposable)handler).Dispose();
				((IDisposable)StartupTests.Services.GetRequiredService<ISpiralloMqttPublisher>()).Dispose();
				StartupTests.Services.GetRequiredService<Device_CustomMQTT>().Dispose();
			});
		}
		finally
		{
			File.WriteAllText(settingsFile, original);
		}

		Assert.True(connected);
		Assert.Equal("ValvaRia Spiral Laser", registration["display_name"]);
		Assert.Equal("1", registration["spirallo_sink"]);
		Assert.True(heartbeats > 0);
		// The handler follows the device; in viewer mode the orchestrator acts on nothing: no
		// measurement is created, no feedback goes out, so the simulator's macro times out.
		Assert.Equal(SpiralloMqttState.WaitingForRecording, handlerState);
		Assert.False(macro);
		Assert.False(device!.IsConnected);
		Assert.Null(device.CurrentMqttState);
		Assert.Equal(2, measurements);
		Assert.Equal(0, enabledCommands);
	}

	/// <summary>A message source the test feeds by hand.</summary>
	private sealed class Source : IMessageSource
	{
		/// <summary>
		/// Raised by Send, as if the broker had delivered the message.
		/// </summary>
		public event EventHandler<MessageReceivedEventArgs>? MessageReceived;
		/// <summary>
		/// The connection event is accepted but never raised.
		/// </summary>
		public event EventHandler<bool>? ConnectionStateChanged { add { } remove { } }
		/// <summary>
		/// Collects both resubscriptions and handler events in one list, so their order is checked
		/// as well.
		/// </summary>
		public readonly List<string> Seen = [];
		public bool IsConnected => true;
		public void Shutdown() { }
		public ReturnCodes Init() => ReturnCodes.Success;
		public ReturnCodes PreInit() => ReturnCodes.Success;
		/// <summary>
		/// Only the last segment of the topic is recorded.
		/// </summary>
		public Task ResubscribeAsync(string topic) { Seen.Add("resubscribe " + topic.Split('/').Last()); return Task.CompletedTask; }
		/// <summary>
		/// The short topic name of each row becomes a full topic under system/features/spirallo/.
		/// </summary>
		public void Send(string topic, string payload) => MessageReceived?.Invoke(this, new MessageReceivedEventArgs("system/features/spirallo/" + topic, payload));
	}

	/// <summary>
	/// Topic names ignore case. State 5 with type 1 gives Measuring after resubscribing to cameraId
	/// and laserCalibration, and type 2 with state 6 gives Paused without resubscribing. State 42,
	/// non-JSON, a blank camera id, cut-off calibration JSON and the feedback topic raise no event,
	/// while type 7 still resubscribes but raises no state.
	/// </summary>
	[Theory]
	[InlineData("state", "{\"type\":1,\"state\":5}", "resubscribe cameraId|resubscribe laserCalibration|state Measuring")]
	[InlineData("STATE", "{\"type\":2,\"state\":6}", "state Paused")]
	[InlineData("state", "{\"type\":1,\"state\":42}", "")]
	[InlineData("state", "{\"type\":7,\"state\":5}", "resubscribe cameraId|resubscribe laserCalibration")]
	[InlineData("state", "not json", "")]
	[InlineData("cameraId", " 50332795 \n", "camera 50332795")]
	[InlineData("cameraId", "  ", "")]
	[InlineData("laserCalibration", "{\"slope\":1.5,\"intercept\":-2}", "calibration 1.5/-2")]
	[InlineData("laserCalibration", "{\"slope\":", "")]
	[InlineData("feedback", "{\"state\": \"recording\"}", "")]
	public void Handler_ParsesDeviceMessages(string topic, string payload, string expected)
	{
		var source = new Source();
		using var handler = new SpiralloMqttHandler(source, NullLogger<SpiralloMqttHandler>.Instance);
		handler.StateChanged += (_, e) => source.Seen.Add("state " + e.State);
		handler.CameraIdReceived += (_, id) => source.Seen.Add("camera " + id);
		// Invariant formatting keeps the decimal point whatever the culture, so 1.5 prints as
		// "1.5".
		handler.LaserCalibrationReceived += (_, c) => source.Seen.Add(FormattableString.Invariant($"calibration {c.Slope}/{c.Intercept}"));

		// The expectation relies on the handler raising its own events before Send returns.
		source.Send(topic, payload);

		Assert.Equal(expected, string.Join("|", source.Seen));
	}

	/// <summary>A message source whose broker link drops again while Init is connecting.</summary>
	private sealed class DroppingSource : IMessageSource
	{
		/// <summary>
		/// Messages are never raised; only the connection state matters here.
		/// </summary>
		public event EventHandler<MessageReceivedEventArgs>? MessageReceived { add { } remove { } }
		public event EventHandler<bool>? ConnectionStateChanged;
		public bool IsConnected => false;
		public void Shutdown() { }
		public ReturnCodes PreInit() => ReturnCodes.Success;
		/// <summary>
		/// Init reports the link up and then down again before it returns.
		/// </summary>
		public ReturnCodes Init()
		{
			ConnectionStateChanged?.Invoke(this, true);
			ConnectionStateChanged?.Invoke(this, false);
			return ReturnCodes.Success;
		}
		public Task ResubscribeAsync(string topic) => Task.CompletedTask;
	}

	[Fact]
	public void Handler_LinkLostWhileConnecting_StaysDisconnected()
	{
		using var handler = new SpiralloMqttHandler(new DroppingSource(), NullLogger<SpiralloMqttHandler>.Instance);
		var seen = new List<bool>();
		handler.ConnectionStateChanged += (_, connected) => seen.Add(connected);

		handler.InitializeAsync().GetAwaiter().GetResult();

		Assert.False(handler.IsConnected);
		// Both changes are passed on in order, and the final state is the last one reported.
		Assert.Equal([true, false], seen);
	}
}
