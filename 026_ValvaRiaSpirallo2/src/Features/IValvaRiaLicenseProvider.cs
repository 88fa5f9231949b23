/*
 * Sets up licensing per product version and reports Spirallo license, module features and viewer
 * mode.
 */
namespace ValvaRia.Spirallo2.Features;

public interface IValvaRiaLicenseProvider
{
    void Initialize(string productVersion);
    bool HasSpiralloLicense();
    bool CheckFeature(Int32 module);
    Boolean IsViewerMode { get; }
}
