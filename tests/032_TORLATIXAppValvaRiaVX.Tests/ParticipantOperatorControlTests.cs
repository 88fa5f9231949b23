/*
 * Tests the participant and operator grids against a global metadata database in SQLite.
 * WithGlobalMeta creates a project whose template has list and edit views for the key column,
 * creates and fills a separate Global_Meta.db3, and builds a GlobalMetaModel over a provider that
 * combines the user, project meta and global databases. The test callback then places a control on
 * a shown form, sets its Model, and pumps messages so the grid fills before its rows are read.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Operator;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The participant and operator grids of the global metadata on a global meta database.</summary>
    public class ParticipantOperatorControlTests
    {
        /// <summary>
        /// This nested class gives the test a view model built from the provider and template,
        /// which GlobalMetaModel wraps.
        /// </summary>
        private sealed class ProjectView : GlobalMetaModelBase
        {
            public ProjectView(IViewModelDataProvider provider, WCTemplate template) : base(provider, template) { }
        }

        /// <summary>A project whose template shows the key column in the given list and edit views, and a global meta database filled by fill.</summary>
        private static void WithGlobalMeta(string viewName, string keyColumn, Action<WCMETAEntities> fill, Action<GlobalMetaModel, Form> test)
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxmeta-" + Guid.NewGuid().ToString("N"));
            WCProject project = WCProject.Create(folder, "GM");
            var template = new WCTemplate();
            // Both "<name>List" and "<name>Edit" views are given the key column, so the grid and
            // the editor have a column to show.
            foreach (string view in new[] { viewName + "List", viewName + "Edit" })
                template.Views.Add(new TemplateView { Name = view, Columns = { new TemplateColumn { BoundProperty = { PropertyName = keyColumn } } } });
            project.CurrentTemplateSection = template;
            string file = Path.Combine(folder, "Global_Meta.db3");
            // The global database is a file of its own with the Meta schema, separate from the
            // project's databases.
            ProjectDatabaseSchema.CreateSqliteDatabase(file, EntityModel.Meta);
            // The global database and the form are disposed when the callback returns. The
            // project's databases are closed afterwards.
            using (var global = new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(file), EntityModel.Meta, true), false))
            using (var form = new Form())
            {
                // The fill delegate adds rows, and Commit stores them before the model reads them.
                global.ExecuteAction(fill);
                global.Commit();
                var provider = new WCv2ViewModelDataProvider(project.UserDatabase, project.MetaDatabase, global);
                // The form is shown so the control gets a handle and can lay out and fill its
                // grid.
                form.Show();
                test(new GlobalMetaModel(new ProjectView(provider, template), provider), form);
            }
            project.MetaDatabase.Dispose();
            project.UserDatabase.Dispose();
        }

        /// <summary>
        /// Reads the named cell of every row in grid order.
        /// </summary>
        private static object[] Listed(DataGridView grid, string column) => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value).ToArray();

        [Fact]
        public void TheParticipantGridListsOnlyTheParticipantsOfItsTypeAndTheViewerLicenceKeepsCopyOff()
        {
            WithGlobalMeta("Participant", nameof(PARTICIPANT.P_Key), c =>
            {
                c.PARTICIPANT.AddObject(new PARTICIPANT { P_PK = Guid.NewGuid(), P_Key = "BUILDER", P_Type = "CON" });
                c.PARTICIPANT.AddObject(new PARTICIPANT { P_PK = Guid.NewGuid(), P_Key = "CITY", P_Type = "OWN" });
            }, (model, form) =>
            {
                // The form tags each participant grid with its type code; the refresh filters by the tag.
                var control = new ParticipantControl("CON") { Dock = DockStyle.Fill, Tag = "CON" };
                form.Controls.Add(control);
                control.Model = model;
                // DoEvents lets the refresh triggered by setting Model run before the grid is
                // read.
                Application.DoEvents();

                // Only the "CON" participant is listed. "CITY" has type "OWN" and is left out.
                Assert.Equal(new object[] { "BUILDER" }, Listed(control.Grid, nameof(PARTICIPANT.P_Key)));
                ActionPanel actions = control.Controls.OfType<GridContainer>().Single().ActionPanel;
                // The participant grid offers a set-default action, while its copy and add actions
                // are disabled.
                Assert.True(actions.Contains("ACTION_SETDEFAULT"));
                Assert.False(actions["ACTION_COPY"].Enabled);
                Assert.False(actions["ACTION_ADD"].Enabled);
            });
        }

        [Fact]
        public void TheOperatorGridListsTheGlobalOperatorsButDeletedOnes()
        {
            WithGlobalMeta("Operator", nameof(OPERATOR.OP_Key), c =>
            {
                c.OPERATOR.AddObject(new OPERATOR { OP_PK = Guid.NewGuid(), OP_Key = "SMITH" });
                // The deleted operator is left out of the grid, so only "SMITH" is listed.
                c.OPERATOR.AddObject(new OPERATOR { OP_PK = Guid.NewGuid(), OP_Key = "GONE", OP_Deleted = DateTime.Now });
            }, (model, form) =>
            {
                var control = new OperatorControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                control.Model = model;
                Application.DoEvents();

                Assert.Equal(new object[] { "SMITH" }, Listed(control.Grid, nameof(OPERATOR.OP_Key)));
            });
        }
    }
}
