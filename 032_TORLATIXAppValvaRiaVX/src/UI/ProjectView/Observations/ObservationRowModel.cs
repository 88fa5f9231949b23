/*
 * Wraps one observation entity of any EntityObject type as an editable grid row, reading its Id
 * from the entity's OBS_PK value; Update swaps the wrapped entity without rebuilding the row.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations
{
    /// <summary>
    /// A grid row of an observation of a section or node inspection (SECOBS or NODOBS).
    /// </summary>
    public class ObservationRowModel : EditModelBase
    {
        public ObservationRowModel(EntityObject observation, ViewModelDataProvider dataProvider, bool isNew = false) : base(observation, dataProvider)
        {
            IsNew = isNew;
        }

        public override Guid Id => (Guid)_entity.GetValue("OBS_PK");

        public override bool MetaDB => false;

        public override void Update(object dataObject)
        {
            // Only the entity is replaced; pending edits stay until Invalidate clears them.
            _entity = (EntityObject)dataObject;
        }

        public override void Invalidate()
        {
            ClearChanges();
        }
    }
}
