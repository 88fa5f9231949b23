using TORLATIX.LaserScan.DataExchange.Models.ZmqClientCommunication;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    /// <summary>
    /// The report settings the time-of-flight tool gets beside a measurement file (as JSON): the
    /// contractor and the header cells of the current object and inspection.
    /// </summary>
    public class SpiralloTofConfig
    {
        public Contractor Contractor { get; set; } = new Contractor();

        public Header Header { get; set; } = new Header();
    }
}
