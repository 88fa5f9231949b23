/*
 * Attached property that restricts typing in a TextBox to input matching a regular expression.
 * Setting the pattern hooks PreviewTextInput, and each text composition that does not match is
 * rejected by marking the event handled.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Valvaria.Merger.App.Behaviors
{
    public static class TextBoxInputBehavior
    {
        public static readonly DependencyProperty AllowedPatternProperty =
            DependencyProperty.RegisterAttached(
                "AllowedPattern",
                typeof(string),
                typeof(TextBoxInputBehavior),
                new PropertyMetadata(null, OnAllowedPatternChanged));

        public static void SetAllowedPattern(DependencyObject d, string value)
        {
            d.SetValue(AllowedPatternProperty, value);
        }

        public static string GetAllowedPattern(DependencyObject d)
        {
            return (string)d.GetValue(AllowedPatternProperty);
        }

        private static void OnAllowedPatternChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBox tb)
            {
                // The handler is always removed first, so setting a pattern twice leaves a single
                // handler, and setting null or a non-string value removes it; targets that are not
                // a TextBox are ignored.
                tb.PreviewTextInput -= OnPreviewTextInput;
                if (e.NewValue is string pattern)
                {
                    tb.PreviewTextInput += OnPreviewTextInput;
                }
            }
        }

        private static void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string? pattern = GetAllowedPattern((DependencyObject)sender);
            if (!string.IsNullOrEmpty(pattern))
            {
                // The pattern is read again on each input, so a changed pattern applies at once;
                // IsMatch succeeds on a match anywhere, so "[0-9]" lets "5" through and blocks
                // "a".
                e.Handled = !Regex.IsMatch(e.Text, pattern);
            }
        }
    }
}
