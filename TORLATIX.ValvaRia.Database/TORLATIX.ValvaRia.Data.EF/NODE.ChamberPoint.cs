using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class NODE
    {
        /// <summary>
        /// Replaces the chamber point of the node shape (its second point; the first is the cover)
        /// with what update makes of it. A shape with only the cover point gets a chamber point made
        /// from the cover point and becomes a MULTIPOINT; a node without a shape is left alone.
        /// </summary>
        public void UpdateChamberPoint(Func<Point3D, Point3D> update)
        {
            if (string.IsNullOrWhiteSpace(OBJ_Shape_WKT))
            {
                return;
            }

            List<Point3D> points = ShapeWKT.Parse(OBJ_Shape_WKT).Points.ToList();
            if (points.Count == 0)
            {
                return;
            }

            if (points.Count == 1)
            {
                points.Add(update(points[0]));
            }
            else
            {
                points[1] = update(points[1]);
            }

            OBJ_Shape_WKT = points.ToWKTString(WKTType.MULTIPOINT, MeasurementType.Unknown);
        }
    }
}
