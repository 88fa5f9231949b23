// Generated from the TAX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>TAX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "TAX")]
    [Serializable]
    public partial class TAX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TX_PK
        {
            get { return _TX_PK; }
            set
            {
                if (_TX_PK != value)
                {
                    ReportPropertyChanging("TX_PK");
                    _TX_PK = value;
                    ReportPropertyChanged("TX_PK");
                }
            }
        }
        private Guid _TX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Key
        {
            get { return _TX_Key; }
            set
            {
                if (_TX_Key != value)
                {
                    ReportPropertyChanging("TX_Key");
                    _TX_Key = value;
                    ReportPropertyChanged("TX_Key");
                }
            }
        }
        private string _TX_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Type
        {
            get { return _TX_Type; }
            set
            {
                if (_TX_Type != value)
                {
                    ReportPropertyChanging("TX_Type");
                    _TX_Type = value;
                    ReportPropertyChanged("TX_Type");
                }
            }
        }
        private string _TX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Description1
        {
            get { return _TX_Description1; }
            set
            {
                if (_TX_Description1 != value)
                {
                    ReportPropertyChanging("TX_Description1");
                    _TX_Description1 = value;
                    ReportPropertyChanged("TX_Description1");
                }
            }
        }
        private string _TX_Description1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Description2
        {
            get { return _TX_Description2; }
            set
            {
                if (_TX_Description2 != value)
                {
                    ReportPropertyChanging("TX_Description2");
                    _TX_Description2 = value;
                    ReportPropertyChanged("TX_Description2");
                }
            }
        }
        private string _TX_Description2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_Percentage1
        {
            get { return _TX_Percentage1; }
            set
            {
                if (_TX_Percentage1 != value)
                {
                    ReportPropertyChanging("TX_Percentage1");
                    _TX_Percentage1 = value;
                    ReportPropertyChanged("TX_Percentage1");
                }
            }
        }
        private decimal? _TX_Percentage1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_Percentage2
        {
            get { return _TX_Percentage2; }
            set
            {
                if (_TX_Percentage2 != value)
                {
                    ReportPropertyChanging("TX_Percentage2");
                    _TX_Percentage2 = value;
                    ReportPropertyChanged("TX_Percentage2");
                }
            }
        }
        private decimal? _TX_Percentage2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_Value1
        {
            get { return _TX_Value1; }
            set
            {
                if (_TX_Value1 != value)
                {
                    ReportPropertyChanging("TX_Value1");
                    _TX_Value1 = value;
                    ReportPropertyChanged("TX_Value1");
                }
            }
        }
        private decimal? _TX_Value1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_Value2
        {
            get { return _TX_Value2; }
            set
            {
                if (_TX_Value2 != value)
                {
                    ReportPropertyChanging("TX_Value2");
                    _TX_Value2 = value;
                    ReportPropertyChanged("TX_Value2");
                }
            }
        }
        private decimal? _TX_Value2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Position
        {
            get { return _TX_Position; }
            set
            {
                if (_TX_Position != value)
                {
                    ReportPropertyChanging("TX_Position");
                    _TX_Position = value;
                    ReportPropertyChanged("TX_Position");
                }
            }
        }
        private string _TX_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_AccountNo
        {
            get { return _TX_AccountNo; }
            set
            {
                if (_TX_AccountNo != value)
                {
                    ReportPropertyChanging("TX_AccountNo");
                    _TX_AccountNo = value;
                    ReportPropertyChanged("TX_AccountNo");
                }
            }
        }
        private string _TX_AccountNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_TaxNumber
        {
            get { return _TX_TaxNumber; }
            set
            {
                if (_TX_TaxNumber != value)
                {
                    ReportPropertyChanging("TX_TaxNumber");
                    _TX_TaxNumber = value;
                    ReportPropertyChanged("TX_TaxNumber");
                }
            }
        }
        private string _TX_TaxNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? TX_Control
        {
            get { return _TX_Control; }
            set
            {
                if (_TX_Control != value)
                {
                    ReportPropertyChanging("TX_Control");
                    _TX_Control = value;
                    ReportPropertyChanged("TX_Control");
                }
            }
        }
        private long? _TX_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TX_SortOrder
        {
            get { return _TX_SortOrder; }
            set
            {
                if (_TX_SortOrder != value)
                {
                    ReportPropertyChanging("TX_SortOrder");
                    _TX_SortOrder = value;
                    ReportPropertyChanged("TX_SortOrder");
                }
            }
        }
        private int? _TX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_SysData
        {
            get { return _TX_SysData; }
            set
            {
                if (_TX_SysData != value)
                {
                    ReportPropertyChanging("TX_SysData");
                    _TX_SysData = value;
                    ReportPropertyChanged("TX_SysData");
                }
            }
        }
        private decimal? _TX_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TX_Deleted
        {
            get { return _TX_Deleted; }
            set
            {
                if (_TX_Deleted != value)
                {
                    ReportPropertyChanging("TX_Deleted");
                    _TX_Deleted = value;
                    ReportPropertyChanged("TX_Deleted");
                }
            }
        }
        private DateTime? _TX_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TX_TimeStamp
        {
            get { return _TX_TimeStamp; }
            set
            {
                if (_TX_TimeStamp != value)
                {
                    ReportPropertyChanging("TX_TimeStamp");
                    _TX_TimeStamp = value;
                    ReportPropertyChanged("TX_TimeStamp");
                }
            }
        }
        private DateTime? _TX_TimeStamp;
    }
}
