using CalveFen.Api.DataServices.Helpers.Interfaces;

namespace CalveFen.Api.DataServices.Helpers.Factories;

/// <summary>
/// Hands out a new <see cref="DataServiceHelper"/> on each call; each helper builds its data
/// context through a data context helper of its own.
/// </summary>
public class DataServiceHelperFactory : IDataServiceHelperFactory
{
    private readonly IDataContextHelperFactory _dataContextHelperFactory;

    public DataServiceHelperFactory(IDataContextHelperFactory dataContextHelperFactory)
    {
        _dataContextHelperFactory = dataContextHelperFactory ?? throw new ArgumentNullException(nameof(dataContextHelperFactory));
    }

    public IDataServiceHelper Create()
    {
        return new DataServiceHelper(_dataContextHelperFactory.Create());
    }
}
