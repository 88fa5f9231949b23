// Generated from the EQOPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQOPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQOPX")]
    [Serializable]
    public partial class EQOPX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EOX_PK
        {
            get { return _EOX_PK; }
            set
            {
                if (_EOX_PK != value)
                {
                    ReportPropertyChanging("EOX_PK");
                    _EOX_PK = value;
                    ReportPropertyChanged("EOX_PK");
                }
            }
        }
        private Guid _EOX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EOX_Equipment_FK
        {
            get { return _EOX_Equipment_FK; }
            set
            {
                if (_EOX_Equipment_FK != value)
                {
                    ReportPropertyChanging("EOX_Equipment_FK");
                    _EOX_Equipment_FK = value;
                    ReportPropertyChanged("EOX_Equipment_FK");
                }
            }
        }
        private Guid _EOX_Equipment_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EOX_Operator_FK
        {
            get { return _EOX_Operator_FK; }
            set
            {
                if (_EOX_Operator_FK != value)
                {
                    ReportPropertyChanging("EOX_Operator_FK");
                    _EOX_Operator_FK = value;
                    ReportPropertyChanged("EOX_Operator_FK");
                }
            }
        }
        private Guid _EOX_Operator_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EOX_Type
        {
            get { return _EOX_Type; }
            set
            {
                if (_EOX_Type != value)
                {
                    ReportPropertyChanging("EOX_Type");
                    _EOX_Type = value;
                    ReportPropertyChanged("EOX_Type");
                }
            }
        }
        private string _EOX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EOX_TimeStamp
        {
            get { return _EOX_TimeStamp; }
            set
            {
                if (_EOX_TimeStamp != value)
                {
                    ReportPropertyChanging("EOX_TimeStamp");
                    _EOX_TimeStamp = value;
                    ReportPropertyChanged("EOX_TimeStamp");
                }
            }
        }
        private DateTime? _EOX_TimeStamp;
    }
}
