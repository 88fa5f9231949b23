// Generated from the PROJECTPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROJECTPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "PROJECTPX")]
    [Serializable]
    public partial class PROJECTPX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PPX_PK
        {
            get { return _PPX_PK; }
            set
            {
                if (_PPX_PK != value)
                {
                    ReportPropertyChanging("PPX_PK");
                    _PPX_PK = value;
                    ReportPropertyChanged("PPX_PK");
                }
            }
        }
        private Guid _PPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PPX_Project_FK
        {
            get { return _PPX_Project_FK; }
            set
            {
                if (_PPX_Project_FK != value)
                {
                    ReportPropertyChanging("PPX_Project_FK");
                    _PPX_Project_FK = value;
                    ReportPropertyChanged("PPX_Project_FK");
                }
            }
        }
        private Guid _PPX_Project_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PPX_Participant_REF
        {
            get { return _PPX_Participant_REF; }
            set
            {
                if (_PPX_Participant_REF != value)
                {
                    ReportPropertyChanging("PPX_Participant_REF");
                    _PPX_Participant_REF = value;
                    ReportPropertyChanged("PPX_Participant_REF");
                }
            }
        }
        private Guid? _PPX_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PPX_Type
        {
            get { return _PPX_Type; }
            set
            {
                if (_PPX_Type != value)
                {
                    ReportPropertyChanging("PPX_Type");
                    _PPX_Type = value;
                    ReportPropertyChanged("PPX_Type");
                }
            }
        }
        private string _PPX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PPX_TimeStamp
        {
            get { return _PPX_TimeStamp; }
            set
            {
                if (_PPX_TimeStamp != value)
                {
                    ReportPropertyChanging("PPX_TimeStamp");
                    _PPX_TimeStamp = value;
                    ReportPropertyChanged("PPX_TimeStamp");
                }
            }
        }
        private DateTime? _PPX_TimeStamp;
    }
}
