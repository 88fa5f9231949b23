using CalveFen.Api.DataServices.Helpers.Interfaces;

namespace CalveFen.Api.DataServices.Helpers.Factories;

/// <summary>
/// Hands out a new <see cref="DataContextHelper"/> on each call, so no context state is shared
/// between requests.
/// </summary>
public class DataContextHelperFactory : IDataContextHelperFactory
{
    public IDataContextHelper Create()
    {
        return new DataContextHelper();
    }
}
