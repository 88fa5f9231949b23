/*
 * Holds a checked project connection and offers two ways to get the meta database connection.
 * GetMetaConnectionInfo only reads the stored meta record, while
 * TryToFindAndUpdateValidMetaConnectionInfo searches for a meta database and rewrites that record.
 * Both turn a null from their helper into a failed result with the same generic message.
 */
using ValvaRia.API.Data.DataModel;
using ValvaRia.API.Data.DataQuery;
using ValvaRia.API.Data.DataSet;
using ValvaRia.API.Data.ProjectDatabase.Helpers;
using ValvaRia.API.Shared;
using System.Data.Common;
using ValvaRia.API.Data.DataAccess;

namespace ValvaRia.API.Data.ProjectDatabase
{
    public class ValvaRiaProjectDatabaseAPI
    {
        /// <summary>
        /// Internal, so instances come from GetApi, which has already rejected null and non-project
        /// connections.
        /// </summary>
        internal ValvaRiaProjectDatabaseAPI(ValvaRiaDbConnectionInfo connectionInfo)
        {
            ConnectionInfo = connectionInfo;
        }
        public ValvaRiaDbConnectionInfo ConnectionInfo {get; private set;}

        public APICallResult<ValvaRiaDbConnectionInfo> GetMetaConnectionInfo()
        {
            // Read-only: the project database is queried but not changed.
            var connectionInfo = ConnectionExecutionHelper.GetProjectMetaInfo(ConnectionInfo.ValvaRiaDataProvider);
            if (connectionInfo != null)
            {
                return new APICallResult<ValvaRiaDbConnectionInfo>(true, connectionInfo);
            }
            return new APICallResult<ValvaRiaDbConnectionInfo>(false, "Unknown error, trying to get meta database connection info");
        }

        /// <summary>
        /// Suche nach einer Meta-Datenbank zu einer Data-Datenbank.
        /// </summary>
        /// <remarks>
        /// Diese kann aber manchmal schief gehen, wenn die Projektdatenbanken umbenannt wurden (teilweise ohne Pfade mitzuführen).
        /// In dem Fall wird die falsche Meta-Datenbank verlinkt. 
        /// </remarks>
        public APICallResult<ValvaRiaDbConnectionInfo> TryToFindAndUpdateValidMetaConnectionInfo()
        {
            // Unlike GetMetaConnectionInfo, this writes to the project database when it finds a
            // candidate. A missing record, no candidate and a failed update all end up as the same
            // failure.
            var connectionInfo = MetaFinder.FindAndUpdateClosestMetaDatabase(ConnectionInfo);
            if (connectionInfo != null)
            {
                return new APICallResult<ValvaRiaDbConnectionInfo>(true, connectionInfo);
            }
            return new APICallResult<ValvaRiaDbConnectionInfo>(false, "Unknown error, trying to get meta database connection info");
        }
    }
}
