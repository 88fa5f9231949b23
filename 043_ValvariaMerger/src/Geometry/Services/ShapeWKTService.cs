/*
 * Geometry helpers for comparing shapes. AreSimilar checks two point sequences position by
 * position with Calculations.ArePointsSimilar. GetShapeEndVertices reduces a parsed shape to its
 * end points. GetShapeWKT wraps parsing so that a failure yields null and an optional warning.
 */
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System;
using System.Collections.Generic;
using System.Linq;
using Valvaria.Merger.Geometry.Interfaces;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.Geometry.Services;

public class ShapeWKTService: IShapeWKTService
{
    public bool AreSimilar(IEnumerable<Point3D> shapePoints, IEnumerable<Point3D> otherShapePoints, double precision)
    {
        ArgumentNullException.ThrowIfNull(shapePoints, nameof(shapePoints));
        ArgumentNullException.ThrowIfNull(otherShapePoints, nameof(otherShapePoints));

        // Each sequence is enumerated here and again by Zip. A length mismatch returns false
        // before any point is compared.
        if (shapePoints.Count() != otherShapePoints.Count())
        {
            return false;
        }

        // Points pair by position, so order matters. Two empty sequences return true, because All
        // over nothing is true.
        return shapePoints.Zip(otherShapePoints, (point, otherPoint) => Calculations.ArePointsSimilar(point, otherPoint, precision)).All(result => result);
    }

    public IEnumerable<Point3D> GetShapeEndVertices(ShapeWKT shape)
    {
        // A line gives its first and last points, which are the same point for a one-point line
        // and default values for an empty one. A node-point shape gives one point, or null rather
        // than an empty sequence when GetPoint returns no Point3D. Any other shape gives an empty
        // sequence. A shape matching both types takes the line arm because it is checked first.
        return shape switch
        {
            LineStringShape lineString => [lineString.Points.FirstOrDefault(), lineString.Points.LastOrDefault()],
            INodePointRetrievable nodePointRetrievable => nodePointRetrievable.GetPoint() is Point3D point ? [point] : null,
            _ => []
        };
    }

    public Point3D FlattenPoint(Point3D point)
    {
        // Returns a new point with Z set to 0; the argument is not modified.
        return new Point3D()
        {
            X = point.X,
            Y = point.Y,
            Z = 0
        };
    }

    /// <summary>
    /// The null default applies only to calls made through the class type, because the interface
    /// declares the logger without a default.
    /// </summary>
    public ShapeWKT GetShapeWKT(string shapeStr, Logger logger = null)
    {
        try
        {
            return ShapeWKT.Parse(shapeStr);
        }
        catch (Exception e)
        {
            logger?.Warn($"Failed to parse shape string. Exception: {e.Message}");
            return null;
        }
    }
}
