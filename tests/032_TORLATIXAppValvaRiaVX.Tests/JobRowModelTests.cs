/*
 * Checks that JobRowModel and NodeEntryRowModel write their objects to a project database made
 * fresh in the temp folder. Each test builds a row model over a new or stored object, sets a
 * property by name, and calls Merge before SaveChanges. It then reads the result back through the
 * project's database with its own query.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Job;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>Jobs and node entries added and edited through their row models on a SQLite project.</summary>
    public class JobRowModelTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so every test gets its own project
        /// folder named by a new GUID, and Dispose closes that project's database.
        /// </summary>
        private readonly WCProject _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxjob-" + Guid.NewGuid().ToString("N")), "PJ");

        public void Dispose() => _project.UserDatabase.Dispose();

        [Fact]
        public void AJobAddedAndThenEditedIsSavedToTheProject()
        {
            var provider = new ViewModelDataProvider(_project);
            JOB job = _project.ObjectCreator.New<JOB>(true);
            // The third argument true marks the row as new, so the first SaveChanges inserts the
            // job; the second row model below is built without it over the stored job.
            var row = new JobRowModel(job, provider, true);
            row.SetValue(nameof(JOB.JOB_Key), "J-1");
            row.Merge();
            row.SaveChanges();

            JOB stored = _project.UserDatabase.ExecuteFunc(c => c.JOB.Single(j => j.JOB_PK == job.JOB_PK));
            var edit = new JobRowModel(stored, provider);
            edit.SetValue(nameof(JOB.JOB_Description), "Pipe survey");
            edit.Merge();
            edit.SaveChanges();

            // After saving, the edited row reports neither new nor pending changes, and the stored
            // job keeps the key from the insert together with the description from the edit.
            Assert.False(edit.IsNew || edit.HasChanges());
            Assert.Equal(("J-1", "Pipe survey"), _project.UserDatabase.ExecuteFunc(c =>
                c.JOB.Where(j => j.JOB_PK == job.JOB_PK).Select(j => new { j.JOB_Key, j.JOB_Description }).AsEnumerable().Select(j => (j.JOB_Key, j.JOB_Description)).Single()));
        }

        [Fact]
        public void AnEntryAddedToANodeIsSavedWithIt()
        {
            var provider = new ViewModelDataProvider(_project);
            NODE node = _project.ObjectCreator.NewNode("NOD", true, false, null);
            // The node is committed first, so the entry's NOE_Node_FK refers to a node already in
            // the database.
            _project.UserDatabase.ExecuteAction(c => c.NODE.AddObject(node));
            _project.UserDatabase.Commit();
            NODENTRY entry = _project.ObjectCreator.New<NODENTRY>(true);
            entry.NOE_Node_FK = node.OBJ_PK;
            var row = new NodeEntryRowModel(entry, provider, true);
            row.SetValue(nameof(NODENTRY.NOE_Key), "Z1");
            row.Merge();
            row.SaveChanges();

            Assert.Equal("Z1", _project.UserDatabase.ExecuteFunc(c => c.NODENTRY.Single(e => e.NOE_Node_FK == node.OBJ_PK).NOE_Key));
        }
    }
}
