/*
 * Contract between the measurement wizard and the host 3D window. The host raises events when the
 * section, inspection, node, observation, distance, calibration end or measurement stop changes.
 * The wizard calls back to start or cancel calibration, select a direction, prompt the user to
 * draw or shift a node in the map, and start or stop 3D measurement. The interface also inherits
 * selecting a measurement as the section shape, which the merge command uses.
 */
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D
{
    using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
    using System;

    /// <summary>
    /// The context arrives untyped, matching the untyped context taken by the SaveMeasurement
    /// overload.
    /// </summary>
    public delegate void MeasurementStoppedEventHandler(object dbContext);

    public delegate void CalibrationEndEventHandler(double angle);

    public delegate void DistanceChangedEventHandler(double distance);

    public delegate void ObservationChangedEventHandler(Models.Observation observation);

    public delegate void NodeChangedEventHandler(Models.Node node);

    public delegate void InspectionChangedEventHandler(Models.SectionInspection sectionInspection);

	/// <summary>
	/// Handles notifications from the host measurement3D window for the video module
	/// </summary>
	public interface IVxMessageHandler : INotifySectionChanged, ISelectMeasurementAsSectionShape, IMeasurementCrudExecuted
    {
        event InspectionChangedEventHandler InspectionChanged;

        event MeasurementStoppedEventHandler MeasurementStopped;

        event CalibrationEndEventHandler CalibrationEnd;

        event DistanceChangedEventHandler DistanceChanged;

        event ObservationChangedEventHandler ObservationChanged;

        event NodeChangedEventHandler NodeChanged;

        void CancelCalibration();

        void StartCalibration();

        /// <summary>
        /// Position defaults to null.
        /// </summary>
        void SelectDirection(double angle, Guid nodePk, string position = null );

        void StopSelectingDirection();
        void PromptUserToDrawNodeInMap(Guid endNode);
        void PromptUserToShiftNodeInMap(Guid endNode);
        void Start3DMeasurement();
        void Stop3DMeasurement();
    }
}
