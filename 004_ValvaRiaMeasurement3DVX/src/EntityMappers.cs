using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.VX
{
    using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

    /// <summary>
    /// Turns the project's rows into the wizard's models.
    /// </summary>
    public static class EntityMappers
    {
        public static Section ToSection3DMeasurement(this SECTION section)
        {
            return new Section
            {
                PK = section.OBJ_PK,
                UpstreamNodeFK = section.OBJ_FromNode_REF,
                DownstreamNodeFK = section.OBJ_ToNode_REF,
                Key = section.OBJ_Key,
                Length = section.OBJ_Length,
                IsLateral = section.OBJ_Type == "LAT",
                FromNodeDepth = (double?)section.OBJ_FromNodeDepth,
                ToNodeDepth = (double?)section.OBJ_ToNodeDepth,
                FromOffset = (double?)(section.OBJ_FromHorizontalOffset ?? section.OBJ_Offset),
                ToOffset = (double?)(section.OBJ_ToHorizontalOffset ?? section.OBJ_Offset),
                Size1 = (double?)section.OBJ_Size1,
                Shape_WKT = section.OBJ_Shape_WKT,
                Shape = section.OBJ_Shape_WKT,
                ParentSectionId = section.OBJ_Section_REF,
            };
        }

        /// <summary>
        /// The cover level is the Z of the shape's first point, the chamber level that of its
        /// second; the invert level lies OBJ_DepthToInvert below the cover. The size is given in
        /// the template's unit. A connection is a connector node, and one that an observation
        /// enters by is virtual: it stands on the pipe, not in a chamber.
        /// </summary>
        public static Node ToNode3DMeasurement(this NODE node, ITemplateProvider templateProvider, bool hasConnectedObservation, bool isConnection)
        {
            IList<Point3D> points = string.IsNullOrWhiteSpace(node.OBJ_Shape_WKT) ? new List<Point3D>() : ShapeWKT.Parse(node.OBJ_Shape_WKT).Points;
            double? coverZ = points.Count > 0 ? points[0].Z : (double?)null;
            return new Node
            {
                PK = node.OBJ_PK,
                Key = node.OBJ_Key,
                Shape = node.OBJ_Shape_WKT,
                IsConnectorNode = isConnection,
                HasShape = points.Count > 0,
                Size1 = node.OBJ_Size1 == null ? (double?)null
                    : templateProvider?.ConvertToTemplateUnit((double)node.OBJ_Size1.Value, nameof(NODE.OBJ_Size1)) ?? (double)node.OBJ_Size1.Value,
                CoverZ = coverZ,
                ChamberZ = points.Count > 1 ? points[1].Z : (double?)null,
                InvertLevel = coverZ.HasValue && node.OBJ_DepthToInvert.HasValue ? coverZ - (double)node.OBJ_DepthToInvert.Value : null,
                IsVirtualNode = hasConnectedObservation,
                Type = node.OBJ_Type,
            };
        }

        public static Observation ToObservation3DMeasurement(this SECOBS observation)
        {
            return new Observation
            {
                PK = observation.OBS_PK,
                Distance = (double)(observation.OBS_Distance ?? 0),
                IsLateralObservation = observation.OBS_LateralSection_REF != null,
                DistanceToGo = (double)(observation.OBS_DistanceToGo ?? 0),
                ClockPosition = observation.OBS_ClockPos1,
                JointAngle = (double?)observation.OBS_JointAngle,
                ShapeWkt = observation.OBS_Shape_WKT,
                InspectionId = observation.OBS_Inspection_FK,
            };
        }

        /// <summary>
        /// Reads a stored 3DGS measurement back: method "combined"/"forward"/"backward", start node,
        /// offsets, and its points (MES_TxtValues), keyed by their distance along the path from the
        /// first point.
        /// </summary>
        public static Measurement3D ToMeasurement3D(this SECMES secmes)
        {
            Guid.TryParse(secmes.MES_StartPoint, out Guid startNode);
            var measurement = new Measurement3D(null, secmes.MES_Method != "backward", startNode, secmes.MES_Method == "combined")
            {
                PK = secmes.MES_PK,
                InspectionFk = secmes.MES_Inspection_FK ?? Guid.Empty,
                Date = secmes.MES_Date,
                StartOffset = (double)(secmes.MES_X_Dim ?? 0),
                EndOffset = (double)(secmes.MES_Y_Dim ?? 0),
            };

            if (string.IsNullOrWhiteSpace(secmes.MES_TxtValues))
            {
                return measurement;
            }

            IList<Point3D> points = ShapeWKT.Parse(secmes.MES_TxtValues).Points;
            double distance = 0;
            for (int i = 0; i < points.Count; i++)
            {
                if (i == 0)
                {
                    measurement.Start(0, points[0]);
                    continue;
                }

                distance += (points[i] - points[i - 1]).Length;
                measurement.Update(distance, points[i], ignoreOppositeDirection: true);
            }

            return measurement;
        }
    }
}
