/*
 * Supplies one shared CrossStandardsAdapter per process: the first request sets the
 * cross-standards config path if none is set, asks the service provider to create the library
 * service and wraps it, and every later request returns that cached adapter. Creation errors are
 * logged and produce an adapter holding a null service.
 */
using System;
using System.IO;
using System.Reflection;
using TORLATIX.ValvaRia.Template.CrossStandards;
using TORLATIX.ValvaRia.Template.CrossStandards.Service;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.ProjectCrossStandard
{
    public class CrossStandardsAdapterProvider
    {
        /// <summary>
        /// Static, so the cache is shared by all provider instances and the provider given to later
        /// instances is not used once it is filled.
        /// </summary>
        private static CrossStandardsAdapter _cachedInstancedFromJsonFile;
        private readonly ICrossStandardsServiceProvider _crossStandardsConfigurationProvider;
        private ILogger _logger = Logger.Get<CrossStandardsAdapterProvider>();

        public CrossStandardsAdapterProvider(ICrossStandardsServiceProvider crossStandardsConfigurationProvider)
        {
            _crossStandardsConfigurationProvider = crossStandardsConfigurationProvider;
        }

        public static CrossStandardsAdapter CreateCrossStandardsAdapter()
        {
            return new CrossStandardsAdapterProvider(new CrossStandardsServiceProvider()).GetCrossStandardsAdapter();
        }

        public CrossStandardsAdapter GetCrossStandardsAdapter()
        {
            if (_cachedInstancedFromJsonFile == null)
            {
                // A path already set elsewhere is kept; only an empty one is filled in.
                if (string.IsNullOrEmpty(CrossStandardsServiceProvider.ConfigPath))
                {
                    InitConfigPath();
                }
                var crossStandardsSerivce = CreateCrossStandardsService();
                _cachedInstancedFromJsonFile = new CrossStandardsAdapter(crossStandardsSerivce);
            }

            return _cachedInstancedFromJsonFile;
        }

        private static void InitConfigPath()
        {
            // Prefers Config\CrossStandards.json under the shared folder in CommonDocuments;
            // without that folder, App_Data\Config\CrossStandards.json beside the executing
            // assembly is used.
            var commonProgramDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX", "Common");
            if (Directory.Exists(commonProgramDataFolder))
            {
                CrossStandardsServiceProvider.ConfigPath = Path.Combine(commonProgramDataFolder, @"Config\CrossStandards.json");
            }
            else
            {
                var entryAssemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                CrossStandardsServiceProvider.ConfigPath = Path.Combine(entryAssemblyLocation ?? commonProgramDataFolder, @"App_Data\Config\CrossStandards.json");
            }
        }

        private TORLATIX.ValvaRia.Template.CrossStandards.Service.ICrossStandardsService CreateCrossStandardsService()
        {
            try
            {
                return _crossStandardsConfigurationProvider.CreateCrossStandardsService();
            }
            catch (Exception e)
            {
                _logger.Error($"Failed to create CrossStandardsService: {e.Message}");
                // The null result is cached inside the adapter, so creation is not attempted again
                // and merges with templates are refused.
                return null;
            }
        }
    }
}
