/*
 * Opens the project API on the SQLite file and reads the stored meta link, exiting with 0 if its
 * Datasource names an existing file. Otherwise it asks the API to find and store a valid link,
 * exiting with 0 only if that succeeds. The demo project stores a link to a folder outside its own
 * and puts Demo_Meta.db beside Demo.db.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using ValvaRia.API.Data.ProjectDatabase;
using ValvaRia.API.Shared;

// Reads a SQLite project database's link to its meta database and repairs it when it points nowhere.
// Usage: dotnet run --project examples/ProjectDatabaseExample [project.db]
// Without an argument it makes a demo project in a temporary folder whose link points to a moved file.
var projectPath = args.Length > 0 ? Path.GetFullPath(args[0]) : MakeDemoProject();

// A file the API does not accept ends with exit code 1.
if (!ValvaRiaAPIDataProjectDatabase.GetApi(new ValvaRiaDbConnectionInfo("Data Source=" + projectPath)).IsSuccess(out var api))
{
    Console.WriteLine(projectPath + " is not a project database.");
    return 1;
}

// A failed read leaves stored null, which falls through to the repair.
api.GetMetaConnectionInfo().IsSuccess(out var stored);
Console.WriteLine("Stored meta link: " + stored?.Datasource);
if (stored != null && File.Exists(stored.Datasource))
{
    Console.WriteLine("The link is valid.");
    return 0;
}

var repaired = api.TryToFindAndUpdateValidMetaConnectionInfo();
Console.WriteLine(repaired.IsSuccess(out var found) ? "Repaired meta link: " + found.Datasource : "No meta database found beside the project.");
return repaired.Success ? 0 : 1;

static string MakeDemoProject()
{
    var folder = Directory.CreateTempSubdirectory("valvaria-demo-").FullName;
    var project = Path.Combine(folder, "Demo.db");
    using (var connection = new SqliteConnection("Data Source=" + project))
    {
        connection.Open();
        var command = connection.CreateCommand();
        // The row keeps its link in the PRJ_Meta columns: type SQLITE, folder /old/location and
        // file Old_Meta.db, none of which is in the demo folder.
        command.CommandText =
            "CREATE TABLE PROJECT (PRJ_PK TEXT PRIMARY KEY, PRJ_MetaDatabaseType TEXT, PRJ_MetaAuthentication INTEGER, PRJ_MetaServerOrPath TEXT, " +
            "PRJ_MetaPort TEXT, PRJ_MetaService TEXT, PRJ_MetaDatabase TEXT, PRJ_MetaUser TEXT, PRJ_MetaPassword TEXT, PRJ_MetaEncrypted INTEGER);" +
            "INSERT INTO PROJECT (PRJ_PK, PRJ_MetaDatabaseType, PRJ_MetaServerOrPath, PRJ_MetaDatabase) VALUES ($pk, 'SQLITE', '/old/location', 'Old_Meta.db');";
        command.Parameters.AddWithValue("$pk", Guid.NewGuid().ToString());
        command.ExecuteNonQuery();
    }
    using (var meta = new SqliteConnection("Data Source=" + Path.Combine(folder, "Demo_Meta.db")))
    {
        meta.Open();
        var command = meta.CreateCommand();
        // The meta file needs only to exist beside the project; one table is enough for it.
        command.CommandText = "CREATE TABLE META_INFO (ID INTEGER)";
        command.ExecuteNonQuery();
    }
    Console.WriteLine("Demo project: " + project);
    return project;
}
