// Generated from the JOBREPORT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBREPORT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBREPORT")]
    [Serializable]
    public partial class JOBREPORT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JR_PK
        {
            get { return _JR_PK; }
            set
            {
                if (_JR_PK != value)
                {
                    ReportPropertyChanging("JR_PK");
                    _JR_PK = value;
                    ReportPropertyChanged("JR_PK");
                }
            }
        }
        private Guid _JR_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JR_Job_FK
        {
            get { return _JR_Job_FK; }
            set
            {
                if (_JR_Job_FK != value)
                {
                    ReportPropertyChanging("JR_Job_FK");
                    _JR_Job_FK = value;
                    ReportPropertyChanged("JR_Job_FK");
                }
            }
        }
        private Guid _JR_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_JobVariant_REF
        {
            get { return _JR_JobVariant_REF; }
            set
            {
                if (_JR_JobVariant_REF != value)
                {
                    ReportPropertyChanging("JR_JobVariant_REF");
                    _JR_JobVariant_REF = value;
                    ReportPropertyChanged("JR_JobVariant_REF");
                }
            }
        }
        private Guid? _JR_JobVariant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_Customer_REF
        {
            get { return _JR_Customer_REF; }
            set
            {
                if (_JR_Customer_REF != value)
                {
                    ReportPropertyChanging("JR_Customer_REF");
                    _JR_Customer_REF = value;
                    ReportPropertyChanged("JR_Customer_REF");
                }
            }
        }
        private Guid? _JR_Customer_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_CopyTo1_REF
        {
            get { return _JR_CopyTo1_REF; }
            set
            {
                if (_JR_CopyTo1_REF != value)
                {
                    ReportPropertyChanging("JR_CopyTo1_REF");
                    _JR_CopyTo1_REF = value;
                    ReportPropertyChanged("JR_CopyTo1_REF");
                }
            }
        }
        private Guid? _JR_CopyTo1_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_CopyTo2_REF
        {
            get { return _JR_CopyTo2_REF; }
            set
            {
                if (_JR_CopyTo2_REF != value)
                {
                    ReportPropertyChanging("JR_CopyTo2_REF");
                    _JR_CopyTo2_REF = value;
                    ReportPropertyChanged("JR_CopyTo2_REF");
                }
            }
        }
        private Guid? _JR_CopyTo2_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Key
        {
            get { return _JR_Key; }
            set
            {
                if (_JR_Key != value)
                {
                    ReportPropertyChanging("JR_Key");
                    _JR_Key = value;
                    ReportPropertyChanged("JR_Key");
                }
            }
        }
        private string _JR_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Type
        {
            get { return _JR_Type; }
            set
            {
                if (_JR_Type != value)
                {
                    ReportPropertyChanging("JR_Type");
                    _JR_Type = value;
                    ReportPropertyChanged("JR_Type");
                }
            }
        }
        private string _JR_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Number
        {
            get { return _JR_Number; }
            set
            {
                if (_JR_Number != value)
                {
                    ReportPropertyChanging("JR_Number");
                    _JR_Number = value;
                    ReportPropertyChanged("JR_Number");
                }
            }
        }
        private string _JR_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Description
        {
            get { return _JR_Description; }
            set
            {
                if (_JR_Description != value)
                {
                    ReportPropertyChanging("JR_Description");
                    _JR_Description = value;
                    ReportPropertyChanged("JR_Description");
                }
            }
        }
        private string _JR_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_Date
        {
            get { return _JR_Date; }
            set
            {
                if (_JR_Date != value)
                {
                    ReportPropertyChanging("JR_Date");
                    _JR_Date = value;
                    ReportPropertyChanged("JR_Date");
                }
            }
        }
        private DateTime? _JR_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_ExecutionDate
        {
            get { return _JR_ExecutionDate; }
            set
            {
                if (_JR_ExecutionDate != value)
                {
                    ReportPropertyChanging("JR_ExecutionDate");
                    _JR_ExecutionDate = value;
                    ReportPropertyChanged("JR_ExecutionDate");
                }
            }
        }
        private DateTime? _JR_ExecutionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_FinishDate
        {
            get { return _JR_FinishDate; }
            set
            {
                if (_JR_FinishDate != value)
                {
                    ReportPropertyChanging("JR_FinishDate");
                    _JR_FinishDate = value;
                    ReportPropertyChanged("JR_FinishDate");
                }
            }
        }
        private DateTime? _JR_FinishDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_Operator_REF
        {
            get { return _JR_Operator_REF; }
            set
            {
                if (_JR_Operator_REF != value)
                {
                    ReportPropertyChanging("JR_Operator_REF");
                    _JR_Operator_REF = value;
                    ReportPropertyChanged("JR_Operator_REF");
                }
            }
        }
        private Guid? _JR_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_Invoice_REF
        {
            get { return _JR_Invoice_REF; }
            set
            {
                if (_JR_Invoice_REF != value)
                {
                    ReportPropertyChanging("JR_Invoice_REF");
                    _JR_Invoice_REF = value;
                    ReportPropertyChanged("JR_Invoice_REF");
                }
            }
        }
        private Guid? _JR_Invoice_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Visa
        {
            get { return _JR_Visa; }
            set
            {
                if (_JR_Visa != value)
                {
                    ReportPropertyChanging("JR_Visa");
                    _JR_Visa = value;
                    ReportPropertyChanged("JR_Visa");
                }
            }
        }
        private string _JR_Visa;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_VisaDate
        {
            get { return _JR_VisaDate; }
            set
            {
                if (_JR_VisaDate != value)
                {
                    ReportPropertyChanging("JR_VisaDate");
                    _JR_VisaDate = value;
                    ReportPropertyChanged("JR_VisaDate");
                }
            }
        }
        private DateTime? _JR_VisaDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_WorkProcess
        {
            get { return _JR_WorkProcess; }
            set
            {
                if (_JR_WorkProcess != value)
                {
                    ReportPropertyChanging("JR_WorkProcess");
                    _JR_WorkProcess = value;
                    ReportPropertyChanged("JR_WorkProcess");
                }
            }
        }
        private string _JR_WorkProcess;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Weather
        {
            get { return _JR_Weather; }
            set
            {
                if (_JR_Weather != value)
                {
                    ReportPropertyChanging("JR_Weather");
                    _JR_Weather = value;
                    ReportPropertyChanged("JR_Weather");
                }
            }
        }
        private string _JR_Weather;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_TempOutside
        {
            get { return _JR_TempOutside; }
            set
            {
                if (_JR_TempOutside != value)
                {
                    ReportPropertyChanging("JR_TempOutside");
                    _JR_TempOutside = value;
                    ReportPropertyChanged("JR_TempOutside");
                }
            }
        }
        private string _JR_TempOutside;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_TempBuilding
        {
            get { return _JR_TempBuilding; }
            set
            {
                if (_JR_TempBuilding != value)
                {
                    ReportPropertyChanging("JR_TempBuilding");
                    _JR_TempBuilding = value;
                    ReportPropertyChanged("JR_TempBuilding");
                }
            }
        }
        private string _JR_TempBuilding;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JR_NominalDiameter
        {
            get { return _JR_NominalDiameter; }
            set
            {
                if (_JR_NominalDiameter != value)
                {
                    ReportPropertyChanging("JR_NominalDiameter");
                    _JR_NominalDiameter = value;
                    ReportPropertyChanged("JR_NominalDiameter");
                }
            }
        }
        private int? _JR_NominalDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Accessibility
        {
            get { return _JR_Accessibility; }
            set
            {
                if (_JR_Accessibility != value)
                {
                    ReportPropertyChanging("JR_Accessibility");
                    _JR_Accessibility = value;
                    ReportPropertyChanged("JR_Accessibility");
                }
            }
        }
        private string _JR_Accessibility;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_IsWeekend
        {
            get { return _JR_IsWeekend; }
            set
            {
                if (_JR_IsWeekend != value)
                {
                    ReportPropertyChanging("JR_IsWeekend");
                    _JR_IsWeekend = value;
                    ReportPropertyChanged("JR_IsWeekend");
                }
            }
        }
        private bool? _JR_IsWeekend;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_IsHoliday
        {
            get { return _JR_IsHoliday; }
            set
            {
                if (_JR_IsHoliday != value)
                {
                    ReportPropertyChanging("JR_IsHoliday");
                    _JR_IsHoliday = value;
                    ReportPropertyChanged("JR_IsHoliday");
                }
            }
        }
        private bool? _JR_IsHoliday;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_IsCharged
        {
            get { return _JR_IsCharged; }
            set
            {
                if (_JR_IsCharged != value)
                {
                    ReportPropertyChanging("JR_IsCharged");
                    _JR_IsCharged = value;
                    ReportPropertyChanged("JR_IsCharged");
                }
            }
        }
        private bool? _JR_IsCharged;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_JobFinished
        {
            get { return _JR_JobFinished; }
            set
            {
                if (_JR_JobFinished != value)
                {
                    ReportPropertyChanging("JR_JobFinished");
                    _JR_JobFinished = value;
                    ReportPropertyChanged("JR_JobFinished");
                }
            }
        }
        private bool? _JR_JobFinished;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_ChargedDate
        {
            get { return _JR_ChargedDate; }
            set
            {
                if (_JR_ChargedDate != value)
                {
                    ReportPropertyChanging("JR_ChargedDate");
                    _JR_ChargedDate = value;
                    ReportPropertyChanged("JR_ChargedDate");
                }
            }
        }
        private DateTime? _JR_ChargedDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_OnCallService
        {
            get { return _JR_OnCallService; }
            set
            {
                if (_JR_OnCallService != value)
                {
                    ReportPropertyChanging("JR_OnCallService");
                    _JR_OnCallService = value;
                    ReportPropertyChanged("JR_OnCallService");
                }
            }
        }
        private bool? _JR_OnCallService;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JR_Control
        {
            get { return _JR_Control; }
            set
            {
                if (_JR_Control != value)
                {
                    ReportPropertyChanging("JR_Control");
                    _JR_Control = value;
                    ReportPropertyChanged("JR_Control");
                }
            }
        }
        private long? _JR_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Memo
        {
            get { return _JR_Memo; }
            set
            {
                if (_JR_Memo != value)
                {
                    ReportPropertyChanging("JR_Memo");
                    _JR_Memo = value;
                    ReportPropertyChanged("JR_Memo");
                }
            }
        }
        private string _JR_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_GAEBStatus
        {
            get { return _JR_GAEBStatus; }
            set
            {
                if (_JR_GAEBStatus != value)
                {
                    ReportPropertyChanging("JR_GAEBStatus");
                    _JR_GAEBStatus = value;
                    ReportPropertyChanged("JR_GAEBStatus");
                }
            }
        }
        private string _JR_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_MERGEStatus
        {
            get { return _JR_MERGEStatus; }
            set
            {
                if (_JR_MERGEStatus != value)
                {
                    ReportPropertyChanging("JR_MERGEStatus");
                    _JR_MERGEStatus = value;
                    ReportPropertyChanged("JR_MERGEStatus");
                }
            }
        }
        private string _JR_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_WORKStatus
        {
            get { return _JR_WORKStatus; }
            set
            {
                if (_JR_WORKStatus != value)
                {
                    ReportPropertyChanging("JR_WORKStatus");
                    _JR_WORKStatus = value;
                    ReportPropertyChanged("JR_WORKStatus");
                }
            }
        }
        private string _JR_WORKStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JR_SortOrder
        {
            get { return _JR_SortOrder; }
            set
            {
                if (_JR_SortOrder != value)
                {
                    ReportPropertyChanging("JR_SortOrder");
                    _JR_SortOrder = value;
                    ReportPropertyChanged("JR_SortOrder");
                }
            }
        }
        private int? _JR_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JR_SysData
        {
            get { return _JR_SysData; }
            set
            {
                if (_JR_SysData != value)
                {
                    ReportPropertyChanging("JR_SysData");
                    _JR_SysData = value;
                    ReportPropertyChanged("JR_SysData");
                }
            }
        }
        private decimal? _JR_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_Deleted
        {
            get { return _JR_Deleted; }
            set
            {
                if (_JR_Deleted != value)
                {
                    ReportPropertyChanging("JR_Deleted");
                    _JR_Deleted = value;
                    ReportPropertyChanged("JR_Deleted");
                }
            }
        }
        private DateTime? _JR_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_TimeStamp
        {
            get { return _JR_TimeStamp; }
            set
            {
                if (_JR_TimeStamp != value)
                {
                    ReportPropertyChanging("JR_TimeStamp");
                    _JR_TimeStamp = value;
                    ReportPropertyChanged("JR_TimeStamp");
                }
            }
        }
        private DateTime? _JR_TimeStamp;
    }
}
