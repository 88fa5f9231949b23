/*
 * Runs one request of each kind against a server the client starts, in dependency order. Both
 * databases must exist before the equipment row is written into the meta one. Both connection
 * infos are then reused to register the project and to read the equipment back. A failed start,
 * create or write prints the reason and returns 1. The client is disposed in the finally block on
 * every path, including those early returns.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Rpc.ClientNet48;

namespace RpcClientExample
{
    /// <summary>
    /// Starts the RPC client, which starts the RPC server from CalveFen.Rpc.Server/ below this program,
    /// then creates a project database, registers and lists the project, and reads the database's
    /// equipment back through the service proxies.
    /// </summary>
    internal static class Program
    {
        private static async Task<int> Main()
        {
            // A private HOME, which the server it starts inherits together with the URL state file below it,
            // and a data root below it, which the client hands to that server (it puts its defaults there).
            string home = Path.Combine(Path.GetTempPath(), "rpc-client-example");
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
            TORLATIX.Core.LOGIC.V9DataStructure.RootFolder = Path.Combine(home, "TORLATIX");

            // The sink is set before Instance is taken, so start-up messages already reach the
            // console with their prefixes.
            ValvaRiaRpcClient.UseDiagnosticsSink(m => Console.WriteLine("[rpc] " + m), m => Console.WriteLine("[rpc warning] " + m));
            ValvaRiaRpcClient client = ValvaRiaRpcClient.Instance;
            try
            {
                // A failed start returns 1 with the exception printed; the finally block still
                // disposes the client.
                if (!client.TryStart(out Exception startError))
                {
                    Console.WriteLine("RPC client did not start: " + startError);
                    return 1;
                }
                Console.WriteLine("Connected to " + ValvaRiaRpcClient.PublishedServerUrl);

                // A folder of its own per run: a server left running from an earlier run still holds that run's files open.
                string folder = Path.Combine(home, "db", DateTime.Now.ToString("yyyyMMdd-HHmmss-fff"));
                // The timestamp goes down to milliseconds, so runs started a second apart never
                // share a folder.
                Directory.CreateDirectory(folder);
                DataConnectionInfo project = await CreateSqliteAsync(client, folder, "project.db3", "ProjectDatabase.csdl");
                // The meta database is created only once the project database exists; a null from
                // either step ends the run with 1.
                DataConnectionInfo meta = project == null ? null : await CreateSqliteAsync(client, folder, "meta.db3", "MetaDatabase.csdl");
                if (meta == null)
                {
                    return 1;
                }
                // The key is a new GUID in D format (hyphenated) built into the SQL text, and the
                // row goes into the meta database, not the project one.
                DatabaseWriteResponse written = await client.GetServiceClient<IApiDatabaseWriterService>().WriteAsync(new DatabaseWriteRequest
                {
                    Connection = meta,
                    Statements = { "INSERT INTO EQUIPMENT (EQ_PK, EQ_Key, EQ_Type, EQ_Brand) VALUES ('" + Guid.NewGuid().ToString("D") + "', 'CAM-1', 'CAM', 'Example')" }
                });
                Console.WriteLine("Wrote the equipment row to " + Path.Combine(folder, "meta.db3") + ": " + (written.ApiCall.IsSuccess ? "ok" : written.ApiCall.Message));
                if (!written.ApiCall.IsSuccess)
                {
                    return 1;
                }

                IApiProjectService projects = client.GetProjectService();
                // The register response is not checked. The fixed ProjectId and repository name
                // are the same on every run, and the listing below filters on that repository.
                await projects.RegisterProjectOpenAsync(new ProjectRegisterOpenRequest
                {
                    ProjectItem = new ProjectItem { ProjectId = new Guid("5d1c3a52-0c57-4a0e-9a51-6f0a3b9e2c01"), ProjectName = "Example project", Repository = "rpc-client-example", DbConnectionInfo = project, MetaDbConnectionInfo = meta }
                });
                ProjectGetListResponse list = await projects.GetProjectItemsAsync(new ProjectGetListRequest { Repository = "rpc-client-example" });
                Console.WriteLine("Project items: " + list.ProjectItems.Count);
                foreach (ProjectItem item in list.ProjectItems)
                {
                    Console.WriteLine("  " + item.ProjectName + " (" + item.ProjectId + "), opened " + item.AmountOfTimesOpened + " time(s)");
                }

                // Both connection infos go in, and EQ_Brand is the only property named.
                var request = new DataGetViewItemsRequest { ProjectDbConnectionInfo = project, ProjectMetaDbConnectionInfo = meta, PropertyNames = new[] { "EQ_Brand" } };
                int count = 0;
                // Items arrive in batches as an async stream, and count sums over every batch.
                await foreach (DataGetProjectEquipmentViewItemsResponse batch in client.GetDataService().ProjectEquipmentViewItemsAsync(request))
                {
                    foreach (var equipment in batch.Items)
                    {
                        Console.WriteLine("  equipment " + equipment.Name);
                        count++;
                    }
                }
                Console.WriteLine("Equipment read from the database: " + count);
                return 0;
            }
            finally
            {
                client.Dispose();
            }
        }

        private static async Task<DataConnectionInfo> CreateSqliteAsync(ValvaRiaRpcClient client, string folder, string fileName, string schema)
        {
            // Datasource is the folder and DatabaseName the file within it, so the new file is
            // folder/fileName.
            var info = new DataConnectionInfo { DatabaseType = DatabaseType.SQLite, Datasource = folder, DatabaseName = fileName };
            // The schema comes from the Schemas folder of the program's MetaResources, together
            // with the index file beside it and the definitions file at the MetaResources root.
            DatabaseCreateResponse response = await client.GetDatabaseService().CreateAsync(new DatabaseCreateRequest
            {
                DbConnectionInfo = info,
                SchemaCsdlFile = VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, "Schemas", schema),
                UniDataProviderConfig = new UniDataProviderConfig
                {
                    DbDefinitionsFile = VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, "UniDbDefinitions.xml"),
                    SchemaIndexesFile = VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, "Schemas", "SchemaIndexes.xml")
                }
            });
            Console.WriteLine("Created " + fileName + ": " + (response.ApiCall.IsSuccess ? "ok" : response.ApiCall.Message));
            // On success the same info object is returned as the connection to the new file; on
            // failure the message has been printed and null is returned.
            return response.ApiCall.IsSuccess ? info : null;
        }
    }
}
