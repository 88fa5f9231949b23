/*
 * Simulates the OSD side of a recording handshake over MQTT. It can host an in-process broker,
 * connects a client that listens on the device topics and the feedback topic, and publishes JSON
 * state, laser calibration and camera-id messages. Incoming device messages set the sink flag and
 * raise events, and incoming feedback completes the pending handshake task. The start and resume
 * macros read that shared state to choose between publishing Measuring directly and a
 * wait-for-feedback handshake. Disconnecting or stopping the broker resets the state, and every
 * publish needs a live client connection.
 */
using System;
using System.Buffers;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Protocol;
using MQTTnet.Server;
using System.Net.Sockets;
using System.Globalization;

namespace OSD_Simulator
{
    public class MqttSimulatorService : IDisposable
    {
        private const string STATE_TOPIC = "system/features/spirallo/state";
        private const string CAMERA_ID_TOPIC = "system/features/spirallo/cameraId";
        private const string LASER_CALIBRATION_TOPIC = "system/features/spirallo/laserCalibration";
        private const string FEEDBACK_TOPIC = "system/features/spirallo/feedback";
        /// <summary>
        /// The multi-level wildcard matches every topic under devices/, but the receive handler
        /// only acts on topics with exactly three segments.
        /// </summary>
        private const string DEVICES_WILDCARD_TOPIC = "devices/#";
        private const string SINK_PROPERTY = "spirallo_sink";
        private const string HEARTBEAT_PROPERTY = "heartbeat";
        /// <summary>
        /// Used until a caller assigns FeedbackTimeout.
        /// </summary>
        private static readonly TimeSpan DEFAULT_FEEDBACK_TIMEOUT = TimeSpan.FromSeconds(60);


        private IMqttClient _mqttClient;
        private MqttServer _mqttServer; // Mock server
        private bool _disposed;

        // Handshake state. Both fields are written on MQTTnet's event-loop thread
        // (inside OnApplicationMessageReceivedAsync) and read on the UI thread inside
        // StartRecordingMacroAsync / ResumeRecordingMacroAsync, so they must be thread-safe.
        private volatile bool _sinkReceived;
        /// <summary>
        /// The handshake currently waiting for feedback, or null when none is waiting. Only
        /// RunHandshakeMacroAsync sets it, and the receive handler completes it with the feedback
        /// payload.
        /// </summary>
        private TaskCompletionSource<string> _feedbackTcs;
        // Re-entrancy guard: a second OSD want-macro arriving while one is already in flight is
        // dropped -- replacing _feedbackTcs would orphan the first handshake's pending task.
        private int _macroInFlight;

        /// <summary>
        /// Reports false before the first connect because the null-conditional falls back to false.
        /// </summary>
        public bool IsConnected => _mqttClient?.IsConnected ?? false;
        public bool IsBrokerRunning => _mqttServer?.IsStarted ?? false;

        /// <summary>True once this session has observed a <c>spirallo_sink</c> registration. Test instrumentation.</summary>
        public bool HasReceivedSinkRegistration => _sinkReceived;

        /// <summary>Test override forcing the Spirallo handshake mode.</summary>
        public SinkSimulationMode SinkOverride { get; set; }

        public event EventHandler<string> MessagePublished;
        public event EventHandler<string> MessageReceived;
        public event EventHandler<bool> ConnectionStateChanged;
        public event EventHandler<bool> BrokerStateChanged;
        public event EventHandler<DeviceRegistrationEventArgs> DeviceRegistrationReceived;
        public event EventHandler<string> HeartbeatReceived;
        public event EventHandler<string> FeedbackReceived;

        /// <summary>How long the handshake waits for <c>system/features/spirallo/feedback</c> after entering <c>WaitingForRecording</c>.</summary>
        public TimeSpan FeedbackTimeout { get; set; } = DEFAULT_FEEDBACK_TIMEOUT;

        public MqttSimulatorService()
        {
            var factory = new MqttClientFactory();
            _mqttClient = factory.CreateMqttClient();

            _mqttClient.DisconnectedAsync += _ =>
            {
                // Sessions are per-broker-connection in IPEK's handshake model, so a
                // disconnect clears any registrations and feedback tracking.
                _sinkReceived = false;
                _feedbackTcs = null;
                // These handlers run on the thread the MQTT client raises them on, so UI
                // subscribers must marshal to their own thread.
                ConnectionStateChanged?.Invoke(this, false);
                return Task.CompletedTask;
            };

            _mqttClient.ConnectedAsync += _ =>
            {
                ConnectionStateChanged?.Invoke(this, true);
                return Task.CompletedTask;
            };

            // The handler is attached in the constructor, before any connect, so no message
            // delivered after subscription can arrive unhandled.
            _mqttClient.ApplicationMessageReceivedAsync += OnApplicationMessageReceivedAsync;
        }

