// Generated from the DIRECTORY table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>DIRECTORY row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "DIRECTORY")]
    [Serializable]
    public partial class DIRECTORY : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid DIR_PK
        {
            get { return _DIR_PK; }
            set
            {
                if (_DIR_PK != value)
                {
                    ReportPropertyChanging("DIR_PK");
                    _DIR_PK = value;
                    ReportPropertyChanged("DIR_PK");
                }
            }
        }
        private Guid _DIR_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_Country
        {
            get { return _DIR_Country; }
            set
            {
                if (_DIR_Country != value)
                {
                    ReportPropertyChanging("DIR_Country");
                    _DIR_Country = value;
                    ReportPropertyChanged("DIR_Country");
                }
            }
        }
        private string _DIR_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_City
        {
            get { return _DIR_City; }
            set
            {
                if (_DIR_City != value)
                {
                    ReportPropertyChanging("DIR_City");
                    _DIR_City = value;
                    ReportPropertyChanged("DIR_City");
                }
            }
        }
        private string _DIR_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_ZipCode
        {
            get { return _DIR_ZipCode; }
            set
            {
                if (_DIR_ZipCode != value)
                {
                    ReportPropertyChanging("DIR_ZipCode");
                    _DIR_ZipCode = value;
                    ReportPropertyChanged("DIR_ZipCode");
                }
            }
        }
        private string _DIR_ZipCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_Street
        {
            get { return _DIR_Street; }
            set
            {
                if (_DIR_Street != value)
                {
                    ReportPropertyChanging("DIR_Street");
                    _DIR_Street = value;
                    ReportPropertyChanged("DIR_Street");
                }
            }
        }
        private string _DIR_Street;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DIR_Number
        {
            get { return _DIR_Number; }
            set
            {
                if (_DIR_Number != value)
                {
                    ReportPropertyChanging("DIR_Number");
                    _DIR_Number = value;
                    ReportPropertyChanged("DIR_Number");
                }
            }
        }
        private string _DIR_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? DIR_SortOrder
        {
            get { return _DIR_SortOrder; }
            set
            {
                if (_DIR_SortOrder != value)
                {
                    ReportPropertyChanging("DIR_SortOrder");
                    _DIR_SortOrder = value;
                    ReportPropertyChanged("DIR_SortOrder");
                }
            }
        }
        private int? _DIR_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? DIR_SysData
        {
            get { return _DIR_SysData; }
            set
            {
                if (_DIR_SysData != value)
                {
                    ReportPropertyChanging("DIR_SysData");
                    _DIR_SysData = value;
                    ReportPropertyChanged("DIR_SysData");
                }
            }
        }
        private decimal? _DIR_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DIR_Deleted
        {
            get { return _DIR_Deleted; }
            set
            {
                if (_DIR_Deleted != value)
                {
                    ReportPropertyChanging("DIR_Deleted");
                    _DIR_Deleted = value;
                    ReportPropertyChanged("DIR_Deleted");
                }
            }
        }
        private DateTime? _DIR_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DIR_TimeStamp
        {
            get { return _DIR_TimeStamp; }
            set
            {
                if (_DIR_TimeStamp != value)
                {
                    ReportPropertyChanging("DIR_TimeStamp");
                    _DIR_TimeStamp = value;
                    ReportPropertyChanged("DIR_TimeStamp");
                }
            }
        }
        private DateTime? _DIR_TimeStamp;
    }
}
