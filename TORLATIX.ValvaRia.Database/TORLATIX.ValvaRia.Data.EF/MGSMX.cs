// Generated from the MGSMX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>MGSMX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "MGSMX")]
    [Serializable]
    public partial class MGSMX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MSX_PK
        {
            get { return _MSX_PK; }
            set
            {
                if (_MSX_PK != value)
                {
                    ReportPropertyChanging("MSX_PK");
                    _MSX_PK = value;
                    ReportPropertyChanged("MSX_PK");
                }
            }
        }
        private Guid _MSX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MSX_MethodGroup_FK
        {
            get { return _MSX_MethodGroup_FK; }
            set
            {
                if (_MSX_MethodGroup_FK != value)
                {
                    ReportPropertyChanging("MSX_MethodGroup_FK");
                    _MSX_MethodGroup_FK = value;
                    ReportPropertyChanged("MSX_MethodGroup_FK");
                }
            }
        }
        private Guid _MSX_MethodGroup_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MSX_SingleMethod_FK
        {
            get { return _MSX_SingleMethod_FK; }
            set
            {
                if (_MSX_SingleMethod_FK != value)
                {
                    ReportPropertyChanging("MSX_SingleMethod_FK");
                    _MSX_SingleMethod_FK = value;
                    ReportPropertyChanged("MSX_SingleMethod_FK");
                }
            }
        }
        private Guid _MSX_SingleMethod_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MSX_SortOrder
        {
            get { return _MSX_SortOrder; }
            set
            {
                if (_MSX_SortOrder != value)
                {
                    ReportPropertyChanging("MSX_SortOrder");
                    _MSX_SortOrder = value;
                    ReportPropertyChanged("MSX_SortOrder");
                }
            }
        }
        private int? _MSX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MSX_TimeStamp
        {
            get { return _MSX_TimeStamp; }
            set
            {
                if (_MSX_TimeStamp != value)
                {
                    ReportPropertyChanging("MSX_TimeStamp");
                    _MSX_TimeStamp = value;
                    ReportPropertyChanged("MSX_TimeStamp");
                }
            }
        }
        private DateTime? _MSX_TimeStamp;
    }
}
