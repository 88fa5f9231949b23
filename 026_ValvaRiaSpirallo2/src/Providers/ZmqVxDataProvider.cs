/*
 * Talks to a local peer over a NetMQ dealer socket: commands are queued from any thread into an
 * outbox and sent by the poller thread, which also receives replies and events and sends periodic
 * heartbeats. Each awaitable command claims one pending TaskCompletionSource that the next command
 * reply completes or faults, so only one such command runs at a time. Incoming section and project
 * events are raised at once, or while a recording runs the latest one is held until the recording
 * service reports a stop. Any received message marks the link alive; silence longer than the
 * timeout raises Disconnected.
 */
namespace ValvaRia.Spirallo2.Providers;

using Microsoft.Extensions.Logging;
using NetMQ;
using NetMQ.Sockets;
using System.Globalization;
using System.Text;
using System.Text.Json;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using ValvaRia.Spirallo2.Services;

public sealed class ZmqVxDataProvider : IVxDataProvider, IDisposable {

	private const string MSG_SECTION_CHANGED = "SectionChanged";
	private const string MSG_PROJECT_OPENED = "ProjectOpened";
	private const string MSG_PROJECT_CLOSED = "ProjectClosed";
	private const string MSG_HEARTBEAT = "Heartbeat";
	private const string MSG_INIT_PREVIEW = "InitPreview";
	private const string MSG_START_RECORDING = "StartVideoRecording";
	private const string MSG_STOP_RECORDING = "StopVideoRecording";
	private const string MSG_PAUSE_RECORDING = "PauseVideoRecording";
	private const string MSG_RESUME_RECORDING = "ResumeVideoRecording";

	private static readonly TimeSpan DEFAULT_HEARTBEAT_INTERVAL = TimeSpan.FromSeconds(1);
	private static readonly TimeSpan DEFAULT_HEARTBEAT_TIMEOUT = TimeSpan.FromSeconds(5);

	private readonly ILogger<ZmqVxDataProvider> _logger;
	private readonly IRecordingStateService _recordingStateService;

	private readonly string _address;
	private readonly TimeSpan _heartbeatInterval;
	private readonly TimeSpan _heartbeatTimeout;
	/// <summary>
	/// Serialized to JSON and sent as the third frame of every InitPreview command.
	/// </summary>
	private readonly Dictionary<string, Dictionary<string, int>> _deviceConfigurationParameters = new() {
		{ "General", new Dictionary<string, int> {
			{ "BackgroundTimerInterval", 25 },
			{ "BackgroundTimerIntervalMainDistanceReadingDelay", 0 }
			}
		},
		{ "Common", new Dictionary<string, int> {
			{ "MainDistanceDirrenceToWriteIntoIndexFile", 0 }
			}
		},
		{ "IpekVC", new Dictionary<string, int> {
			{ "BaudRate", 115200 }
			}
		},
		{ "IpekVC500", new Dictionary<string, int> {
			{ "DistMainQueryTime", 150 },
			{ "PanPositionQueryTime", 150 }
			}
		},
		{ "IpekDCX", new Dictionary<string, int> {
			{ "DistMainQueryTime", 150 },
			{ "PanPositionQueryTime", 150 }
			}
		}
	};

	/// <summary>
	/// The one awaitable command in flight; claimed by ExecutePendingVideoActionAsync and completed
	/// by HandleVideoActionResult on the poller thread.
	/// </summary>
	private TaskCompletionSource<string>? _pendingRequestTCS;

	private DealerSocket _dealer;
	private NetMQPoller _poller;
	private NetMQTimer _heartbeatTimer;
	/// <summary>
	/// Lets callers on any thread hand frames to the poller thread, which alone sends on _dealer,
	/// since a NetMQ socket is not thread-safe.
	/// </summary>
	private NetMQQueue<string[]> _outbox;

	/// <summary>
	/// Written by the receive handler and read by the heartbeat timer, both on the poller thread.
	/// </summary>
	private DateTime _lastContactUtc;
	private bool _isConnected;
	private bool _disposed;

	public event EventHandler<SectionChangedEventArgs>? SectionChanged;
	public event EventHandler? ProjectClosed;
	public event EventHandler<ProjectOpenedEventArgs>? ProjectOpened;
	public event EventHandler? Disconnected;

	private readonly object _pendingEventLock = new();
	/// <summary>
	/// Only the newest event arriving during a recording is kept; an earlier buffered one is
	/// replaced.
	/// </summary>
	private Action? _pendingApplicationEvent;

