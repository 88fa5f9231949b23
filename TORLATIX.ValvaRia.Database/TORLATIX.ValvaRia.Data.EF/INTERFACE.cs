// Generated from the INTERFACE table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>INTERFACE row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "INTERFACE")]
    [Serializable]
    public partial class INTERFACE : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid INT_PK
        {
            get { return _INT_PK; }
            set
            {
                if (_INT_PK != value)
                {
                    ReportPropertyChanging("INT_PK");
                    _INT_PK = value;
                    ReportPropertyChanged("INT_PK");
                }
            }
        }
        private Guid _INT_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INT_Key
        {
            get { return _INT_Key; }
            set
            {
                if (_INT_Key != value)
                {
                    ReportPropertyChanging("INT_Key");
                    _INT_Key = value;
                    ReportPropertyChanged("INT_Key");
                }
            }
        }
        private string _INT_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INT_Type
        {
            get { return _INT_Type; }
            set
            {
                if (_INT_Type != value)
                {
                    ReportPropertyChanging("INT_Type");
                    _INT_Type = value;
                    ReportPropertyChanged("INT_Type");
                }
            }
        }
        private string _INT_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INT_Description
        {
            get { return _INT_Description; }
            set
            {
                if (_INT_Description != value)
                {
                    ReportPropertyChanging("INT_Description");
                    _INT_Description = value;
                    ReportPropertyChanged("INT_Description");
                }
            }
        }
        private string _INT_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INT_SortOrder
        {
            get { return _INT_SortOrder; }
            set
            {
                if (_INT_SortOrder != value)
                {
                    ReportPropertyChanging("INT_SortOrder");
                    _INT_SortOrder = value;
                    ReportPropertyChanged("INT_SortOrder");
                }
            }
        }
        private int? _INT_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INT_SysData
        {
            get { return _INT_SysData; }
            set
            {
                if (_INT_SysData != value)
                {
                    ReportPropertyChanging("INT_SysData");
                    _INT_SysData = value;
                    ReportPropertyChanged("INT_SysData");
                }
            }
        }
        private decimal? _INT_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INT_Deleted
        {
            get { return _INT_Deleted; }
            set
            {
                if (_INT_Deleted != value)
                {
                    ReportPropertyChanging("INT_Deleted");
                    _INT_Deleted = value;
                    ReportPropertyChanged("INT_Deleted");
                }
            }
        }
        private DateTime? _INT_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INT_TimeStamp
        {
            get { return _INT_TimeStamp; }
            set
            {
                if (_INT_TimeStamp != value)
                {
                    ReportPropertyChanging("INT_TimeStamp");
                    _INT_TimeStamp = value;
                    ReportPropertyChanged("INT_TimeStamp");
                }
            }
        }
        private DateTime? _INT_TimeStamp;
    }
}
