/*
 * Decides whether the merge button is enabled from four bound booleans.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public class MultiBooleanMergeButtonIsEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If the values are missing or any of them is not a bool, the button stays enabled.
            if (values == null || values.Any(i => i is not bool))
            {
                return true;
            }

            // The order is fixed: target, source, new-database creation, new-database address; any
            // further values are ignored.
            bool target = (bool)values[0];
            bool source = (bool)values[1];
            bool newDbCreation = (bool)values[2];
            bool newDbAddress = (bool)values[3];

            // A source is always required; for example, source true, target false, creation true
            // and address false gives false, while creation false gives true.
            return source && (target || (newDbCreation ? newDbAddress : true));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
