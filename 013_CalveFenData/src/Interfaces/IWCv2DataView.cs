using System.Linq.Expressions;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.ProjectionBuilder;

namespace CalveFen.Data.Interfaces;

/// <summary>
/// Represents a view interface for WCv2 data.
/// </summary>
public interface IWCv2DataView
{
    /// <summary>
    /// Gets the data context.
    /// </summary>
    public IWCv2DataContext DataContext { get; }
}

/// <summary>
/// Represents a view interface for WCv2 data entities.
/// </summary>
/// <typeparam name="T">The type of WCv2 data entity.</typeparam>
public interface IWCv2DataView<T> : IWCv2DataView
    where T : class, IWCv2DataEntity, new()
{
    /// <summary>
    /// Gets the projection builder for the data view.
    /// </summary>
    DataProjectionBuilder<T> ProjectionBuilder { get; }
    
    /// <summary>
    /// Retrieves the legacy entity information for the data view.
    /// </summary>
    /// <returns>A list of <see cref="LegacyEntityDataInfo"/> objects.</returns>
    List<LegacyEntityDataInfo> GetLegacyEntityInfos();

    /// <summary>
    /// Retrieves the count of items in the data view.
    /// </summary>
    /// <returns>The count of items.</returns>
    int GetItemsCount();

    /// <summary>
    /// Retrieves the items from the data view asynchronously.
    /// </summary>
    /// <returns>The items as an asynchronous enumerable.</returns>
    IAsyncEnumerable<T> GetItemsAsync();
}
