using System.Windows;

namespace Valvaria.Merger.App
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The shell: shows the current page of MainWindowViewModel inside the main dialog host.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Closed += (s, e) => (DataContext as System.IDisposable)?.Dispose();
        }
    }
}
