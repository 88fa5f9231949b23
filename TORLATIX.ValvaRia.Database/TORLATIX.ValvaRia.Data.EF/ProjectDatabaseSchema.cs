using System;
using System.IO;
using Mono.Data.Sqlite;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Creates SQLite project databases from the schemas shipped in this assembly (WCUSER.sql for the
    /// user database, WCMETA.sql for the meta database, WCSYS.sql for the system database).
    /// </summary>
    public static class ProjectDatabaseSchema
    {
        /// <summary>The schema script of a model, read from the embedded resource.</summary>
        public static string GetScript(string model)
        {
            using (Stream stream = typeof(ProjectDatabaseSchema).Assembly.GetManifestResourceStream(model + ".sql"))
            {
                if (stream == null)
                {
                    throw new ArgumentException($"No schema is shipped for the model '{model}'.", nameof(model));
                }

                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Creates the SQLite file with the model's tables. An existing file is left untouched and
        /// false is returned.
        /// </summary>
        public static bool CreateSqliteDatabase(string fileName, string model)
        {
            if (File.Exists(fileName) && new FileInfo(fileName).Length > 0)
            {
                return false;
            }

            string directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Directory.CreateDirectory(directory);
            string script = GetScript(model);
            using (var connection = new SqliteConnection(SqliteConnectionString(fileName)))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                using (var command = connection.CreateCommand())
                {
                    command.Transaction = transaction;
                    command.CommandText = script;
                    command.ExecuteNonQuery();
                    transaction.Commit();
                }
            }

            return true;
        }

        /// <summary>Connection string of Mono.Data.Sqlite for a database file.</summary>
        public static string SqliteConnectionString(string fileName)
        {
            return new SqliteConnectionStringBuilder { DataSource = fileName }.ToString();
        }
    }
}
