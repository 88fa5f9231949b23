/*
 * Pairs an equipment record with an operator record through two non-nullable Guid keys, with a
 * free-text Type string for the pairing. This class has no check that stops the same pair from
 * appearing in several instances.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class EQOPX : DataModelBase
    {
        public Guid EOX_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public Guid EOX_Equipment_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public Guid EOX_Operator_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public string EOX_Type { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public DateTime? EOX_TimeStamp { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
    }
}
