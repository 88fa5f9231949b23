/*
 * Holds the current application settings and announces each replacement through
 * SpiralloApplicationSettingsChanged. Both ProjectOpened and SectionChanged from the vx data
 * provider feed UpdateSettings. UpdateSettings swaps the volatile reference and raises the event
 * only when the startup settings carry a non-null SpiralloApplication.
 */
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers;

public class SpiralloApplicationSettingsProvider : ISpiralloApplicationSettingsProvider
{
    private volatile SpiralloApplicationSettings _spiralloApplicationSettings;
    private readonly IVxDataProvider _vxDataProvider;

    public event EventHandler SpiralloApplicationSettingsChanged;

    public SpiralloApplicationSettingsProvider(IVxDataProvider vxDataProvider, SpiralloApplicationSettings initialSpiralloApplicationSettings)
    {
        // Null is rejected here and UpdateSettings never assigns null, so the property never
        // returns null.
        _spiralloApplicationSettings = initialSpiralloApplicationSettings ?? throw new ArgumentNullException(nameof(initialSpiralloApplicationSettings));
        _vxDataProvider = vxDataProvider ?? throw new ArgumentNullException(nameof(vxDataProvider));
        _vxDataProvider.SectionChanged += OnSectionChanged;
        _vxDataProvider.ProjectOpened += OnProjectOpened;
    }

    private void OnProjectOpened(object sender, ProjectOpenedEventArgs e)
    {
        UpdateSettings(e?.StartupSettings);
    }

    private void OnSectionChanged(object sender, SectionChangedEventArgs e)
    {
        UpdateSettings(e?.StartupSettings);
    }

    private void UpdateSettings(SpiralloStartupSettings e)
    {
        if (e?.SpiralloApplication is not null)
        {
            _spiralloApplicationSettings = e.SpiralloApplication;
            // Raised after the swap, so handlers that read the property see the new value; it
            // fires even when the same object is supplied again.
            SpiralloApplicationSettingsChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public SpiralloApplicationSettings SpiralloApplicationSettings => _spiralloApplicationSettings;
}
