// Generated from the GEOAREAASSET table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>GEOAREAASSET row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "GEOAREAASSET")]
    [Serializable]
    public partial class GEOAREAASSET : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid GEAA_PK
        {
            get { return _GEAA_PK; }
            set
            {
                if (_GEAA_PK != value)
                {
                    ReportPropertyChanging("GEAA_PK");
                    _GEAA_PK = value;
                    ReportPropertyChanged("GEAA_PK");
                }
            }
        }
        private Guid _GEAA_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GEAA_GeoArea_REF
        {
            get { return _GEAA_GeoArea_REF; }
            set
            {
                if (_GEAA_GeoArea_REF != value)
                {
                    ReportPropertyChanging("GEAA_GeoArea_REF");
                    _GEAA_GeoArea_REF = value;
                    ReportPropertyChanged("GEAA_GeoArea_REF");
                }
            }
        }
        private Guid? _GEAA_GeoArea_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GEAA_Asset_REF
        {
            get { return _GEAA_Asset_REF; }
            set
            {
                if (_GEAA_Asset_REF != value)
                {
                    ReportPropertyChanging("GEAA_Asset_REF");
                    _GEAA_Asset_REF = value;
                    ReportPropertyChanged("GEAA_Asset_REF");
                }
            }
        }
        private Guid? _GEAA_Asset_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEAA_AssetType
        {
            get { return _GEAA_AssetType; }
            set
            {
                if (_GEAA_AssetType != value)
                {
                    ReportPropertyChanging("GEAA_AssetType");
                    _GEAA_AssetType = value;
                    ReportPropertyChanged("GEAA_AssetType");
                }
            }
        }
        private string _GEAA_AssetType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GEAA_ReasonNotCleared
        {
            get { return _GEAA_ReasonNotCleared; }
            set
            {
                if (_GEAA_ReasonNotCleared != value)
                {
                    ReportPropertyChanging("GEAA_ReasonNotCleared");
                    _GEAA_ReasonNotCleared = value;
                    ReportPropertyChanged("GEAA_ReasonNotCleared");
                }
            }
        }
        private string _GEAA_ReasonNotCleared;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GEAA_SortOrder
        {
            get { return _GEAA_SortOrder; }
            set
            {
                if (_GEAA_SortOrder != value)
                {
                    ReportPropertyChanging("GEAA_SortOrder");
                    _GEAA_SortOrder = value;
                    ReportPropertyChanged("GEAA_SortOrder");
                }
            }
        }
        private int? _GEAA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GEAA_SysData
        {
            get { return _GEAA_SysData; }
            set
            {
                if (_GEAA_SysData != value)
                {
                    ReportPropertyChanging("GEAA_SysData");
                    _GEAA_SysData = value;
                    ReportPropertyChanged("GEAA_SysData");
                }
            }
        }
        private decimal? _GEAA_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEAA_Deleted
        {
            get { return _GEAA_Deleted; }
            set
            {
                if (_GEAA_Deleted != value)
                {
                    ReportPropertyChanging("GEAA_Deleted");
                    _GEAA_Deleted = value;
                    ReportPropertyChanged("GEAA_Deleted");
                }
            }
        }
        private DateTime? _GEAA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GEAA_TimeStamp
        {
            get { return _GEAA_TimeStamp; }
            set
            {
                if (_GEAA_TimeStamp != value)
                {
                    ReportPropertyChanging("GEAA_TimeStamp");
                    _GEAA_TimeStamp = value;
                    ReportPropertyChanged("GEAA_TimeStamp");
                }
            }
        }
        private DateTime? _GEAA_TimeStamp;
    }
}
