using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
    /// <summary>
    /// The observation the window created or edited; IsNewObservation is set for an observation
    /// that is new to the video (entered while recording, also when it replaces a placeholder).
    /// </summary>
    public class ObservationChangedData
    {
        public ObservationChangedData(IObservation observation, bool isNewVideoObservation)
        {
            Observation = observation;
            IsNewObservation = isNewVideoObservation;
        }

        public IObservation Observation { get; }

        public bool IsNewObservation { get; }
    }
}
