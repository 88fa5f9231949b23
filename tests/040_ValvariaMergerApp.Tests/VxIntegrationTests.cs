/*
 * Tests VxIntegrationService's merge-finished message to the main program: delivery over TCP on
 * the loopback port taken from CmdSettings, the message text built for SQLite and SQL Server
 * addresses, and a false result when nothing accepts the connection.
 */
using System.Net;
using System.Net.Sockets;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.App.Settings;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Tests;

public class VxIntegrationTests
{
    [Fact]
    public async Task MergeFinished_IsReportedToTheMainProgramsPort()
    {
        // Port 0 lets the operating system pick a free port, which is read back from
        // LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var service = new VxIntegrationService(CmdSettings.Parse(["--port", port.ToString()]));
            var merged = new LocalDatabaseAddress(DatabaseType.SQLite, Path.Combine(Path.GetTempPath(), "Merged", "DB", "Merged.db3"));

            // Accepting starts before the send so the connection is not missed, and WaitAsync
            // bounds both waits to 10 seconds.
            var accept = listener.AcceptTcpClientAsync();
            service.SendMergingFinishedMessage(merged);
            using var client = await accept.WaitAsync(TimeSpan.FromSeconds(10));
            using var reader = new StreamReader(client.GetStream());

            // The message is one line: the marker, the database type, and the full path of the
            // merged SQLite file.
            Assert.Equal($"MERGER_FINISHED;SQLITE;{merged.FullName}", await reader.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(10)));
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public void MergeFinished_ForSqlServer_CarriesServerDatabaseAndLogin()
    {
        var address = new RemoteDatabaseAddress { ServerName = "host", ServiceName = "SQLEXPRESS", DatabaseName = "Merged", Username = "u", Password = "p" };

        // For SQL Server, server and instance are joined with a backslash, followed by database,
        // user and password. A LocalMS address produces no message at all.
        Assert.Equal(@"MERGER_FINISHED;SQLSERVER;host\SQLEXPRESS;Merged;u;p", VxIntegrationService.BuildMergingFinishedMessage(address));
        Assert.Null(VxIntegrationService.BuildMergingFinishedMessage(new LocalDatabaseAddress(DatabaseType.LocalMS, "a.sdf")));
    }

    [Fact]
    public void MergeFinished_WithNoListener_DoesNotThrow()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        // The listener is started only to reserve a free port number and is stopped at once,
        // leaving nothing listening on it.
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        // Send reports the failed connection by returning false instead of throwing.
        Assert.False(new VxIntegrationService(CmdSettings.Parse(["--port", port.ToString()])).Send("MERGER_FINISHED;SQLITE;x"));
    }
}
