/*
 * Maps one REATX row, made of a key, two non-nullable Guid links and a nullable timestamp, all
 * stored through the DataModelBase helpers. The class enforces no uniqueness, so two instances may
 * carry the same pair of links.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    /// <summary>
    /// Represents the REATX table in WCMETA.db3 (Rehabilitation-to-Attribute extended assignments).
    /// Primary Key: RAX_PK (UNIQUEIDENTIFIER)
    /// </summary>
    public class REATX : DataModelBase
    {
        public Guid RAX_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public Guid RAX_Method_FK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public Guid RAX_Attribute_FK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public DateTime? RAX_TimeStamp
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }
    }
}
