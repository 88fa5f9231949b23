// Stand-in for MsBox.Avalonia: which buttons a standard message box shows.
namespace MsBox.Avalonia.Enums;

public enum ButtonEnum
{
    Ok,
    YesNo
}
