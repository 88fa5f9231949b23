/*
 * Holds the current contractor settings. They start from the value given at construction and are
 * replaced whenever the data provider raises a project-opened or section-changed event that
 * carries non-null contractor settings.
 */
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers;

public class ContractorDataProvider : IContractorDataProvider
{
    /// <summary>
    /// The field is volatile because event handlers write it while other code reads the property,
    /// and readers should see the latest assignment.
    /// </summary>
    private volatile SpiralloContractorSettings _spiralloContractorSettings;
    private readonly IVxDataProvider _vxDataProvider;

    public ContractorDataProvider(IVxDataProvider vxDataProvider, SpiralloContractorSettings? initialSpiralloContractorSettings)
    {
        _spiralloContractorSettings = initialSpiralloContractorSettings ?? throw new ArgumentNullException(nameof(initialSpiralloContractorSettings));

        _vxDataProvider = vxDataProvider ?? throw new ArgumentNullException(nameof(vxDataProvider));

        _vxDataProvider.ProjectOpened += OnProjectOpened;
        _vxDataProvider.SectionChanged += OnSectionChanged;
    }

    private void OnSectionChanged(object? sender, SectionChangedEventArgs e)
    {
        // An event without contractor settings leaves the previous value in place, so the property
        // never returns null after a successful construction.
        if (e?.StartupSettings?.Contractor != null)
        {
            _spiralloContractorSettings = e.StartupSettings.Contractor;
        }
    }

    private void OnProjectOpened(object? sender, ProjectOpenedEventArgs e)
    {
        if (e?.StartupSettings?.Contractor != null)
        {
            _spiralloContractorSettings = e.StartupSettings.Contractor;
        }
    }

    public SpiralloContractorSettings? SpiralloContractorSettings => _spiralloContractorSettings;
}
