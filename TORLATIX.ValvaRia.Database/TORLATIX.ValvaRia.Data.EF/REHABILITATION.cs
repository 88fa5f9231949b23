// Generated from the REHABILITATION table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>REHABILITATION row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "REHABILITATION")]
    [Serializable]
    public partial class REHABILITATION : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid REHA_PK
        {
            get { return _REHA_PK; }
            set
            {
                if (_REHA_PK != value)
                {
                    ReportPropertyChanging("REHA_PK");
                    _REHA_PK = value;
                    ReportPropertyChanged("REHA_PK");
                }
            }
        }
        private Guid _REHA_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? REHA_Ordinal
        {
            get { return _REHA_Ordinal; }
            set
            {
                if (_REHA_Ordinal != value)
                {
                    ReportPropertyChanging("REHA_Ordinal");
                    _REHA_Ordinal = value;
                    ReportPropertyChanged("REHA_Ordinal");
                }
            }
        }
        private int? _REHA_Ordinal;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Country
        {
            get { return _REHA_Country; }
            set
            {
                if (_REHA_Country != value)
                {
                    ReportPropertyChanging("REHA_Country");
                    _REHA_Country = value;
                    ReportPropertyChanged("REHA_Country");
                }
            }
        }
        private string _REHA_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Language
        {
            get { return _REHA_Language; }
            set
            {
                if (_REHA_Language != value)
                {
                    ReportPropertyChanging("REHA_Language");
                    _REHA_Language = value;
                    ReportPropertyChanged("REHA_Language");
                }
            }
        }
        private string _REHA_Language;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_BaseType
        {
            get { return _REHA_BaseType; }
            set
            {
                if (_REHA_BaseType != value)
                {
                    ReportPropertyChanging("REHA_BaseType");
                    _REHA_BaseType = value;
                    ReportPropertyChanged("REHA_BaseType");
                }
            }
        }
        private string _REHA_BaseType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_CustomType
        {
            get { return _REHA_CustomType; }
            set
            {
                if (_REHA_CustomType != value)
                {
                    ReportPropertyChanging("REHA_CustomType");
                    _REHA_CustomType = value;
                    ReportPropertyChanged("REHA_CustomType");
                }
            }
        }
        private string _REHA_CustomType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Version
        {
            get { return _REHA_Version; }
            set
            {
                if (_REHA_Version != value)
                {
                    ReportPropertyChanging("REHA_Version");
                    _REHA_Version = value;
                    ReportPropertyChanged("REHA_Version");
                }
            }
        }
        private string _REHA_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public DateTime REHA_Created
        {
            get { return _REHA_Created; }
            set
            {
                if (_REHA_Created != value)
                {
                    ReportPropertyChanging("REHA_Created");
                    _REHA_Created = value;
                    ReportPropertyChanged("REHA_Created");
                }
            }
        }
        private DateTime _REHA_Created;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public DateTime REHA_Updated
        {
            get { return _REHA_Updated; }
            set
            {
                if (_REHA_Updated != value)
                {
                    ReportPropertyChanging("REHA_Updated");
                    _REHA_Updated = value;
                    ReportPropertyChanged("REHA_Updated");
                }
            }
        }
        private DateTime _REHA_Updated;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Description
        {
            get { return _REHA_Description; }
            set
            {
                if (_REHA_Description != value)
                {
                    ReportPropertyChanging("REHA_Description");
                    _REHA_Description = value;
                    ReportPropertyChanged("REHA_Description");
                }
            }
        }
        private string _REHA_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REHA_Catalog_REF
        {
            get { return _REHA_Catalog_REF; }
            set
            {
                if (_REHA_Catalog_REF != value)
                {
                    ReportPropertyChanging("REHA_Catalog_REF");
                    _REHA_Catalog_REF = value;
                    ReportPropertyChanged("REHA_Catalog_REF");
                }
            }
        }
        private Guid? _REHA_Catalog_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REHA_CatPro_REF
        {
            get { return _REHA_CatPro_REF; }
            set
            {
                if (_REHA_CatPro_REF != value)
                {
                    ReportPropertyChanging("REHA_CatPro_REF");
                    _REHA_CatPro_REF = value;
                    ReportPropertyChanged("REHA_CatPro_REF");
                }
            }
        }
        private Guid? _REHA_CatPro_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REHA_Template_REF
        {
            get { return _REHA_Template_REF; }
            set
            {
                if (_REHA_Template_REF != value)
                {
                    ReportPropertyChanging("REHA_Template_REF");
                    _REHA_Template_REF = value;
                    ReportPropertyChanged("REHA_Template_REF");
                }
            }
        }
        private Guid? _REHA_Template_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? REHA_Style
        {
            get { return _REHA_Style; }
            set
            {
                if (_REHA_Style != value)
                {
                    ReportPropertyChanging("REHA_Style");
                    _REHA_Style = value;
                    ReportPropertyChanged("REHA_Style");
                }
            }
        }
        private long? _REHA_Style;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_Memo
        {
            get { return _REHA_Memo; }
            set
            {
                if (_REHA_Memo != value)
                {
                    ReportPropertyChanging("REHA_Memo");
                    _REHA_Memo = value;
                    ReportPropertyChanged("REHA_Memo");
                }
            }
        }
        private string _REHA_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_DefaultCurrency
        {
            get { return _REHA_DefaultCurrency; }
            set
            {
                if (_REHA_DefaultCurrency != value)
                {
                    ReportPropertyChanging("REHA_DefaultCurrency");
                    _REHA_DefaultCurrency = value;
                    ReportPropertyChanged("REHA_DefaultCurrency");
                }
            }
        }
        private string _REHA_DefaultCurrency;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REHA_DefaultLengthUnit
        {
            get { return _REHA_DefaultLengthUnit; }
            set
            {
                if (_REHA_DefaultLengthUnit != value)
                {
                    ReportPropertyChanging("REHA_DefaultLengthUnit");
                    _REHA_DefaultLengthUnit = value;
                    ReportPropertyChanged("REHA_DefaultLengthUnit");
                }
            }
        }
        private string _REHA_DefaultLengthUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? REHA_SortOrder
        {
            get { return _REHA_SortOrder; }
            set
            {
                if (_REHA_SortOrder != value)
                {
                    ReportPropertyChanging("REHA_SortOrder");
                    _REHA_SortOrder = value;
                    ReportPropertyChanged("REHA_SortOrder");
                }
            }
        }
        private int? _REHA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REHA_SysData
        {
            get { return _REHA_SysData; }
            set
            {
                if (_REHA_SysData != value)
                {
                    ReportPropertyChanging("REHA_SysData");
                    _REHA_SysData = value;
                    ReportPropertyChanged("REHA_SysData");
                }
            }
        }
        private decimal? _REHA_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REHA_Deleted
        {
            get { return _REHA_Deleted; }
            set
            {
                if (_REHA_Deleted != value)
                {
                    ReportPropertyChanging("REHA_Deleted");
                    _REHA_Deleted = value;
                    ReportPropertyChanged("REHA_Deleted");
                }
            }
        }
        private DateTime? _REHA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REHA_TimeStamp
        {
            get { return _REHA_TimeStamp; }
            set
            {
                if (_REHA_TimeStamp != value)
                {
                    ReportPropertyChanging("REHA_TimeStamp");
                    _REHA_TimeStamp = value;
                    ReportPropertyChanged("REHA_TimeStamp");
                }
            }
        }
        private DateTime? _REHA_TimeStamp;
    }
}
