/*
 * Code-behind for the log viewer window; it only loads its XAML layout.
 */
using System.Windows;

namespace Valvaria.Merger.App.Features.LogViewer
{
    public partial class LogsViewerWindow : Window
    {
        public LogsViewerWindow()
        {
            InitializeComponent();
        }
    }
}
