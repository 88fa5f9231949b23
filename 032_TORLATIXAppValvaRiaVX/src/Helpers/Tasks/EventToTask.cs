using System;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX.Helpers.Tasks
{
    /// <summary>
    /// Turns an event that another part reports (NotifyEventOccured) into a task that can be
    /// awaited with a timeout, and cancelled while it waits.
    /// </summary>
    internal class EventToTask
    {
        private readonly object _lock = new object();
        private TaskCompletionSource<EventToTaskStatus> _waiter;
        private bool _occured;

        /// <summary>
        /// Waits for the event. An event reported before the wait began completes it at once (and
        /// is used up); otherwise the result is Timeout after <paramref name="timeout"/>, or
        /// Cancelled when Cancel runs first.
        /// </summary>
        public async Task<EventToTaskStatus> WaitForEventAsync(TimeSpan timeout)
        {
            TaskCompletionSource<EventToTaskStatus> waiter;
            lock (_lock)
            {
                if (_occured)
                {
                    _occured = false;
                    return EventToTaskStatus.RanToCompletion;
                }
                waiter = _waiter = new TaskCompletionSource<EventToTaskStatus>();
            }

            var finished = await Task.WhenAny(waiter.Task, Task.Delay(timeout)).ConfigureAwait(true);
            lock (_lock)
            {
                if (_waiter == waiter)
                    _waiter = null;
            }
            if (finished == waiter.Task)
                return waiter.Task.Result;
            // The event may still arrive in the same moment; a completed waiter wins.
            return waiter.TrySetResult(EventToTaskStatus.Timeout) ? EventToTaskStatus.Timeout : waiter.Task.Result;
        }

        /// <summary>Whether a wait is pending.</summary>
        public bool IsRunning()
        {
            lock (_lock)
                return _waiter != null && !_waiter.Task.IsCompleted;
        }

        public void NotifyEventOccured()
        {
            lock (_lock)
            {
                if (_waiter != null && _waiter.TrySetResult(EventToTaskStatus.RanToCompletion))
                    return;
                _occured = true;
            }
        }

        public void Cancel()
        {
            lock (_lock)
            {
                _occured = false;
                _waiter?.TrySetResult(EventToTaskStatus.Cancelled);
            }
        }
    }
}
