/*
 * Code-behind for the database info window; it only loads the XAML-defined content.
 */
using System.Windows;

namespace Valvaria.Merger.App.Features.DatabaseInfo;

public partial class DatabaseInfoWindow : Window
{
    public DatabaseInfoWindow()
    {
        InitializeComponent();
    }
}
