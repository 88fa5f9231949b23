/*
 * Hosts EquipmentControl in a shown form, over a temporary project and a SQLite global meta
 * database that holds one equipment record, CAM1. The template gives both equipment views a single
 * EQ_Key column. The permission notice delegate is redirected into a list while a test runs and
 * restored in Dispose. The fact checks what the grid shows and that clicking edit neither opens
 * editing nor raises a notice. The theory checks ProgramUser.ExecuteIfHasPermission for a local
 * user and for a signed-in user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Equipment;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The global equipment grid on a global meta database, and the permission rules its edits rest on.</summary>
    public class EquipmentControlTests : IDisposable
    {
        /// <summary>
        /// Passes provider and template to GlobalMetaModelBase's constructor, so the constructor
        /// can build the inner model that GlobalMetaModel wraps.
        /// </summary>
        private sealed class ProjectView : GlobalMetaModelBase
        {
            public ProjectView(IViewModelDataProvider provider, WCTemplate template) : base(provider, template) { }
        }

        private readonly WCProject _project;
        private readonly MetaDatabase _global;
        private readonly Form _form = new Form();
        private readonly EquipmentControl _control = new EquipmentControl { Dock = DockStyle.Fill };
        private readonly List<string> _notified = new List<string>();
        /// <summary>
        /// The field initializer runs before the constructor body replaces the static Notify, so
        /// the original delegate is kept for Dispose. Without the restore, later tests would keep
        /// writing notices into this instance's list.
        /// </summary>
        private readonly Action<string> _notify = PermissionExtensionsUI.Notify;

        public EquipmentControlTests()
        {
            // A new folder per test instance keeps databases from separate runs apart.
            string folder = Path.Combine(Path.GetTempPath(), "vxequip-" + Guid.NewGuid().ToString("N"));
            _project = WCProject.Create(folder, "EQ");
            var template = new WCTemplate();
            // Both views get the same single column bound to EQ_Key; the first test expects it to
            // be the grid's only visible column.
            foreach (string view in new[] { "EquipmentList", "EquipmentEdit" })
                template.Views.Add(new TemplateView { Name = view, Columns = { new TemplateColumn { BoundProperty = { PropertyName = nameof(EQUIPMENT.EQ_Key) } } } });
            _project.CurrentTemplateSection = template;
            string file = Path.Combine(folder, "Global_Meta.db3");
            ProjectDatabaseSchema.CreateSqliteDatabase(file, EntityModel.Meta);
            _global = new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(file), EntityModel.Meta, true), false);
            // The one row the grid is expected to show; it is committed before the provider is
            // built on the database.
            _global.ExecuteAction(c => c.EQUIPMENT.AddObject(new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "CAM1" }));
            _global.Commit();
            var provider = new WCv2ViewModelDataProvider(_project.UserDatabase, _project.MetaDatabase, _global);
            // Permission notices are collected for counting instead of being shown.
            PermissionExtensionsUI.Notify = _notified.Add;
            _form.Controls.Add(_control);
            // The form is shown before the model is set, and DoEvents processes pending window
            // messages before any test reads the grid.
            _form.Show();
            _control.Model = new GlobalMetaModel(new ProjectView(provider, template), provider);
            Application.DoEvents();
        }

        public void Dispose()
        {
            PermissionExtensionsUI.Notify = _notify;
            _form.Dispose();
            _global.Dispose();
            _project.MetaDatabase.Dispose();
            _project.UserDatabase.Dispose();
        }

        [Fact]
        public void TheGridListsTheGlobalEquipmentAndTheViewerLicenceKeepsItFromEditing()
        {
            Assert.Equal(nameof(EQUIPMENT.EQ_Key), _control.Grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Visible).DataPropertyName);
            Assert.Equal("CAM1", ((DataGridView)_control.Grid).Rows[0].Cells[nameof(EQUIPMENT.EQ_Key)].Value);

            // Presses the edit button through the grid container's action panel, as a user would.
            _control.Controls.OfType<GridContainer>().Single().ActionPanel["ACTION_EDIT"].Button.PerformClick();

            // The licence is checked before the permission, so nothing opens and no permission notice shows.
            Assert.False(_control.IsInEditMode);
            Assert.Empty(_notified);
        }

        [Theory]
        [InlineData(true, PermissionType.EditGlobalMetaData, true)]
        [InlineData(false, PermissionType.EditGlobalMetaData, true)]
        [InlineData(false, PermissionType.WriteDelete, false)]
        public void AUserMayWhatTheyWereGrantedAndTheLocalUserEverything(bool local, PermissionType permission, bool allowed)
        {
            // The local user gets only a name. The signed-in user is given id 3 and is granted
            // EditGlobalMetaData alone.
            ProgramUser user = local ? new ProgramUser("local") : new ProgramUser("signed", 3, new[] { PermissionType.EditGlobalMetaData });
            bool ran = false;

            user.ExecuteIfHasPermission(permission, () => ran = true);

            Assert.Equal(allowed, ran);
            // A refusal is expected to raise exactly one notice through the redirected Notify; a
            // granted action raises none.
            Assert.Equal(allowed ? 0 : 1, _notified.Count);
        }
    }
}
