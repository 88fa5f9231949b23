// Generated from the REATX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>REATX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "REATX")]
    [Serializable]
    public partial class REATX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid RAX_PK
        {
            get { return _RAX_PK; }
            set
            {
                if (_RAX_PK != value)
                {
                    ReportPropertyChanging("RAX_PK");
                    _RAX_PK = value;
                    ReportPropertyChanged("RAX_PK");
                }
            }
        }
        private Guid _RAX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid RAX_Method_FK
        {
            get { return _RAX_Method_FK; }
            set
            {
                if (_RAX_Method_FK != value)
                {
                    ReportPropertyChanging("RAX_Method_FK");
                    _RAX_Method_FK = value;
                    ReportPropertyChanged("RAX_Method_FK");
                }
            }
        }
        private Guid _RAX_Method_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid RAX_Attribute_FK
        {
            get { return _RAX_Attribute_FK; }
            set
            {
                if (_RAX_Attribute_FK != value)
                {
                    ReportPropertyChanging("RAX_Attribute_FK");
                    _RAX_Attribute_FK = value;
                    ReportPropertyChanged("RAX_Attribute_FK");
                }
            }
        }
        private Guid _RAX_Attribute_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? RAX_TimeStamp
        {
            get { return _RAX_TimeStamp; }
            set
            {
                if (_RAX_TimeStamp != value)
                {
                    ReportPropertyChanging("RAX_TimeStamp");
                    _RAX_TimeStamp = value;
                    ReportPropertyChanged("RAX_TimeStamp");
                }
            }
        }
        private DateTime? _RAX_TimeStamp;
    }
}
