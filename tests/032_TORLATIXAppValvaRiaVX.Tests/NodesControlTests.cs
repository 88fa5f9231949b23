/*
 * Loads a NodesControl, hosted in a shown form, with a fresh project holding nodes N1, which has
 * one inspection, and N2. The tests check the grid's contents and that edits reach the database
 * only when SaveRow is called for that row. Each test gets its own project and form, both released
 * in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The node grid on a SQLite project with nodes N1 (one inspection) and N2, shown in a form.
    /// </summary>
    public class NodesControlTests : IDisposable
    {
        private readonly WCProject _project;
        private readonly Form _form = new Form();
        private readonly NodesControl _control = new NodesControl { Dock = DockStyle.Fill };

        public NodesControlTests()
        {
            _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxnodes-" + Guid.NewGuid().ToString("N")), "PN");
            // The node template the project opens with (the audit of protected node columns reads its value lists).
            _project.CurrentTemplateNode = new WCTemplate();
            Guid prj = _project.ThisProject.PRJ_PK, n1 = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = n1, OBJ_Project_FK = prj, OBJ_Key = "N1", OBJ_SortOrder = 1 });
                c.NODE.AddObject(new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "N2", OBJ_SortOrder = 2 });
                c.NODINSP.AddObject(new NODINSP { INS_PK = Guid.NewGuid(), INS_Node_FK = n1, INS_Control = 1 });
            });
            _project.UserDatabase.Commit();
            _form.Controls.Add(_control);
            _form.Show();
            _control.LoadProject(_project);
            // Lets queued window messages run after LoadProject and before the tests read the
            // grid.
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Dispose();
            _project.UserDatabase.Dispose();
        }

        /// <summary>
        /// Reads a node's key straight from the database, picking the node by its sort order.
        /// </summary>
        private string StoredKey(int sortOrder) => _project.UserDatabase.ExecuteFunc(c => c.NODE.Single(n => n.OBJ_SortOrder == sortOrder).OBJ_Key);

        [Fact]
        public void TheGridListsTheProjectsNodesWithTheirInspections()
        {
            Assert.Equal(2, _control.Grid.Rows.Count);
            Assert.Equal("N1", _control.Grid.Rows[0].Cells[nameof(NODE.OBJ_Key)].Value);
            // InspectionsColumn holds each node's inspection count: 1 for N1 and 0 for N2.
            Assert.Equal(1, _control.Grid.Rows[0].Cells[NodesControl.InspectionsColumn].Value);
            Assert.Equal(0, _control.Grid.Rows[1].Cells[NodesControl.InspectionsColumn].Value);
        }

        [Fact]
        public void ANodeAddedAndANodeEditedInTheGridAreSaved()
        {
            // AddNode appends a third grid row, which is expected to be stored with sort order 3.
            _control.AddNode();
            _control.Grid.Rows[2].Cells[nameof(NODE.OBJ_Key)].Value = "N3";
            _control.Grid.Rows[0].Cells[nameof(NODE.OBJ_Key)].Value = "N1a";

            // Editing a cell alone leaves the stored key unchanged until that row is saved.
            Assert.Equal("N1", StoredKey(1));
            Assert.True(_control.SaveRow(2));
            Assert.True(_control.SaveRow(0));
            // SaveRow returns true for the added and the edited rows and false for N2, which has
            // no changes.
            Assert.False(_control.SaveRow(1));

            Assert.Equal("N3", StoredKey(3));
            Assert.Equal("N1a", StoredKey(1));
            // Once saved, the added node is no longer marked as new.
            Assert.False(_control.Nodes[2].IsNew);
        }
    }
}
