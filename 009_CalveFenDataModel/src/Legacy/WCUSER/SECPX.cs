namespace CalveFen.Data.Model.Legacy.WCUSER
{
    using System;
    using CalveFen.Data.Model.Abstracts;


    /// <summary>
    /// Klasse für das Datenmodell
    /// </summary>
    public class SECPX : DataModelBase 
    {
        /// <summary>
        /// The primary key for a table
        /// </summary>
        public Guid OPX_PK { get { return GetPropertyValue<Guid>("OPX_PK"); } set { SetPropertyValue(value, "OPX_PK"); } }
        /// <summary>
        /// Foreign key to table SECTD
        /// </summary>
        public Guid? OPX_TableDir_REF { get { return GetPropertyValue<Guid?>("OPX_TableDir_REF"); } set { SetPropertyValue(value, "OPX_TableDir_REF"); } }
        /// <summary>
        /// Non-nullable, unlike the table directory reference above, so an entry always carries a
        /// record Guid. The string key passed to the property store must stay identical to the
        /// property name, or reads and writes go to a different store entry.
        /// </summary>
        public Guid OPX_Record_REF { get { return GetPropertyValue<Guid>("OPX_Record_REF"); } set { SetPropertyValue(value, "OPX_Record_REF"); } }
        /// <summary>
        /// Nullable, so an entry may exist without a participant. Code reading it must check
        /// HasValue before using Value.
        /// </summary>
        public Guid? OPX_Participant_REF { get { return GetPropertyValue<Guid?>("OPX_Participant_REF"); } set { SetPropertyValue(value, "OPX_Participant_REF"); } }
        /// <summary>
        /// Type property for a table
        /// </summary>
        public string OPX_Type { get { return GetPropertyValue<string>("OPX_Type"); } set { SetPropertyValue(value, "OPX_Type"); } }
        /// <summary>
        /// Stored as a nullable int, not as the string type used for OPX_Type. Null is a distinct
        /// state from any numeric visibility value and must be handled separately.
        /// </summary>
        public int? OPX_Visibility { get { return GetPropertyValue<int?>("OPX_Visibility"); } set { SetPropertyValue(value, "OPX_Visibility"); } }
        /// <summary>
        /// Nullable timestamp for the entry. Null means none has been stored, so comparisons must
        /// handle a missing value.
        /// </summary>
        public DateTime? OPX_TimeStamp { get { return GetPropertyValue<DateTime?>("OPX_TimeStamp"); } set { SetPropertyValue(value, "OPX_TimeStamp"); } }
        
        /// <summary>
        /// Standardkonstruktor für die Klasse
        /// </summary>
        public SECPX() 
        {
        }
    }
}
