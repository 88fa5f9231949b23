using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
    /// <summary>
    /// What the observation window ended with: the result type and, after a successful save, the
    /// saved observation with whether its clock position was changed in the window and its kind.
    /// </summary>
    public class ObservationDialogResult
    {
        private ObservationDialogResult(ObservationResultType type, IObservation observation = null, bool clockPositionModified = false, ObservationClockType clockType = ObservationClockType.None)
        {
            Type = type;
            Observation = observation;
            ClockPositionModified = clockPositionModified;
            ClockType = clockType;
        }

        public static ObservationDialogResult NotSet { get; } = new ObservationDialogResult(ObservationResultType.NotSet);

        public static ObservationDialogResult Cancelled { get; } = new ObservationDialogResult(ObservationResultType.Cancelled);

        public static ObservationDialogResult Error { get; } = new ObservationDialogResult(ObservationResultType.Error);

        public static ObservationDialogResult Success(IObservation observation, bool clockPositionModified, ObservationClockType clockType)
            => new ObservationDialogResult(ObservationResultType.Success, observation, clockPositionModified, clockType);

        public ObservationResultType Type { get; }

        public IObservation Observation { get; }

        public bool ClockPositionModified { get; }

        public ObservationClockType ClockType { get; }
    }
}
