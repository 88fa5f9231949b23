// Generated from the EQSENS table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQSENS row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQSENS")]
    [Serializable]
    public partial class EQSENS : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid ES_PK
        {
            get { return _ES_PK; }
            set
            {
                if (_ES_PK != value)
                {
                    ReportPropertyChanging("ES_PK");
                    _ES_PK = value;
                    ReportPropertyChanged("ES_PK");
                }
            }
        }
        private Guid _ES_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid ES_Equipment_FK
        {
            get { return _ES_Equipment_FK; }
            set
            {
                if (_ES_Equipment_FK != value)
                {
                    ReportPropertyChanging("ES_Equipment_FK");
                    _ES_Equipment_FK = value;
                    ReportPropertyChanged("ES_Equipment_FK");
                }
            }
        }
        private Guid _ES_Equipment_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ES_Key
        {
            get { return _ES_Key; }
            set
            {
                if (_ES_Key != value)
                {
                    ReportPropertyChanging("ES_Key");
                    _ES_Key = value;
                    ReportPropertyChanged("ES_Key");
                }
            }
        }
        private string _ES_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ES_Type
        {
            get { return _ES_Type; }
            set
            {
                if (_ES_Type != value)
                {
                    ReportPropertyChanging("ES_Type");
                    _ES_Type = value;
                    ReportPropertyChanged("ES_Type");
                }
            }
        }
        private string _ES_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ES_Description
        {
            get { return _ES_Description; }
            set
            {
                if (_ES_Description != value)
                {
                    ReportPropertyChanging("ES_Description");
                    _ES_Description = value;
                    ReportPropertyChanged("ES_Description");
                }
            }
        }
        private string _ES_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? ES_Sensor
        {
            get { return _ES_Sensor; }
            set
            {
                if (_ES_Sensor != value)
                {
                    ReportPropertyChanging("ES_Sensor");
                    _ES_Sensor = value;
                    ReportPropertyChanged("ES_Sensor");
                }
            }
        }
        private int? _ES_Sensor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? ES_Range
        {
            get { return _ES_Range; }
            set
            {
                if (_ES_Range != value)
                {
                    ReportPropertyChanging("ES_Range");
                    _ES_Range = value;
                    ReportPropertyChanged("ES_Range");
                }
            }
        }
        private int? _ES_Range;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ES_MaxPressure
        {
            get { return _ES_MaxPressure; }
            set
            {
                if (_ES_MaxPressure != value)
                {
                    ReportPropertyChanging("ES_MaxPressure");
                    _ES_MaxPressure = value;
                    ReportPropertyChanged("ES_MaxPressure");
                }
            }
        }
        private decimal? _ES_MaxPressure;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ES_MinPressure
        {
            get { return _ES_MinPressure; }
            set
            {
                if (_ES_MinPressure != value)
                {
                    ReportPropertyChanging("ES_MinPressure");
                    _ES_MinPressure = value;
                    ReportPropertyChanged("ES_MinPressure");
                }
            }
        }
        private decimal? _ES_MinPressure;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ES_Precision
        {
            get { return _ES_Precision; }
            set
            {
                if (_ES_Precision != value)
                {
                    ReportPropertyChanging("ES_Precision");
                    _ES_Precision = value;
                    ReportPropertyChanged("ES_Precision");
                }
            }
        }
        private decimal? _ES_Precision;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? ES_Immerse
        {
            get { return _ES_Immerse; }
            set
            {
                if (_ES_Immerse != value)
                {
                    ReportPropertyChanging("ES_Immerse");
                    _ES_Immerse = value;
                    ReportPropertyChanged("ES_Immerse");
                }
            }
        }
        private bool? _ES_Immerse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? ES_ManholeImmerse
        {
            get { return _ES_ManholeImmerse; }
            set
            {
                if (_ES_ManholeImmerse != value)
                {
                    ReportPropertyChanging("ES_ManholeImmerse");
                    _ES_ManholeImmerse = value;
                    ReportPropertyChanged("ES_ManholeImmerse");
                }
            }
        }
        private bool? _ES_ManholeImmerse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ES_Memo
        {
            get { return _ES_Memo; }
            set
            {
                if (_ES_Memo != value)
                {
                    ReportPropertyChanging("ES_Memo");
                    _ES_Memo = value;
                    ReportPropertyChanged("ES_Memo");
                }
            }
        }
        private string _ES_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? ES_SortOrder
        {
            get { return _ES_SortOrder; }
            set
            {
                if (_ES_SortOrder != value)
                {
                    ReportPropertyChanging("ES_SortOrder");
                    _ES_SortOrder = value;
                    ReportPropertyChanged("ES_SortOrder");
                }
            }
        }
        private int? _ES_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ES_SysData
        {
            get { return _ES_SysData; }
            set
            {
                if (_ES_SysData != value)
                {
                    ReportPropertyChanging("ES_SysData");
                    _ES_SysData = value;
                    ReportPropertyChanged("ES_SysData");
                }
            }
        }
        private decimal? _ES_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? ES_Deleted
        {
            get { return _ES_Deleted; }
            set
            {
                if (_ES_Deleted != value)
                {
                    ReportPropertyChanging("ES_Deleted");
                    _ES_Deleted = value;
                    ReportPropertyChanged("ES_Deleted");
                }
            }
        }
        private DateTime? _ES_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? ES_TimeStamp
        {
            get { return _ES_TimeStamp; }
            set
            {
                if (_ES_TimeStamp != value)
                {
                    ReportPropertyChanging("ES_TimeStamp");
                    _ES_TimeStamp = value;
                    ReportPropertyChanged("ES_TimeStamp");
                }
            }
        }
        private DateTime? _ES_TimeStamp;
    }
}
