// Generated from the NODMP table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODMP row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODMP")]
    [Serializable]
    public partial class NODMP : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MP_PK
        {
            get { return _MP_PK; }
            set
            {
                if (_MP_PK != value)
                {
                    ReportPropertyChanging("MP_PK");
                    _MP_PK = value;
                    ReportPropertyChanged("MP_PK");
                }
            }
        }
        private Guid _MP_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MP_Measurement_FK
        {
            get { return _MP_Measurement_FK; }
            set
            {
                if (_MP_Measurement_FK != value)
                {
                    ReportPropertyChanging("MP_Measurement_FK");
                    _MP_Measurement_FK = value;
                    ReportPropertyChanged("MP_Measurement_FK");
                }
            }
        }
        private Guid _MP_Measurement_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MP_Key
        {
            get { return _MP_Key; }
            set
            {
                if (_MP_Key != value)
                {
                    ReportPropertyChanging("MP_Key");
                    _MP_Key = value;
                    ReportPropertyChanged("MP_Key");
                }
            }
        }
        private string _MP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MP_State
        {
            get { return _MP_State; }
            set
            {
                if (_MP_State != value)
                {
                    ReportPropertyChanging("MP_State");
                    _MP_State = value;
                    ReportPropertyChanged("MP_State");
                }
            }
        }
        private int? _MP_State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_X_Value
        {
            get { return _MP_X_Value; }
            set
            {
                if (_MP_X_Value != value)
                {
                    ReportPropertyChanging("MP_X_Value");
                    _MP_X_Value = value;
                    ReportPropertyChanged("MP_X_Value");
                }
            }
        }
        private decimal? _MP_X_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_X_ValueSmoothed
        {
            get { return _MP_X_ValueSmoothed; }
            set
            {
                if (_MP_X_ValueSmoothed != value)
                {
                    ReportPropertyChanging("MP_X_ValueSmoothed");
                    _MP_X_ValueSmoothed = value;
                    ReportPropertyChanged("MP_X_ValueSmoothed");
                }
            }
        }
        private decimal? _MP_X_ValueSmoothed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_Y_Value
        {
            get { return _MP_Y_Value; }
            set
            {
                if (_MP_Y_Value != value)
                {
                    ReportPropertyChanging("MP_Y_Value");
                    _MP_Y_Value = value;
                    ReportPropertyChanged("MP_Y_Value");
                }
            }
        }
        private decimal? _MP_Y_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_Y_ValueSmoothed
        {
            get { return _MP_Y_ValueSmoothed; }
            set
            {
                if (_MP_Y_ValueSmoothed != value)
                {
                    ReportPropertyChanging("MP_Y_ValueSmoothed");
                    _MP_Y_ValueSmoothed = value;
                    ReportPropertyChanged("MP_Y_ValueSmoothed");
                }
            }
        }
        private decimal? _MP_Y_ValueSmoothed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_Z_Value
        {
            get { return _MP_Z_Value; }
            set
            {
                if (_MP_Z_Value != value)
                {
                    ReportPropertyChanging("MP_Z_Value");
                    _MP_Z_Value = value;
                    ReportPropertyChanged("MP_Z_Value");
                }
            }
        }
        private decimal? _MP_Z_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_Z_ValueSmoothed
        {
            get { return _MP_Z_ValueSmoothed; }
            set
            {
                if (_MP_Z_ValueSmoothed != value)
                {
                    ReportPropertyChanging("MP_Z_ValueSmoothed");
                    _MP_Z_ValueSmoothed = value;
                    ReportPropertyChanged("MP_Z_ValueSmoothed");
                }
            }
        }
        private decimal? _MP_Z_ValueSmoothed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_AddedValue
        {
            get { return _MP_AddedValue; }
            set
            {
                if (_MP_AddedValue != value)
                {
                    ReportPropertyChanging("MP_AddedValue");
                    _MP_AddedValue = value;
                    ReportPropertyChanged("MP_AddedValue");
                }
            }
        }
        private decimal? _MP_AddedValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_GelCounter
        {
            get { return _MP_GelCounter; }
            set
            {
                if (_MP_GelCounter != value)
                {
                    ReportPropertyChanging("MP_GelCounter");
                    _MP_GelCounter = value;
                    ReportPropertyChanged("MP_GelCounter");
                }
            }
        }
        private decimal? _MP_GelCounter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MP_SortOrder
        {
            get { return _MP_SortOrder; }
            set
            {
                if (_MP_SortOrder != value)
                {
                    ReportPropertyChanging("MP_SortOrder");
                    _MP_SortOrder = value;
                    ReportPropertyChanged("MP_SortOrder");
                }
            }
        }
        private int? _MP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MP_SysData
        {
            get { return _MP_SysData; }
            set
            {
                if (_MP_SysData != value)
                {
                    ReportPropertyChanging("MP_SysData");
                    _MP_SysData = value;
                    ReportPropertyChanged("MP_SysData");
                }
            }
        }
        private decimal? _MP_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MP_Deleted
        {
            get { return _MP_Deleted; }
            set
            {
                if (_MP_Deleted != value)
                {
                    ReportPropertyChanging("MP_Deleted");
                    _MP_Deleted = value;
                    ReportPropertyChanged("MP_Deleted");
                }
            }
        }
        private DateTime? _MP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MP_TimeStamp
        {
            get { return _MP_TimeStamp; }
            set
            {
                if (_MP_TimeStamp != value)
                {
                    ReportPropertyChanging("MP_TimeStamp");
                    _MP_TimeStamp = value;
                    ReportPropertyChanged("MP_TimeStamp");
                }
            }
        }
        private DateTime? _MP_TimeStamp;
    }
}
