/*
 * Gives a project form access to the current WCProject: it reads undeleted PROJECT and TECHASST
 * rows from the user database, switches the current job, and pushes local meta data to the global
 * store.
 */
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    internal class ProjectFormService
    {
        private readonly WCProject _wcProject;

        public ProjectFormService(WCProject wcProject)
        {
            _wcProject = wcProject;
        }

        public EntityObject[] GetProjects()
        {
            // Keeps only rows with no PRJ_Deleted value; the query sets no order.
            return _wcProject.UserDatabase.Entity.PROJECT
                .Where(item => item.PRJ_Deleted == null)
                .ToArray<EntityObject>();
        }

        public EntityObject[] GetTechAssts()
        {
            // Undeleted rows, sorted by TEA_SortOrder.
            return _wcProject.UserDatabase.Entity.TECHASST
                .Where(item => item.TEA_Deleted == null)
                .OrderBy(item => item.TEA_SortOrder)
                .ToArray<EntityObject>();
        }

        public void SetCurrentJobObject(EntityObject job)
        {
            _wcProject.SetCurrentObject(job, false);
            _wcProject.ResetCurrentObject(typeof(JOBPX), false);
        }

        public void SyncJobPXMetaToGlobal()
        {
            // A new synchronizer over the project and its MetaDatabase is built on each call.
            var sync = new MetaCommonObjectsSynchronizer(_wcProject, _wcProject.MetaDatabase);
            sync.AutoSyncLocalMetaToGlobal();
        }
    }
}
