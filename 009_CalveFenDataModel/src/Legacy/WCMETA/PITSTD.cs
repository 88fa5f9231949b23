using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    /// <summary>
    /// Einstufung für Pipe-Standards
    /// </summary>
    public class PITSTD : DataModelBase
    {
        /// <summary>
        /// Index in ZP-Table
        /// </summary>
        public Guid PS_PK
        {
            // A new record reads Guid.Empty here until it is assigned.
            get { return GetPropertyValue<Guid>("PS_PK"); }
            set { SetPropertyValue(value, "PS_PK"); }
        }

        /// <summary>
        /// Eindeutiger Wert für diesen Eintrag
        /// </summary>
        public string PS_Key
        {
            // The key is unique only by description. This class does not check it, so duplicates
            // must be caught by the caller or the store.
            get { return GetPropertyValue<string>("PS_Key"); }
            set { SetPropertyValue(value, "PS_Key"); }
        }

        /// <summary>
        /// Beschreibung der Einstufung
        /// </summary>
        public string PS_Description
        {
            get { return GetPropertyValue<string>("PS_Description"); }
            set { SetPropertyValue(value, "PS_Description"); }
        }

        /// <summary>
        /// Zeile aktiv - Kennzeichnung
        /// </summary>
        public bool? PS_Active
        {
            // This is a nullable activity flag. Null is neither active nor inactive, so filters
            // must decide how to treat it.
            get { return GetPropertyValue<bool?>("PS_Active"); }
            set { SetPropertyValue(value, "PS_Active"); }
        }

        /// <summary>
        /// Am 04.09.2002 umbenannt von Sorting in SortOrder!
        /// </summary>
        public int? PS_SortOrder
        {
            // Null and 0 are different values for ordering.
            get { return GetPropertyValue<int?>("PS_SortOrder"); }
            set { SetPropertyValue(value, "PS_SortOrder"); }
        }

        /// <summary>
        /// benutzerspezifische Daten für innerbetriebliche Zwecke
        /// </summary>
        public decimal? PS_SysData
        {
            get { return GetPropertyValue<decimal?>("PS_SysData"); }
            set { SetPropertyValue(value, "PS_SysData"); }
        }

        /// <summary>
        /// Wenn kein NULL-Wert vorhanden, dann ist Datensatz als gelöscht markiert.
        /// </summary>
        public DateTime? PS_Deleted
        {
            // A null value means the entry is live, and any date marks it as soft-deleted. This is
            // separate from PS_Active, so a row can be active and deleted at once.
            get { return GetPropertyValue<DateTime?>("PS_Deleted"); }
            set { SetPropertyValue(value, "PS_Deleted"); }
        }

        /// <summary>
        /// Zeitstempel der letzten Änderung
        /// </summary>
        public DateTime? PS_TimeStamp
        {
            get { return GetPropertyValue<DateTime?>("PS_TimeStamp"); }
            set { SetPropertyValue(value, "PS_TimeStamp"); }
        }
    }
}
