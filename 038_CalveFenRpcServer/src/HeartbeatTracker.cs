/*
 * Holds the latest heartbeat time and debugger flag in fields written with Interlocked and read
 * with Volatile, so the RPC handler and the polling service can share one instance without locks.
 */
using System.Threading;

namespace CalveFen.Rpc.Server;

public sealed class HeartbeatTracker
{
    private long _lastHeartbeatUtcTicks = DateTime.UtcNow.Ticks;
    private int _hasReceivedHeartbeat;
    private int _isDebuggerAttached;

    public bool HasReceivedHeartbeat => Volatile.Read(ref _hasReceivedHeartbeat) == 1;

    public TimeSpan ElapsedSinceLastHeartbeat
    {
        get
        {
            var lastHeartbeatUtcTicks = Volatile.Read(ref _lastHeartbeatUtcTicks);
            var elapsedTicks = DateTime.UtcNow.Ticks - lastHeartbeatUtcTicks;
            // Clamped at zero in case the system clock has moved backwards since the last
            // heartbeat.
            return TimeSpan.FromTicks(Math.Max(0, elapsedTicks));
        }
    }

    public bool IsLastHeartbeatFromDebugger => Volatile.Read(ref _isDebuggerAttached) == 1;

    public void RegisterHeartbeat(bool isDebuggerAttached = false)
    {
        Interlocked.Exchange(ref _lastHeartbeatUtcTicks, DateTime.UtcNow.Ticks);
        Interlocked.Exchange(ref _isDebuggerAttached, isDebuggerAttached ? 1 : 0);
        // Set last, so a reader that sees HasReceivedHeartbeat as true also sees the timestamp and
        // flag written by the same call.
        Interlocked.Exchange(ref _hasReceivedHeartbeat, 1);
    }
}
