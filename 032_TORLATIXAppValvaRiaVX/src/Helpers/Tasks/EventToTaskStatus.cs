/*
 * Outcome states for an event awaited as a task; None is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.Helpers.Tasks
{
    internal enum EventToTaskStatus
    {
        None,
        Cancelled,
        Timeout,
        RanToCompletion
    }
}
