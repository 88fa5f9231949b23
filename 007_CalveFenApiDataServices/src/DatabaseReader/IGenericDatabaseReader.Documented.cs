using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using CalveFen.Api.FeatureInterfaces.Database;
using TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DatabaseReader
{
    /// <summary>
    /// Provider-agnostic, forward-only reader. Rows are streamed as
    /// <see cref="DatabaseRecord"/>.
    /// </summary>
    public interface IGenericDatabaseReader
    {
        /// <summary>
        /// Streams rows for the supplied <paramref name="command"/>.
        /// </summary>
        /// <param name="command">The command to execute.</param>
        /// <param name="cancellationToken">Token used to cooperatively cancel the read.</param>
        IAsyncEnumerable<DatabaseRecord> ReadAsync(DatabaseReadCommand command, CancellationToken cancellationToken = default);

        /// <summary>
        /// Reads the database and returns a <see cref="DataSet"/> containing its data tables.
        /// </summary>
        /// <param name="connection">The connection to use.</param>
        /// <param name="commandTimeoutSeconds">Command execution timeout.</param>
        /// <param name="cancellationToken">Token used to cooperatively cancel the connection and read.</param>
        /// <returns>The data set read from the database. Null if connection failed</returns>
        Task<DataSet> GetDataSetAsync(DataConnectionInfo connection, int commandTimeoutSeconds = 30, CancellationToken cancellationToken = default);

        /// <summary>
        /// Reads the Hansen model from the database.
        /// </summary>
        /// <param name="connection">The connection to use.</param>
        /// <param name="cancellationToken">Token used to cooperatively cancel the connection and read.</param>
        /// <returns>The Hansen model extracted from database. Null if connection failed</returns>
        Task<HansenStandardModel> ReadHansenAsync(DataConnectionInfo connection, CancellationToken cancellationToken = default);
    }
}
