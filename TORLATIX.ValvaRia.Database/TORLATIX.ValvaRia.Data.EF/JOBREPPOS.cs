// Generated from the JOBREPPOS table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBREPPOS row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBREPPOS")]
    [Serializable]
    public partial class JOBREPPOS : EntityObject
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
        public Guid POS_JobReport_FK
        {
            get { return _POS_JobReport_FK; }
            set
            {
                if (_POS_JobReport_FK != value)
                {
                    ReportPropertyChanging("POS_JobReport_FK");
                    _POS_JobReport_FK = value;
                    ReportPropertyChanged("POS_JobReport_FK");
                }
            }
        }
        private Guid _POS_JobReport_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_RepPos_REF
        {
            get { return _POS_RepPos_REF; }
            set
            {
                if (_POS_RepPos_REF != value)
                {
                    ReportPropertyChanging("POS_RepPos_REF");
                    _POS_RepPos_REF = value;
                    ReportPropertyChanged("POS_RepPos_REF");
                }
            }
        }
        private Guid? _POS_RepPos_REF;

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
        public bool? POS_WithEasyToUse
        {
            get { return _POS_WithEasyToUse; }
            set
            {
                if (_POS_WithEasyToUse != value)
                {
                    ReportPropertyChanging("POS_WithEasyToUse");
                    _POS_WithEasyToUse = value;
                    ReportPropertyChanged("POS_WithEasyToUse");
                }
            }
        }
        private bool? _POS_WithEasyToUse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_Silo
        {
            get { return _POS_Silo; }
            set
            {
                if (_POS_Silo != value)
                {
                    ReportPropertyChanging("POS_Silo");
                    _POS_Silo = value;
                    ReportPropertyChanged("POS_Silo");
                }
            }
        }
        private bool? _POS_Silo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_CarriagePaid
        {
            get { return _POS_CarriagePaid; }
            set
            {
                if (_POS_CarriagePaid != value)
                {
                    ReportPropertyChanging("POS_CarriagePaid");
                    _POS_CarriagePaid = value;
                    ReportPropertyChanged("POS_CarriagePaid");
                }
            }
        }
        private bool? _POS_CarriagePaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_Offers
        {
            get { return _POS_Offers; }
            set
            {
                if (_POS_Offers != value)
                {
                    ReportPropertyChanging("POS_Offers");
                    _POS_Offers = value;
                    ReportPropertyChanged("POS_Offers");
                }
            }
        }
        private bool? _POS_Offers;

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
        public string POS_Recipient
        {
            get { return _POS_Recipient; }
            set
            {
                if (_POS_Recipient != value)
                {
                    ReportPropertyChanging("POS_Recipient");
                    _POS_Recipient = value;
                    ReportPropertyChanged("POS_Recipient");
                }
            }
        }
        private string _POS_Recipient;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_DeliveryNote
        {
            get { return _POS_DeliveryNote; }
            set
            {
                if (_POS_DeliveryNote != value)
                {
                    ReportPropertyChanging("POS_DeliveryNote");
                    _POS_DeliveryNote = value;
                    ReportPropertyChanged("POS_DeliveryNote");
                }
            }
        }
        private string _POS_DeliveryNote;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_CargoShip
        {
            get { return _POS_CargoShip; }
            set
            {
                if (_POS_CargoShip != value)
                {
                    ReportPropertyChanging("POS_CargoShip");
                    _POS_CargoShip = value;
                    ReportPropertyChanged("POS_CargoShip");
                }
            }
        }
        private string _POS_CargoShip;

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
        public string POS_DocuBefore
        {
            get { return _POS_DocuBefore; }
            set
            {
                if (_POS_DocuBefore != value)
                {
                    ReportPropertyChanging("POS_DocuBefore");
                    _POS_DocuBefore = value;
                    ReportPropertyChanged("POS_DocuBefore");
                }
            }
        }
        private string _POS_DocuBefore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_DocuMillCut
        {
            get { return _POS_DocuMillCut; }
            set
            {
                if (_POS_DocuMillCut != value)
                {
                    ReportPropertyChanging("POS_DocuMillCut");
                    _POS_DocuMillCut = value;
                    ReportPropertyChanged("POS_DocuMillCut");
                }
            }
        }
        private string _POS_DocuMillCut;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_DocuAfter
        {
            get { return _POS_DocuAfter; }
            set
            {
                if (_POS_DocuAfter != value)
                {
                    ReportPropertyChanging("POS_DocuAfter");
                    _POS_DocuAfter = value;
                    ReportPropertyChanged("POS_DocuAfter");
                }
            }
        }
        private string _POS_DocuAfter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Memo
        {
            get { return _POS_Memo; }
            set
            {
                if (_POS_Memo != value)
                {
                    ReportPropertyChanging("POS_Memo");
                    _POS_Memo = value;
                    ReportPropertyChanged("POS_Memo");
                }
            }
        }
        private string _POS_Memo;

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
        public string POS_WORKStatus
        {
            get { return _POS_WORKStatus; }
            set
            {
                if (_POS_WORKStatus != value)
                {
                    ReportPropertyChanging("POS_WORKStatus");
                    _POS_WORKStatus = value;
                    ReportPropertyChanged("POS_WORKStatus");
                }
            }
        }
        private string _POS_WORKStatus;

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
