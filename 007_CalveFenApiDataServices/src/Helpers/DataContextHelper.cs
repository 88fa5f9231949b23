using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using CalveFen.Api.DataServices.Helpers.Interfaces;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Data;
using CalveFen.Data.DataProvider.Legacy;
using CalveFen.Data.DataProvider.Legacy.Model;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Abstracts;

using Enum = System.Enum;

namespace CalveFen.Api.DataServices.Helpers;

/// <summary>
/// Builds data contexts over the legacy data provider from per-request connection info for the
/// project, project metadata and global metadata databases.
/// </summary>
internal class DataContextHelper : IDataContextHelper
{
    /// <summary>
    /// Creates a data context instance.
    /// </summary>
    public IWCv2DataContext CreateDataContext(
        DataConnectionInfo projectDbConnectionInfo,
        DataConnectionInfo projectMetaDbConnectionInfo,
        DataConnectionInfo globalMetaDbConnectionInfo,
        ILogger logger)
    {
        // The project and project metadata connections are required; their DatabaseType decides
        // between a local SQLite file and SQL Server.
        var userOptions = BuildDbContextOptions<WcUserContext>(projectDbConnectionInfo);
        var projectMetaOptions = BuildDbContextOptions<WcMetaContext>(projectMetaDbConnectionInfo);

        // When there is no global metadata data source, empty options with no configured provider
        // are passed instead of building a connection. A null connection info falls into this same
        // branch through the null-conditional access.
        var globalMetaOptions = string.IsNullOrEmpty(globalMetaDbConnectionInfo?.Datasource) ?
            new DbContextOptions<WcMetaContext>() :
            BuildDbContextOptions<WcMetaContext>(globalMetaDbConnectionInfo);

        return new WCv2DataContext(
            new LegacyDataProvider(userOptions, projectMetaOptions, globalMetaOptions, logger), new WCv2DataFactory());
    }

    /// <summary>
    /// Gets the data set instance by the requested item type.
    /// </summary>
    /// <typeparam name="T">Generic type of the requested item type.</typeparam>
    public IWCv2DataSet<T> GetDataSet<T>(
        DataConnectionInfo projectDbConnectionInfo,
        DataConnectionInfo projectMetaDbConnectionInfo,
        DataConnectionInfo globalMetaDbConnectionInfo,
        ILogger logger)
        where T : DataModelBase, new()
    {
        // The context made here is not returned to the caller, only the data set taken from it.
        var ctx = CreateDataContext(projectDbConnectionInfo, projectMetaDbConnectionInfo, globalMetaDbConnectionInfo,
            logger);
        return ctx.GetDataSet<T>();
    }

    /// <summary>
    /// Builds the db context options with the provided data connection info.
    /// </summary>
    /// <typeparam name="T">Generic type of the db context.</typeparam>
    /// <param name="dataConnectionInfo">The data connection info.</param>
    /// <returns>Returns the created DbContextOptions instance.</returns>
    private static DbContextOptions<T> BuildDbContextOptions<T>(DataConnectionInfo dataConnectionInfo)
        where T : DbContext
    {
        // For SQLite only the file path is used; the server, database and credential fields are
        // ignored.
        if (dataConnectionInfo.DatabaseType == FeatureInterfaces.Types.DatabaseType.SQLite)
        {
            return LegacyDataProvider.GetContextOptionsSqlite<T>(dataConnectionInfo.GetDbFilePath());
        }

        // Credentials are passed along with the integrated-security flag, so the same call serves
        // both Windows login and SQL login.
        return LegacyDataProvider.GetContextOptionsSqlServer<T>(dataConnectionInfo.Datasource,
            dataConnectionInfo.DatabaseName, dataConnectionInfo.UseIntegratedSecurity, true,
            dataConnectionInfo.UserName, dataConnectionInfo.Password);
    }
}
