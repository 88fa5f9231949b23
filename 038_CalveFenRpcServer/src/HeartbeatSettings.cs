/*
 * Heartbeat timing options in seconds, bound from the "Heartbeat" configuration section; each must
 * be at least 1, and AddValvaRiaServices checks this when the host starts.
 */
using System.ComponentModel.DataAnnotations;

namespace CalveFen.Rpc.Server;

public class HeartbeatSettings
{
    public const string SECTION_NAME = "Heartbeat";

    [Range(1, int.MaxValue)]
    public int TimeoutSeconds { get; set; } = 20;

    [Range(1, int.MaxValue)]
    public int DebuggerAttachedTimeoutSeconds { get; set; } = 20;

    [Range(1, int.MaxValue)]
    public int StartupGracePeriodSeconds { get; set; } = 60;

    [Range(1, int.MaxValue)]
    public int PollIntervalSeconds { get; set; } = 2;
}
