/*
 * Immutable x and y pair, fixed at construction in readonly fields.
 */
namespace ValvaRia.Spirallo2.Models;

public class OvalityChartDataPoint(double x, double y)
{
    public readonly double X = x;
    public readonly double Y = y;
}
