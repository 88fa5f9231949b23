// Generated from the NODREP table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODREP row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODREP")]
    [Serializable]
    public partial class NODREP : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid REP_PK
        {
            get { return _REP_PK; }
            set
            {
                if (_REP_PK != value)
                {
                    ReportPropertyChanging("REP_PK");
                    _REP_PK = value;
                    ReportPropertyChanged("REP_PK");
                }
            }
        }
        private Guid _REP_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_TechAsst_REF
        {
            get { return _REP_TechAsst_REF; }
            set
            {
                if (_REP_TechAsst_REF != value)
                {
                    ReportPropertyChanging("REP_TechAsst_REF");
                    _REP_TechAsst_REF = value;
                    ReportPropertyChanged("REP_TechAsst_REF");
                }
            }
        }
        private Guid? _REP_TechAsst_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_Node_REF
        {
            get { return _REP_Node_REF; }
            set
            {
                if (_REP_Node_REF != value)
                {
                    ReportPropertyChanging("REP_Node_REF");
                    _REP_Node_REF = value;
                    ReportPropertyChanged("REP_Node_REF");
                }
            }
        }
        private Guid? _REP_Node_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_Job_REF
        {
            get { return _REP_Job_REF; }
            set
            {
                if (_REP_Job_REF != value)
                {
                    ReportPropertyChanging("REP_Job_REF");
                    _REP_Job_REF = value;
                    ReportPropertyChanged("REP_Job_REF");
                }
            }
        }
        private Guid? _REP_Job_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Key
        {
            get { return _REP_Key; }
            set
            {
                if (_REP_Key != value)
                {
                    ReportPropertyChanging("REP_Key");
                    _REP_Key = value;
                    ReportPropertyChanged("REP_Key");
                }
            }
        }
        private string _REP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Type
        {
            get { return _REP_Type; }
            set
            {
                if (_REP_Type != value)
                {
                    ReportPropertyChanging("REP_Type");
                    _REP_Type = value;
                    ReportPropertyChanged("REP_Type");
                }
            }
        }
        private string _REP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_MethodGroup
        {
            get { return _REP_MethodGroup; }
            set
            {
                if (_REP_MethodGroup != value)
                {
                    ReportPropertyChanging("REP_MethodGroup");
                    _REP_MethodGroup = value;
                    ReportPropertyChanged("REP_MethodGroup");
                }
            }
        }
        private string _REP_MethodGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Method
        {
            get { return _REP_Method; }
            set
            {
                if (_REP_Method != value)
                {
                    ReportPropertyChanging("REP_Method");
                    _REP_Method = value;
                    ReportPropertyChanged("REP_Method");
                }
            }
        }
        private string _REP_Method;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_MethodCode
        {
            get { return _REP_MethodCode; }
            set
            {
                if (_REP_MethodCode != value)
                {
                    ReportPropertyChanging("REP_MethodCode");
                    _REP_MethodCode = value;
                    ReportPropertyChanged("REP_MethodCode");
                }
            }
        }
        private string _REP_MethodCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_System
        {
            get { return _REP_System; }
            set
            {
                if (_REP_System != value)
                {
                    ReportPropertyChanging("REP_System");
                    _REP_System = value;
                    ReportPropertyChanged("REP_System");
                }
            }
        }
        private string _REP_System;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_Date
        {
            get { return _REP_Date; }
            set
            {
                if (_REP_Date != value)
                {
                    ReportPropertyChanging("REP_Date");
                    _REP_Date = value;
                    ReportPropertyChanged("REP_Date");
                }
            }
        }
        private DateTime? _REP_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_Time
        {
            get { return _REP_Time; }
            set
            {
                if (_REP_Time != value)
                {
                    ReportPropertyChanging("REP_Time");
                    _REP_Time = value;
                    ReportPropertyChanged("REP_Time");
                }
            }
        }
        private DateTime? _REP_Time;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_Operator_REF
        {
            get { return _REP_Operator_REF; }
            set
            {
                if (_REP_Operator_REF != value)
                {
                    ReportPropertyChanging("REP_Operator_REF");
                    _REP_Operator_REF = value;
                    ReportPropertyChanged("REP_Operator_REF");
                }
            }
        }
        private Guid? _REP_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_Equipment_REF
        {
            get { return _REP_Equipment_REF; }
            set
            {
                if (_REP_Equipment_REF != value)
                {
                    ReportPropertyChanging("REP_Equipment_REF");
                    _REP_Equipment_REF = value;
                    ReportPropertyChanged("REP_Equipment_REF");
                }
            }
        }
        private Guid? _REP_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_Budget
        {
            get { return _REP_Budget; }
            set
            {
                if (_REP_Budget != value)
                {
                    ReportPropertyChanging("REP_Budget");
                    _REP_Budget = value;
                    ReportPropertyChanged("REP_Budget");
                }
            }
        }
        private decimal? _REP_Budget;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_State
        {
            get { return _REP_State; }
            set
            {
                if (_REP_State != value)
                {
                    ReportPropertyChanging("REP_State");
                    _REP_State = value;
                    ReportPropertyChanged("REP_State");
                }
            }
        }
        private string _REP_State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_StateDate
        {
            get { return _REP_StateDate; }
            set
            {
                if (_REP_StateDate != value)
                {
                    ReportPropertyChanging("REP_StateDate");
                    _REP_StateDate = value;
                    ReportPropertyChanged("REP_StateDate");
                }
            }
        }
        private DateTime? _REP_StateDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_MaterialGroup
        {
            get { return _REP_MaterialGroup; }
            set
            {
                if (_REP_MaterialGroup != value)
                {
                    ReportPropertyChanging("REP_MaterialGroup");
                    _REP_MaterialGroup = value;
                    ReportPropertyChanged("REP_MaterialGroup");
                }
            }
        }
        private string _REP_MaterialGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Material
        {
            get { return _REP_Material; }
            set
            {
                if (_REP_Material != value)
                {
                    ReportPropertyChanging("REP_Material");
                    _REP_Material = value;
                    ReportPropertyChanged("REP_Material");
                }
            }
        }
        private string _REP_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_TimeUsed
        {
            get { return _REP_TimeUsed; }
            set
            {
                if (_REP_TimeUsed != value)
                {
                    ReportPropertyChanging("REP_TimeUsed");
                    _REP_TimeUsed = value;
                    ReportPropertyChanged("REP_TimeUsed");
                }
            }
        }
        private decimal? _REP_TimeUsed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_WaterConsumption
        {
            get { return _REP_WaterConsumption; }
            set
            {
                if (_REP_WaterConsumption != value)
                {
                    ReportPropertyChanging("REP_WaterConsumption");
                    _REP_WaterConsumption = value;
                    ReportPropertyChanged("REP_WaterConsumption");
                }
            }
        }
        private decimal? _REP_WaterConsumption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_Warranty
        {
            get { return _REP_Warranty; }
            set
            {
                if (_REP_Warranty != value)
                {
                    ReportPropertyChanging("REP_Warranty");
                    _REP_Warranty = value;
                    ReportPropertyChanged("REP_Warranty");
                }
            }
        }
        private decimal? _REP_Warranty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_SludgeAmount
        {
            get { return _REP_SludgeAmount; }
            set
            {
                if (_REP_SludgeAmount != value)
                {
                    ReportPropertyChanging("REP_SludgeAmount");
                    _REP_SludgeAmount = value;
                    ReportPropertyChanged("REP_SludgeAmount");
                }
            }
        }
        private decimal? _REP_SludgeAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Memo
        {
            get { return _REP_Memo; }
            set
            {
                if (_REP_Memo != value)
                {
                    ReportPropertyChanging("REP_Memo");
                    _REP_Memo = value;
                    ReportPropertyChanged("REP_Memo");
                }
            }
        }
        private string _REP_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? REP_SortOrder
        {
            get { return _REP_SortOrder; }
            set
            {
                if (_REP_SortOrder != value)
                {
                    ReportPropertyChanging("REP_SortOrder");
                    _REP_SortOrder = value;
                    ReportPropertyChanged("REP_SortOrder");
                }
            }
        }
        private int? _REP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_SysData
        {
            get { return _REP_SysData; }
            set
            {
                if (_REP_SysData != value)
                {
                    ReportPropertyChanging("REP_SysData");
                    _REP_SysData = value;
                    ReportPropertyChanged("REP_SysData");
                }
            }
        }
        private decimal? _REP_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_Deleted
        {
            get { return _REP_Deleted; }
            set
            {
                if (_REP_Deleted != value)
                {
                    ReportPropertyChanging("REP_Deleted");
                    _REP_Deleted = value;
                    ReportPropertyChanged("REP_Deleted");
                }
            }
        }
        private DateTime? _REP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_TimeStamp
        {
            get { return _REP_TimeStamp; }
            set
            {
                if (_REP_TimeStamp != value)
                {
                    ReportPropertyChanging("REP_TimeStamp");
                    _REP_TimeStamp = value;
                    ReportPropertyChanged("REP_TimeStamp");
                }
            }
        }
        private DateTime? _REP_TimeStamp;
    }
}
