using System;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Job
{
    /// <summary>
    /// A row of the job grid: edits stay in the model until they are merged into the job and saved
    /// to the project database.
    /// </summary>
    public class JobRowModel : EditModelBase
    {
        private JOB _job;

        public JobRowModel(JOB job, ViewModelDataProvider dataProvider, bool isNew = false) : base(job, dataProvider)
        {
            _job = job;
            IsNew = isNew;
        }

        public override Guid Id => _job.JOB_PK;

        public override bool MetaDB => false;

        public override void Update(object dataObject)
        {
            _job = (JOB)dataObject;
            _entity = _job;
        }

        public override void Invalidate()
        {
            ClearChanges();
        }
    }
}
