// Generated from the JOBPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPX")]
    [Serializable]
    public partial class JOBPX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JPX_PK
        {
            get { return _JPX_PK; }
            set
            {
                if (_JPX_PK != value)
                {
                    ReportPropertyChanging("JPX_PK");
                    _JPX_PK = value;
                    ReportPropertyChanged("JPX_PK");
                }
            }
        }
        private Guid _JPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JPX_Job_FK
        {
            get { return _JPX_Job_FK; }
            set
            {
                if (_JPX_Job_FK != value)
                {
                    ReportPropertyChanging("JPX_Job_FK");
                    _JPX_Job_FK = value;
                    ReportPropertyChanged("JPX_Job_FK");
                }
            }
        }
        private Guid _JPX_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JPX_Participant_REF
        {
            get { return _JPX_Participant_REF; }
            set
            {
                if (_JPX_Participant_REF != value)
                {
                    ReportPropertyChanging("JPX_Participant_REF");
                    _JPX_Participant_REF = value;
                    ReportPropertyChanged("JPX_Participant_REF");
                }
            }
        }
        private Guid? _JPX_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JPX_Type
        {
            get { return _JPX_Type; }
            set
            {
                if (_JPX_Type != value)
                {
                    ReportPropertyChanging("JPX_Type");
                    _JPX_Type = value;
                    ReportPropertyChanged("JPX_Type");
                }
            }
        }
        private string _JPX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPX_TimeStamp
        {
            get { return _JPX_TimeStamp; }
            set
            {
                if (_JPX_TimeStamp != value)
                {
                    ReportPropertyChanging("JPX_TimeStamp");
                    _JPX_TimeStamp = value;
                    ReportPropertyChanged("JPX_TimeStamp");
                }
            }
        }
        private DateTime? _JPX_TimeStamp;
    }
}
