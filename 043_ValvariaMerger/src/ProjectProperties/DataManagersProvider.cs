using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectData;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.Strategies;

namespace Valvaria.Merger.ProjectProperties
{
    /// <summary>
    /// Provides access to various data managers used in the project merging process.
    /// </summary>
    public class DataManagersProvider
    {
        /// <summary>
        /// Gets the <see cref="SelectiveDataManager"/> responsible for loading both the configuration's original and new project data.
        /// </summary>
        internal SelectiveDataManager SelectiveDataManager { get; }

        /// <summary>
        /// Gets the <see cref="DataManager"/> responsible for managing original project's data.
        /// </summary>
        internal DataManager DataManager { get; }

        /// <summary>
        /// Gets the <see cref="DuplicatedTargetDataManager"/> responsible for managing duplicated target data in the original project.
        /// </summary>
        internal DuplicatedTargetDataManager DuplicatedTargetDataManager { get; }

        /// <summary>
        /// Gets the <see cref="SmartDataManager"/> responsible for managing original project's data, which will remain in merged project.
        /// </summary>
        internal SmartDataManager SmartDataManager { get; }

        /// <summary>
        /// Gets the <see cref="StrategiesManager"/> responsible for scheduling and managing merge strategies.
        /// </summary>
        internal StrategiesManager StrategiesScheduler { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataManagersProvider"/> class.
        /// </summary>
        /// <param name="selectiveDataManager">The <see cref="SelectiveDataManager"/> instance.</param>
        /// <param name="dataManager">The <see cref="DataManager"/> instance.</param>
        /// <param name="duplicatedTargetDataManager">The <see cref="DuplicatedTargetDataManager"/> instance.</param>
        /// <param name="smartDataManager">The <see cref="SmartDataManager"/> instance.</param>
        /// <param name="strategiesScheduler">The <see cref="StrategiesManager"/> instance.</param>
        internal DataManagersProvider(
            SelectiveDataManager? selectiveDataManager,
            DataManager dataManager,
            DuplicatedTargetDataManager duplicatedTargetDataManager,
            SmartDataManager smartDataManager,
            StrategiesManager strategiesScheduler)
        {
            // The selective data manager may be null, so callers must check it before use even
            // though the property is declared non-nullable.
            SelectiveDataManager = selectiveDataManager;
            // The remaining managers are stored exactly as passed, with no null checks, so the
            // provider adds no validation of its own.
            DataManager = dataManager;
            DuplicatedTargetDataManager = duplicatedTargetDataManager;
            SmartDataManager = smartDataManager;
            // The strategies manager is exposed under the name StrategiesScheduler, so callers
            // reach it through that property rather than by its type name.
            StrategiesScheduler = strategiesScheduler;
        }
    }
}
