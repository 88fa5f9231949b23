/*
 * How a macro action's value is entered; Disabled is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    public enum MacroActionValueInputType
    {
        Disabled,
        Default,
        Select
    }
}
