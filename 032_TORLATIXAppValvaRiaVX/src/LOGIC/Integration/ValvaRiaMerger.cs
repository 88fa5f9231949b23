/*
 * Starts the external ValvaRia merge tool and reacts when it reports a finished merge.
 * StartValvaRiaMerger checks for the tool's executable and shows a loading box that a one-shot
 * timer closes after three seconds. It then hands the executable, port 5555 and
 * HandleExtenalAppMessage to ExternalApplicationProxy. On a MERGER_FINISHED message, the handler
 * rebuilds connection details for the merged user and meta databases and registers both with the
 * system database. It refreshes the open project if that is the one merged, then refreshes the
 * project list.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SplashScreen;
using WCEnvironment = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Net;
using System.IO.Compression;
using Infragistics.Win;
using TORLATIX.ValvaRia.WebIntegration;
using System.Security.Cryptography;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
    internal class ValvaRiaMerger
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ValvaRiaMerger";
        private static ILogger _logger = Logger.Get<ValvaRiaMerger>(VXComponent.VXGeneral);
        private const int defaultPort = 5555;
        /// <summary>
        /// A value above zero makes StartValvaRiaMerger ask before starting another instance.
        /// </summary>
        private static int _instanceCounter = 0;

        public static void StartValvaRiaMerger()
        {
            _logger.Info("Merger instance initialization are started");

            if (_instanceCounter > 0)
            {
                string message = Translation.Txt(CLASS_NAME, "startNewMergerInstanceMessage", "Merger application is already running. Should we start new instance?");
                string title = Translation.Txt(CLASS_NAME, "startNewMergerInstanceMessageTitle", "Start new Merger instance?");
                var dialogResult = VXMessageBox.Show(message, title, MessageBoxButtons.YesNo);

                if (dialogResult != DialogResult.Yes)
                {
                    _logger.Warning("Merger initialization was aborted by user.");
                    return;
                }

            }

            // The merge tool is expected in a ValvaRiaMerger folder under the application root; if
            // it is missing, the user is told and nothing is started.
            string executionFilePath = Path.Combine(VXRootPathsProvider.ApplicationRootPath, "ValvaRiaMerger", "Valvaria.Merger.App.exe");

            if (!File.Exists(executionFilePath))
            {
                _logger.Error("Merger initialization was aborted. Execution file '" + executionFilePath + "' does not exist");
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "MergerPathIsInvalid", "Can't find ValvaRia Merger application."));
                return;
            }

            OpenLoadingBoxGatewayAndCloseAfter(3000);

            ExternalApplicationProxy.Initalize(executionFilePath, defaultPort, HandleExtenalAppMessage);
        }

        private static void HandleExtenalAppMessage(string msg, CancellationTokenSource cts)
        {
            // Other messages are ignored. The text after the tag is split on ';', so
            // "MERGER_FINISHED;SQLITE;dir\proj.db" gives ["SQLITE", "dir\proj.db"].
            if (!msg.StartsWith("MERGER_FINISHED;")) return;

            string[] parameters = msg.Split(';').Skip(1).ToArray();

            ConnectionInfo dbInfo = SetDataConnectorInfo(parameters, isMetaDb: false);
            WCEnvironment.SystemDatabase.RegisterUserDb(dbInfo, "Merging", true, true);

            ConnectionInfo metaDbInfo = SetDataConnectorInfo(parameters, isMetaDb: true);
            WCEnvironment.SystemDatabase.RegisterMetaDb(metaDbInfo, "Merging", true, true);


            // Null when no project is open, so the equality below is false and only the project
            // list is refreshed.
            var currentProjectPk = WCProject.CurrentProject?.ThisProject.PRJ_PK;

            var mergedProjectPk = GetProjectPK(dbInfo);

            if (currentProjectPk == mergedProjectPk)
            {
                (WCProject.MainForm as MainForm)?.RunFunction_ProjectRefresh();
            }

            (WCProject.MainForm as MainForm)?.RefreshProjectsList();
        }

        /// <summary>
        /// Opens the merged user database through a new connector and reads the key of its project.
        /// </summary>
        private static Guid GetProjectPK(ConnectionInfo info)
        {
            DataConnector user = new DataConnector(info);
            UserDatabase userDb = new UserDatabase(new DataConnector(user, "WCUSER", true), false);
            
            return userDb.CurrentProject().PrimaryKey;
        }

        /// <summary>
        /// Field layout: [0] is the database kind. For SQLITE, [1] is the file path; for SQLSERVER,
        /// [1] is the server, [2] the database, [3] the user name and [4] the password. Any other
        /// kind returns a ConnectionInfo with nothing set here.
        /// </summary>
        private static ConnectionInfo SetDataConnectorInfo(string[] parameters, bool isMetaDb)
        {
            ConnectionInfo info = new ConnectionInfo();

            string database = parameters[0].ToUpperInvariant();

            if (database == "SQLITE")
            {
                var path = parameters[1];
                info.DatabaseType = DatabaseType.SQLite;
                info.DataSource = Path.GetDirectoryName(path);

                if (isMetaDb)
                {
                    // The meta database sits beside the user file with _Meta before the extension,
                    // so dir\proj.db gives proj_Meta.db in dir.
                    info.DatabaseName = Path.GetFileNameWithoutExtension(path) + "_Meta" + Path.GetExtension(path);
                }
                else
                {
                    info.DatabaseName = Path.GetFileName(path);
                }
            }
            else if (database == "SQLSERVER")
            {
                info.DatabaseType = DatabaseType.MSSQLServer;
                info.DataSource = parameters[1];
                // The meta database name is the user database name plus _Meta.
                info.DatabaseName = parameters[2] + (isMetaDb ? "_Meta" : string.Empty);

                string username = parameters[3];
                string password = parameters[4];

                // ValvaRia authentication is used only when both the user name and the password are
                // blank.
                if (string.IsNullOrWhiteSpace(username) && string.IsNullOrWhiteSpace(password))
                {
                    info.Authentication = AuthenticationType.WindowsAuthentication;
                }
                else
                {
                    // A non-blank user name or password switches to a login with these credentials
                    // and integrated security off.
                    info.Authentication = AuthenticationType.UseLoginID;
                    info.UserName = username;
                    info.Password = password;
                    info.IntegratedSecurity = false;
                }
            }

            return info;
        }

        /// <summary>
        /// With AutoReset false the timer fires once, so the box closes after the delay whether or
        /// not the merger has shown its window.
        /// </summary>
        private static void OpenLoadingBoxGatewayAndCloseAfter(int miliseconds)
        {
            System.Timers.Timer closingTimer = new System.Timers.Timer(miliseconds);

            closingTimer.Elapsed += (e, s) =>
            {
                LoadingBoxGateway.Close();
                return;
            };

            closingTimer.AutoReset = false;

            LoadingBoxGateway.Show(Super.TheMainForm, Translation.Txt(CLASS_NAME, "msgStartingValvaRiaMerger", "Starting ValvaRia Merger"));
            closingTimer.Start();
        }
    }
}
