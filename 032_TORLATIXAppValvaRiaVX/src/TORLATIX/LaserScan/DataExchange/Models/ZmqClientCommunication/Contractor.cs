using TORLATIX.LaserScan.Reporting;

namespace TORLATIX.LaserScan.DataExchange.Models.ZmqClientCommunication
{
    /// <summary>
    /// The contractor shown on the laser scan report, as sent to the tool.
    /// </summary>
    public class Contractor : IContractor
    {
        public string CompanyName { get; set; }
        public string StreetAndNO { get; set; }
        public string PLZ_City { get; set; }
        public string TelNumber { get; set; }
        public string Email { get; set; }
        public string WebLink { get; set; }
        public string LogoFile { get; set; }
        public string TelNumberImage { get; set; }
        public string EmailImage { get; set; }
        public string WebLinkImage { get; set; }
    }
}
