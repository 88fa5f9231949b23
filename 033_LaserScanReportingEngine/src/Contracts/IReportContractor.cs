namespace LaserScan.Reporting.Engine.Contracts
{
    /// <summary>
    /// Interface for clients to supply contractor company branding and contact info.
    /// </summary>
    public interface IReportContractor
    {
        /// <summary>
        /// Contact details for the contractor. The Image properties sit next to the matching text
        /// fields.
        /// </summary>
        string CompanyName { get; }
        string StreetAndNo { get; }
        string PlzCity { get; }
        string TelNumber { get; }
        string Email { get; }
        string WebLink { get; }
        string LogoFile { get; }
        string TelNumberImage { get; }
        string EmailImage { get; }
        string WebLinkImage { get; }
    }
}
