/*
 * How an observation's clock position is given: none, range or point.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
    public enum ObservationClockType
    {
        None,
        Range,
        Point
    }
}
