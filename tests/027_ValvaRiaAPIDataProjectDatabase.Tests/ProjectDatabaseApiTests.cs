/*
 * Exercises ValvaRiaAPIDataProjectDatabase against SQLite files built in a temp folder per test
 * instance. MakeProject writes a project database whose one PROJECT row holds the meta database
 * link: type, server or path, database name, user and an optionally encrypted password.
 * MakeEmptyDatabase writes a file with only a META_INFO table. The tests read that link back, let
 * the API search the folder for a meta file and store what it finds, and check that GetApi refuses
 * null, non-project and missing databases without creating a file.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using ValvaRia.API.Data.ProjectDatabase;
using ValvaRia.API.Shared;
using Xunit;

namespace ValvaRia.API.Data.ProjectDatabase.Tests
{
    public class ProjectDatabaseApiTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string m_dir = Directory.CreateTempSubdirectory("vr027_").FullName;

        public void Dispose()
        {
            // Pooled connections keep the files open; clearing the pools first lets the folder be
            // deleted.
            SqliteConnection.ClearAllPools();
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// A project database file with one PROJECT row linking to a meta database.
        /// </summary>
        private string MakeProject(string name, string metaType, string metaPath, string metaDb, bool? encrypted = null, string password = null)
        {
            var path = Path.Combine(m_dir, name);
            // Opening with only a Data Source creates the file when it does not exist.
            using (var connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText =
                    "CREATE TABLE PROJECT (PRJ_PK TEXT PRIMARY KEY, PRJ_MetaDatabaseType TEXT, PRJ_MetaAuthentication INTEGER, PRJ_MetaServerOrPath TEXT, " +
                    "PRJ_MetaPort TEXT, PRJ_MetaService TEXT, PRJ_MetaDatabase TEXT, PRJ_MetaUser TEXT, PRJ_MetaPassword TEXT, PRJ_MetaEncrypted INTEGER);" +
                    "INSERT INTO PROJECT VALUES ($pk, $type, 2, $path, NULL, NULL, $db, 'sa', $pwd, $enc);";
                command.Parameters.AddWithValue("$pk", Guid.NewGuid().ToString());
                // A null argument is passed as DBNull.Value, which stores SQL NULL in the column.
                command.Parameters.AddWithValue("$type", (object)metaType ?? DBNull.Value);
                command.Parameters.AddWithValue("$path", (object)metaPath ?? DBNull.Value);
                command.Parameters.AddWithValue("$db", (object)metaDb ?? DBNull.Value);
                command.Parameters.AddWithValue("$pwd", (object)password ?? DBNull.Value);
                // A boxed bool? stores 1 or 0, or NULL when it has no value.
                command.Parameters.AddWithValue("$enc", (object)encrypted ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
            return path;
        }

        private void MakeEmptyDatabase(string name)
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(m_dir, name)))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "CREATE TABLE META_INFO (ID INTEGER)";
                command.ExecuteNonQuery();
            }
        }

        private static ValvaRiaProjectDatabaseAPI Api(string path)
        {
            Assert.True(ValvaRiaAPIDataProjectDatabase.GetApi(new ValvaRiaDbConnectionInfo("Data Source=" + path)).IsSuccess(out var api));
            return api;
        }

        [Fact]
        public void GetMetaConnectionInfoReadsTheStoredSQLiteLink()
        {
            // The link is stored as a folder plus a file name; the datasource read back is the two
            // combined.
            var project = MakeProject("p1.db", "SQLITE", m_dir, "p1_Meta.db");

            Assert.True(Api(project).GetMetaConnectionInfo().IsSuccess(out var meta));

            Assert.Equal(Path.Combine(m_dir, "p1_Meta.db"), meta.Datasource);
        }

        [Fact]
        public void GetMetaConnectionInfoBuildsSqlServerLoginAndDecryptsPassword()
        {
            // The trailing backslash is stripped to give "srv". The password, stored encrypted,
            // comes back decrypted.
            var project = MakeProject("p2.db", "MSSQL", @"srv\", "Proj_Meta", true, ValvaRiaAPIShared.EncryptDbAuthentication("s3cret"));

            Assert.True(Api(project).GetMetaConnectionInfo().IsSuccess(out var meta));

            Assert.Equal("srv", meta.Datasource);
            Assert.Equal("Proj_Meta", meta.DatabaseName);
            Assert.Equal("sa", meta.UserName);
            Assert.Equal("s3cret", meta.Password);
        }

        [Fact]
        public void TryToFindAndUpdateValidMetaConnectionInfoRepairsTheLink()
        {
            // The stored folder does not exist. A file named after the project, p3_Meta.db, sits
            // in the project's own folder.
            var project = MakeProject("p3.db", "SQLITE", "/moved/elsewhere", "old_Meta.db");
            MakeEmptyDatabase("p3_Meta.db");
            var api = Api(project);

            Assert.True(api.TryToFindAndUpdateValidMetaConnectionInfo().IsSuccess(out var found));

            Assert.Equal(Path.Combine(m_dir, "p3_Meta.db"), found.Datasource);
            // The repaired link is written back, so a later read returns the same datasource.
            Assert.True(api.GetMetaConnectionInfo().IsSuccess(out var stored));
            Assert.Equal(found.Datasource, stored.Datasource);
        }

        [Fact]
        public void MetaSearchFallsBackToAnyMetaFileAndFailsWhenThereIsNone()
        {
            var project = MakeProject("p4.db", "SQLITE", "/gone", "x.db");

            // With no meta file in the folder, the search fails.
            Assert.False(Api(project).TryToFindAndUpdateValidMetaConnectionInfo().IsSuccess(out _));

            MakeEmptyDatabase("other_Meta.db");
            // Any file ending in _Meta.db is accepted, even one not named after the project.
            Assert.True(Api(project).TryToFindAndUpdateValidMetaConnectionInfo().IsSuccess(out var found));
            Assert.EndsWith("other_Meta.db", found.Datasource);
        }

        [Fact]
        public void GetApiRefusesMissingAndNonProjectDatabases()
        {
            Assert.False(ValvaRiaAPIDataProjectDatabase.GetApi(null).IsSuccess(out _));

            MakeEmptyDatabase("plain.db");
            var result = ValvaRiaAPIDataProjectDatabase.GetApi(new ValvaRiaDbConnectionInfo("Data Source=" + Path.Combine(m_dir, "plain.db")));
            Assert.False(result.IsSuccess(out _));
            // The refusal message must name WCUSER.
            Assert.Contains("WCUSER", result.Message);

            var missing = ValvaRiaAPIDataProjectDatabase.GetApi(new ValvaRiaDbConnectionInfo("Data Source=" + Path.Combine(m_dir, "none.db")));
            Assert.False(missing.IsSuccess(out _));
            // The refusal must leave no file behind, although opening a SQLite connection on that
            // path would create one.
            Assert.False(File.Exists(Path.Combine(m_dir, "none.db")));
        }

        [Fact]
        public void PasswordEncryptionRoundTripsAndRefusesForeignValues()
        {
            var encrypted = ValvaRiaAPIShared.EncryptDbAuthentication("pw");

            Assert.NotEqual("pw", encrypted);
            Assert.Equal("pw", ValvaRiaAPIShared.DecryptDbAuthentication(encrypted));
            // A value not produced by EncryptDbAuthentication throws ValvaRiaAPIException instead
            // of returning text.
            Assert.Throws<ValvaRiaAPIException>(() => ValvaRiaAPIShared.DecryptDbAuthentication("bm90IG91cnM="));
        }
    }
}
