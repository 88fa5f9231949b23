namespace TORLATIX.ValvaRia.Data.EF.Code
{
    /// <summary>
    /// Values of INS_InspectionDir: TrackForward runs from the section's from node (downstream),
    /// the value TORLATIX.Data.Enums.InspectionDir.Forward stores.
    /// </summary>
    public enum enumDirection
    {
        TrackForward = 1,
    }
}
