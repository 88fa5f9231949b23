using System;
using System.Windows;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// Queues actions on the application's UI thread.
    /// </summary>
    internal class DispatcherService : IDispatcherService
    {
        public void BeginInvoke(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null)
                action();
            else
                dispatcher.BeginInvoke(action);
        }
    }
}
