using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// What a scan exchange with the scanning tool is about: the observation the scan is attached
    /// to, the node of its inspection and the observation's media folder name.
    /// </summary>
    internal class CleverScanContext
    {
        private CleverScanContext(NODOBS observation, string observationFolderName)
        {
            Observation = observation;
            ObservationFolderName = observationFolderName;
        }

        public NODOBS Observation { get; }

        public string ObservationFolderName { get; }

        /// <summary>
        /// Read through the observation's inspection each time, so it follows a re-linked inspection.
        /// </summary>
        public NODE Node => Observation.NODINSP?.NODE;

        public static CleverScanContext FromObservation(NODOBS observation, string observationFolderName)
        {
            return new CleverScanContext(observation, observationFolderName);
        }
    }
}
