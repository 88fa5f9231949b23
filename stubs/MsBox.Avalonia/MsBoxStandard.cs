// Stand-in for MsBox.Avalonia: the standard message box, a modal Avalonia window with the text and one button per answer.
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;
using MsBox.Avalonia.Base;
using MsBox.Avalonia.Enums;

namespace MsBox.Avalonia;

internal class MsBoxStandard(string title, string text, ButtonEnum buttons) : IMsBox<ButtonResult>
{
    public async Task<ButtonResult> ShowWindowDialogAsync(Window owner)
    {
        var result = ButtonResult.None;
        var buttonPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Right,
            Spacing = 8
        };
        var window = new Window
        {
            Title = title,
            SizeToContent = SizeToContent.WidthAndHeight,
            MaxWidth = 500,
            CanResize = false,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            Content = new StackPanel
            {
                Margin = new global::Avalonia.Thickness(16),
                Spacing = 16,
                Children =
                {
                    new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap },
                    buttonPanel
                }
            }
        };

        // Every ButtonEnum other than YesNo shows only Ok, unlike the library, which shows the
        // buttons each value names.
        var answers = buttons == ButtonEnum.YesNo
            ? new[] { ButtonResult.Yes, ButtonResult.No }
            : new[] { ButtonResult.Ok };
        foreach (var answer in answers)
        {
            var button = new Button { Content = answer.ToString(), IsDefault = answer is ButtonResult.Ok or ButtonResult.Yes };
            button.Click += (_, _) =>
            {
                result = answer;
                window.Close();
            };
            buttonPanel.Children.Add(button);
        }

        await window.ShowDialog(owner);
        return result;
    }
}
