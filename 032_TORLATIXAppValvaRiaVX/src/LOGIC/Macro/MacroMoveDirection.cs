/*
 * Two move directions for macros; Down is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    public enum MacroMoveDirection
    {
        Down,
        Up
    }
}
