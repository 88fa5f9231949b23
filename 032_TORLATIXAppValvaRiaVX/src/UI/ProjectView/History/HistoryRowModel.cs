using System;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.History
{
    /// <summary>
    /// A row of the history grid of a project, job, section or node: one history entry
    /// (SECHIST, NODHIST, ...), all of which carry their key in H_PK.
    /// </summary>
    public class HistoryRowModel : EditModelBase
    {
        public HistoryRowModel(EntityObject history, ViewModelDataProvider dataProvider, bool isNew = false) : base(history, dataProvider)
        {
            IsNew = isNew;
        }

        public override Guid Id => (Guid)_entity.GetValue("H_PK");

        public override bool MetaDB => false;

        public override void Update(object dataObject)
        {
            _entity = (EntityObject)dataObject;
        }

        public override void Invalidate()
        {
            ClearChanges();
        }
    }
}
