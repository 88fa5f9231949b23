namespace TORLATIX.Data.Enums
{
    /// <summary>
    /// Values of SECINSP.INS_InspectionDir: Forward runs from the section's from node (downstream),
    /// Backward from its to node (upstream).
    /// </summary>
    public enum InspectionDir
    {
        None = 0,
        Forward = 1,
        Backward = 2,
    }
}
