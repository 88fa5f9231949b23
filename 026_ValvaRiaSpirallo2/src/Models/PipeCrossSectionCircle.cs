/*
 * Bundles the points, angles and radii shown for one pipe cross section with the ovality, average
 * diameter and average radius read once from a ReportDataPoint.
 */
using System.Drawing;
using LaserScan.Reporting.Engine.Contracts;

namespace ValvaRia.Spirallo2.Models;

public class PipeCrossSectionCircle
{
    public PointF[] DisplayedPoints { get; private set; }
    public int[] DisplayedAngles { get; private set; }
    public double[] DisplayedRadius { get; private set; }
    public float OvalityPC { get; private set; }
    public float DiameterAvgMM { get; private set; }
    public float AvgRadiusMM { get; private set; }
    public float[] ResampledRadiiMM { get; private set; }

    public PipeCrossSectionCircle(PointF[] points, int[] angles, double[] radius, ReportDataPoint reportData, float[] resampleRadiiMM)
    {
        // The arrays are stored by reference, not copied, so later changes to the caller's arrays
        // show through these properties.
        DisplayedPoints = points;
        DisplayedAngles = angles;
        DisplayedRadius = radius;
        OvalityPC = reportData.OvalityPC;
        DiameterAvgMM = reportData.DiameterMM;
        AvgRadiusMM = reportData.AvgRadiusMM;
        ResampledRadiiMM = resampleRadiiMM;
    }
}
