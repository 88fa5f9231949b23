// Generated from the SECOBS table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECOBS row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECOBS")]
    [Serializable]
    public partial class SECOBS : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OBS_PK
        {
            get { return _OBS_PK; }
            set
            {
                if (_OBS_PK != value)
                {
                    ReportPropertyChanging("OBS_PK");
                    _OBS_PK = value;
                    ReportPropertyChanged("OBS_PK");
                }
            }
        }
        private Guid _OBS_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OBS_Inspection_FK
        {
            get { return _OBS_Inspection_FK; }
            set
            {
                if (_OBS_Inspection_FK != value)
                {
                    ReportPropertyChanging("OBS_Inspection_FK");
                    _OBS_Inspection_FK = value;
                    ReportPropertyChanged("OBS_Inspection_FK");
                }
            }
        }
        private Guid _OBS_Inspection_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_StartPoint_REF
        {
            get { return _OBS_StartPoint_REF; }
            set
            {
                if (_OBS_StartPoint_REF != value)
                {
                    ReportPropertyChanging("OBS_StartPoint_REF");
                    _OBS_StartPoint_REF = value;
                    ReportPropertyChanged("OBS_StartPoint_REF");
                }
            }
        }
        private Guid? _OBS_StartPoint_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_EndPoint_REF
        {
            get { return _OBS_EndPoint_REF; }
            set
            {
                if (_OBS_EndPoint_REF != value)
                {
                    ReportPropertyChanging("OBS_EndPoint_REF");
                    _OBS_EndPoint_REF = value;
                    ReportPropertyChanged("OBS_EndPoint_REF");
                }
            }
        }
        private Guid? _OBS_EndPoint_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_ReverseInsp
        {
            get { return _OBS_ReverseInsp; }
            set
            {
                if (_OBS_ReverseInsp != value)
                {
                    ReportPropertyChanging("OBS_ReverseInsp");
                    _OBS_ReverseInsp = value;
                    ReportPropertyChanged("OBS_ReverseInsp");
                }
            }
        }
        private int? _OBS_ReverseInsp;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_Distance
        {
            get { return _OBS_Distance; }
            set
            {
                if (_OBS_Distance != value)
                {
                    ReportPropertyChanging("OBS_Distance");
                    _OBS_Distance = value;
                    ReportPropertyChanged("OBS_Distance");
                }
            }
        }
        private decimal? _OBS_Distance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_DistanceToGo
        {
            get { return _OBS_DistanceToGo; }
            set
            {
                if (_OBS_DistanceToGo != value)
                {
                    ReportPropertyChanging("OBS_DistanceToGo");
                    _OBS_DistanceToGo = value;
                    ReportPropertyChanged("OBS_DistanceToGo");
                }
            }
        }
        private decimal? _OBS_DistanceToGo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Class
        {
            get { return _OBS_Class; }
            set
            {
                if (_OBS_Class != value)
                {
                    ReportPropertyChanging("OBS_Class");
                    _OBS_Class = value;
                    ReportPropertyChanged("OBS_Class");
                }
            }
        }
        private string _OBS_Class;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_OpCode
        {
            get { return _OBS_OpCode; }
            set
            {
                if (_OBS_OpCode != value)
                {
                    ReportPropertyChanging("OBS_OpCode");
                    _OBS_OpCode = value;
                    ReportPropertyChanged("OBS_OpCode");
                }
            }
        }
        private string _OBS_OpCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Observation
        {
            get { return _OBS_Observation; }
            set
            {
                if (_OBS_Observation != value)
                {
                    ReportPropertyChanging("OBS_Observation");
                    _OBS_Observation = value;
                    ReportPropertyChanged("OBS_Observation");
                }
            }
        }
        private string _OBS_Observation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_VideoCtr
        {
            get { return _OBS_VideoCtr; }
            set
            {
                if (_OBS_VideoCtr != value)
                {
                    ReportPropertyChanging("OBS_VideoCtr");
                    _OBS_VideoCtr = value;
                    ReportPropertyChanged("OBS_VideoCtr");
                }
            }
        }
        private int? _OBS_VideoCtr;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_FrameRate
        {
            get { return _OBS_FrameRate; }
            set
            {
                if (_OBS_FrameRate != value)
                {
                    ReportPropertyChanging("OBS_FrameRate");
                    _OBS_FrameRate = value;
                    ReportPropertyChanged("OBS_FrameRate");
                }
            }
        }
        private int? _OBS_FrameRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_TimeFrame
        {
            get { return _OBS_TimeFrame; }
            set
            {
                if (_OBS_TimeFrame != value)
                {
                    ReportPropertyChanging("OBS_TimeFrame");
                    _OBS_TimeFrame = value;
                    ReportPropertyChanged("OBS_TimeFrame");
                }
            }
        }
        private int? _OBS_TimeFrame;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_TimeCtr
        {
            get { return _OBS_TimeCtr; }
            set
            {
                if (_OBS_TimeCtr != value)
                {
                    ReportPropertyChanging("OBS_TimeCtr");
                    _OBS_TimeCtr = value;
                    ReportPropertyChanged("OBS_TimeCtr");
                }
            }
        }
        private string _OBS_TimeCtr;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_ClockPos1
        {
            get { return _OBS_ClockPos1; }
            set
            {
                if (_OBS_ClockPos1 != value)
                {
                    ReportPropertyChanging("OBS_ClockPos1");
                    _OBS_ClockPos1 = value;
                    ReportPropertyChanged("OBS_ClockPos1");
                }
            }
        }
        private int? _OBS_ClockPos1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_ClockPos2
        {
            get { return _OBS_ClockPos2; }
            set
            {
                if (_OBS_ClockPos2 != value)
                {
                    ReportPropertyChanging("OBS_ClockPos2");
                    _OBS_ClockPos2 = value;
                    ReportPropertyChanged("OBS_ClockPos2");
                }
            }
        }
        private int? _OBS_ClockPos2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Char1
        {
            get { return _OBS_Char1; }
            set
            {
                if (_OBS_Char1 != value)
                {
                    ReportPropertyChanging("OBS_Char1");
                    _OBS_Char1 = value;
                    ReportPropertyChanged("OBS_Char1");
                }
            }
        }
        private string _OBS_Char1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Char2
        {
            get { return _OBS_Char2; }
            set
            {
                if (_OBS_Char2 != value)
                {
                    ReportPropertyChanging("OBS_Char2");
                    _OBS_Char2 = value;
                    ReportPropertyChanged("OBS_Char2");
                }
            }
        }
        private string _OBS_Char2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_C1_Value
        {
            get { return _OBS_C1_Value; }
            set
            {
                if (_OBS_C1_Value != value)
                {
                    ReportPropertyChanging("OBS_C1_Value");
                    _OBS_C1_Value = value;
                    ReportPropertyChanged("OBS_C1_Value");
                }
            }
        }
        private decimal? _OBS_C1_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_C2_Value
        {
            get { return _OBS_C2_Value; }
            set
            {
                if (_OBS_C2_Value != value)
                {
                    ReportPropertyChanging("OBS_C2_Value");
                    _OBS_C2_Value = value;
                    ReportPropertyChanged("OBS_C2_Value");
                }
            }
        }
        private decimal? _OBS_C2_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Q1_Value
        {
            get { return _OBS_Q1_Value; }
            set
            {
                if (_OBS_Q1_Value != value)
                {
                    ReportPropertyChanging("OBS_Q1_Value");
                    _OBS_Q1_Value = value;
                    ReportPropertyChanged("OBS_Q1_Value");
                }
            }
        }
        private string _OBS_Q1_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Q2_Value
        {
            get { return _OBS_Q2_Value; }
            set
            {
                if (_OBS_Q2_Value != value)
                {
                    ReportPropertyChanging("OBS_Q2_Value");
                    _OBS_Q2_Value = value;
                    ReportPropertyChanged("OBS_Q2_Value");
                }
            }
        }
        private string _OBS_Q2_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Q3_Value
        {
            get { return _OBS_Q3_Value; }
            set
            {
                if (_OBS_Q3_Value != value)
                {
                    ReportPropertyChanging("OBS_Q3_Value");
                    _OBS_Q3_Value = value;
                    ReportPropertyChanged("OBS_Q3_Value");
                }
            }
        }
        private string _OBS_Q3_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_U1_Value
        {
            get { return _OBS_U1_Value; }
            set
            {
                if (_OBS_U1_Value != value)
                {
                    ReportPropertyChanging("OBS_U1_Value");
                    _OBS_U1_Value = value;
                    ReportPropertyChanged("OBS_U1_Value");
                }
            }
        }
        private string _OBS_U1_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_U2_Value
        {
            get { return _OBS_U2_Value; }
            set
            {
                if (_OBS_U2_Value != value)
                {
                    ReportPropertyChanging("OBS_U2_Value");
                    _OBS_U2_Value = value;
                    ReportPropertyChanged("OBS_U2_Value");
                }
            }
        }
        private string _OBS_U2_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_U3_Value
        {
            get { return _OBS_U3_Value; }
            set
            {
                if (_OBS_U3_Value != value)
                {
                    ReportPropertyChanging("OBS_U3_Value");
                    _OBS_U3_Value = value;
                    ReportPropertyChanged("OBS_U3_Value");
                }
            }
        }
        private string _OBS_U3_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_O1_Value
        {
            get { return _OBS_O1_Value; }
            set
            {
                if (_OBS_O1_Value != value)
                {
                    ReportPropertyChanging("OBS_O1_Value");
                    _OBS_O1_Value = value;
                    ReportPropertyChanged("OBS_O1_Value");
                }
            }
        }
        private string _OBS_O1_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_O2_Value
        {
            get { return _OBS_O2_Value; }
            set
            {
                if (_OBS_O2_Value != value)
                {
                    ReportPropertyChanging("OBS_O2_Value");
                    _OBS_O2_Value = value;
                    ReportPropertyChanged("OBS_O2_Value");
                }
            }
        }
        private string _OBS_O2_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_O3_Value
        {
            get { return _OBS_O3_Value; }
            set
            {
                if (_OBS_O3_Value != value)
                {
                    ReportPropertyChanging("OBS_O3_Value");
                    _OBS_O3_Value = value;
                    ReportPropertyChanged("OBS_O3_Value");
                }
            }
        }
        private string _OBS_O3_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_CD_Code1
        {
            get { return _OBS_CD_Code1; }
            set
            {
                if (_OBS_CD_Code1 != value)
                {
                    ReportPropertyChanging("OBS_CD_Code1");
                    _OBS_CD_Code1 = value;
                    ReportPropertyChanged("OBS_CD_Code1");
                }
            }
        }
        private string _OBS_CD_Code1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_CD_Code2
        {
            get { return _OBS_CD_Code2; }
            set
            {
                if (_OBS_CD_Code2 != value)
                {
                    ReportPropertyChanging("OBS_CD_Code2");
                    _OBS_CD_Code2 = value;
                    ReportPropertyChanged("OBS_CD_Code2");
                }
            }
        }
        private string _OBS_CD_Code2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_ContDefectLength
        {
            get { return _OBS_ContDefectLength; }
            set
            {
                if (_OBS_ContDefectLength != value)
                {
                    ReportPropertyChanging("OBS_ContDefectLength");
                    _OBS_ContDefectLength = value;
                    ReportPropertyChanged("OBS_ContDefectLength");
                }
            }
        }
        private decimal? _OBS_ContDefectLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBS_Control
        {
            get { return _OBS_Control; }
            set
            {
                if (_OBS_Control != value)
                {
                    ReportPropertyChanging("OBS_Control");
                    _OBS_Control = value;
                    ReportPropertyChanged("OBS_Control");
                }
            }
        }
        private long? _OBS_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBS_AtJoint
        {
            get { return _OBS_AtJoint; }
            set
            {
                if (_OBS_AtJoint != value)
                {
                    ReportPropertyChanging("OBS_AtJoint");
                    _OBS_AtJoint = value;
                    ReportPropertyChanged("OBS_AtJoint");
                }
            }
        }
        private bool? _OBS_AtJoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBS_AtLining
        {
            get { return _OBS_AtLining; }
            set
            {
                if (_OBS_AtLining != value)
                {
                    ReportPropertyChanging("OBS_AtLining");
                    _OBS_AtLining = value;
                    ReportPropertyChanged("OBS_AtLining");
                }
            }
        }
        private bool? _OBS_AtLining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_Altitude
        {
            get { return _OBS_Altitude; }
            set
            {
                if (_OBS_Altitude != value)
                {
                    ReportPropertyChanging("OBS_Altitude");
                    _OBS_Altitude = value;
                    ReportPropertyChanged("OBS_Altitude");
                }
            }
        }
        private decimal? _OBS_Altitude;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_BendClkH
        {
            get { return _OBS_BendClkH; }
            set
            {
                if (_OBS_BendClkH != value)
                {
                    ReportPropertyChanging("OBS_BendClkH");
                    _OBS_BendClkH = value;
                    ReportPropertyChanged("OBS_BendClkH");
                }
            }
        }
        private decimal? _OBS_BendClkH;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_JointAngle
        {
            get { return _OBS_JointAngle; }
            set
            {
                if (_OBS_JointAngle != value)
                {
                    ReportPropertyChanging("OBS_JointAngle");
                    _OBS_JointAngle = value;
                    ReportPropertyChanged("OBS_JointAngle");
                }
            }
        }
        private decimal? _OBS_JointAngle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_TangentAngle
        {
            get { return _OBS_TangentAngle; }
            set
            {
                if (_OBS_TangentAngle != value)
                {
                    ReportPropertyChanging("OBS_TangentAngle");
                    _OBS_TangentAngle = value;
                    ReportPropertyChanged("OBS_TangentAngle");
                }
            }
        }
        private decimal? _OBS_TangentAngle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Shape_WKT
        {
            get { return _OBS_Shape_WKT; }
            set
            {
                if (_OBS_Shape_WKT != value)
                {
                    ReportPropertyChanging("OBS_Shape_WKT");
                    _OBS_Shape_WKT = value;
                    ReportPropertyChanged("OBS_Shape_WKT");
                }
            }
        }
        private string _OBS_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_WaterLevel
        {
            get { return _OBS_WaterLevel; }
            set
            {
                if (_OBS_WaterLevel != value)
                {
                    ReportPropertyChanging("OBS_WaterLevel");
                    _OBS_WaterLevel = value;
                    ReportPropertyChanged("OBS_WaterLevel");
                }
            }
        }
        private decimal? _OBS_WaterLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_MaterialChange
        {
            get { return _OBS_MaterialChange; }
            set
            {
                if (_OBS_MaterialChange != value)
                {
                    ReportPropertyChanging("OBS_MaterialChange");
                    _OBS_MaterialChange = value;
                    ReportPropertyChanged("OBS_MaterialChange");
                }
            }
        }
        private string _OBS_MaterialChange;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ShapeChange
        {
            get { return _OBS_ShapeChange; }
            set
            {
                if (_OBS_ShapeChange != value)
                {
                    ReportPropertyChanging("OBS_ShapeChange");
                    _OBS_ShapeChange = value;
                    ReportPropertyChanged("OBS_ShapeChange");
                }
            }
        }
        private string _OBS_ShapeChange;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_DimChange
        {
            get { return _OBS_DimChange; }
            set
            {
                if (_OBS_DimChange != value)
                {
                    ReportPropertyChanging("OBS_DimChange");
                    _OBS_DimChange = value;
                    ReportPropertyChanged("OBS_DimChange");
                }
            }
        }
        private string _OBS_DimChange;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_Report_REF
        {
            get { return _OBS_Report_REF; }
            set
            {
                if (_OBS_Report_REF != value)
                {
                    ReportPropertyChanging("OBS_Report_REF");
                    _OBS_Report_REF = value;
                    ReportPropertyChanged("OBS_Report_REF");
                }
            }
        }
        private Guid? _OBS_Report_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_LateralSection_REF
        {
            get { return _OBS_LateralSection_REF; }
            set
            {
                if (_OBS_LateralSection_REF != value)
                {
                    ReportPropertyChanging("OBS_LateralSection_REF");
                    _OBS_LateralSection_REF = value;
                    ReportPropertyChanged("OBS_LateralSection_REF");
                }
            }
        }
        private Guid? _OBS_LateralSection_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_Entry_REF
        {
            get { return _OBS_Entry_REF; }
            set
            {
                if (_OBS_Entry_REF != value)
                {
                    ReportPropertyChanging("OBS_Entry_REF");
                    _OBS_Entry_REF = value;
                    ReportPropertyChanged("OBS_Entry_REF");
                }
            }
        }
        private Guid? _OBS_Entry_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_ConnectedNode_REF
        {
            get { return _OBS_ConnectedNode_REF; }
            set
            {
                if (_OBS_ConnectedNode_REF != value)
                {
                    ReportPropertyChanging("OBS_ConnectedNode_REF");
                    _OBS_ConnectedNode_REF = value;
                    ReportPropertyChanged("OBS_ConnectedNode_REF");
                }
            }
        }
        private Guid? _OBS_ConnectedNode_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Severity
        {
            get { return _OBS_Severity; }
            set
            {
                if (_OBS_Severity != value)
                {
                    ReportPropertyChanging("OBS_Severity");
                    _OBS_Severity = value;
                    ReportPropertyChanged("OBS_Severity");
                }
            }
        }
        private string _OBS_Severity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_RateValue
        {
            get { return _OBS_RateValue; }
            set
            {
                if (_OBS_RateValue != value)
                {
                    ReportPropertyChanging("OBS_RateValue");
                    _OBS_RateValue = value;
                    ReportPropertyChanged("OBS_RateValue");
                }
            }
        }
        private decimal? _OBS_RateValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_RateText
        {
            get { return _OBS_RateText; }
            set
            {
                if (_OBS_RateText != value)
                {
                    ReportPropertyChanging("OBS_RateText");
                    _OBS_RateText = value;
                    ReportPropertyChanged("OBS_RateText");
                }
            }
        }
        private string _OBS_RateText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBS_RateDate
        {
            get { return _OBS_RateDate; }
            set
            {
                if (_OBS_RateDate != value)
                {
                    ReportPropertyChanging("OBS_RateDate");
                    _OBS_RateDate = value;
                    ReportPropertyChanged("OBS_RateDate");
                }
            }
        }
        private DateTime? _OBS_RateDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_RateVisa
        {
            get { return _OBS_RateVisa; }
            set
            {
                if (_OBS_RateVisa != value)
                {
                    ReportPropertyChanging("OBS_RateVisa");
                    _OBS_RateVisa = value;
                    ReportPropertyChanged("OBS_RateVisa");
                }
            }
        }
        private string _OBS_RateVisa;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Priority
        {
            get { return _OBS_Priority; }
            set
            {
                if (_OBS_Priority != value)
                {
                    ReportPropertyChanging("OBS_Priority");
                    _OBS_Priority = value;
                    ReportPropertyChanged("OBS_Priority");
                }
            }
        }
        private string _OBS_Priority;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Demand
        {
            get { return _OBS_Demand; }
            set
            {
                if (_OBS_Demand != value)
                {
                    ReportPropertyChanging("OBS_Demand");
                    _OBS_Demand = value;
                    ReportPropertyChanged("OBS_Demand");
                }
            }
        }
        private string _OBS_Demand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBS_DemandDate
        {
            get { return _OBS_DemandDate; }
            set
            {
                if (_OBS_DemandDate != value)
                {
                    ReportPropertyChanging("OBS_DemandDate");
                    _OBS_DemandDate = value;
                    ReportPropertyChanged("OBS_DemandDate");
                }
            }
        }
        private DateTime? _OBS_DemandDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Observer
        {
            get { return _OBS_Observer; }
            set
            {
                if (_OBS_Observer != value)
                {
                    ReportPropertyChanging("OBS_Observer");
                    _OBS_Observer = value;
                    ReportPropertyChanged("OBS_Observer");
                }
            }
        }
        private string _OBS_Observer;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_GradeH
        {
            get { return _OBS_GradeH; }
            set
            {
                if (_OBS_GradeH != value)
                {
                    ReportPropertyChanging("OBS_GradeH");
                    _OBS_GradeH = value;
                    ReportPropertyChanged("OBS_GradeH");
                }
            }
        }
        private decimal? _OBS_GradeH;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_ScoreH
        {
            get { return _OBS_ScoreH; }
            set
            {
                if (_OBS_ScoreH != value)
                {
                    ReportPropertyChanging("OBS_ScoreH");
                    _OBS_ScoreH = value;
                    ReportPropertyChanged("OBS_ScoreH");
                }
            }
        }
        private decimal? _OBS_ScoreH;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_GradeHText
        {
            get { return _OBS_GradeHText; }
            set
            {
                if (_OBS_GradeHText != value)
                {
                    ReportPropertyChanging("OBS_GradeHText");
                    _OBS_GradeHText = value;
                    ReportPropertyChanged("OBS_GradeHText");
                }
            }
        }
        private string _OBS_GradeHText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ScoreHText
        {
            get { return _OBS_ScoreHText; }
            set
            {
                if (_OBS_ScoreHText != value)
                {
                    ReportPropertyChanging("OBS_ScoreHText");
                    _OBS_ScoreHText = value;
                    ReportPropertyChanged("OBS_ScoreHText");
                }
            }
        }
        private string _OBS_ScoreHText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_GradeS
        {
            get { return _OBS_GradeS; }
            set
            {
                if (_OBS_GradeS != value)
                {
                    ReportPropertyChanging("OBS_GradeS");
                    _OBS_GradeS = value;
                    ReportPropertyChanged("OBS_GradeS");
                }
            }
        }
        private decimal? _OBS_GradeS;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_ScoreS
        {
            get { return _OBS_ScoreS; }
            set
            {
                if (_OBS_ScoreS != value)
                {
                    ReportPropertyChanging("OBS_ScoreS");
                    _OBS_ScoreS = value;
                    ReportPropertyChanged("OBS_ScoreS");
                }
            }
        }
        private decimal? _OBS_ScoreS;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_GradeSText
        {
            get { return _OBS_GradeSText; }
            set
            {
                if (_OBS_GradeSText != value)
                {
                    ReportPropertyChanging("OBS_GradeSText");
                    _OBS_GradeSText = value;
                    ReportPropertyChanged("OBS_GradeSText");
                }
            }
        }
        private string _OBS_GradeSText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ScoreSText
        {
            get { return _OBS_ScoreSText; }
            set
            {
                if (_OBS_ScoreSText != value)
                {
                    ReportPropertyChanging("OBS_ScoreSText");
                    _OBS_ScoreSText = value;
                    ReportPropertyChanged("OBS_ScoreSText");
                }
            }
        }
        private string _OBS_ScoreSText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_GradeO
        {
            get { return _OBS_GradeO; }
            set
            {
                if (_OBS_GradeO != value)
                {
                    ReportPropertyChanging("OBS_GradeO");
                    _OBS_GradeO = value;
                    ReportPropertyChanged("OBS_GradeO");
                }
            }
        }
        private decimal? _OBS_GradeO;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_ScoreO
        {
            get { return _OBS_ScoreO; }
            set
            {
                if (_OBS_ScoreO != value)
                {
                    ReportPropertyChanging("OBS_ScoreO");
                    _OBS_ScoreO = value;
                    ReportPropertyChanged("OBS_ScoreO");
                }
            }
        }
        private decimal? _OBS_ScoreO;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_GradeOText
        {
            get { return _OBS_GradeOText; }
            set
            {
                if (_OBS_GradeOText != value)
                {
                    ReportPropertyChanging("OBS_GradeOText");
                    _OBS_GradeOText = value;
                    ReportPropertyChanged("OBS_GradeOText");
                }
            }
        }
        private string _OBS_GradeOText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ScoreOText
        {
            get { return _OBS_ScoreOText; }
            set
            {
                if (_OBS_ScoreOText != value)
                {
                    ReportPropertyChanging("OBS_ScoreOText");
                    _OBS_ScoreOText = value;
                    ReportPropertyChanged("OBS_ScoreOText");
                }
            }
        }
        private string _OBS_ScoreOText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_Class_REF
        {
            get { return _OBS_Class_REF; }
            set
            {
                if (_OBS_Class_REF != value)
                {
                    ReportPropertyChanging("OBS_Class_REF");
                    _OBS_Class_REF = value;
                    ReportPropertyChanged("OBS_Class_REF");
                }
            }
        }
        private Guid? _OBS_Class_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_Code_REF
        {
            get { return _OBS_Code_REF; }
            set
            {
                if (_OBS_Code_REF != value)
                {
                    ReportPropertyChanging("OBS_Code_REF");
                    _OBS_Code_REF = value;
                    ReportPropertyChanged("OBS_Code_REF");
                }
            }
        }
        private Guid? _OBS_Code_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBS_CodeTypeFlags
        {
            get { return _OBS_CodeTypeFlags; }
            set
            {
                if (_OBS_CodeTypeFlags != value)
                {
                    ReportPropertyChanging("OBS_CodeTypeFlags");
                    _OBS_CodeTypeFlags = value;
                    ReportPropertyChanged("OBS_CodeTypeFlags");
                }
            }
        }
        private long? _OBS_CodeTypeFlags;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare1
        {
            get { return _OBS_Spare1; }
            set
            {
                if (_OBS_Spare1 != value)
                {
                    ReportPropertyChanging("OBS_Spare1");
                    _OBS_Spare1 = value;
                    ReportPropertyChanged("OBS_Spare1");
                }
            }
        }
        private string _OBS_Spare1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare2
        {
            get { return _OBS_Spare2; }
            set
            {
                if (_OBS_Spare2 != value)
                {
                    ReportPropertyChanging("OBS_Spare2");
                    _OBS_Spare2 = value;
                    ReportPropertyChanged("OBS_Spare2");
                }
            }
        }
        private string _OBS_Spare2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare3
        {
            get { return _OBS_Spare3; }
            set
            {
                if (_OBS_Spare3 != value)
                {
                    ReportPropertyChanging("OBS_Spare3");
                    _OBS_Spare3 = value;
                    ReportPropertyChanged("OBS_Spare3");
                }
            }
        }
        private string _OBS_Spare3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare4
        {
            get { return _OBS_Spare4; }
            set
            {
                if (_OBS_Spare4 != value)
                {
                    ReportPropertyChanging("OBS_Spare4");
                    _OBS_Spare4 = value;
                    ReportPropertyChanged("OBS_Spare4");
                }
            }
        }
        private string _OBS_Spare4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare5
        {
            get { return _OBS_Spare5; }
            set
            {
                if (_OBS_Spare5 != value)
                {
                    ReportPropertyChanging("OBS_Spare5");
                    _OBS_Spare5 = value;
                    ReportPropertyChanged("OBS_Spare5");
                }
            }
        }
        private string _OBS_Spare5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare6
        {
            get { return _OBS_Spare6; }
            set
            {
                if (_OBS_Spare6 != value)
                {
                    ReportPropertyChanging("OBS_Spare6");
                    _OBS_Spare6 = value;
                    ReportPropertyChanged("OBS_Spare6");
                }
            }
        }
        private string _OBS_Spare6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare7
        {
            get { return _OBS_Spare7; }
            set
            {
                if (_OBS_Spare7 != value)
                {
                    ReportPropertyChanging("OBS_Spare7");
                    _OBS_Spare7 = value;
                    ReportPropertyChanged("OBS_Spare7");
                }
            }
        }
        private string _OBS_Spare7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare8
        {
            get { return _OBS_Spare8; }
            set
            {
                if (_OBS_Spare8 != value)
                {
                    ReportPropertyChanging("OBS_Spare8");
                    _OBS_Spare8 = value;
                    ReportPropertyChanged("OBS_Spare8");
                }
            }
        }
        private string _OBS_Spare8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare9
        {
            get { return _OBS_Spare9; }
            set
            {
                if (_OBS_Spare9 != value)
                {
                    ReportPropertyChanging("OBS_Spare9");
                    _OBS_Spare9 = value;
                    ReportPropertyChanged("OBS_Spare9");
                }
            }
        }
        private string _OBS_Spare9;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare10
        {
            get { return _OBS_Spare10; }
            set
            {
                if (_OBS_Spare10 != value)
                {
                    ReportPropertyChanging("OBS_Spare10");
                    _OBS_Spare10 = value;
                    ReportPropertyChanged("OBS_Spare10");
                }
            }
        }
        private string _OBS_Spare10;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_GAEBStatus
        {
            get { return _OBS_GAEBStatus; }
            set
            {
                if (_OBS_GAEBStatus != value)
                {
                    ReportPropertyChanging("OBS_GAEBStatus");
                    _OBS_GAEBStatus = value;
                    ReportPropertyChanged("OBS_GAEBStatus");
                }
            }
        }
        private string _OBS_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_MERGEStatus
        {
            get { return _OBS_MERGEStatus; }
            set
            {
                if (_OBS_MERGEStatus != value)
                {
                    ReportPropertyChanging("OBS_MERGEStatus");
                    _OBS_MERGEStatus = value;
                    ReportPropertyChanged("OBS_MERGEStatus");
                }
            }
        }
        private string _OBS_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_WORKStatus
        {
            get { return _OBS_WORKStatus; }
            set
            {
                if (_OBS_WORKStatus != value)
                {
                    ReportPropertyChanging("OBS_WORKStatus");
                    _OBS_WORKStatus = value;
                    ReportPropertyChanged("OBS_WORKStatus");
                }
            }
        }
        private string _OBS_WORKStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_OtherRef
        {
            get { return _OBS_OtherRef; }
            set
            {
                if (_OBS_OtherRef != value)
                {
                    ReportPropertyChanging("OBS_OtherRef");
                    _OBS_OtherRef = value;
                    ReportPropertyChanged("OBS_OtherRef");
                }
            }
        }
        private string _OBS_OtherRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ID
        {
            get { return _OBS_ID; }
            set
            {
                if (_OBS_ID != value)
                {
                    ReportPropertyChanging("OBS_ID");
                    _OBS_ID = value;
                    ReportPropertyChanged("OBS_ID");
                }
            }
        }
        private string _OBS_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Foreign_REF
        {
            get { return _OBS_Foreign_REF; }
            set
            {
                if (_OBS_Foreign_REF != value)
                {
                    ReportPropertyChanging("OBS_Foreign_REF");
                    _OBS_Foreign_REF = value;
                    ReportPropertyChanged("OBS_Foreign_REF");
                }
            }
        }
        private string _OBS_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Memo
        {
            get { return _OBS_Memo; }
            set
            {
                if (_OBS_Memo != value)
                {
                    ReportPropertyChanging("OBS_Memo");
                    _OBS_Memo = value;
                    ReportPropertyChanged("OBS_Memo");
                }
            }
        }
        private string _OBS_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_SortOrder
        {
            get { return _OBS_SortOrder; }
            set
            {
                if (_OBS_SortOrder != value)
                {
                    ReportPropertyChanging("OBS_SortOrder");
                    _OBS_SortOrder = value;
                    ReportPropertyChanged("OBS_SortOrder");
                }
            }
        }
        private int? _OBS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_SysData
        {
            get { return _OBS_SysData; }
            set
            {
                if (_OBS_SysData != value)
                {
                    ReportPropertyChanging("OBS_SysData");
                    _OBS_SysData = value;
                    ReportPropertyChanged("OBS_SysData");
                }
            }
        }
        private decimal? _OBS_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBS_Deleted
        {
            get { return _OBS_Deleted; }
            set
            {
                if (_OBS_Deleted != value)
                {
                    ReportPropertyChanging("OBS_Deleted");
                    _OBS_Deleted = value;
                    ReportPropertyChanged("OBS_Deleted");
                }
            }
        }
        private DateTime? _OBS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBS_TimeStamp
        {
            get { return _OBS_TimeStamp; }
            set
            {
                if (_OBS_TimeStamp != value)
                {
                    ReportPropertyChanging("OBS_TimeStamp");
                    _OBS_TimeStamp = value;
                    ReportPropertyChanged("OBS_TimeStamp");
                }
            }
        }
        private DateTime? _OBS_TimeStamp;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBS_SoilVisible
        {
            get { return _OBS_SoilVisible; }
            set
            {
                if (_OBS_SoilVisible != value)
                {
                    ReportPropertyChanging("OBS_SoilVisible");
                    _OBS_SoilVisible = value;
                    ReportPropertyChanged("OBS_SoilVisible");
                }
            }
        }
        private bool? _OBS_SoilVisible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBS_InRoofSlab
        {
            get { return _OBS_InRoofSlab; }
            set
            {
                if (_OBS_InRoofSlab != value)
                {
                    ReportPropertyChanging("OBS_InRoofSlab");
                    _OBS_InRoofSlab = value;
                    ReportPropertyChanged("OBS_InRoofSlab");
                }
            }
        }
        private bool? _OBS_InRoofSlab;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ScoringValue
        {
            get { return _OBS_ScoringValue; }
            set
            {
                if (_OBS_ScoringValue != value)
                {
                    ReportPropertyChanging("OBS_ScoringValue");
                    _OBS_ScoringValue = value;
                    ReportPropertyChanged("OBS_ScoringValue");
                }
            }
        }
        private string _OBS_ScoringValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_JointVisible
        {
            get { return _OBS_JointVisible; }
            set
            {
                if (_OBS_JointVisible != value)
                {
                    ReportPropertyChanging("OBS_JointVisible");
                    _OBS_JointVisible = value;
                    ReportPropertyChanged("OBS_JointVisible");
                }
            }
        }
        private string _OBS_JointVisible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Component
        {
            get { return _OBS_Component; }
            set
            {
                if (_OBS_Component != value)
                {
                    ReportPropertyChanging("OBS_Component");
                    _OBS_Component = value;
                    ReportPropertyChanged("OBS_Component");
                }
            }
        }
        private string _OBS_Component;

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_SECOBS_SECINSP", "SECINSP")]
        public SECINSP SECINSP
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP").Value = value; }
        }

        public EntityReference<SECINSP> SECINSPReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_SECOBSMM_SECOBS", "SECOBSMM")]
        public EntityCollection<SECOBSMM> SECOBSMM
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECOBSMM>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBSMM"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECOBSMM>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBSMM", value);
                }
            }
        }
    }
}
