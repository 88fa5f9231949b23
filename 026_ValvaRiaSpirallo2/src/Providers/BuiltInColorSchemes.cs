using System.Drawing;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers;

/// <summary>
/// Provides the built-in color schemes:
/// <list type="bullet">
///   <item><description><b>Default</b> – a grayscale-based five-stop scheme from black at -15 to white at 15.</description></item>
///   <item><description><b>Heat Map</b> – a five-stop scheme from blue through cyan, green and yellow to red.</description></item>
///   <item><description><b>Grayscale</b> – a two-stop scheme from black at -15 to white at 15.</description></item>
///   <item><description><b>Rainbow</b> – a seven-stop scheme from violet to red.</description></item>
/// </list>
/// </summary>
internal static class BuiltInColorSchemes
{
    /// <summary>
    /// Returns all built-in color schemes in display order.
    /// </summary>
    public static readonly IReadOnlyList<ColorScheme> All =
    [
        new ColorScheme
        {
            // Stops are ordered by ascending position from -15 to 15, and every built-in scheme
            // spans that same range, so switching between schemes keeps the scale ends in place.
            // The Default and Heat Map schemes share the same five positions, spaced 7.5 apart.
            Name = "Default",
            Stops =
            [
                new ColorStopDto { PositionPercent = -15,  Argb = Color.Black.ToArgb() },
                new ColorStopDto { PositionPercent = -7.5, Argb = Color.FromArgb(80, 80, 80).ToArgb() },
                new ColorStopDto { PositionPercent =   0,  Argb = Color.Gray.ToArgb() },
                new ColorStopDto { PositionPercent =   7.5,Argb = Color.LightGray.ToArgb() },
                new ColorStopDto { PositionPercent =  15,  Argb = Color.White.ToArgb() },
            ]
        },
        new ColorScheme
        {
            Name = "Heat Map",
            Stops =
            [
                new ColorStopDto { PositionPercent = -15,  Argb = Color.Blue.ToArgb() },
                new ColorStopDto { PositionPercent = -7.5, Argb = Color.Cyan.ToArgb() },
                new ColorStopDto { PositionPercent =   0,  Argb = Color.Green.ToArgb() },
                new ColorStopDto { PositionPercent =   7.5,Argb = Color.Yellow.ToArgb() },
                new ColorStopDto { PositionPercent =  15,  Argb = Color.Red.ToArgb() },
            ]
        },
        new ColorScheme
        {
            Name = "Grayscale",
            Stops =
            [
                new ColorStopDto { PositionPercent = -15, Argb = Color.Black.ToArgb() },
                new ColorStopDto { PositionPercent =  15, Argb = Color.White.ToArgb() },
            ]
        },
        new ColorScheme
        {
            Name = "Rainbow",
            Stops =
            [
                new ColorStopDto { PositionPercent = -15, Argb = Color.FromArgb(148, 0, 211).ToArgb() },
                new ColorStopDto { PositionPercent = -10, Argb = Color.Blue.ToArgb() },
                new ColorStopDto { PositionPercent = -5,  Argb = Color.Cyan.ToArgb() },
                new ColorStopDto { PositionPercent =  0,  Argb = Color.Green.ToArgb() },
                new ColorStopDto { PositionPercent =  5,  Argb = Color.Yellow.ToArgb() },
                new ColorStopDto { PositionPercent = 10,  Argb = Color.Orange.ToArgb() },
                new ColorStopDto { PositionPercent = 15,  Argb = Color.Red.ToArgb() },
            ]
        },
    ];
}
