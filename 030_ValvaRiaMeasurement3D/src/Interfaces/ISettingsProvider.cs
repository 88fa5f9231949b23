namespace ValvaRia.Measurement3D.Interfaces
{
    public interface ISettingsProvider
    {

        /// <summary>
        /// Whether to show the lateral-nearby message as a popup.
        /// </summary>
        bool ShowLateralNearbyPopup { get; }

        /// <summary>
        /// Determines whether the camera end node should be updated after a measurement
        /// is completed.
        /// </summary>
        bool UpdateEndNodeAfterMeasurement { get; set; }
    }
}
