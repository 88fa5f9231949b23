// Generated from the MGMGX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>MGMGX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "MGMGX")]
    [Serializable]
    public partial class MGMGX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MMX_PK
        {
            get { return _MMX_PK; }
            set
            {
                if (_MMX_PK != value)
                {
                    ReportPropertyChanging("MMX_PK");
                    _MMX_PK = value;
                    ReportPropertyChanged("MMX_PK");
                }
            }
        }
        private Guid _MMX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MMX_Parent_FK
        {
            get { return _MMX_Parent_FK; }
            set
            {
                if (_MMX_Parent_FK != value)
                {
                    ReportPropertyChanging("MMX_Parent_FK");
                    _MMX_Parent_FK = value;
                    ReportPropertyChanged("MMX_Parent_FK");
                }
            }
        }
        private Guid _MMX_Parent_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MMX_Child_FK
        {
            get { return _MMX_Child_FK; }
            set
            {
                if (_MMX_Child_FK != value)
                {
                    ReportPropertyChanging("MMX_Child_FK");
                    _MMX_Child_FK = value;
                    ReportPropertyChanged("MMX_Child_FK");
                }
            }
        }
        private Guid _MMX_Child_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MMX_SortOrder
        {
            get { return _MMX_SortOrder; }
            set
            {
                if (_MMX_SortOrder != value)
                {
                    ReportPropertyChanging("MMX_SortOrder");
                    _MMX_SortOrder = value;
                    ReportPropertyChanged("MMX_SortOrder");
                }
            }
        }
        private int? _MMX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MMX_TimeStamp
        {
            get { return _MMX_TimeStamp; }
            set
            {
                if (_MMX_TimeStamp != value)
                {
                    ReportPropertyChanging("MMX_TimeStamp");
                    _MMX_TimeStamp = value;
                    ReportPropertyChanged("MMX_TimeStamp");
                }
            }
        }
        private DateTime? _MMX_TimeStamp;
    }
}
