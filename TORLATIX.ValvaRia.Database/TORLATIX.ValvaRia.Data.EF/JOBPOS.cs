// Generated from the JOBPOS table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPOS row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOS")]
    [Serializable]
    public partial class JOBPOS : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid POS_PK
        {
            get { return _POS_PK; }
            set
            {
                if (_POS_PK != value)
                {
                    ReportPropertyChanging("POS_PK");
                    _POS_PK = value;
                    ReportPropertyChanged("POS_PK");
                }
            }
        }
        private Guid _POS_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid POS_Job_FK
        {
            get { return _POS_Job_FK; }
            set
            {
                if (_POS_Job_FK != value)
                {
                    ReportPropertyChanging("POS_Job_FK");
                    _POS_Job_FK = value;
                    ReportPropertyChanged("POS_Job_FK");
                }
            }
        }
        private Guid _POS_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_JobVariant_FK
        {
            get { return _POS_JobVariant_FK; }
            set
            {
                if (_POS_JobVariant_FK != value)
                {
                    ReportPropertyChanging("POS_JobVariant_FK");
                    _POS_JobVariant_FK = value;
                    ReportPropertyChanged("POS_JobVariant_FK");
                }
            }
        }
        private Guid? _POS_JobVariant_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_JobPos_REF
        {
            get { return _POS_JobPos_REF; }
            set
            {
                if (_POS_JobPos_REF != value)
                {
                    ReportPropertyChanging("POS_JobPos_REF");
                    _POS_JobPos_REF = value;
                    ReportPropertyChanged("POS_JobPos_REF");
                }
            }
        }
        private Guid? _POS_JobPos_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Type
        {
            get { return _POS_Type; }
            set
            {
                if (_POS_Type != value)
                {
                    ReportPropertyChanging("POS_Type");
                    _POS_Type = value;
                    ReportPropertyChanged("POS_Type");
                }
            }
        }
        private string _POS_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_Level
        {
            get { return _POS_Level; }
            set
            {
                if (_POS_Level != value)
                {
                    ReportPropertyChanging("POS_Level");
                    _POS_Level = value;
                    ReportPropertyChanged("POS_Level");
                }
            }
        }
        private int? _POS_Level;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_ProductGroup
        {
            get { return _POS_ProductGroup; }
            set
            {
                if (_POS_ProductGroup != value)
                {
                    ReportPropertyChanging("POS_ProductGroup");
                    _POS_ProductGroup = value;
                    ReportPropertyChanged("POS_ProductGroup");
                }
            }
        }
        private string _POS_ProductGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_RehabGroup
        {
            get { return _POS_RehabGroup; }
            set
            {
                if (_POS_RehabGroup != value)
                {
                    ReportPropertyChanging("POS_RehabGroup");
                    _POS_RehabGroup = value;
                    ReportPropertyChanged("POS_RehabGroup");
                }
            }
        }
        private string _POS_RehabGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_MethodGroup_REF
        {
            get { return _POS_MethodGroup_REF; }
            set
            {
                if (_POS_MethodGroup_REF != value)
                {
                    ReportPropertyChanging("POS_MethodGroup_REF");
                    _POS_MethodGroup_REF = value;
                    ReportPropertyChanged("POS_MethodGroup_REF");
                }
            }
        }
        private Guid? _POS_MethodGroup_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_SingleMethod_REF
        {
            get { return _POS_SingleMethod_REF; }
            set
            {
                if (_POS_SingleMethod_REF != value)
                {
                    ReportPropertyChanging("POS_SingleMethod_REF");
                    _POS_SingleMethod_REF = value;
                    ReportPropertyChanged("POS_SingleMethod_REF");
                }
            }
        }
        private Guid? _POS_SingleMethod_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_CostPos_REF
        {
            get { return _POS_CostPos_REF; }
            set
            {
                if (_POS_CostPos_REF != value)
                {
                    ReportPropertyChanging("POS_CostPos_REF");
                    _POS_CostPos_REF = value;
                    ReportPropertyChanged("POS_CostPos_REF");
                }
            }
        }
        private Guid? _POS_CostPos_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_WorkProc
        {
            get { return _POS_WorkProc; }
            set
            {
                if (_POS_WorkProc != value)
                {
                    ReportPropertyChanging("POS_WorkProc");
                    _POS_WorkProc = value;
                    ReportPropertyChanged("POS_WorkProc");
                }
            }
        }
        private string _POS_WorkProc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_Number
        {
            get { return _POS_Number; }
            set
            {
                if (_POS_Number != value)
                {
                    ReportPropertyChanging("POS_Number");
                    _POS_Number = value;
                    ReportPropertyChanged("POS_Number");
                }
            }
        }
        private int? _POS_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Position
        {
            get { return _POS_Position; }
            set
            {
                if (_POS_Position != value)
                {
                    ReportPropertyChanging("POS_Position");
                    _POS_Position = value;
                    ReportPropertyChanged("POS_Position");
                }
            }
        }
        private string _POS_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_SubPosition
        {
            get { return _POS_SubPosition; }
            set
            {
                if (_POS_SubPosition != value)
                {
                    ReportPropertyChanging("POS_SubPosition");
                    _POS_SubPosition = value;
                    ReportPropertyChanged("POS_SubPosition");
                }
            }
        }
        private string _POS_SubPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_ItemNo
        {
            get { return _POS_ItemNo; }
            set
            {
                if (_POS_ItemNo != value)
                {
                    ReportPropertyChanging("POS_ItemNo");
                    _POS_ItemNo = value;
                    ReportPropertyChanged("POS_ItemNo");
                }
            }
        }
        private string _POS_ItemNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Text1
        {
            get { return _POS_Text1; }
            set
            {
                if (_POS_Text1 != value)
                {
                    ReportPropertyChanging("POS_Text1");
                    _POS_Text1 = value;
                    ReportPropertyChanged("POS_Text1");
                }
            }
        }
        private string _POS_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Text2
        {
            get { return _POS_Text2; }
            set
            {
                if (_POS_Text2 != value)
                {
                    ReportPropertyChanging("POS_Text2");
                    _POS_Text2 = value;
                    ReportPropertyChanged("POS_Text2");
                }
            }
        }
        private string _POS_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Text3
        {
            get { return _POS_Text3; }
            set
            {
                if (_POS_Text3 != value)
                {
                    ReportPropertyChanging("POS_Text3");
                    _POS_Text3 = value;
                    ReportPropertyChanged("POS_Text3");
                }
            }
        }
        private string _POS_Text3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Quantity1
        {
            get { return _POS_Quantity1; }
            set
            {
                if (_POS_Quantity1 != value)
                {
                    ReportPropertyChanging("POS_Quantity1");
                    _POS_Quantity1 = value;
                    ReportPropertyChanged("POS_Quantity1");
                }
            }
        }
        private decimal? _POS_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Quantity2
        {
            get { return _POS_Quantity2; }
            set
            {
                if (_POS_Quantity2 != value)
                {
                    ReportPropertyChanging("POS_Quantity2");
                    _POS_Quantity2 = value;
                    ReportPropertyChanged("POS_Quantity2");
                }
            }
        }
        private decimal? _POS_Quantity2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Quantity3
        {
            get { return _POS_Quantity3; }
            set
            {
                if (_POS_Quantity3 != value)
                {
                    ReportPropertyChanging("POS_Quantity3");
                    _POS_Quantity3 = value;
                    ReportPropertyChanged("POS_Quantity3");
                }
            }
        }
        private decimal? _POS_Quantity3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Unit
        {
            get { return _POS_Unit; }
            set
            {
                if (_POS_Unit != value)
                {
                    ReportPropertyChanging("POS_Unit");
                    _POS_Unit = value;
                    ReportPropertyChanged("POS_Unit");
                }
            }
        }
        private string _POS_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Price1
        {
            get { return _POS_Price1; }
            set
            {
                if (_POS_Price1 != value)
                {
                    ReportPropertyChanging("POS_Price1");
                    _POS_Price1 = value;
                    ReportPropertyChanged("POS_Price1");
                }
            }
        }
        private decimal? _POS_Price1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Price2
        {
            get { return _POS_Price2; }
            set
            {
                if (_POS_Price2 != value)
                {
                    ReportPropertyChanging("POS_Price2");
                    _POS_Price2 = value;
                    ReportPropertyChanged("POS_Price2");
                }
            }
        }
        private decimal? _POS_Price2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Price3
        {
            get { return _POS_Price3; }
            set
            {
                if (_POS_Price3 != value)
                {
                    ReportPropertyChanging("POS_Price3");
                    _POS_Price3 = value;
                    ReportPropertyChanged("POS_Price3");
                }
            }
        }
        private decimal? _POS_Price3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Discount1
        {
            get { return _POS_Discount1; }
            set
            {
                if (_POS_Discount1 != value)
                {
                    ReportPropertyChanging("POS_Discount1");
                    _POS_Discount1 = value;
                    ReportPropertyChanged("POS_Discount1");
                }
            }
        }
        private decimal? _POS_Discount1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Discount2
        {
            get { return _POS_Discount2; }
            set
            {
                if (_POS_Discount2 != value)
                {
                    ReportPropertyChanging("POS_Discount2");
                    _POS_Discount2 = value;
                    ReportPropertyChanged("POS_Discount2");
                }
            }
        }
        private decimal? _POS_Discount2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_VATRate
        {
            get { return _POS_VATRate; }
            set
            {
                if (_POS_VATRate != value)
                {
                    ReportPropertyChanging("POS_VATRate");
                    _POS_VATRate = value;
                    ReportPropertyChanged("POS_VATRate");
                }
            }
        }
        private decimal? _POS_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Total1
        {
            get { return _POS_Total1; }
            set
            {
                if (_POS_Total1 != value)
                {
                    ReportPropertyChanging("POS_Total1");
                    _POS_Total1 = value;
                    ReportPropertyChanged("POS_Total1");
                }
            }
        }
        private decimal? _POS_Total1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Total2
        {
            get { return _POS_Total2; }
            set
            {
                if (_POS_Total2 != value)
                {
                    ReportPropertyChanging("POS_Total2");
                    _POS_Total2 = value;
                    ReportPropertyChanged("POS_Total2");
                }
            }
        }
        private decimal? _POS_Total2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Total3
        {
            get { return _POS_Total3; }
            set
            {
                if (_POS_Total3 != value)
                {
                    ReportPropertyChanging("POS_Total3");
                    _POS_Total3 = value;
                    ReportPropertyChanged("POS_Total3");
                }
            }
        }
        private decimal? _POS_Total3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Formula1
        {
            get { return _POS_Formula1; }
            set
            {
                if (_POS_Formula1 != value)
                {
                    ReportPropertyChanging("POS_Formula1");
                    _POS_Formula1 = value;
                    ReportPropertyChanged("POS_Formula1");
                }
            }
        }
        private string _POS_Formula1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Formula2
        {
            get { return _POS_Formula2; }
            set
            {
                if (_POS_Formula2 != value)
                {
                    ReportPropertyChanging("POS_Formula2");
                    _POS_Formula2 = value;
                    ReportPropertyChanged("POS_Formula2");
                }
            }
        }
        private string _POS_Formula2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_FormulaResult
        {
            get { return _POS_FormulaResult; }
            set
            {
                if (_POS_FormulaResult != value)
                {
                    ReportPropertyChanging("POS_FormulaResult");
                    _POS_FormulaResult = value;
                    ReportPropertyChanged("POS_FormulaResult");
                }
            }
        }
        private string _POS_FormulaResult;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_Finished
        {
            get { return _POS_Finished; }
            set
            {
                if (_POS_Finished != value)
                {
                    ReportPropertyChanging("POS_Finished");
                    _POS_Finished = value;
                    ReportPropertyChanged("POS_Finished");
                }
            }
        }
        private bool? _POS_Finished;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_ReportsTo
        {
            get { return _POS_ReportsTo; }
            set
            {
                if (_POS_ReportsTo != value)
                {
                    ReportPropertyChanging("POS_ReportsTo");
                    _POS_ReportsTo = value;
                    ReportPropertyChanged("POS_ReportsTo");
                }
            }
        }
        private bool? _POS_ReportsTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_IsCharged
        {
            get { return _POS_IsCharged; }
            set
            {
                if (_POS_IsCharged != value)
                {
                    ReportPropertyChanging("POS_IsCharged");
                    _POS_IsCharged = value;
                    ReportPropertyChanged("POS_IsCharged");
                }
            }
        }
        private bool? _POS_IsCharged;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POS_StartDate
        {
            get { return _POS_StartDate; }
            set
            {
                if (_POS_StartDate != value)
                {
                    ReportPropertyChanging("POS_StartDate");
                    _POS_StartDate = value;
                    ReportPropertyChanged("POS_StartDate");
                }
            }
        }
        private DateTime? _POS_StartDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POS_EndDate
        {
            get { return _POS_EndDate; }
            set
            {
                if (_POS_EndDate != value)
                {
                    ReportPropertyChanging("POS_EndDate");
                    _POS_EndDate = value;
                    ReportPropertyChanged("POS_EndDate");
                }
            }
        }
        private DateTime? _POS_EndDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POS_StartTime
        {
            get { return _POS_StartTime; }
            set
            {
                if (_POS_StartTime != value)
                {
                    ReportPropertyChanging("POS_StartTime");
                    _POS_StartTime = value;
                    ReportPropertyChanged("POS_StartTime");
                }
            }
        }
        private DateTime? _POS_StartTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POS_EndTime
        {
            get { return _POS_EndTime; }
            set
            {
                if (_POS_EndTime != value)
                {
                    ReportPropertyChanging("POS_EndTime");
                    _POS_EndTime = value;
                    ReportPropertyChanged("POS_EndTime");
                }
            }
        }
        private DateTime? _POS_EndTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POS_ExecutionDate
        {
            get { return _POS_ExecutionDate; }
            set
            {
                if (_POS_ExecutionDate != value)
                {
                    ReportPropertyChanging("POS_ExecutionDate");
                    _POS_ExecutionDate = value;
                    ReportPropertyChanged("POS_ExecutionDate");
                }
            }
        }
        private DateTime? _POS_ExecutionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_Priority
        {
            get { return _POS_Priority; }
            set
            {
                if (_POS_Priority != value)
                {
                    ReportPropertyChanging("POS_Priority");
                    _POS_Priority = value;
                    ReportPropertyChanged("POS_Priority");
                }
            }
        }
        private int? _POS_Priority;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_WaterConsumption
        {
            get { return _POS_WaterConsumption; }
            set
            {
                if (_POS_WaterConsumption != value)
                {
                    ReportPropertyChanging("POS_WaterConsumption");
                    _POS_WaterConsumption = value;
                    ReportPropertyChanged("POS_WaterConsumption");
                }
            }
        }
        private decimal? _POS_WaterConsumption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_ElectricConsumption
        {
            get { return _POS_ElectricConsumption; }
            set
            {
                if (_POS_ElectricConsumption != value)
                {
                    ReportPropertyChanging("POS_ElectricConsumption");
                    _POS_ElectricConsumption = value;
                    ReportPropertyChanged("POS_ElectricConsumption");
                }
            }
        }
        private decimal? _POS_ElectricConsumption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Inspection_REF
        {
            get { return _POS_Inspection_REF; }
            set
            {
                if (_POS_Inspection_REF != value)
                {
                    ReportPropertyChanging("POS_Inspection_REF");
                    _POS_Inspection_REF = value;
                    ReportPropertyChanged("POS_Inspection_REF");
                }
            }
        }
        private Guid? _POS_Inspection_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_ObjectType
        {
            get { return _POS_ObjectType; }
            set
            {
                if (_POS_ObjectType != value)
                {
                    ReportPropertyChanging("POS_ObjectType");
                    _POS_ObjectType = value;
                    ReportPropertyChanged("POS_ObjectType");
                }
            }
        }
        private string _POS_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Object
        {
            get { return _POS_Object; }
            set
            {
                if (_POS_Object != value)
                {
                    ReportPropertyChanging("POS_Object");
                    _POS_Object = value;
                    ReportPropertyChanged("POS_Object");
                }
            }
        }
        private string _POS_Object;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Object_REF
        {
            get { return _POS_Object_REF; }
            set
            {
                if (_POS_Object_REF != value)
                {
                    ReportPropertyChanging("POS_Object_REF");
                    _POS_Object_REF = value;
                    ReportPropertyChanged("POS_Object_REF");
                }
            }
        }
        private Guid? _POS_Object_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_ObjectLength
        {
            get { return _POS_ObjectLength; }
            set
            {
                if (_POS_ObjectLength != value)
                {
                    ReportPropertyChanging("POS_ObjectLength");
                    _POS_ObjectLength = value;
                    ReportPropertyChanged("POS_ObjectLength");
                }
            }
        }
        private decimal? _POS_ObjectLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_DefectCode
        {
            get { return _POS_DefectCode; }
            set
            {
                if (_POS_DefectCode != value)
                {
                    ReportPropertyChanging("POS_DefectCode");
                    _POS_DefectCode = value;
                    ReportPropertyChanged("POS_DefectCode");
                }
            }
        }
        private string _POS_DefectCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Defect
        {
            get { return _POS_Defect; }
            set
            {
                if (_POS_Defect != value)
                {
                    ReportPropertyChanging("POS_Defect");
                    _POS_Defect = value;
                    ReportPropertyChanged("POS_Defect");
                }
            }
        }
        private string _POS_Defect;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Defect_REF
        {
            get { return _POS_Defect_REF; }
            set
            {
                if (_POS_Defect_REF != value)
                {
                    ReportPropertyChanging("POS_Defect_REF");
                    _POS_Defect_REF = value;
                    ReportPropertyChanged("POS_Defect_REF");
                }
            }
        }
        private Guid? _POS_Defect_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_FromInfo
        {
            get { return _POS_FromInfo; }
            set
            {
                if (_POS_FromInfo != value)
                {
                    ReportPropertyChanging("POS_FromInfo");
                    _POS_FromInfo = value;
                    ReportPropertyChanged("POS_FromInfo");
                }
            }
        }
        private string _POS_FromInfo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_ToInfo
        {
            get { return _POS_ToInfo; }
            set
            {
                if (_POS_ToInfo != value)
                {
                    ReportPropertyChanging("POS_ToInfo");
                    _POS_ToInfo = value;
                    ReportPropertyChanged("POS_ToInfo");
                }
            }
        }
        private string _POS_ToInfo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Length
        {
            get { return _POS_Length; }
            set
            {
                if (_POS_Length != value)
                {
                    ReportPropertyChanging("POS_Length");
                    _POS_Length = value;
                    ReportPropertyChanged("POS_Length");
                }
            }
        }
        private decimal? _POS_Length;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Profile
        {
            get { return _POS_Profile; }
            set
            {
                if (_POS_Profile != value)
                {
                    ReportPropertyChanging("POS_Profile");
                    _POS_Profile = value;
                    ReportPropertyChanged("POS_Profile");
                }
            }
        }
        private string _POS_Profile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Size1
        {
            get { return _POS_Size1; }
            set
            {
                if (_POS_Size1 != value)
                {
                    ReportPropertyChanging("POS_Size1");
                    _POS_Size1 = value;
                    ReportPropertyChanged("POS_Size1");
                }
            }
        }
        private decimal? _POS_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Size2
        {
            get { return _POS_Size2; }
            set
            {
                if (_POS_Size2 != value)
                {
                    ReportPropertyChanging("POS_Size2");
                    _POS_Size2 = value;
                    ReportPropertyChanged("POS_Size2");
                }
            }
        }
        private decimal? _POS_Size2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Material
        {
            get { return _POS_Material; }
            set
            {
                if (_POS_Material != value)
                {
                    ReportPropertyChanging("POS_Material");
                    _POS_Material = value;
                    ReportPropertyChanged("POS_Material");
                }
            }
        }
        private string _POS_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Distance
        {
            get { return _POS_Distance; }
            set
            {
                if (_POS_Distance != value)
                {
                    ReportPropertyChanging("POS_Distance");
                    _POS_Distance = value;
                    ReportPropertyChanged("POS_Distance");
                }
            }
        }
        private decimal? _POS_Distance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_ClockPos1
        {
            get { return _POS_ClockPos1; }
            set
            {
                if (_POS_ClockPos1 != value)
                {
                    ReportPropertyChanging("POS_ClockPos1");
                    _POS_ClockPos1 = value;
                    ReportPropertyChanged("POS_ClockPos1");
                }
            }
        }
        private int? _POS_ClockPos1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_ClockPos2
        {
            get { return _POS_ClockPos2; }
            set
            {
                if (_POS_ClockPos2 != value)
                {
                    ReportPropertyChanging("POS_ClockPos2");
                    _POS_ClockPos2 = value;
                    ReportPropertyChanged("POS_ClockPos2");
                }
            }
        }
        private int? _POS_ClockPos2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_Color
        {
            get { return _POS_Color; }
            set
            {
                if (_POS_Color != value)
                {
                    ReportPropertyChanging("POS_Color");
                    _POS_Color = value;
                    ReportPropertyChanged("POS_Color");
                }
            }
        }
        private int? _POS_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Zone_REF
        {
            get { return _POS_Zone_REF; }
            set
            {
                if (_POS_Zone_REF != value)
                {
                    ReportPropertyChanging("POS_Zone_REF");
                    _POS_Zone_REF = value;
                    ReportPropertyChanged("POS_Zone_REF");
                }
            }
        }
        private Guid? _POS_Zone_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_WorkGroup_REF
        {
            get { return _POS_WorkGroup_REF; }
            set
            {
                if (_POS_WorkGroup_REF != value)
                {
                    ReportPropertyChanging("POS_WorkGroup_REF");
                    _POS_WorkGroup_REF = value;
                    ReportPropertyChanged("POS_WorkGroup_REF");
                }
            }
        }
        private Guid? _POS_WorkGroup_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_WorkProc_REF
        {
            get { return _POS_WorkProc_REF; }
            set
            {
                if (_POS_WorkProc_REF != value)
                {
                    ReportPropertyChanging("POS_WorkProc_REF");
                    _POS_WorkProc_REF = value;
                    ReportPropertyChanged("POS_WorkProc_REF");
                }
            }
        }
        private Guid? _POS_WorkProc_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Operator_REF
        {
            get { return _POS_Operator_REF; }
            set
            {
                if (_POS_Operator_REF != value)
                {
                    ReportPropertyChanging("POS_Operator_REF");
                    _POS_Operator_REF = value;
                    ReportPropertyChanged("POS_Operator_REF");
                }
            }
        }
        private Guid? _POS_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Present_REF
        {
            get { return _POS_Present_REF; }
            set
            {
                if (_POS_Present_REF != value)
                {
                    ReportPropertyChanging("POS_Present_REF");
                    _POS_Present_REF = value;
                    ReportPropertyChanged("POS_Present_REF");
                }
            }
        }
        private Guid? _POS_Present_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Equipment_REF
        {
            get { return _POS_Equipment_REF; }
            set
            {
                if (_POS_Equipment_REF != value)
                {
                    ReportPropertyChanging("POS_Equipment_REF");
                    _POS_Equipment_REF = value;
                    ReportPropertyChanged("POS_Equipment_REF");
                }
            }
        }
        private Guid? _POS_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Camera_REF
        {
            get { return _POS_Camera_REF; }
            set
            {
                if (_POS_Camera_REF != value)
                {
                    ReportPropertyChanging("POS_Camera_REF");
                    _POS_Camera_REF = value;
                    ReportPropertyChanged("POS_Camera_REF");
                }
            }
        }
        private Guid? _POS_Camera_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Shape_WKT
        {
            get { return _POS_Shape_WKT; }
            set
            {
                if (_POS_Shape_WKT != value)
                {
                    ReportPropertyChanging("POS_Shape_WKT");
                    _POS_Shape_WKT = value;
                    ReportPropertyChanged("POS_Shape_WKT");
                }
            }
        }
        private string _POS_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_GAEBStatus
        {
            get { return _POS_GAEBStatus; }
            set
            {
                if (_POS_GAEBStatus != value)
                {
                    ReportPropertyChanging("POS_GAEBStatus");
                    _POS_GAEBStatus = value;
                    ReportPropertyChanged("POS_GAEBStatus");
                }
            }
        }
        private string _POS_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_MERGEStatus
        {
            get { return _POS_MERGEStatus; }
            set
            {
                if (_POS_MERGEStatus != value)
                {
                    ReportPropertyChanging("POS_MERGEStatus");
                    _POS_MERGEStatus = value;
                    ReportPropertyChanged("POS_MERGEStatus");
                }
            }
        }
        private string _POS_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_WorkStatus
        {
            get { return _POS_WorkStatus; }
            set
            {
                if (_POS_WorkStatus != value)
                {
                    ReportPropertyChanging("POS_WorkStatus");
                    _POS_WorkStatus = value;
                    ReportPropertyChanged("POS_WorkStatus");
                }
            }
        }
        private string _POS_WorkStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? POS_Control
        {
            get { return _POS_Control; }
            set
            {
                if (_POS_Control != value)
                {
                    ReportPropertyChanging("POS_Control");
                    _POS_Control = value;
                    ReportPropertyChanged("POS_Control");
                }
            }
        }
        private long? _POS_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_SortOrder
        {
            get { return _POS_SortOrder; }
            set
            {
                if (_POS_SortOrder != value)
                {
                    ReportPropertyChanging("POS_SortOrder");
                    _POS_SortOrder = value;
                    ReportPropertyChanged("POS_SortOrder");
                }
            }
        }
        private int? _POS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_SysData
        {
            get { return _POS_SysData; }
            set
            {
                if (_POS_SysData != value)
                {
                    ReportPropertyChanging("POS_SysData");
                    _POS_SysData = value;
                    ReportPropertyChanged("POS_SysData");
                }
            }
        }
        private decimal? _POS_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POS_Deleted
        {
            get { return _POS_Deleted; }
            set
            {
                if (_POS_Deleted != value)
                {
                    ReportPropertyChanging("POS_Deleted");
                    _POS_Deleted = value;
                    ReportPropertyChanged("POS_Deleted");
                }
            }
        }
        private DateTime? _POS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POS_TimeStamp
        {
            get { return _POS_TimeStamp; }
            set
            {
                if (_POS_TimeStamp != value)
                {
                    ReportPropertyChanging("POS_TimeStamp");
                    _POS_TimeStamp = value;
                    ReportPropertyChanged("POS_TimeStamp");
                }
            }
        }
        private DateTime? _POS_TimeStamp;
    }
}
