using System.Data.Common;
using Valvaria.Project.Connection;

namespace Valvaria.Project.VxProjectBase.Factories;

public interface IValvariaDbConnectionFactory
{
    /// <summary>
    /// A connection to the database at the address; throws for an address of another platform.
    /// </summary>
    DbConnection CreateConnection(IDatabaseAddress databaseAddress);
}
