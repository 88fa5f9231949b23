/*
 * Disposable contract to run a callback after a delay, or cancel it.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    public interface IRefreshScheduler : IDisposable
    {
        void Schedule(Action callback, TimeSpan delay);
        void Cancel();
    }
}
