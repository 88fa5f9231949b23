/*
 * Console entry point that checks, activates or installs a product license through the
 * static-callback licensing class Net, reporting the outcome as an exit code, a text message on
 * stderr and optionally a result file. Main parses the arguments and branches to RunCheck or to
 * the code and file flows, and each of these calls ConfigureNetDefaults before constructing Net.
 * ConfigureNetDefaults wires the callbacks so that only setting lookups do work, answered from an
 * XML config loaded once into a case-insensitive dictionary. Code activation first deactivates the
 * current license so RestoreOldLicense can reactivate it if the new one fails or lacks the
 * subscription module. ConfigureLogging must run first because the shared _diag logger is used
 * without null checks almost everywhere.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using TORLATIX.Net;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace ValvaRia.LicenseCheck
{
    /// <summary>
    /// ValvaRiaLicCheck.exe — License activation helper for ValvaRia VX.
    ///
    /// Wires the static callbacks of TORLATIX.Net.dll from a console entry-point
    /// and then checks or activates the license.
    ///
    /// Key callbacks wired:
    ///
    ///   Net.GetConfigFunc             → no-op (returns null)
    ///   Net.GetFirstSettingStringFunc → reads from WebIntegrationConfig.conf
    ///   Net.SaveParamFunc             → no-op
    ///   Net.SaveConfigurationFunc     → no-op
    ///   Net.MessageBoxHandler         → no-op
    ///   Net.DocumentsRootPath         → TORLATIX directory in common documents
    ///
    /// Usage:
    ///   ValvaRiaLicCheck.exe --check
    ///   ValvaRiaLicCheck.exe --code XXXX-XXXX-XXXX-XXXX [--alias name] [--version ver]
    ///   ValvaRiaLicCheck.exe --file C:\path\to\license.lic [--version ver]
    ///   Optional: --result-file C:\path\to\result.txt
    ///
    /// Exit codes:
    ///   0 = Success
    ///   1 = License not found / invalid code
    ///   2 = Expired, insufficient maintenance or error
    ///   3 = Distributed (DLS) licensing configured
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Shared diagnostic logger, assigned by ConfigureLogging at the start of Main; every other
        /// method except the two-argument WriteResult dereferences it directly.
        /// </summary>
        private static Logger _diag;

        /// <summary>
        /// First line of the result in the code and file flows when the subscription module is not
        /// OK; RunCheck writes a different token for the same condition.
        /// </summary>
        private const string INSUFFICIENT_MAINTENANCE_DEFAULT = "INSUFFICIENT_MAINTENANCE";

        private static int Main(string[] args)
        {
            // Must come before any other step, because the banner lines below call _diag directly
            // and would throw on a null logger.
            ConfigureLogging();

            _diag.Info("=========================================================");
            _diag.Info("=== ValvaRia.LicenseCheck STARTED ===");
            _diag.Info("Args            : " + string.Join(" ", args));
            _diag.Info("Machine         : " + Environment.MachineName);
            _diag.Info("User            : " + Environment.UserDomainName + "\\" + Environment.UserName);
            _diag.Info("OS              : " + Environment.OSVersion);
            _diag.Info("64-bit OS       : " + Environment.Is64BitOperatingSystem);
            _diag.Info("64-bit Process  : " + Environment.Is64BitProcess);
            _diag.Info("CLR Version     : " + Environment.Version);
            _diag.Info("Working dir     : " + Environment.CurrentDirectory);
            _diag.Info("Exe location    : " + System.Reflection.Assembly.GetExecutingAssembly().Location);
            _diag.Info("=========================================================");

            // mode stays null unless a recognised mode flag with its needed value is seen; alias
            // defaults to the machine name and productVersion to an empty string, which is passed
            // on as is to the Net constructor.
            string mode = null;
            string value = null;
            string alias = Environment.MachineName;
            string resultFile = null;
            string productVersion = "";

            // Flags are matched case-insensitively, and unknown arguments are ignored; a value
            // flag given as the last argument is skipped without an error. When several mode flags
            // appear, the last one wins, so "--code A1 --check" ends in check mode.
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i].ToLowerInvariant())
                {
                    case "--check":
                        mode = "check";
                        break;
                    case "--code":
                        // args[++i] consumes the next argument, so the loop does not treat that
                        // value as a flag.
                        if (i + 1 < args.Length) { mode = "code"; value = args[++i]; }
                        break;
                    case "--file":
                        if (i + 1 < args.Length) { mode = "file"; value = args[++i]; }
                        break;
                    case "--alias":
                        if (i + 1 < args.Length) alias = args[++i];
                        break;
                    case "--version":
                        if (i + 1 < args.Length) productVersion = args[++i];
                        break;
                    case "--result-file":
                        if (i + 1 < args.Length) resultFile = args[++i];
                        break;
                }
            }

            _diag.Info("Parsed: mode=" + mode + ", alias=" + alias + ", productVersion=" + productVersion + ", resultFile=" + resultFile);

            // With no mode flag the program exits with 1 before touching Net or its callbacks.
            if (mode == null)
            {
                WriteResult(resultFile, "Missing arguments. Use --check, --code <code>, or --file <path.lic>");
                return 1;
            }

            // Check mode ignores value, alias and version and uses its own exit-code mapping,
            // which can return 2 or 3; the code and file flows below only return 0 or 1.
            if (mode == "check")
                return RunCheck(resultFile);

            // A mode flag followed by a blank argument, for example --code " ", ends up here and
            // exits with 1.
            if (string.IsNullOrWhiteSpace(value))
            {
                WriteResult(resultFile, "Missing value for " + mode);
                return 1;
            }

            try
            {
                // The Net callbacks and DocumentsRootPath are static, so they are set before the
                // instance is constructed.
                ConfigureNetDefaults();

                _diag.Info("--- Creating Net instance (mode=" + mode + ", productVersion=" + productVersion + ") ---");
                var net = new Net(false, productVersion);
                DumpNetDiagnostics(net, "AFTER_CONSTRUCTOR");

                if (mode == "code")
                {
                    // Deactivate the existing license first so it can be restored on failure.
                    var oldCode = net.DeactivateLicense("", "")?.ActivationCode;
                    if (!string.IsNullOrEmpty(oldCode))
                        _diag.Info("Existing license was deactivated before activating the new one; its reactivation code was retained.");

                    _diag.Info("--- Calling ActivateLicense (code='" + value + "', alias='" + alias + "') ---");
                    // The code is trimmed only for the call; the log line above records it as
                    // given.
                    var result = net.ActivateLicense(value.Trim(), alias);
                    _diag.Info("ActivateLicense result status: " + result.Status);
                    DumpNetDiagnostics(net, "AFTER_ACTIVATE");

                    // On a failed activation the previous license is reactivated first, and the
                    // result file gets the mapped error message plus, as a second line, the old
                    // code only when that restore succeeded.
                    if (result.Status != Net.ActivateLicenseResult.ActivateLicenseStatus.OK)
                    {
                        var restored = RestoreOldLicense(net, oldCode, alias);
                        var msg = MapActivationError(result.Status);
                        WriteResult(resultFile, msg, restored ? oldCode : null);
                        return 1;
                    }

                    // Check Subscription2026 immediately after activation.
                    var subAfterActivate = net.CheckModule(TORLATIX.Net.Enums.Modules.Subscription2026);
                    _diag.Info("Subscription2026 check after activation: " + subAfterActivate.Value);
                    // A license that activates but lacks the subscription module is undone: the
                    // new license is deactivated, the old one restored, and the new license's
                    // reactivation code written as the second result line so it is not lost.
                    if (subAfterActivate.Value != TORLATIX.Net.Enums.LicResult.OK)
                    {
                        _diag.Warn("New license with code " + value + " activated but Subscription2026 is not present — installer requires active maintenance.");
                        var newCode = net.DeactivateLicense("", "")?.ActivationCode;
                        _diag.Warn("New license with code " + value + " deactivated; its reactivation code is " + newCode + ".");
                        // The restore outcome is not checked here; a failure is only recorded in
                        // the diagnostic log by RestoreOldLicense.
                        RestoreOldLicense(net, oldCode, alias);
                        WriteResult(resultFile, INSUFFICIENT_MAINTENANCE_DEFAULT, newCode);
                        return 1;
                    }

                    WriteResult(resultFile, "OK");
                    return 0;
                }
                else
                {
                    _diag.Info("--- Calling GetLicenseFromFile (file='" + value + "') ---");
                    // The file flow has no deactivate-and-restore step: the file's license is
                    // loaded, CheckKey is run with its third argument true, and only then is the
                    // subscription module checked.
                    net.GetLicenseFromFile(value);
                    DumpNetDiagnostics(net, "AFTER_GET_FROM_FILE");

                    net.CheckKey("", false, true);
                    DumpNetDiagnostics(net, "AFTER_CHECKKEY");

                    // Check Subscription2026 immediately after install — installer gets error if missing.
                    var subAfterFile = net.CheckModule(TORLATIX.Net.Enums.Modules.Subscription2026);
                    _diag.Info("Subscription2026 check after file install: " + subAfterFile.Value);
                    // A missing module here exits with 1 and the plain maintenance token, with no
                    // second line.
                    if (subAfterFile.Value != TORLATIX.Net.Enums.LicResult.OK)
                    {
                        _diag.Warn("License file installed but Subscription2026 is not present — installer requires active maintenance.");
                        WriteResult(resultFile, INSUFFICIENT_MAINTENANCE_DEFAULT);
                        return 1;
                    }

                    WriteResult(resultFile, "OK");
                    return 0;
                }
            }
            catch (Exception ex)
            {
                _diag.Error(ex, "Unhandled exception in main flow");
                WriteResult(resultFile, ex.Message);
                return 1;
            }
        }

        // ================================================================
        // Net callback configuration
        // ================================================================

        private static void ConfigureNetDefaults()
        {
            // This must be the same CommonDocuments\TORLATIX root that LoadWebIntegrationConfig reads
            // beneath.
            Net.DocumentsRootPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX");
            _diag.Info("Net.DocumentsRootPath set to: " + Net.DocumentsRootPath);

            // Load WebIntegrationConfig.conf into a dictionary.
            var webConfig = LoadWebIntegrationConfig();
            _diag.Info("WebIntegrationConfig loaded: " + webConfig.Count + " key(s)");
            foreach (var kv in webConfig)
            {
                _diag.Info("  WebConfig[" + kv.Key + "] = " + kv.Value);
            }

            // GetConfigFunc(section, paramName)
            Net.GetConfigFunc = (section, key) =>
            {
                return null;
            };

            // GetFirstSettingStringFunc(key) — answered from WebIntegrationConfig.
            Net.GetFirstSettingStringFunc = (key) =>
            {
                string val;
                if (webConfig.TryGetValue(key, out val))
                    return val;
                return null;
            };

            // SaveParamFunc(section, paramName, value) — no-op.
            Net.SaveParamFunc = (section, key, val) =>
            {
                return;
            };

            // SaveConfigurationFunc() — no-op.
            Net.SaveConfigurationFunc = () =>
            {
                return;
            };

            // MessageBoxHandler — no-op: we're headless.
            Net.MessageBoxHandler = (msg) =>
            {
                return;
            };
        }

        // ================================================================
        // Load WebIntegrationConfig.conf — a simple XML file
        // located at {CommonDocuments}\TORLATIX\Common\Config\WebIntegrationConfig.conf
        // Format: <WebIntegrationConfig><Key>Value</Key>...</WebIntegrationConfig>
        // ================================================================

        private static Dictionary<string, string> LoadWebIntegrationConfig()
        {
            // Returns an empty dictionary, never null, when the file is missing, has no root
            // element, or fails to load or parse; the last case is logged.
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                string configPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIX",
                    "Common", "Config", "WebIntegrationConfig.conf");

                _diag.Info("Loading WebIntegrationConfig from: " + configPath);
                _diag.Info("Config file exists: " + File.Exists(configPath));

                if (!File.Exists(configPath)) return d;

                var doc = new XmlDocument();
                doc.Load(configPath);
                var root = doc.DocumentElement;
                if (root == null) return d;
                // Only direct child elements of the root with non-empty InnerText are kept;
                // InnerText joins all descendant text, so nested elements become one flat string.
                // A repeated element name overwrites the earlier value, so of
                // <Url>a</Url><Url>b</Url> only "b" remains.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element &&
                        !string.IsNullOrEmpty(node.InnerText))
                        d[node.Name] = node.InnerText;
                }
            }
            catch (Exception ex)
            {
                _diag.Error(ex, "Failed to load WebIntegrationConfig");
            }
            return d;
        }

        // ================================================================
        // --check  — read-only credential check (no activation code)
        // ================================================================

        private static int RunCheck(string resultFile)
        {
            try
            {
                ConfigureNetDefaults();

                _diag.Info("--- Creating Net instance for --check ---");
                var net = new Net(false, "");
                DumpNetDiagnostics(net, "CHECK_AFTER_CONSTRUCTOR");

                // The distributed licensing test runs before CheckKey, so a DLS setup exits with 3
                // without checking any local key.
                if (Net.CurrentLicensingSystem == TORLATIX.Net.Enums.LicensingSystem.DistributedLicense)
                {
                    _diag.Info("LicensingSystem = DistributedLicense → returning DLS (exit 3)");
                    WriteResult(resultFile, "DLS");
                    return 3;
                }

                _diag.Info("--- Calling CheckKey(\"\") ---");
                // Unlike the file flow, CheckKey is called here with its third argument false.
                net.CheckKey("", false, false);
                DumpNetDiagnostics(net, "CHECK_AFTER_CHECKKEY");

                _diag.Info("net.KeyMode = " + net.KeyMode + ", net.KeyId = '" + net.KeyId + "'");

                // Exit codes: a full license with the subscription module OK gives 0, a full
                // license without it gives 2 with a precheck token, a viewer license gives 1 or 2
                // depending on KeyId, and any other mode gives 2.
                switch (net.KeyMode)
                {
                    case TORLATIX.Net.Enums.LicMode.FullLicense:
                        {
                            var sub = net.CheckModule(TORLATIX.Net.Enums.Modules.Subscription2026);
                            _diag.Info("Subscription2026 check after file install: " + sub?.Value);
                            // CheckModule's result is null-checked here, and a null counts the
                            // same as a module that is not OK.
                            if (sub == null || sub.Value != TORLATIX.Net.Enums.LicResult.OK)
                            {
                                _diag.Warn("License file installed but Subscription2026 is not present — installer requires active maintenance.");
                                WriteResult(resultFile, "INSUFFICIENT_MAINTENANCE_PRECHECK");
                                return 2;
                            }
                            _diag.Info("Result: Valid (exit 0)");
                            WriteResult(resultFile, "Valid");
                            return 0;
                        }
                    case TORLATIX.Net.Enums.LicMode.ViewerLicense:
                        {
                            // A viewer-mode key with KeyId "VIEWER" or empty is reported as no
                            // license at all (exit 1); any other KeyId in viewer mode counts as an
                            // invalid or expired license (exit 2).
                            if (net.KeyId == "VIEWER" || string.IsNullOrEmpty(net.KeyId))
                            {
                                _diag.Info("Result: NoLicense (exit 1)");
                                WriteResult(resultFile, "NoLicense");
                                return 1;
                            }
                            _diag.Info("Result: Invalid/expired (exit 2)");
                            WriteResult(resultFile, "Invalid");
                            return 2;
                        }
                    default:
                        {
                            _diag.Info("Result: Invalid (KeyMode=" + net.KeyMode + ", exit 2)");
                            WriteResult(resultFile, "Invalid");
                            return 2;
                        }
                }
            }
            catch (Exception ex)
            {
                _diag.Error(ex, "Exception in RunCheck");
                WriteResult(resultFile, "NoLicense");
                return 1;
            }
        }

        // ================================================================
        // Activation error mapping
        // ================================================================

        private static string MapActivationError(Net.ActivateLicenseResult.ActivateLicenseStatus status)
        {
            // Turns an activation status into the user-facing message written to the result file;
            // both unsupported-version statuses share one message, and any other status, including
            // ones not listed, falls to the default text that embeds the status name.
            switch (status)
            {
                case Net.ActivateLicenseResult.ActivateLicenseStatus.InvalidCode:
                    return "Activation code is not valid or license does not exist.";
                case Net.ActivateLicenseResult.ActivateLicenseStatus.AlreadyAssigned:
                    return "This license has already been activated on another machine.";
                case Net.ActivateLicenseResult.ActivateLicenseStatus.Expired:
                    return "License is expired. Please contact support.";
                case Net.ActivateLicenseResult.ActivateLicenseStatus.Deleted:
                    return "License has been deleted. Please contact support.";
                case Net.ActivateLicenseResult.ActivateLicenseStatus.NotSupportedMultiPlaceLicense:
                    return "This license has multiple seats and cannot be activated here.";
                case Net.ActivateLicenseResult.ActivateLicenseStatus.InvalidFingerPrint:
                    return "Machine fingerprint is invalid. Cannot activate on this PC.";
                case Net.ActivateLicenseResult.ActivateLicenseStatus.UnsupportedHighLevelLicenceVersion:
                case Net.ActivateLicenseResult.ActivateLicenseStatus.UnsupportedHighLevelClientVersion:
                    return "Unsupported product version. Please update ValvaRia VX.";
                default:
                    return "Activation failed (status: " + status + "). Check internet connection or contact support.";
            }
        }

        // ================================================================
        // Restore the license that was active before the new activation
        // ================================================================

        private static bool RestoreOldLicense(Net net, string oldActivationCode, string alias)
        {
            // Without a previous code there is nothing to reactivate, so it returns false without
            // calling Net.
            if (string.IsNullOrEmpty(oldActivationCode))
                return false;

            _diag.Info("--- Restoring previous license (code='" + oldActivationCode + "') ---");
            try
            {
                // Reactivation uses the same alias as the failed activation.
                var result = net.ActivateLicense(oldActivationCode.Trim(), alias);
                if (result.Status == Net.ActivateLicenseResult.ActivateLicenseStatus.OK)
                {
                    _diag.Info("Previous license restored.");
                    return true;
                }
                // On failure the old reactivation code goes into the diagnostic log, so it can
                // still be found there when the restore fails or throws.
                _diag.Error("FAILED to restore previous license (status: " + result.Status + "). Its reactivation code is " + oldActivationCode + " — the user must keep it.");
            }
            catch (Exception ex)
            {
                _diag.Error(ex, "Exception while restoring previous license. Its reactivation code is " + oldActivationCode + " — the user must keep it.");
            }
            // Returns true only when reactivation reported OK; failed statuses and exceptions both
            // end here with false.
            return false;
        }

        // ================================================================
        // Output helpers
        // ================================================================

        private static void WriteResult(string path, string message, string activationCode)
        {
            // Trailing CR and LF are removed from the message so the code lands on the second
            // line. For example, message "INSUFFICIENT_MAINTENANCE\n" with code " X1 " gives
            // "INSUFFICIENT_MAINTENANCE\r\nX1"; a null, empty or whitespace code leaves just the
            // message.
            string text = (message ?? string.Empty).TrimEnd('\r', '\n');
            if (!string.IsNullOrWhiteSpace(activationCode))
                text = text + "\r\n" + activationCode.Trim();
            WriteResult(path, text);
        }

        private static void WriteResult(string path, string message)
        {
            // The null-conditional keeps this method usable even if _diag was never set.
            _diag?.Info("WriteResult: '" + message + "' → " + (string.IsNullOrEmpty(path) ? "stderr only" : path));
            if (!string.IsNullOrEmpty(path))
            {
                // File.WriteAllText replaces any existing file, and write errors are swallowed, so
                // a bad path still leaves the message on stderr.
                try { File.WriteAllText(path, message); } catch { }
            }
            Console.Error.WriteLine(message);
        }

        // ================================================================
        // Programmatic NLog configuration
        // Completely independent diagnostic log file.
        // ================================================================

        private static void ConfigureLogging()
        {
            // Logs go under CommonApplicationData, not the CommonDocuments root that Net uses; a
            // failure to create the folder is ignored.
            string logDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "TORLATIX", "Common", "Logs");
            try { Directory.CreateDirectory(logDir); } catch { }

            string logFile = Path.Combine(logDir, "ValvaRiaLicenseCheck-diagnostics.log");

            var config = new LoggingConfiguration();
            // Once the log exceeds 10,000,000 bytes it is archived, with at most 5 archives kept;
            // KeepFileOpen false makes the file be opened and closed around writes.
            var fileTarget = new FileTarget("diag-file")
            {
                FileName = logFile,
                Layout = "${longdate} [${level:uppercase=true:padding=-5}] ${logger} | ${message}" +
                         "${exception:format=ToString,StackTrace}",
                ArchiveAboveSize = 10 * 1000 * 1000, // 10 MB
                MaxArchiveFiles = 5,
                KeepFileOpen = false,
                Encoding = System.Text.Encoding.UTF8,
                Header = "--- ValvaRia.LicenseCheck Diagnostics ---"
            };
            config.AddTarget(fileTarget);
            // Every level from Trace to Fatal goes to the single file target.
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, fileTarget);

            // Assigning the configuration before GetLogger ensures the logger writes through the
            // file target set up above.
            LogManager.Configuration = config;

            _diag = LogManager.GetLogger("LicenseCheckDiag");
            _diag.Info("Log file: " + logFile);
        }

        // ================================================================
        // Dump Net static state
        // ================================================================

        private static void DumpNetDiagnostics(Net net, string phase)
        {
            // Logs Net's static licensing state under a labelled banner, so entries from different
            // phases of one run can be compared in the log; all values shown are read from static
            // members.
            _diag.Info("");
            _diag.Info("╔══════════════════════════════════════════════════════");
            _diag.Info("║  NET DIAGNOSTICS  [" + phase + "]");
            _diag.Info("╚══════════════════════════════════════════════════════");

            _diag.Info("── Net static state ──");
            _diag.Info("  Net.CurrentLicensingSystem          = " + Net.CurrentLicensingSystem);
            _diag.Info("  Net.LICENSING_SERVER_DEFAULT_URL     = " + Net.LICENSING_SERVER_DEFAULT_URL);
            _diag.Info("  Net.DistributedLicenseServerUrl      = " + Net.DistributedLicenseServerUrl);
            _diag.Info("  Net.DistributedLicenseId             = " + Net.DistributedLicenseId);
            _diag.Info("  Net.DistributedLicenseLastAlias      = " + Net.DistributedLicenseLastAlias);
            _diag.Info("  Net.ValvaRiaLastAlias                  = " + Net.ValvaRiaLastAlias);
            _diag.Info("  Net.VXKeyMode                        = " + Net.VXKeyMode);
            _diag.Info("  Net.VXKeyDisconnected                = " + Net.VXKeyDisconnected);
            _diag.Info("  Net.VXKeyIsDemo                      = " + Net.VXKeyIsDemo);
            _diag.Info("  Net.DocumentsRootPath                = " + Net.DocumentsRootPath);
            _diag.Info("  Net.AnyDistributedLicenseQuantityFeatures = " + Net.AnyDistributedLicenseQuantityFeatures);
            _diag.Info("  Net.AnyDistributedLicenseSessions    = " + Net.AnyDistributedLicenseSessions);
            _diag.Info("  Net.InsufficientMaintenanceDownloadUrl = " + Net.InsufficientMaintenanceDownloadUrl);

            _diag.Info("");
        }
    }
}
