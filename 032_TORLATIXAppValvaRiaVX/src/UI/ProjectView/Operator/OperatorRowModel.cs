using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using System;
using CalveFen.Data.Model.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Operator
{
    /// <summary>
    /// Model for an operator row in the global operator register; MetaDB is always true here.
    /// </summary>
    public class OperatorRowModel : EditModelBase
    {
        /// <summary>
        /// Shared by every operator row. Edits reach storage through the control's provider via
        /// GetMergedModificationsDictionary.
        /// </summary>
        private static readonly ViewModelDataProvider _defaultDataProvider = new ViewModelDataProvider();

        public override Guid Id => _wcv2Entity.Id;

        public override bool MetaDB => true;

        public OperatorRowModel(IWCv2KeyedDataEntity entity, bool isNew = false) : base(entity, _defaultDataProvider)
        {
            IsNew = isNew;
        }

        public override void Invalidate()
        {
        }

        public override void Update(object dataObject)
        {
            _wcv2Entity = dataObject as IWCv2KeyedDataEntity;
        }
    }
}
