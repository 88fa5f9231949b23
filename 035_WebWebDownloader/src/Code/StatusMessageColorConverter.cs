/*
 * Avalonia binding converter that colours a status message by its severity.
 */
using System.Globalization;
using Avalonia.Data.Converters;
using Web.WebDownloader.Model;
using Brushes = Avalonia.Media.Brushes;

namespace Web.WebDownloader.Code;

public class StatusMessageColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is StatusMessage { Severity: var severity })
        {
            return severity switch
            {
                StatusSeverity.Warning => Brushes.Goldenrod,
                StatusSeverity.Success => Brushes.LimeGreen,
                StatusSeverity.Error => Brushes.OrangeRed,
                _ => Brushes.White
            };
        }

        // Any value that is not a StatusMessage, including null, falls back to white, just like an
        // unknown severity.
        return Brushes.White;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
