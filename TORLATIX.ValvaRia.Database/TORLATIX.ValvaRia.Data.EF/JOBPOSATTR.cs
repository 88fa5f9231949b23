// Generated from the JOBPOSATTR table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPOSATTR row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOSATTR")]
    [Serializable]
    public partial class JOBPOSATTR : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PA_PK
        {
            get { return _PA_PK; }
            set
            {
                if (_PA_PK != value)
                {
                    ReportPropertyChanging("PA_PK");
                    _PA_PK = value;
                    ReportPropertyChanged("PA_PK");
                }
            }
        }
        private Guid _PA_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PA_JobPosition_FK
        {
            get { return _PA_JobPosition_FK; }
            set
            {
                if (_PA_JobPosition_FK != value)
                {
                    ReportPropertyChanging("PA_JobPosition_FK");
                    _PA_JobPosition_FK = value;
                    ReportPropertyChanged("PA_JobPosition_FK");
                }
            }
        }
        private Guid _PA_JobPosition_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PA_Type
        {
            get { return _PA_Type; }
            set
            {
                if (_PA_Type != value)
                {
                    ReportPropertyChanging("PA_Type");
                    _PA_Type = value;
                    ReportPropertyChanged("PA_Type");
                }
            }
        }
        private string _PA_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PA_Text
        {
            get { return _PA_Text; }
            set
            {
                if (_PA_Text != value)
                {
                    ReportPropertyChanging("PA_Text");
                    _PA_Text = value;
                    ReportPropertyChanged("PA_Text");
                }
            }
        }
        private string _PA_Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PA_Quantity
        {
            get { return _PA_Quantity; }
            set
            {
                if (_PA_Quantity != value)
                {
                    ReportPropertyChanging("PA_Quantity");
                    _PA_Quantity = value;
                    ReportPropertyChanged("PA_Quantity");
                }
            }
        }
        private decimal? _PA_Quantity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PA_Unit
        {
            get { return _PA_Unit; }
            set
            {
                if (_PA_Unit != value)
                {
                    ReportPropertyChanging("PA_Unit");
                    _PA_Unit = value;
                    ReportPropertyChanged("PA_Unit");
                }
            }
        }
        private string _PA_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PA_SortOrder
        {
            get { return _PA_SortOrder; }
            set
            {
                if (_PA_SortOrder != value)
                {
                    ReportPropertyChanging("PA_SortOrder");
                    _PA_SortOrder = value;
                    ReportPropertyChanged("PA_SortOrder");
                }
            }
        }
        private int? _PA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PA_SysData
        {
            get { return _PA_SysData; }
            set
            {
                if (_PA_SysData != value)
                {
                    ReportPropertyChanging("PA_SysData");
                    _PA_SysData = value;
                    ReportPropertyChanged("PA_SysData");
                }
            }
        }
        private decimal? _PA_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PA_Deleted
        {
            get { return _PA_Deleted; }
            set
            {
                if (_PA_Deleted != value)
                {
                    ReportPropertyChanging("PA_Deleted");
                    _PA_Deleted = value;
                    ReportPropertyChanged("PA_Deleted");
                }
            }
        }
        private DateTime? _PA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PA_TimeStamp
        {
            get { return _PA_TimeStamp; }
            set
            {
                if (_PA_TimeStamp != value)
                {
                    ReportPropertyChanging("PA_TimeStamp");
                    _PA_TimeStamp = value;
                    ReportPropertyChanged("PA_TimeStamp");
                }
            }
        }
        private DateTime? _PA_TimeStamp;
    }
}
