/*
 * Static helpers for combining measurements. One finds the section node where a measurement
 * begins. One translates a point list onto the GIS starting point at that node. One builds a new
 * measurement from a point list, assigning each point its running path length as the offset.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System.Collections.Generic;
using System.Linq;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands;

using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

internal static class CombinedMeasurementBuilder
{
    /// <summary>
    /// A forward measurement starts at its own StartNodePK; a backward one yields the opposite node
    /// of the section. If StartNodePK matches neither node, the lookup throws. Equal or null node
    /// FKs make the dictionary initializer throw.
    /// </summary>
    public static System.Guid? GetInsertionNode(Section section, Measurement3D measurement)
    {
        Dictionary<System.Guid?, System.Guid?> nodePairs = new()
        {
            { section.UpstreamNodeFK, section.DownstreamNodeFK },
            { section.DownstreamNodeFK, section.UpstreamNodeFK },
        };

        if (measurement.IsForward)
        {
            return measurement.StartNodePK;
        }
        else
        {
            return nodePairs[measurement.StartNodePK];
        }
    }

    public static List<Point3D> AlignToInsertionNodeRap(Section section, System.Guid? insertionNodePk, List<Point3D> points, IGisDataProvider? gisDataProvider)
    {
        // The input list is returned unchanged when there is no provider, no node or no points,
        // and also when the provider finds no starting point.
        if (gisDataProvider == null || insertionNodePk == null || points.Count == 0) return points;

        if (!gisDataProvider.TryGetSectionStartingPoint(section.PK, insertionNodePk.Value, true, 0, out Point3D p))
        {
            return points;
        }

        LineStringShape line = LineStringShape.Create(points);

        // Translation only: every point moves by the same vector. A first point (1,1,0) and p
        // (4,5,0) shift the whole line by (3,4,0).
        line.Move(p - line.Points.First());

        return line.Points.ToList();
    }

    public static Measurement3D Build(Measurement3D measurement1, Measurement3D measurement2, System.Guid? firstMeasurementInsertionNode, List<Point3D> combinedPoints)
    {
        // A backward measurement contributes its EndOffset rather than its StartOffset. The new
        // measurement gets a fresh PK and the current time.
        Measurement3D combinedMeasurement = new(null!, true, measurement1.StartNodePK, true)
        {
            PK = System.Guid.NewGuid(),
            InspectionFk = measurement1.InspectionFk,
            StartNodePK = firstMeasurementInsertionNode ?? System.Guid.Empty,
            StartOffset = measurement1.IsBackward ? measurement1.EndOffset : measurement1.StartOffset,
            EndOffset = measurement2.IsBackward ? measurement2.EndOffset : measurement2.StartOffset,
            Date = System.DateTime.Now,
        };

        // add one point after another
        // to keep the current offset for further inserts
        combinedPoints.Aggregate((0d, combinedPoints.First()), (accumulator, point) =>
        {
            // Offsets are cumulative segment lengths. Points (0,0,0), (3,4,0) and (3,4,2) get
            // offsets 0, 5 and 7. An empty list makes First() throw before anything is added.
            var newOffset = accumulator.Item1 + (accumulator.Item2 - point).Length;
            combinedMeasurement.Update(newOffset, point, false);
            return (newOffset, point);
        });

        return combinedMeasurement;
    }
}
