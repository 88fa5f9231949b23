/*
 * A single macro step that runs and reports its handler result.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal interface IMacroAction
    {
        HandlerActionResult HandleAction();
    }
}
