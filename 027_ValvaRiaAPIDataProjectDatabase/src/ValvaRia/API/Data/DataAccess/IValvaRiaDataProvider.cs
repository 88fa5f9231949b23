using ValvaRia.API.Data.DataModel;
using ValvaRia.API.Data.DataQuery;
using ValvaRia.API.Data.DataSet;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.DataAccess
{
    /// <summary>
    /// Reads and writes rows over one database connection. Failures come back as unsuccessful
    /// results, not exceptions.
    /// </summary>
    public interface IValvaRiaDataProvider
    {
        string ConnectionString { get; }

        APICallResult<ValvaRiaDataSet<T>> ExecuteQuery<T>(ValvaRiaQuery query) where T : ValvaRiaDataRow;

        /// <summary>
        /// Writes the row's loaded columns back to its record; true when a record was changed.
        /// </summary>
        APICallResult<bool> Update(ValvaRiaDataRow row);

        /// <summary>
        /// A provider for another database beside this one: another catalog on the same server,
        /// or another file (same extension) in the same directory.
        /// </summary>
        IValvaRiaDataProvider CloneWithDifferentDatabaseName(string databaseName);

        /// <summary>
        /// Succeeds with true when a connection can be opened, with false when not.
        /// </summary>
        APICallResult<bool> IsConnectable();

        APICallResult<ValvaRiaDbConnectionInfo> GetConnectionInfo();
    }
}
