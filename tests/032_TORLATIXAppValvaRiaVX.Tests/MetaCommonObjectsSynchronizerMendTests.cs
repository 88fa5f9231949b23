using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The work procedure - work group links of newly copied procedures and groups follow them, also where the target has links already.</summary>
    public class MetaCommonObjectsSynchronizerMendTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "vxsyncmend-" + Guid.NewGuid().ToString("N"));
        private readonly WCProject _project;
        private readonly MetaDatabase _global;

        public MetaCommonObjectsSynchronizerMendTests()
        {
            _project = WCProject.Create(_folder, "SM");
            string globalFile = Path.Combine(_folder, "Global_Meta.db3");
            ProjectDatabaseSchema.CreateSqliteDatabase(globalFile, EntityModel.Meta);
            _global = new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(globalFile), EntityModel.Meta, true), false);
        }

        public void Dispose()
        {
            _global.Dispose();
            _project.MetaDatabase.Dispose();
            _project.UserDatabase.Dispose();
        }

        /// <summary>A work procedure, a work group and their link (keys prefixed by name) in the database.</summary>
        private static Guid AddLinkedPair(MetaDatabase meta, string name)
        {
            Guid wp = Guid.NewGuid(), wg = Guid.NewGuid(), link = Guid.NewGuid();
            meta.ExecuteAction(c =>
            {
                c.WORKPROC.AddObject(new WORKPROC { WP_PK = wp, WP_Key = name + "P" });
                c.WORKGROUP.AddObject(new WORKGROUP { WG_PK = wg, WG_Key = name + "G" });
                c.WGWPX.AddObject(new WGWPX { WWX_PK = link, WWX_WorkProc_REF = wp, WWX_WorkGroup_REF = wg });
            });
            meta.Commit();
            return link;
        }

        private static Guid[] Links(MetaDatabase meta) => meta.ExecuteFunc(c => c.WGWPX.Select(x => x.WWX_PK).ToArray());

        [Fact]
        public void GlobalToLocal_CopiesTheLinkOfNewProceduresAndGroups()
        {
            Guid localLink = AddLinkedPair(_project.MetaDatabase, "L");
            Guid globalLink = AddLinkedPair(_global, "G");

            new LOGIC.MetaCommonObjectsSynchronizer(_project, _global).AutoSyncGlobalToLocalMeta();

            string metaFile = _project.MetaDatabase.Connector.FileName;
            using (var reloaded = new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(metaFile), EntityModel.Meta, true), false))
                Assert.Equal(new[] { localLink, globalLink }.OrderBy(g => g), Links(reloaded).OrderBy(g => g));
        }

        [Fact]
        public void LocalToGlobal_CopiesTheLinkOfNewProceduresAndGroups()
        {
            Guid globalLink = AddLinkedPair(_global, "G");
            Guid localLink = AddLinkedPair(_project.MetaDatabase, "L");

            new LOGIC.MetaCommonObjectsSynchronizer(_project, _global).AutoSyncLocalMetaToGlobal();

            Assert.Equal(new[] { localLink, globalLink }.OrderBy(g => g), Links(_global).OrderBy(g => g));
        }
    }
}
