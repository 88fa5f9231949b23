// Generated from the NODPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODPX")]
    [Serializable]
    public partial class NODPX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OPX_PK
        {
            get { return _OPX_PK; }
            set
            {
                if (_OPX_PK != value)
                {
                    ReportPropertyChanging("OPX_PK");
                    _OPX_PK = value;
                    ReportPropertyChanged("OPX_PK");
                }
            }
        }
        private Guid _OPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OPX_TableDir_REF
        {
            get { return _OPX_TableDir_REF; }
            set
            {
                if (_OPX_TableDir_REF != value)
                {
                    ReportPropertyChanging("OPX_TableDir_REF");
                    _OPX_TableDir_REF = value;
                    ReportPropertyChanged("OPX_TableDir_REF");
                }
            }
        }
        private Guid _OPX_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OPX_Record_REF
        {
            get { return _OPX_Record_REF; }
            set
            {
                if (_OPX_Record_REF != value)
                {
                    ReportPropertyChanging("OPX_Record_REF");
                    _OPX_Record_REF = value;
                    ReportPropertyChanged("OPX_Record_REF");
                }
            }
        }
        private Guid _OPX_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OPX_Participant_REF
        {
            get { return _OPX_Participant_REF; }
            set
            {
                if (_OPX_Participant_REF != value)
                {
                    ReportPropertyChanging("OPX_Participant_REF");
                    _OPX_Participant_REF = value;
                    ReportPropertyChanged("OPX_Participant_REF");
                }
            }
        }
        private Guid? _OPX_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OPX_Type
        {
            get { return _OPX_Type; }
            set
            {
                if (_OPX_Type != value)
                {
                    ReportPropertyChanging("OPX_Type");
                    _OPX_Type = value;
                    ReportPropertyChanged("OPX_Type");
                }
            }
        }
        private string _OPX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OPX_Visibility
        {
            get { return _OPX_Visibility; }
            set
            {
                if (_OPX_Visibility != value)
                {
                    ReportPropertyChanging("OPX_Visibility");
                    _OPX_Visibility = value;
                    ReportPropertyChanged("OPX_Visibility");
                }
            }
        }
        private int? _OPX_Visibility;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OPX_TimeStamp
        {
            get { return _OPX_TimeStamp; }
            set
            {
                if (_OPX_TimeStamp != value)
                {
                    ReportPropertyChanging("OPX_TimeStamp");
                    _OPX_TimeStamp = value;
                    ReportPropertyChanged("OPX_TimeStamp");
                }
            }
        }
        private DateTime? _OPX_TimeStamp;
    }
}
