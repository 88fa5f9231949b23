// Generated from the WGOPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WGOPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WGOPX")]
    [Serializable]
    public partial class WGOPX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WGOPX_PK
        {
            get { return _WGOPX_PK; }
            set
            {
                if (_WGOPX_PK != value)
                {
                    ReportPropertyChanging("WGOPX_PK");
                    _WGOPX_PK = value;
                    ReportPropertyChanged("WGOPX_PK");
                }
            }
        }
        private Guid _WGOPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid WGOPX_WorkGroup_FK
        {
            get { return _WGOPX_WorkGroup_FK; }
            set
            {
                if (_WGOPX_WorkGroup_FK != value)
                {
                    ReportPropertyChanging("WGOPX_WorkGroup_FK");
                    _WGOPX_WorkGroup_FK = value;
                    ReportPropertyChanged("WGOPX_WorkGroup_FK");
                }
            }
        }
        private Guid _WGOPX_WorkGroup_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid WGOPX_Operator_FK
        {
            get { return _WGOPX_Operator_FK; }
            set
            {
                if (_WGOPX_Operator_FK != value)
                {
                    ReportPropertyChanging("WGOPX_Operator_FK");
                    _WGOPX_Operator_FK = value;
                    ReportPropertyChanged("WGOPX_Operator_FK");
                }
            }
        }
        private Guid _WGOPX_Operator_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WGOPX_Type
        {
            get { return _WGOPX_Type; }
            set
            {
                if (_WGOPX_Type != value)
                {
                    ReportPropertyChanging("WGOPX_Type");
                    _WGOPX_Type = value;
                    ReportPropertyChanged("WGOPX_Type");
                }
            }
        }
        private string _WGOPX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WGOPX_SortOrder
        {
            get { return _WGOPX_SortOrder; }
            set
            {
                if (_WGOPX_SortOrder != value)
                {
                    ReportPropertyChanging("WGOPX_SortOrder");
                    _WGOPX_SortOrder = value;
                    ReportPropertyChanged("WGOPX_SortOrder");
                }
            }
        }
        private int? _WGOPX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? WGOPX_SysData
        {
            get { return _WGOPX_SysData; }
            set
            {
                if (_WGOPX_SysData != value)
                {
                    ReportPropertyChanging("WGOPX_SysData");
                    _WGOPX_SysData = value;
                    ReportPropertyChanged("WGOPX_SysData");
                }
            }
        }
        private decimal? _WGOPX_SysData;
    }
}
