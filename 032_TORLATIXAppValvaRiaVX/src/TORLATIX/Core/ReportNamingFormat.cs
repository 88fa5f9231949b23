namespace TORLATIX.Core.ReportNaming
{
    /// <summary>How a report's number is named (the settings' report naming of sections and laterals).</summary>
    public enum ReportNamingFormat
    {
        None,
        DateContNumber,
        UpstreamManhole,
        ManholesDate,
        ManholesInspectionDate,
    }
}
