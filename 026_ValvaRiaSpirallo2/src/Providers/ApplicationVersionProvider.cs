/*
 * Exposes the application version read from the settings provider's current settings, returning an
 * empty string when the VXVersion setting is null.
 */
namespace ValvaRia.Spirallo2.Providers
{
    using ValvaRia.Spirallo2.Providers.Interfaces;

    public class ApplicationVersionProvider : IApplicationVersionProvider
    {
        private readonly ISpiralloApplicationSettingsProvider _settingsProvider;

        public ApplicationVersionProvider(ISpiralloApplicationSettingsProvider settingsProvider)
        {
            _settingsProvider = settingsProvider;
        }

        public string Version => _settingsProvider.SpiralloApplicationSettings.VXVersion ?? string.Empty;
    }
}
