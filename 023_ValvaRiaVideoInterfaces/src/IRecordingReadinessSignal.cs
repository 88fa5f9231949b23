using System;
using System.Threading;
using System.Threading.Tasks;

namespace ValvaRia.VideoInterfaces
{
    /// <summary>
    /// Optional device contract for exposing an application-level readiness condition
    /// that must be satisfied before video recording starts.
    /// </summary>
    public interface IRecordingReadinessSignal
    {
        /// <summary>
        /// Waits until the device/application is ready for video recording or until the timeout expires.
        /// Returns true if recording may proceed, false if the wait timed out.
        /// </summary>
        Task<bool> WaitForRecordingReadyAsync(TimeSpan timeout, CancellationToken cancellationToken);
    }
}
