/*
 * Wraps one JOBPOSCOST entity as an editable grid row. The row takes its id from COST_PK and
 * reports that it does not come from the meta database. Update swaps in a new entity only when
 * given a JOBPOSCOST; any other object leaves the row unchanged.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation
{
    using LOGIC;
    using Model;
    using TORLATIX.ValvaRia.Data.EF;
    using CalveFen.Data.Model.Interfaces;
    using System;

    public class JobPosCostRowModel : EditModelBase
    {
        private JOBPOSCOST _jobPosCost;

        public override Guid Id
        {
            get { return _jobPosCost.COST_PK; }
        }

        public override bool MetaDB
        {
            get { return false; }
        }

        public JobPosCostRowModel(JOBPOSCOST jobPosCost, ViewModelDataProvider provider, bool isNew = false)
          : base(jobPosCost, provider)
        {
          _jobPosCost = jobPosCost;
          IsNew = isNew;
        }

        public override void Invalidate()
        {
        }

        public override void Update(object dataObject)
        {
          var updatedJobPos = dataObject as JOBPOSCOST;
          if (null != updatedJobPos)
          {
            _jobPosCost = updatedJobPos;
            // Both the typed field and the base entity are replaced, so Id and the base class keep
            // reading the same object.
            _entity = updatedJobPos;
          }
        }
      }
}
