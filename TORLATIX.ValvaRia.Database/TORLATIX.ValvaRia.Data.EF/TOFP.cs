// Generated from the TOFP table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>TOFP row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "TOFP")]
    [Serializable]
    public partial class TOFP : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TP_PK
        {
            get { return _TP_PK; }
            set
            {
                if (_TP_PK != value)
                {
                    ReportPropertyChanging("TP_PK");
                    _TP_PK = value;
                    ReportPropertyChanged("TP_PK");
                }
            }
        }
        private Guid _TP_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TP_FirstTerm
        {
            get { return _TP_FirstTerm; }
            set
            {
                if (_TP_FirstTerm != value)
                {
                    ReportPropertyChanging("TP_FirstTerm");
                    _TP_FirstTerm = value;
                    ReportPropertyChanged("TP_FirstTerm");
                }
            }
        }
        private int? _TP_FirstTerm;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public decimal TP_FirstDiscount
        {
            get { return _TP_FirstDiscount; }
            set
            {
                if (_TP_FirstDiscount != value)
                {
                    ReportPropertyChanging("TP_FirstDiscount");
                    _TP_FirstDiscount = value;
                    ReportPropertyChanged("TP_FirstDiscount");
                }
            }
        }
        private decimal _TP_FirstDiscount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TP_FirstText
        {
            get { return _TP_FirstText; }
            set
            {
                if (_TP_FirstText != value)
                {
                    ReportPropertyChanging("TP_FirstText");
                    _TP_FirstText = value;
                    ReportPropertyChanged("TP_FirstText");
                }
            }
        }
        private string _TP_FirstText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TP_FirstDays
        {
            get { return _TP_FirstDays; }
            set
            {
                if (_TP_FirstDays != value)
                {
                    ReportPropertyChanging("TP_FirstDays");
                    _TP_FirstDays = value;
                    ReportPropertyChanged("TP_FirstDays");
                }
            }
        }
        private string _TP_FirstDays;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TP_2ndTerm
        {
            get { return _TP_2ndTerm; }
            set
            {
                if (_TP_2ndTerm != value)
                {
                    ReportPropertyChanging("TP_2ndTerm");
                    _TP_2ndTerm = value;
                    ReportPropertyChanged("TP_2ndTerm");
                }
            }
        }
        private int? _TP_2ndTerm;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TP_2ndDiscount
        {
            get { return _TP_2ndDiscount; }
            set
            {
                if (_TP_2ndDiscount != value)
                {
                    ReportPropertyChanging("TP_2ndDiscount");
                    _TP_2ndDiscount = value;
                    ReportPropertyChanged("TP_2ndDiscount");
                }
            }
        }
        private decimal? _TP_2ndDiscount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TP_2ndText
        {
            get { return _TP_2ndText; }
            set
            {
                if (_TP_2ndText != value)
                {
                    ReportPropertyChanging("TP_2ndText");
                    _TP_2ndText = value;
                    ReportPropertyChanged("TP_2ndText");
                }
            }
        }
        private string _TP_2ndText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TP_2ndDays
        {
            get { return _TP_2ndDays; }
            set
            {
                if (_TP_2ndDays != value)
                {
                    ReportPropertyChanging("TP_2ndDays");
                    _TP_2ndDays = value;
                    ReportPropertyChanged("TP_2ndDays");
                }
            }
        }
        private string _TP_2ndDays;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TP_SortOrder
        {
            get { return _TP_SortOrder; }
            set
            {
                if (_TP_SortOrder != value)
                {
                    ReportPropertyChanging("TP_SortOrder");
                    _TP_SortOrder = value;
                    ReportPropertyChanged("TP_SortOrder");
                }
            }
        }
        private int? _TP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TP_SysData
        {
            get { return _TP_SysData; }
            set
            {
                if (_TP_SysData != value)
                {
                    ReportPropertyChanging("TP_SysData");
                    _TP_SysData = value;
                    ReportPropertyChanged("TP_SysData");
                }
            }
        }
        private decimal? _TP_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TP_Deleted
        {
            get { return _TP_Deleted; }
            set
            {
                if (_TP_Deleted != value)
                {
                    ReportPropertyChanging("TP_Deleted");
                    _TP_Deleted = value;
                    ReportPropertyChanged("TP_Deleted");
                }
            }
        }
        private DateTime? _TP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TP_TimeStamp
        {
            get { return _TP_TimeStamp; }
            set
            {
                if (_TP_TimeStamp != value)
                {
                    ReportPropertyChanging("TP_TimeStamp");
                    _TP_TimeStamp = value;
                    ReportPropertyChanged("TP_TimeStamp");
                }
            }
        }
        private DateTime? _TP_TimeStamp;
    }
}
