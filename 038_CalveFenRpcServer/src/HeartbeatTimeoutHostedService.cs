/*
 * Stops the host when client heartbeats stop arriving. At every poll interval it reads the
 * HeartbeatTracker that HeartbeatService updates. Before the first heartbeat, only the startup
 * grace period counts. After that, the time since the last heartbeat is compared with either the
 * normal or the debugger timeout, chosen by the last heartbeat's flag, and a breach calls
 * StopApplication and ends the loop.
 */
using System;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace CalveFen.Rpc.Server;

public class HeartbeatTimeoutHostedService : BackgroundService
{
  private readonly HeartbeatTracker _heartbeatTracker;
  private readonly IHostApplicationLifetime _applicationLifetime;
  private readonly ILogger<HeartbeatTimeoutHostedService> _logger;
  private readonly TimeSpan _heartbeatTimeout;
  private readonly TimeSpan _debuggerAttachedHeartbeatTimeout;
  private readonly TimeSpan _startupGracePeriod;
  private readonly TimeSpan _pollInterval;

  public HeartbeatTimeoutHostedService(
      HeartbeatTracker heartbeatTracker,
      IHostApplicationLifetime applicationLifetime,
      ILogger<HeartbeatTimeoutHostedService> logger,
      IOptions<HeartbeatSettings> options)
  {
    _heartbeatTracker = heartbeatTracker ?? throw new ArgumentNullException(nameof(heartbeatTracker));
    _applicationLifetime = applicationLifetime ?? throw new ArgumentNullException(nameof(applicationLifetime));
    _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    var settings = options?.Value ?? throw new ArgumentNullException(nameof(options));
    _heartbeatTimeout = TimeSpan.FromSeconds(settings.TimeoutSeconds);
    _debuggerAttachedHeartbeatTimeout = TimeSpan.FromSeconds(settings.DebuggerAttachedTimeoutSeconds);
    _startupGracePeriod = TimeSpan.FromSeconds(settings.StartupGracePeriodSeconds);
    _pollInterval = TimeSpan.FromSeconds(settings.PollIntervalSeconds);
  }

  protected override async Task ExecuteAsync(CancellationToken stoppingToken)
  {
    // The grace period is measured from the start of this loop, not from process start.
    var startupUtc = DateTime.UtcNow;

    while (!stoppingToken.IsCancellationRequested)
    {
      // Cancellation makes this delay throw, which ends the loop when the host stops.
      await Task.Delay(_pollInterval, stoppingToken);

      if (!_heartbeatTracker.HasReceivedHeartbeat)
      {
        // With the defaults (60 s grace, 2 s poll), a server that never hears a heartbeat stops on
        // the first poll past 60 s, about 62 s in.
        if (DateTime.UtcNow - startupUtc > _startupGracePeriod)
        {
          _logger.LogWarning(
              "No heartbeat was received during startup grace period ({StartupGracePeriod}). Stopping RPC server.",
              _startupGracePeriod);

          _applicationLifetime.StopApplication();
          return;
        }

        continue;
      }

      var elapsed = _heartbeatTracker.ElapsedSinceLastHeartbeat;
      var currentTimeout = _heartbeatTracker.IsLastHeartbeatFromDebugger
          ? _debuggerAttachedHeartbeatTimeout
          : _heartbeatTimeout;
      // An elapsed time equal to the timeout still counts as in time. With a 20 s timeout and a 2
      // s poll, the stop comes up to about 22 s after the last heartbeat.
      if (elapsed <= currentTimeout)
      {
        continue;
      }

      _logger.LogWarning(
          "No heartbeat was received for {Elapsed}. Timeout is {HeartbeatTimeout}. Stopping RPC server.",
          elapsed,
          currentTimeout);

      _applicationLifetime.StopApplication();
      return;
    }
  }
}
