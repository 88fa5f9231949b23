using System;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    /// A grid row of an inspection (of a node or a section): edits stay in the model until saved.
    /// </summary>
    public abstract class InspectionBaseRowModel : EditModelBase
    {
        /// <summary>The inspection's fields the row models sort and compare by.</summary>
        protected readonly InspectionFields _inspection;

        protected InspectionBaseRowModel(EntityObject inspection, ViewModelDataProvider dataProvider, bool isNew) : base(inspection, dataProvider)
        {
            _inspection = new InspectionFields(inspection);
            IsNew = isNew;
        }

        public override Guid Id => _inspection.INS_PK;

        public override bool MetaDB => false;

        /// <summary>
        /// An inspection that is not the object's latest one: it is kept for the record and not edited.
        /// </summary>
        public bool IsOld { get; set; }

        public override void Update(object dataObject)
        {
            _entity = (EntityObject)dataObject;
            _inspection.Entity = _entity;
        }

        public override void Invalidate()
        {
            ClearChanges();
        }

        /// <summary>Typed reads of a node or section inspection's stored fields.</summary>
        protected class InspectionFields
        {
            public InspectionFields(EntityObject entity)
            {
                Entity = entity;
            }

            public EntityObject Entity { get; set; }

            public Guid INS_PK => (Guid)Entity.GetValue(nameof(INS_PK));

            public DateTime? INS_StartDate => (DateTime?)Entity.GetValue(nameof(INS_StartDate));

            public DateTime? INS_StartTime => (DateTime?)Entity.GetValue(nameof(INS_StartTime));

            public int? INS_SortOrder => (int?)Entity.GetValue(nameof(INS_SortOrder));

            public int? INS_InspectionDir => (int?)Entity.GetValue(nameof(INS_InspectionDir));
        }
    }
}
