/*
 * Holds one USRVER record as ten typed properties stored and fetched through
 * DataModelBase.GetPropertyValue and SetPropertyValue, with nothing derived or validated here.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class USRVER : DataModelBase
    {
        public Guid VER_PK
        {
            get { return GetPropertyValue<Guid>(); }
            set { SetPropertyValue<Guid>(value); }
        }
        /// <summary>
        /// Stored as text and not parsed into numbers here; VER_Update below is a separate int?,
        /// and nothing ties the two together.
        /// </summary>
        public string VER_Version
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public DateTime? VER_Date
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public string VER_Type
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string VER_Creator
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public int? VER_Update
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        public string VER_Memo
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Plain string held as given; this class applies no check or transformation to it.
        /// </summary>
        public string VER_Security
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// A second Guid beside VER_PK, but nullable and independent of it; nothing here requires
        /// the two to match or to differ.
        /// </summary>
        public Guid? VER_GUID
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        public DateTime? VER_TimeStamp
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        /// <summary>
        /// Empty constructor relying on the implicit call to DataModelBase's parameterless
        /// constructor.
        /// </summary>
        public USRVER()
        {
        }
    }
}
