// Generated from the PROPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PROPX")]
    [Serializable]
    public partial class PROPX : EntityObject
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
        public Guid PPX_Property_FK
        {
            get { return _PPX_Property_FK; }
            set
            {
                if (_PPX_Property_FK != value)
                {
                    ReportPropertyChanging("PPX_Property_FK");
                    _PPX_Property_FK = value;
                    ReportPropertyChanged("PPX_Property_FK");
                }
            }
        }
        private Guid _PPX_Property_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PPX_Participant_FK
        {
            get { return _PPX_Participant_FK; }
            set
            {
                if (_PPX_Participant_FK != value)
                {
                    ReportPropertyChanging("PPX_Participant_FK");
                    _PPX_Participant_FK = value;
                    ReportPropertyChanged("PPX_Participant_FK");
                }
            }
        }
        private Guid _PPX_Participant_FK;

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
