/*
 * Wraps a keyed data entity as an editable participant row that reports itself as a meta-database
 * object. Id is read from the wrapped entity, and Update swaps that entity. Every instance shares
 * one static ViewModelDataProvider, which is passed to the base class.
 */
using System;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Global;
using CalveFen.Data.Model.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Participant
{
  public class ParticipantRowModel : EditModelBase
  {
    private static readonly ViewModelDataProvider _defaultDataProvider = new ViewModelDataProvider();
    public ParticipantRowModel(IWCv2KeyedDataEntity entity, bool isNew = false) : base(entity, _defaultDataProvider)
    {
      IsNew = isNew;
    }

    public override Guid Id => _wcv2Entity.Id;
    public override bool MetaDB => true;
    public override void Invalidate()
    {
    }

    public override void Update(object dataObject)
    {
      _wcv2Entity = dataObject as IWCv2KeyedDataEntity;
    }
  }
}
