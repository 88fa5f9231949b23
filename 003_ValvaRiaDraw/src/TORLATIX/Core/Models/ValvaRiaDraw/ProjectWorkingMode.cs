namespace TORLATIX.Core.Models.ValvaRiaDraw
{
    /// <summary>
    /// What the project is used for: free drawing, or measuring on a calibrated page.
    /// </summary>
    public enum ProjectWorkingMode
    {
        Drawing,
        Measuring
    }
}
