// Stand-in for Material.Avalonia: the application theme, handing on to Avalonia's Fluent theme, plus the
// "OutlineTextBox" control theme (a Fluent text box with an outline border).
using Avalonia;
using Avalonia.Controls;
using Avalonia.Styling;
using Avalonia.Themes.Fluent;

namespace Material.Styles.Themes;

public class MaterialTheme : global::Avalonia.Styling.Styles
{
    public MaterialTheme()
    {
        var fluent = new FluentTheme();
        Add(fluent);

        fluent.TryGetResource(typeof(TextBox), null, out var textBoxTheme);
        Resources["OutlineTextBox"] = new ControlTheme(typeof(TextBox))
        {
            BasedOn = textBoxTheme as ControlTheme,
            Setters =
            {
                new Setter(TextBox.BorderThicknessProperty, new Thickness(1)),
                new Setter(TextBox.CornerRadiusProperty, new CornerRadius(4))
            }
        };
    }
}
