/*
 * Turns the message source's raw messages and connection notifications into typed events. Each
 * incoming message is routed by a case-insensitive topic match to one of four parsers, which
 * deserialize JSON (or trim plain text for the camera ID) and raise the matching event; malformed
 * input is logged and dropped. InitializeAsync runs a shutdown, pre-init and init cycle on the
 * thread pool, and a failure or a reported drop starts a 5-second timer that repeats that cycle
 * until it succeeds. A loss counter kept under _stateLock lets a connect attempt detect a drop
 * that happened while it ran, so IsConnected and ConnectionStateChanged follow the latest link
 * state.
 */
using TORLATIX.ValvaRiaCOMM_V4;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Handles MQTT message subscriptions and parsing for Spirallo plugin.
/// Subscribes to Spirallo state, measurement data, camera ID, and laser calibration topics.
/// Automatically reconnects to the MQTT broker if the physical connection is lost.
/// </summary>
public class SpiralloMqttHandler : ISpiralloMqttHandler, IDisposable
{
    /// <summary>
    /// Topics are matched case-insensitively in OnMessageReceived, and the camera ID and laser
    /// calibration topics are also resubscribed when a Measuring state arrives.
    /// </summary>
    private const string STATE_TOPIC = "system/features/spirallo/state";
    private const string DATA_TOPIC = "system/features/spirallo/data";
    private const string CAMERA_ID_TOPIC = "system/features/spirallo/cameraId";
    private const string LASER_CALIBRATION_TOPIC = "system/features/spirallo/laserCalibration";
    private const int RECONNECT_INTERVAL_MS = 5000; // Try to reconnect every 5 seconds if disconnected

    private readonly IMessageSource _messageSource;
    private readonly ILogger<SpiralloMqttHandler> _logger;
    /// <summary>
    /// This is null while no retry is pending, and StartReconnectTimer only creates a timer when it
    /// is null, so repeated starts never stack timers.
    /// </summary>
    private Timer? _reconnectTimer;
    /// <summary>
    /// This is a 0/1 flag changed only through Interlocked in OnReconnectTimer, and it is 1 while a
    /// timer-driven attempt is running.
    /// </summary>
    private int _reconnecting;
    /// <summary>
    /// Guards IsConnected, _lossCount and _reconnectTimer, which are touched both by source
    /// callbacks and by connect attempts on pool threads.
    /// </summary>
    private readonly object _stateLock = new();
    /// <summary>
    /// Incremented on every disconnect notification, duplicates included. If an attempt reads 3 at
    /// start and a drop during Init raises it to 4, the attempt's success is discarded.
    /// </summary>
    private int _lossCount;

    private bool _disposed;

    /// <summary>
    /// Updated only by state messages whose state and type are both defined enum values, and it
    /// keeps its default until the first such message arrives.
    /// </summary>
    public SpiralloMqttState CurrentState { get; private set; }

    public bool IsConnected { get; private set; }

    public event EventHandler<SpiralloStatePayload>? StateChanged;
    public event EventHandler<TofDataPoint>? TofDataReceived;
    public event EventHandler<string>? CameraIdReceived;
    public event EventHandler<LaserCalibrationPayload>? LaserCalibrationReceived;
    public event EventHandler<bool>? ConnectionStateChanged;

    public SpiralloMqttHandler(
        IMessageSource messageSource,
        ILogger<SpiralloMqttHandler> logger)
    {
        _messageSource = messageSource;
        _logger = logger;
        // Subscribing in the constructor means messages and link changes are handled even before
        // InitializeAsync runs, and Dispose removes both handlers.
        _messageSource.MessageReceived += OnMessageReceived;
        _messageSource.ConnectionStateChanged += OnConnectionStateChanged;
    }

    public async Task InitializeAsync()
    {
        // Exceptions from the attempt propagate to the caller here, unlike the timer path, which
        // catches and logs them.
        var result = await AttemptConnectionAsync();
        if (result != ReturnCodes.Success)
        {
            _logger?.LogError("SpiralloMqttHandler initialization failed with code {ReturnCode}, will retry", result);
            StartReconnectTimer();
        }
    }

