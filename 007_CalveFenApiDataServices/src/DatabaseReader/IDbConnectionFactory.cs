/*
 * Builds DbConnection objects from connection info, either as the base type or as a requested
 * subclass.
 */
using System.Data.Common;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DatabaseReader;

public interface IDbConnectionFactory
{
    DbConnection Create(DataConnectionInfo connection);
    T Create<T>(DataConnectionInfo connection) where T : DbConnection;
}
