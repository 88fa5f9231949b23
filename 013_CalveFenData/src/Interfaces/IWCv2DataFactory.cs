using CalveFen.Data.Model;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.Interfaces;

/// <summary>
/// Interface for the CalveFen data factory.
/// </summary>
public interface IWCv2DataFactory
{
    /// <summary>
    /// Creates a data view for the specified entity type.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="context">The data context.</param>
    /// <param name="legacyEntityDataInfos">The legacy entity data information.</param>
    /// <returns>The created data view.</returns>
    IWCv2DataView<T> CreateDataView<T>(IWCv2DataContext context, List<LegacyEntityDataInfo> legacyEntityDataInfos)
        where T : class, IWCv2DataEntity, new();

    /// <summary>
    /// Creates a data set for the specified entity type.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="context">The data context.</param>
    /// <returns>The created data set.</returns>
    IWCv2DataSet<T> CreateDataSet<T>(IWCv2DataContext context)
        where T : class, IWCv2DataEntity, new();
}
