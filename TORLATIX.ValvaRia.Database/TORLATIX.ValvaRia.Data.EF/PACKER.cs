// Generated from the PACKER table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PACKER row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PACKER")]
    [Serializable]
    public partial class PACKER : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PAC_PK
        {
            get { return _PAC_PK; }
            set
            {
                if (_PAC_PK != value)
                {
                    ReportPropertyChanging("PAC_PK");
                    _PAC_PK = value;
                    ReportPropertyChanged("PAC_PK");
                }
            }
        }
        private Guid _PAC_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PAC_Manufacturer_FK
        {
            get { return _PAC_Manufacturer_FK; }
            set
            {
                if (_PAC_Manufacturer_FK != value)
                {
                    ReportPropertyChanging("PAC_Manufacturer_FK");
                    _PAC_Manufacturer_FK = value;
                    ReportPropertyChanged("PAC_Manufacturer_FK");
                }
            }
        }
        private Guid _PAC_Manufacturer_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PAC_Key
        {
            get { return _PAC_Key; }
            set
            {
                if (_PAC_Key != value)
                {
                    ReportPropertyChanging("PAC_Key");
                    _PAC_Key = value;
                    ReportPropertyChanged("PAC_Key");
                }
            }
        }
        private string _PAC_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PAC_Description
        {
            get { return _PAC_Description; }
            set
            {
                if (_PAC_Description != value)
                {
                    ReportPropertyChanging("PAC_Description");
                    _PAC_Description = value;
                    ReportPropertyChanged("PAC_Description");
                }
            }
        }
        private string _PAC_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PAC_Length
        {
            get { return _PAC_Length; }
            set
            {
                if (_PAC_Length != value)
                {
                    ReportPropertyChanging("PAC_Length");
                    _PAC_Length = value;
                    ReportPropertyChanged("PAC_Length");
                }
            }
        }
        private decimal? _PAC_Length;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PAC_OuterDiameter
        {
            get { return _PAC_OuterDiameter; }
            set
            {
                if (_PAC_OuterDiameter != value)
                {
                    ReportPropertyChanging("PAC_OuterDiameter");
                    _PAC_OuterDiameter = value;
                    ReportPropertyChanged("PAC_OuterDiameter");
                }
            }
        }
        private decimal? _PAC_OuterDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PAC_InnerDiameter
        {
            get { return _PAC_InnerDiameter; }
            set
            {
                if (_PAC_InnerDiameter != value)
                {
                    ReportPropertyChanging("PAC_InnerDiameter");
                    _PAC_InnerDiameter = value;
                    ReportPropertyChanged("PAC_InnerDiameter");
                }
            }
        }
        private decimal? _PAC_InnerDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PAC_SortOrder
        {
            get { return _PAC_SortOrder; }
            set
            {
                if (_PAC_SortOrder != value)
                {
                    ReportPropertyChanging("PAC_SortOrder");
                    _PAC_SortOrder = value;
                    ReportPropertyChanged("PAC_SortOrder");
                }
            }
        }
        private int? _PAC_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PAC_SysData
        {
            get { return _PAC_SysData; }
            set
            {
                if (_PAC_SysData != value)
                {
                    ReportPropertyChanging("PAC_SysData");
                    _PAC_SysData = value;
                    ReportPropertyChanged("PAC_SysData");
                }
            }
        }
        private decimal? _PAC_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PAC_Deleted
        {
            get { return _PAC_Deleted; }
            set
            {
                if (_PAC_Deleted != value)
                {
                    ReportPropertyChanging("PAC_Deleted");
                    _PAC_Deleted = value;
                    ReportPropertyChanged("PAC_Deleted");
                }
            }
        }
        private DateTime? _PAC_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PAC_TimeStamp
        {
            get { return _PAC_TimeStamp; }
            set
            {
                if (_PAC_TimeStamp != value)
                {
                    ReportPropertyChanging("PAC_TimeStamp");
                    _PAC_TimeStamp = value;
                    ReportPropertyChanged("PAC_TimeStamp");
                }
            }
        }
        private DateTime? _PAC_TimeStamp;
    }
}
