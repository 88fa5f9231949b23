/*
 * Records one 3D measurement run as points keyed by distance, travelling either forward or
 * backward. Start sets the start and last distances and stores the first point. Update adds
 * further points, ignores distances behind the start, and drops points beyond the current distance
 * when travel reverses. ApplyEndCameraPreset extends the path past its far end, GetLastPoint
 * returns that far end, and RotateAroundPointWithLowestDistance turns the shape about its
 * lowest-distance point. Only the parameterised constructor sets the logger that LogCurrentState
 * uses.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Models;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor
{
    public class Measurement3D
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D";
        private const string CLASS_NAMELOG = "ValvaRia.VX.Measurement3D";
        public Guid PK;
        /// <summary>
        /// Defaults to the unit Y vector.
        /// </summary>
        public Vector3D Direction { get; set; } = new Vector3D(0, 1, 0);
        public double DirectionZDeg;
        public Point3D StartPoint { get; set; }
        public double EndOffset { get; set; }
        public double StartOffset { get; set; }
        public Guid InspectionFk { get; set; }
        public bool IsCombined { get; private set; }
        /// <summary>
        /// Only the parameterised constructor changes this; otherwise the run is forward.
        /// </summary>
        public bool IsForward { get; private set; } = true;
        public bool IsBackward => !IsForward;
        public Guid StartNodePK { get; set; }
        public bool NeedsDirectionZ { get; set; }
        private ILogger _logger;

        private System.DateTime _startTime;
        public DateTime? Date { get; set; }
        private double _startDistance;
        /// <summary>
        /// Distance of the last accepted update, used to detect a reversal of travel.
        /// </summary>
        private double _lastDistance;
        private double? _oppositeDirectionStartDistance;

        /// <summary>
        /// Maps distance to point. An existing key is kept by Update, and a point added later at
        /// the same distance is dropped.
        /// </summary>
        private System.Collections.Generic.Dictionary<double, Point3D> _points = new System.Collections.Generic.Dictionary<double, Point3D>();
        private System.Collections.Generic.List<HydrostaticHeightPoint> _hydrostaticHeightCorrection = new System.Collections.Generic.List<HydrostaticHeightPoint>();

        /// <summary>
        /// Ordered by Distance alone.
        /// </summary>
        private class HydrostaticHeightPoint : IComparable<HydrostaticHeightPoint> {
            public double Distance { get; set; }
            public double HydroHeight { get; set; }
            public double DeviceHeight { get; set; }

            public int CompareTo(HydrostaticHeightPoint other) {
                return Distance.CompareTo(other.Distance);
            }
        }


        /// <summary>
        /// Leaves the logger, start node and start time unset.
        /// </summary>
        public Measurement3D() { }

        public Measurement3D(ILogger logger, bool isForward, Guid startNodePK, bool isCombined = false)
        {
            _logger = logger;
            _startTime = DateTime.Now;
            IsForward = isForward;
            StartNodePK = startNodePK;
            IsCombined = isCombined;
        }

        /// <summary>
        /// Must come before Update, or _startDistance stays 0. Dictionary.Add throws if the
        /// distance is already stored.
        /// </summary>
        public void Start(double distance, Point3D newPoint)
        {
            _startDistance = distance;
            _lastDistance = distance;
            _points.Add(distance, newPoint);
        }

        public System.Collections.Generic.Dictionary<double, Point3D> GetCurrentMeasurementPoints()
        {
            return _points;
        }

        /// <summary>
        /// With ignoreOppositeDirection set, both the start check and the pruning are skipped, but
        /// _lastDistance still moves. Example, forward from 0 with points at 0, 1, 2 and 3:
        /// Update(2.5) adds 2.5, sees 3 &gt; 2.5 and keeps only keys ≤ 2.5, then sets last to 2.5.
        /// </summary>
        public void Update(double distance, Point3D newPoint, bool ignoreOppositeDirection = false)
        {
            if (!ignoreOppositeDirection && IsOutsideStartBoundary(distance))
            {
                return;
            }

            if (!_points.ContainsKey(distance))
            {
                _points.Add(distance, newPoint);
            }

            // With only the start point stored, there is nothing to prune, and _lastDistance is
            // left unchanged.
            if (_points.Count == 1)
            {
                return;
            }

            if (SensorMovedInOppositeDirection(distance) && !ignoreOppositeDirection)
            {
                RemovePointsToDistance(distance);
            }

            _lastDistance = distance;
        }

        /// <summary>
        /// Rebuilds the dictionary, keeping only keys at or behind the current distance in the
        /// travel direction.
        /// </summary>
        private void RemovePointsToDistance(double currentDistance)
        {
            if (IsForward)
            {
                _points = _points.Where((pointAtDistance) => currentDistance >= pointAtDistance.Key).ToDictionary(elem => elem.Key, elem => elem.Value);
            }
            else
            {
                _points = _points.Where((pointAtDistance) => currentDistance <= pointAtDistance.Key).ToDictionary(elem => elem.Key, elem => elem.Value);
            }
        }

        private bool IsOutsideStartBoundary(double distance)
        {
            return (IsForward && distance < _startDistance) || (IsBackward && distance > _startDistance);
        }

        private bool SensorMovedInOppositeDirection(double currentDistance)
        {
            return (IsForward && _lastDistance > currentDistance) || (IsBackward && _lastDistance < currentDistance);
        }

        private string Point3DToString(Point3D pt)
        {
            return $"X: {pt.X}, Y: {pt.Y}, Z: {pt.Z}";
        }

        /// <summary>
        /// Writes the direction, point count, start point and direction angles at debug level.
        /// </summary>
        internal void LogCurrentState()
        {
            _logger.Debug($"Method: " + Method);
            _logger.Debug($"_points: {_points.Count}");
            _logger.Debug($"StartPoint: " + Point3DToString(StartPoint));
            _logger.Debug($"Direction XY: {Direction.GetAngleXY()}");
            _logger.Debug($"Direction Z:  {Direction.GetAngleZ()}");
        }

        /// <summary>
        /// Takes the two farthest keys in the travel direction and extends the path along their
        /// segment by CameraPreset. Example, forward keys 0, 1, 2 with a preset of 0.5: the keys
        /// [1, 2] give a unit direction p2 - p1, and key 2.5 is set to p2 plus half that vector.
        /// Backward runs use the two lowest keys and subtract the preset from the key. The indexer
        /// overwrites any point already stored at the new key.
        /// </summary>
        internal void ApplyEndCameraPreset(OffsetAndCameraPreset offsetAndCameraPreset) {
            int directionModifier = IsForward ? 1 : -1;
            var lastTwo = _points.Keys.OrderBy(x => -directionModifier * x).Take(2).Reverse().ToArray();
            var direction = _points[lastTwo.Last()] - _points[lastTwo.First()];
            direction.Normalize();
            var lastWithAddedDistance = _points[lastTwo.Last()] + direction * offsetAndCameraPreset.CameraPreset;
            _points[lastTwo.Last() + (directionModifier * offsetAndCameraPreset.CameraPreset)] = lastWithAddedDistance;
        }

        /// <summary>
        /// Returns the point at the highest key for forward runs and the lowest key for backward
        /// runs, or null when there are no points.
        /// </summary>
        internal Point3D? GetLastPoint() {
            if (_points == null || _points.Count < 1) {
                return null;
            }

            if (IsForward) {
                return _points[_points.Keys.Max()];
            }
            
            return _points[_points.Keys.Min()];
        }

        /// <summary>
        /// Sorts the points by key and rotates the first segment's direction by angle about the Z
        /// axis. RotateShapeToStartDirection is applied with that direction, and the results are
        /// zipped back onto the same keys in order. With fewer than two points, it only logs a
        /// warning.
        /// </summary>
        internal void RotateAroundPointWithLowestDistance(double angle) {
            var pointsWithSortedKeys = _points.OrderBy(x => x.Key).ToArray();

            if (pointsWithSortedKeys.Length < 2) {
                Logger.Get<Measurement3D>(VXComponent.Measurement).Warning($"Cannot rotate measurement shape, because there are not enough points. MeasurementPK = {PK}");
                return;
            }

            var points = pointsWithSortedKeys.Select(x => x.Value).ToList();
            points = points.RotateShapeToStartDirection((points[1] - points[0]).Rotate(angle, new Vector3D(0, 0, 1)));
            
            pointsWithSortedKeys = 
                pointsWithSortedKeys.Zip(points, (x, point) => new System.Collections.Generic.KeyValuePair<double, Point3D>(x.Key, point)).ToArray();

            foreach (var keyValuePair in pointsWithSortedKeys) {
                if (_points.ContainsKey(keyValuePair.Key)) {
                    _points[keyValuePair.Key] = keyValuePair.Value;
                }
            }
        }

        private string Method => IsForward ? "forward" : "backward";
    }
}