        public async Task StartBrokerAsync(int port)
        {
            // Calling this again while the broker runs does nothing. If a server exists but is
            // stopped, it is replaced by a newly built instance.
            if (_mqttServer != null && _mqttServer.IsStarted) return;

            try
            {
                var factory = new MqttServerFactory();
                var mqttServerOptions = new MqttServerOptionsBuilder()
                    .WithDefaultEndpoint()
                    .WithDefaultEndpointPort(port)
                    .Build();

                _mqttServer = factory.CreateMqttServer(mqttServerOptions);

                await _mqttServer.StartAsync();
                
                // Give the broker a moment to actually start listening
                await Task.Delay(500);
                
                BrokerStateChanged?.Invoke(this, true);
                MessagePublished?.Invoke(this, $"[BROKER] Started on 127.0.0.1:{port}");
            }
            catch (Exception ex)
            {
                MessagePublished?.Invoke(this, $"[BROKER ERROR] {ex.Message}");
                // Logs the failure through MessagePublished first, then rethrows so the caller
                // still sees the original exception.
                throw;
            }
        }

        public async Task StopBrokerAsync()
        {
            if (_mqttServer != null && _mqttServer.IsStarted)
            {
                await _mqttServer.StopAsync();
                BrokerStateChanged?.Invoke(this, false);
                MessagePublished?.Invoke(this, "[BROKER] Stopped");
            }
            // The handshake state is reset even when no broker was running. The client's own
            // disconnect handler may reset it again.
            _sinkReceived = false;
            _feedbackTcs = null;
        }

        public async Task ConnectAsync(string host, int port, string clientId)
        {
            try
            {
                // A clean session keeps no subscriptions on the broker between connections, so the
                // subscribe below must run after every connect.
                var options = new MqttClientOptionsBuilder()
                    .WithTcpServer(host, port, AddressFamily.Unspecified)
                    .WithClientId(clientId)
                    .WithCleanSession(true)
                    .Build();

                await _mqttClient.ConnectAsync(options);
                
                // Subscribe to broadcast/device events
                var subscribeOptions = new MqttClientSubscribeOptionsBuilder()
                    .WithTopicFilter(DEVICES_WILDCARD_TOPIC, MqttQualityOfServiceLevel.AtMostOnce)
                    .WithTopicFilter(FEEDBACK_TOPIC, MqttQualityOfServiceLevel.AtMostOnce)
                    .Build();
                // Registrations, heartbeats and feedback are all subscribed at QoS 0. Messages
                // sent before this call completes are not received.
                await _mqttClient.SubscribeAsync(subscribeOptions);
            }
            catch (Exception ex)
            {
                // Connect and subscribe failures are both wrapped here, with the original
                // exception kept as the inner exception. If only the subscribe fails, the client
                // stays connected.
                throw new InvalidOperationException($"Failed to connect to {host}:{port}: {ex.Message}", ex);
            }
        }

        public async Task DisconnectAsync()
        {
            if (_mqttClient.IsConnected)
            {
                await _mqttClient.DisconnectAsync();
            }
            // The state is cleared even when already disconnected, so a later macro starts in
            // legacy mode unless SinkOverride forces the handshake.
            _sinkReceived = false;
            _feedbackTcs = null;
        }

        /// <summary>
        /// Triggers an OSD recording with the supplied <paramref name="type"/> value.
        /// Against a Spirallo build that registered <c>spirallo_sink</c>, performs the handshake:
        /// publishes <c>WaitingForRecording</c>, waits up to <see cref="FeedbackTimeout"/> for
        /// <c>feedback</c>, then sends <c>Measuring</c>. Against legacy builds, sends <c>Measuring</c> directly.
        /// </summary>
        public Task<bool> StartRecordingMacroAsync(int type)
        {
            return RunHandshakeMacroAsync(type, "Start");
        }

        /// <summary>
        /// Triggers an OSD re-measurement with the supplied <paramref name="type"/> value.
        /// Thin wrapper over the shared macro orchestration, the same shape as the recording macro.
        /// </summary>
        public Task<bool> ResumeRecordingMacroAsync(int type)
        {
            return RunHandshakeMacroAsync(type, "Resume");
        }

