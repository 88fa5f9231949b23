// Merges two SQLite projects into a new one and prints the row counts of the result.
// Usage: dotnet run --project examples/MergerExample [folder]   (default: a new temp folder)
using Dapper;
using Valvaria.Merger;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxSqLite;

// A given folder is made absolute; otherwise each run gets a fresh temporary folder.
var folder = args.Length > 0 ? Path.GetFullPath(args[0]) : Directory.CreateTempSubdirectory("merger-example").FullName;
var provider = new VxProjectProvider(new VxSqliteProjectProvider());
var merger = new ProjectMerger();
merger.AddProvider(provider);

// Each project lives at folder/name/DB/name.db3, for example folder/ProjectA/DB/ProjectA.db3; the
// DB folder is created first.
LocalDatabaseAddress Address(string name)
{
    var dbFolder = Path.Combine(folder, name, "DB");
    Directory.CreateDirectory(dbFolder);
    return new LocalDatabaseAddress(DatabaseType.SQLite, Path.Combine(dbFolder, name + ".db3"));
}

IValvariaProject CreateProject(string name, params string[] sectionKeys)
{
    var project = provider.Create(Address(name), null);
    using var connection = project.UserDatabase.CreateConnection();
    var projectId = Guid.NewGuid();
    // There is one PROJECT row per database, and every SECTION row inserted below points to its
    // PK.
    connection.Execute("INSERT INTO PROJECT (PRJ_PK, PRJ_Key) VALUES (@projectId, @name)", new { projectId, name });
    foreach (var key in sectionKeys)
    {
        connection.Execute("INSERT INTO SECTION (OBJ_PK, OBJ_Project_FK, OBJ_Key, OBJ_Type) VALUES (@id, @projectId, @key, 'SEC')",
            new { id = Guid.NewGuid(), projectId, key });
    }

    return project;
}

var target = CreateProject("ProjectA", "A-1", "A-2");
var source = CreateProject("ProjectB", "B-1");
// ProjectA is the target and ProjectB the only source. The result goes to a new project named
// Merged, and the Temp address serves as the temporary database.
var configuration = new MergerConfiguration(
    Address("Temp"),
    new NewProjectConfiguration("Merged", Path.Combine(folder, "Merged"), Address("Merged"), MergerTarget.NewProject),
    new MergerOptions(),
    target,
    [source],
    new LogContext("example"));

var progress = new MergerProgress((text, percent) => Console.WriteLine($"{percent,3}% {text}"));
var merged = await merger.MergeProjectsAsync(configuration, progress, CancellationToken.None);
// The temporary database is removed only after the merge has returned.
merger.RemoveTemporaryDatabase(configuration);

using (var connection = merged.UserDatabase.CreateConnection())
{
    foreach (var table in new[] { "PROJECT", "SECTION" })
    {
        // COUNT(*) is read as a long, once for each of the two table names in the array.
        Console.WriteLine($"{table}: {connection.ExecuteScalar<long>($"SELECT COUNT(*) FROM {table}")} row(s)");
    }
}

Console.WriteLine($"Merged project: {merged.UserDatabase.Address.FullName}");
