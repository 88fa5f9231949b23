// Generated from the JOBOBJX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBOBJX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBOBJX")]
    [Serializable]
    public partial class JOBOBJX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JOX_PK
        {
            get { return _JOX_PK; }
            set
            {
                if (_JOX_PK != value)
                {
                    ReportPropertyChanging("JOX_PK");
                    _JOX_PK = value;
                    ReportPropertyChanged("JOX_PK");
                }
            }
        }
        private Guid _JOX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOX_Type
        {
            get { return _JOX_Type; }
            set
            {
                if (_JOX_Type != value)
                {
                    ReportPropertyChanging("JOX_Type");
                    _JOX_Type = value;
                    ReportPropertyChanged("JOX_Type");
                }
            }
        }
        private string _JOX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JOX_Job_REF
        {
            get { return _JOX_Job_REF; }
            set
            {
                if (_JOX_Job_REF != value)
                {
                    ReportPropertyChanging("JOX_Job_REF");
                    _JOX_Job_REF = value;
                    ReportPropertyChanged("JOX_Job_REF");
                }
            }
        }
        private Guid _JOX_Job_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOX_Object_REF
        {
            get { return _JOX_Object_REF; }
            set
            {
                if (_JOX_Object_REF != value)
                {
                    ReportPropertyChanging("JOX_Object_REF");
                    _JOX_Object_REF = value;
                    ReportPropertyChanged("JOX_Object_REF");
                }
            }
        }
        private Guid? _JOX_Object_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOX_TimeStamp
        {
            get { return _JOX_TimeStamp; }
            set
            {
                if (_JOX_TimeStamp != value)
                {
                    ReportPropertyChanging("JOX_TimeStamp");
                    _JOX_TimeStamp = value;
                    ReportPropertyChanged("JOX_TimeStamp");
                }
            }
        }
        private DateTime? _JOX_TimeStamp;
    }
}
