// Generated from the SMCPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SMCPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "SMCPX")]
    [Serializable]
    public partial class SMCPX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SCX_PK
        {
            get { return _SCX_PK; }
            set
            {
                if (_SCX_PK != value)
                {
                    ReportPropertyChanging("SCX_PK");
                    _SCX_PK = value;
                    ReportPropertyChanged("SCX_PK");
                }
            }
        }
        private Guid _SCX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SCX_SingleMethod_FK
        {
            get { return _SCX_SingleMethod_FK; }
            set
            {
                if (_SCX_SingleMethod_FK != value)
                {
                    ReportPropertyChanging("SCX_SingleMethod_FK");
                    _SCX_SingleMethod_FK = value;
                    ReportPropertyChanged("SCX_SingleMethod_FK");
                }
            }
        }
        private Guid _SCX_SingleMethod_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SCX_CostPosition_FK
        {
            get { return _SCX_CostPosition_FK; }
            set
            {
                if (_SCX_CostPosition_FK != value)
                {
                    ReportPropertyChanging("SCX_CostPosition_FK");
                    _SCX_CostPosition_FK = value;
                    ReportPropertyChanged("SCX_CostPosition_FK");
                }
            }
        }
        private Guid _SCX_CostPosition_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SCX_SortOrder
        {
            get { return _SCX_SortOrder; }
            set
            {
                if (_SCX_SortOrder != value)
                {
                    ReportPropertyChanging("SCX_SortOrder");
                    _SCX_SortOrder = value;
                    ReportPropertyChanged("SCX_SortOrder");
                }
            }
        }
        private int? _SCX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SCX_TimeStamp
        {
            get { return _SCX_TimeStamp; }
            set
            {
                if (_SCX_TimeStamp != value)
                {
                    ReportPropertyChanging("SCX_TimeStamp");
                    _SCX_TimeStamp = value;
                    ReportPropertyChanged("SCX_TimeStamp");
                }
            }
        }
        private DateTime? _SCX_TimeStamp;
    }
}
