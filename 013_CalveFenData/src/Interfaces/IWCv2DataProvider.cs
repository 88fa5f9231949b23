using System.Linq.Expressions;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.Interfaces;

/// <summary>
/// Interface for the CalveFen data provider.
/// </summary>
public interface IWCv2DataProvider
{
    /// <summary>
    /// Gets the number of items in the specified data view.
    /// </summary>
    /// <typeparam name="T">The type of the data entity.</typeparam>
    /// <param name="view">The data view.</param>
    /// <returns>The number of items in the data view.</returns>
    int GetViewItemsCount<T>(IWCv2DataView<T> view)
        where T : class, IWCv2DataEntity, new();

    /// <summary>
    /// Gets the items in the specified data view asynchronously.
    /// </summary>
    /// <typeparam name="T">The type of the data entity.</typeparam>
    /// <param name="view">The data view.</param>
    /// <returns>An asynchronous enumerable of the data items.</returns>
    IAsyncEnumerable<T> GetViewItemsAsync<T>(IWCv2DataView<T> view)
        where T : class, IWCv2DataEntity, new();

    /// <summary>
    /// Gets the legacy entity information for the specified entity type.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <returns>The legacy entity information.</returns>
    List<LegacyEntityDataInfo> GetLegacyEntityInfos<T>()
        where T : class, IWCv2DataEntity, new();

    /// <summary>
    /// Updates the specified item.
    /// </summary>
    /// <typeparam name="T">The type of the item.</typeparam>
    /// <param name="item">The item to update.</param>
    void UpdateItem<T>(T item)
        where T : class, IWCv2DataEntity, new();

    /// <summary>
    /// Gets the legacy entity set for the specified entity type and category.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="category">The category of the data context.</param>
    /// <returns>The legacy entity set.</returns>
    IQueryable<T> GetLegacyEntitySet<T>(DataContextCategory category)
        where T : class, IWCv2DataEntity, new();

    /// <summary>
    /// Adds a legacy entity to the specified category.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="entity">The entity to add.</param>
    /// <param name="category">The category of the data context.</param>
    void AddLegacyEntity<T>(T entity, DataContextCategory category)
        where T : class, IWCv2DataEntity, new();

    /// <summary>
    /// Adds multiple legacy entities to the specified category.
    /// </summary>
    /// <typeparam name="T">The type of the entities.</typeparam>
    /// <param name="entities">The entities to add.</param>
    /// <param name="category">The category of the data context.</param>
    void AddLegacyEntities<T>(IEnumerable<T> entities, DataContextCategory category)
        where T : class, IWCv2DataEntity, new();

    /// <summary>
    /// Removes a legacy entity from the specified category.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="entity">The entity to remove.</param>
    /// <param name="category">The category of the data context.</param>
    void RemoveLegacyEntity<T>(T entity, DataContextCategory category)
        where T : class, IWCv2DataEntity, new();

    /// <summary>
    /// Saves changes to the legacy data context asynchronously.
    /// </summary>
    /// <param name="category">The category of the data context.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task SaveChangesLegacyAsync(DataContextCategory category);
}
