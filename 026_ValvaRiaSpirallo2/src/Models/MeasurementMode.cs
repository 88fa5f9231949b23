namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Specifies the measurement mode used for recording
/// </summary>
public enum MeasurementMode
{
    /// <summary>
    /// Laser-based measurement mode
    /// </summary>
    Laser,
    
    /// <summary>
    /// Time-of-Flight (ToF) measurement mode
    /// </summary>
    ToF
}
