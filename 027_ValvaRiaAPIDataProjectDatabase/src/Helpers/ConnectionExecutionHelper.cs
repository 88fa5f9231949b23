/*
 * Builds a connection string for a project's meta database from the meta record stored in the
 * project database. GetProjectMetaInfo reads the first such record through GetData and returns
 * null if there is none. It uses the SQL Server builder only when the stored type is exactly
 * "MSSQL", and the SQLite builder for every other value, including null. The SQL Server builder
 * joins server, instance and port into one data source and picks integrated or user/password
 * login.
 */
using ValvaRia.API.Data.DataModel;
using ValvaRia.API.Data.DataQuery;
using ValvaRia.API.Data.DataSet;
using ValvaRia.API.Shared;
using System.Data.Common;
using System.IO;
using System.Linq;
using ValvaRia.API.Data.DataAccess;

namespace ValvaRia.API.Data.ProjectDatabase.Helpers
{
    class ConnectionExecutionHelper
    {
        public static ValvaRiaDbConnectionInfo GetProjectMetaInfo(IValvaRiaDataProvider provider)
        {
            var projectMetaData = GetProjectDataMetaInfo(provider);
            // Null covers both an empty result, through FirstOrDefault, and a null data set from
            // GetData.
            if (projectMetaData == null)
            {
                return null;
            }

            if (projectMetaData.PRJ_MetaDatabaseType != "MSSQL")
            {
                return CreateSQLiteConnectionInfo(projectMetaData);
            }
            return CreateSqlServerConnectionInfo(projectMetaData);
        }

        public static ProjectData GetProjectDataMetaInfo(IValvaRiaDataProvider provider)
        {
            var query = ProjectData.CreateQueryForMetaDbData();
            return GetData<ProjectData>(provider, query)?.FirstOrDefault();
        }

        private static ValvaRiaDbConnectionInfo CreateSQLiteConnectionInfo(ProjectData projectMetaData)
        {
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            // Joins the stored directory and file name, with null parts replaced by empty strings;
            // MetaFinder's SQLite branch stores exactly these two halves.
            csb.Add("Data source", Path.Combine((projectMetaData.PRJ_MetaServerOrPath) ?? string.Empty, (projectMetaData.PRJ_MetaDatabase ?? string.Empty)));
            return new ValvaRiaDbConnectionInfo(csb.ToString());
        }

        private static ValvaRiaDbConnectionInfo CreateSqlServerConnectionInfo(ProjectData projectMetaData)
        {
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();

            // Leading and trailing backslashes are stripped before the instance is added, so
            // "\srv\" and "inst" give "srv\inst" rather than a doubled separator.
            var dataSource = projectMetaData.PRJ_MetaServerOrPath.Trim('\\');
            if (!string.IsNullOrEmpty(projectMetaData.PRJ_MetaService))
            {
                dataSource = dataSource + "\\" + projectMetaData.PRJ_MetaService;
            }
            if (!string.IsNullOrEmpty(projectMetaData.PRJ_MetaPort))
            {
                // The port is appended after the instance name, for example "srv\inst,1433".
                dataSource = dataSource + "," + projectMetaData.PRJ_MetaPort;
            }
            var catalog = projectMetaData.PRJ_MetaDatabase;

            csb.Add("Data source", dataSource);
            csb.Add("Initial Catalog", catalog);


            // Only the value 1 selects integrated login; any other value, including the 2 that
            // MetaFinder writes, uses the stored user and password.
            if (projectMetaData.PRJ_MetaAuthentication == 1)
            {
                csb.Add("Trusted_Connection", "Yes");
            }
            else
            {
                // The password is decrypted only when the flag is exactly true; false or an unset
                // value passes it through unchanged.
                var pwd = projectMetaData.PRJ_MetaEncrypted == true ?
               ValvaRiaAPIShared.DecryptDbAuthentication(projectMetaData.PRJ_MetaPassword) :
               projectMetaData.PRJ_MetaPassword;
                csb.Add("User ID", projectMetaData.PRJ_MetaUser);
                csb.Add("Password", pwd);
            }

            return new ValvaRiaDbConnectionInfo(csb.ToString());
        }

        public static ValvaRiaDataSet<T> GetData<T>(IValvaRiaDataProvider provider, ValvaRiaQuery query) where T : ValvaRiaDataRow
        {
            // The success flag from IsSuccess is ignored, and the out value is returned either
            // way, so callers test the result for null.
            provider.ExecuteQuery<T>(query).IsSuccess(out ValvaRiaDataSet<T> dataSet);
            return dataSet;
        }
    }
}
