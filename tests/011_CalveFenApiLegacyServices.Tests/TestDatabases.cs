/*
 * Helpers shared by the service tests. They point at schema and configuration files under the
 * program's MetaResources folder and describe a SQLite file as a folder plus a file name. They
 * also create a database through the service, failing the test at once if that goes wrong, and run
 * single SQL statements against the file.
 */
using System.Data.SQLite;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using Xunit;

namespace CalveFen.Api.LegacyServices.Tests;

/// <summary>
/// Creates SQLite databases through the DatabaseService create job from the shipped schemas
/// (program folder MetaResources/).
/// </summary>
public static class TestDatabases
{
    public const string ProjectSchema = "ProjectDatabase.csdl";
    public const string MetaSchema = "MetaDatabase.csdl";

    /// <summary>
    /// Config builds a new object on every call, so one test can change its request without
    /// touching another's.
    /// </summary>
    public static UniDataProviderConfig Config() => new()
    {
        DbDefinitionsFile = VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, "UniDbDefinitions.xml"),
        SchemaIndexesFile = VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, "Schemas", "SchemaIndexes.xml")
    };

    public static VxFileReference Schema(string fileName) =>
        VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, "Schemas", fileName);

    /// <summary>
    /// Datasource takes the folder and DatabaseName the file name; Scalar later reaches the file
    /// through info.GetDbFilePath().
    /// </summary>
    public static DataConnectionInfo Sqlite(string folder, string fileName) =>
        new() { DatabaseType = DatabaseType.SQLite, Datasource = folder, DatabaseName = fileName };

    public static async Task<DataConnectionInfo> CreateAsync(IApiDatabaseService service, string folder, string fileName, string schema)
    {
        var info = Sqlite(folder, fileName);
        var response = await service.CreateAsync(new DatabaseCreateRequest
        {
            DbConnectionInfo = info, SchemaCsdlFile = Schema(schema), UniDataProviderConfig = Config()
        });
        // Asserting here, with the service's message, stops the caller from running checks against
        // a database that was never made.
        Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
        return info;
    }

    /// <summary>
    /// Opens and disposes a connection for each statement, so no connection stays open between a
    /// test's steps. ExecuteScalar returns the first column of the first row, or null when there is
    /// no row.
    /// </summary>
    public static object? Scalar(DataConnectionInfo info, string sql)
    {
        using var connection = new SQLiteConnection($"Data Source={info.GetDbFilePath()}");
        connection.Open();
        using var command = new SQLiteCommand(sql, connection);
        return command.ExecuteScalar();
    }
}
