/*
 * Edits operator rows the way the form's grids do, then saves them in two steps. The row's merged
 * edits go to the global meta database through the provider. The saved record is then read back
 * and synchronized into the project's meta database by GlobalMetaFormService. A second test checks
 * that an operator referenced by a project job counts as used, and that deleting it only sets
 * OP_Deleted.
 */
using System;
using System.IO;
using System.Linq;
using CalveFen.Data.Model.Global;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Operator;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;
using WCMETA = CalveFen.Data.Model.Legacy.WCMETA;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// An operator row of the global metadata edited and saved the way the form's grids do it: the row's
    /// merged edits go to the global meta database through WCv2ViewModelDataProvider, and the saved
    /// record is synchronized into the project's meta database by the form's service.
    /// </summary>
    public class GlobalMetaRowModelTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "vxmetarow-" + Guid.NewGuid().ToString("N"));
        private readonly WCProject _project;
        private readonly MetaDatabase _global;
        private readonly WCv2ViewModelDataProvider _provider;
        private readonly GlobalMetaFormService _service;

        public GlobalMetaRowModelTests()
        {
            _project = WCProject.Create(_folder, "GMR");
            string file = Path.Combine(_folder, "Global_Meta.db3");
            ProjectDatabaseSchema.CreateSqliteDatabase(file, EntityModel.Meta);
            _global = new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(file), EntityModel.Meta, true), false);
            _provider = new WCv2ViewModelDataProvider(_project.UserDatabase, _project.MetaDatabase, _global);
            _service = new GlobalMetaFormService(_project, _global);
        }

        public void Dispose()
        {
            _global.Dispose();
            _project.MetaDatabase.Dispose();
            _project.UserDatabase.Dispose();
        }

        /// <summary>
        /// Builds a row around a GlobalOperator whose legacy entity carries the same id and key;
        /// isNew marks a row that is not yet stored.
        /// </summary>
        private static OperatorRowModel Row(Guid id, string key, bool isNew) =>
            new OperatorRowModel(new GlobalOperator { Id = id, Name = key, LegacyEntity = new WCMETA.OPERATOR { OP_PK = id, OP_Key = key } }, isNew);

        /// <summary>
        /// The update must run first, so that the record read back by id holds the edits when it is
        /// synchronized into the project meta.
        /// </summary>
        private void Save(OperatorRowModel row)
        {
            _provider.UpdateGlobalOperator(row.Id, row.GetMergedModificationsDictionary());
            _service.SynchronizeObject(_provider.GetGlobalMetaEntityObject<OPERATOR>(o => o.OP_PK == row.Id));
        }

        [Fact]
        public void EditedAndNewOperatorsReachGlobalAndProjectMeta()
        {
            var existing = new OPERATOR { OP_PK = Guid.NewGuid(), OP_Key = "OP1", OP_Name1 = "Miller" };
            _global.ExecuteAction(c => c.OPERATOR.AddObject(existing));
            _global.Commit();

            OperatorRowModel edited = Row(existing.OP_PK, "OP1", false);
            // Only OP_Name1 changes, so the merged dictionary carries just that edit.
            edited.SetValue("OP_Name1", "Smith");
            Save(edited);
            OperatorRowModel added = Row(Guid.NewGuid(), "OP2", true);
            added.SetValue("OP_Name1", "Jones");
            Save(added);

            // A separate connection to the project meta file, so the assertion sees what was
            // written rather than the project's own context.
            using (var reloaded = new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(_project.MetaDatabase.Connector.FileName), EntityModel.Meta, true), false))
            {
                // Sorted, so the order of storage doesn't matter.
                Assert.Equal(new[] { "OP1:Smith", "OP2:Jones" },
                    reloaded.Entity.OPERATOR.ToList().Select(o => o.OP_Key + ":" + o.OP_Name1).OrderBy(s => s).ToArray());
            }
            // Two rows in global: OP1 edited in place and OP2 added, with no duplicate of OP1.
            Assert.Equal(2, _global.Entity.OPERATOR.Count());
        }

        [Fact]
        public void OperatorsOfAJobCountAsUsedAndDeletingOnlyMarksThem()
        {
            var op = new OPERATOR { OP_PK = Guid.NewGuid(), OP_Key = "OP1" };
            _global.ExecuteAction(c => c.OPERATOR.AddObject(op));
            _global.Commit();
            // The job references the operator through JOB_Operator_REF in the user database, which
            // is what makes it count as used.
            _project.UserDatabase.ExecuteAction(c => c.JOB.AddObject(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Operator_REF = op.OP_PK }));
            _project.UserDatabase.Commit();

            Assert.True(_provider.AreOperatorsUsedInProject(new[] { op.OP_PK }));
            Assert.False(_provider.AreOperatorsUsedInProject(new[] { Guid.NewGuid() }));
            _provider.DeleteGlobalOperators(new[] { op.OP_PK });
            // The row can still be read back after deletion, with OP_Deleted set.
            Assert.NotNull(_provider.GetGlobalMetaEntityObject<OPERATOR>(o => o.OP_PK == op.OP_PK).OP_Deleted);
        }
    }
}
