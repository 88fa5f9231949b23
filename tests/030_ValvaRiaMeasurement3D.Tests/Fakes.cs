/*
 * These are hand-written implementations of the device, GIS, sensor, messaging, template,
 * settings, validation and database interfaces that WizardTests wires into the real wrapper and
 * wizard. The wrapper reads a distance from OsdDevice. It asks StraightSectionGis for start points
 * and directions on a 10-long section along +Y at height 100, and it writes measured points into
 * MemoryDatabase. ObservationPathSensor sits between the wizard and the real wrapper and exposes
 * two public switches that tests flip during a run. RecordingMessageHandler and MemoryDatabase log
 * their calls as short strings, so tests can assert on exact text such as "SetNodeZValue MH1
 * 102.00".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Measurement3D.Tests
{
    /// <summary>The OSD distance counter the wrapper polls.</summary>
    internal class OsdDevice : IDevice
    {
        /// <summary>
        /// volatile, so a value written on a test thread is seen by whichever thread calls
        /// GetValue.
        /// </summary>
        public volatile bool Connected = true;
        private double distance;
        public double Distance { get => distance; set => distance = value; }
        public ReturnCodes PreInit() => ReturnCodes.OK;
        public ReturnCodes Init() => ReturnCodes.OK;
        public void Shutdown() { }
        public ReturnCodes CheckFunction(Functions functionID) => ReturnCodes.OK;
        public ReturnCodes ExecuteFunction(Functions functionID, int i1, int i2, int i3, string s) => ReturnCodes.OK;
        public ReturnCodes CheckValue(Values valueID) => ReturnCodes.OK;
        public ReturnCodes CheckValueSet(Values valueID) => ReturnCodes.OK;
        public double GetValue(Values valueID, out bool isValid)
        {
            // The reading is valid only while connected and only for the distance value; any other
            // value ID reads as invalid.
            isValid = Connected && valueID == Values.Values_DISTANCE;
            // When invalid, the device's error constant is returned, so callers must check isValid
            // and not the number.
            return isValid ? distance : DeviceConstants.ERR_RETVALUE;
        }
        public MeasuringUnits GetValueUnit(Values valueID) => default;
        /// <summary>
        /// valueID is not checked, so setting any value overwrites the distance.
        /// </summary>
        public ReturnCodes SetValue(Values valueID, double value) { distance = value; return ReturnCodes.OK; }
        /// <summary>
        /// A new entry is returned for any object ID.
        /// </summary>
        public ObjectTableEntry CheckObject(OSDObjects objectID) => new ObjectTableEntry(objectID);
        public void BackgroundTask(int tickCount) { }
    }

    /// <summary>A straight section along +Y at height 100, 10 long.</summary>
    internal class StraightSectionGis : IGisDataProvider
    {
        /// <summary>
        /// These must hold the section's node keys, as the WizardTests constructor sets them; while
        /// they are unset, every node is treated as the upstream end.
        /// </summary>
        public Guid UpstreamPk, DownstreamPk;
        public bool TryGetLateralOffset(Guid sectionPk, Guid nodePk, out double lateralOffset) { lateralOffset = 0; return false; }
        public Vector3D GetParentInspectionDirectionAtConnectorNode(Guid lateralPK) => new Vector3D(1, 0, 0);
        public Vector3D GetParentSectionDirectionAtConnectorNode(Guid lateralPK) => new Vector3D(1, 0, 0);
        /// <summary>
        /// At the downstream node the section runs toward -Y; at any other node, including a null
        /// one, it runs toward +Y.
        /// </summary>
        public Vector3D GetSectionDirectionAtNode(Guid sectionPk, Guid? nodePk) => nodePk == DownstreamPk ? new Vector3D(0, -1, 0) : new Vector3D(0, 1, 0);
        public bool IsLateralOnLateral(Guid lateralPk) => false;
        /// <summary>
        /// The lateral always reports a direction of +Y (north), and the lateral test relies on
        /// this.
        /// </summary>
        public bool TryGetLateralDirectionFromConnectionObservation(Guid lateralPk, out Vector3D lateralDirection) { lateralDirection = new Vector3D(0, 1, 0); return true; }
        public bool TryGetSectionStartingPoint(Guid sectionPk, Guid nodePk, bool measurementForward, double distance, out Point3D p)
        {
            // This is the section end at the given node: (0,10,100) downstream and (0,0,100)
            // otherwise. measurementForward and distance are ignored.
            p = nodePk == DownstreamPk ? new Point3D(0, 10, 100) : new Point3D(0, 0, 100);
            return true;
        }
        public Point3D[] ObservationPath;
        /// <summary>
        /// The starting point and direction are ignored, and the line is exactly ObservationPath.
        /// While ObservationPath is null, the call throws NotSupportedException.
        /// </summary>
        public ILineShape GetInspectionShapeBasedOnObservations(Guid sectionPk, Point3D startingPoint, Vector3D startingDirection) => new LineStringShape(ObservationPath ?? throw new NotSupportedException());
    }

    /// <summary>
    /// The real wrapper, which can be made to act as a device that derives its path from the
    /// observations and whose coordinate lookups fail.
    /// </summary>
    internal class ObservationPathSensor : IGeoSensorWrapper
    {
        /// <summary>
        /// Every member not overridden below is forwarded to this wrapper.
        /// </summary>
        private readonly IGeoSensorWrapper inner;
        /// <summary>
        /// FromObservations replaces the device's answer to DeviceCalculatesPathFromObservations,
        /// and LookupsFail makes TryUpdateCoordinates fail.
        /// </summary>
        public bool FromObservations, LookupsFail;
        public ObservationPathSensor(IGeoSensorWrapper inner) => this.inner = inner;
        /// <summary>
        /// The accessors forward, so handlers are attached to the inner wrapper's event itself.
        /// </summary>
        public event GeoSensorWrapper.OnDistanceUpdated OnDistanceUpdatedCallback { add => inner.OnDistanceUpdatedCallback += value; remove => inner.OnDistanceUpdatedCallback -= value; }
        public string LateralNearbyMessage => inner.LateralNearbyMessage;
        public bool DeviceReady => inner.DeviceReady;
        public bool DeviceSelected => inner.DeviceSelected;
        public bool IsCalibrationAvailable => inner.IsCalibrationAvailable;
        public bool DeviceRequiresZDirection => inner.DeviceRequiresZDirection;
        public bool DeviceSupportsSensorOrientation => inner.DeviceSupportsSensorOrientation;
        public bool DeviceCalculatesPathFromObservations => FromObservations;
        public bool OSDConnected => inner.OSDConnected;
        public void AttachValvaRiaCOMMHandler() => inner.AttachValvaRiaCOMMHandler();
        public void StopMeasurement() => inner.StopMeasurement();
        public bool Start(string sectionKey, string usNodeKey, string dsNodeKey, TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration.MeasurementStartParams startParams, double currentDistance, out string error) =>
            inner.Start(sectionKey, usNodeKey, dsNodeKey, startParams, currentDistance, out error);
        public bool TryGetInclination(out double inclination) => inner.TryGetInclination(out inclination);
        public bool TryUpdateCoordinates(ref double distance, out Point3D point)
        {
            // The out parameter must be assigned before the early false return.
            point = default;
            // The && short-circuits: while LookupsFail is set, the inner wrapper is never asked,
            // and distance is left as passed.
            return !LookupsFail && inner.TryUpdateCoordinates(ref distance, out point);
        }
        public void GetSensorOrientation(out double angleXY, out double angleZ) => inner.GetSensorOrientation(out angleXY, out angleZ);
        public void Calibrate(double calibratedAngle) => inner.Calibrate(calibratedAngle);
        public void Reinitialize(IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider) => inner.Reinitialize(messageHandler, dbHandler, gisDataProvider);
    }

    /// <summary>
    /// Each UI request appends one short text to Calls. Of the declared events, this class raises
    /// only CalibrationEnd.
    /// </summary>
    internal class RecordingMessageHandler : IVxMessageHandler
    {
        public readonly List<string> Calls = new List<string>();
        public event SectionChangedEventHandler SectionChanged;
        public event InspectionChangedEventHandler InspectionChanged;
        public event MeasurementStoppedEventHandler MeasurementStopped;
        public event CalibrationEndEventHandler CalibrationEnd;
        public event DistanceChangedEventHandler DistanceChanged;
        public event ObservationChangedEventHandler ObservationChanged;
        public event NodeChangedEventHandler NodeChanged;
        public event MeasurementChangedEventHandler MeasurementAdded;
        public event MeasurementChangedEventHandler MeasurementDeleted;
        /// <summary>
        /// The text carries the measurement key, so a test can check which measurement was
        /// selected.
        /// </summary>
        public void SelectMeasurementAsSectionShape(Guid measurementPk, SelectMeasurementAsSectionShapeArgs args = null) => Calls.Add("SelectShape " + measurementPk);
        public void CancelCalibration() => Calls.Add("CancelCalibration");
        public void StartCalibration() => Calls.Add("StartCalibration");
        public void SelectDirection(double angle, Guid nodePk, string position = null) => Calls.Add("SelectDirection " + angle);
        public void StopSelectingDirection() => Calls.Add("StopSelectingDirection");
        public void PromptUserToDrawNodeInMap(Guid endNode) => Calls.Add("Draw");
        public void PromptUserToShiftNodeInMap(Guid endNode) => Calls.Add("Shift");
        public void Start3DMeasurement() => Calls.Add("Start3D");
        public void Stop3DMeasurement() => Calls.Add("Stop3D");
        /// <summary>
        /// This raises CalibrationEnd for subscribers such as the calibration view model and
        /// records nothing in Calls. With no subscriber it does nothing.
        /// </summary>
        public void EndCalibration(double angle) => CalibrationEnd?.Invoke(angle);
    }

    /// <summary>
    /// Both units are "m" and both conversions return the value unchanged, so the numbers asserted
    /// in tests are the measured numbers.
    /// </summary>
    internal class IdentityTemplate : ITemplateProvider
    {
        public string GetTemplateUnit() => "m";
        public string GetColumnUnit(string fieldName) => "m";
        public double ConvertToTemplateUnit(double val, string field) => val;
        public double ConvertToColumnUnit(double val, string field) => val;
        public string NodeObjTypeFieldLabel => "Type";
        public string NodeConnectionTypeFieldLabel => "Connection";
        public string[] NodeObjTypeAvailableOptions() => new[] { "NOD", "CON" };
        public string[] NodeConnectionTypeAvailableOptions() => new[] { "A" };
        /// <summary>
        /// The user's choice is passed on as the stored value, so "NOD" reaches
        /// UpdateNodeNamesAndTypes unchanged.
        /// </summary>
        public string GetNodeObjTypeValueForUserValue(string userValue) => userValue;
        public string GetNodeConnectionTypeValueForUserValue(string userValue) => userValue;
        public ConnectionTypeField ConnectionTypeField => ConnectionTypeField.OBJ_ConnectionType;
    }

    /// <summary>
    /// The lateral-nearby popup is always off. UpdateEndNodeAfterMeasurement defaults to false
    /// unless a test sets it.
    /// </summary>
    internal class Settings : ISettingsProvider
    {
        public bool ShowLateralNearbyPopup => false;
        public bool UpdateEndNodeAfterMeasurement { get; set; }
    }

    /// <summary>
    /// Validation can always run and always passes, with no errors or warnings.
    /// </summary>
    internal class NoValidation : IValidationHandler
    {
        public bool CanValidationBePerformed(out string reason) { reason = null; return true; }
        public bool Validate(Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings) { hasErrors = hasWarnings = false; return true; }
        public void ShowValidationResult(Guid inspPk) { }
    }

    /// <summary>The project data the wizard works on, kept in memory.</summary>
    internal class MemoryDatabase : IMeasurement3DDatabaseHandler
    {
        /// <summary>
        /// Every section or inspection lookup returns these two objects, whatever key it is given.
        /// </summary>
        public Section Section;
        public SectionInspection Inspection;
        /// <summary>
        /// Keyed by node PK; GetNode, SetNodeSize and SetNodeZValue read from here.
        /// </summary>
        public readonly Dictionary<Guid, Node> Nodes = new Dictionary<Guid, Node>();
        /// <summary>
        /// Stored points for each measurement PK, replaced as a whole on each save.
        /// </summary>
        public readonly Dictionary<Guid, List<Point3D>> Points = new Dictionary<Guid, List<Point3D>>();
        /// <summary>
        /// PKs of measurements saved with end set.
        /// </summary>
        public readonly HashSet<Guid> Finished = new HashSet<Guid>();
        public readonly List<string> Calls = new List<string>();

        public Guid AddMeasurementToDB(TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D m, string sectionKey)
        {
            // Each added measurement gets a new key, and sectionKey is not used.
            var pk = Guid.NewGuid();
            // Copies the values of the measurement's current points at the moment it is added.
            Points[pk] = m.GetCurrentMeasurementPoints().Values.ToList();
            return pk;
        }
        /// <summary>
        /// No stored measurements are ever returned.
        /// </summary>
        public IEnumerable<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D> GetMeasurements(Guid SectionPK) => Enumerable.Empty<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D>();
        /// <summary>
        /// Removing an unknown key does nothing, and the cancel tests check afterwards that the key
        /// is gone.
        /// </summary>
        public void DeleteMeasurement(Guid measurementPK) => Points.Remove(measurementPK);
        public Section GetSectionByInspection(Guid inspectionPk) => Section;
        public Section GetSectionById(Guid? sectionPk) => Section;
        public SectionInspection GetDefaultInspection(Guid sectionPK) => Inspection;
        public SectionInspection GetDefaultInspection(Guid sectionPK, Guid insertionNodePK) => Inspection;
        /// <summary>
        /// An unknown node gives null instead of throwing.
        /// </summary>
        public Node GetNode(Guid nodePk) => Nodes.TryGetValue(nodePk, out var n) ? n : null;
        /// <summary>
        /// Keeps the first numberOfPointsToKeep points; a number above the count keeps all of them.
        /// An unknown measurement key throws KeyNotFoundException.
        /// </summary>
        public void RemoveMeasurementPoints(Guid measurementPK, int numberOfPointsToKeep) => Points[measurementPK] = Points[measurementPK].Take(numberOfPointsToKeep).ToList();
        public void SaveMeasurement(Guid measurementPK, IEnumerable<Point3D> points, bool end) => SaveMeasurement(null, measurementPK, points, end);
        public void SaveMeasurement(object dbContext, Guid measurementPK, IEnumerable<Point3D> points, bool end)
        {
            // Null or empty points leave the stored list as it is, so a final save with no points
            // keeps what earlier polls wrote. Otherwise the list is replaced.
            if (points != null && points.Any()) Points[measurementPK] = points.ToList();
            // Only a save with end set marks the measurement finished.
            if (end) Finished.Add(measurementPK);
        }
        /// <summary>
        /// The context is passed through, and end is always true.
        /// </summary>
        public void StopMeasurementWithDbContextWhichMightBeNull(object nullableDbContext, Guid measurement, IEnumerable<Point3D> points) => SaveMeasurement(nullableDbContext, measurement, points, true);
        /// <summary>
        /// The offset always reads as 0, while SetOffset only logs.
        /// </summary>
        public double GetOffset(Guid sectionPk, Guid? nodePk) => 0;
        public void SetOffset(Guid sectionPk, Guid? nodePk, double newOffset) => Calls.Add($"SetOffset {newOffset}");
        public bool SectionHasShape(Guid pK) => Section.Shape_WKT != null;
        public void SetOffsetsAndCameraPreset(TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D m) => Calls.Add($"SetOffsets {m.StartOffset} {m.EndOffset}");
        /// <summary>
        /// The log uses the node's Key, as in "SetNodeSize MH2 0.8". An unknown nodeId throws.
        /// </summary>
        public void SetNodeSize(Guid nodeId, decimal? size, bool convert = false) => Calls.Add($"SetNodeSize {Nodes[nodeId].Key} {size}");
        public void SetNodeShapeWkt(Guid nodePk, string shapeWkt) => Calls.Add("SetNodeShapeWkt");
        public Observation[] GetObservationsWithLateralAttached(Guid lateralId) => new Observation[0];
        public void UpdateNodeNamesAndTypes(Guid nodePk, string key, string type, string connectionType = null) => Calls.Add($"UpdateNode {key} {type}");
        public (string, string) GetUpdatedLateralNodes(Guid lateralPk, Guid nodePk, string type, string connectionType = null) => (null, null);
        /// <summary>
        /// Two decimals, so 102 is logged as "SetNodeZValue MH1 102.00".
        /// </summary>
        public void SetNodeZValue(Guid nodePk, double valueToSet) => Calls.Add($"SetNodeZValue {Nodes[nodePk].Key} {valueToSet:0.00}");
        /// <summary>
        /// null when the section has no WKT; otherwise the WKT is parsed.
        /// </summary>
        public ShapeWKT GetSectionShape(Guid pK) => Section.Shape_WKT == null ? null : ShapeWKT.Parse(Section.Shape_WKT);
        public void SetSectionFromNodeDepth(Guid sectionId, double? depth) => Calls.Add($"FromDepth {depth}");
        public void SetSectionToNodeDepth(Guid sectionId, double? depth) => Calls.Add($"ToDepth {depth}");
        public void SetNodeChamberZ(Guid nodePk, double newChamberZ) => Calls.Add($"ChamberZ {newChamberZ}");
        public void SetNodeDepthToInvert(Guid nodePk, double? newDepthToInvert) => Calls.Add($"DepthToInvert {newDepthToInvert}");
        /// <summary>
        /// A null invert formats as empty, giving "FromInvert " with nothing after it.
        /// </summary>
        public void SetSectionFromNodeInvert(Guid sectionId, double? invert) => Calls.Add($"FromInvert {invert:0.00}");
        public void SetSectionToNodeInvert(Guid sectionId, double? invert) => Calls.Add($"ToInvert {invert:0.00}");
        /// <summary>
        /// All five fields go on one line, so a test checks the whole adjustment with one string.
        /// </summary>
        public void ApplyPipeDepthAdjustment(PipeDepthAdjustment a) =>
            Calls.Add($"PipeDepth up={a.IsUpstreamNode} depth={a.NewDepth:0.00} invert={a.NewInvert:0.00} chamber={a.NewChamberZ:0.00} toInvert={a.NewDepthToInvert:0.00}");
    }
}
