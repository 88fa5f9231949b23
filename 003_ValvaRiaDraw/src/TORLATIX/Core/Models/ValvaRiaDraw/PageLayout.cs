namespace TORLATIX.Core.Models.ValvaRiaDraw
{
    /// <summary>
    /// Page orientation: Portrait is taller than wide, Landscape wider than tall.
    /// </summary>
    public enum PageLayout
    {
        Portrait,
        Landscape
    }
}
