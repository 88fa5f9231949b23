using System.Globalization;
using System.Windows.Data;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    /// <summary>
    /// True for a text that is not empty or white space; feeds the merge button's "new database
    /// address given" input.
    /// </summary>
    public class NotEmptyConverter : IValueConverter
    {
        public static NotEmptyConverter Instance { get; } = new NotEmptyConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !string.IsNullOrWhiteSpace(value as string);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
