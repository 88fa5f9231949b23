/*
 * Combines the measurement, section, inspection and node repositories into the single database
 * handle that the commands receive. It adds writes for measurement points, offsets, node shapes,
 * sizes, Z values, depths and inverts. The merge command stores a combined measurement and reads a
 * section's measurements through it, and the node commands write a node's key, type and shape
 * through it.
 */
namespace ValvaRia.Measurement3D
{
    using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
    using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
    using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
    using System;
    using System.Collections.Generic;
    using ValvaRia.Measurement3D.Interfaces;
    using ValvaRia.Measurement3D.Models;

    /// <summary>
    /// Used for database calls
    /// </summary>
    public interface IMeasurement3DDatabaseHandler
        : IMeasurementRepository, ISectionRepository, IInspectionRepository, INodeRepository
    {
        /// <summary>
        /// Adds a new measurement to the database
        /// </summary>
        /// <param name="measurement3D">Measurement3D object</param>
        /// <param name="sectionKey">Given section key</param>
        /// <returns>The newly added measurement's PK</returns>
        Guid AddMeasurementToDB(Measurement3D measurement3D, string sectionKey);

        /// <summary>
        /// Takes the number of points to keep, not the number to remove.
        /// </summary>
        void RemoveMeasurementPoints(Guid measurementPK, int numberOfPointsToKeep);

        void SaveMeasurement(Guid measurementPK, IEnumerable<Point3D> points, bool end);

        /// <summary>
        /// Same as the overload above, but it also takes the caller's database context as an
        /// untyped object.
        /// </summary>
        void SaveMeasurement(object dbContext, Guid measurementPK, IEnumerable<Point3D> points, bool end);

        /// <summary>
        /// Takes the same kind of untyped context, here allowed to be null.
        /// </summary>
        void StopMeasurementWithDbContextWhichMightBeNull(object nullableDbContext, Guid measurement, IEnumerable<Point3D> points);

        /// <summary>
        /// The node key is optional here, unlike the node setters below, which require a node Guid.
        /// </summary>
        double GetOffset(Guid sectionPk, Guid? nodePk);

        void SetOffset(Guid sectionPk, Guid? nodePk,double newOffset);

        bool SectionHasShape(Guid pK);

        void SetOffsetsAndCameraPreset(Measurement3D measurement3D);

        /// <summary>
        /// Convert defaults to false.
        /// </summary>
        void SetNodeSize(Guid nodeId, decimal? size, bool convert = false);

        /// <summary>
        /// PlotFarNodeAsConnectorCommand passes a single-point WKT string built from the last
        /// measured point.
        /// </summary>
        void SetNodeShapeWkt(Guid nodePk, string shapeWkt);

        Observation[] GetObservationsWithLateralAttached(Guid lateralId);

        /// <summary>
        /// UpdateNodeTypeCommand passes the selected connection type; the connector plotting passes
        /// null.
        /// </summary>
        void UpdateNodeNamesAndTypes(Guid nodePk, string key, string type, string connectionType = null);

        (string, string) GetUpdatedLateralNodes(Guid lateralPk, Guid nodePk, string type, string connectionType = null);

        void SetNodeZValue(Guid nodePk, double valueToSet);

        ShapeWKT GetSectionShape(Guid pK);

        /// <summary>
        /// The from-node and to-node depth and invert setters all accept null values.
        /// </summary>
        void SetSectionFromNodeDepth(Guid sectionId, double? depth);

        void SetSectionToNodeDepth(Guid sectionId, double? depth);

        void SetNodeChamberZ(Guid nodePk, double newChamberZ);

        void SetNodeDepthToInvert(Guid nodePk, double? newDepthToInvert);

        void SetSectionFromNodeInvert(Guid sectionId, double? invert);

        void SetSectionToNodeInvert(Guid sectionId, double? invert);

        void ApplyPipeDepthAdjustment(PipeDepthAdjustment adjustment);
    }
}
