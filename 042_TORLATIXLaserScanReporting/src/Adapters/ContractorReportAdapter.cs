/*
 * Gives the report engine its contractor details by forwarding each property to the wrapped
 * contractor on every read, with no caching, so changes in the source show up on the next read.
 */
namespace TORLATIX.LaserScan.Reporting.Adapters
{
    internal class ContractorReportAdapter(IContractor inner) : global::LaserScan.Reporting.Engine.Contracts.IReportContractor
    {
        public string CompanyName => inner.CompanyName;
        public string StreetAndNo => inner.StreetAndNO;
        public string PlzCity => inner.PLZ_City;
        public string TelNumber => inner.TelNumber;
        public string Email => inner.Email;
        public string WebLink => inner.WebLink;
        public string LogoFile => inner.LogoFile;
        public string TelNumberImage => inner.TelNumberImage;
        public string EmailImage => inner.EmailImage;
        public string WebLinkImage => inner.WebLinkImage;
    }
}
