/*
 * State that the wizard commands read and write: the section, its end nodes and start node, the
 * current step, the measurement in progress, the direction, lateral entrance settings and the
 * merge answer. Commands usually check CurrentStep and these flags in CanExecute, and change
 * CurrentStep or Measurement3D in Execute. Set hands the view model all its services in one call.
 */
using System.ComponentModel;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

    public interface IMeasurementWizardViewModel
    {
        double CurrentDistance { get; set; }

        MeasurementWizardViewModel.WizardStep CurrentStep { get; set; }

        Direction Direction { get; }

        /// <summary>
        /// Free means no fixed angle; ApplyFixedLateralStartAngleCommand stays disabled while Free
        /// is selected.
        /// </summary>
        LateralStartAngle SelectedLateralStartAngle { get; set; }

        void PreselectLateralStartAngle();

        Node DownstreamNode { get; set; }

        SectionInspection Inspection { get; set; }

        bool IsAbandoned { get; }

        bool IsCalibrationAvailable { get; }

        /// <summary>
        /// The merge command treats only true as forward, so null behaves like false there.
        /// </summary>
        bool? IsForward { get; set; }

        bool? IsInsertedAtDownstreamNode { get; }

        bool? IsInsertedAtParentsDownstreamNode { get; }

        bool IsLateralNearby { get; }

        bool IsMeasurementInProgress { get; set; }

        bool LateralEntranceAvailable { get; }

        string LateralNearbyMessage { get; }

        /// <summary>
        /// The merge command clears this after storing a combined measurement, and excludes its PK
        /// from merge candidates.
        /// </summary>
        Measurement3D Measurement3D { get; set; }

        System.Guid? MeasurementPK { get; }

        string MeasurementStatus { get; set; }

        Observation NearestObservation { get; set; }

        Section Section { get; set; }

        /// <summary>
        /// Commands compare this with UpstreamNode to tell which end the camera entered; the other
        /// node is the far end.
        /// </summary>
        Node StartNode { get; }

        string StatusText { get; set; }

        Node UpstreamNode { get; set; }

        bool? UserWantsToPerformLateralEntrance { get; }

        string StartNodeHasNoCoordinatesStatusText { get; }

        InsertionModel InsertionModel { get; }

        UpdateZLevelOfEndNodeViewModel UpdateZLevelOfEndNodeViewModel { get; }

        bool RequiresCentralisingAfterBackwardMeasurement { get; set; }

        bool IsLateralOnLateral { get; }

        OffsetAndCameraPreset StartOffsetAndCameraPresetModel { get; }

        OffsetAndCameraPreset EndOffsetAndCameraPresetModel { get; }

        bool IgnoreAbandonedForNextExecution { get; set; }

        /// <summary>
        /// Set by SetReachedSamePointAnswerCommand; the merge command reads it to choose its
        /// combining strategy.
        /// </summary>
        bool ReachedSamePointAsOtherEnd { get; set; }

        string TemplateUnit { get; }

        event PropertyChangedEventHandler PropertyChanged;

        void Set(IMeasurement3DDatabaseHandler dbHandler, IVxMessageHandler messageHandler, IGeoSensorWrapper geoSensorWrapper, IGisDataProvider gisDataProvider, IValidationHandler validationHandler, ITemplateProvider templateProvider, ISettingsProvider settingsProvider);
    }

    public enum NodeAdjustmentOption
    {
        None,
        AdjustZ,
        AdjustDepth
    }
}