	public ZmqVxDataProvider(
		int? port,
		ILogger<ZmqVxDataProvider> logger,
		IRecordingStateService recordingStateService,
		TimeSpan? heartbeatInterval = null,
		TimeSpan? heartbeatTimeout = null) {

		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
		_recordingStateService = recordingStateService ?? throw new ArgumentNullException(nameof(recordingStateService));
		if (port == null) {
			throw new ArgumentNullException(nameof(port));
		}
		if (port < 1 || port > 65535) {
			throw new ArgumentOutOfRangeException(nameof(port), port, "Port must be in the range [1, 65535].");
		}
		_address = string.Format(CultureInfo.InvariantCulture, "tcp://127.0.0.1:{0}", port);
		_heartbeatInterval = heartbeatInterval ?? DEFAULT_HEARTBEAT_INTERVAL;
		_heartbeatTimeout = heartbeatTimeout ?? DEFAULT_HEARTBEAT_TIMEOUT;

		_recordingStateService.RecordingStopped += OnRecordingStopped;

		Start();
	}

	/// <summary>
	/// Claims the single pending slot, links cancellation, then queues the command. The returned
	/// task ends when the peer replies, when the token is cancelled, or on Dispose, and the
	/// continuation frees the slot before the caller resumes. A call while another is pending
	/// throws InvalidOperationException.
	/// </summary>
	private Task ExecutePendingVideoActionAsync(Action videoAction, CancellationToken cancellationToken) {
		if (videoAction == null) {
			throw new ArgumentNullException(nameof(videoAction));
		}

		if (_pendingRequestTCS != null) {
			throw new InvalidOperationException("A " + videoAction.Method.Name + " request is already in progress.");
		}

		cancellationToken.ThrowIfCancellationRequested();

		var tcs = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);

		// The slot is claimed atomically before anything can complete the task.
		if (Interlocked.CompareExchange(ref _pendingRequestTCS, tcs, null) != null) {
			throw new InvalidOperationException("A " + videoAction.Method.Name + " request is already in progress.");
		}

		// Cancelling only completes the local task as cancelled; it does not withdraw a command
		// already queued.
		CancellationTokenRegistration registration = cancellationToken.CanBeCanceled
			? cancellationToken.Register(() => tcs?.TrySetCanceled(cancellationToken))
			: default;

		// Detach from pending slot when the task is complete
		// The caller awaits this continuation, so the slot is already free when the caller resumes.
		Task<string> completion = tcs.Task.ContinueWith(task => {
			// Compares against this request's source so the slot is cleared only while it still
			// points to this request.
			Interlocked.CompareExchange(ref _pendingRequestTCS, null, tcs);
			registration.Dispose();
			return task;
		}, CancellationToken.None,
		   TaskContinuationOptions.AttachedToParent,
		   TaskScheduler.Default).Unwrap();