    /// <summary>
    /// Attempts to connect to MQTT. On success, stops reconnect timer and fires ConnectionStateChanged.
    /// </summary>
    private async Task<ReturnCodes> AttemptConnectionAsync()
    {
        var lossCountAtStart = Volatile.Read(ref _lossCount);
        // Task.Run keeps the synchronous Shutdown, PreInit and Init calls off the caller's thread,
        // and Shutdown first resets the source on every attempt, retries included.
        var result = await Task.Run(() =>
        {
            _messageSource.Shutdown();
            _messageSource.PreInit();
            return _messageSource.Init();
        });

        if (result == ReturnCodes.Success)
        {
            var raiseConnected = false;
            lock (_stateLock)
            {
                // A changed count means a disconnect was reported mid-attempt, so the link can't
                // be treated as up even though Init returned Success.
                if (_lossCount != lossCountAtStart)
                {
                    // The link dropped while this attempt was running; keep retrying.
                    StartReconnectTimer();
                    _logger?.LogWarning("MQTT broker connection lost during connect, will retry");
                    // This returns Success without marking the link connected, so InitializeAsync
                    // starts no second timer and the one started above keeps retrying.
                    return result;
                }

                // When the attempt came from the timer, this disposes the timer whose callback is
                // still running, and that callback simply completes.
                StopReconnectTimer();
                // The source may already have reported the connection through
                // OnConnectionStateChanged, and in that case no second connected event is raised.
                if (!IsConnected)
                {
                    IsConnected = true;
                    raiseConnected = true;
                }
            }
            if (raiseConnected)
            {
                // The event is raised outside the lock, so subscriber code never runs while
                // _stateLock is held.
                ConnectionStateChanged?.Invoke(this, true);
            }
            _logger?.LogInformation("SpiralloMqttHandler connected successfully");
        }

        return result;
    }

    private void StartReconnectTimer()
    {
        _reconnectTimer ??= new Timer(OnReconnectTimer, null, RECONNECT_INTERVAL_MS, RECONNECT_INTERVAL_MS);
    }

    private void StopReconnectTimer()
    {
        _reconnectTimer?.Dispose();
        _reconnectTimer = null;
    }

    private async void OnReconnectTimer(object? state)
    {
        // Skips the tick without locking once the link is up.
        if (IsConnected)
        {
            return;
        }

        // Timer callbacks use a thread-pool thread.
        // Interlocked.CompareExchange prevents overlapping attempts if timer fires again before
        // the shutdown+init cycle completes.
        if (Interlocked.CompareExchange(ref _reconnecting, 1, 0) != 0)
        {
            return;
        }

        try
        {
            // The result is ignored because a failed attempt leaves the timer running, so the next
            // tick retries.
            await AttemptConnectionAsync();
        }
        catch (Exception ex)
        {
            // Catching here keeps exceptions from escaping the async void timer callback.
            _logger?.LogWarning(ex, "MQTT reconnect attempt failed");
        }
        finally
        {
            // Clearing the flag in finally lets the next tick attempt again even after an
            // exception.
            Interlocked.Exchange(ref _reconnecting, 0);
        }
    }

    private void OnConnectionStateChanged(object? sender, bool connected)
    {
        lock (_stateLock)
        {
            if (!connected)
            {
                // Counting happens before the duplicate check, so a repeated drop still
                // invalidates any connect attempt already in flight.
                _lossCount++;
            }

            // Repeated notifications with an unchanged state stop here and raise no event.
            if (connected == IsConnected)
            {
                return;
            }

            IsConnected = connected;

            if (!connected)
            {
                // The timer is started inside the lock so it can't interleave with
                // AttemptConnectionAsync deciding whether to stop it.
                StartReconnectTimer();
            }
        }

        ConnectionStateChanged?.Invoke(this, connected);

        if (!connected)
        {
            _logger?.LogWarning("MQTT broker connection lost, starting reconnect timer");
        }
    }

    private void OnMessageReceived(object? sender, MessageReceivedEventArgs e)
    {
        // Messages on any other topic are ignored without logging.
        if (string.Equals(e.Topic, STATE_TOPIC, StringComparison.OrdinalIgnoreCase))
        {
            HandleStateMessage(e.RawPayload);
        }
        else if (string.Equals(e.Topic, DATA_TOPIC, StringComparison.OrdinalIgnoreCase))
        {
            HandleDataMessage(e.RawPayload);
        }
        else if (string.Equals(e.Topic, CAMERA_ID_TOPIC, StringComparison.OrdinalIgnoreCase))
        {
            HandleCameraIdMessage(e.RawPayload);
        }
        else if (string.Equals(e.Topic, LASER_CALIBRATION_TOPIC, StringComparison.OrdinalIgnoreCase))
        {
            HandleLaserCalibrationMessage(e.RawPayload);
        }
    }

