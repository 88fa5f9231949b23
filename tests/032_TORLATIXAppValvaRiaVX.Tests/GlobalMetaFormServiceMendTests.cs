using System;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>Unassigning a participant from a job keeps the local copy while another job still links it.</summary>
    public class GlobalMetaFormServiceMendTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "vxmetamend-" + Guid.NewGuid().ToString("N"));
        private readonly WCProject _project;
        private readonly MetaDatabase _global;
        private readonly GlobalMetaFormService _service;
        private readonly JOB _job1 = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_IsDefault = true };
        private readonly JOB _job2 = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J2" };

        public GlobalMetaFormServiceMendTests()
        {
            _project = WCProject.Create(_folder, "GM");
            string globalFile = Path.Combine(_folder, "Global_Meta.db3");
            ProjectDatabaseSchema.CreateSqliteDatabase(globalFile, EntityModel.Meta);
            _global = new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(globalFile), EntityModel.Meta, true), false);
            _project.UserDatabase.ExecuteAction(c => { c.JOB.AddObject(_job1); c.JOB.AddObject(_job2); });
            _project.UserDatabase.Commit();
            _service = new GlobalMetaFormService(_project, _global);
        }

        public void Dispose()
        {
            _global.Dispose();
            _project.MetaDatabase.Dispose();
            _project.UserDatabase.Dispose();
        }

        /// <summary>A participant copied to the project and linked to the given jobs; unassigned from J1; whether the project still holds it.</summary>
        private bool KeptAfterUnassigningFromJ1(params JOB[] linkedJobs)
        {
            var client = new PARTICIPANT { P_PK = Guid.NewGuid(), P_Type = "CLI", P_Name1 = "City" };
            _global.ExecuteAction(c => c.PARTICIPANT.AddObject(client));
            _global.Commit();
            _service.SynchronizeObject(client);
            _project.UserDatabase.ExecuteAction(c =>
            {
                foreach (JOB job in linkedJobs)
                    c.JOBPX.AddObject(new JOBPX { JPX_PK = Guid.NewGuid(), JPX_Job_FK = job.JOB_PK, JPX_Participant_REF = client.P_PK, JPX_Type = "CLI" });
            });
            _project.UserDatabase.Commit();

            _service.UnAssignParticipant(client, _job1);
            _project.UserDatabase.Commit();
            _project.MetaDatabase.Commit();

            string metaFile = _project.MetaDatabase.Connector.FileName;
            using (var reloaded = new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(metaFile), EntityModel.Meta, true), false))
                return reloaded.Entity.PARTICIPANT.Any(p => p.P_PK == client.P_PK);
        }

        [Fact]
        public void UnassigningKeepsAParticipantThatAnotherJobStillLinks()
        {
            Assert.True(KeptAfterUnassigningFromJ1(_job2));
            Assert.True(KeptAfterUnassigningFromJ1(_job1, _job2));
            Assert.False(KeptAfterUnassigningFromJ1(_job1));
        }
    }
}
