/*
 * Bit flags for what to copy, for example Object | Observations = 5.
 */
using System;
namespace TORLATIX.App.ValvaRia.VX.LOGIC.CopyObject
{
    [Flags]
    public enum CopyDataType
    {
        Object = 1,
        Inspection = 2,
        Observations = 4,
        NodePart = 8,
        NodeEntry = 16
    }
}
