/*
 * Keeps a project's participant and related master data in line with a global metadata store, and
 * manages which participant fills each role on a job. Single records are copied from the global
 * metadata database into the project's local one, and participant logos go to the project's logo
 * folder. Job-to-participant links are JOBPX rows in the project's user database, with one role
 * type per link. SaveSelectedParticipant creates, repoints or removes such a link, and
 * UnAssignParticipant removes it and can also drop the local participant copy.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.LOGIC;
using System;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    internal class GlobalMetaFormService
    {
        private WCProject _wcProject;
        /// <summary>
        /// Source of records pulled into the project by SynchronizeObject; the three fields below
        /// are the project's own stores.
        /// </summary>
        private MetaDatabase _globalMeta;
        /// <summary>
        /// Both local stores are taken from wcProject.UserDatabase once, in the constructor, and
        /// are not read from the project again.
        /// </summary>
        private MetaDatabase _localMeta;
        private UserDatabase _localUser;

        public GlobalMetaFormService(WCProject wcProject, MetaDatabase globalMeta)
        {
            this._wcProject = wcProject;
            this._globalMeta = globalMeta;
            this._localMeta = wcProject.UserDatabase.MetaDatabase;
            this._localUser = wcProject.UserDatabase;
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "CRV" gives "CONFIRMATIONRECEIVER", but "crv",
        /// null or any unlisted tag falls through to the exception below.
        /// </summary>
        public static string GetGridKey(string tag)
        {
            switch (tag)
            {
                case "APP":
                    // ToUpperInvariant keeps the keys the same whatever the current culture is.
                    return "Applicant".ToUpperInvariant();
                case "ARC":
                    return "Architect".ToUpperInvariant();
                case "AUT":
                    return "Authority".ToUpperInvariant();
                case "CAR":
                    return "Caretaker".ToUpperInvariant();
                case "REQ":
                    return "Requestor".ToUpperInvariant();
                case "VEN":
                    return "Vendor".ToUpperInvariant();
                case "CLI":
                    return "Client".ToUpperInvariant();
                case "CON":
                    return "Contractor".ToUpperInvariant();
                case "CRV":
                    return "ConfirmationReceiver".ToUpperInvariant();
                case "ENG":
                    return "Engineer".ToUpperInvariant();
                case "LRV":
                    return "InspectionLogReceiver".ToUpperInvariant();
                case "MAN":
                    return "Manager".ToUpperInvariant();
                case "MUF":
                    return "Manufacturer".ToUpperInvariant();
                case "OCC":
                    return "Occupant".ToUpperInvariant();
                case "OWN":
                    return "Owner".ToUpperInvariant();
                case "SUP":
                    return "Supplier".ToUpperInvariant();
            }

            throw new NotImplementedException(message: "Grid tag " + tag + " is not implemented");

        }

        /// <summary>
        /// Chooses the business type and table prefix from the runtime type of the instance. Null
        /// or any type not listed matches no branch, so nothing is synchronized and no error is
        /// raised.
        /// </summary>
        public void SynchronizeObject<T>(T objectInstance)
        {
            if (objectInstance is TORLATIX.ValvaRia.Data.EF.PARTICIPANT part)
            {
                MetaSynchronizer.SynchronizeSingleRecord<Participant>(part, BaseObjects<Participant, PARTICIPANT>.TABLE_PREFIX, _globalMeta, _localMeta);
                // The logo is copied only after the participant record itself has been
                // synchronized into the local store.
                new ParticipantLogo(_globalMeta).CopyLocalSingleParticipantLogoToMiscLogoFolder(part, _wcProject.Directory.MiscLogoPath);
            }
            else if (objectInstance is TORLATIX.ValvaRia.Data.EF.EQUIPMENT part1)
                MetaSynchronizer.SynchronizeSingleRecord<Equipment>(part1, BaseObjects<Equipment, EQUIPMENT>.TABLE_PREFIX, _globalMeta, _localMeta);
            else if (objectInstance is TORLATIX.ValvaRia.Data.EF.OPERATOR part2)
                MetaSynchronizer.SynchronizeSingleRecord<_Operator>(part2, BaseObjects<_Operator, OPERATOR>.TABLE_PREFIX, _globalMeta, _localMeta);
            else if (objectInstance is TORLATIX.ValvaRia.Data.EF.WORKGROUP part3)
                MetaSynchronizer.SynchronizeSingleRecord<WorkGroup>(part3, BaseObjects<WorkGroup, WORKGROUP>.TABLE_PREFIX, _globalMeta, _localMeta);
            else if (objectInstance is TORLATIX.ValvaRia.Data.EF.WORKPROC part4)
                MetaSynchronizer.SynchronizeSingleRecord<WorkProcess>(part4, BaseObjects<WorkProcess, WORKPROC>.TABLE_PREFIX, _globalMeta, _localMeta);
            else if (objectInstance is TORLATIX.ValvaRia.Data.EF.WGOPX part5)
                MetaSynchronizer.SynchronizeSingleRecord<GOpX>(part5, BaseObjects<GOpX, WGOPX>.TABLE_PREFIX, _globalMeta, _localMeta);
            else if (objectInstance is TORLATIX.ValvaRia.Data.EF.WGEQX part6)
                MetaSynchronizer.SynchronizeSingleRecord<GEqX>(part6, BaseObjects<GEqX, WGEQX>.TABLE_PREFIX, _globalMeta, _localMeta);
        }

        /// <summary>
        /// A P_PK of Guid.Empty means no participant is selected for the role. With no link, a real
        /// participant adds one; with a link, an empty selection deletes it and a real one repoints
        /// it. With no link and an empty selection nothing changes, but the save below still runs.
        /// </summary>
        public void SaveSelectedParticipant(PARTICIPANT selectedParticipant, string participantType)
        {
            var currentJob = _wcProject.GetSelectedOrDefaultJob();

            _wcProject.UserDatabase.ExecuteAction(context =>
            {
                // Only the first link for this job and role type is considered, so each job is
                // expected to hold at most one link per type.
                var participantJobLink = context.JOBPX.FirstOrDefault(jobPx => jobPx.JPX_Type == participantType && jobPx.JPX_Job_FK == currentJob.JOB_PK);

                if (participantJobLink == null && selectedParticipant.P_PK != Guid.Empty)
                {
                    // The new link is built by the project's object creator and only enters the
                    // store once it is added to this context.
                    participantJobLink = _wcProject.ObjectCreator.NewJobPx(currentJob, selectedParticipant, participantType);

                    context.JOBPX.AddObject(participantJobLink);
                }
                else if (participantJobLink != null && selectedParticipant.P_PK == Guid.Empty)
                {
                    _wcProject.SafeMarkDeleted(participantJobLink, false);
                }
                else if (participantJobLink != null)
                {
                    participantJobLink.JPX_Type = participantType;
                    participantJobLink.JPX_Participant_REF = selectedParticipant.P_PK;
                }

                // Every branch's change goes through this single save on the context that
                // ExecuteAction supplies.
                context.SaveChanges(false);
            });

        }

        /// <summary>
        /// Every local participant of this type that is flagged as default is cleared, and the
        /// changes are then saved once, even when none match.
        /// </summary>
        public void UnsetProjectDefaultParticipant(string participantType)
        {
            foreach (PARTICIPANT participant in _localMeta.Entity.PARTICIPANT.Where(p => p.P_IsDefault == true && p.P_Type == participantType))
            {
                participant.P_IsDefault = false;
            }

            _localMeta.Entity.SaveChanges(false);
        }

        public void UnAssignParticipant(PARTICIPANT currentObj, JOB currentJob)
        {
            // This is a deferred query, so it runs again at each use below: once for the current
            // job's link and once for the count of other jobs.
            var participantJobs = _localUser.Entity.JOBPX.Where(j => j.JPX_Participant_REF == currentObj.P_PK);
            var currentJobPx = participantJobs.FirstOrDefault(j => j.JPX_Job_FK == currentJob.JOB_PK);

            if (currentJobPx != null)
            {
                _localUser.Delete(currentJobPx, 1);
            }

            // The local participant copy is looked up by its key, so the object passed in need not
            // come from this context.
            var currentParticipant = _localMeta.Entity.PARTICIPANT.FirstOrDefault(p => p.P_PK == currentObj.P_PK);

            // Counts links on other jobs read from the database, so the result does not depend on
            // whether Delete saves at once. None means this job was the participant's last link
            // and the local copy can go.
            if (currentParticipant != null && currentJobPx != null && participantJobs.Count(j => j.JPX_Job_FK != currentJob.JOB_PK) == 0)
            {
                _localMeta.Delete(currentParticipant, 1);
            }
        }

        /// <summary>
        /// Returns null when the job has no link of this role type. When several links exist, the
        /// first link's participant reference is returned.
        /// </summary>
        public Guid? GetCurrentParticipantPkForJob(string participantType, JOB job)
        {
            return _localUser.ExecuteFunc(context =>
            {
                return context.JOBPX.FirstOrDefault(j => j.JPX_Type == participantType && j.JPX_Job_FK == job.JOB_PK)?.JPX_Participant_REF;
            });
        }
    }
}
