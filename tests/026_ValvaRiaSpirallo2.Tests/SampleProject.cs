/*
 * Builds the sample project the UI tests open. It deletes and recreates both SQLite databases
 * through the legacy EF contexts and adds one inspection on the fixed pipe holding two SPIR
 * measurements. It then lists the project as the only entry in ProjectList.json and writes the
 * startup file pointing at its folder. The fixed ProjectId and PipeId tie the list entry, the
 * inspection and the startup file together. Tests call Create before configuring services, so each
 * start reads the same data.
 */
using System.Text.Json;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Data.DataProvider.Legacy;
using CalveFen.Data.DataProvider.Legacy.Model;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Legacy.WCUSER;
using Microsoft.Extensions.Logging.Abstractions;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// A SQLite project (project and meta database from the legacy EF model) with one pipe and its
/// laser measurements, listed in the documents root's Common/Data/ProjectList.json, and the
/// startup file the main program writes for it.
/// </summary>
internal static class SampleProject
{
    /// <summary>
    /// Fixed keys, so the list, the inspection's section link and the startup file match on every
    /// run.
    /// </summary>
    public static readonly Guid ProjectId = new("6f1d8a52-3c57-4a8e-9d0e-1b2c3d4e5f60");
    public static readonly Guid PipeId = new("0a9b8c7d-6e5f-4a3b-2c1d-0e9f8a7b6c5d");
    /// <summary>
    /// The index decides status below: index 0 is processed, index 1 only recorded.
    /// </summary>
    public static readonly string[] MeasurementNames = ["LTP-001", "LTP-002"];

    public static void Create(string documentsRoot)
    {
        string folder = Path.Combine(documentsRoot, "Projects", "Sample");
        Directory.CreateDirectory(folder);
        string projectDb = Path.Combine(folder, "project.db3"), metaDb = Path.Combine(folder, "project_Meta.db3");
        // Removing old databases gives a fresh schema and keeps earlier runs from adding
        // measurements twice, which tests selecting with Single would reject.
        foreach (var file in new[] { projectDb, metaDb }) if (File.Exists(file)) File.Delete(file);

        // The meta database file backs both the second and the third context options.
        var provider = new LegacyDataProvider(
            LegacyDataProvider.GetContextOptionsSqlite<WcUserContext>(projectDb),
            LegacyDataProvider.GetContextOptionsSqlite<WcMetaContext>(metaDb),
            LegacyDataProvider.GetContextOptionsSqlite<WcMetaContext>(metaDb),
            NullLogger.Instance);
        // Forcing the lazy contexts creates both schemas before any entity is added.
        provider._wcProjectContextLazy.Value.Database.EnsureCreated();
        provider._wcProjectMetaContextLazy.Value.Database.EnsureCreated();

        var inspection = Guid.NewGuid();
        // The inspection's section key is PipeId, and each measurement points at the inspection.
        provider.AddLegacyEntities(new[] { new SECINSP { INS_PK = inspection, INS_Section_FK = PipeId } }, DataContextCategory.Project);
        provider.AddLegacyEntities(MeasurementNames.Select((name, i) => new SECMES
        {
            MES_PK = Guid.NewGuid(), MES_Name = name, MES_Type = "SPIR", MES_Inspection_FK = inspection,
            MES_Date = new DateTime(2025, 4, 9 + i),
            // The first one is processed (Executed), the second only recorded (Initialized).
            MES_Control = i == 0 ? 2 : 1
        }).ToArray(), DataContextCategory.Project);
        // Create is synchronous, so the save is awaited by blocking; both contexts are then
        // disposed so none lingers from setup.
        provider.SaveChangesLegacyAsync(DataContextCategory.Project).GetAwaiter().GetResult();
        provider._wcProjectContextLazy.Value.Dispose();
        provider._wcProjectMetaContextLazy.Value.Dispose();

        string listFolder = Path.Combine(documentsRoot, "Common", "Data");
        Directory.CreateDirectory(listFolder);
        // The list is overwritten with this single project; Datasource and DatabaseName together
        // locate each database file.
        File.WriteAllText(Path.Combine(listFolder, "ProjectList.json"), JsonSerializer.Serialize(new List<ProjectItem>
        {
            new()
            {
                ProjectId = ProjectId, ProjectName = "Sample", RootPath = folder,
                DbConnectionInfo = new DataConnectionInfo { DatabaseType = DatabaseType.SQLite, Datasource = folder, DatabaseName = "project.db3" },
                MetaDbConnectionInfo = new DataConnectionInfo { DatabaseType = DatabaseType.SQLite, Datasource = folder, DatabaseName = "project_Meta.db3" },
                DateAdded = DateTime.Now, DateLastOpened = DateTime.Now, AmountOfTimesOpened = 1
            }
        }));

        WriteStartupFile(documentsRoot, folder);
    }

    /// <summary>
    /// Writes spirallo_startup.json under ValvaRia.Spirallo2 in the documents root, naming the
    /// project, pipe and project folder; Contractor and Printing are written as empty objects.
    /// </summary>
    public static void WriteStartupFile(string documentsRoot, string projectPath)
    {
        string dir = Path.Combine(documentsRoot, "ValvaRia.Spirallo2");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "spirallo_startup.json"), JsonSerializer.Serialize(new
        {
            SpiralloApplication = new { ProjectPrimaryKey = ProjectId, PipePrimaryKey = PipeId, ProjectPath = projectPath, Unit = "m", MhStartName = "MH1", MhEndName = "MH2" },
            Contractor = new { },
            Printing = new { },
            VxConnectionPort = 47001
        }));
    }
}
