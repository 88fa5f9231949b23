using System.Linq.Expressions;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.Interfaces;

/// <summary>
/// Represents a data set interface for WCv2 data.
/// </summary>
public interface IWCv2DataSet
{
    /// <summary>
    /// Gets the data context.
    /// </summary>
    public IWCv2DataContext DataContext { get; }
}

/// <summary>
/// Represents a data set of WCv2 data entities.
/// </summary>
/// <typeparam name="T">The type of the data entities.</typeparam>
public interface IWCv2DataSet<T> : IWCv2DataSet
    where T : class, IWCv2DataEntity, new()
{
    /// <summary>
    /// Creates a new data view.
    /// </summary>
    /// <returns>The created data view.</returns>
    IWCv2DataView<T> NewView();

    /// <summary>
    /// Creates a new item.
    /// </summary>
    /// <returns>The created item.</returns>
    T CreateNewItem();

    /// <summary>
    /// Updates the specified item.
    /// </summary>
    /// <param name="item">The item to update.</param>
    void UpdateItem(T item);
}
