// Generated from the TAPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>TAPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "TAPX")]
    [Serializable]
    public partial class TAPX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TAPX_PK
        {
            get { return _TAPX_PK; }
            set
            {
                if (_TAPX_PK != value)
                {
                    ReportPropertyChanging("TAPX_PK");
                    _TAPX_PK = value;
                    ReportPropertyChanged("TAPX_PK");
                }
            }
        }
        private Guid _TAPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid TAPX_TechAsst_FK
        {
            get { return _TAPX_TechAsst_FK; }
            set
            {
                if (_TAPX_TechAsst_FK != value)
                {
                    ReportPropertyChanging("TAPX_TechAsst_FK");
                    _TAPX_TechAsst_FK = value;
                    ReportPropertyChanged("TAPX_TechAsst_FK");
                }
            }
        }
        private Guid _TAPX_TechAsst_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TAPX_Participant_REF
        {
            get { return _TAPX_Participant_REF; }
            set
            {
                if (_TAPX_Participant_REF != value)
                {
                    ReportPropertyChanging("TAPX_Participant_REF");
                    _TAPX_Participant_REF = value;
                    ReportPropertyChanged("TAPX_Participant_REF");
                }
            }
        }
        private Guid? _TAPX_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TAPX_Type
        {
            get { return _TAPX_Type; }
            set
            {
                if (_TAPX_Type != value)
                {
                    ReportPropertyChanging("TAPX_Type");
                    _TAPX_Type = value;
                    ReportPropertyChanged("TAPX_Type");
                }
            }
        }
        private string _TAPX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TAPX_TimeStamp
        {
            get { return _TAPX_TimeStamp; }
            set
            {
                if (_TAPX_TimeStamp != value)
                {
                    ReportPropertyChanging("TAPX_TimeStamp");
                    _TAPX_TimeStamp = value;
                    ReportPropertyChanged("TAPX_TimeStamp");
                }
            }
        }
        private DateTime? _TAPX_TimeStamp;
    }
}
