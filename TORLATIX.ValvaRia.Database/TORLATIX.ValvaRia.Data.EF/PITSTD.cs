// Generated from the PITSTD table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PITSTD row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PITSTD")]
    [Serializable]
    public partial class PITSTD : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PS_PK
        {
            get { return _PS_PK; }
            set
            {
                if (_PS_PK != value)
                {
                    ReportPropertyChanging("PS_PK");
                    _PS_PK = value;
                    ReportPropertyChanged("PS_PK");
                }
            }
        }
        private Guid _PS_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PS_Key
        {
            get { return _PS_Key; }
            set
            {
                if (_PS_Key != value)
                {
                    ReportPropertyChanging("PS_Key");
                    _PS_Key = value;
                    ReportPropertyChanged("PS_Key");
                }
            }
        }
        private string _PS_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PS_Description
        {
            get { return _PS_Description; }
            set
            {
                if (_PS_Description != value)
                {
                    ReportPropertyChanging("PS_Description");
                    _PS_Description = value;
                    ReportPropertyChanged("PS_Description");
                }
            }
        }
        private string _PS_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PS_Active
        {
            get { return _PS_Active; }
            set
            {
                if (_PS_Active != value)
                {
                    ReportPropertyChanging("PS_Active");
                    _PS_Active = value;
                    ReportPropertyChanged("PS_Active");
                }
            }
        }
        private bool? _PS_Active;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PS_SortOrder
        {
            get { return _PS_SortOrder; }
            set
            {
                if (_PS_SortOrder != value)
                {
                    ReportPropertyChanging("PS_SortOrder");
                    _PS_SortOrder = value;
                    ReportPropertyChanged("PS_SortOrder");
                }
            }
        }
        private int? _PS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PS_SysData
        {
            get { return _PS_SysData; }
            set
            {
                if (_PS_SysData != value)
                {
                    ReportPropertyChanging("PS_SysData");
                    _PS_SysData = value;
                    ReportPropertyChanged("PS_SysData");
                }
            }
        }
        private decimal? _PS_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PS_Deleted
        {
            get { return _PS_Deleted; }
            set
            {
                if (_PS_Deleted != value)
                {
                    ReportPropertyChanging("PS_Deleted");
                    _PS_Deleted = value;
                    ReportPropertyChanged("PS_Deleted");
                }
            }
        }
        private DateTime? _PS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PS_TimeStamp
        {
            get { return _PS_TimeStamp; }
            set
            {
                if (_PS_TimeStamp != value)
                {
                    ReportPropertyChanging("PS_TimeStamp");
                    _PS_TimeStamp = value;
                    ReportPropertyChanged("PS_TimeStamp");
                }
            }
        }
        private DateTime? _PS_TimeStamp;
    }
}
