using System.IO;
using TORLATIX.Core;

namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>
    /// Keeps the report's contractor in the [Contractor] section of a configuration. The image files
    /// (logo, phone, e-mail and web icons) may be stored relative to imageFolder (the program's folder).
    /// </summary>
    public class ContractorAdapter : IContractor
    {
        private const string SECTION = "Contractor";
        private readonly clsConfiguration m_config;
        private readonly string m_imageFolder;

        public ContractorAdapter(clsConfiguration config, string imageFolder)
        {
            m_config = config;
            m_imageFolder = imageFolder ?? string.Empty;
        }

        private string Get(string key) => m_config.GetString(SECTION, key, string.Empty);

        private void Set(string key, string value) => m_config.Set(SECTION, key, value ?? string.Empty);

        /// <summary>An image file: a relative name is taken from the image folder; empty stays empty.</summary>
        private string GetFile(string key)
        {
            string file = Get(key);
            return string.IsNullOrEmpty(file) || Path.IsPathRooted(file) ? file : Path.Combine(m_imageFolder, file);
        }

        public string CompanyName { get => Get(nameof(CompanyName)); set => Set(nameof(CompanyName), value); }
        public string StreetAndNO { get => Get(nameof(StreetAndNO)); set => Set(nameof(StreetAndNO), value); }
        public string PLZ_City { get => Get(nameof(PLZ_City)); set => Set(nameof(PLZ_City), value); }
        public string TelNumber { get => Get(nameof(TelNumber)); set => Set(nameof(TelNumber), value); }
        public string Email { get => Get(nameof(Email)); set => Set(nameof(Email), value); }
        public string WebLink { get => Get(nameof(WebLink)); set => Set(nameof(WebLink), value); }
        public string LogoFile { get => GetFile(nameof(LogoFile)); set => Set(nameof(LogoFile), value); }
        public string TelNumberImage { get => GetFile(nameof(TelNumberImage)); set => Set(nameof(TelNumberImage), value); }
        public string EmailImage { get => GetFile(nameof(EmailImage)); set => Set(nameof(EmailImage), value); }
        public string WebLinkImage { get => GetFile(nameof(WebLinkImage)); set => Set(nameof(WebLinkImage), value); }
    }
}
