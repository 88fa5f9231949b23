/*
 * Defines the per-entity data set: a non-generic base keeps the context and the factory, and a
 * generic subclass creates builders, views and new items and forwards updates to the context's
 * data provider.
 */
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data;

public abstract class WCv2DataSet
{
    protected WCv2DataSet(IWCv2DataContext context, IWCv2DataFactory dataFactory)
    {
        DataContext = context ?? throw new ArgumentNullException(nameof(context));
        DataFactory = dataFactory ?? throw new ArgumentNullException(nameof(dataFactory));
    }

    public IWCv2DataContext DataContext { get; }
    
    // Expose the factory so derived data sets can obtain factory-created view instances
    internal IWCv2DataFactory DataFactory { get; }
}

public class WCv2DataSet<T>(IWCv2DataContext context, IWCv2DataFactory dataFactory)
    : WCv2DataSet(context, dataFactory), IWCv2DataSet<T> where T : class, IWCv2DataEntity, new()
{
    /// <summary>
    /// Static helpers; each call returns a new, empty builder.
    /// </summary>
    public static PredicateBuilder.DataPredicateBuilder<T> CreatePredicateBuilder()
    {
        return new PredicateBuilder.DataPredicateBuilder<T>();
    }
    
    public static ProjectionBuilder.DataProjectionBuilder<T> CreateProjectionBuilder()
    {
        return new ProjectionBuilder.DataProjectionBuilder<T>();
    }

    /// <summary>
    /// Each call makes a fresh view and gives it the provider's legacy entity infos for T.
    /// </summary>
    public IWCv2DataView<T> NewView()
    {
        // Delegate creation of the view to the factory
        return DataFactory.CreateDataView<T>(DataContext, DataContext.DataProvider.GetLegacyEntityInfos<T>());
    }

    public T CreateNewItem()
    {
        var item = new T();
        
        // set Id if the item is a keyed data model
        if (item is Model.Abstracts.KeyedDataModel keyedDataModel)
        {
            // Only KeyedDataModel items get an Id, and each new item receives a fresh Guid; other
            // types come back with their constructor defaults.
            keyedDataModel.Id = Guid.NewGuid();
        }
        
        return item;
    }
    
    public void UpdateItem(T item)
    {
        DataContext.DataProvider.UpdateItem(item);
    }
}
