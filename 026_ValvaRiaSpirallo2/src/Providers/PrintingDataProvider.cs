/*
 * Keeps the current printing settings, starting from the constructor value. The value is replaced
 * whenever the vx data provider reports a project opening or a section change whose startup
 * settings carry non-null Printing; any other event leaves it unchanged. No notification is raised
 * on replacement, so callers read SpiralloPrintingSettings each time they need it.
 */
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers;

public class PrintingDataProvider : IPrintingDataProvider
{
    private volatile SpiralloPrintingSettings _spiralloPrintingSettings;

    public PrintingDataProvider(IVxDataProvider vxDataProvider, SpiralloPrintingSettings initialSpiralloPrintingSettings)
    {
        // Null is rejected here and the handlers only assign non-null values, so the property
        // never returns null.
        _spiralloPrintingSettings = initialSpiralloPrintingSettings ?? throw new ArgumentNullException(nameof(initialSpiralloPrintingSettings));
        _vxDataProvider = vxDataProvider ?? throw new ArgumentNullException(nameof(vxDataProvider));
        _vxDataProvider.ProjectOpened += OnProjectOpened;
        _vxDataProvider.SectionChanged += OnSectionChanged;
    }

    private void OnSectionChanged(object sender, SectionChangedEventArgs e)
    {
        if (e?.StartupSettings?.Printing is not null)
        {
            _spiralloPrintingSettings = e.StartupSettings.Printing;
        }
    }

    private void OnProjectOpened(object sender, ProjectOpenedEventArgs e)
    {
        if (e?.StartupSettings?.Printing is not null)
        {
            _spiralloPrintingSettings = e.StartupSettings.Printing;
        }
    }

    public SpiralloPrintingSettings SpiralloPrintingSettings => _spiralloPrintingSettings;

    private readonly IVxDataProvider _vxDataProvider;
}
