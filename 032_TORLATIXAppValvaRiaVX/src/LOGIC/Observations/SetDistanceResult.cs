namespace TORLATIX.App.ValvaRia.VX.LOGIC.Observations
{
    /// <summary>
    /// What setting an observation's distance changed: the observation itself (false when the
    /// distance was refused), the object's length or depth, and the inspected length.
    /// </summary>
    internal class SetDistanceResult
    {
        public SetDistanceResult(bool observationDistanceUpdated, bool lengthChanged, bool distanceToGoChanged)
        {
            ObservationDistanceUpdated = observationDistanceUpdated;
            LengthChanged = lengthChanged;
            DistanceToGoChanged = distanceToGoChanged;
        }

        public bool ObservationDistanceUpdated { get; }

        public bool LengthChanged { get; }

        public bool DistanceToGoChanged { get; }
    }
}
