/*
 * Outcome of a macro action handler; Done is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    public enum HandlerActionResult
    {
        Done,
        UserCanceled,
        Error
    }
}
