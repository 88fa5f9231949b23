/*
 * Wraps an IGisDataProvider so that each map query is forwarded to the wrapped provider and then
 * written as a debug line with its arguments and answer. Out parameters and return values are
 * passed back unchanged. GetInspectionShapeBasedOnObservations is the one query logged before the
 * call, and only with its inputs; the shape it returns is never written out.
 */
using System;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.LoggingDecorators
{
    /// <summary>
    /// Logs every map query of the wizard with its answer.
    /// </summary>
    public class GisDataProviderLoggingDecorator : IGisDataProvider
    {
        /// <summary>
        /// Shared by all instances, under the Measurement3D component.
        /// </summary>
        private static readonly Logger _logger = Logger.Get<GisDataProviderLoggingDecorator>(VXComponent.Measurement3D);
        /// <summary>
        /// The wrapped provider, stored as given and used by every query.
        /// </summary>
        private readonly IGisDataProvider inner;

        public GisDataProviderLoggingDecorator(IGisDataProvider inner)
        {
            this.inner = inner;
        }

        public bool TryGetLateralOffset(Guid sectionPk, Guid nodePk, out double lateralOffset)
        {
            // The out value is logged even when found is false, so the line then shows whatever
            // the inner provider left in it.
            var found = inner.TryGetLateralOffset(sectionPk, nodePk, out lateralOffset);
            _logger.Debug($"TryGetLateralOffset({sectionPk}, {nodePk}) -> {found} {lateralOffset}");
            return found;
        }

        public Vector3D GetParentInspectionDirectionAtConnectorNode(Guid lateralPK)
        {
            var direction = inner.GetParentInspectionDirectionAtConnectorNode(lateralPK);
            _logger.Debug($"GetParentInspectionDirectionAtConnectorNode({lateralPK}) -> {direction}");
            return direction;
        }

        public Vector3D GetParentSectionDirectionAtConnectorNode(Guid lateralPK)
        {
            var direction = inner.GetParentSectionDirectionAtConnectorNode(lateralPK);
            _logger.Debug($"GetParentSectionDirectionAtConnectorNode({lateralPK}) -> {direction}");
            return direction;
        }

        public Vector3D GetSectionDirectionAtNode(Guid sectionPk, Guid? nodePk)
        {
            // A null nodePk prints as empty in the line.
            var direction = inner.GetSectionDirectionAtNode(sectionPk, nodePk);
            _logger.Debug($"GetSectionDirectionAtNode({sectionPk}, {nodePk}) -> {direction}");
            return direction;
        }

        public bool IsLateralOnLateral(Guid lateralPk)
        {
            var result = inner.IsLateralOnLateral(lateralPk);
            _logger.Debug($"IsLateralOnLateral({lateralPk}) -> {result}");
            return result;
        }

        public bool TryGetLateralDirectionFromConnectionObservation(Guid lateralPk, out Vector3D lateralDirection)
        {
            var found = inner.TryGetLateralDirectionFromConnectionObservation(lateralPk, out lateralDirection);
            _logger.Debug($"TryGetLateralDirectionFromConnectionObservation({lateralPk}) -> {found} {lateralDirection}");
            return found;
        }

        public bool TryGetSectionStartingPoint(Guid sectionPk, Guid nodePk, bool measurementForward, double distance, out Point3D sectionStartingPoint)
        {
            // The direction flag and distance are logged next to the result, so a failed lookup
            // can be matched to the run direction and position it asked for.
            var found = inner.TryGetSectionStartingPoint(sectionPk, nodePk, measurementForward, distance, out sectionStartingPoint);
            _logger.Debug($"TryGetSectionStartingPoint({sectionPk}, {nodePk}, {measurementForward}, {distance}) -> {found} {sectionStartingPoint}");
            return found;
        }

        public ILineShape GetInspectionShapeBasedOnObservations(Guid sectionPk, Point3D startingPoint, Vector3D startingDirection)
        {
            // Logged before the call, so the line is written even if building the shape throws.
            _logger.Debug($"GetInspectionShapeBasedOnObservations({sectionPk}, {startingPoint}, {startingDirection})");
            return inner.GetInspectionShapeBasedOnObservations(sectionPk, startingPoint, startingDirection);
        }
    }
}
