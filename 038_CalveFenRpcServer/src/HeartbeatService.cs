/*
 * Answers client heartbeat calls by recording them in the shared HeartbeatTracker, which
 * HeartbeatTimeoutHostedService polls to decide when to stop the server, and returns the server's
 * current UTC time in ticks.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Rpc.Common;

namespace CalveFen.Rpc.Server;

public class HeartbeatService : IHeartbeatService
{
    private readonly HeartbeatTracker _heartbeatTracker;
    private readonly ILogger<HeartbeatService> _logger;

    public HeartbeatService(HeartbeatTracker heartbeatTracker, ILogger<HeartbeatService> logger)
    {
        _heartbeatTracker = heartbeatTracker ?? throw new ArgumentNullException(nameof(heartbeatTracker));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public Task<HeartbeatResponse> HeartbeatAsync(HeartbeatRequest request)
    {
        ArgumentNullException.ThrowIfNull(request);

        _logger.LogDebug("Heartbeat received from client.");
        // The client's debugger flag decides which timeout the hosted service applies until the
        // next heartbeat arrives.
        _heartbeatTracker.RegisterHeartbeat(request.IsDebuggerAttached);
        return Task.FromResult(new HeartbeatResponse
        {
            ServerUtcTicks = DateTime.UtcNow.Ticks
        });
    }
}
