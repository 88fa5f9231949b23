/*
 * Tests the server's services over gRPC. One server per test class is shared through
 * ServerFixture, which first starts a broker, passes MQTT settings to the server as environment
 * variables and keeps a heartbeat timer running. The tests create SQLite databases from schemas
 * shipped with the server, write rows with SQL and check reads, schema listing, XML export, view
 * streaming, project and standards registration, the MQTT device value and the video grabber
 * state. A separate class starts its own server with a one-second heartbeat timeout and checks
 * that the server exits by itself.
 */
using System.Net;
using System.Xml.Linq;
using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Device;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Standards;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Api.FeatureInterfaces.Video;
using CalveFen.Rpc.Common;
using MQTTnet;
using Xunit;

namespace CalveFen.Rpc.Server.Tests;

/// <summary>
/// One server for the service calls, with the MQTT device mapped to a broker topic and a client
/// heartbeat every two seconds, as the RPC client sends it.
/// </summary>
public sealed class ServerFixture : IDisposable
{
    /// <summary>
    /// The server maps this topic to a value, and the device test publishes to the same topic.
    /// </summary>
    public const string Topic = "vx/test/inclination";

    /// <summary>
    /// Created in a field initializer, before the constructor body runs, so Broker.Port is known
    /// when the server settings are built.
    /// </summary>
    public MqttBroker Broker { get; } = new();

    public RpcServer Server { get; }

    private readonly Timer _heartbeat;

    public ServerFixture()
    {
        // Double underscores are the environment-variable form of nested configuration keys. For
        // example, Mqtt__TopicMappings__0__Topic stands for Mqtt:TopicMappings:0:Topic.
        Server = new RpcServer(new Dictionary<string, string>
        {
            ["Mqtt__BrokerHost"] = "127.0.0.1",
            ["Mqtt__BrokerPort"] = Broker.Port.ToString(),
            ["Mqtt__ClientId"] = "rpcserver-test",
            ["Mqtt__TopicMappings__0__Topic"] = Topic,
            ["Mqtt__TopicMappings__0__Value"] = nameof(ValvaRia.VideoInterfaces.Values.InclinationL)
        });
        var heartbeat = Server.Service<IHeartbeatService>();
        // Fires at once, then every 2000 ms. Wait blocks the timer thread until the call ends, and
        // the empty catch keeps a failed heartbeat from escaping on that thread.
        _heartbeat = new Timer(_ => { try { heartbeat.HeartbeatAsync(new HeartbeatRequest()).Wait(); } catch { } }, null, 0, 2000);
    }

    public void Dispose()
    {
        // The heartbeat is stopped first, so no call is in flight when the server and then the
        // broker are shut down.
        _heartbeat.Dispose();
        Server.Dispose();
        Broker.Dispose();
    }
}

/// <summary>
/// IClassFixture gives every test in this class the same fixture, and therefore the same server,
/// broker and data folders.
/// </summary>
public class RpcServerTests(ServerFixture fixture) : IClassFixture<ServerFixture>
{
    private readonly RpcServer _server = fixture.Server;

    /// <summary>
    /// For SQLite, the folder goes in Datasource and the file name in DatabaseName.
    /// </summary>
    private DataConnectionInfo Sqlite(string folder, string fileName) =>
        new() { DatabaseType = DatabaseType.SQLite, Datasource = folder, DatabaseName = fileName };

