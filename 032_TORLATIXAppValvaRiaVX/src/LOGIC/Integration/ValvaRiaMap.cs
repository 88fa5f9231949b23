/*
 * Launches the separate ValvaRiaMapVX application and reports whether it is connected.
 * StartValvaRiaMap first looks for a running process of that name and, unless the user asks for
 * another instance, brings it to the front. Otherwise it checks that the executable exists, shows
 * a loading box, and starts the program with command-line switches. It closes the box after one
 * second. IsMapConnected asks the MQ handler whether a map for the current project answers.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using WCEnvironment = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment;
using TORLATIX.ValvaRia.SplashScreen;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
    internal class ValvaRiaMap
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ValvaRiaMap";

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        public static bool IsStartingValvaRiaMap { get; set; }

        public static bool IsMapConnected()
        {
            // With no open project the check is made with Guid.Empty.
            Guid projektPk = Guid.Empty;

            if (WCProject.CurrentProject != null)
            {
                projektPk = WCProject.CurrentProject.ThisProject.PRJ_PK;
            }

            return MQHandler.GetInstance().IsApplicationAlive(projektPk, TORLATIX.ValvaRia.MQ.Abstraction.ApplicationEnum.Map);
        }

        public static void StartValvaRiaMap()
        {
            var process = GetValvaRiaMapProcess();

            if (process != null)
            {
                string message = Translation.Txt(CLASS_NAME, "startNewMapInstanceMessage", "Map instance is already running. Should we start new instance?");
                string title = Translation.Txt(CLASS_NAME, "startNewMapInstanceMessageTitle", "Start new map instance?");
                var dialogResult = VXMessageBox.Show(message, title, MessageBoxButtons.YesNo);

                // Any answer other than Yes activates the existing map and starts nothing.
                if (dialogResult != DialogResult.Yes)
                {
                    ActivateValvaRiaMap(process);
                    return;
                }
            }

            if (!System.IO.File.Exists(WCEnvironment.ValvaRiaMapVxFullPath))
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ErrorMapPathIsInvalid", "Can't find ValvaRiaMapVX application"));
                return;
            }

            LoadingBoxGateway.Show((Form)WCProject.MainForm, Translation.Txt(CLASS_NAME, "msgConnectiongValvaRiaMapVX", "Starting ValvaRia Map"));

            // Switches are joined by spaces; with a project open and no key this gives
            // "/startserver /key:VIEWER /user <name> /mq localhost <port>".
            List<string> parameters = new List<string>();

            if (WCProject.CurrentProject != null)
            {
                parameters.Add("/startserver");
            }

            // A missing key id falls back to the VIEWER key.
            if (string.IsNullOrEmpty(TORLATIX.Net.Net.VXKeyId))
            {
                parameters.Add("/key:VIEWER");
            }
            else
            {
                parameters.Add("/key:" + TORLATIX.Net.Net.VXKeyId);
            }

            parameters.Add("/user " + Super.TheMainForm.LoggedUserName);

            parameters.Add($"/mq localhost {MQHandler.MQPort}");

            string joinedParameter = string.Join(" ", parameters);

            // Process.Start returns once the process is launched; it does not wait for the map to
            // connect.
            Process.Start(WCEnvironment.ValvaRiaMapVxFullPath, joinedParameter);

            // to make sure map will have time to establish connection AND it will not be too long either.
            Thread.Sleep(1000);

            LoadingBoxGateway.Close();
        }

        private static Process GetValvaRiaMapProcess()
        {
            // Matches any process with this name, whichever project it shows.
            return Process.GetProcessesByName("ValvaRiaMapVX").FirstOrDefault();
        }

        /// <summary>
        /// We tried to use built in function of IntegratedApplication, 
        /// unfortunately it doesn't bring map to the front when it's behind all applications.
        /// </summary>
        private static void ActivateValvaRiaMap(Process mapApplicationProcess)
        {
            SetForegroundWindow(mapApplicationProcess.MainWindowHandle);
        }
    }
}
