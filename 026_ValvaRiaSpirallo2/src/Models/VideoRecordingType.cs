namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Specifies the recording type for video capture and processing.
/// </summary>
public enum VideoRecordingType
{
    /// <summary>
    /// Default recording type.
    /// </summary>
    Default,

    /// <summary>
    /// Ethernet recording type.
    /// </summary>
    Ethernet,

    /// <summary>
    /// HDMI recording type.
    /// </summary>
    Hdmi
}
