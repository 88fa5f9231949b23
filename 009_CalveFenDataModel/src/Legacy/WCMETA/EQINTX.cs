/*
 * Links one equipment record to one interface record through two Guid foreign keys. Unlike the
 * nullable links in COSTPOS, both are non-nullable, so each instance always carries a Guid for
 * each key.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class EQINTX : DataModelBase
    {
        public Guid EIX_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public Guid EIX_Equipment_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public Guid EIX_Interface_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public DateTime? EIX_TimeStamp { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
    }
}
