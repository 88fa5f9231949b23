/*
 * Bit flags that select what to clear and can be combined, for example Section | Node = 5.
 */
using System;
namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    [Flags]
    public enum ClearCoordinateType
    {
        Section = 1,
        Lateral = 2,
        Node = 4,
        Observations = 8,
        ResetToOriginal = 16
    }
}
