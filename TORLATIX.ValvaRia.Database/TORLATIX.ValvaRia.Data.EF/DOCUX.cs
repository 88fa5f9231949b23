// Generated from the DOCUX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>DOCUX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "DOCUX")]
    [Serializable]
    public partial class DOCUX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid DX_PK
        {
            get { return _DX_PK; }
            set
            {
                if (_DX_PK != value)
                {
                    ReportPropertyChanging("DX_PK");
                    _DX_PK = value;
                    ReportPropertyChanged("DX_PK");
                }
            }
        }
        private Guid _DX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid DX_Docu_FK
        {
            get { return _DX_Docu_FK; }
            set
            {
                if (_DX_Docu_FK != value)
                {
                    ReportPropertyChanging("DX_Docu_FK");
                    _DX_Docu_FK = value;
                    ReportPropertyChanged("DX_Docu_FK");
                }
            }
        }
        private Guid _DX_Docu_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? DX_TableDir_REF
        {
            get { return _DX_TableDir_REF; }
            set
            {
                if (_DX_TableDir_REF != value)
                {
                    ReportPropertyChanging("DX_TableDir_REF");
                    _DX_TableDir_REF = value;
                    ReportPropertyChanged("DX_TableDir_REF");
                }
            }
        }
        private Guid? _DX_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid DX_Record_REF
        {
            get { return _DX_Record_REF; }
            set
            {
                if (_DX_Record_REF != value)
                {
                    ReportPropertyChanging("DX_Record_REF");
                    _DX_Record_REF = value;
                    ReportPropertyChanged("DX_Record_REF");
                }
            }
        }
        private Guid _DX_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? DX_Visibility
        {
            get { return _DX_Visibility; }
            set
            {
                if (_DX_Visibility != value)
                {
                    ReportPropertyChanging("DX_Visibility");
                    _DX_Visibility = value;
                    ReportPropertyChanged("DX_Visibility");
                }
            }
        }
        private int? _DX_Visibility;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DX_TimeStamp
        {
            get { return _DX_TimeStamp; }
            set
            {
                if (_DX_TimeStamp != value)
                {
                    ReportPropertyChanging("DX_TimeStamp");
                    _DX_TimeStamp = value;
                    ReportPropertyChanged("DX_TimeStamp");
                }
            }
        }
        private DateTime? _DX_TimeStamp;
    }
}
