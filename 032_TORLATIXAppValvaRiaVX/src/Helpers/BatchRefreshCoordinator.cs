/*
 * Debounces refresh requests. Each RequestRefresh cancels any pending run and restarts the delay,
 * so a burst of requests runs the refresh action once, one window after the last request. Timing
 * is delegated to an IRefreshScheduler, which the coordinator disposes with itself. The WinForms
 * implementation uses a Forms timer, whose Tick is raised on the thread that created it.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    public class BatchRefreshCoordinator : IDisposable
    {
        private readonly Action _refreshAction;
        private readonly IRefreshScheduler _scheduler;
        private readonly TimeSpan _debounceWindow;

        public BatchRefreshCoordinator(Action refreshAction, IRefreshScheduler scheduler, TimeSpan debounceWindow)
        {
            _refreshAction = refreshAction ?? throw new ArgumentNullException(nameof(refreshAction));
            _scheduler = scheduler ?? throw new ArgumentNullException(nameof(scheduler));
            _debounceWindow = debounceWindow;
        }

        public void RequestRefresh()
        {
            // Cancelling before scheduling resets the window. For example, with a 300 ms window,
            // requests at 0 ms and 200 ms produce one refresh at about 500 ms.
            _scheduler.Cancel();
            _scheduler.Schedule(_refreshAction, _debounceWindow);
        }

        public void Dispose()
        {
            _scheduler.Cancel();
            _scheduler.Dispose();
        }
    }

    public class WinFormsTimerRefreshScheduler : IRefreshScheduler, IDisposable
    {
        private readonly Timer _timer = new Timer();
        private Action _pendingCallback;

        public WinFormsTimerRefreshScheduler()
        {
            _timer.Tick += OnTick;
        }

        public void Schedule(Action callback, TimeSpan delay)
        {
            _pendingCallback = callback;
            // Timer Interval must be positive, so delays under 1 ms, including zero and negative
            // spans, become 1 ms. The int cast drops fractional milliseconds.
            _timer.Interval = Math.Max(1, (int)delay.TotalMilliseconds);
            _timer.Start();
        }

        public void Cancel()
        {
            _timer.Stop();
            _pendingCallback = null;
        }

        private void OnTick(object sender, EventArgs e)
        {
            // Stopping first makes each schedule fire only once. Clearing the callback before
            // invoking it lets the callback schedule a new refresh without that refresh being
            // wiped.
            _timer.Stop();
            Action callback = _pendingCallback;
            _pendingCallback = null;
            callback?.Invoke();
        }

        public void Dispose()
        {
            _timer.Tick -= OnTick;
            _timer.Dispose();
        }
    }
}