    /// <summary>
    /// Creates a SQLite database over gRPC from a schema shipped in the server's program folder.
    /// </summary>
    private async Task<DataConnectionInfo> CreateAsync(string folder, string fileName, string schema)
    {
        var info = Sqlite(folder, fileName);
        // The schema and definition files are references into the server's program MetaResources
        // folder, not paths on the test side.
        var response = await _server.Service<IApiDatabaseService>().CreateAsync(new DatabaseCreateRequest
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

    private async Task WriteAsync(DataConnectionInfo db, params string[] statements)
    {
        var response = await _server.Service<IApiDatabaseWriterService>().WriteAsync(new DatabaseWriteRequest { Connection = db, Statements = [.. statements] });
        Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
        // Each statement is expected to affect exactly one row, so the total must equal the number
        // of statements.
        Assert.Equal(statements.Length, response.TotalAffectedRows);
    }

    [Fact]
    public async Task Heartbeat_AnswersWithTheServerTime()
    {
        var response = await _server.Service<IHeartbeatService>().HeartbeatAsync(new HeartbeatRequest { ClientId = "test" });

        // The server's UTC ticks must fall within a minute either side of the test's clock.
        Assert.InRange(new DateTime(response.ServerUtcTicks, DateTimeKind.Utc), DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
    }

    [Fact]
    public async Task GetRoot_AnswersTheGrpcClientHint()
    {
        // Forcing HTTP/2 exactly lets a plain GET reach the gRPC endpoint, which answers with the
        // hint text.
        using var http = new HttpClient { DefaultRequestVersion = HttpVersion.Version20, DefaultVersionPolicy = HttpVersionPolicy.RequestVersionExact };

        string text = await http.GetStringAsync(_server.Url + "/");

        Assert.StartsWith("Communication with gRPC endpoints must be made through a gRPC client.", text);
    }

    [Fact]
    public async Task Database_CreatedOnSqlite_IsWrittenReadListedAndExported()
    {
        string folder = Path.Combine(_server.Home, "db");
        Directory.CreateDirectory(folder);
        var meta = await CreateAsync(folder, "meta.db3", "MetaDatabase.csdl");

        // Two rows of different types are inserted, so the parameterized query for "CAM" must
        // return only CAM-1.
        await WriteAsync(meta,
            $"INSERT INTO EQUIPMENT (EQ_PK, EQ_Key, EQ_Type) VALUES ('{Guid.NewGuid():D}', 'CAM-1', 'CAM')",
            $"INSERT INTO EQUIPMENT (EQ_PK, EQ_Key, EQ_Type) VALUES ('{Guid.NewGuid():D}', 'VAN-1', 'VEH')");
        var batches = await _server.Service<IApiDatabaseReaderService>().ReadAsync(new DatabaseReadRequest
        {
            Connection = meta,
            CommandText = "SELECT EQ_Key FROM EQUIPMENT WHERE EQ_Type = @type",
            Parameters = [new DbQueryParameter { Name = "@type", Value = DbValue.FromObject("CAM") }]
        }).ToListAsync();
        var schema = await _server.Service<IApiDatabaseSchemaService>().GetSchemaAsync(new DatabaseSchemaRequest { Connection = meta });
        string xmlFile = Path.Combine(folder, "meta.xml");
        var export = await _server.Service<IApiDatabaseReaderService>().ExportToXmlAsync(new DatabaseExportToXmlRequest { Connection = meta, XmlFilePath = xmlFile });

        // Rows arrive in batches and are flattened, and the final batch must carry IsLast.
        Assert.Equal(["CAM-1"], batches.SelectMany(b => b.Rows).Select(r => (string)r.Values[0].ToObject()));
        Assert.True(batches[^1].IsLast);
        Assert.Contains("EQ_Key", schema.Tables["EQUIPMENT"]);
        Assert.True(export.ApiCall.IsSuccess, export.ApiCall.Message);
        Assert.True(export.RowsExported >= 2);
        // The export reports at least two rows, and the XML file must hold exactly the two
        // EQUIPMENT elements written here.
        Assert.Equal(2, XDocument.Load(xmlFile).Root!.Elements("EQUIPMENT").Count());
    }

    [Fact]
    public async Task DataService_StreamsTheProjectEquipmentViewItems()
    {
        string folder = Path.Combine(_server.Home, "view");
        Directory.CreateDirectory(folder);
        var project = await CreateAsync(folder, "project.db3", "ProjectDatabase.csdl");
        var meta = await CreateAsync(folder, "meta.db3", "MetaDatabase.csdl");
        await WriteAsync(meta, $"INSERT INTO EQUIPMENT (EQ_PK, EQ_Key, EQ_Type, EQ_Brand) VALUES ('{Guid.NewGuid():D}', 'CAM-7', 'CAM', 'Acme')");

        var batches = await _server.Service<IApiDataService>().ProjectEquipmentViewItemsAsync(new DataGetViewItemsRequest
        {
            ProjectDbConnectionInfo = project, ProjectMetaDbConnectionInfo = meta, PropertyNames = ["EQ_Brand"], BatchSize = 10
        }).ToListAsync();

        // The project database is empty and the meta database holds one camera, so the stream must
        // yield exactly one item, named by its EQ_Key.
        var item = Assert.Single(batches.SelectMany(b => b.Items));
        Assert.Equal("CAM-7", item.Name);
        Assert.True(batches[^1].IsLast);
    }

    [Fact]
    public async Task Projects_RegisteredOpenAreListed()
    {
        var projects = _server.Service<IApiProjectService>();
        var id = Guid.NewGuid();

        // The "rpc-repo" repository name scopes the listing, so Single only holds while no other
        // test in the class registers a project there.
        var open = await projects.RegisterProjectOpenAsync(new ProjectRegisterOpenRequest
        {
            ProjectItem = new ProjectItem { ProjectId = id, ProjectName = "Main street", Repository = "rpc-repo", DbConnectionInfo = Sqlite("/tmp", "p.db3") }
        });
        var list = await projects.GetProjectItemsAsync(new ProjectGetListRequest { Repository = "rpc-repo" });

        Assert.True(open.ApiCall.IsSuccess, open.ApiCall.Message);
        Assert.Equal(id, Assert.Single(list.ProjectItems).ProjectId);
    }

    [Fact]
    public async Task Standards_RegisteredAreReturned()
    {
        var standards = _server.Service<IApiStandardsRepositoryService>();

        // The server is shared, so the check uses Contains rather than an exact list.
        var register = await standards.RegisterStandardsAsync(new StandardsRegisterRequest { Standards = [new ValvaRiaStandard { Name = "RPC-1", Country = "XA", Language = "xa" }] });
        var all = await standards.GetAllStandardsAsync(new StandardsGetAllRequest());

        Assert.True(register.ApiCall.IsSuccess, register.ApiCall.Message);
        Assert.Contains(all.Standards, s => s.Name == "RPC-1" && s.Country == "XA");
    }

    [Fact]
    public async Task Devices_ListTheMqttDevice_WhichReadsThePublishedValue()
    {
        using (var publisher = new MqttClientFactory().CreateMqttClient())
        {
            await publisher.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", fixture.Broker.Port).Build());
            // The retain flag lets the server receive the value even if it subscribes only after
            // this publish.
            await publisher.PublishAsync(new MqttApplicationMessageBuilder().WithTopic(ServerFixture.Topic).WithPayload("12.5").WithRetainFlag().Build());
            await publisher.DisconnectAsync();
        }
        var devices = _server.Service<IApiDeviceService>();

        var list = await devices.GetDeviceListAsync(new DeviceGetListRequest());
        var request = new DeviceGetValueRequest { DeviceName = "CustomMQTT", ValueId = (int)ValvaRia.VideoInterfaces.Values.InclinationL };
        var value = await devices.GetValueAsync(request);
        // The MQTT value arrives asynchronously, so this polls up to 50 times at 100 ms, about 5
        // s, until 12.5 appears.
        for (int i = 0; i < 50 && value.Value != 12.5; i++)
        {
            await Task.Delay(100);
            value = await devices.GetValueAsync(request);
        }

        Assert.True(Assert.Single(list.Devices, d => d.Name == "CustomMQTT").IsConnected);
        Assert.True(value.ApiCall.IsSuccess, value.ApiCall.Message);
        Assert.Equal(12.5, value.Value);
    }

    [Fact]
    public async Task VideoGrabber_ReportsItsStateAfterInit()
    {
        var grabber = _server.Service<IApiVideoGrabberService>();

        var init = await grabber.InitAsync(new VideoGrabberInitRequest());
        var state = await grabber.GetStateAsync(new VideoGrabberRequest());

        Assert.True(init.ApiCall.IsSuccess, init.ApiCall.Message);
        // The state is a flags value, and only the Initialized bit is required.
        Assert.True(((ValvaRia.VideoInterfaces.enmGrabberStates)state.State).HasFlag(ValvaRia.VideoInterfaces.enmGrabberStates.Initialized));
    }
}

/// <summary>
/// Uses its own server without the fixture's heartbeat timer, so the single call below is the only
/// heartbeat the server ever gets.
/// </summary>
public class HeartbeatTimeoutTests
{
    [Fact]
    public async Task Server_StopsAfterTheHeartbeatTimeout_AndClearsItsUrl()
    {
        // A timeout and poll interval of one second each make the server give up soon after the
        // last heartbeat.
        using var server = new RpcServer(new Dictionary<string, string>
        {
            ["Heartbeat__TimeoutSeconds"] = "1",
            ["Heartbeat__PollIntervalSeconds"] = "1"
        });
        await server.Service<IHeartbeatService>().HeartbeatAsync(new HeartbeatRequest());

        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(30));
        // Throws OperationCanceledException if the server is still running after 30 s.
        await server.Process.WaitForExitAsync(timeout.Token);

        Assert.Equal(0, server.Process.ExitCode);
        // On a timed-out shutdown the server must exit with code 0, remove its URL file and log
        // the timeout message.
        Assert.False(File.Exists(server.StateFile));
        Assert.Contains("No heartbeat was received for", server.Output);
    }
}
