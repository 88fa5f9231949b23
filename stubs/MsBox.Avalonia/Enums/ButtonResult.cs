// Stand-in for MsBox.Avalonia: the button the user pressed; None when the box was closed without one.
namespace MsBox.Avalonia.Enums;

public enum ButtonResult
{
    Ok,
    Yes,
    No,
    None
}
