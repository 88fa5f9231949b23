// Generated from the METAOBJ table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METAOBJ row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METAOBJ")]
    [Serializable]
    public partial class METAOBJ : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OBJ_PK
        {
            get { return _OBJ_PK; }
            set
            {
                if (_OBJ_PK != value)
                {
                    ReportPropertyChanging("OBJ_PK");
                    _OBJ_PK = value;
                    ReportPropertyChanged("OBJ_PK");
                }
            }
        }
        private Guid _OBJ_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OBJ_ProjDir_REF
        {
            get { return _OBJ_ProjDir_REF; }
            set
            {
                if (_OBJ_ProjDir_REF != value)
                {
                    ReportPropertyChanging("OBJ_ProjDir_REF");
                    _OBJ_ProjDir_REF = value;
                    ReportPropertyChanged("OBJ_ProjDir_REF");
                }
            }
        }
        private Guid _OBJ_ProjDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Key
        {
            get { return _OBJ_Key; }
            set
            {
                if (_OBJ_Key != value)
                {
                    ReportPropertyChanging("OBJ_Key");
                    _OBJ_Key = value;
                    ReportPropertyChanged("OBJ_Key");
                }
            }
        }
        private string _OBJ_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Foreign_REF
        {
            get { return _OBJ_Foreign_REF; }
            set
            {
                if (_OBJ_Foreign_REF != value)
                {
                    ReportPropertyChanging("OBJ_Foreign_REF");
                    _OBJ_Foreign_REF = value;
                    ReportPropertyChanged("OBJ_Foreign_REF");
                }
            }
        }
        private string _OBJ_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_SortOrder
        {
            get { return _OBJ_SortOrder; }
            set
            {
                if (_OBJ_SortOrder != value)
                {
                    ReportPropertyChanging("OBJ_SortOrder");
                    _OBJ_SortOrder = value;
                    ReportPropertyChanged("OBJ_SortOrder");
                }
            }
        }
        private int? _OBJ_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_SysData
        {
            get { return _OBJ_SysData; }
            set
            {
                if (_OBJ_SysData != value)
                {
                    ReportPropertyChanging("OBJ_SysData");
                    _OBJ_SysData = value;
                    ReportPropertyChanged("OBJ_SysData");
                }
            }
        }
        private decimal? _OBJ_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Deleted
        {
            get { return _OBJ_Deleted; }
            set
            {
                if (_OBJ_Deleted != value)
                {
                    ReportPropertyChanging("OBJ_Deleted");
                    _OBJ_Deleted = value;
                    ReportPropertyChanged("OBJ_Deleted");
                }
            }
        }
        private DateTime? _OBJ_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_TimeStamp
        {
            get { return _OBJ_TimeStamp; }
            set
            {
                if (_OBJ_TimeStamp != value)
                {
                    ReportPropertyChanging("OBJ_TimeStamp");
                    _OBJ_TimeStamp = value;
                    ReportPropertyChanged("OBJ_TimeStamp");
                }
            }
        }
        private DateTime? _OBJ_TimeStamp;
    }
}