    private void HandleStateMessage(string payload)
    {
        SpiralloStatePayload? statePayload;
        try
        {
            // Only JsonException is caught, and a JSON literal null yields null, which is checked
            // below.
            statePayload = JsonSerializer.Deserialize<SpiralloStatePayload>(payload);
        }
        catch (JsonException ex)
        {
            _logger?.LogWarning(ex, "Failed to parse Spirallo MQTT state JSON: '{Payload}'", payload);
            return;
        }

        if (statePayload == null)
        {
            _logger?.LogWarning("Deserialized null state payload: '{Payload}'", payload);
            return;
        }

        // Numbers that deserialize but name no enum member are rejected, for example a state of
        // 99.
        if (!Enum.IsDefined(typeof(SpiralloMqttState), statePayload.State))
        {
            _logger?.LogWarning("Unknown Spirallo MQTT state value: {Value}", statePayload.State);
            return;
        }

        // Resubscription starts before the type check, so it happens even when the type is invalid
        // and the state is not applied. The call is not awaited, and its own try/catch logs any
        // failure.
        if (statePayload.State == SpiralloMqttState.Measuring)
        {
            // Only called from this point (different from OnConnectionStateChanged, because Measuring is received from MQTT, not from broker side)
            ResubscribeTopicsAsync();
            _logger?.LogInformation("Measuring started, topics resubscription initiated");
        }

        if (!Enum.IsDefined(typeof(SpiralloMqttMeasurementType), statePayload.Type))
        {
            _logger?.LogWarning("Unknown Spirallo MQTT measurement type value: {Value}", statePayload.Type);
            return;
        }

        var state = statePayload.State;
        // CurrentState changes only after both enum checks pass, and the event carries the whole
        // payload, including Type.
        CurrentState = state;
        _logger?.LogDebug("Spirallo MQTT state changed to {State} (type={Type})", state, statePayload.Type);
        StateChanged?.Invoke(this, statePayload);
    }

    private async Task ResubscribeTopicsAsync()
    {
        try
        {
            // The topics are resubscribed one after another, so if the first throws, the second is
            // skipped.
            await _messageSource.ResubscribeAsync(CAMERA_ID_TOPIC);
            await _messageSource.ResubscribeAsync(LASER_CALIBRATION_TOPIC);
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to resubscribe to topics");
        }
    }

    private void HandleDataMessage(string payload)
    {
        try
        {
            var dataPoint = JsonSerializer.Deserialize<TofDataPoint>(payload);
            if (dataPoint == null)
            {
                _logger?.LogWarning("Deserialized null TofDataPoint from payload: '{Payload}'", payload);
                return;
            }
            TofDataReceived?.Invoke(this, dataPoint);
        }
        catch (JsonException ex)
        {
            _logger?.LogWarning(ex, "Failed to deserialize ToF data from payload: '{Payload}'", payload);
        }
    }

    private void HandleCameraIdMessage(string payload)
    {
        // The camera ID is raw text rather than JSON, and whitespace-only text is rejected before
        // the trimmed value is raised.
        if (string.IsNullOrWhiteSpace(payload))
        {
            _logger?.LogWarning("Received empty camera ID payload");
            return;
        }

        _logger?.LogDebug("Received camera ID: {CameraId}", payload);
        CameraIdReceived?.Invoke(this, payload.Trim());
    }

    private void HandleLaserCalibrationMessage(string payload)
    {
        try
        {
            var calibration = JsonSerializer.Deserialize<LaserCalibrationPayload>(payload);
            if (calibration == null)
            {
                _logger?.LogWarning("Deserialized null LaserCalibrationPayload from payload: '{Payload}'", payload);
                return;
            }

            _logger?.LogDebug("Received laser calibration: Slope={Slope}, Intercept={Intercept}",
                calibration.Slope, calibration.Intercept);
            LaserCalibrationReceived?.Invoke(this, calibration);
        }
        catch (JsonException ex)
        {
            _logger?.LogWarning(ex, "Failed to deserialize laser calibration from payload: '{Payload}'", payload);
        }
    }

    public void Dispose()
    {
        // Repeated calls do nothing, and the message source itself is not disposed here.
        if (_disposed) return;

        _messageSource.MessageReceived -= OnMessageReceived;
        _messageSource.ConnectionStateChanged -= OnConnectionStateChanged;
        StopReconnectTimer();
        _disposed = true;
    }
}
