/*
 * Locates a meta database next to a project database, writes its location back into the project's
 * meta record, and returns a connection for it. The entry point reads the stored record and
 * branches on its type. For SQL Server it probes a catalog named after the project catalog plus
 * "_Meta", and for SQLite it searches the project file's directory. Both branches change the
 * record in memory, save it with the project provider's Update, and build the result from the
 * project connection string with only the catalog or file swapped. A miss or a failed update
 * returns null.
 */
using System;
using ValvaRia.API.Data.DataModel;
using System.Data.Common;
using ValvaRia.API.Data.DataAccess;
using System.IO;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.ProjectDatabase.Helpers
{
    class MetaFinder
    {
        public static ValvaRiaDbConnectionInfo FindAndUpdateClosestMetaDatabase(ValvaRiaDbConnectionInfo projectConnectionInfo)
        {
            var projectDataMetaInfo = ConnectionExecutionHelper.GetProjectDataMetaInfo(projectConnectionInfo.ValvaRiaDataProvider);
            // Without a stored meta record there is no type to branch on, and no row to update.
            if (projectDataMetaInfo == null)
            {
                return null;
            }
            if (projectDataMetaInfo.PRJ_MetaDatabaseType == "MSSQL")
            {
                return FindAndUpdateClosestMetaDatabaseSqlServer(projectConnectionInfo.ValvaRiaDataProvider, projectDataMetaInfo);
            }

            return FindAndUpdateClosestMetaDatabaseSQLite(projectConnectionInfo.ValvaRiaDataProvider, projectDataMetaInfo);
        }



        private static ValvaRiaDbConnectionInfo FindAndUpdateClosestMetaDatabaseSqlServer(IValvaRiaDataProvider projectDbProvider, ProjectData projectDataMetaInfo)
        {
            var dataConnectionStringBuilder = new DbConnectionStringBuilder() { ConnectionString = projectDbProvider.ConnectionString };

            var projectDbPropertyFound = true;
            var projectDbCatalogKeyword = "Initial Catalog";
            // Builders look up keywords without regard to case, and the keyword that matched is
            // kept so the same key is overwritten later.
            var projectDbCatalogKeywordFound = dataConnectionStringBuilder.TryGetValue(projectDbCatalogKeyword, out object projectDbCatalog);
            if (!projectDbCatalogKeywordFound)
            {
                projectDbCatalogKeyword = "Database";
                projectDbCatalogKeywordFound = dataConnectionStringBuilder.TryGetValue(projectDbCatalogKeyword, out projectDbCatalog);
                if (!projectDbCatalogKeywordFound)
                {
                    projectDbPropertyFound = false;
                }
            }

            if (projectDbPropertyFound)
            {
                var databaseName = Convert.ToString(projectDbCatalog);
                // For example, catalog "Proj" is probed as "Proj_Meta".
                var metaDatabaseName = databaseName + "_Meta";
                var metaDbConnectionString = projectDbProvider.CloneWithDifferentDatabaseName(metaDatabaseName);
                // The record is only touched once the candidate catalog actually accepts a
                // connection; otherwise the method falls through to null.
                if (metaDbConnectionString.IsConnectable().IsSuccess(out bool isSuccess) && isSuccess)
                {
                    //Found the MetaDatabase!
                    dataConnectionStringBuilder[projectDbCatalogKeyword] = metaDatabaseName;

                   metaDbConnectionString.GetConnectionInfo().IsSuccess(out ValvaRiaDbConnectionInfo metaDbConnectionInfo);

                    // With a backslash in the data source, server and service are both derived
                    // from it with the SubstringAPI helpers; without one, the whole value is the
                    // server and the service is cleared.
                    projectDataMetaInfo.PRJ_MetaServerOrPath = metaDbConnectionInfo.Datasource.Contains("\\") ?
                        metaDbConnectionInfo.Datasource.SubstringAPITill("\\") :
                        metaDbConnectionInfo.Datasource;
                    projectDataMetaInfo.PRJ_MetaService = metaDbConnectionInfo.Datasource.Contains("\\") ?
                        metaDbConnectionInfo.Datasource.SubstringAPIFrom("\\") :
                        null;
                    projectDataMetaInfo.PRJ_MetaDatabaseType = "MSSQL";
                    // These codes match the reader in ConnectionExecutionHelper, where 1 means
                    // integrated login and any other value means user and password.
                    projectDataMetaInfo.PRJ_MetaAuthentication = metaDbConnectionInfo.UseIntegratedSecurity ?
                        1 :
                        2;
                    if (metaDbConnectionInfo.UseIntegratedSecurity)
                    {
                        // Integrated login needs no stored credentials, so they are cleared and
                        // the encrypted flag is reset.
                        projectDataMetaInfo.PRJ_MetaUser = null;
                        projectDataMetaInfo.PRJ_MetaPassword = null;
                        projectDataMetaInfo.PRJ_MetaEncrypted = false;
                    }
                    else
                    {
                        projectDataMetaInfo.PRJ_MetaUser = metaDbConnectionInfo.UserName;
                        // The existing encrypted flag is kept, and the new password is stored in
                        // that same form so the reader's decryption still matches.
                        if (projectDataMetaInfo.PRJ_MetaEncrypted == true)
                        {
                            projectDataMetaInfo.PRJ_MetaPassword = ValvaRiaAPIShared.EncryptDbAuthentication(metaDbConnectionInfo.Password);
                        }
                        else
                        {
                            projectDataMetaInfo.PRJ_MetaPassword = metaDbConnectionInfo.Password;
                        }
                    }
                    projectDataMetaInfo.PRJ_MetaDatabase = metaDbConnectionInfo.DatabaseName;

                    // The record has already been changed in memory at this point; only a reported
                    // true from Update returns a connection.
                    if (projectDbProvider.Update(projectDataMetaInfo).IsSuccess(out bool updated) && updated)
                    {
                        // The result is the project connection string with just the catalog
                        // replaced, so the server and login come from the project connection.
                        return new ValvaRiaDbConnectionInfo(dataConnectionStringBuilder.ToString());
                    }

                    return null;
                }
            }

            return null;
        }


        private static ValvaRiaDbConnectionInfo FindAndUpdateClosestMetaDatabaseSQLite(IValvaRiaDataProvider projectDbProvider, ProjectData projectDataMetaInfo)
        {
            var dataConnectionStringBuilder = new DbConnectionStringBuilder() { ConnectionString = projectDbProvider.ConnectionString };

            if (dataConnectionStringBuilder.TryGetValue("Data source", out object dataSource))
            {
                // A data source value that is not a string is treated as not found.
                if (dataSource is string dataSourceAsString)
                {
                    // For example, "dir/Proj.db" splits into "dir", ".db" and "Proj".
                    var directory = Path.GetDirectoryName(dataSourceAsString);
                    var extension = Path.GetExtension(dataSourceAsString);
                    var nameWithoutExtension = Path.GetFileNameWithoutExtension(dataSourceAsString);

                    if (TryToFindSQLiteMetaDatabase(directory, nameWithoutExtension, extension, out string foundMetaDatabasePath))
                    {
                        dataConnectionStringBuilder["Data source"] = foundMetaDatabasePath;

                        // Directory and file name are stored separately, which is the reverse of
                        // the Path.Combine in ConnectionExecutionHelper's SQLite builder.
                        projectDataMetaInfo.PRJ_MetaServerOrPath = Path.GetDirectoryName(foundMetaDatabasePath);
                        projectDataMetaInfo.PRJ_MetaDatabase = Path.GetFileName(foundMetaDatabasePath);

                        if (projectDbProvider.Update(projectDataMetaInfo).IsSuccess(out bool updated) && updated)
                        {
                            return new ValvaRiaDbConnectionInfo(dataConnectionStringBuilder.ToString());
                        }
                        return null;
                    }
                }
            }
            return null;
        }

        private static bool TryToFindSQLiteMetaDatabase(string projectDirectory, string projectDbFileNameWithoutExt, string extension, out string metaDbFile)
        {
            metaDbFile = null;

            // The exact match is tried first, for example "dir/Proj_Meta.db" for project file
            // "dir/Proj.db".
            var singleFileName = Path.Combine(projectDirectory, projectDbFileNameWithoutExt + "_Meta" + extension);
            if (File.Exists(singleFileName))
            {
                metaDbFile = singleFileName;
                return true;
            }

            // The fallback accepts any file ending in "_Meta" with the same extension.
            // Directory.GetFiles does not guarantee an order, so with several matches the first
            // one returned is taken.
            var filesInDirectory = Directory.GetFiles(
               Path.Combine(projectDirectory, ""),
               "*_Meta" + extension);
            if (filesInDirectory.Length >= 1)
            {
                metaDbFile = filesInDirectory[0];
                return true;
            }

            return false;
        }
    }
}