        /// <summary>
        /// Recording / resume want-macro orchestration. Publishes
        /// <c>system/features/spirallo/state</c> with the supplied <paramref name="type"/> value.
        /// Against a Spirallo build that registered
        /// <c>spirallo_sink</c>, performs the handshake (publish the flow start state -> wait for
        /// <c>feedback</c> -> publish Measuring); against legacy builds, sends Measuring directly.
        /// <paramref name="label"/> prefixes log lines ("Start" or "Resume").
        /// </summary>
        private async Task<bool> RunHandshakeMacroAsync(int type, string label)
        {
            // Atomically changes the flag from 0 to 1. A concurrent or re-entrant call sees 1,
            // publishes nothing and returns false.
            if (Interlocked.CompareExchange(ref _macroInFlight, 1, 0) != 0)
            {
                MessagePublished?.Invoke(this, $"[MACRO:{label}] Ignored - another macro is already in progress");
                return false;
            }

            try
            {
                bool handshake;
                // Any mode other than the two forced ones follows the sink registration seen in
                // the current session.
                switch (SinkOverride)
                {
                    case SinkSimulationMode.ForceHandshake:
                        handshake = true;
                        break;
                    case SinkSimulationMode.ForceLegacy:
                        handshake = false;
                        break;
                    default:
                        handshake = _sinkReceived;
                        break;
                }

                if (!handshake)
                {
                    var reason = SinkOverride == SinkSimulationMode.ForceLegacy
                        ? "forced legacy mode"
                        : "no spirallo_sink registration observed";
                    MessagePublished?.Invoke(this, $"[MACRO:{label}] {reason} - legacy flow, sending Measuring directly");
                    // State value 5 is what the log lines call Measuring.
                    await PublishStateAsync(type, 5);
                    return true;
                }

                var modeLabel = SinkOverride == SinkSimulationMode.ForceHandshake
                    ? "forced handshake mode"
                    : "spirallo_sink observed";
                MessagePublished?.Invoke(this, $"[MACRO:{label}] {modeLabel} - handshake flow: WaitingForRecording -> wait for feedback -> Measuring");
                // RunContinuationsAsynchronously stops TrySetResult in the receive handler from
                // running the rest of this method, including the Measuring publish, inline on the
                // client's message thread.
                var feedbackTcs = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
                // Assigned before state 4 is published, so feedback that arrives right after that
                // publish finds a task to complete. The local copy is what gets awaited, so a
                // disconnect that nulls the field does not orphan this wait.
                _feedbackTcs = feedbackTcs;

                await PublishStateAsync(type, 4); // IPEK parks OSD here: state = WaitingForRecording
                // The delay is not cancelled when feedback wins. With the default 60 s and no
                // feedback, the method returns false and never publishes Measuring.
                var completed = await Task.WhenAny(feedbackTcs.Task, Task.Delay(FeedbackTimeout));
                if (completed != feedbackTcs.Task)
                {
                    MessagePublished?.Invoke(this, $"[MACRO:{label}] Timed out waiting for feedback after {FeedbackTimeout.TotalSeconds:F0}s - aborting (real IPEK would not proceed to Measuring)");
                    return false;
                }

                MessagePublished?.Invoke(this, $"[MACRO:{label}] Feedback received - transitioning to Measuring");
                await PublishStateAsync(type, 5);
                return true;
            }
            finally
            {
                // Cleared on every exit path, so feedback that arrives late is only raised as an
                // event and completes nothing. Resetting the flag afterwards admits the next
                // macro.
                _feedbackTcs = null;
                Interlocked.Exchange(ref _macroInFlight, 0);
            }
        }

        public async Task PublishStateAsync(int type, int stateValue)
        {
            // Doubled braces are literal braces in the interpolated string. For example, type 2
            // with stateValue 4 gives {"type":2,"state":4}.
            var payload = $"{{\"type\":{type},\"state\":{stateValue}}}";
            await PublishAsync(STATE_TOPIC, payload);
            MessagePublished?.Invoke(this, $"[STATE] {STATE_TOPIC} = {payload}");
        }

