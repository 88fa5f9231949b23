namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Enum representing available plot line thickness options for analyzer charts
/// </summary>
public enum LineThickness
{
    /// <summary>
    /// Stroke width choices for plot lines in the analyzer charts.
    /// </summary>
    Thin,
    Medium,
    Thick
}
