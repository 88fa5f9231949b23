/*
 * Announces the device on the broker whenever the handler reports a connection, publishing
 * retained registration values under a namespace built from the local IPv4 address and then an
 * empty heartbeat every second until the link drops. It also offers a one-shot recording feedback
 * message on a fixed topic. The constructor subscribes to the handler's ConnectionStateChanged
 * and, if the handler is already connected, runs the connected path at once, so registration does
 * not depend on catching the event.
 */
using TORLATIX.ValvaRiaCOMM_V4;
using Microsoft.Extensions.Logging;
using MQTTnet.Protocol;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Features;

public class SpiralloMqttPublisher : ISpiralloMqttPublisher, IDisposable
{
    private const string FEEDBACK_TOPIC = "system/features/spirallo/feedback";
    /// <summary>
    /// A raw string literal holding fixed JSON, published unchanged on each feedback call.
    /// </summary>
    private const string FEEDBACK_PAYLOAD = """{"state": "recording"}""";

    private readonly IMqttMessagePublisher _publisher;
    private readonly ISpiralloMqttHandler _mqttHandler;
    private readonly IApplicationVersionProvider _versionProvider;
    private readonly ILocalNetworkAddressProvider _networkAddressProvider;
    private readonly ILogger<SpiralloMqttPublisher> _logger;

    private Timer? _heartbeatTimer;
    /// <summary>
    /// This 0/1 flag is set through Interlocked and is 1 while a heartbeat publish is pending.
    /// </summary>
    private int _heartbeatInFlight;
    private bool _disposed;

    private const string DISPLAY_NAME = "ValvaRia Spiral Laser";
    private const string PRODUCT_ID = "117506066";
    private const string SPIRALLO_SINK = "1";
    /// <summary>
    /// The interval serves as both the initial delay and the period, so the first heartbeat goes
    /// out one second after connecting.
    /// </summary>
    private const int HEARTBEAT_INTERVAL_MS = 1000;

    public SpiralloMqttPublisher(
        IMqttMessagePublisher publisher,
        ISpiralloMqttHandler mqttHandler,
        IApplicationVersionProvider versionProvider,
        ILocalNetworkAddressProvider networkAddressProvider,
        ILogger<SpiralloMqttPublisher> logger)
    {
        _publisher = publisher;
        _mqttHandler = mqttHandler;
        _versionProvider = versionProvider;
        _networkAddressProvider = networkAddressProvider;
        _logger = logger;

        // Subscribing before the IsConnected check means a connection can't be missed. If it
        // arrives in between, the connected path may run twice, which restarts the timer and
        // republishes the retained values.
        _mqttHandler.ConnectionStateChanged += OnConnectionStateChanged;

        if (_mqttHandler.IsConnected)
        {
            OnConnectionStateChanged(this, true);
        }
    }

    public async Task PublishFeedbackReadyAsync()
    {
        try
        {
            // Published at QoS 1 and not retained, and failures are logged rather than thrown to
            // the caller.
            await _publisher.PublishAsync(FEEDBACK_TOPIC, FEEDBACK_PAYLOAD, false, MqttQualityOfServiceLevel.AtLeastOnce).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to publish Spirallo recording feedback");
        }
    }

    // -- Connection state tracking --

    private void OnConnectionStateChanged(object? sender, bool connected)
    {
        if (connected)
        {
            // Registration is not awaited, so the heartbeat starts while the registration
            // publishes are still under way.
            PublishDeviceRegistrationAsync();
            StartHeartbeat();
        }
        else
        {
            StopHeartbeat();
        }
    }

    private async Task PublishDeviceRegistrationAsync()
    {
        // The namespace is recomputed on every call, so an address change is picked up on the next
        // registration or tick.
        var deviceNamespace = GetDeviceNamespace();
        if (deviceNamespace is null)
        {
            _logger?.LogWarning("Cannot publish device registration - local IP address could not be resolved");
            return;
        }

        try
        {
            // Values are retained so subscribers that join later still get them, and they are sent
            // one by one, so an exception skips the rest.
            await _publisher.PublishAsync($"{deviceNamespace}/display_name", DISPLAY_NAME, true, MqttQualityOfServiceLevel.AtMostOnce).ConfigureAwait(false);
            await _publisher.PublishAsync($"{deviceNamespace}/version", _versionProvider.Version, true, MqttQualityOfServiceLevel.AtMostOnce).ConfigureAwait(false);
            await _publisher.PublishAsync($"{deviceNamespace}/product_id", PRODUCT_ID, true, MqttQualityOfServiceLevel.AtMostOnce).ConfigureAwait(false);
            await _publisher.PublishAsync($"{deviceNamespace}/spirallo_sink", SPIRALLO_SINK, true, MqttQualityOfServiceLevel.AtMostOnce).ConfigureAwait(false);
            _logger?.LogInformation("Published Spirallo device registration under {DeviceNamespace}", deviceNamespace);
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to publish device registration");
        }
    }

    // Heartbeat issues periodic publishes (every ~1s). If a publish is still pending when the
    // next tick fires, that tick is skipped rather than queueing a backlog of stale heartbeats.

    // Uses System.Threading.Timer (thread-pool based, NOT WinForms UI thread).
    // The callback runs on a thread-pool thread with NO synchronization context.
    private void StartHeartbeat()
    {
        // Stopping first means a second connected notification without a disconnect in between
        // replaces the timer instead of leaving an extra one running.
        StopHeartbeat();
        _logger?.LogInformation("Starting heartbeat timer ({IntervalMs}ms)", HEARTBEAT_INTERVAL_MS);
        _heartbeatTimer = new Timer(OnHeartbeatTimer, null, HEARTBEAT_INTERVAL_MS, HEARTBEAT_INTERVAL_MS);
    }

    private void StopHeartbeat()
    {
        _heartbeatTimer?.Dispose();
        _heartbeatTimer = null;
    }

    // Timer callback runs on thread pool (no sync context - NOT WinForms UI thread).
    private async void OnHeartbeatTimer(object? state)
    {
        // A tick that finds the previous publish still pending returns at once, so slow publishes
        // never pile up.
        if (Interlocked.CompareExchange(ref _heartbeatInFlight, 1, 0) != 0)
        {
            return;
        }

        try
        {
            var deviceNamespace = GetDeviceNamespace();
            if (deviceNamespace is null)
            {
                _logger?.LogWarning("Heartbeat tick skipped - local IP address could not be resolved");
                return;
            }

            try
            {
                // Sends an empty, non-retained payload at QoS 0.
                await _publisher.PublishAsync($"{deviceNamespace}/heartbeat", string.Empty, false, MqttQualityOfServiceLevel.AtMostOnce).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to publish heartbeat");
            }
        }
        finally
        {
            // Clearing the flag in finally also covers the unresolved-address return and failed
            // publishes, so later ticks keep running.
            Interlocked.Exchange(ref _heartbeatInFlight, 0);
        }
    }

    private string? GetDeviceNamespace()
    {
        var ipAddress = _networkAddressProvider.GetLocalIPv4Address();
        // An unresolved address yields null, which makes both registration and heartbeat skip the
        // publish and log a warning instead.
        return ipAddress is null ? null : $"devices/ValvaRiaVX-{ipAddress}";
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        // Unsubscribing prevents a later connection from restarting the heartbeat after disposal,
        // and repeated Dispose calls do nothing.
        _mqttHandler.ConnectionStateChanged -= OnConnectionStateChanged;
        StopHeartbeat();
        _disposed = true;
    }
}
