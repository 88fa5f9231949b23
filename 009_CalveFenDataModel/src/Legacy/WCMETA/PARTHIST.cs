using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    /// <summary>
    /// Speichert die Ansprechpartner eines Participant
    /// </summary>
    public class PARTHIST : DataModelBase
    {
        /// <summary>
        /// PK in PARTHIST
        /// </summary>
        public Guid H_PK
        {
            // The key string must match the property name exactly. A misspelt key reads and writes
            // a separate slot in the base model, so the getter silently returns the default
            // instead of the stored value.
            get { return GetPropertyValue<Guid>("H_PK"); }
            set { SetPropertyValue(value, "H_PK"); }
        }

        /// <summary>
        /// FK to Participant.P_PK
        /// </summary>
        public Guid H_Participant_FK
        {
            // This is a non-nullable Guid, so an unset reference reads as Guid.Empty, not null.
            // Check for Guid.Empty before joining this to PARTICIPANT.P_PK.
            get { return GetPropertyValue<Guid>("H_Participant_FK"); }
            set { SetPropertyValue(value, "H_Participant_FK"); }
        }

        /// <summary>
        /// Art des Eintrages (Term, Internal, ...)
        /// </summary>
        public string H_Type
        {
            get { return GetPropertyValue<string>("H_Type"); }
            set { SetPropertyValue(value, "H_Type"); }
        }

        /// <summary>
        /// Kurztext
        /// </summary>
        public string H_ShortText
        {
            get { return GetPropertyValue<string>("H_ShortText"); }
            set { SetPropertyValue(value, "H_ShortText"); }
        }

        /// <summary>
        /// Status (open, done, ...)
        /// </summary>
        public string H_Status
        {
            get { return GetPropertyValue<string>("H_Status"); }
            set { SetPropertyValue(value, "H_Status"); }
        }

        /// <summary>
        /// Datum der Erfassung
        /// </summary>
        public DateTime? H_EnteringDate
        {
            // A null value means no entry date was recorded. Do not treat it as the current time.
            get { return GetPropertyValue<DateTime?>("H_EnteringDate"); }
            set { SetPropertyValue(value, "H_EnteringDate"); }
        }

        /// <summary>
        /// Person, der einen Eintrag gemacht hat
        /// </summary>
        public string H_PersonEntering
        {
            get { return GetPropertyValue<string>("H_PersonEntering"); }
            set { SetPropertyValue(value, "H_PersonEntering"); }
        }

        /// <summary>
        /// Code aus Table "Entity"
        /// </summary>
        public string H_Concerning
        {
            get { return GetPropertyValue<string>("H_Concerning"); }
            set { SetPropertyValue(value, "H_Concerning"); }
        }

        /// <summary>
        /// This has no description. It is plain text like H_PersonEntering, not a Guid reference,
        /// so it matches by code and not by key.
        /// </summary>
        public string H_Responsible
        {
            get { return GetPropertyValue<string>("H_Responsible"); }
            set { SetPropertyValue(value, "H_Responsible"); }
        }

        /// <summary>
        /// FK to Contact in Participant
        /// </summary>
        public Guid? H_Contact_REF
        {
            // This is nullable, unlike the parent key. Null means the entry names no contact
            // person, which is a valid state and not a missing link.
            get { return GetPropertyValue<Guid?>("H_Contact_REF"); }
            set { SetPropertyValue(value, "H_Contact_REF"); }
        }

        /// <summary>
        /// Nachricht zum Thema
        /// </summary>
        public string H_Memo
        {
            get { return GetPropertyValue<string>("H_Memo"); }
            set { SetPropertyValue(value, "H_Memo"); }
        }

        /// <summary>
        /// Gültigkeitsdatum
        /// </summary>
        public DateTime? H_ValidThrough
        {
            get { return GetPropertyValue<DateTime?>("H_ValidThrough"); }
            set { SetPropertyValue(value, "H_ValidThrough"); }
        }

        /// <summary>
        /// Am 04.09.2002 umbenannt von Sorting in SortOrder!
        /// </summary>
        public int? H_SortOrder
        {
            // Null and 0 are different values. Sorting code must decide where entries without an
            // order appear.
            get { return GetPropertyValue<int?>("H_SortOrder"); }
            set { SetPropertyValue(value, "H_SortOrder"); }
        }

        /// <summary>
        /// benutzerspezifische Daten für innerbetriebliche Zwecke
        /// </summary>
        public decimal? H_SysData
        {
            // This is a nullable decimal for user-specific data. This class gives it no meaning of
            // its own.
            get { return GetPropertyValue<decimal?>("H_SysData"); }
            set { SetPropertyValue(value, "H_SysData"); }
        }

        /// <summary>
        /// Wenn kein NULL-Wert vorhanden, dann ist Datensatz als gelöscht markiert.
        /// </summary>
        public DateTime? H_Deleted
        {
            // A null value means the entry is live, and any date marks it as deleted. Readers that
            // list history entries must filter on this, because the record is kept rather than
            // removed.
            get { return GetPropertyValue<DateTime?>("H_Deleted"); }
            set { SetPropertyValue(value, "H_Deleted"); }
        }

        /// <summary>
        /// Zeitstempel der letzten Änderung
        /// </summary>
        public DateTime? H_TimeStamp
        {
            // This is nullable, so a record may never have been stamped. Comparisons on it must
            // handle null.
            get { return GetPropertyValue<DateTime?>("H_TimeStamp"); }
            set { SetPropertyValue(value, "H_TimeStamp"); }
        }
    }
}
