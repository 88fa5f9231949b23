using System;
using System.Collections.Generic;
using System.Globalization;
using Valvaria.Merger.App.Settings.Model;

namespace Valvaria.Merger.App.Settings
{
    /// <summary>
    /// Options of the command line:
    /// <c>[--port N] [--target PATH] [--source PATH]... [--gui] [--add-only-jobs] [--differential] [--add-only]</c>.
    /// Names may start with "--", "-" or "/" and are matched without regard to case; "--name=value"
    /// works as well as "--name value". Paths given without a name are sources. Without a port the
    /// default 5555 is used, the port the main program listens on.
    /// </summary>
    public class CmdSettings : ICmdSettings, IMQSettings
    {
        public const int DefaultPort = 5555;

        public string TargetPath { get; private set; }
        public List<string> SourcePath { get; } = new List<string>();
        public bool Gui { get; private set; }
        public bool UseAddOnlyMergingForJobs { get; private set; }
        public bool UseDifferentialMerging { get; private set; }
        public bool UseAddOnlyMerging { get; private set; }
        public int Port { get; private set; } = DefaultPort;

        /// <summary>
        /// Throws ArgumentException for an unknown option, a missing value or a port that is not a
        /// number from 1 to 65535.
        /// </summary>
        public static CmdSettings Parse(IEnumerable<string> args)
        {
            var settings = new CmdSettings();
            using var enumerator = (args ?? Array.Empty<string>()).GetEnumerator();
            while (enumerator.MoveNext())
            {
                string arg = enumerator.Current;
                if (string.IsNullOrEmpty(arg))
                    continue;

                if (!IsOption(arg))
                {
                    settings.SourcePath.Add(arg);
                    continue;
                }

                string name = arg.TrimStart('-', '/');
                string value = null;
                int equals = name.IndexOf('=');
                if (equals >= 0)
                {
                    value = name.Substring(equals + 1);
                    name = name.Substring(0, equals);
                }

                string NextValue()
                {
                    if (value != null)
                        return value;
                    if (!enumerator.MoveNext() || string.IsNullOrEmpty(enumerator.Current))
                        throw new ArgumentException($"Option '{arg}' needs a value.");
                    return enumerator.Current;
                }

                switch (name.ToLowerInvariant())
                {
                    case "port":
                        string port = NextValue();
                        if (!int.TryParse(port, NumberStyles.None, CultureInfo.InvariantCulture, out int number) || number < 1 || number > 65535)
                            throw new ArgumentException($"'{port}' is not a port number.");
                        settings.Port = number;
                        break;
                    case "target":
                        settings.TargetPath = NextValue();
                        break;
                    case "source":
                        settings.SourcePath.Add(NextValue());
                        break;
                    case "gui":
                        settings.Gui = true;
                        break;
                    case "add-only-jobs":
                        settings.UseAddOnlyMergingForJobs = true;
                        break;
                    case "differential":
                        settings.UseDifferentialMerging = true;
                        break;
                    case "add-only":
                        settings.UseAddOnlyMerging = true;
                        break;
                    default:
                        throw new ArgumentException($"Unknown option '{arg}'.");
                }
            }

            return settings;
        }

        /// <summary>
        /// "/name" counts as an option only when it is not an existing absolute path, so Unix paths can
        /// be given as sources.
        /// </summary>
        private static bool IsOption(string arg)
        {
            if (arg.StartsWith("-", StringComparison.Ordinal))
                return true;
            return arg.StartsWith("/", StringComparison.Ordinal) && !System.IO.File.Exists(arg) && !System.IO.Directory.Exists(arg) && arg.IndexOf('/', 1) < 0;
        }
    }
}
