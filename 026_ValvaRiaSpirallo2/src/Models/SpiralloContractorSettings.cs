/*
 * Nullable contractor details such as company, street, phone, email, web link and logo file, with
 * no logic or defaults.
 */
namespace ValvaRia.Spirallo2.Models;

public class SpiralloContractorSettings
{
    public string? CompanyName { get; set; }
    public string? StreetAndNO { get; set; }
    public string? PLZ_City { get; set; }
    public string? TelNumber { get; set; }
    public string? Email { get; set; }
    public string? WebLink { get; set; }
    public string? LogoFile { get; set; }
}
