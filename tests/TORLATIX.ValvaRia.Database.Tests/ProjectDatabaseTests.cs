/*
 * Exercises the project database layer against SQLite files in a per-test temp folder. It covers
 * user databases with sections, nodes, inspections and observations, the meta database found
 * beside a project, soft deletes and column setting, and the system database's registry of
 * projects. CreateProject writes the schema file and opens a new UserDatabase over it. Each test
 * opens it in several using blocks, so every assertion reads what an earlier instance committed to
 * the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.ValvaRia.Database.Tests
{
    public class ProjectDatabaseTests : IDisposable
    {
        /// <summary>
        /// The GUID in the folder name keeps each test instance in its own folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "vxdb-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // An IOException from a file still held open is swallowed so cleanup cannot fail the
            // test.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private UserDatabase CreateProject(string name = "Project.db3")
        {
            var info = new ConnectionInfo(DatabaseType.SQLite) { ConnectionString = ProjectDatabaseSchema.SqliteConnectionString(name) };
            // CreateProject runs again before every reopen, and the later blocks still find the
            // earlier rows. So calling Create on an existing file keeps its data.
            UserDatabase.Create(20, info, _folder);
            return new UserDatabase(new DataConnector(new DataConnector(info), EntityModel.User, true), false);
        }

        [Fact]
        public void NewProject_SectionAndNode_AddQueryUpdateDelete()
        {
            var projectId = Guid.NewGuid();
            var sectionId = Guid.NewGuid();
            var nodeId = Guid.NewGuid();
            using (var db = CreateProject())
            {
                db.ExecuteAction(ctx =>
                {
                    ctx.NODE.AddObject(new NODE { OBJ_PK = nodeId, OBJ_Project_FK = projectId, OBJ_Key = "MH-1", OBJ_RimToInvert = 101.25m });
                    ctx.SECTION.AddObject(new SECTION { OBJ_PK = sectionId, OBJ_Project_FK = projectId, OBJ_Key = "S-1", OBJ_FromNode_REF = nodeId, OBJ_Length = 42.5m, OBJ_ConstructionDate = new DateTime(2024, 5, 1, 8, 30, 0) });
                });
                // Commit returns the number of rows saved, here the one node and the one section.
                Assert.Equal(2, db.Commit());
            }

            using (var db = CreateProject())
            {
                SECTION section = db.ExecuteFunc(ctx => ctx.SECTION.Single(s => s.OBJ_Key == "S-1"));
                Assert.Equal(sectionId, section.OBJ_PK);
                Assert.Equal(nodeId, section.OBJ_FromNode_REF);
                Assert.Equal(42.5m, section.OBJ_Length);
                Assert.Equal(new DateTime(2024, 5, 1, 8, 30, 0), section.OBJ_ConstructionDate);
                Assert.Equal(101.25m, db.Entity.NODE.Single(n => n.OBJ_PK == nodeId).OBJ_RimToInvert);

                // The rename and the node delete go out in one commit, and the third instance
                // checks both.
                section.OBJ_Key = "S-1a";
                db.Delete(db.Entity.NODE.Single(n => n.OBJ_PK == nodeId));
                db.Commit();
            }

            using (var db = CreateProject())
            {
                Assert.Equal("S-1a", db.Entity.SECTION.Single().OBJ_Key);
                // Unlike MarkDeleted further down, Delete removes the node row entirely.
                Assert.False(db.Entity.NODE.Any());
            }
        }

        [Fact]
        public void Inspection_Observations_NavigateBothWays()
        {
            var sectionId = Guid.NewGuid();
            var inspectionId = Guid.NewGuid();
            using (var db = CreateProject())
            {
                db.Entity.SECTION.AddObject(new SECTION { OBJ_PK = sectionId, OBJ_Project_FK = Guid.NewGuid() });
                db.Entity.SECINSP.AddObject(new SECINSP { INS_PK = inspectionId, INS_Section_FK = sectionId });
                db.Entity.SECOBS.AddObject(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspectionId, OBS_OpCode = "BAB", OBS_Distance = 3.5m });
                db.Entity.SECOBS.AddObject(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspectionId, OBS_OpCode = "BCA", OBS_Distance = 7m });
                db.Commit();
            }

            using (var db = CreateProject())
            {
                SECTION section = db.Entity.SECTION.Single();
                SECINSP inspection = section.SECINSP.Single();
                // Ordering by distance, 3.5 then 7, gives BAB before BCA.
                Assert.Equal(new[] { "BAB", "BCA" }, inspection.SECOBS.OrderBy(o => o.OBS_Distance).Select(o => o.OBS_OpCode));
                SECOBS observation = db.Entity.SECOBS.First(o => o.OBS_OpCode == "BCA");
                // The observation's navigation must return the very instance reached from the
                // section, not a second copy.
                Assert.Same(inspection, observation.SECINSP);
                Assert.Equal(7m, ((TORLATIX.ValvaRia.Data.Interfaces.IObservation)observation).V_OBS_Distance);
            }
        }

        [Fact]
        public void MetaDatabase_FoundBesideProject_StoresWorkGroup()
        {
            // The meta file takes the project file's name plus _Meta. The Lonely.db3 test below
            // has no such file and gets null.
            var info = new ConnectionInfo(DatabaseType.SQLite) { ConnectionString = ProjectDatabaseSchema.SqliteConnectionString("Project_Meta.db3") };
            MetaDatabase.Create(20, info, _folder);
            var groupId = Guid.NewGuid();
            using (var db = CreateProject())
            {
                MetaDatabase meta = db.MetaDatabase;
                Assert.NotNull(meta);
                meta.ExecuteAction(ctx => ctx.WORKGROUP.AddObject(new WORKGROUP { WG_PK = groupId, WG_Key = "North" }));
                meta.Commit();
                meta.Dispose();
            }

            using (var db = CreateProject())
            {
                Assert.Equal("North", db.MetaDatabase.Entity.WORKGROUP.Single(w => w.WG_PK == groupId).WG_Key);
            }
        }

        [Fact]
        public void MetaDatabase_MissingFile_IsNull()
        {
            using (var db = CreateProject("Lonely.db3"))
            {
                Assert.Null(db.MetaDatabase);
            }
        }

        [Fact]
        public void MarkDeleted_StampsDeletedColumn_RowStays()
        {
            var nodeId = Guid.NewGuid();
            using (var db = CreateProject())
            {
                var node = new NODE { OBJ_PK = nodeId, OBJ_Project_FK = Guid.NewGuid() };
                db.Entity.NODE.AddObject(node);
                db.Commit();
                // After MarkDeleted, the row stays in the table and only OBJ_Deleted is stamped,
                // as the second block checks.
                node.MarkDeleted(db.Entity);
                // SetValue writes by column name. The integer 12 is read back as the string "12".
                node.SetValue("OBJ_Spare9", 12);
                db.Commit();
            }

            using (var db = CreateProject())
            {
                NODE stored = db.Entity.NODE.Single(n => n.OBJ_PK == nodeId);
                Assert.NotNull(stored.OBJ_Deleted);
                Assert.Equal("12", stored.OBJ_Spare9);
                // A name that is not a column makes SetValue throw ArgumentException.
                Assert.Throws<ArgumentException>(() => stored.SetValue("NoSuchColumn", 1));
            }
        }

        [Fact]
        public void SystemDatabase_RegisteredProject_RoundTrip()
        {
            string systemFile = Path.Combine(_folder, "Config", "WCSYS.db3");
            string userFile = Path.Combine(_folder, "Project.db3");
            var user = new ConnectionInfo(DatabaseType.SQLite) { ConnectionString = ProjectDatabaseSchema.SqliteConnectionString(userFile) };
            var meta = new ConnectionInfo(DatabaseType.SQLite) { DataSource = _folder, DatabaseName = "Project_Meta.db3" };
            using (var system = new SystemDatabase(systemFile))
            {
                system.RegisterUserDb(user, "Converting", true, true);
                // The same user database is registered twice, yet the second block expects exactly
                // one live PROJDIR row.
                system.RegisterUserDb(user, "Converting", true, true);
                system.RegisterMetaDb(meta, "Converting", true, true);
            }

            using (var system = new SystemDatabase(systemFile))
            {
                ProjectDir dir = ProjectDir.Cast(system.Entity.PROJDIR.Single(d => d.PDIR_Deleted == null));
                // The directory name is the project file's name without its extension.
                Assert.Equal("Project", dir.Name);
                Assert.True(dir.Entity.PDIR_Current);
                Assert.Equal(userFile, new DataConnector(dir.GetConnection()).FileName);
                Assert.Equal(Path.Combine(_folder, "Project_Meta.db3"), new DataConnector(dir.GetMetaConnection()).FileName);
                // Only registered here, Project.db3 was never created, so a connection attempt
                // reports Failed.
                Assert.Equal(CheckStateType.Failed, new DataConnector(dir.GetConnection()).TryConnect(false, 5, false, 0));
                // the registry's copy of the row (ProjectItem.ProjDirMetadata) restores it
                var restored = new PROJDIR();
                restored.SetValues(JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(Convert.FromBase64String(dir.Entity.ToMetadata())));
                Assert.Equal(new object[] { dir.PrimaryKey, "Project_Meta.db3", true, null }, new object[] { restored.PDIR_PK, restored.PDIR_MetaDatabase, restored.PDIR_Current, restored.PDIR_Deleted });
                // After Delete and Commit, the next instance finds no PROJDIR row at all, so the
                // row is removed rather than stamped deleted.
                system.Delete(dir);
                system.Commit();
            }

            using (var system = new SystemDatabase(systemFile))
            {
                Assert.False(system.Entity.PROJDIR.Any());
            }
        }
    }
}
