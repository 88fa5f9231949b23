/*
 * Maps one PROPX row: a Guid key, two Guid links and a type string, each forwarding to the
 * DataModelBase get and set helpers. Both links are non-nullable, so this model cannot express a
 * row that is missing either end, and nothing here checks that they point at existing rows.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    /// <summary>
    /// Represents the PROPX table in WCMETA.db3 (Property-to-Participant extended assignments).
    /// Primary Key: PPX_PK (UNIQUEIDENTIFIER)
    /// </summary>
    public class PROPX : DataModelBase
    {
        public Guid PPX_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public Guid PPX_Property_FK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public Guid PPX_Participant_FK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public string PPX_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public DateTime? PPX_TimeStamp
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }
    }
}
