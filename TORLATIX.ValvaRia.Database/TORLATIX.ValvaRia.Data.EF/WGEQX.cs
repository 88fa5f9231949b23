// Generated from the WGEQX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WGEQX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WGEQX")]
    [Serializable]
    public partial class WGEQX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WGEQX_PK
        {
            get { return _WGEQX_PK; }
            set
            {
                if (_WGEQX_PK != value)
                {
                    ReportPropertyChanging("WGEQX_PK");
                    _WGEQX_PK = value;
                    ReportPropertyChanged("WGEQX_PK");
                }
            }
        }
        private Guid _WGEQX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid WGEQX_WorkGroup_FK
        {
            get { return _WGEQX_WorkGroup_FK; }
            set
            {
                if (_WGEQX_WorkGroup_FK != value)
                {
                    ReportPropertyChanging("WGEQX_WorkGroup_FK");
                    _WGEQX_WorkGroup_FK = value;
                    ReportPropertyChanged("WGEQX_WorkGroup_FK");
                }
            }
        }
        private Guid _WGEQX_WorkGroup_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid WGEQX_Equipment_FK
        {
            get { return _WGEQX_Equipment_FK; }
            set
            {
                if (_WGEQX_Equipment_FK != value)
                {
                    ReportPropertyChanging("WGEQX_Equipment_FK");
                    _WGEQX_Equipment_FK = value;
                    ReportPropertyChanged("WGEQX_Equipment_FK");
                }
            }
        }
        private Guid _WGEQX_Equipment_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WGEQX_Type
        {
            get { return _WGEQX_Type; }
            set
            {
                if (_WGEQX_Type != value)
                {
                    ReportPropertyChanging("WGEQX_Type");
                    _WGEQX_Type = value;
                    ReportPropertyChanged("WGEQX_Type");
                }
            }
        }
        private string _WGEQX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WGEQX_SortOrder
        {
            get { return _WGEQX_SortOrder; }
            set
            {
                if (_WGEQX_SortOrder != value)
                {
                    ReportPropertyChanging("WGEQX_SortOrder");
                    _WGEQX_SortOrder = value;
                    ReportPropertyChanged("WGEQX_SortOrder");
                }
            }
        }
        private int? _WGEQX_SortOrder;
    }
}
