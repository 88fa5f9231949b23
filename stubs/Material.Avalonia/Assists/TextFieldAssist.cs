// Stand-in for Material.Avalonia: the Label attached property of text fields, shown as the text box's (floating) watermark.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

namespace Material.Styles.Assists;

public class TextFieldAssist
{
    public static readonly AttachedProperty<string> LabelProperty =
        AvaloniaProperty.RegisterAttached<TextFieldAssist, TemplatedControl, string>("Label");

    static TextFieldAssist()
    {
        LabelProperty.Changed.AddClassHandler<TextBox>((textBox, e) => textBox.Watermark = e.NewValue as string);
    }

    public static string GetLabel(TemplatedControl element) => element.GetValue(LabelProperty);

    public static void SetLabel(TemplatedControl element, string value) => element.SetValue(LabelProperty, value);
}
