/*
 * Holds location data as flat, typed properties on a DataModelBase subclass. Country, district,
 * community, city and street each appear as a key string beside a name string, followed by
 * division, ownership, a memo and bookkeeping fields. Each accessor defers to the inherited
 * GetPropertyValue and SetPropertyValue, so the class keeps no state of its own.
 */
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class LOCATION : CalveFen.Data.Model.Abstracts.DataModelBase
    {
        /// <summary>
        /// LOC_PK is a non-nullable Guid, so a read always returns a Guid value and never null.
        /// </summary>
        public System.Guid LOC_PK
        {
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_Key
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_Type
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Each key and its matching name are set separately, and nothing keeps them consistent.
        /// Changing LOC_CountryKey, for example, leaves LOC_CountryName as it was.
        /// </summary>
        public string LOC_CountryKey
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_CountryName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_DistrictKey
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_District
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_CommunityKey
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_Community
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_CityKey
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_CityName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_StreetKey
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_StreetName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_Division
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string LOC_Ownership
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// LOC_Memo is free text, with no length limit or format applied here.
        /// </summary>
        public string LOC_Memo
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Null is distinct from 0. The default comparer for int? orders null before every number
        /// when sorting ascending.
        /// </summary>
        public int? LOC_SortOrder
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }

        public decimal? LOC_SysData
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// The deleted and timestamp dates change only when a caller assigns them. This class sets
        /// neither on its own.
        /// </summary>
        public System.DateTime? LOC_Deleted
        {
            get { return GetPropertyValue<System.DateTime?>(); }
            set { SetPropertyValue(value); }
        }

        public System.DateTime? LOC_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>(); }
            set { SetPropertyValue(value); }
        }


    }
}
