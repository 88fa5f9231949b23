/*
 * Wraps an IMeasurement3DDatabaseHandler so that each call is written as one debug line and then
 * passed unchanged to the wrapped handler, whose results come back as they are. Apart from the
 * inner handler and a logger shared by all instances, the decorator keeps no state.
 * AddMeasurementToDB, GetOffset and SectionHasShape log after the inner call, so their line can
 * include the result. Every other method logs first and then forwards, so its line is written even
 * if the inner call throws. Point lists and returned entities are never written out; only keys,
 * flags and plain values are.
 */
using System;
using System.Collections.Generic;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.LoggingDecorators
{
    using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

    /// <summary>
    /// Logs every database call of the wizard, then hands it to the real handler.
    /// </summary>
    public class DatabaseHandlerLoggingDecorator : IMeasurement3DDatabaseHandler
    {
        /// <summary>
        /// Static, so every instance writes through the same logger, tagged with the Measurement3D
        /// component.
        /// </summary>
        private static readonly Logger _logger = Logger.Get<DatabaseHandlerLoggingDecorator>(VXComponent.Measurement3D);
        /// <summary>
        /// The real handler, stored as given with no null check; every forwarded call depends on it
        /// being set.
        /// </summary>
        private readonly IMeasurement3DDatabaseHandler inner;

        public DatabaseHandlerLoggingDecorator(IMeasurement3DDatabaseHandler inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// Every line in this class goes through here at debug level, so changing the level or
        /// format here changes all of them.
        /// </summary>
        private static void Log(string call) => _logger.Debug(call);

        public Guid AddMeasurementToDB(Measurement3D measurement3D, string sectionKey)
        {
            // Runs before logging so the new key can appear in the line; if the inner call throws,
            // nothing is logged for it.
            var pk = inner.AddMeasurementToDB(measurement3D, sectionKey);
            // If the inner call returns for a null measurement, the ?. makes the forward flag
            // print as empty instead of throwing here.
            Log($"AddMeasurementToDB(section {sectionKey}, forward {measurement3D?.IsForward}) -> {pk}");
            return pk;
        }

        public IEnumerable<Measurement3D> GetMeasurements(Guid SectionPK)
        {
            // The sequence is passed through without being enumerated here, so the line records
            // the request, not when or whether any rows are read.
            Log($"GetMeasurements({SectionPK})");
            return inner.GetMeasurements(SectionPK);
        }

        public void DeleteMeasurement(Guid measurementPK)
        {
            Log($"DeleteMeasurement({measurementPK})");
            inner.DeleteMeasurement(measurementPK);
        }

        public Section GetSectionByInspection(Guid inspectionPk)
        {
            Log($"GetSectionByInspection({inspectionPk})");
            return inner.GetSectionByInspection(inspectionPk);
        }

        public Section GetSectionById(Guid? sectionPk)
        {
            // A null sectionPk is interpolated as an empty string, so the line reads
            // GetSectionById().
            Log($"GetSectionById({sectionPk})");
            return inner.GetSectionById(sectionPk);
        }

        public SectionInspection GetDefaultInspection(Guid sectionPK)
        {
            Log($"GetDefaultInspection({sectionPK})");
            return inner.GetDefaultInspection(sectionPK);
        }

        public SectionInspection GetDefaultInspection(Guid sectionPK, Guid insertionNodePK)
        {
            Log($"GetDefaultInspection({sectionPK}, {insertionNodePK})");
            return inner.GetDefaultInspection(sectionPK, insertionNodePK);
        }

        public Node GetNode(Guid nodePk)
        {
            Log($"GetNode({nodePk})");
            return inner.GetNode(nodePk);
        }

        public void RemoveMeasurementPoints(Guid measurementPK, int numberOfPointsToKeep)
        {
            Log($"RemoveMeasurementPoints({measurementPK}, {numberOfPointsToKeep})");
            inner.RemoveMeasurementPoints(measurementPK, numberOfPointsToKeep);
        }

        /// <summary>
        /// Only the key and the end flag are logged; the point list itself never reaches the log.
        /// </summary>
        public void SaveMeasurement(Guid measurementPK, IEnumerable<Point3D> points, bool end)
        {
            Log($"SaveMeasurement({measurementPK}, end {end})");
            inner.SaveMeasurement(measurementPK, points, end);
        }

        public void SaveMeasurement(object dbContext, Guid measurementPK, IEnumerable<Point3D> points, bool end)
        {
            // Only whether a context was passed is logged, as True or False; the context object
            // itself is not.
            Log($"SaveMeasurement(context {dbContext != null}, {measurementPK}, end {end})");
            inner.SaveMeasurement(dbContext, measurementPK, points, end);
        }

        public void StopMeasurementWithDbContextWhichMightBeNull(object nullableDbContext, Guid measurement, IEnumerable<Point3D> points)
        {
            // Logged under the shorter name StopMeasurement, so a log search for the full method
            // name finds nothing.
            Log($"StopMeasurement({measurement})");
            inner.StopMeasurementWithDbContextWhichMightBeNull(nullableDbContext, measurement, points);
        }

        public double GetOffset(Guid sectionPk, Guid? nodePk)
        {
            // Runs before logging so the returned offset is part of the line.
            var offset = inner.GetOffset(sectionPk, nodePk);
            Log($"GetOffset({sectionPk}, {nodePk}) -> {offset}");
            return offset;
        }

        public void SetOffset(Guid sectionPk, Guid? nodePk, double newOffset)
        {
            Log($"SetOffset({sectionPk}, {nodePk}, {newOffset})");
            inner.SetOffset(sectionPk, nodePk, newOffset);
        }

        public bool SectionHasShape(Guid pK)
        {
            var hasShape = inner.SectionHasShape(pK);
            Log($"SectionHasShape({pK}) -> {hasShape}");
            return hasShape;
        }

        public void SetOffsetsAndCameraPreset(Measurement3D measurement3D)
        {
            // Only the PK is logged; with a null measurement the ?. prints an empty key, and the
            // null is still passed on.
            Log($"SetOffsetsAndCameraPreset({measurement3D?.PK})");
            inner.SetOffsetsAndCameraPreset(measurement3D);
        }

        public void SetNodeSize(Guid nodeId, decimal? size, bool convert = false)
        {
            Log($"SetNodeSize({nodeId}, {size}, {convert})");
            inner.SetNodeSize(nodeId, size, convert);
        }

        public void SetNodeShapeWkt(Guid nodePk, string shapeWkt)
        {
            // The full WKT text goes into the log, so a large shape produces a long line.
            Log($"SetNodeShapeWkt({nodePk}, {shapeWkt})");
            inner.SetNodeShapeWkt(nodePk, shapeWkt);
        }

        public Observation[] GetObservationsWithLateralAttached(Guid lateralId)
        {
            Log($"GetObservationsWithLateralAttached({lateralId})");
            return inner.GetObservationsWithLateralAttached(lateralId);
        }

        /// <summary>
        /// When the caller omits connectionType, this method's own null default is what the inner
        /// handler receives; the inner handler's default is never used.
        /// </summary>
        public void UpdateNodeNamesAndTypes(Guid nodePk, string key, string type, string connectionType = null)
        {
            Log($"UpdateNodeNamesAndTypes({nodePk}, {key}, {type}, {connectionType})");
            inner.UpdateNodeNamesAndTypes(nodePk, key, type, connectionType);
        }

        public (string, string) GetUpdatedLateralNodes(Guid lateralPk, Guid nodePk, string type, string connectionType = null)
        {
            Log($"GetUpdatedLateralNodes({lateralPk}, {nodePk}, {type}, {connectionType})");
            return inner.GetUpdatedLateralNodes(lateralPk, nodePk, type, connectionType);
        }

        public void SetNodeZValue(Guid nodePk, double valueToSet)
        {
            Log($"SetNodeZValue({nodePk}, {valueToSet})");
            inner.SetNodeZValue(nodePk, valueToSet);
        }

        public ShapeWKT GetSectionShape(Guid pK)
        {
            Log($"GetSectionShape({pK})");
            return inner.GetSectionShape(pK);
        }

        public void SetSectionFromNodeDepth(Guid sectionId, double? depth)
        {
            Log($"SetSectionFromNodeDepth({sectionId}, {depth})");
            inner.SetSectionFromNodeDepth(sectionId, depth);
        }

        public void SetSectionToNodeDepth(Guid sectionId, double? depth)
        {
            Log($"SetSectionToNodeDepth({sectionId}, {depth})");
            inner.SetSectionToNodeDepth(sectionId, depth);
        }

        public void SetNodeChamberZ(Guid nodePk, double newChamberZ)
        {
            Log($"SetNodeChamberZ({nodePk}, {newChamberZ})");
            inner.SetNodeChamberZ(nodePk, newChamberZ);
        }

        public void SetNodeDepthToInvert(Guid nodePk, double? newDepthToInvert)
        {
            Log($"SetNodeDepthToInvert({nodePk}, {newDepthToInvert})");
            inner.SetNodeDepthToInvert(nodePk, newDepthToInvert);
        }

        public void SetSectionFromNodeInvert(Guid sectionId, double? invert)
        {
            Log($"SetSectionFromNodeInvert({sectionId}, {invert})");
            inner.SetSectionFromNodeInvert(sectionId, invert);
        }

        public void SetSectionToNodeInvert(Guid sectionId, double? invert)
        {
            Log($"SetSectionToNodeInvert({sectionId}, {invert})");
            inner.SetSectionToNodeInvert(sectionId, invert);
        }

        public void ApplyPipeDepthAdjustment(PipeDepthAdjustment adjustment)
        {
            // Both ids are read through ?., so a null adjustment is still logged and passed to the
            // inner handler.
            Log($"ApplyPipeDepthAdjustment(section {adjustment?.SectionId}, node {adjustment?.NodePk})");
            inner.ApplyPipeDepthAdjustment(adjustment);
        }
    }
}
