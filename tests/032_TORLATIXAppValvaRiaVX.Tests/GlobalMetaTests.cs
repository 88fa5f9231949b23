/*
 * Tests GlobalMetaFormService and MetaCommonObjectsSynchronizer on a SQLite project, with a global
 * meta database in the same folder and a default job J1. Saved global records must reach the
 * project meta database. Participants must be copied with their logo, linked to jobs and later
 * removed. Opening sync must drop duplicates and copy new keys and procedure-group links in both
 * directions. Results are checked by reopening the project meta file, so they reflect what was
 * written to disk.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The global metadata form's service on a SQLite project and a global meta database beside it.</summary>
    public class GlobalMetaTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "vxmeta-" + Guid.NewGuid().ToString("N"));
        private readonly WCProject _project;
        private readonly MetaDatabase _global;
        private readonly GlobalMetaFormService _service;
        /// <summary>
        /// Default job J1, the job that participants are assigned to or unassigned from.
        /// </summary>
        private readonly JOB _job;

        public GlobalMetaTests()
        {
            _project = WCProject.Create(_folder, "GM");
            _global = OpenMeta(Path.Combine(_folder, "Global_Meta.db3"), true);
            _job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_IsDefault = true };
            _project.UserDatabase.ExecuteAction(c => c.JOB.AddObject(_job));
            _project.UserDatabase.Commit();
            _service = new GlobalMetaFormService(_project, _global);
        }

        /// <summary>
        /// With create set, the SQLite schema is made first; tests pass false to reopen an existing
        /// file.
        /// </summary>
        private static MetaDatabase OpenMeta(string file, bool create)
        {
            if (create)
                ProjectDatabaseSchema.CreateSqliteDatabase(file, EntityModel.Meta);
            return new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(file), EntityModel.Meta, true), false);
        }

        public void Dispose()
        {
            _global.Dispose();
            _project.MetaDatabase.Dispose();
            _project.UserDatabase.Dispose();
        }

        [Fact]
        public void SavedGlobalOperatorsAndEquipmentReachTheProjectAndReload()
        {
            var op = new OPERATOR { OP_PK = Guid.NewGuid(), OP_Key = "OP1", OP_Name1 = "Miller" };
            var eq = new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "CAM1" };
            _global.ExecuteAction(c => { c.OPERATOR.AddObject(op); c.EQUIPMENT.AddObject(eq); });
            _global.Commit();
            // The first synchronization copies both records into the project meta.
            _service.SynchronizeObject(op);
            _service.SynchronizeObject(eq);

            // The change is committed on global and synchronized again; the reload expects one
            // operator reading "Smith", so the second sync updates the copy instead of adding one.
            op.OP_Name1 = "Smith";
            _global.Commit();
            _service.SynchronizeObject(op);

            string metaFile = _project.MetaDatabase.Connector.FileName;
            using (MetaDatabase reloaded = OpenMeta(metaFile, false))
            {
                Assert.Equal("Smith", reloaded.Entity.OPERATOR.Single().OP_Name1);
                Assert.Equal("CAM1", reloaded.Entity.EQUIPMENT.Single(e => e.EQ_PK == eq.EQ_PK).EQ_Key);
            }
        }

        [Fact]
        public void AssigningAParticipantCopiesItWithItsLogoAndLinksItToTheJob()
        {
            // The logo sits in the project folder, and the participant names it by file name only.
            File.WriteAllText(Path.Combine(_folder, "logo.png"), "logo");
            var client = new PARTICIPANT { P_PK = Guid.NewGuid(), P_Type = "CLI", P_Name1 = "City", P_LogoFile = "logo.png", P_IsDefault = true };
            _global.ExecuteAction(c => c.PARTICIPANT.AddObject(client));
            _global.Commit();

            _service.SynchronizeObject(client);
            // Assigns the participant as CLI, then unsets the project default for CLI; the reload
            // checks that the project copy lost its default flag.
            _service.SaveSelectedParticipant(client, "CLI");
            _service.UnsetProjectDefaultParticipant("CLI");

            Assert.Equal(client.P_PK, _service.GetCurrentParticipantPkForJob("CLI", _job));
            Assert.Null(_service.GetCurrentParticipantPkForJob("CON", _job));
            // The logo was copied into the project's logo folder.
            Assert.True(File.Exists(Path.Combine(_project.Directory.MiscLogoPath, "logo.png")));
            using (MetaDatabase reloaded = OpenMeta(_project.MetaDatabase.Connector.FileName, false))
                Assert.False(reloaded.Entity.PARTICIPANT.Single().P_IsDefault);
        }

        /// <summary>A participant copied to the project and linked to the given jobs; unassigned from J1; whether the project still holds it.</summary>
        private bool KeptAfterUnassigningFromJ1(params JOB[] linkedJobs)
        {
            // Each call creates its own participant, so repeated calls in one test don't see each
            // other's links.
            var client = new PARTICIPANT { P_PK = Guid.NewGuid(), P_Type = "CLI", P_Name1 = "City" };
            _global.ExecuteAction(c => c.PARTICIPANT.AddObject(client));
            _global.Commit();
            _service.SynchronizeObject(client);
            _project.UserDatabase.ExecuteAction(c =>
            {
                // One CLI link per given job in the user database.
                foreach (JOB job in linkedJobs)
                    c.JOBPX.AddObject(new JOBPX { JPX_PK = Guid.NewGuid(), JPX_Job_FK = job.JOB_PK, JPX_Participant_REF = client.P_PK, JPX_Type = "CLI" });
            });
            _project.UserDatabase.Commit();

            _service.UnAssignParticipant(client, _job);
            // Both databases are committed, so the reopened file reflects whatever the unassign
            // changed in either one.
            _project.UserDatabase.Commit();
            _project.MetaDatabase.Commit();

            using (MetaDatabase reloaded = OpenMeta(_project.MetaDatabase.Connector.FileName, false))
                return reloaded.Entity.PARTICIPANT.Any(p => p.P_PK == client.P_PK);
        }

        [Fact]
        public void UnassigningKeepsAParticipantThatAnotherJobStillLinks()
        {
            var job2 = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J2" };
            _project.UserDatabase.ExecuteAction(c => c.JOB.AddObject(job2));
            _project.UserDatabase.Commit();

            // Kept while linked to J2, or to both jobs; dropped when J1 was its only link.
            Assert.True(KeptAfterUnassigningFromJ1(job2));
            Assert.True(KeptAfterUnassigningFromJ1(_job, job2));
            Assert.False(KeptAfterUnassigningFromJ1(_job));
        }

        [Fact]
        public void OpeningSyncDropsGlobalDuplicatesAndCopiesNewKeysBothWays()
        {
            // Two global operators with the same key G but different primary keys.
            _global.ExecuteAction(c =>
            {
                c.OPERATOR.AddObject(new OPERATOR { OP_PK = Guid.NewGuid(), OP_Key = "G" });
                c.OPERATOR.AddObject(new OPERATOR { OP_PK = Guid.NewGuid(), OP_Key = "G" });
            });
            _global.Commit();
            MetaDatabase local = _project.MetaDatabase;
            local.ExecuteAction(c =>
            {
                c.OPERATOR.AddObject(new OPERATOR { OP_PK = Guid.NewGuid(), OP_Key = "L" });
                c.EQUIPMENT.AddObject(new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "CAM" });
                // A project participant with no job link; the sync is expected to remove it from
                // the project meta.
                c.PARTICIPANT.AddObject(new PARTICIPANT { P_PK = Guid.NewGuid(), P_Name1 = "unassigned" });
            });
            local.Commit();

            // The steps GlobalMetaForm runs when it opens and closes.
            var synchronizer = new LOGIC.MetaCommonObjectsSynchronizer(_project, _global);
            // Duplicates are removed before copying, so only one G reaches the project.
            synchronizer.RemoveDuplicatesOnGlobal();
            synchronizer.AutoSyncGlobalToLocalMeta();
            synchronizer.AutoSyncLocalMetaToGlobal();

            using (MetaDatabase reloaded = OpenMeta(local.Connector.FileName, false))
            {
                Assert.Equal(new[] { "G", "L" }, reloaded.Entity.OPERATOR.Select(o => o.OP_Key).OrderBy(k => k).ToArray());
                Assert.Empty(reloaded.Entity.PARTICIPANT);
            }
            // Global keeps a single G and gains the project's L and CAM.
            Assert.Equal(new[] { "G", "L" }, _global.Entity.OPERATOR.Select(o => o.OP_Key).OrderBy(k => k).ToArray());
            Assert.Equal("CAM", _global.Entity.EQUIPMENT.Single().EQ_Key);
        }

        /// <summary>A work procedure, a work group and their link (keys prefixed by name) in the database.</summary>
        private static Guid AddLinkedPair(MetaDatabase meta, string name)
        {
            // Keys are prefixed by name, so pairs added to different databases don't share keys.
            // The link's primary key is returned for the comparison.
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

        /// <summary>
        /// All link primary keys in the given database.
        /// </summary>
        private static Guid[] Links(MetaDatabase meta) => meta.ExecuteFunc(c => c.WGWPX.Select(x => x.WWX_PK).ToArray());

        [Fact]
        public void GlobalToLocal_CopiesTheLinkOfNewProceduresAndGroups()
        {
            // Each side gets its own pair. After the global-to-local sync, the project meta must
            // hold both links, so links whose procedure and group were new are copied with them.
            Guid localLink = AddLinkedPair(_project.MetaDatabase, "L");
            Guid globalLink = AddLinkedPair(_global, "G");

            new LOGIC.MetaCommonObjectsSynchronizer(_project, _global).AutoSyncGlobalToLocalMeta();

            using (MetaDatabase reloaded = OpenMeta(_project.MetaDatabase.Connector.FileName, false))
                Assert.Equal(new[] { localLink, globalLink }.OrderBy(g => g), Links(reloaded).OrderBy(g => g));
        }

        [Fact]
        public void LocalToGlobal_CopiesTheLinkOfNewProceduresAndGroups()
        {
            Guid globalLink = AddLinkedPair(_global, "G");
            Guid localLink = AddLinkedPair(_project.MetaDatabase, "L");

            new LOGIC.MetaCommonObjectsSynchronizer(_project, _global).AutoSyncLocalMetaToGlobal();

            // The mirror case: global must now hold its own link and the one copied from the
            // project.
            Assert.Equal(new[] { localLink, globalLink }.OrderBy(g => g), Links(_global).OrderBy(g => g));
        }

        [Theory]
        [InlineData("CRV", "CONFIRMATIONRECEIVER")]
        [InlineData("CLI", "CLIENT")]
        [InlineData("XYZ", null)]
        public void ParticipantTagsMapToGridKeys(string tag, string? key)
        {
            // Tags without a mapping, such as "XYZ", are expected to throw NotImplementedException
            // instead of returning null.
            if (key == null)
                Assert.Throws<NotImplementedException>(() => GlobalMetaFormService.GetGridKey(tag));
            else
                Assert.Equal(key, GlobalMetaFormService.GetGridKey(tag));
        }
    }
}
