// Generated from the USRCOLCOND table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRCOLCOND row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRCOLCOND")]
    [Serializable]
    public partial class USRCOLCOND : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid COND_PK
        {
            get { return _COND_PK; }
            set
            {
                if (_COND_PK != value)
                {
                    ReportPropertyChanging("COND_PK");
                    _COND_PK = value;
                    ReportPropertyChanged("COND_PK");
                }
            }
        }
        private Guid _COND_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid COND_Extension_FK
        {
            get { return _COND_Extension_FK; }
            set
            {
                if (_COND_Extension_FK != value)
                {
                    ReportPropertyChanging("COND_Extension_FK");
                    _COND_Extension_FK = value;
                    ReportPropertyChanged("COND_Extension_FK");
                }
            }
        }
        private Guid _COND_Extension_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid COND_Bound_TableDir_FK
        {
            get { return _COND_Bound_TableDir_FK; }
            set
            {
                if (_COND_Bound_TableDir_FK != value)
                {
                    ReportPropertyChanging("COND_Bound_TableDir_FK");
                    _COND_Bound_TableDir_FK = value;
                    ReportPropertyChanged("COND_Bound_TableDir_FK");
                }
            }
        }
        private Guid _COND_Bound_TableDir_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COND_Bound_Column
        {
            get { return _COND_Bound_Column; }
            set
            {
                if (_COND_Bound_Column != value)
                {
                    ReportPropertyChanging("COND_Bound_Column");
                    _COND_Bound_Column = value;
                    ReportPropertyChanged("COND_Bound_Column");
                }
            }
        }
        private string _COND_Bound_Column;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COND_Operator
        {
            get { return _COND_Operator; }
            set
            {
                if (_COND_Operator != value)
                {
                    ReportPropertyChanging("COND_Operator");
                    _COND_Operator = value;
                    ReportPropertyChanged("COND_Operator");
                }
            }
        }
        private string _COND_Operator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COND_Value
        {
            get { return _COND_Value; }
            set
            {
                if (_COND_Value != value)
                {
                    ReportPropertyChanging("COND_Value");
                    _COND_Value = value;
                    ReportPropertyChanged("COND_Value");
                }
            }
        }
        private string _COND_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COND_Linkage
        {
            get { return _COND_Linkage; }
            set
            {
                if (_COND_Linkage != value)
                {
                    ReportPropertyChanging("COND_Linkage");
                    _COND_Linkage = value;
                    ReportPropertyChanged("COND_Linkage");
                }
            }
        }
        private string _COND_Linkage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COND_SortOrder
        {
            get { return _COND_SortOrder; }
            set
            {
                if (_COND_SortOrder != value)
                {
                    ReportPropertyChanging("COND_SortOrder");
                    _COND_SortOrder = value;
                    ReportPropertyChanged("COND_SortOrder");
                }
            }
        }
        private int? _COND_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COND_SysData
        {
            get { return _COND_SysData; }
            set
            {
                if (_COND_SysData != value)
                {
                    ReportPropertyChanging("COND_SysData");
                    _COND_SysData = value;
                    ReportPropertyChanged("COND_SysData");
                }
            }
        }
        private decimal? _COND_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COND_Deleted
        {
            get { return _COND_Deleted; }
            set
            {
                if (_COND_Deleted != value)
                {
                    ReportPropertyChanging("COND_Deleted");
                    _COND_Deleted = value;
                    ReportPropertyChanged("COND_Deleted");
                }
            }
        }
        private DateTime? _COND_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COND_TimeStamp
        {
            get { return _COND_TimeStamp; }
            set
            {
                if (_COND_TimeStamp != value)
                {
                    ReportPropertyChanging("COND_TimeStamp");
                    _COND_TimeStamp = value;
                    ReportPropertyChanged("COND_TimeStamp");
                }
            }
        }
        private DateTime? _COND_TimeStamp;
    }
}
