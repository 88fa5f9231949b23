// Generated from the METAVER table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METAVER row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METAVER")]
    [Serializable]
    public partial class METAVER : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid VER_PK
        {
            get { return _VER_PK; }
            set
            {
                if (_VER_PK != value)
                {
                    ReportPropertyChanging("VER_PK");
                    _VER_PK = value;
                    ReportPropertyChanged("VER_PK");
                }
            }
        }
        private Guid _VER_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Version
        {
            get { return _VER_Version; }
            set
            {
                if (_VER_Version != value)
                {
                    ReportPropertyChanging("VER_Version");
                    _VER_Version = value;
                    ReportPropertyChanged("VER_Version");
                }
            }
        }
        private string _VER_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? VER_Date
        {
            get { return _VER_Date; }
            set
            {
                if (_VER_Date != value)
                {
                    ReportPropertyChanging("VER_Date");
                    _VER_Date = value;
                    ReportPropertyChanged("VER_Date");
                }
            }
        }
        private DateTime? _VER_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Type
        {
            get { return _VER_Type; }
            set
            {
                if (_VER_Type != value)
                {
                    ReportPropertyChanging("VER_Type");
                    _VER_Type = value;
                    ReportPropertyChanged("VER_Type");
                }
            }
        }
        private string _VER_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Creator
        {
            get { return _VER_Creator; }
            set
            {
                if (_VER_Creator != value)
                {
                    ReportPropertyChanging("VER_Creator");
                    _VER_Creator = value;
                    ReportPropertyChanged("VER_Creator");
                }
            }
        }
        private string _VER_Creator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? VER_Update
        {
            get { return _VER_Update; }
            set
            {
                if (_VER_Update != value)
                {
                    ReportPropertyChanging("VER_Update");
                    _VER_Update = value;
                    ReportPropertyChanged("VER_Update");
                }
            }
        }
        private int? _VER_Update;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Memo
        {
            get { return _VER_Memo; }
            set
            {
                if (_VER_Memo != value)
                {
                    ReportPropertyChanging("VER_Memo");
                    _VER_Memo = value;
                    ReportPropertyChanged("VER_Memo");
                }
            }
        }
        private string _VER_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VER_Security
        {
            get { return _VER_Security; }
            set
            {
                if (_VER_Security != value)
                {
                    ReportPropertyChanging("VER_Security");
                    _VER_Security = value;
                    ReportPropertyChanged("VER_Security");
                }
            }
        }
        private string _VER_Security;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? VER_GUID
        {
            get { return _VER_GUID; }
            set
            {
                if (_VER_GUID != value)
                {
                    ReportPropertyChanging("VER_GUID");
                    _VER_GUID = value;
                    ReportPropertyChanged("VER_GUID");
                }
            }
        }
        private Guid? _VER_GUID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? VER_TimeStamp
        {
            get { return _VER_TimeStamp; }
            set
            {
                if (_VER_TimeStamp != value)
                {
                    ReportPropertyChanging("VER_TimeStamp");
                    _VER_TimeStamp = value;
                    ReportPropertyChanged("VER_TimeStamp");
                }
            }
        }
        private DateTime? _VER_TimeStamp;
    }
}
