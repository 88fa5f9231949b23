/*
 * Backs the main window: it shows whichever view model the navigation service makes current, opens
 * the log viewer on command and refreshes a memory-usage readout. The constructor navigates to the
 * merge configurator before subscribing, then copies the current view model once so the first page
 * is shown.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Valvaria.Merger.App.Features.LogViewer;
using Valvaria.Merger.App.Features.MergeConfigurator;
using Valvaria.Merger.App.Navigation;
using System.Windows.Input;
using Valvaria.Merger.App.Helpers;

namespace Valvaria.Merger.App.Features.MainWindow
{
    internal class MainWindowViewModel : ObservableObject, IDisposable
    {
        private readonly MergerNavigationService _navigation;
        private readonly LogsViewerViewModel.Factory _logsViewerFactory;
        private ObservableObject _currentViewModel;
        private string _title;
        private string _usedMemory;

        private readonly TimeSpan _delayForUpdatingUsedMemory = TimeSpan.FromSeconds(1);

        public MainWindowViewModel(MergeConfiguratorViewModel mergeConfiguratorViewModel, MergerNavigationService navigation,
            LogsViewerViewModel.Factory logsViewerFactory)
        {
            _navigation = navigation;
            _navigation.Navigate(mergeConfiguratorViewModel);

            Title = "Sync Tool";
            RefreshUsedMemory();

            _navigation.CurrentViewModelChanged += CurrentViewModelChanged;
            CurrentViewModel = _navigation.CurrentViewModel;

            OpenLogsViewerCommand = new RelayCommand(OpenLogsViewer);

            _logsViewerFactory = logsViewerFactory;
        }

        public ICommand OpenLogsViewerCommand { get; }

        private async void OpenLogsViewer()
        {
            // The factory is called without a context, so the viewer shows all logs. It is
            // disposed after the awaited Show completes, which stops it listening to the log
            // service.
            using (var logViewer = _logsViewerFactory())
            {
                // open log window
                var logWindow = new LogsViewerWindow();
                await logWindow.Show(logViewer);
            }
        }

        private void CurrentViewModelChanged(object sender, ObservableObject viewModel)
        {
            CurrentViewModel = viewModel;
        }

        public ObservableObject CurrentViewModel
        {
            get => _currentViewModel;
            set => SetProperty(ref _currentViewModel, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string UsedMemory
        {
            get => _usedMemory;
            set => SetProperty(ref _usedMemory, value);
        }

        /// <summary>
        /// Fire-and-forget loop with no exit condition. It first updates UsedMemory one second
        /// after construction, then once a second.
        /// </summary>
        async void RefreshUsedMemory()
        {
            while (true)
            {
                await Task.Delay(_delayForUpdatingUsedMemory);
                // GetTotalMemory reports bytes: 52,428,800 bytes divided by 1,048,576 gives "50.0
                // MB". The #.0 format drops the leading zero below 1 MB, as in ".5 MB".
                UsedMemory = $"{System.GC.GetTotalMemory(false) / (1024.0 * 1024.0):#.0} MB";
            }
        }

        public void Dispose()
        {
            // Only the navigation subscription is removed here.
            _navigation.CurrentViewModelChanged -= CurrentViewModelChanged;
        }
    }
}
