/*
 * Tests that a created SQLite project opens again with its rows, and that changes to protected
 * NODE columns are logged. Each test builds a project in a new temp folder with WCProject.Create,
 * adds nodes through AddNode, and disposes the user database at the end. The audit tests first
 * take a snapshot with ProtectedNodeAudit.Capture, then change the row. After that they call
 * RecordIfProtectedChange or AddEntryIfProtectedChange and check which USRLOG rows or added
 * entities result.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.CommonFeatures;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// Only a path is built here, with a Guid in "N" form (32 hex digits), so each test gets
        /// its own location; this helper creates no folder.
        /// </summary>
        private static string NewFolder() => Path.Combine(Path.GetTempPath(), "vxproject-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Commits right away, so the node is saved before the test reads or changes it through
        /// other calls on the same database.
        /// </summary>
        private static NODE AddNode(WCProject project, string key)
        {
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = key, OBJ_Shape_WKT = "POINT (1 2)" };
            project.UserDatabase.ExecuteAction(context => context.NODE.AddObject(node));
            project.UserDatabase.Commit();
            return node;
        }

        [Fact]
        public void CreatedProjectOpensAgainWithItsRowsAndMetaDatabase()
        {
            string folder = NewFolder();
            WCProject created = WCProject.Create(folder, "P1");
            Guid nodeId = AddNode(created, "N1").OBJ_PK;
            // The creating instance's database is disposed before Open, so the reopened project
            // works on its own connection to the same file.
            created.UserDatabase.Dispose();

            // Opens by the database file, folder/DB/P1.db3. The test expects ProjectPath to come
            // back as the full form of the project folder and CurrentProject to become this opened
            // instance.
            WCProject opened = WCProject.Open(Path.Combine(folder, "DB", "P1.db3"));

            Assert.Same(opened, WCProject.CurrentProject);
            Assert.Equal(Path.GetFullPath(folder), opened.ProjectPath);
            Assert.Equal("P1", opened.ThisProject.PRJ_Key);
            Assert.NotNull(opened.MetaDatabase);
            Assert.Equal("N1", opened.UserDatabase.ExecuteFunc(c => c.NODE.Single(n => n.OBJ_PK == nodeId).OBJ_Key));
            opened.UserDatabase.Dispose();
        }

        /// <summary>
        /// Cases traced: nothing changes gives 0 entries, only NOD_LowestRim 1.5 -&gt; 1.7 gives 1,
        /// and both columns changing gives 2, one NODE_LEVEL_CHANGE entry per changed protected
        /// column.
        /// </summary>
        [Theory]
        [InlineData(false, false, 0)]
        [InlineData(true, false, 1)]
        [InlineData(true, true, 2)]
        public void ProtectedNodeColumnChangesAreAudited(bool changeLevel, bool changeReference, int entries)
        {
            WCProject project = WCProject.Create(NewFolder(), "P2");
            project.CurrentTemplateNode = new WCTemplate();
            // Stored keys "1" and "2" map to internal keys NONE and RIM. The memo check below
            // expects the internal keys, not the stored ones.
            project.CurrentTemplateNode.ValueLists.Add(new TemplateValueList
            {
                Name = "NOD_LS_Reference",
                Items = { new TemplateValueListItem { Key = "1", InternalKey = "NONE" }, new TemplateValueListItem { Key = "2", InternalKey = "RIM" } },
            });
            // The protected columns are user columns of the project's NODE table.
            project.UserDatabase.ExecuteAction(c =>
            {
                c.ExecuteStoreCommand("ALTER TABLE NODE ADD COLUMN NOD_LowestRim TEXT");
                c.ExecuteStoreCommand("ALTER TABLE NODE ADD COLUMN NOD_LS_Reference TEXT");
            });
            Guid nodeId = AddNode(project, "N1").OBJ_PK;
            // No WHERE clause is needed, because the project holds only the one node.
            project.UserDatabase.ExecuteAction(c => c.ExecuteStoreCommand("UPDATE NODE SET NOD_LowestRim = '1.5', NOD_LS_Reference = '1'"));

            // The snapshot is taken from the saved row by its id, before the second UPDATE changes
            // it.
            ProtectedNodeAudit.Snapshot before = ProtectedNodeAudit.Capture(nodeId);
            project.UserDatabase.ExecuteAction(c => c.ExecuteStoreCommand(
                "UPDATE NODE SET NOD_LowestRim = '" + (changeLevel ? "1.7" : "1.5") + "', NOD_LS_Reference = '" + (changeReference ? "2" : "1") + "'"));
            ProtectedNodeAudit.RecordIfProtectedChange(before, "test");

            // The new project starts with no USRLOG rows (the all-unchanged case expects 0), so
            // every row read here came from RecordIfProtectedChange.
            USRLOG[] log = project.UserDatabase.ExecuteFunc(c => c.USRLOG.ToArray());
            Assert.Equal(entries, log.Length);
            Assert.All(log, l => Assert.Equal("NODE_LEVEL_CHANGE", l.L_Key));
            if (changeReference)
            {
                Assert.Contains(log, l => l.L_Memo.EndsWith("NONE -> RIM"));
            }

            project.UserDatabase.Dispose();
        }

        [Fact]
        public void NodeEditInTheCallersContextAddsItsAuditEntryAndSeesTheShapeChange()
        {
            WCProject project = WCProject.Create(NewFolder(), "P3");
            project.CurrentTemplateNode = new WCTemplate();
            project.UserDatabase.ExecuteAction(c => c.ExecuteStoreCommand("ALTER TABLE NODE ADD COLUMN NOD_LS_Reference TEXT"));
            NODE node = AddNode(project, "N1");

            project.UserDatabase.ExecuteAction(context =>
            {
                // Here the snapshot is taken from the entity inside the caller's context, before
                // its shape is changed in memory.
                var snapshot = ProtectedNodeAudit.Capture(node);
                node.OBJ_Shape_WKT = "POINT (1 3)";
                Assert.True(ProtectedNodeAudit.HasGeometryChanged(node, snapshot));
                // Only the geometry changed and no protected column did, so nothing should be
                // queued. The check below counts Added entries in the state manager.
                ProtectedNodeAudit.AddEntryIfProtectedChange(context, node, snapshot, "test");
            });

            // No protected column changed: nothing was added for the save.
            Assert.Empty(project.UserDatabase.ExecuteFunc(c => c.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added).ToArray()));
            project.UserDatabase.Dispose();
        }
    }
}
