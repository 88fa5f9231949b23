/*
 * Maps one REHABILITATION row onto DataModelBase. Every property forwards to GetPropertyValue<T>()
 * and SetPropertyValue(value), so the class only fixes each column's type. The key, REHA_Created
 * and REHA_Updated are non-nullable. The three Guid references, the ordinal, the style, the sort
 * order, the SysData value and the deletion and timestamp dates are nullable, and the remaining
 * columns are strings. No property reads or sets another, so values may be assigned in any order.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    /// <summary>
    /// Represents the REHABILITATION table in WCMETA.db3 (Sanierungstabelle).
    /// Primary Key: REHA_PK (UNIQUEIDENTIFIER)
    /// </summary>
    public class REHABILITATION : DataModelBase
    {
        public Guid REHA_PK
        {
            // The key is a non-nullable Guid, so the getter never returns null, and the class does
            // not check it against any other row.
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Interne Ordinalzahl in der Datenbank
        /// </summary>
        public int? REHA_Ordinal
        {
            // This is a nullable int, so an ordinal that is not set reads as null rather than 0.
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Länderschlüssel
        /// </summary>
        public string REHA_Country
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Sprache
        /// </summary>
        public string REHA_Language
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Basistyp-Schlüssel
        /// </summary>
        public string REHA_BaseType
        {
            // The base and custom type keys are independent strings, and this class does not check
            // them against any list of allowed values.
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Kundenspezifischer Typ-Schlüssel
        /// </summary>
        public string REHA_CustomType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Version der Sanierung
        /// </summary>
        public string REHA_Version
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Erstellungsdatum
        /// </summary>
        public DateTime REHA_Created
        {
            // REHA_Created and REHA_Updated are non-nullable DateTime values, so the getter always
            // returns a date, while REHA_Deleted and REHA_TimeStamp may be null. Nothing here
            // fills these dates in automatically or keeps Updated at or after Created.
            get => GetPropertyValue<DateTime>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Änderungsdatum
        /// </summary>
        public DateTime REHA_Updated
        {
            get => GetPropertyValue<DateTime>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Bezeichnung/Beschreibung
        /// </summary>
        public string REHA_Description
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public Guid? REHA_Catalog_REF
        {
            // The three references to catalog, CatPro and template are separate nullable Guids, so
            // any combination of them may be absent.
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public Guid? REHA_CatPro_REF
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public Guid? REHA_Template_REF
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public long? REHA_Style
        {
            // This is a nullable 64-bit value, so a missing style reads as null and is distinct
            // from 0.
            get => GetPropertyValue<long?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Memo-Feld
        /// </summary>
        public string REHA_Memo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string REHA_DefaultCurrency
        {
            // The default currency and length unit are plain strings without validation. An empty
            // string, null and any code are all accepted as set.
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string REHA_DefaultLengthUnit
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public int? REHA_SortOrder
        {
            // With a nullable sort key, the ordering code must place null rows itself, because
            // lifted comparisons such as 2 < null evaluate to false.
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public decimal? REHA_SysData
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public DateTime? REHA_Deleted
        {
            // A null deletion date is distinct from every real date. Setting it does not change
            // any other property of this object.
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public DateTime? REHA_TimeStamp
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }
    }
}
