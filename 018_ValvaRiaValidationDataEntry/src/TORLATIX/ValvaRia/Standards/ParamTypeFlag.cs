namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// The kinds of observation values a device or tool hands to the observation entry (with the
    /// value as text), each standing for one catalog column.
    /// </summary>
    public enum ParamTypeFlag
    {
        Distance,
        ClockPosition1,
        ClockPosition2,
        Quantity1,
        Quantity2,
        Quantity3,
        Characterisation1,
        Characterisation2,
        Remarks,
        WaterLevel,
    }
}
