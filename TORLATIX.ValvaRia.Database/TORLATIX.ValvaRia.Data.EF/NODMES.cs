// Generated from the NODMES table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODMES row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODMES")]
    [Serializable]
    public partial class NODMES : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MES_PK
        {
            get { return _MES_PK; }
            set
            {
                if (_MES_PK != value)
                {
                    ReportPropertyChanging("MES_PK");
                    _MES_PK = value;
                    ReportPropertyChanged("MES_PK");
                }
            }
        }
        private Guid _MES_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Job_FK
        {
            get { return _MES_Job_FK; }
            set
            {
                if (_MES_Job_FK != value)
                {
                    ReportPropertyChanging("MES_Job_FK");
                    _MES_Job_FK = value;
                    ReportPropertyChanged("MES_Job_FK");
                }
            }
        }
        private Guid? _MES_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Inspection_FK
        {
            get { return _MES_Inspection_FK; }
            set
            {
                if (_MES_Inspection_FK != value)
                {
                    ReportPropertyChanging("MES_Inspection_FK");
                    _MES_Inspection_FK = value;
                    ReportPropertyChanged("MES_Inspection_FK");
                }
            }
        }
        private Guid? _MES_Inspection_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Building_FK
        {
            get { return _MES_Building_FK; }
            set
            {
                if (_MES_Building_FK != value)
                {
                    ReportPropertyChanging("MES_Building_FK");
                    _MES_Building_FK = value;
                    ReportPropertyChanged("MES_Building_FK");
                }
            }
        }
        private Guid? _MES_Building_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Type
        {
            get { return _MES_Type; }
            set
            {
                if (_MES_Type != value)
                {
                    ReportPropertyChanging("MES_Type");
                    _MES_Type = value;
                    ReportPropertyChanged("MES_Type");
                }
            }
        }
        private string _MES_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Name
        {
            get { return _MES_Name; }
            set
            {
                if (_MES_Name != value)
                {
                    ReportPropertyChanging("MES_Name");
                    _MES_Name = value;
                    ReportPropertyChanged("MES_Name");
                }
            }
        }
        private string _MES_Name;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Method
        {
            get { return _MES_Method; }
            set
            {
                if (_MES_Method != value)
                {
                    ReportPropertyChanging("MES_Method");
                    _MES_Method = value;
                    ReportPropertyChanged("MES_Method");
                }
            }
        }
        private string _MES_Method;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_Number
        {
            get { return _MES_Number; }
            set
            {
                if (_MES_Number != value)
                {
                    ReportPropertyChanging("MES_Number");
                    _MES_Number = value;
                    ReportPropertyChanged("MES_Number");
                }
            }
        }
        private int? _MES_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_Date
        {
            get { return _MES_Date; }
            set
            {
                if (_MES_Date != value)
                {
                    ReportPropertyChanging("MES_Date");
                    _MES_Date = value;
                    ReportPropertyChanged("MES_Date");
                }
            }
        }
        private DateTime? _MES_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Description
        {
            get { return _MES_Description; }
            set
            {
                if (_MES_Description != value)
                {
                    ReportPropertyChanging("MES_Description");
                    _MES_Description = value;
                    ReportPropertyChanged("MES_Description");
                }
            }
        }
        private string _MES_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Visa
        {
            get { return _MES_Visa; }
            set
            {
                if (_MES_Visa != value)
                {
                    ReportPropertyChanging("MES_Visa");
                    _MES_Visa = value;
                    ReportPropertyChanged("MES_Visa");
                }
            }
        }
        private string _MES_Visa;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_X_Axis
        {
            get { return _MES_X_Axis; }
            set
            {
                if (_MES_X_Axis != value)
                {
                    ReportPropertyChanging("MES_X_Axis");
                    _MES_X_Axis = value;
                    ReportPropertyChanged("MES_X_Axis");
                }
            }
        }
        private string _MES_X_Axis;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_StartRef
        {
            get { return _MES_X_StartRef; }
            set
            {
                if (_MES_X_StartRef != value)
                {
                    ReportPropertyChanging("MES_X_StartRef");
                    _MES_X_StartRef = value;
                    ReportPropertyChanged("MES_X_StartRef");
                }
            }
        }
        private decimal? _MES_X_StartRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_EndRef
        {
            get { return _MES_X_EndRef; }
            set
            {
                if (_MES_X_EndRef != value)
                {
                    ReportPropertyChanging("MES_X_EndRef");
                    _MES_X_EndRef = value;
                    ReportPropertyChanged("MES_X_EndRef");
                }
            }
        }
        private decimal? _MES_X_EndRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_AxisFrom
        {
            get { return _MES_X_AxisFrom; }
            set
            {
                if (_MES_X_AxisFrom != value)
                {
                    ReportPropertyChanging("MES_X_AxisFrom");
                    _MES_X_AxisFrom = value;
                    ReportPropertyChanged("MES_X_AxisFrom");
                }
            }
        }
        private decimal? _MES_X_AxisFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_AxisTo
        {
            get { return _MES_X_AxisTo; }
            set
            {
                if (_MES_X_AxisTo != value)
                {
                    ReportPropertyChanging("MES_X_AxisTo");
                    _MES_X_AxisTo = value;
                    ReportPropertyChanged("MES_X_AxisTo");
                }
            }
        }
        private decimal? _MES_X_AxisTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_X_AxisUnit
        {
            get { return _MES_X_AxisUnit; }
            set
            {
                if (_MES_X_AxisUnit != value)
                {
                    ReportPropertyChanging("MES_X_AxisUnit");
                    _MES_X_AxisUnit = value;
                    ReportPropertyChanged("MES_X_AxisUnit");
                }
            }
        }
        private string _MES_X_AxisUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_Dim
        {
            get { return _MES_X_Dim; }
            set
            {
                if (_MES_X_Dim != value)
                {
                    ReportPropertyChanging("MES_X_Dim");
                    _MES_X_Dim = value;
                    ReportPropertyChanged("MES_X_Dim");
                }
            }
        }
        private decimal? _MES_X_Dim;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_X_Color
        {
            get { return _MES_X_Color; }
            set
            {
                if (_MES_X_Color != value)
                {
                    ReportPropertyChanging("MES_X_Color");
                    _MES_X_Color = value;
                    ReportPropertyChanged("MES_X_Color");
                }
            }
        }
        private int? _MES_X_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Y_Axis
        {
            get { return _MES_Y_Axis; }
            set
            {
                if (_MES_Y_Axis != value)
                {
                    ReportPropertyChanging("MES_Y_Axis");
                    _MES_Y_Axis = value;
                    ReportPropertyChanged("MES_Y_Axis");
                }
            }
        }
        private string _MES_Y_Axis;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_StartRef
        {
            get { return _MES_Y_StartRef; }
            set
            {
                if (_MES_Y_StartRef != value)
                {
                    ReportPropertyChanging("MES_Y_StartRef");
                    _MES_Y_StartRef = value;
                    ReportPropertyChanged("MES_Y_StartRef");
                }
            }
        }
        private decimal? _MES_Y_StartRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_EndRef
        {
            get { return _MES_Y_EndRef; }
            set
            {
                if (_MES_Y_EndRef != value)
                {
                    ReportPropertyChanging("MES_Y_EndRef");
                    _MES_Y_EndRef = value;
                    ReportPropertyChanged("MES_Y_EndRef");
                }
            }
        }
        private decimal? _MES_Y_EndRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_AxisFrom
        {
            get { return _MES_Y_AxisFrom; }
            set
            {
                if (_MES_Y_AxisFrom != value)
                {
                    ReportPropertyChanging("MES_Y_AxisFrom");
                    _MES_Y_AxisFrom = value;
                    ReportPropertyChanged("MES_Y_AxisFrom");
                }
            }
        }
        private decimal? _MES_Y_AxisFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_AxisTo
        {
            get { return _MES_Y_AxisTo; }
            set
            {
                if (_MES_Y_AxisTo != value)
                {
                    ReportPropertyChanging("MES_Y_AxisTo");
                    _MES_Y_AxisTo = value;
                    ReportPropertyChanged("MES_Y_AxisTo");
                }
            }
        }
        private decimal? _MES_Y_AxisTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Y_AxisUnit
        {
            get { return _MES_Y_AxisUnit; }
            set
            {
                if (_MES_Y_AxisUnit != value)
                {
                    ReportPropertyChanging("MES_Y_AxisUnit");
                    _MES_Y_AxisUnit = value;
                    ReportPropertyChanged("MES_Y_AxisUnit");
                }
            }
        }
        private string _MES_Y_AxisUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_Dim
        {
            get { return _MES_Y_Dim; }
            set
            {
                if (_MES_Y_Dim != value)
                {
                    ReportPropertyChanging("MES_Y_Dim");
                    _MES_Y_Dim = value;
                    ReportPropertyChanged("MES_Y_Dim");
                }
            }
        }
        private decimal? _MES_Y_Dim;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_Y_Color
        {
            get { return _MES_Y_Color; }
            set
            {
                if (_MES_Y_Color != value)
                {
                    ReportPropertyChanging("MES_Y_Color");
                    _MES_Y_Color = value;
                    ReportPropertyChanged("MES_Y_Color");
                }
            }
        }
        private int? _MES_Y_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Z_Axis
        {
            get { return _MES_Z_Axis; }
            set
            {
                if (_MES_Z_Axis != value)
                {
                    ReportPropertyChanging("MES_Z_Axis");
                    _MES_Z_Axis = value;
                    ReportPropertyChanged("MES_Z_Axis");
                }
            }
        }
        private string _MES_Z_Axis;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_StartRef
        {
            get { return _MES_Z_StartRef; }
            set
            {
                if (_MES_Z_StartRef != value)
                {
                    ReportPropertyChanging("MES_Z_StartRef");
                    _MES_Z_StartRef = value;
                    ReportPropertyChanged("MES_Z_StartRef");
                }
            }
        }
        private decimal? _MES_Z_StartRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_EndRef
        {
            get { return _MES_Z_EndRef; }
            set
            {
                if (_MES_Z_EndRef != value)
                {
                    ReportPropertyChanging("MES_Z_EndRef");
                    _MES_Z_EndRef = value;
                    ReportPropertyChanged("MES_Z_EndRef");
                }
            }
        }
        private decimal? _MES_Z_EndRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_AxisFrom
        {
            get { return _MES_Z_AxisFrom; }
            set
            {
                if (_MES_Z_AxisFrom != value)
                {
                    ReportPropertyChanging("MES_Z_AxisFrom");
                    _MES_Z_AxisFrom = value;
                    ReportPropertyChanged("MES_Z_AxisFrom");
                }
            }
        }
        private decimal? _MES_Z_AxisFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_AxisTo
        {
            get { return _MES_Z_AxisTo; }
            set
            {
                if (_MES_Z_AxisTo != value)
                {
                    ReportPropertyChanging("MES_Z_AxisTo");
                    _MES_Z_AxisTo = value;
                    ReportPropertyChanged("MES_Z_AxisTo");
                }
            }
        }
        private decimal? _MES_Z_AxisTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Z_AxisUnit
        {
            get { return _MES_Z_AxisUnit; }
            set
            {
                if (_MES_Z_AxisUnit != value)
                {
                    ReportPropertyChanging("MES_Z_AxisUnit");
                    _MES_Z_AxisUnit = value;
                    ReportPropertyChanged("MES_Z_AxisUnit");
                }
            }
        }
        private string _MES_Z_AxisUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_Dim
        {
            get { return _MES_Z_Dim; }
            set
            {
                if (_MES_Z_Dim != value)
                {
                    ReportPropertyChanging("MES_Z_Dim");
                    _MES_Z_Dim = value;
                    ReportPropertyChanged("MES_Z_Dim");
                }
            }
        }
        private decimal? _MES_Z_Dim;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_Z_Color
        {
            get { return _MES_Z_Color; }
            set
            {
                if (_MES_Z_Color != value)
                {
                    ReportPropertyChanging("MES_Z_Color");
                    _MES_Z_Color = value;
                    ReportPropertyChanged("MES_Z_Color");
                }
            }
        }
        private int? _MES_Z_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_StartPoint
        {
            get { return _MES_StartPoint; }
            set
            {
                if (_MES_StartPoint != value)
                {
                    ReportPropertyChanging("MES_StartPoint");
                    _MES_StartPoint = value;
                    ReportPropertyChanged("MES_StartPoint");
                }
            }
        }
        private string _MES_StartPoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_EndPoint
        {
            get { return _MES_EndPoint; }
            set
            {
                if (_MES_EndPoint != value)
                {
                    ReportPropertyChanging("MES_EndPoint");
                    _MES_EndPoint = value;
                    ReportPropertyChanged("MES_EndPoint");
                }
            }
        }
        private string _MES_EndPoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? MES_Control
        {
            get { return _MES_Control; }
            set
            {
                if (_MES_Control != value)
                {
                    ReportPropertyChanging("MES_Control");
                    _MES_Control = value;
                    ReportPropertyChanged("MES_Control");
                }
            }
        }
        private long? _MES_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Reason
        {
            get { return _MES_Reason; }
            set
            {
                if (_MES_Reason != value)
                {
                    ReportPropertyChanging("MES_Reason");
                    _MES_Reason = value;
                    ReportPropertyChanged("MES_Reason");
                }
            }
        }
        private string _MES_Reason;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_WaterLevel
        {
            get { return _MES_WaterLevel; }
            set
            {
                if (_MES_WaterLevel != value)
                {
                    ReportPropertyChanging("MES_WaterLevel");
                    _MES_WaterLevel = value;
                    ReportPropertyChanged("MES_WaterLevel");
                }
            }
        }
        private decimal? _MES_WaterLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Weather
        {
            get { return _MES_Weather; }
            set
            {
                if (_MES_Weather != value)
                {
                    ReportPropertyChanging("MES_Weather");
                    _MES_Weather = value;
                    ReportPropertyChanged("MES_Weather");
                }
            }
        }
        private string _MES_Weather;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Equipment_REF
        {
            get { return _MES_Equipment_REF; }
            set
            {
                if (_MES_Equipment_REF != value)
                {
                    ReportPropertyChanging("MES_Equipment_REF");
                    _MES_Equipment_REF = value;
                    ReportPropertyChanged("MES_Equipment_REF");
                }
            }
        }
        private Guid? _MES_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_Procedure
        {
            get { return _MES_Procedure; }
            set
            {
                if (_MES_Procedure != value)
                {
                    ReportPropertyChanging("MES_Procedure");
                    _MES_Procedure = value;
                    ReportPropertyChanged("MES_Procedure");
                }
            }
        }
        private int? _MES_Procedure;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_SlowDownDuration
        {
            get { return _MES_SlowDownDuration; }
            set
            {
                if (_MES_SlowDownDuration != value)
                {
                    ReportPropertyChanging("MES_SlowDownDuration");
                    _MES_SlowDownDuration = value;
                    ReportPropertyChanged("MES_SlowDownDuration");
                }
            }
        }
        private DateTime? _MES_SlowDownDuration;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_TestValue
        {
            get { return _MES_TestValue; }
            set
            {
                if (_MES_TestValue != value)
                {
                    ReportPropertyChanging("MES_TestValue");
                    _MES_TestValue = value;
                    ReportPropertyChanged("MES_TestValue");
                }
            }
        }
        private decimal? _MES_TestValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TestDuration
        {
            get { return _MES_TestDuration; }
            set
            {
                if (_MES_TestDuration != value)
                {
                    ReportPropertyChanging("MES_TestDuration");
                    _MES_TestDuration = value;
                    ReportPropertyChanged("MES_TestDuration");
                }
            }
        }
        private DateTime? _MES_TestDuration;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_AllowedLoss
        {
            get { return _MES_AllowedLoss; }
            set
            {
                if (_MES_AllowedLoss != value)
                {
                    ReportPropertyChanging("MES_AllowedLoss");
                    _MES_AllowedLoss = value;
                    ReportPropertyChanged("MES_AllowedLoss");
                }
            }
        }
        private decimal? _MES_AllowedLoss;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_MinAllowed
        {
            get { return _MES_MinAllowed; }
            set
            {
                if (_MES_MinAllowed != value)
                {
                    ReportPropertyChanging("MES_MinAllowed");
                    _MES_MinAllowed = value;
                    ReportPropertyChanged("MES_MinAllowed");
                }
            }
        }
        private decimal? _MES_MinAllowed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeStart
        {
            get { return _MES_TimeStart; }
            set
            {
                if (_MES_TimeStart != value)
                {
                    ReportPropertyChanging("MES_TimeStart");
                    _MES_TimeStart = value;
                    ReportPropertyChanged("MES_TimeStart");
                }
            }
        }
        private DateTime? _MES_TimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeSlowDown
        {
            get { return _MES_TimeSlowDown; }
            set
            {
                if (_MES_TimeSlowDown != value)
                {
                    ReportPropertyChanging("MES_TimeSlowDown");
                    _MES_TimeSlowDown = value;
                    ReportPropertyChanged("MES_TimeSlowDown");
                }
            }
        }
        private DateTime? _MES_TimeSlowDown;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeTestStart
        {
            get { return _MES_TimeTestStart; }
            set
            {
                if (_MES_TimeTestStart != value)
                {
                    ReportPropertyChanging("MES_TimeTestStart");
                    _MES_TimeTestStart = value;
                    ReportPropertyChanged("MES_TimeTestStart");
                }
            }
        }
        private DateTime? _MES_TimeTestStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeTestEnd
        {
            get { return _MES_TimeTestEnd; }
            set
            {
                if (_MES_TimeTestEnd != value)
                {
                    ReportPropertyChanging("MES_TimeTestEnd");
                    _MES_TimeTestEnd = value;
                    ReportPropertyChanged("MES_TimeTestEnd");
                }
            }
        }
        private DateTime? _MES_TimeTestEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeEnd
        {
            get { return _MES_TimeEnd; }
            set
            {
                if (_MES_TimeEnd != value)
                {
                    ReportPropertyChanging("MES_TimeEnd");
                    _MES_TimeEnd = value;
                    ReportPropertyChanged("MES_TimeEnd");
                }
            }
        }
        private DateTime? _MES_TimeEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Precision
        {
            get { return _MES_Precision; }
            set
            {
                if (_MES_Precision != value)
                {
                    ReportPropertyChanging("MES_Precision");
                    _MES_Precision = value;
                    ReportPropertyChanged("MES_Precision");
                }
            }
        }
        private decimal? _MES_Precision;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MES_GelActive
        {
            get { return _MES_GelActive; }
            set
            {
                if (_MES_GelActive != value)
                {
                    ReportPropertyChanging("MES_GelActive");
                    _MES_GelActive = value;
                    ReportPropertyChanged("MES_GelActive");
                }
            }
        }
        private bool? _MES_GelActive;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_GelAmount
        {
            get { return _MES_GelAmount; }
            set
            {
                if (_MES_GelAmount != value)
                {
                    ReportPropertyChanging("MES_GelAmount");
                    _MES_GelAmount = value;
                    ReportPropertyChanged("MES_GelAmount");
                }
            }
        }
        private decimal? _MES_GelAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Point_REF
        {
            get { return _MES_Point_REF; }
            set
            {
                if (_MES_Point_REF != value)
                {
                    ReportPropertyChanging("MES_Point_REF");
                    _MES_Point_REF = value;
                    ReportPropertyChanged("MES_Point_REF");
                }
            }
        }
        private Guid? _MES_Point_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Quality
        {
            get { return _MES_Quality; }
            set
            {
                if (_MES_Quality != value)
                {
                    ReportPropertyChanging("MES_Quality");
                    _MES_Quality = value;
                    ReportPropertyChanged("MES_Quality");
                }
            }
        }
        private string _MES_Quality;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_TxtValues
        {
            get { return _MES_TxtValues; }
            set
            {
                if (_MES_TxtValues != value)
                {
                    ReportPropertyChanging("MES_TxtValues");
                    _MES_TxtValues = value;
                    ReportPropertyChanged("MES_TxtValues");
                }
            }
        }
        private string _MES_TxtValues;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_CorrectionValue
        {
            get { return _MES_CorrectionValue; }
            set
            {
                if (_MES_CorrectionValue != value)
                {
                    ReportPropertyChanging("MES_CorrectionValue");
                    _MES_CorrectionValue = value;
                    ReportPropertyChanged("MES_CorrectionValue");
                }
            }
        }
        private decimal? _MES_CorrectionValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Memo
        {
            get { return _MES_Memo; }
            set
            {
                if (_MES_Memo != value)
                {
                    ReportPropertyChanging("MES_Memo");
                    _MES_Memo = value;
                    ReportPropertyChanged("MES_Memo");
                }
            }
        }
        private string _MES_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_SortOrder
        {
            get { return _MES_SortOrder; }
            set
            {
                if (_MES_SortOrder != value)
                {
                    ReportPropertyChanging("MES_SortOrder");
                    _MES_SortOrder = value;
                    ReportPropertyChanged("MES_SortOrder");
                }
            }
        }
        private int? _MES_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_SysData
        {
            get { return _MES_SysData; }
            set
            {
                if (_MES_SysData != value)
                {
                    ReportPropertyChanging("MES_SysData");
                    _MES_SysData = value;
                    ReportPropertyChanged("MES_SysData");
                }
            }
        }
        private decimal? _MES_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_Deleted
        {
            get { return _MES_Deleted; }
            set
            {
                if (_MES_Deleted != value)
                {
                    ReportPropertyChanging("MES_Deleted");
                    _MES_Deleted = value;
                    ReportPropertyChanged("MES_Deleted");
                }
            }
        }
        private DateTime? _MES_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeStamp
        {
            get { return _MES_TimeStamp; }
            set
            {
                if (_MES_TimeStamp != value)
                {
                    ReportPropertyChanging("MES_TimeStamp");
                    _MES_TimeStamp = value;
                    ReportPropertyChanged("MES_TimeStamp");
                }
            }
        }
        private DateTime? _MES_TimeStamp;
    }
}
