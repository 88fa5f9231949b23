/*
 * Loads a license by product version and checks features by integer module.
 */
using System;

namespace ValvaRia.Spirallo2.Features;

public interface IValvaRiaLicenseLoader
{
    bool HasAnyFeature { get; }
    void LoadLicense(string productVersion);
    bool CheckFeature(Int32 module);
}
