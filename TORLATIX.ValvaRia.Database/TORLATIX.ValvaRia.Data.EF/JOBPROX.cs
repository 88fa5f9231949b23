// Generated from the JOBPROX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPROX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPROX")]
    [Serializable]
    public partial class JOBPROX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JPPX_PK
        {
            get { return _JPPX_PK; }
            set
            {
                if (_JPPX_PK != value)
                {
                    ReportPropertyChanging("JPPX_PK");
                    _JPPX_PK = value;
                    ReportPropertyChanged("JPPX_PK");
                }
            }
        }
        private Guid _JPPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JPPX_Job_FK
        {
            get { return _JPPX_Job_FK; }
            set
            {
                if (_JPPX_Job_FK != value)
                {
                    ReportPropertyChanging("JPPX_Job_FK");
                    _JPPX_Job_FK = value;
                    ReportPropertyChanged("JPPX_Job_FK");
                }
            }
        }
        private Guid _JPPX_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JPPX_Property_REF
        {
            get { return _JPPX_Property_REF; }
            set
            {
                if (_JPPX_Property_REF != value)
                {
                    ReportPropertyChanging("JPPX_Property_REF");
                    _JPPX_Property_REF = value;
                    ReportPropertyChanged("JPPX_Property_REF");
                }
            }
        }
        private Guid? _JPPX_Property_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPPX_TimeStamp
        {
            get { return _JPPX_TimeStamp; }
            set
            {
                if (_JPPX_TimeStamp != value)
                {
                    ReportPropertyChanging("JPPX_TimeStamp");
                    _JPPX_TimeStamp = value;
                    ReportPropertyChanged("JPPX_TimeStamp");
                }
            }
        }
        private DateTime? _JPPX_TimeStamp;
    }
}
