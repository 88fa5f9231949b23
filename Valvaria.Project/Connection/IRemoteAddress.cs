namespace Valvaria.Project.Connection;

/// <summary>
/// An address on a database server.
/// </summary>
public interface IRemoteAddress : IDatabaseAddress
{
    string ServerAndServiceName { get; }

    string DatabaseName { get; }
}
