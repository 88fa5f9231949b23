// Generated from the USRCOLEXT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRCOLEXT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRCOLEXT")]
    [Serializable]
    public partial class USRCOLEXT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EXT_PK
        {
            get { return _EXT_PK; }
            set
            {
                if (_EXT_PK != value)
                {
                    ReportPropertyChanging("EXT_PK");
                    _EXT_PK = value;
                    ReportPropertyChanged("EXT_PK");
                }
            }
        }
        private Guid _EXT_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EXT_Template_FK
        {
            get { return _EXT_Template_FK; }
            set
            {
                if (_EXT_Template_FK != value)
                {
                    ReportPropertyChanging("EXT_Template_FK");
                    _EXT_Template_FK = value;
                    ReportPropertyChanged("EXT_Template_FK");
                }
            }
        }
        private Guid? _EXT_Template_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EXT_Column_FK
        {
            get { return _EXT_Column_FK; }
            set
            {
                if (_EXT_Column_FK != value)
                {
                    ReportPropertyChanging("EXT_Column_FK");
                    _EXT_Column_FK = value;
                    ReportPropertyChanged("EXT_Column_FK");
                }
            }
        }
        private Guid _EXT_Column_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EXT_Type
        {
            get { return _EXT_Type; }
            set
            {
                if (_EXT_Type != value)
                {
                    ReportPropertyChanging("EXT_Type");
                    _EXT_Type = value;
                    ReportPropertyChanged("EXT_Type");
                }
            }
        }
        private string _EXT_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EXT_Property
        {
            get { return _EXT_Property; }
            set
            {
                if (_EXT_Property != value)
                {
                    ReportPropertyChanging("EXT_Property");
                    _EXT_Property = value;
                    ReportPropertyChanged("EXT_Property");
                }
            }
        }
        private string _EXT_Property;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EXT_Operator
        {
            get { return _EXT_Operator; }
            set
            {
                if (_EXT_Operator != value)
                {
                    ReportPropertyChanging("EXT_Operator");
                    _EXT_Operator = value;
                    ReportPropertyChanged("EXT_Operator");
                }
            }
        }
        private string _EXT_Operator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EXT_Value
        {
            get { return _EXT_Value; }
            set
            {
                if (_EXT_Value != value)
                {
                    ReportPropertyChanging("EXT_Value");
                    _EXT_Value = value;
                    ReportPropertyChanged("EXT_Value");
                }
            }
        }
        private string _EXT_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? EXT_Control
        {
            get { return _EXT_Control; }
            set
            {
                if (_EXT_Control != value)
                {
                    ReportPropertyChanging("EXT_Control");
                    _EXT_Control = value;
                    ReportPropertyChanged("EXT_Control");
                }
            }
        }
        private long? _EXT_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EXT_SortOrder
        {
            get { return _EXT_SortOrder; }
            set
            {
                if (_EXT_SortOrder != value)
                {
                    ReportPropertyChanging("EXT_SortOrder");
                    _EXT_SortOrder = value;
                    ReportPropertyChanged("EXT_SortOrder");
                }
            }
        }
        private int? _EXT_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EXT_SysData
        {
            get { return _EXT_SysData; }
            set
            {
                if (_EXT_SysData != value)
                {
                    ReportPropertyChanging("EXT_SysData");
                    _EXT_SysData = value;
                    ReportPropertyChanged("EXT_SysData");
                }
            }
        }
        private decimal? _EXT_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EXT_Deleted
        {
            get { return _EXT_Deleted; }
            set
            {
                if (_EXT_Deleted != value)
                {
                    ReportPropertyChanging("EXT_Deleted");
                    _EXT_Deleted = value;
                    ReportPropertyChanged("EXT_Deleted");
                }
            }
        }
        private DateTime? _EXT_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EXT_TimeStamp
        {
            get { return _EXT_TimeStamp; }
            set
            {
                if (_EXT_TimeStamp != value)
                {
                    ReportPropertyChanging("EXT_TimeStamp");
                    _EXT_TimeStamp = value;
                    ReportPropertyChanged("EXT_TimeStamp");
                }
            }
        }
        private DateTime? _EXT_TimeStamp;
    }
}
