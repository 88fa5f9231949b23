#if NETFRAMEWORK
using System.Data.Common;

namespace CalveFen.Api.DataServices;

/// <summary>
/// .NET Framework's DbConnection has no asynchronous close or dispose; these close and dispose it
/// synchronously and hand back a completed task, as the .NET base class does for providers without
/// asynchronous support.
/// </summary>
internal static class DbConnectionAsyncPolyfill
{
    public static Task CloseAsync(this DbConnection connection)
    {
        connection.Close();
        return Task.CompletedTask;
    }

    public static ValueTask DisposeAsync(this DbConnection connection)
    {
        connection.Dispose();
        return default;
    }
}
#endif
