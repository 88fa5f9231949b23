/*
 * Maps each of the twenty-four header properties to a key of the same name in the Printing section
 * of a configuration. Nothing is cached, so every read and every write goes straight to the
 * configuration. All getters and setters go through two helpers. These fix the section, pass the
 * empty string as the read default, and store a null value as the empty string.
 */
using TORLATIX.Core;

namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>
    /// Keeps the report header's twelve label and value cells in the [Printing] section of a
    /// configuration (beside the print options of PrintOptionsAdapter).
    /// </summary>
    public class HeaderAdapter : IHeaderConfig
    {
        /// <summary>
        /// Every key of this class lives in this one section. The Cell prefix of the property names
        /// is what keeps these keys apart from the print option keys stored there too.
        /// </summary>
        private const string SECTION = "Printing";
        /// <summary>
        /// The configuration is used live, so a change made elsewhere to the same object shows at
        /// the next property read.
        /// </summary>
        private readonly clsConfiguration m_config;

        public HeaderAdapter(clsConfiguration config)
        {
            m_config = config;
        }

        /// <summary>
        /// The default passed for a key that is absent is the empty string, not null.
        /// </summary>
        private string Get(string key) => m_config.GetString(SECTION, key, string.Empty);

        /// <summary>
        /// A null value is written as the empty string, so setting null and reading back gives an
        /// empty string.
        /// </summary>
        private void Set(string key, string value) => m_config.Set(SECTION, key, value ?? string.Empty);

        /// <summary>
        /// nameof makes the key exactly the property name, such as Cell01Label. Renaming a property
        /// therefore changes its key, and a value saved under the old name is no longer read.
        /// </summary>
        public string Cell01Label { get => Get(nameof(Cell01Label)); set => Set(nameof(Cell01Label), value); }
        public string Cell01Value { get => Get(nameof(Cell01Value)); set => Set(nameof(Cell01Value), value); }
        public string Cell02Label { get => Get(nameof(Cell02Label)); set => Set(nameof(Cell02Label), value); }
        public string Cell02Value { get => Get(nameof(Cell02Value)); set => Set(nameof(Cell02Value), value); }
        public string Cell03Label { get => Get(nameof(Cell03Label)); set => Set(nameof(Cell03Label), value); }
        public string Cell03Value { get => Get(nameof(Cell03Value)); set => Set(nameof(Cell03Value), value); }
        public string Cell04Label { get => Get(nameof(Cell04Label)); set => Set(nameof(Cell04Label), value); }
        public string Cell04Value { get => Get(nameof(Cell04Value)); set => Set(nameof(Cell04Value), value); }
        public string Cell05Label { get => Get(nameof(Cell05Label)); set => Set(nameof(Cell05Label), value); }
        public string Cell05Value { get => Get(nameof(Cell05Value)); set => Set(nameof(Cell05Value), value); }
        public string Cell06Label { get => Get(nameof(Cell06Label)); set => Set(nameof(Cell06Label), value); }
        public string Cell06Value { get => Get(nameof(Cell06Value)); set => Set(nameof(Cell06Value), value); }
        public string Cell07Label { get => Get(nameof(Cell07Label)); set => Set(nameof(Cell07Label), value); }
        public string Cell07Value { get => Get(nameof(Cell07Value)); set => Set(nameof(Cell07Value), value); }
        public string Cell08Label { get => Get(nameof(Cell08Label)); set => Set(nameof(Cell08Label), value); }
        public string Cell08Value { get => Get(nameof(Cell08Value)); set => Set(nameof(Cell08Value), value); }
        public string Cell09Label { get => Get(nameof(Cell09Label)); set => Set(nameof(Cell09Label), value); }
        public string Cell09Value { get => Get(nameof(Cell09Value)); set => Set(nameof(Cell09Value), value); }
        public string Cell10Label { get => Get(nameof(Cell10Label)); set => Set(nameof(Cell10Label), value); }
        public string Cell10Value { get => Get(nameof(Cell10Value)); set => Set(nameof(Cell10Value), value); }
        public string Cell11Label { get => Get(nameof(Cell11Label)); set => Set(nameof(Cell11Label), value); }
        public string Cell11Value { get => Get(nameof(Cell11Value)); set => Set(nameof(Cell11Value), value); }
        public string Cell12Label { get => Get(nameof(Cell12Label)); set => Set(nameof(Cell12Label), value); }
        public string Cell12Value { get => Get(nameof(Cell12Value)); set => Set(nameof(Cell12Value), value); }
    }
}
