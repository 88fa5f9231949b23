// Generated from the REHABATTR table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>REHABATTR row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "REHABATTR")]
    [Serializable]
    public partial class REHABATTR : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid RA_PK
        {
            get { return _RA_PK; }
            set
            {
                if (_RA_PK != value)
                {
                    ReportPropertyChanging("RA_PK");
                    _RA_PK = value;
                    ReportPropertyChanged("RA_PK");
                }
            }
        }
        private Guid _RA_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? RA_Rehab_FK
        {
            get { return _RA_Rehab_FK; }
            set
            {
                if (_RA_Rehab_FK != value)
                {
                    ReportPropertyChanging("RA_Rehab_FK");
                    _RA_Rehab_FK = value;
                    ReportPropertyChanged("RA_Rehab_FK");
                }
            }
        }
        private Guid? _RA_Rehab_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public long RA_TypeFlag
        {
            get { return _RA_TypeFlag; }
            set
            {
                if (_RA_TypeFlag != value)
                {
                    ReportPropertyChanging("RA_TypeFlag");
                    _RA_TypeFlag = value;
                    ReportPropertyChanged("RA_TypeFlag");
                }
            }
        }
        private long _RA_TypeFlag;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Type
        {
            get { return _RA_Type; }
            set
            {
                if (_RA_Type != value)
                {
                    ReportPropertyChanging("RA_Type");
                    _RA_Type = value;
                    ReportPropertyChanged("RA_Type");
                }
            }
        }
        private string _RA_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Code
        {
            get { return _RA_Code; }
            set
            {
                if (_RA_Code != value)
                {
                    ReportPropertyChanging("RA_Code");
                    _RA_Code = value;
                    ReportPropertyChanged("RA_Code");
                }
            }
        }
        private string _RA_Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Description
        {
            get { return _RA_Description; }
            set
            {
                if (_RA_Description != value)
                {
                    ReportPropertyChanging("RA_Description");
                    _RA_Description = value;
                    ReportPropertyChanged("RA_Description");
                }
            }
        }
        private string _RA_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? RA_Quantity1
        {
            get { return _RA_Quantity1; }
            set
            {
                if (_RA_Quantity1 != value)
                {
                    ReportPropertyChanging("RA_Quantity1");
                    _RA_Quantity1 = value;
                    ReportPropertyChanged("RA_Quantity1");
                }
            }
        }
        private decimal? _RA_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? RA_Quantity2
        {
            get { return _RA_Quantity2; }
            set
            {
                if (_RA_Quantity2 != value)
                {
                    ReportPropertyChanging("RA_Quantity2");
                    _RA_Quantity2 = value;
                    ReportPropertyChanged("RA_Quantity2");
                }
            }
        }
        private decimal? _RA_Quantity2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? RA_TableDir_REF
        {
            get { return _RA_TableDir_REF; }
            set
            {
                if (_RA_TableDir_REF != value)
                {
                    ReportPropertyChanging("RA_TableDir_REF");
                    _RA_TableDir_REF = value;
                    ReportPropertyChanged("RA_TableDir_REF");
                }
            }
        }
        private Guid? _RA_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Field
        {
            get { return _RA_Field; }
            set
            {
                if (_RA_Field != value)
                {
                    ReportPropertyChanging("RA_Field");
                    _RA_Field = value;
                    ReportPropertyChanged("RA_Field");
                }
            }
        }
        private string _RA_Field;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_Property
        {
            get { return _RA_Property; }
            set
            {
                if (_RA_Property != value)
                {
                    ReportPropertyChanging("RA_Property");
                    _RA_Property = value;
                    ReportPropertyChanged("RA_Property");
                }
            }
        }
        private string _RA_Property;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_FromInfo
        {
            get { return _RA_FromInfo; }
            set
            {
                if (_RA_FromInfo != value)
                {
                    ReportPropertyChanging("RA_FromInfo");
                    _RA_FromInfo = value;
                    ReportPropertyChanged("RA_FromInfo");
                }
            }
        }
        private string _RA_FromInfo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string RA_ToInfo
        {
            get { return _RA_ToInfo; }
            set
            {
                if (_RA_ToInfo != value)
                {
                    ReportPropertyChanging("RA_ToInfo");
                    _RA_ToInfo = value;
                    ReportPropertyChanged("RA_ToInfo");
                }
            }
        }
        private string _RA_ToInfo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? RA_Length
        {
            get { return _RA_Length; }
            set
            {
                if (_RA_Length != value)
                {
                    ReportPropertyChanging("RA_Length");
                    _RA_Length = value;
                    ReportPropertyChanged("RA_Length");
                }
            }
        }
        private decimal? _RA_Length;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? RA_SortOrder
        {
            get { return _RA_SortOrder; }
            set
            {
                if (_RA_SortOrder != value)
                {
                    ReportPropertyChanging("RA_SortOrder");
                    _RA_SortOrder = value;
                    ReportPropertyChanged("RA_SortOrder");
                }
            }
        }
        private int? _RA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? RA_SysData
        {
            get { return _RA_SysData; }
            set
            {
                if (_RA_SysData != value)
                {
                    ReportPropertyChanging("RA_SysData");
                    _RA_SysData = value;
                    ReportPropertyChanged("RA_SysData");
                }
            }
        }
        private decimal? _RA_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? RA_Deleted
        {
            get { return _RA_Deleted; }
            set
            {
                if (_RA_Deleted != value)
                {
                    ReportPropertyChanging("RA_Deleted");
                    _RA_Deleted = value;
                    ReportPropertyChanged("RA_Deleted");
                }
            }
        }
        private DateTime? _RA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? RA_TimeStamp
        {
            get { return _RA_TimeStamp; }
            set
            {
                if (_RA_TimeStamp != value)
                {
                    ReportPropertyChanging("RA_TimeStamp");
                    _RA_TimeStamp = value;
                    ReportPropertyChanged("RA_TimeStamp");
                }
            }
        }
        private DateTime? _RA_TimeStamp;
    }
}
