// Generated from the LOCATION table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>LOCATION row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "LOCATION")]
    [Serializable]
    public partial class LOCATION : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid LOC_PK
        {
            get { return _LOC_PK; }
            set
            {
                if (_LOC_PK != value)
                {
                    ReportPropertyChanging("LOC_PK");
                    _LOC_PK = value;
                    ReportPropertyChanged("LOC_PK");
                }
            }
        }
        private Guid _LOC_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Key
        {
            get { return _LOC_Key; }
            set
            {
                if (_LOC_Key != value)
                {
                    ReportPropertyChanging("LOC_Key");
                    _LOC_Key = value;
                    ReportPropertyChanged("LOC_Key");
                }
            }
        }
        private string _LOC_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Type
        {
            get { return _LOC_Type; }
            set
            {
                if (_LOC_Type != value)
                {
                    ReportPropertyChanging("LOC_Type");
                    _LOC_Type = value;
                    ReportPropertyChanged("LOC_Type");
                }
            }
        }
        private string _LOC_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CountryKey
        {
            get { return _LOC_CountryKey; }
            set
            {
                if (_LOC_CountryKey != value)
                {
                    ReportPropertyChanging("LOC_CountryKey");
                    _LOC_CountryKey = value;
                    ReportPropertyChanged("LOC_CountryKey");
                }
            }
        }
        private string _LOC_CountryKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CountryName
        {
            get { return _LOC_CountryName; }
            set
            {
                if (_LOC_CountryName != value)
                {
                    ReportPropertyChanging("LOC_CountryName");
                    _LOC_CountryName = value;
                    ReportPropertyChanged("LOC_CountryName");
                }
            }
        }
        private string _LOC_CountryName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_DistrictKey
        {
            get { return _LOC_DistrictKey; }
            set
            {
                if (_LOC_DistrictKey != value)
                {
                    ReportPropertyChanging("LOC_DistrictKey");
                    _LOC_DistrictKey = value;
                    ReportPropertyChanged("LOC_DistrictKey");
                }
            }
        }
        private string _LOC_DistrictKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_District
        {
            get { return _LOC_District; }
            set
            {
                if (_LOC_District != value)
                {
                    ReportPropertyChanging("LOC_District");
                    _LOC_District = value;
                    ReportPropertyChanged("LOC_District");
                }
            }
        }
        private string _LOC_District;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CommunityKey
        {
            get { return _LOC_CommunityKey; }
            set
            {
                if (_LOC_CommunityKey != value)
                {
                    ReportPropertyChanging("LOC_CommunityKey");
                    _LOC_CommunityKey = value;
                    ReportPropertyChanged("LOC_CommunityKey");
                }
            }
        }
        private string _LOC_CommunityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Community
        {
            get { return _LOC_Community; }
            set
            {
                if (_LOC_Community != value)
                {
                    ReportPropertyChanging("LOC_Community");
                    _LOC_Community = value;
                    ReportPropertyChanged("LOC_Community");
                }
            }
        }
        private string _LOC_Community;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CityKey
        {
            get { return _LOC_CityKey; }
            set
            {
                if (_LOC_CityKey != value)
                {
                    ReportPropertyChanging("LOC_CityKey");
                    _LOC_CityKey = value;
                    ReportPropertyChanged("LOC_CityKey");
                }
            }
        }
        private string _LOC_CityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_CityName
        {
            get { return _LOC_CityName; }
            set
            {
                if (_LOC_CityName != value)
                {
                    ReportPropertyChanging("LOC_CityName");
                    _LOC_CityName = value;
                    ReportPropertyChanged("LOC_CityName");
                }
            }
        }
        private string _LOC_CityName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_StreetKey
        {
            get { return _LOC_StreetKey; }
            set
            {
                if (_LOC_StreetKey != value)
                {
                    ReportPropertyChanging("LOC_StreetKey");
                    _LOC_StreetKey = value;
                    ReportPropertyChanged("LOC_StreetKey");
                }
            }
        }
        private string _LOC_StreetKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_StreetName
        {
            get { return _LOC_StreetName; }
            set
            {
                if (_LOC_StreetName != value)
                {
                    ReportPropertyChanging("LOC_StreetName");
                    _LOC_StreetName = value;
                    ReportPropertyChanged("LOC_StreetName");
                }
            }
        }
        private string _LOC_StreetName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Division
        {
            get { return _LOC_Division; }
            set
            {
                if (_LOC_Division != value)
                {
                    ReportPropertyChanging("LOC_Division");
                    _LOC_Division = value;
                    ReportPropertyChanged("LOC_Division");
                }
            }
        }
        private string _LOC_Division;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Ownership
        {
            get { return _LOC_Ownership; }
            set
            {
                if (_LOC_Ownership != value)
                {
                    ReportPropertyChanging("LOC_Ownership");
                    _LOC_Ownership = value;
                    ReportPropertyChanged("LOC_Ownership");
                }
            }
        }
        private string _LOC_Ownership;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LOC_Memo
        {
            get { return _LOC_Memo; }
            set
            {
                if (_LOC_Memo != value)
                {
                    ReportPropertyChanging("LOC_Memo");
                    _LOC_Memo = value;
                    ReportPropertyChanged("LOC_Memo");
                }
            }
        }
        private string _LOC_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? LOC_SortOrder
        {
            get { return _LOC_SortOrder; }
            set
            {
                if (_LOC_SortOrder != value)
                {
                    ReportPropertyChanging("LOC_SortOrder");
                    _LOC_SortOrder = value;
                    ReportPropertyChanged("LOC_SortOrder");
                }
            }
        }
        private int? _LOC_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? LOC_SysData
        {
            get { return _LOC_SysData; }
            set
            {
                if (_LOC_SysData != value)
                {
                    ReportPropertyChanging("LOC_SysData");
                    _LOC_SysData = value;
                    ReportPropertyChanged("LOC_SysData");
                }
            }
        }
        private decimal? _LOC_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? LOC_Deleted
        {
            get { return _LOC_Deleted; }
            set
            {
                if (_LOC_Deleted != value)
                {
                    ReportPropertyChanging("LOC_Deleted");
                    _LOC_Deleted = value;
                    ReportPropertyChanged("LOC_Deleted");
                }
            }
        }
        private DateTime? _LOC_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? LOC_TimeStamp
        {
            get { return _LOC_TimeStamp; }
            set
            {
                if (_LOC_TimeStamp != value)
                {
                    ReportPropertyChanging("LOC_TimeStamp");
                    _LOC_TimeStamp = value;
                    ReportPropertyChanged("LOC_TimeStamp");
                }
            }
        }
        private DateTime? _LOC_TimeStamp;
    }
}
