// Generated from the EQINTX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQINTX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQINTX")]
    [Serializable]
    public partial class EQINTX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EIX_PK
        {
            get { return _EIX_PK; }
            set
            {
                if (_EIX_PK != value)
                {
                    ReportPropertyChanging("EIX_PK");
                    _EIX_PK = value;
                    ReportPropertyChanged("EIX_PK");
                }
            }
        }
        private Guid _EIX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EIX_Equipment_FK
        {
            get { return _EIX_Equipment_FK; }
            set
            {
                if (_EIX_Equipment_FK != value)
                {
                    ReportPropertyChanging("EIX_Equipment_FK");
                    _EIX_Equipment_FK = value;
                    ReportPropertyChanged("EIX_Equipment_FK");
                }
            }
        }
        private Guid _EIX_Equipment_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EIX_Interface_FK
        {
            get { return _EIX_Interface_FK; }
            set
            {
                if (_EIX_Interface_FK != value)
                {
                    ReportPropertyChanging("EIX_Interface_FK");
                    _EIX_Interface_FK = value;
                    ReportPropertyChanged("EIX_Interface_FK");
                }
            }
        }
        private Guid _EIX_Interface_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EIX_TimeStamp
        {
            get { return _EIX_TimeStamp; }
            set
            {
                if (_EIX_TimeStamp != value)
                {
                    ReportPropertyChanging("EIX_TimeStamp");
                    _EIX_TimeStamp = value;
                    ReportPropertyChanged("EIX_TimeStamp");
                }
            }
        }
        private DateTime? _EIX_TimeStamp;
    }
}
