/*
 * Declares the reader contract used by the data services: streaming command rows as
 * DatabaseRecords, loading a DataSet, and reading the Hansen model, with a null result marking
 * failure.
 */
using System.Data;
using TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DatabaseReader;

public interface IGenericDatabaseReader
{
    IAsyncEnumerable<DatabaseRecord> ReadAsync(DatabaseReadCommand command, CancellationToken cancellationToken = default);
    Task<DataSet?> GetDataSetAsync(DataConnectionInfo dataConnection, int commandTimeoutSeconds, CancellationToken cancellationToken = default);
    Task<HansenStandardModel?> ReadHansenAsync(DataConnectionInfo dataConnection, CancellationToken cancellationToken = default);
}
