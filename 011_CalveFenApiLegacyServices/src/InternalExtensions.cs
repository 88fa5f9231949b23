/*
 * Helpers used by the database operations to resolve file references to full paths, to check
 * configuration and connection details before work starts, and to convert connection details into
 * the legacy connection type and its connection string. The CheckPrerequisites overloads report
 * failure as false plus an out exception instead of throwing, so the caller decides how to surface
 * it; allowNull lets an absent object pass while a present one is still fully checked.
 * ToLegacyConnectionInfo relies on ToConnectionString for the string it stores.
 */
using System;
using System.IO;
using System.Linq;
using static TORLATIX.Data.ConnectionInfo;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.LegacyServices
{
    internal static class InternalExtensions
    {
        /// <summary>
        /// Retrieves the file path for a specified file from the appropriate root folder using the provided file system
        /// provider.
        /// </summary>
        /// <remarks>This method determines the file path based on the <see cref="VxFileReference.RootFolder"/>
        /// property, which can indicate either a program files directory or an application data directory. If the root
        /// folder is neither <see cref="RootFolderType.ProgramFiles"/> nor <see cref="RootFolderType.AppData"/>, the
        /// method returns <see langword="null"/>.</remarks>
        /// <param name="fileSystemProvider">The file system provider used to access and manage files across different root folders.</param>
        /// <param name="fileRequest">The file reference containing the relative path, file name, and root folder information.</param>
        /// <returns>The full file path if the file exists in the specified root folder; otherwise, <see langword="null"/>.</returns>
        public static string? GetFilePath(this IApiFileSystemProvider fileSystemProvider, VxFileReference fileRequest)
        {
            if (fileSystemProvider == null)
            {
                throw new ArgumentNullException(nameof(fileSystemProvider));
            }
            if (fileRequest == null)
            {
                throw new ArgumentNullException(nameof(fileRequest));
            }
            // RootFolderType.Program selects the program files lookup; AppData selects the
            // application data lookup.
            if (fileRequest.RootFolder == RootFolderType.Program)
            {
                // The null-conditional turns a null result list into a null path, and only the
                // first entry's fullName is used.
                return fileSystemProvider.GetProgramFiles(
                    fileRequest.RelativePath, fileRequest.FileName,
                    false)?.FirstOrDefault().fullName;
            }
            if (fileRequest.RootFolder == RootFolderType.AppData)
            {
                return fileSystemProvider.
                    GetAppDataFiles(fileRequest.RelativePath, fileRequest.FileName,
                    false)?.FirstOrDefault().fullName;
            }
            // Any other root folder value ends here; CheckPrerequisites then reports an empty path
            // and InitializeUniDataProviderEnvironment skips loading.
            return null;
        }

        /// <summary>
        /// Checks run in a fixed order, definitions before schema indexes and path before
        /// existence, and the first failure sets exception and returns false. For example, a null
        /// config with allowNull false yields ArgumentNullException, while with allowNull true it
        /// returns true without touching the file system.
        /// </summary>
        public static bool CheckPrerequisites(this UniDataProviderConfig uniDataProviderConfig,
            IApiFileSystemProvider fileSystemProvider, bool allowNull, out Exception? exception)
        {
            exception = null;
            if (uniDataProviderConfig == null && !allowNull)
            {
                exception = new ArgumentNullException(nameof(uniDataProviderConfig), "UniDataProviderConfig cannot be null.");
                return false;
            }
            if (uniDataProviderConfig != null)
            {
                // Database files should exist.
                string? dbDefinitionsFilePath = fileSystemProvider.
                    GetFilePath(uniDataProviderConfig.DbDefinitionsFile);
                string? schemaIndexesFilePath = fileSystemProvider.
                    GetFilePath(uniDataProviderConfig.SchemaIndexesFile);
                if (string.IsNullOrWhiteSpace(dbDefinitionsFilePath))
                {
                    exception = new ArgumentException("DbDefinitionsFilePath cannot be null or empty.",
                        nameof(uniDataProviderConfig));
                    return false;
                }
                if (!File.Exists(dbDefinitionsFilePath))
                {
                    // The message shows the config's file reference, while the resolved path is
                    // passed as the exception's file name.
                    exception = new FileNotFoundException("The DbDefinitions file was not found at the specified path: " +
                        $"{uniDataProviderConfig.DbDefinitionsFile}", dbDefinitionsFilePath);
                    return false;
                }
                if (string.IsNullOrWhiteSpace(schemaIndexesFilePath))
                {
                    exception = new ArgumentException(
                        "SchemaIndexesFilePath cannot be null or empty.", nameof(uniDataProviderConfig));
                    return false;
                }
                if (!File.Exists(schemaIndexesFilePath))
                {
                    exception = new FileNotFoundException(
                        $"The SchemaIndexes file was not found at the specified path: {uniDataProviderConfig.SchemaIndexesFile}",
                        schemaIndexesFilePath);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Basic validation is left to IsValid; only SQLite adds a file system check, and it tests
        /// the folder rather than the file, so a database that does not exist yet still passes.
        /// </summary>
        public static bool CheckPrerequisites(this DataConnectionInfo dbConnectionInfo, bool allowNull, out Exception? exception)
        {
            exception = null;
            if (dbConnectionInfo == null && !allowNull)
            {
                exception = new ArgumentNullException(nameof(dbConnectionInfo),
                    "Database connection info cannot be null.");
                return false;
            }
            if (dbConnectionInfo != null)
            {
                if (!dbConnectionInfo.IsValid(out string? validationError))
                {
                    exception = new ArgumentException($"Database connection info is not valid: {validationError}",
                        nameof(dbConnectionInfo));
                    return false;
                }
                // The database file path should exist for SQLite else return error.
                if (dbConnectionInfo.DatabaseType == DatabaseType.SQLite)
                {
                    string? dbFilePath = dbConnectionInfo.GetDbFilePath();
                    // GetDirectoryName gives an empty string for a bare name such as db.sqlite and
                    // null for a null path, and Directory.Exists is false for both, so those cases
                    // fail here too.
                    if (!Directory.Exists(Path.GetDirectoryName(dbFilePath)))
                    {
                        exception = new DirectoryNotFoundException(
                            "The directory for the SQLite database file does not exist: " + Path.GetDirectoryName(dbFilePath));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// SQLite maps to the legacy SQLite type and every other type to MSSQLServer; null input
        /// gives null.
        /// </summary>
        public static TORLATIX.Data.ConnectionInfo? ToLegacyConnectionInfo(this DataConnectionInfo? dbConnectionInfo)
        {
            if (dbConnectionInfo != null)
            {
                // ConnectionString is null when the type is neither SQLite nor SqlServer, because
                // ToConnectionString returns null for those.
                return new TORLATIX.Data.ConnectionInfo((dbConnectionInfo.DatabaseType == DatabaseType.SQLite) ?
                    TORLATIX.Data.DatabaseType.SQLite : TORLATIX.Data.DatabaseType.MSSQLServer)
                {
                    ConnectionString = dbConnectionInfo.ToConnectionString()
                };
            }
            return null;
        }

        /// <summary>
        /// Returns null for null input and for any database type other than SQLite and SqlServer.
        /// </summary>
        public static string? ToConnectionString(this DataConnectionInfo? dbConnectionInfo)
        {
            if (dbConnectionInfo != null)
            {
                if (dbConnectionInfo.DatabaseType == DatabaseType.SQLite)
                {
                    string? dbFilePath = dbConnectionInfo.GetDbFilePath();
                    // Build the legacy SQLite connection string
                    return $"Data Source=\"{dbFilePath}\";Version=3;BinaryGuid=False;UseUTF16Encoding=True;BusyTimeout=2500;";
                }
                else if (dbConnectionInfo.DatabaseType == DatabaseType.SqlServer)
                {
                    // Legacy SQL Server connection string format.
                    return $"Data Source={EscapeConnectionValue(dbConnectionInfo.Datasource)};Initial Catalog={EscapeConnectionValue(dbConnectionInfo.DatabaseName)};Pooling=True;MultipleActiveResultSets=True;Connect Timeout=30;" +
                        (dbConnectionInfo.UseIntegratedSecurity ?
                            "Integrated Security=True;" :
                            "Integrated Security=False;" +
                            $"User ID={EscapeConnectionValue(dbConnectionInfo.UserName)};Password={EscapeConnectionValue(dbConnectionInfo.Password)};");
                }
            }
            return null;
        }
    }
}
