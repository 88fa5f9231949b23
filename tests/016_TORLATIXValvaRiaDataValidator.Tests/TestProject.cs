/*
 * Builds a throwaway SQLite project for the validator tests in a uniquely named temporary folder.
 * The constructor creates the tables and one PROJECT row whose path is the folder itself.
 * AddSections then fills the section, inspection and observation tables with the fixed keys held
 * in the static fields. WriteFile places rule files next to the database, and Dispose removes the
 * whole folder.
 */
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace TORLATIX.ValvaRia.DataValidator.Tests
{
    /// <summary>
    /// A small project database (SQLite file) and rule files in a temporary folder.
    /// </summary>
    internal sealed class TestProject : IDisposable
    {
        /// <summary>
        /// These keys are created once per test run and shared by every instance; each instance has
        /// its own database file, so reusing them across instances causes no clash.
        /// </summary>
        public static readonly Guid Section1 = Guid.NewGuid();
        public static readonly Guid Section2 = Guid.NewGuid();
        public static readonly Guid Inspection1 = Guid.NewGuid();
        public static readonly Guid Inspection2 = Guid.NewGuid();

        public TestProject()
        {
            // The "N" format gives 32 hex digits with no dashes, so each instance gets its own
            // folder and parallel tests never share a database.
            Folder = Path.Combine(Path.GetTempPath(), "dv016_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            DbPath = Path.Combine(Folder, "project.db3");
            // The schema holds only the columns the tests fill or read; the file is created by
            // this first connection.
            Execute(@"
CREATE TABLE PROJECT (PRJ_PK GUID, PRJ_Path TEXT, PRJ_Deleted DATETIME);
CREATE TABLE SECTION (OBJ_PK GUID, OBJ_Key TEXT, OBJ_Number TEXT, OBJ_Type TEXT, OBJ_SortOrder INT, OBJ_Length DECIMAL, OBJ_Shape_WKT TEXT, OBJ_Deleted DATETIME);
CREATE TABLE SECINSP (INS_PK GUID, INS_Section_FK GUID, INS_SortOrder INT, INS_StartDate DATETIME, INS_Method TEXT, INS_Deleted DATETIME);
CREATE TABLE SECOBS (OBS_PK GUID, OBS_Inspection_FK GUID, OBS_OpCode TEXT, OBS_SortOrder INT, OBS_Distance DECIMAL, OBS_Deleted DATETIME);
CREATE TABLE NODE (OBJ_PK GUID, OBJ_Key TEXT, OBJ_Number TEXT, OBJ_Type TEXT, OBJ_SortOrder INT, OBJ_Deleted DATETIME);
CREATE TABLE NODINSP (INS_PK GUID, INS_Node_FK GUID, INS_Deleted DATETIME);
CREATE TABLE NODOBS (OBS_PK GUID, OBS_Inspection_FK GUID, OBS_OpCode TEXT, OBS_SortOrder INT, OBS_Deleted DATETIME);");
            // PRJ_Path points at the temporary folder, which is where WriteFile puts the rule
            // files.
            Execute("INSERT INTO PROJECT (PRJ_PK, PRJ_Path) VALUES (@p0, @p1)", Guid.NewGuid(), Folder);
        }

        public string Folder { get; }

        public string DbPath { get; }

        /// <summary>
        /// Every call opens a new connection, and the caller must dispose it.
        /// </summary>
        public SqliteConnection Open()
        {
            var connection = new SqliteConnection("Data Source=" + DbPath);
            connection.Open();
            return connection;
        }

        public void Execute(string sql, params object[] values)
        {
            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    // A null argument is stored as SQL NULL through DBNull.Value; for example,
                    // shape2 = null leaves OBJ_Shape_WKT empty.
                    command.Parameters.Add(new SqliteParameter("@p" + i, values[i] ?? DBNull.Value));
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Section 1 (key S1) with one inspection and observations at 0, 5 and 10 m; section 2
        /// (key S2) with one inspection.
        /// </summary>
        public void AddSections(string method2, string key2, decimal lastDistance1, string shape2 = null, decimal? length2 = null)
        {
            // The line from (0 0 0) to (3 4 0) has a length of 5, equal to the stored OBJ_Length
            // of 5, so section S1 has consistent geometry.
            Execute("INSERT INTO SECTION (OBJ_PK, OBJ_Key, OBJ_SortOrder, OBJ_Length, OBJ_Shape_WKT) VALUES (@p0, 'S1', 1, 5, 'LINESTRING Z (0 0 0, 3 4 0)')", Section1);
            // Key, length and shape of section 2 come from the caller, so a test can make that
            // section differ from S1 or leave fields null.
            Execute("INSERT INTO SECTION (OBJ_PK, OBJ_Key, OBJ_SortOrder, OBJ_Length, OBJ_Shape_WKT) VALUES (@p0, @p1, 2, @p2, @p3)", Section2, key2, length2, shape2);
            Execute("INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_SortOrder, INS_Method) VALUES (@p0, @p1, 1, 'A')", Inspection1, Section1);
            Execute("INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_SortOrder, INS_Method) VALUES (@p0, @p1, 1, @p2)", Inspection2, Section2, method2);
            // Sort orders run 1, 2 and 3 in the order of the distances below.
            int order = 1;
            // With lastDistance1 = 10 the observations of section 1 lie at 0, 5 and 10 m; any
            // other value moves only the last one.
            foreach (decimal distance in new[] { 0m, 5m, lastDistance1 })
            {
                Execute("INSERT INTO SECOBS (OBS_PK, OBS_Inspection_FK, OBS_OpCode, OBS_SortOrder, OBS_Distance) VALUES (@p0, @p1, 'BAB', @p2, @p3)",
                    Guid.NewGuid(), Inspection1, order++, distance);
            }
        }

        /// <summary>
        /// Returns the full path so the test can pass it straight to the code under test.
        /// </summary>
        public string WriteFile(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            try
            {
                // The recursive delete also removes the database and the rule files; an
                // IOException, for example from a file still in use, is ignored so disposal never
                // fails a test.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
