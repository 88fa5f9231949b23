namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Interface for the overlay program to support multiple UIs in multiple contexts
    /// </summary>
    public interface IProgramInfo
    {
        /// <summary>
        /// Called to make sure version info and program version in OverlayFunctions is present
        /// </summary>
        void UpdateInformations();

        /// <summary>
        /// Initializes the administration and ui pannel typeIn
        /// </summary>
        void InitializePanelKey();
    }
}
