using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Valvaria.Merger.App.Navigation
{
    /// <summary>
    /// Page history of the main window: Navigate pushes a page, GoBack returns to the previous one and
    /// GoToStart to the first; every change raises CurrentViewModelChanged with the new page.
    /// </summary>
    internal class MergerNavigationService
    {
        private readonly Stack<ObservableObject> _history = new Stack<ObservableObject>();
        private readonly object _lock = new object();

        public event EventHandler<ObservableObject> CurrentViewModelChanged;

        public ObservableObject CurrentViewModel
        {
            get
            {
                lock (_lock)
                    return _history.Count > 0 ? _history.Peek() : null;
            }
        }

        public void Navigate(ObservableObject viewModel)
        {
            lock (_lock)
                _history.Push(viewModel);
            OnChanged();
        }

        /// <summary>
        /// The first page is never left by going back.
        /// </summary>
        public void GoBack()
        {
            lock (_lock)
            {
                if (_history.Count < 2)
                    return;
                _history.Pop();
            }
            OnChanged();
        }

        public void GoToStart()
        {
            lock (_lock)
            {
                if (_history.Count < 2)
                    return;
                while (_history.Count > 1)
                    _history.Pop();
            }
            OnChanged();
        }

        private void OnChanged() => CurrentViewModelChanged?.Invoke(this, CurrentViewModel);
    }
}
