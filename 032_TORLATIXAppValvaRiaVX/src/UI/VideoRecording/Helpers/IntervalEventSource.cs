/*
 * Wraps a System.Threading.Timer that is made stopped. Starting sets its due time and period both
 * to the interval, so the first call comes one interval after starting; stopping parks it again.
 * Tick checks the flags too, so a callback that fires after stop or dispose does not run the
 * action.
 */
using System;
using System.Threading;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Helpers
{
    /// <summary>
    /// Calls the given action at a fixed interval, on a pool thread, between StartEmittingEvent
    /// and StopEmittingEvent. Starting again while running changes nothing.
    /// </summary>
    internal sealed class IntervalEventSource : IDisposable
    {
        private readonly TimeSpan _interval;
        private readonly Action _onTick;
        private readonly Timer _timer;
        private bool _running;
        private bool _disposed;

        public IntervalEventSource(TimeSpan interval, Action onTick)
        {
            _interval = interval;
            // A null action is rejected here, so Tick never needs to check it.
            _onTick = onTick ?? throw new ArgumentNullException(nameof(onTick));
            // Infinite due time and period create the timer without starting it.
            _timer = new Timer(_ => Tick(), null, Timeout.Infinite, Timeout.Infinite);
        }

        private void Tick()
        {
            if (_running && !_disposed)
                _onTick();
        }

        public void StartEmittingEvent()
        {
            if (_running || _disposed)
                return;
            _running = true;
            // With a 500 ms interval, calls come at 500 ms, 1000 ms and so on after starting.
            _timer.Change(_interval, _interval);
        }

        public void StopEmittingEvent()
        {
            if (!_running || _disposed)
                return;
            _running = false;
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _running = false;
            // Once disposed, Start and Stop return at once and Tick runs nothing.
            _disposed = true;
            _timer.Dispose();
        }
    }
}