        public async Task PublishLaserCalibrationAsync(double slope, double intercept)
        {
            // InvariantCulture keeps a dot as the decimal separator. Slope 1.5 is written as 1.5
            // even on cultures that would format it as 1,5.
            var payload = $"{{\"slope\":{slope.ToString(CultureInfo.InvariantCulture)},\"intercept\":{intercept.ToString(CultureInfo.InvariantCulture)}}}";
            await PublishAsync(LASER_CALIBRATION_TOPIC, payload);
            MessagePublished?.Invoke(this, $"[CALIBRATION] {LASER_CALIBRATION_TOPIC} = {payload}");
        }

        public async Task PublishCameraIdAsync(string cameraId)
        {
            // The camera id is sent as the raw string, not wrapped in JSON.
            await PublishAsync(CAMERA_ID_TOPIC, cameraId);
            MessagePublished?.Invoke(this, $"[CAMERA] {CAMERA_ID_TOPIC} = {cameraId}");
        }

        private async Task PublishAsync(string topic, string payload)
        {
            // Every public publish method shares this precondition and throws before building any
            // message.
            if (!_mqttClient.IsConnected)
                throw new InvalidOperationException("Not connected to MQTT broker.");

            // Outbound messages use QoS 1, while the subscriptions use QoS 0.
            var message = new MqttApplicationMessageBuilder()
                .WithTopic(topic)
                .WithPayload(System.Text.Encoding.UTF8.GetBytes(payload))
                .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce)
                .Build();

            await _mqttClient.PublishAsync(message);
        }

        private Task OnApplicationMessageReceivedAsync(MqttApplicationMessageReceivedEventArgs args)
        {
            var topic = args.ApplicationMessage.Topic;
            // Copies the payload to a single array and decodes it as UTF-8. An empty payload
            // yields an empty string.
            var segment = new ArraySegment<byte>(args.ApplicationMessage.Payload.ToArray());
            var payload = segment.Array == null
                ? string.Empty
                : Encoding.UTF8.GetString(segment.Array, segment.Offset, segment.Count);

            // Feedback is matched first, ignoring case, so it is never treated as a device
            // message.
            if (string.Equals(topic, FEEDBACK_TOPIC, StringComparison.OrdinalIgnoreCase))
            {
                MessageReceived?.Invoke(this, $"[FEEDBACK] {topic} = {payload}");
                // TrySetResult does nothing when no handshake is pending or one was already
                // completed. A second feedback only raises the events.
                _feedbackTcs?.TrySetResult(payload);
                FeedbackReceived?.Invoke(this, payload);
                return Task.CompletedTask;
            }

            if (topic.StartsWith("devices/", StringComparison.OrdinalIgnoreCase))
            {
                var topicParts = topic.Split('/');
                // devices/cam1/heartbeat gives device cam1 and property heartbeat. Topics such as
                // devices/cam1 or devices/a/b/c are ignored without any event.
                if (topicParts.Length == 3)
                {
                    var deviceId = topicParts[1];
                    var propertyId = topicParts[2];

                    if (string.Equals(propertyId, HEARTBEAT_PROPERTY, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageReceived?.Invoke(this, $"[HEARTBEAT] {topic}");
                        HeartbeatReceived?.Invoke(this, deviceId);
                        return Task.CompletedTask;
                    }

                    if (string.Equals(propertyId, SINK_PROPERTY, StringComparison.OrdinalIgnoreCase))
                    {
                        // A payload of "1" or "yes" sets the flag. Empty, whitespace-only, "0" or
                        // " 0 " clears it. The latest sink message always wins, and it still goes
                        // on to raise a registration event below.
                        _sinkReceived = !string.IsNullOrWhiteSpace(payload) && payload.Trim() != "0";
                    }

                    // Every three-segment property other than heartbeat, including the sink
                    // property, is reported as a registration.
                    var registration = new DeviceRegistrationEventArgs(deviceId, propertyId, payload);
                    MessageReceived?.Invoke(this, $"[REGISTRATION] {topic} = {payload}");
                    DeviceRegistrationReceived?.Invoke(this, registration);
                }
            }
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            if (_disposed) return;

            if (_mqttServer != null && _mqttServer.IsStarted)
            {
                // Runs the asynchronous stop on a thread-pool thread and blocks until it finishes,
                // so Dispose stays synchronous.
                Task.Run(() => _mqttServer.StopAsync()).GetAwaiter().GetResult();
            }
            _mqttServer?.Dispose();
            _mqttClient?.Dispose();
            
            // Set last, so a second Dispose call returns at the guard above.
            _disposed = true;
        }
    }
}
