/*
 * Builds and updates databases from a loaded schema on SQLite or SQL Server. Every statement is
 * assembled through GetDefinition, which reads the static DatabaseDefinitions, so that property
 * must be set before any method that quotes names or maps types; otherwise those methods throw
 * InvalidOperationException. A typical run takes a connection from CreateConnection and collects
 * statements with GetSchemaUpdateStatements while no transaction is active. It then runs them with
 * ExecuteStatements and records the result with WriteDatabaseVersion inside one transaction.
 * GetDatabaseVersion and IsNewerVersion read back and rank the recorded versions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Microsoft.Data.SqlClient;
using TORLATIX.Data;
using TORLATIX.UniDataProvider.UniDbTypeMapping;

namespace TORLATIX.UniDataProvider
{
    /// <summary>
    /// Creates databases and brings their schema to the state a schema file describes, on SQLite
    /// or SQL Server, using the loaded database definitions for column types and quoting.
    /// </summary>
    public static class UniDataProvider
    {
        /// <summary>
        /// The database definitions shared by every caller; loaded once from the definitions file.
        /// </summary>
        public static UniDbDefinitions? DatabaseDefinitions { get; set; }

        /// <summary>
        /// The single lookup for quoting and type mapping; a database type with no entry makes
        /// GetDatabase throw NotSupportedException.
        /// </summary>
        private static UniDbDatabaseDefinition GetDefinition(DatabaseType databaseType)
        {
            if (DatabaseDefinitions == null)
            {
                throw new InvalidOperationException("The database definitions have not been loaded.");
            }
            return DatabaseDefinitions.GetDatabase(databaseType);
        }

        /// <summary>
        /// Every type other than SQLite gets a SqlConnection; the connection is returned unopened,
        /// and the caller disposes it.
        /// </summary>
        public static DbConnection CreateConnection(ConnectionInfo connectionInfo)
        {
            if (connectionInfo.DatabaseType == DatabaseType.SQLite)
            {
                return new SQLiteConnection(connectionInfo.ConnectionString);
            }
            return new SqlConnection(connectionInfo.ConnectionString);
        }

        /// <summary>
        /// Creates the empty database. SQLite creates its file on the first open; SQL Server needs
        /// the admin connection for CREATE DATABASE, without it the database must already exist.
        /// </summary>
        public static void CreateDatabase(ConnectionInfo connectionInfo, ConnectionInfo? adminConnectionInfo, string databaseName)
        {
            // For SQLite, opening and disposing a connection is enough, and the admin connection
            // is not used.
            if (connectionInfo.DatabaseType == DatabaseType.SQLite)
            {
                using (DbConnection connection = CreateConnection(connectionInfo))
                {
                    connection.Open();
                }
                return;
            }
            // With no admin connection nothing is sent, so the SQL Server database is left as it
            // is.
            if (adminConnectionInfo != null)
            {
                using (DbConnection admin = CreateConnection(adminConnectionInfo))
                {
                    admin.Open();
                    using (DbCommand command = admin.CreateCommand())
                    {
                        // The name is quoted through the SQL Server definition, so a closing quote
                        // inside it is doubled rather than ending the identifier.
                        command.CommandText = "CREATE DATABASE " + GetDefinition(DatabaseType.MSSQLServer).Quote(databaseName);
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// The statements that add the tables, columns and indexes of the schema that the database
        /// lacks. Reads the database's schema, so it runs before a transaction is begun.
        /// </summary>
        public static List<string> GetSchemaUpdateStatements(DbConnection connection, DatabaseType databaseType, UniDbSchema schema,
            IEnumerable<UniDbIndex> indexes)
        {
            // Resolved first, so missing definitions fail before any metadata is read.
            UniDbDatabaseDefinition definition = GetDefinition(databaseType);
            var statements = new List<string>();
            // Names compare ignoring case, so a schema table "Pipe" matches an existing "PIPE" and
            // gets no CREATE TABLE.
            HashSet<string> tables = ReadNames(connection, "Tables", "TABLE_NAME");
            // Columns are keyed as "TABLE.COLUMN", for example "Pipe.Length", and the loop below
            // builds its test keys the same way.
            var columns = new HashSet<string>(connection.GetSchema("Columns").Rows.Cast<DataRow>()
                .Select(r => r["TABLE_NAME"] + "." + r["COLUMN_NAME"]), StringComparer.OrdinalIgnoreCase);
            HashSet<string> existingIndexes = ReadNames(connection, "Indexes", "INDEX_NAME");

            foreach (UniDbTable table in schema.Tables)
            {
                // A missing table is created whole, with every column, its nullability and its
                // key, so none of its columns reach the ALTER branch.
                if (!tables.Contains(table.Name))
                {
                    var parts = table.Columns.Select(c => definition.Quote(c.Name) + " " +
                        definition.GetColumnType(c.Type, c.MaxLength) + (c.Nullable ? "" : " NOT NULL")).ToList();
                    // A table without key columns gets no PRIMARY KEY clause.
                    if (table.KeyColumns.Count > 0)
                    {
                        parts.Add("PRIMARY KEY (" + string.Join(", ", table.KeyColumns.Select(definition.Quote)) + ")");
                    }
                    // With double-quote quoting, a table Pipe keyed on Id gives CREATE TABLE
                    // "Pipe" ("Id" <type> NOT NULL, ..., PRIMARY KEY ("Id")).
                    statements.Add("CREATE TABLE " + definition.Quote(table.Name) + " (" + string.Join(", ", parts) + ")");
                    continue;
                }
                // Added columns are always nullable: existing rows have no value for them.
                foreach (UniDbColumn column in table.Columns.Where(c => !columns.Contains(table.Name + "." + c.Name)))
                {
                    statements.Add("ALTER TABLE " + definition.Quote(table.Name) + " ADD " + definition.Quote(column.Name) + " " +
                        definition.GetColumnType(column.Type, column.MaxLength));
                }
            }
            // An index whose Table is not one of this schema's tables is skipped.
            var schemaTables = new HashSet<string>(schema.Tables.Select(t => t.Name), StringComparer.OrdinalIgnoreCase);
            // An index name that already exists anywhere in the database is skipped, even when the
            // existing index is on another table.
            foreach (UniDbIndex index in indexes.Where(i => schemaTables.Contains(i.Table) && !existingIndexes.Contains(i.Name)))
            {
                statements.Add("CREATE " + (index.Unique ? "UNIQUE " : "") + "INDEX " + definition.Quote(index.Name) + " ON " +
                    definition.Quote(index.Table) + " (" + string.Join(", ", index.Columns.Select(definition.Quote)) + ")");
            }

            return statements;
        }

        /// <summary>
        /// Each statement runs on the given transaction. The first one that throws stops the loop,
        /// and statements that already ran are undone only if the caller rolls back.
        /// </summary>
        public static void ExecuteStatements(DbConnection connection, IEnumerable<string> statements, DbTransaction transaction)
        {
            foreach (string statement in statements)
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.Transaction = transaction;
                    command.CommandText = statement;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// A null cell becomes an empty name; comparison ignores case, as in the column set.
        /// </summary>
        private static HashSet<string> ReadNames(DbConnection connection, string collection, string column)
        {
            return new HashSet<string>(connection.GetSchema(collection).Rows.Cast<DataRow>()
                .Select(r => Convert.ToString(r[column]) ?? ""), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads the highest version and the origin GUID from the schema's version table; both
        /// are null when the table holds no rows.
        /// </summary>
        public static (string? Version, Guid? OriginGuid) GetDatabaseVersion(DbConnection connection, DatabaseType databaseType, UniDbSchema schema)
        {
            // The SELECT has no ORDER BY, so the highest version is picked in code rather than by
            // the database.
            UniDbDatabaseDefinition definition = GetDefinition(databaseType);
            string? version = null;
            Guid? origin = null;
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT " + definition.Quote("VER_Version") + ", " + definition.Quote("VER_GUID") +
                    " FROM " + definition.Quote(GetVersionTable(schema));
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL version stays null, so IsNewerVersion never ranks it above a real
                        // version.
                        string? rowVersion = reader.IsDBNull(0) ? null : reader.GetValue(0).ToString();
                        // The first row sets version even when it is null; later rows replace it
                        // only when IsNewerVersion ranks them higher. For example, rows "1.9",
                        // "1.10" and "1.2" end at "1.10".
                        if (version == null || IsNewerVersion(rowVersion, version))
                        {
                            version = rowVersion;
                        }
                        // The origin is the first non-NULL VER_GUID in read order; later rows do
                        // not change it.
                        if (origin == null && !reader.IsDBNull(1))
                        {
                            object value = reader.GetValue(1);
                            // A value that is already a Guid is used as is, and text is parsed;
                            // text that is not a GUID makes Guid.Parse throw FormatException.
                            origin = value is Guid guid ? guid : Guid.Parse(value.ToString()!);
                        }
                    }
                }
            }
            return (version, origin);
        }

        /// <summary>
        /// Adds a version row. GUIDs go to SQLite as upper-case text, the form EF Core reads and
        /// compares.
        /// </summary>
        public static void WriteDatabaseVersion(DbConnection connection, DatabaseType databaseType, UniDbSchema schema,
            string version, DateTime versionDate, Guid originGuid, string versionType, DbTransaction transaction)
        {
            UniDbDatabaseDefinition definition = GetDefinition(databaseType);
            // Values are listed in column order. VER_PK is a new GUID for each row, VER_Creator is
            // the process's user name and VER_TimeStamp is local time. For example, type "Create",
            // schema "Project" and version "3.1" give the memo "Create Project 3.1".
            var values = new (string Column, object Value)[]
            {
                ("VER_PK", GuidValue(databaseType, Guid.NewGuid())),
                ("VER_Version", version),
                ("VER_Date", versionDate),
                ("VER_Type", versionType),
                ("VER_Creator", Environment.UserName),
                ("VER_Memo", $"{versionType} {schema.Name} {version}"),
                ("VER_Security", ""),
                ("VER_GUID", GuidValue(databaseType, originGuid)),
                ("VER_TimeStamp", DateTime.Now)
            };
            using (DbCommand command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                // Each value travels as a parameter named "@" plus its column, such as
                // @VER_Version, so only quoted names go into the SQL text.
                command.CommandText = "INSERT INTO " + definition.Quote(GetVersionTable(schema)) + " (" +
                    string.Join(", ", values.Select(v => definition.Quote(v.Column))) + ") VALUES (" +
                    string.Join(", ", values.Select(v => "@" + v.Column)) + ")";
                foreach (var (column, value) in values)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + column;
                    parameter.Value = value;
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The "D" form is 36 characters with hyphens and no braces; for other database types the
        /// Guid itself is handed to the provider.
        /// </summary>
        private static object GuidValue(DatabaseType databaseType, Guid value)
        {
            return databaseType == DatabaseType.SQLite ? value.ToString("D").ToUpperInvariant() : value;
        }

        /// <summary>
        /// Both version methods need the schema's VersionTable attribute; without it they throw
        /// before any SQL is sent.
        /// </summary>
        private static string GetVersionTable(UniDbSchema schema)
        {
            return schema.VersionTable ?? throw new InvalidOperationException($"The schema '{schema.Name}' names no version table.");
        }

        /// <summary>
        /// True when candidate is a higher version than current ("1.10.0.0" is above "1.9.0.0");
        /// values that are not version numbers compare as text.
        /// </summary>
        public static bool IsNewerVersion(string? candidate, string? current)
        {
            // An empty or whitespace candidate never wins, so a blank row cannot replace a real
            // version.
            if (string.IsNullOrWhiteSpace(candidate))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(current))
            {
                return true;
            }
            // Both values must parse; Version.TryParse needs at least major.minor, so a bare "2"
            // falls through to the text comparison.
            if (Version.TryParse(candidate, out Version? candidateVersion) && Version.TryParse(current, out Version? currentVersion))
            {
                return candidateVersion > currentVersion;
            }
            // With ordinal text comparison, "2.0-rc" ranks above "2.0" because it extends the same
            // prefix.
            return string.CompareOrdinal(candidate, current) > 0;
        }
    }
}
