/*
 * Holds one USRLOG record as twenty-three typed properties, each read with
 * DataModelBase.GetPropertyValue and written with SetPropertyValue using its declared type, so the
 * class keeps no fields. Four nullable Guid properties ending in _REF sit beside the non-nullable
 * L_PK, and the rest are text, nullable numbers and nullable dates. Nothing here validates or
 * relates any of them, so consistency between values rests with whatever code assigns them.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class USRLOG : DataModelBase
    {
        /// <summary>
        /// Non-nullable Guid, the only Guid property in this class that cannot hold null.
        /// </summary>
        public Guid L_PK
        {
            get { return GetPropertyValue<Guid>(); }
            set { SetPropertyValue<Guid>(value); }
        }
        /// <summary>
        /// All four _REF properties are Guid?, so each may be null independently of the others.
        /// </summary>
        public Guid? L_Database_REF
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        public Guid? L_TableDir_REF
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        public Guid? L_Record_REF
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        public Guid? L_Reference_REF
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        public string L_Key
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string L_Type
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string L_Status
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Nullable DateTime kept apart from L_TimeStamp below; this class fills neither one on its
        /// own.
        /// </summary>
        public DateTime? L_DateTime
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public string L_User
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string L_Workstation
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Text here, whereas CONTACT.C_Appendix is a byte array, so a value cannot pass between
        /// the two without a conversion.
        /// </summary>
        public string L_Appendix
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string L_Version
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// L_Count, L_Start, L_Max and L_Step are four independent int? values; this class enforces
        /// no range and no relation among them, such as L_Start staying at or below L_Max.
        /// </summary>
        public int? L_Count
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        public int? L_Start
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        public int? L_Max
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        public int? L_Step
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        /// <summary>
        /// L_Result and L_Status are plain strings with no fixed set of allowed values enforced
        /// here.
        /// </summary>
        public string L_Result
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string L_Memo
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public int? L_SortOrder
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        public decimal? L_SysData
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue<decimal?>(value); }
        }
        public DateTime? L_Deleted
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public DateTime? L_TimeStamp
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        /// <summary>
        /// Empty body, so a new instance holds only what DataModelBase's parameterless constructor
        /// sets up.
        /// </summary>
        public USRLOG()
        {
        }
    }
}
