// Generated from the WORKPROC table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WORKPROC row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WORKPROC")]
    [Serializable]
    public partial class WORKPROC : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WP_PK
        {
            get { return _WP_PK; }
            set
            {
                if (_WP_PK != value)
                {
                    ReportPropertyChanging("WP_PK");
                    _WP_PK = value;
                    ReportPropertyChanged("WP_PK");
                }
            }
        }
        private Guid _WP_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WP_Key
        {
            get { return _WP_Key; }
            set
            {
                if (_WP_Key != value)
                {
                    ReportPropertyChanging("WP_Key");
                    _WP_Key = value;
                    ReportPropertyChanged("WP_Key");
                }
            }
        }
        private string _WP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? WP_Number
        {
            get { return _WP_Number; }
            set
            {
                if (_WP_Number != value)
                {
                    ReportPropertyChanging("WP_Number");
                    _WP_Number = value;
                    ReportPropertyChanged("WP_Number");
                }
            }
        }
        private long? _WP_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WP_Description
        {
            get { return _WP_Description; }
            set
            {
                if (_WP_Description != value)
                {
                    ReportPropertyChanging("WP_Description");
                    _WP_Description = value;
                    ReportPropertyChanged("WP_Description");
                }
            }
        }
        private string _WP_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WP_Template_REF
        {
            get { return _WP_Template_REF; }
            set
            {
                if (_WP_Template_REF != value)
                {
                    ReportPropertyChanging("WP_Template_REF");
                    _WP_Template_REF = value;
                    ReportPropertyChanged("WP_Template_REF");
                }
            }
        }
        private Guid? _WP_Template_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WP_SortOrder
        {
            get { return _WP_SortOrder; }
            set
            {
                if (_WP_SortOrder != value)
                {
                    ReportPropertyChanging("WP_SortOrder");
                    _WP_SortOrder = value;
                    ReportPropertyChanged("WP_SortOrder");
                }
            }
        }
        private int? _WP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? WP_SysData
        {
            get { return _WP_SysData; }
            set
            {
                if (_WP_SysData != value)
                {
                    ReportPropertyChanging("WP_SysData");
                    _WP_SysData = value;
                    ReportPropertyChanged("WP_SysData");
                }
            }
        }
        private decimal? _WP_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WP_Deleted
        {
            get { return _WP_Deleted; }
            set
            {
                if (_WP_Deleted != value)
                {
                    ReportPropertyChanging("WP_Deleted");
                    _WP_Deleted = value;
                    ReportPropertyChanged("WP_Deleted");
                }
            }
        }
        private DateTime? _WP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WP_TimeStamp
        {
            get { return _WP_TimeStamp; }
            set
            {
                if (_WP_TimeStamp != value)
                {
                    ReportPropertyChanging("WP_TimeStamp");
                    _WP_TimeStamp = value;
                    ReportPropertyChanged("WP_TimeStamp");
                }
            }
        }
        private DateTime? _WP_TimeStamp;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WP_Color
        {
            get { return _WP_Color; }
            set
            {
                if (_WP_Color != value)
                {
                    ReportPropertyChanging("WP_Color");
                    _WP_Color = value;
                    ReportPropertyChanged("WP_Color");
                }
            }
        }
        private int? _WP_Color;
    }
}
