using System.Threading.Tasks;
using System.Windows;

namespace Valvaria.Merger.App.Helpers
{
    public static class WindowExtensions
    {
        /// <summary>
        /// Shows the window modeless with the view model as DataContext, owned by the main window; the
        /// task ends when the window closes.
        /// </summary>
        public static Task Show(this Window window, object viewModel)
        {
            var closed = new TaskCompletionSource<bool>();
            window.DataContext = viewModel;
            if (Application.Current?.MainWindow != null && Application.Current.MainWindow != window)
                window.Owner = Application.Current.MainWindow;
            window.Closed += (s, e) => closed.TrySetResult(true);
            window.Show();
            return closed.Task;
        }
    }
}
