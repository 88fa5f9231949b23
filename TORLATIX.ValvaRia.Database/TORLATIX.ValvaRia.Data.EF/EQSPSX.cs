// Generated from the EQSPSX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQSPSX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQSPSX")]
    [Serializable]
    public partial class EQSPSX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EPX_PK
        {
            get { return _EPX_PK; }
            set
            {
                if (_EPX_PK != value)
                {
                    ReportPropertyChanging("EPX_PK");
                    _EPX_PK = value;
                    ReportPropertyChanged("EPX_PK");
                }
            }
        }
        private Guid _EPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EPX_Sensor_FK
        {
            get { return _EPX_Sensor_FK; }
            set
            {
                if (_EPX_Sensor_FK != value)
                {
                    ReportPropertyChanging("EPX_Sensor_FK");
                    _EPX_Sensor_FK = value;
                    ReportPropertyChanged("EPX_Sensor_FK");
                }
            }
        }
        private Guid _EPX_Sensor_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EPX_Standard_FK
        {
            get { return _EPX_Standard_FK; }
            set
            {
                if (_EPX_Standard_FK != value)
                {
                    ReportPropertyChanging("EPX_Standard_FK");
                    _EPX_Standard_FK = value;
                    ReportPropertyChanged("EPX_Standard_FK");
                }
            }
        }
        private Guid _EPX_Standard_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EPX_ObjectType
        {
            get { return _EPX_ObjectType; }
            set
            {
                if (_EPX_ObjectType != value)
                {
                    ReportPropertyChanging("EPX_ObjectType");
                    _EPX_ObjectType = value;
                    ReportPropertyChanged("EPX_ObjectType");
                }
            }
        }
        private string _EPX_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EPX_TestType
        {
            get { return _EPX_TestType; }
            set
            {
                if (_EPX_TestType != value)
                {
                    ReportPropertyChanging("EPX_TestType");
                    _EPX_TestType = value;
                    ReportPropertyChanged("EPX_TestType");
                }
            }
        }
        private string _EPX_TestType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? EPX_Active
        {
            get { return _EPX_Active; }
            set
            {
                if (_EPX_Active != value)
                {
                    ReportPropertyChanging("EPX_Active");
                    _EPX_Active = value;
                    ReportPropertyChanged("EPX_Active");
                }
            }
        }
        private bool? _EPX_Active;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EPX_TimeStamp
        {
            get { return _EPX_TimeStamp; }
            set
            {
                if (_EPX_TimeStamp != value)
                {
                    ReportPropertyChanging("EPX_TimeStamp");
                    _EPX_TimeStamp = value;
                    ReportPropertyChanged("EPX_TimeStamp");
                }
            }
        }
        private DateTime? _EPX_TimeStamp;
    }
}
