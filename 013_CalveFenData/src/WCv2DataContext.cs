/*
 * Serves as the entry point to entity data sets: it holds the data provider and hands out one data
 * set per entity type. Each data set is created through the injected factory on the first request
 * and reused afterwards. The non-generic GetDataSet reaches the same cache by closing the private
 * generic method over a runtime Type.
 */
namespace CalveFen.Data;

public class WCv2DataContext : Interfaces.IWCv2DataContext
{
    // We will use the factory to produce strongly-typed dataset instances
    private readonly Interfaces.IWCv2DataFactory _dataFactory;
    private readonly Dictionary<Type, Interfaces.IWCv2DataSet> _dataSets = new();

    public WCv2DataContext(Interfaces.IWCv2DataProvider dataProvider, Interfaces.IWCv2DataFactory dataFactory)
    {
        ArgumentNullException.ThrowIfNull(dataProvider);
        ArgumentNullException.ThrowIfNull(dataFactory);

        DataProvider = dataProvider;
        _dataFactory = dataFactory;
    }

    public Interfaces.IWCv2DataProvider DataProvider { get; }

    public Interfaces.IWCv2DataSet<T> GetDataSet<T>() where T : class, Model.Interfaces.IWCv2DataEntity, new()
    {
        return GetOrCreateDataSet<T>();
    }
    
    public Interfaces.IWCv2DataSet GetDataSet(Type entityType)
    {
        // GetOrCreateDataSet is private, hence the NonPublic | Instance flags.
        var method = typeof(WCv2DataContext).GetMethod(nameof(GetOrCreateDataSet),
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        if (method == null)
        {
            throw new InvalidOperationException($"Could not find method {nameof(GetOrCreateDataSet)}.");
        }

        // MakeGenericMethod throws if entityType breaks the class, IWCv2DataEntity or new()
        // constraints.
        var generic = method.MakeGenericMethod(entityType);
        return (Interfaces.IWCv2DataSet)generic.Invoke(this, null);
    }
    
    private Interfaces.IWCv2DataSet<T> GetOrCreateDataSet<T>() where T : class, Model.Interfaces.IWCv2DataEntity, new()
    {
        var type = typeof(T);
        if (!_dataSets.TryGetValue(type, out var existing))
        {
            // Create via factory so construction logic can be changed without touching context
            existing = _dataFactory.CreateDataSet<T>(this);
            // Storing the instance makes later calls for the same T return this same data set.
            _dataSets[type] = existing;
        }

        return (Interfaces.IWCv2DataSet<T>)existing;
    }
}
