using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// Talks to the main program over its local message port (TCP on 127.0.0.1): one UTF-8 line per
    /// message.
    /// </summary>
    internal class VxIntegrationService
    {
        public const string MergerFinishedMessage = "MERGER_FINISHED";

        private readonly IMQSettings _settings;
        private readonly Logger _logger = Logger.Get<VxIntegrationService>();

        public VxIntegrationService(IMQSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// "MERGER_FINISHED;SQLITE;&lt;database file&gt;" for a file project, or
        /// "MERGER_FINISHED;SQLSERVER;&lt;server[\instance]&gt;;&lt;database&gt;;&lt;user&gt;;&lt;password&gt;"
        /// for SQL Server; null for any other address.
        /// </summary>
        public static string BuildMergingFinishedMessage(IDatabaseAddress address)
        {
            switch (address)
            {
                case LocalDatabaseAddress local when local.Type == DatabaseType.SQLite:
                    return $"{MergerFinishedMessage};SQLITE;{local.FullName}";
                case RemoteDatabaseAddress remote when remote.Type == DatabaseType.SqlServer:
                    return $"{MergerFinishedMessage};SQLSERVER;{remote.ServerAndServiceName};{remote.DatabaseName};{remote.Username};{remote.Password}";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Tells the main program that a merge produced the project at address; a main program that is
        /// not listening only gets a log line.
        /// </summary>
        public void SendMergingFinishedMessage(IDatabaseAddress address)
        {
            string message = BuildMergingFinishedMessage(address);
            if (message == null)
            {
                _logger.Warn("No message for the main program: unknown database address {0}", address?.ToString() ?? "(none)");
                return;
            }

            Send(message);
        }

        public bool Send(string message)
        {
            try
            {
                using var client = new TcpClient();
                client.Connect(IPAddress.Loopback, _settings.Port);
                byte[] bytes = Encoding.UTF8.GetBytes(message + "\n");
                client.GetStream().Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (SocketException ex)
            {
                _logger.Warn("The main program does not listen on port {0}: {1}", _settings.Port, ex.Message);
                return false;
            }
        }
    }
}
