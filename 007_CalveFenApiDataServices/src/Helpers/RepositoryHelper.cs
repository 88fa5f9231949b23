using Microsoft.Extensions.Logging;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Api.DataServices.Helpers;

/// <summary>
/// Creates and stores entities through the data sets of one data context.
/// </summary>
internal class RepositoryHelper
{
    private readonly IWCv2DataContext _dataContext;
    private readonly ILogger _logger;

    public RepositoryHelper(IWCv2DataContext dataContext, ILogger logger)
    {
        _dataContext = dataContext ?? throw new ArgumentNullException(nameof(dataContext));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Returns a new item with a fresh id; nothing is stored until <see cref="Update{T}"/> is called.
    /// </summary>
    public T CreateNew<T>() where T : class, IWCv2DataEntity, new()
    {
        _logger.LogDebug("Creating new {EntityType} item.", typeof(T).Name);
        return _dataContext.GetDataSet<T>().CreateNewItem();
    }

    /// <summary>
    /// Writes the item to its database: an existing row is updated, a new one is added.
    /// </summary>
    public void Update<T>(T item) where T : class, IWCv2DataEntity, new()
    {
        ArgumentNullException.ThrowIfNull(item);

        _logger.LogDebug("Updating {EntityType} item.", typeof(T).Name);
        _dataContext.GetDataSet<T>().UpdateItem(item);
    }
}
