/*
 * Wraps one equipment entity as a grid row model backed by the meta database. All instances share
 * one static data provider, and Id comes from the wrapped entity. Update replaces that entity, and
 * an object that is not an IWCv2KeyedDataEntity leaves it null.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using System;
using CalveFen.Data.Model.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Equipment
{
    /// <summary>
    /// Model for equipment row in the Equipment register.
    /// </summary>
    public class EquipmentRowModel : EditModelBase
    {
        private static readonly ViewModelDataProvider _defaultDataProvider = new ViewModelDataProvider();

        public override Guid Id => _wcv2Entity.Id;

        public override bool MetaDB => true;

        public EquipmentRowModel(IWCv2KeyedDataEntity entity, bool isNew = false) : base(entity, _defaultDataProvider)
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