		// Queued after the slot is claimed, so a reply arriving on the poller thread finds the
		// pending source.
		videoAction.Invoke();
		return completion;
	}

	public Task StartVideoRecordingAsync(string recordingPath, CancellationToken cancellationToken) {
		return ExecutePendingVideoActionAsync(() => StartVideoRecording(recordingPath), cancellationToken);
	}

	public void StartVideoRecording(string recordingPath) {
		_logger.LogInformation("Sending command {Command} (path: {Path}).", MSG_START_RECORDING, recordingPath);
		// Two frames, name then path; a null path is sent as an empty frame.
		_outbox.Enqueue([MSG_START_RECORDING, recordingPath ?? string.Empty]);
	}

	public Task InitVideoPreviewAsync(nint liveVideoWindowHandle, CancellationToken cancellationToken) {
		return ExecutePendingVideoActionAsync(() => InitVideoPreview(liveVideoWindowHandle), cancellationToken);
	}

	public void InitVideoPreview(nint liveVideoWindowHandle) {
		_logger.LogInformation("Sending command {Command} (handle: {Handle}).", MSG_INIT_PREVIEW, liveVideoWindowHandle);
		// The handle travels as the culture-invariant decimal string of its 64-bit value.
		string handleString = ((long)liveVideoWindowHandle).ToString(CultureInfo.InvariantCulture);
		string jsonObjectString = JsonSerializer.Serialize(_deviceConfigurationParameters);
		_outbox.Enqueue([MSG_INIT_PREVIEW, handleString, jsonObjectString]);
	}

	public Task PauseRecordingAsync(CancellationToken cancellationToken) {
		return ExecutePendingVideoActionAsync(PauseRecording, cancellationToken);
	}

	public void PauseRecording() {
		_logger.LogInformation("Sending command {Command}.", MSG_PAUSE_RECORDING);
		_outbox.Enqueue([MSG_PAUSE_RECORDING]);
	}

	public Task StopVideoRecordingAsync(CancellationToken cancellationToken) {
		return ExecutePendingVideoActionAsync(StopVideoRecording, cancellationToken);
	}

	public void StopVideoRecording() {
		_logger.LogInformation("Sending command {Command}.", MSG_STOP_RECORDING);
		_outbox.Enqueue([MSG_STOP_RECORDING]);
	}

	public Task ResumeVideoRecordingAsync(CancellationToken cancellationToken) {
		return ExecutePendingVideoActionAsync(ResumeVideoRecording, cancellationToken);
	}

	public void ResumeVideoRecording() {
		_logger.LogInformation("Sending command {Command}.", MSG_RESUME_RECORDING);
		_outbox.Enqueue([MSG_RESUME_RECORDING]);
	}

	/// <summary>
	/// A second call returns at once. Cancels any awaited command so its caller does not wait
	/// forever, then stops the poller before disposing the queue and socket it polls.
	/// </summary>
	public void Dispose() {
		if (_disposed) return;
		_disposed = true;

		Volatile.Read(ref _pendingRequestTCS)?.TrySetCanceled();

		_recordingStateService.RecordingStopped -= OnRecordingStopped;

		if (_poller != null) {
			_poller.Stop();
			_poller.Dispose();
		}
		_heartbeatTimer = null;
		_outbox?.Dispose();
		_dealer?.Dispose();
	}

	/// <summary>
	/// The connection flag starts true with contact time set to now, so Disconnected can fire only
	/// after a full timeout of silence. RunAsync gives the poller its own thread, which then
	/// handles all socket, outbox and timer events.
	/// </summary>
	private void Start() {
		_dealer = new DealerSocket();
		_dealer.Options.Identity = Encoding.UTF8.GetBytes("SpiralloVxDataProvider");
		_dealer.ReceiveReady += OnDealerReceiveReady;
		_dealer.Connect(_address);

		_outbox = new NetMQQueue<string[]>();
		_outbox.ReceiveReady += OnOutboxReady;

		_heartbeatTimer = new NetMQTimer(_heartbeatInterval);
		_heartbeatTimer.Elapsed += OnHeartbeatElapsed;

		_lastContactUtc = DateTime.UtcNow;
		_isConnected = true;

		_poller = new NetMQPoller { _dealer, _outbox, _heartbeatTimer };
		_poller.RunAsync();
	}

	/// <summary>
	/// Each queued string array becomes one multipart message with one frame per element, in order.
	/// </summary>
	private void OnOutboxReady(object sender, NetMQQueueEventArgs<string[]> e) {
		string[] parts = e.Queue.Dequeue();
		var message = new NetMQMessage(parts.Length);
		foreach (string part in parts) {
			message.Append(part);
		}

		_dealer.SendMultipartMessage(message);
	}

	/// <summary>
	/// Raises Disconnected once per outage, on the poller thread; the flag stops repeats until a
	/// received message sets it again. With a 5 s timeout and last contact 6 s ago, the next tick
	/// raises it. A heartbeat is sent on every tick, without blocking.
	/// </summary>
	private void OnHeartbeatElapsed(object sender, NetMQTimerEventArgs e) {
		if (_isConnected && (DateTime.UtcNow - _lastContactUtc) > _heartbeatTimeout) {
			_isConnected = false;
			_logger.LogWarning("Lost connection to VX: no response within {Timeout}.", _heartbeatTimeout);
			Disconnected?.Invoke(this, EventArgs.Empty);
		}

		_dealer.TrySendFrame(MSG_HEARTBEAT);
	}

	private void OnDealerReceiveReady(object sender, NetMQSocketEventArgs e) {
		NetMQMessage message = e.Socket.ReceiveMultipartMessage();

		// Any response (including heartbeat replies) confirms the link is alive.
		// On the first message after a timeout-triggered disconnect, the link recovers here.
		_lastContactUtc = DateTime.UtcNow;
		_isConnected = true;

		string msgType = message[0].ConvertToString();
		switch (msgType) {
			case MSG_SECTION_CHANGED:
				HandleSectionChanged(message);
				break;

			case MSG_PROJECT_OPENED:
				HandleProjectOpened(message);
				break;

			case MSG_PROJECT_CLOSED:
				_logger.LogInformation("Received event {Event}.", MSG_PROJECT_CLOSED);
				DispatchOrBufferApplicationEvent(() => ProjectClosed?.Invoke(this, EventArgs.Empty));
				break;

			case MSG_INIT_PREVIEW:
				HandleVideoActionResult(message, MSG_INIT_PREVIEW);
				break;

			case MSG_START_RECORDING:
				HandleVideoActionResult(message, MSG_START_RECORDING);
				break;

			case MSG_STOP_RECORDING:
				HandleVideoActionResult(message, MSG_STOP_RECORDING);
				break;

			case MSG_PAUSE_RECORDING:
				HandleVideoActionResult(message, MSG_PAUSE_RECORDING);
				break;

			case MSG_RESUME_RECORDING:
				HandleVideoActionResult(message, MSG_RESUME_RECORDING);
				break;

			case MSG_HEARTBEAT:
				// No action needed: _lastContactUtc / _isConnected are already updated above.
				break;

			default:
				_logger.LogWarning("Received unknown message {Type}.", msgType);
				break;
		}
	}

	/// <summary>
	/// Completes whichever request is pending, whatever command name arrived; the name is used only
	/// for logging.
	/// </summary>
	private void HandleVideoActionResult(NetMQMessage message, string messageName) {

		TaskCompletionSource<string>? pendingRequestTCS = Volatile.Read(ref _pendingRequestTCS);
		if (pendingRequestTCS == null || pendingRequestTCS.Task.IsCompleted) {
			_logger.LogWarning(
				"Received {messageName} response from VX, but no request is awaiting completion (it may have been cancelled, timed out or already handled). Ignoring.",
				messageName);
			return;
		}

		// Only exactly three frames with a second frame of "False" count as failure, the third
		// being the error text. Two frames, a second frame "True", or "False" with an empty third
		// frame all succeed.
		string errorMsg = message.FrameCount == 3 ? message[1].ConvertToString() == bool.FalseString ? message[2].ConvertToString() : string.Empty : string.Empty;

		if (!string.IsNullOrEmpty(errorMsg)) {
			_logger.LogError("Received error message from VX during {messageName}: {errorMsg}.", messageName, errorMsg);
			pendingRequestTCS.TrySetException(new ArgumentException(errorMsg, messageName));
			return;
		}

		_logger.LogInformation(messageName + " completed successfully.");
		pendingRequestTCS.TrySetResult(string.Empty);
	}

	/// <summary>
	/// A missing second frame behaves like an empty payload.
	/// </summary>
	private void HandleSectionChanged(NetMQMessage message) {
		string payload = message.FrameCount > 1 ? message[1].ConvertToString() : string.Empty;
		_logger.LogInformation("Received event {Event}.", MSG_SECTION_CHANGED);
		// An empty payload and a JSON "null" both give null and are only logged; a malformed
		// payload is caught and treated the same way.
		SpiralloStartupSettings? applicationSettings;
		try {
			applicationSettings = string.IsNullOrEmpty(payload) ? null : JsonSerializer.Deserialize<SpiralloStartupSettings>(payload);
		} catch (JsonException) {
			applicationSettings = null;
		}
		if (applicationSettings == null) {
			_logger.LogWarning("Could not deserialize {Event} payload.", MSG_SECTION_CHANGED);
			return;
		}
		DispatchOrBufferApplicationEvent(() => SectionChanged?.Invoke(this, new SectionChangedEventArgs(applicationSettings)));
	}

	/// <summary>
	/// Parsed like HandleSectionChanged; an empty, "null" or malformed payload is logged and the
	/// event dropped.
	/// </summary>
	private void HandleProjectOpened(NetMQMessage message) {
		string payload = message.FrameCount > 1 ? message[1].ConvertToString() : string.Empty;
		_logger.LogInformation("Received event {Event}.", MSG_PROJECT_OPENED);
		SpiralloStartupSettings? startupSettings;
		try {
			startupSettings = string.IsNullOrEmpty(payload) ? null : JsonSerializer.Deserialize<SpiralloStartupSettings>(payload);
		} catch (JsonException) {
			startupSettings = null;
		}
		if (startupSettings == null) {
			_logger.LogWarning("Could not deserialize {Event} payload.", MSG_PROJECT_OPENED);
			return;
		}
		DispatchOrBufferApplicationEvent(() => ProjectOpened?.Invoke(this, new ProjectOpenedEventArgs(startupSettings)));
	}

	/// <summary>
	/// IsRecording is rechecked inside the lock that OnRecordingStopped also takes, so a stop seen
	/// there leads to raising at once instead of buffering. Buffering also marks data as changed on
	/// the recording service. Events raised here run on the calling thread, usually the poller
	/// thread.
	/// </summary>
	private void DispatchOrBufferApplicationEvent(Action raiseEvent) {
		if (_recordingStateService.IsRecording) {
			lock (_pendingEventLock) {
				if (_recordingStateService.IsRecording) {
					_pendingApplicationEvent = raiseEvent;
					_recordingStateService.MarkDataChangedDuringRecording();
					return;
				}
			}
		}
		raiseEvent();
	}

	/// <summary>
	/// Runs on whichever thread raises RecordingStopped. Takes and clears the buffered event under
	/// the lock, then raises it outside the lock so handlers do not run while holding it; if
	/// recording has already restarted, the event stays buffered.
	/// </summary>
	private void OnRecordingStopped(object sender, EventArgs e) {
		Action? actionToRun;
		lock (_pendingEventLock) {
			if (_recordingStateService.IsRecording)
				return;
			actionToRun = _pendingApplicationEvent;
			_pendingApplicationEvent = null;
		}
		actionToRun?.Invoke();
	}
}
