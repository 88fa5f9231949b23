// Generated from the GEOOBJX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>GEOOBJX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "GEOOBJX")]
    [Serializable]
    public partial class GEOOBJX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid GOX_PK
        {
            get { return _GOX_PK; }
            set
            {
                if (_GOX_PK != value)
                {
                    ReportPropertyChanging("GOX_PK");
                    _GOX_PK = value;
                    ReportPropertyChanged("GOX_PK");
                }
            }
        }
        private Guid _GOX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid GOX_GeoObject_FK
        {
            get { return _GOX_GeoObject_FK; }
            set
            {
                if (_GOX_GeoObject_FK != value)
                {
                    ReportPropertyChanging("GOX_GeoObject_FK");
                    _GOX_GeoObject_FK = value;
                    ReportPropertyChanged("GOX_GeoObject_FK");
                }
            }
        }
        private Guid _GOX_GeoObject_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GOX_TableDir_REF
        {
            get { return _GOX_TableDir_REF; }
            set
            {
                if (_GOX_TableDir_REF != value)
                {
                    ReportPropertyChanging("GOX_TableDir_REF");
                    _GOX_TableDir_REF = value;
                    ReportPropertyChanged("GOX_TableDir_REF");
                }
            }
        }
        private Guid? _GOX_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid GOX_Record_REF
        {
            get { return _GOX_Record_REF; }
            set
            {
                if (_GOX_Record_REF != value)
                {
                    ReportPropertyChanging("GOX_Record_REF");
                    _GOX_Record_REF = value;
                    ReportPropertyChanged("GOX_Record_REF");
                }
            }
        }
        private Guid _GOX_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GOX_TimeStamp
        {
            get { return _GOX_TimeStamp; }
            set
            {
                if (_GOX_TimeStamp != value)
                {
                    ReportPropertyChanging("GOX_TimeStamp");
                    _GOX_TimeStamp = value;
                    ReportPropertyChanged("GOX_TimeStamp");
                }
            }
        }
        private DateTime? _GOX_TimeStamp;
    }
}
