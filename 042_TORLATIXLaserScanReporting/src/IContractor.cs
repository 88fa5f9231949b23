namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>
    /// Contractor company details and the image files shown beside the contact lines on the report.
    /// </summary>
    public interface IContractor
    {
        string CompanyName { get; set; }
        string StreetAndNO { get; set; }
        string PLZ_City { get; set; }
        string TelNumber { get; set; }
        string Email { get; set; }
        string WebLink { get; set; }
        string LogoFile { get; set; }
        string TelNumberImage { get; set; }
        string EmailImage { get; set; }
        string WebLinkImage { get; set; }
    }
}
