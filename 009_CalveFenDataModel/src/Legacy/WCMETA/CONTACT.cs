/*
 * Represents one CONTACT row as eighteen typed properties with no fields of its own. Every getter
 * calls DataModelBase.GetPropertyValue and every setter calls SetPropertyValue, each with the
 * property's declared type as the type argument, so all state goes through the base class. An
 * instance starts from the parameterless constructor and is filled by setting properties; nothing
 * here validates or relates the values.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class CONTACT : DataModelBase
    {
        /// <summary>
        /// Non-nullable Guid, so it can never hold null, unlike C_Participant_FK below.
        /// </summary>
        public Guid C_PK
        {
            get { return GetPropertyValue<Guid>(); }
            set { SetPropertyValue<Guid>(value); }
        }
        /// <summary>
        /// Declared Guid?, so null is a valid state here; if the declared type ever changes, the
        /// type argument passed to both accessors has to change with it.
        /// </summary>
        public Guid? C_Participant_FK
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        public string C_Type
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string C_Name1
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string C_Name2
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string C_Function
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string C_Address
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string C_Phone
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string C_Fax
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string C_Mobile
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string C_Email
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string C_WebLink
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Raw bytes rather than text, unlike the string L_Appendix in USRLOG; this class checks
        /// neither length nor content of the array.
        /// </summary>
        public byte[] C_Appendix
        {
            get { return GetPropertyValue<byte[]>(); }
            set { SetPropertyValue<byte[]>(value); }
        }
        /// <summary>
        /// bool? has three states, true, false and null, so readers must handle null apart from
        /// false.
        /// </summary>
        public bool? C_Selected
        {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue<bool?>(value); }
        }
        public int? C_SortOrder
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        public decimal? C_SysData
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue<decimal?>(value); }
        }
        /// <summary>
        /// Nullable DateTime, so a row without a date here is told apart by HasValue rather than by
        /// some sentinel date.
        /// </summary>
        public DateTime? C_Deleted
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public DateTime? C_TimeStamp
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        /// <summary>
        /// The body is empty, so all setup comes from DataModelBase's parameterless constructor,
        /// which C# calls implicitly first.
        /// </summary>
        public CONTACT()
        {
        }
    }
}
