// Stand-in for ValvaRia.Gstreamer.StreamRecorder: options of the network stream the recorder receives.
namespace ValvaRia.Gstreamer.StreamRecorder
{
    /// <summary>
    /// The multicast stream the recorder listens to; bound from the "GstreamerRecorder" section.
    /// </summary>
    public class GstreamerRecorderOptions
    {
        public string Address { get; set; } = "239.0.0.1";

        public int Port { get; set; } = 5004;

        /// <summary>
        /// Name of the network interface to join the multicast group on; empty for the OS default.
        /// </summary>
        public string MulticastInterface { get; set; } = "";

        public GstreamerRecorderOptions Clone()
        {
            return (GstreamerRecorderOptions)MemberwiseClone();
        }
    }
}
