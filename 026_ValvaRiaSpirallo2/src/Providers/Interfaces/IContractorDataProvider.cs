using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers.Interfaces;

/// <summary>
/// Gives the company details that are placed in measurement reports.
/// </summary>
public interface IContractorDataProvider
{
    /// <summary>
    ///  Application setting for the company
    /// </summary>
    SpiralloContractorSettings SpiralloContractorSettings { get; }


}
