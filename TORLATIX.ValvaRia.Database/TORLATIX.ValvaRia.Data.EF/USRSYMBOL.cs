// Generated from the USRSYMBOL table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRSYMBOL row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRSYMBOL")]
    [Serializable]
    public partial class USRSYMBOL : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SYM_PK
        {
            get { return _SYM_PK; }
            set
            {
                if (_SYM_PK != value)
                {
                    ReportPropertyChanging("SYM_PK");
                    _SYM_PK = value;
                    ReportPropertyChanged("SYM_PK");
                }
            }
        }
        private Guid _SYM_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SYM_Template_FK
        {
            get { return _SYM_Template_FK; }
            set
            {
                if (_SYM_Template_FK != value)
                {
                    ReportPropertyChanging("SYM_Template_FK");
                    _SYM_Template_FK = value;
                    ReportPropertyChanged("SYM_Template_FK");
                }
            }
        }
        private Guid _SYM_Template_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Key
        {
            get { return _SYM_Key; }
            set
            {
                if (_SYM_Key != value)
                {
                    ReportPropertyChanging("SYM_Key");
                    _SYM_Key = value;
                    ReportPropertyChanged("SYM_Key");
                }
            }
        }
        private string _SYM_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Type
        {
            get { return _SYM_Type; }
            set
            {
                if (_SYM_Type != value)
                {
                    ReportPropertyChanging("SYM_Type");
                    _SYM_Type = value;
                    ReportPropertyChanged("SYM_Type");
                }
            }
        }
        private string _SYM_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Icon_ID
        {
            get { return _SYM_Icon_ID; }
            set
            {
                if (_SYM_Icon_ID != value)
                {
                    ReportPropertyChanging("SYM_Icon_ID");
                    _SYM_Icon_ID = value;
                    ReportPropertyChanged("SYM_Icon_ID");
                }
            }
        }
        private string _SYM_Icon_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SYM_Color
        {
            get { return _SYM_Color; }
            set
            {
                if (_SYM_Color != value)
                {
                    ReportPropertyChanging("SYM_Color");
                    _SYM_Color = value;
                    ReportPropertyChanged("SYM_Color");
                }
            }
        }
        private int? _SYM_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Bound_Column
        {
            get { return _SYM_Bound_Column; }
            set
            {
                if (_SYM_Bound_Column != value)
                {
                    ReportPropertyChanging("SYM_Bound_Column");
                    _SYM_Bound_Column = value;
                    ReportPropertyChanged("SYM_Bound_Column");
                }
            }
        }
        private string _SYM_Bound_Column;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Bound_Value
        {
            get { return _SYM_Bound_Value; }
            set
            {
                if (_SYM_Bound_Value != value)
                {
                    ReportPropertyChanging("SYM_Bound_Value");
                    _SYM_Bound_Value = value;
                    ReportPropertyChanged("SYM_Bound_Value");
                }
            }
        }
        private string _SYM_Bound_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_ObsCode_Value
        {
            get { return _SYM_ObsCode_Value; }
            set
            {
                if (_SYM_ObsCode_Value != value)
                {
                    ReportPropertyChanging("SYM_ObsCode_Value");
                    _SYM_ObsCode_Value = value;
                    ReportPropertyChanged("SYM_ObsCode_Value");
                }
            }
        }
        private string _SYM_ObsCode_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SYM_SortOrder
        {
            get { return _SYM_SortOrder; }
            set
            {
                if (_SYM_SortOrder != value)
                {
                    ReportPropertyChanging("SYM_SortOrder");
                    _SYM_SortOrder = value;
                    ReportPropertyChanged("SYM_SortOrder");
                }
            }
        }
        private int? _SYM_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SYM_SysData
        {
            get { return _SYM_SysData; }
            set
            {
                if (_SYM_SysData != value)
                {
                    ReportPropertyChanging("SYM_SysData");
                    _SYM_SysData = value;
                    ReportPropertyChanged("SYM_SysData");
                }
            }
        }
        private decimal? _SYM_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SYM_Deleted
        {
            get { return _SYM_Deleted; }
            set
            {
                if (_SYM_Deleted != value)
                {
                    ReportPropertyChanging("SYM_Deleted");
                    _SYM_Deleted = value;
                    ReportPropertyChanged("SYM_Deleted");
                }
            }
        }
        private DateTime? _SYM_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SYM_TimeStamp
        {
            get { return _SYM_TimeStamp; }
            set
            {
                if (_SYM_TimeStamp != value)
                {
                    ReportPropertyChanging("SYM_TimeStamp");
                    _SYM_TimeStamp = value;
                    ReportPropertyChanged("SYM_TimeStamp");
                }
            }
        }
        private DateTime? _SYM_TimeStamp;
    }
}
