// Stand-in for MsBox.Avalonia: creates standard message boxes.
using MsBox.Avalonia.Base;
using MsBox.Avalonia.Enums;

namespace MsBox.Avalonia;

public static class MessageBoxManager
{
    public static IMsBox<ButtonResult> GetMessageBoxStandard(string title, string text, ButtonEnum @enum = ButtonEnum.Ok) =>
        new MsBoxStandard(title, text, @enum);
}
