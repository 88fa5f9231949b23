namespace TORLATIX.Core.Models.ValvaRiaDraw
{
    /// <summary>
    /// Unit of the calibrated page width and height.
    /// </summary>
    public enum ProjectCalibrationUnit
    {
        Meters,
        Inches
    }
}
