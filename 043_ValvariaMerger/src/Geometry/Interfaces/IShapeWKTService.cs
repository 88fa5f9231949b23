/*
 * Contract for comparing point sequences within a precision, taking a shape's end vertices,
 * zeroing a point's Z value and parsing a shape string; ShapeWKTService implements it.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System.Collections.Generic;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.Geometry.Interfaces;

public interface IShapeWKTService
{
    bool AreSimilar(IEnumerable<Point3D> shapePoints, IEnumerable<Point3D> otherShapePoints, double precision);
    IEnumerable<Point3D> GetShapeEndVertices(ShapeWKT shape);
    Point3D FlattenPoint(Point3D point);
    ShapeWKT GetShapeWKT(string shapeStr, Logger logger);
}
