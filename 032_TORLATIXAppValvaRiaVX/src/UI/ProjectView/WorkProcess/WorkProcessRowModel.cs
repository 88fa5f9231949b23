/*
 * Wraps a keyed meta-database entity as an editable work-process row whose Id is read from the
 * entity. One static data provider serves all rows. Update keeps the given object cast to
 * IWCv2KeyedDataEntity, which is null for any other type.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkProcess
{
    using System;
    using System.Data.Entity.Core.Objects;
    using LOGIC;
    using Model;
    using TORLATIX.ValvaRia.Data.EF;
    using CalveFen.Data.Model.Interfaces;

    public class WorkProcessRowModel : EditModelBase
    {
        public WorkProcessRowModel(IWCv2KeyedDataEntity entity, bool isNew = false)
          : base(entity, _defaultDataProvider)
        {
          IsNew = isNew;
        }

        public override Guid Id
        {
          get { return _wcv2Entity.Id; }
        }

        public override bool MetaDB
        {
          get { return true; }
        }

        public override void Invalidate()
        {
        }

        public override void Update(object dataObject)
        {
          _wcv2Entity = dataObject as IWCv2KeyedDataEntity;
        }

        /// <summary>
        /// Static readonly initialisation runs before the first instance constructor, so the base
        /// call can use it despite being declared below.
        /// </summary>
        private static readonly ViewModelDataProvider _defaultDataProvider = new ViewModelDataProvider();
      }
}
