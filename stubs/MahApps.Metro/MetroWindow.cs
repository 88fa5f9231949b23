// Stand-in for MahApps.Metro: MetroWindow is a plain WPF window (the Metro chrome is not drawn).
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
[assembly: XmlnsPrefix("http://metro.mahapps.com/winfx/xaml/controls", "mah")]

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Window with the Metro look; here it keeps the standard window frame.
    /// </summary>
    public class MetroWindow : Window
    {
    }
}
