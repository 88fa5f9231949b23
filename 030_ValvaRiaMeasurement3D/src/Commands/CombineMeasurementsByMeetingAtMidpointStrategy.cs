/*
 * Two 3D measurements of one section are merged into a single measurement. Each measurement's
 * points are ordered by key and its insertion node is resolved. When a GIS provider is given, each
 * point list is shifted to the GIS starting point at that node. The two polylines are then made to
 * meet halfway between their end points, and CombinedMeasurementBuilder turns the joined list into
 * a new measurement.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Spatial;
using System.Collections.Generic;
using System.Linq;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands;

using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

public sealed class CombineMeasurementsByMeetingAtMidpointStrategy(IGisDataProvider? gisDataProvider = null) : ICombineMeasurementStrategy
{
    /// <summary>
    /// Null is allowed; without a provider the point lists are used unshifted.
    /// </summary>
    private readonly IGisDataProvider? gisDataProvider = gisDataProvider;

    public Measurement3D CombineMeasurements(Section section, Measurement3D measurement1, Measurement3D measurement2)
    {
        // Get insertion node
        System.Guid? insertionNode1Pk = CombinedMeasurementBuilder.GetInsertionNode(section, measurement1);
        System.Guid? insertionNode2Pk = CombinedMeasurementBuilder.GetInsertionNode(section, measurement2);

        List<Point3D> points1 = CombinedMeasurementBuilder.AlignToInsertionNodeRap(section, insertionNode1Pk, [.. measurement1.GetCurrentMeasurementPoints().OrderBy(x => x.Key).Select(x => x.Value)], gisDataProvider);
        List<Point3D> points2 = CombinedMeasurementBuilder.AlignToInsertionNodeRap(section, insertionNode2Pk, [.. measurement2.GetCurrentMeasurementPoints().OrderBy(x => x.Key).Select(x => x.Value)], gisDataProvider);

        List<Point3D> combinedPoints = MeetAtMidpoint(points1, points2);

        return CombinedMeasurementBuilder.Build(measurement1, measurement2, insertionNode1Pk, combinedPoints);
    }

    private static List<Point3D> MeetAtMidpoint(List<Point3D> points1, List<Point3D> points2)
    {
        // With fewer than two points on either side nothing is rotated. The lists are only joined,
        // with the second reversed, so the path still runs from measurement1's start to
        // measurement2's start.
        if (points1.Count < 2 || points2.Count < 2)
        {
            return [.. points1, .. Enumerable.Reverse(points2)];
        }

        // Halfway between the two last points, e.g. ends (0,0,0) and (4,2,0) give (2,1,0).
        Point3D middle = points1.Last() + ((points2.Last() - points1.Last()) * 0.5);

        ShapeWKT first = LineStringShape.Create(points1);
        first.RotateAndScale(true, middle, false);

        LineStringShape second = LineStringShape.Create(points2);
        second.RotateAndScale(true, middle, false);

        // The second line is reversed so the result ends at measurement2's start. Skip(1) drops
        // its former last point, so the meeting point appears only once.
        return [.. first.Points, .. Enumerable.Reverse(second.Points.ToList()).Skip(1)];
    }
}
