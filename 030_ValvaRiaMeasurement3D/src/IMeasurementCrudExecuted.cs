namespace ValvaRia.Measurement3D
{
    using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;

    /// <summary>
    /// Gets the measurement that was added or deleted.
    /// </summary>
    public delegate void MeasurementChangedEventHandler(Measurement3D measurement);

    /// <summary>
    /// Interface that is indicating whether measurement has been added or deleted
    /// </summary>
    public interface IMeasurementCrudExecuted
    {
        /// <summary>
        /// Called after measurement has been added
        /// </summary>
        event MeasurementChangedEventHandler MeasurementAdded;

        /// <summary>
        /// Called after measurement has been deleted
        /// </summary>
        event MeasurementChangedEventHandler MeasurementDeleted;
    }
}
