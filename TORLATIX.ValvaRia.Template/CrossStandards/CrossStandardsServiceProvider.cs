using System.IO;
using Newtonsoft.Json;
using TORLATIX.ValvaRia.Template.CrossStandards.Service;

namespace TORLATIX.ValvaRia.Template.CrossStandards
{
    /// <summary>
    /// Builds the cross-standards service from the JSON file at <see cref="ConfigPath"/>.
    /// </summary>
    public class CrossStandardsServiceProvider : ICrossStandardsServiceProvider
    {
        /// <summary>
        /// Path of CrossStandards.json; it may be written with backslashes, which are read as
        /// folder separators on every system.
        /// </summary>
        public static string ConfigPath { get; set; }

        /// <summary>
        /// Throws when the path is not set or the file is missing or unreadable.
        /// </summary>
        public ICrossStandardsService CreateCrossStandardsService()
        {
            if (string.IsNullOrEmpty(ConfigPath))
            {
                throw new FileNotFoundException("The cross-standards configuration path is not set.");
            }

            var path = ConfigPath.Replace('\\', Path.DirectorySeparatorChar);
            var configuration = JsonConvert.DeserializeObject<CrossStandardsConfiguration>(File.ReadAllText(path))
                                ?? throw new InvalidDataException($"{path} holds no cross-standards configuration.");
            return new CrossStandardsService(configuration);
        }
    }
}
