/*
 * Declares a single member, BeginInvoke, which takes an Action for an implementation to run.
 */
using System;

namespace Valvaria.Merger.App.Services
{
    public interface IDispatcherService
    {
        void BeginInvoke(Action action);
    }
}
