using System;
using System.Data.Common;
using System.IO;
using System.Text;

namespace TORLATIX.Data
{
    /// <summary>
    /// A legacy connection: the engine and its provider-specific connection string. Where no
    /// connection string is set, it is built from the parts (data source, database, login).
    /// </summary>
    public class ConnectionInfo
    {
        private string? _connectionString;

        public ConnectionInfo()
            : this(DatabaseType.SQLite)
        {
        }

        public ConnectionInfo(DatabaseType databaseType)
        {
            DatabaseType = databaseType;
            Authentication = IsFileType(databaseType) ? AuthenticationType.NotApplicable : AuthenticationType.WindowsAuthentication;
        }

        /// <summary>A copy of another connection.</summary>
        public ConnectionInfo(ConnectionInfo other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));
            DatabaseType = other.DatabaseType;
            Authentication = other.Authentication;
            DataSource = other.DataSource;
            DatabaseName = other.DatabaseName;
            UserName = other.UserName;
            Password = other.Password;
            Options = other.Options;
            MultiDB = other.MultiDB;
            _connectionString = other._connectionString;
        }

        public DatabaseType DatabaseType { get; set; }

        public string? ConnectionString
        {
            get => _connectionString ?? BuildConnectionString();
            set => _connectionString = value;
        }

        public AuthenticationType Authentication { get; set; }

        /// <summary>Folder of a file database, or "server\instance" of a server.</summary>
        public string? DataSource { get; set; }

        /// <summary>File name of a file database, or the database on a server.</summary>
        public string? DatabaseName { get; set; }

        public string? UserName { get; set; }

        public string? Password { get; set; }

        /// <summary>Extra connection options; "ATTACH" attaches DatabaseName as a file to the server.</summary>
        public string? Options { get; set; }

        /// <summary>Several result sets open at once on one connection (MARS).</summary>
        public bool MultiDB { get; set; }

        /// <summary>Log in with the Windows account rather than a login name.</summary>
        public bool IntegratedSecurity
        {
            get => Authentication == AuthenticationType.WindowsAuthentication;
            set
            {
                if (value)
                    Authentication = AuthenticationType.WindowsAuthentication;
                else if (Authentication == AuthenticationType.WindowsAuthentication)
                    Authentication = AuthenticationType.UseLoginID;
            }
        }

        /// <summary>Server (or folder) part of DataSource.</summary>
        public string ServerOrPath
        {
            get
            {
                var source = DataSource ?? string.Empty;
                if (IsFileType(DatabaseType))
                    return source;
                int slash = source.IndexOf('\\');
                return slash < 0 ? source : source.Substring(0, slash);
            }
        }

        /// <summary>Instance part of a server's DataSource ("SQLEXPRESS" of ".\SQLEXPRESS").</summary>
        public string Service
        {
            get
            {
                var source = DataSource ?? string.Empty;
                int slash = source.IndexOf('\\');
                return IsFileType(DatabaseType) || slash < 0 ? string.Empty : source.Substring(slash + 1);
            }
        }

        /// <summary>The type as stored in settings ("SQLite", "Express", …); unknown text leaves the type as it is.</summary>
        public string DatabaseTypeText
        {
            get => TypeText(DatabaseType);
            set
            {
                foreach (DatabaseType type in Enum.GetValues(typeof(DatabaseType)))
                {
                    if (string.Equals(TypeText(type), value, StringComparison.OrdinalIgnoreCase))
                    {
                        DatabaseType = type;
                        return;
                    }
                }
            }
        }

        public static string TypeText(DatabaseType type)
        {
            switch (type)
            {
                case DatabaseType.SQLite: return "SQLite";
                case DatabaseType.MSSQLServer: return "SQLServer";
                case DatabaseType.Access: return "Access";
                case DatabaseType.Access2007: return "Access2007";
                case DatabaseType.Express: return "Express";
                case DatabaseType.SqlCe40: return "SqlCe40";
                default: return type.ToString();
            }
        }

        public static bool IsFileType(DatabaseType type) =>
            type == DatabaseType.SQLite || type == DatabaseType.SqlCe40 || type == DatabaseType.Access || type == DatabaseType.Access2007;

        /// <summary>
        /// Enough to connect: an explicit connection string, or a data source plus, for files, the
        /// file name and, for a server login, the login name.
        /// </summary>
        public static bool IsValid(ConnectionInfo? info)
        {
            if (info == null)
                return false;
            if (info._connectionString != null)
                return info._connectionString.Length > 0;
            if (string.IsNullOrEmpty(info.DataSource))
                return false;
            if (IsFileType(info.DatabaseType))
                return !string.IsNullOrEmpty(info.DatabaseName);
            return info.Authentication != AuthenticationType.UseLoginID || !string.IsNullOrEmpty(info.UserName);
        }

        private string BuildConnectionString()
        {
            var source = DataSource ?? string.Empty;
            var database = DatabaseName ?? string.Empty;
            switch (DatabaseType)
            {
                case DatabaseType.SQLite:
                case DatabaseType.SqlCe40:
                    return "Data Source=" + Path.Combine(source, database);
                case DatabaseType.Access:
                    return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(source, database);
                case DatabaseType.Access2007:
                    return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Path.Combine(source, database);
                default:
                    var text = "Data Source=" + EscapeConnectionValue(source);
                    if (string.Equals(Options, "ATTACH", StringComparison.OrdinalIgnoreCase))
                        text += ";AttachDbFilename=" + EscapeConnectionValue(database);
                    else if (database.Length > 0)
                        text += ";Initial Catalog=" + EscapeConnectionValue(database);
                    text += IntegratedSecurity ? ";Integrated Security=True" : ";User ID=" + EscapeConnectionValue(UserName) + ";Password=" + EscapeConnectionValue(Password);
                    if (MultiDB)
                        text += ";MultipleActiveResultSets=True";
                    return text;
            }
        }

        /// <summary>A value as it stands in a connection string, quoted where it holds separators.</summary>
        public static string EscapeConnectionValue(string? value)
        {
            var builder = new StringBuilder();
            DbConnectionStringBuilder.AppendKeyValuePair(builder, "k", value ?? string.Empty);
            return builder.ToString().Substring(2);
        }

        /// <summary>Short description for display: type, source and database.</summary>
        public override string ToString() => TypeText(DatabaseType) + ": " + DataSource + (string.IsNullOrEmpty(DatabaseName) ? "" : " / " + DatabaseName);
    }
}
