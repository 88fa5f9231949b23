using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers.Interfaces;

/// <summary>
/// Interface for the printing data provider.
/// </summary>
public interface IPrintingDataProvider
{
    /// <summary>
    /// Application setting for the printing
    /// </summary>
    SpiralloPrintingSettings SpiralloPrintingSettings { get; }
    
}
