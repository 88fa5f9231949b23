using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.VX
{
    /// <summary>The map's geometry of the project: node positions and section directions from the stored shapes.</summary>
    public class ProjectGisDataProvider : IGisDataProvider
    {
        private readonly Measurement3DDatabaseHandler database;

        public ProjectGisDataProvider(Measurement3DDatabaseHandler database)
        {
            this.database = database;
        }

        /// <summary>Where the pipe meets the node: the lowest point of the node's shape.</summary>
        private Point3D NodePoint(Guid? nodePk)
        {
            string shape = nodePk == null ? null : database.GetNodeEntity(nodePk.Value)?.OBJ_Shape_WKT;
            return string.IsNullOrWhiteSpace(shape) ? new Point3D(0, 0, 0) : ShapeWKT.Parse(shape).Points.OrderBy(p => p.Z).First();
        }

        private Vector3D Direction(SECTION section) => NodePoint(section.OBJ_ToNode_REF) - NodePoint(section.OBJ_FromNode_REF);

        public double GetSectionLength(Guid sectionPk) => Direction(database.GetSectionEntity(sectionPk)).Length;

        /// <summary>Connection observations carry no offsets on this map.</summary>
        public bool TryGetLateralOffset(Guid sectionPk, Guid nodePk, out double lateralOffset)
        {
            lateralOffset = 0;
            return false;
        }

        public Vector3D GetParentSectionDirectionAtConnectorNode(Guid lateralPK)
        {
            Guid? parent = database.GetSectionEntity(lateralPK)?.OBJ_Section_REF;
            return parent == null ? new Vector3D(0, 0, 0) : GetSectionDirectionAtNode(parent.Value, null);
        }

        /// <summary>The parent's direction, turned round when its inspection runs against the flow.</summary>
        public Vector3D GetParentInspectionDirectionAtConnectorNode(Guid lateralPK)
        {
            Guid? parent = database.GetSectionEntity(lateralPK)?.OBJ_Section_REF;
            Vector3D direction = GetParentSectionDirectionAtConnectorNode(lateralPK);
            return parent != null && database.GetDefaultInspection(parent.Value)?.InspectionDirection == 2 ? -direction : direction;
        }

        /// <summary>From the node into the pipe; from the upstream node when no node is given.</summary>
        public Vector3D GetSectionDirectionAtNode(Guid sectionPk, Guid? nodePk)
        {
            SECTION section = database.GetSectionEntity(sectionPk);
            Vector3D direction = Direction(section);
            direction.Normalize();
            return nodePk != null && nodePk == section.OBJ_ToNode_REF ? -direction : direction;
        }

        public bool IsLateralOnLateral(Guid lateralPk)
        {
            Guid? parent = database.GetSectionEntity(lateralPk)?.OBJ_Section_REF;
            return parent != null && database.GetSectionEntity(parent.Value)?.OBJ_Type == "LAT";
        }

        public bool TryGetLateralDirectionFromConnectionObservation(Guid lateralPk, out Vector3D lateralDirection)
        {
            lateralDirection = new Vector3D(0, 0, 0);
            return false;
        }

        /// <summary>The node's pipe point; the wrapper itself moves a forward start by the counter's distance.</summary>
        public bool TryGetSectionStartingPoint(Guid sectionPk, Guid nodePk, bool measurementForward, double distance, out Point3D sectionStartingPoint)
        {
            sectionStartingPoint = NodePoint(nodePk);
            return database.GetNodeEntity(nodePk)?.OBJ_Shape_WKT != null;
        }

        /// <summary>No observations bend the path on this map: a straight line over the section's length.</summary>
        public ILineShape GetInspectionShapeBasedOnObservations(Guid sectionPk, Point3D startingPoint, Vector3D startingDirection) =>
            LineStringShape.Create(new[] { startingPoint, startingPoint + startingDirection * GetSectionLength(sectionPk) });
    }
}
