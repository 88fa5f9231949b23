/*
 * Runs the real client against server processes that it starts itself. Each test runs inside an
 * RpcEnvironment, which gives client and server a private HOME and data root and kills the servers
 * it saw start on Dispose. The tests cover starting and connecting, round trips through the data,
 * database, project, video grabber and device proxies, reconnecting after the server is killed,
 * and the server timing out once the client stops its heartbeat.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Device;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Api.FeatureInterfaces.Video;
using ValvaRia.VideoInterfaces;
using Xunit;

// The tests set process-wide environment variables (HOME, XDG_DATA_HOME) that the started server inherits.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalveFen.Rpc.ClientNet48.Tests
{
    public class ValvaRiaRpcClientTests
    {
        [Fact]
        public void TryStart_WithNoServerRunning_StartsTheServerAndConnects()
        {
            using (var environment = new RpcEnvironment())
            using (var client = new ValvaRiaRpcClient())
            {
                // A new environment has started no server, so any server found afterwards belongs
                // to this test.
                Assert.Empty(environment.StartedServers());

                // TryStart reports a failure through its out exception, which the assertion prints
                // as its message.
                bool started = client.TryStart(out Exception error);

                Assert.True(started, error?.ToString());
                Assert.True(client.IsStarted);
                Assert.Single(environment.StartedServers());
                // The server publishes a loopback http URL in the state file under the private
                // HOME.
                Assert.StartsWith("http://127.0.0.1:", environment.PublishedUrl);
            }
        }

        [Fact]
        public async Task Proxies_ReturnWhatTheServerComputedFromTheRequest()
        {
            using (var environment = new RpcEnvironment())
            using (var client = new ValvaRiaRpcClient())
            {
                // The databases are created below the private HOME, so the environment's Dispose
                // deletes them with it.
                string folder = Path.Combine(environment.Home, "db");
                Directory.CreateDirectory(folder);
                DataConnectionInfo project = await CreateSqliteAsync(client, folder, "project.db3", "ProjectDatabase.csdl");
                DataConnectionInfo meta = await CreateSqliteAsync(client, folder, "meta.db3", "MetaDatabase.csdl");
                // A random suffix makes the equipment key unique, so the equality check below can
                // match only the inserted row.
                string key = "CAM-" + Guid.NewGuid().ToString("N").Substring(0, 6);
                await client.GetServiceClient<IApiDatabaseWriterService>().WriteAsync(new DatabaseWriteRequest
                {
                    Connection = meta,
                    Statements = { "INSERT INTO EQUIPMENT (EQ_PK, EQ_Key, EQ_Type) VALUES ('" + Guid.NewGuid().ToString("D") + "', '" + key + "', 'CAM')" }
                });

                var equipment = new List<string>();
                // Results arrive as a stream of batches, and the names of each batch are appended
                // to the list.
                await foreach (var batch in client.GetDataService().ProjectEquipmentViewItemsAsync(new DataGetViewItemsRequest { ProjectDbConnectionInfo = project, ProjectMetaDbConnectionInfo = meta, PropertyNames = new string[0] }))
                    equipment.AddRange(batch.Items.Select(i => i.Name));

                Guid projectId = Guid.NewGuid();
                IApiProjectService projects = client.GetProjectService();
                await projects.RegisterProjectOpenAsync(new ProjectRegisterOpenRequest { ProjectItem = new ProjectItem { ProjectId = projectId, ProjectName = "Main street", Repository = "client-tests", DbConnectionInfo = project } });
                // The repository name filters the list; in a fresh data root the only item is the
                // project just registered.
                ProjectGetListResponse list = await projects.GetProjectItemsAsync(new ProjectGetListRequest { Repository = "client-tests" });

                var init = new VideoGrabberInitRequest();
                VideoGrabberInitResponse initResponse = await client.GetVideoGrabberService().InitAsync(init);
                VideoGrabberGetStateResponse state = await client.GetVideoGrabberService().GetStateAsync(new VideoGrabberRequest());

                // The device name carries the random project key, so the call is expected to fail
                // with that name in its message.
                string device = "NoSuchDevice-" + projectId.ToString("N");
                DeviceGetValueResponse value = await client.GetDeviceService().GetValueAsync(new DeviceGetValueRequest { DeviceName = device });

                Assert.True(File.Exists(Path.Combine(folder, "meta.db3")));
                Assert.Equal(new[] { key }, equipment);
                Assert.Equal(projectId, Assert.Single(list.ProjectItems).ProjectId);
                // The init response echoes the request's call id as its RequestId.
                Assert.Equal(init.ApiCall.Id, initResponse.ApiCall.RequestId);
                Assert.True(((enmGrabberStates)state.State).HasFlag(enmGrabberStates.Initialized));
                Assert.False(value.ApiCall.IsSuccess);
                Assert.Contains(device, value.ApiCall.Message);
            }
        }

        [Fact]
        public void HeartbeatFailure_AfterTheServerIsKilled_ReconnectsToANewServer()
        {
            using (var environment = new RpcEnvironment())
            using (var client = new ValvaRiaRpcClient())
            {
                Assert.True(client.TryStart(out Exception error), error?.ToString());
                // The first URL is kept so that a newly published one can be told apart from it.
                string firstUrl = environment.PublishedUrl;
                Process first = Assert.Single(environment.StartedServers());

                first.Kill();
                first.WaitForExit();

                // Three failed heartbeats 5 s apart, then the client starts a new server and connects to it.
                Assert.True(RpcEnvironment.WaitFor(() => client.IsStarted && environment.PublishedUrl.Length > 0 && environment.PublishedUrl != firstUrl, 60), "no reconnect");
                Process second = Assert.Single(environment.StartedServers());
                // Exactly one started server is found, and its process id differs from the killed
                // one.
                Assert.NotEqual(first.Id, second.Id);
                // A call through the same client succeeds against the new server.
                ProjectGetListResponse list = client.GetProjectService().GetProjectItemsAsync(new ProjectGetListRequest { Repository = "client-tests" }).Result;
                Assert.True(list.ApiCall.IsSuccess, list.ApiCall.Message);
            }
        }

        [Fact]
        public void Dispose_StopsTheHeartbeat_SoTheServerTimesOut()
        {
            // RpcEnvironment turns these into environment variables that the started server
            // inherits; in .NET configuration a double underscore separates sections, so they set
            // a 10 s heartbeat timeout polled every second.
            var settings = new Dictionary<string, string> { ["Heartbeat__TimeoutSeconds"] = "10", ["Heartbeat__PollIntervalSeconds"] = "1" };
            using (var environment = new RpcEnvironment(settings))
            {
                // The client is created outside a using block so the test can dispose it at a
                // chosen point.
                var client = new ValvaRiaRpcClient();
                Assert.True(client.TryStart(out Exception error), error?.ToString());
                Process server = Assert.Single(environment.StartedServers());

                // Heartbeats every 5 s keep the server past its 10 s timeout while the client lives.
                Assert.False(server.WaitForExit(13000));
                client.Dispose();

                // Once heartbeats stop, the server must exit within 30 s, and the published URL
                // then reads as empty because the state file is missing or empty.
                Assert.True(server.WaitForExit(30000));
                Assert.False(client.IsStarted);
                Assert.Equal("", environment.PublishedUrl);
            }
        }

        /// <summary>
        /// Creates a SQLite file in the folder from the given CSDL schema plus the definitions and
        /// index files in the program's meta resources, and returns the connection info later
        /// requests use.
        /// </summary>
        private static async Task<DataConnectionInfo> CreateSqliteAsync(ValvaRiaRpcClient client, string folder, string fileName, string schema)
        {
            var info = new DataConnectionInfo { DatabaseType = DatabaseType.SQLite, Datasource = folder, DatabaseName = fileName };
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
            Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
            return info;
        }
    }
}
