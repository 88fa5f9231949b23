// Generated from the SECTION_MD table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECTION_MD row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECTION_MD")]
    [Serializable]
    public partial class SECTION_MD : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MD_PK
        {
            get { return _MD_PK; }
            set
            {
                if (_MD_PK != value)
                {
                    ReportPropertyChanging("MD_PK");
                    _MD_PK = value;
                    ReportPropertyChanged("MD_PK");
                }
            }
        }
        private Guid _MD_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MD_Object_FK
        {
            get { return _MD_Object_FK; }
            set
            {
                if (_MD_Object_FK != value)
                {
                    ReportPropertyChanging("MD_Object_FK");
                    _MD_Object_FK = value;
                    ReportPropertyChanged("MD_Object_FK");
                }
            }
        }
        private Guid _MD_Object_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int MD_Index
        {
            get { return _MD_Index; }
            set
            {
                if (_MD_Index != value)
                {
                    ReportPropertyChanging("MD_Index");
                    _MD_Index = value;
                    ReportPropertyChanged("MD_Index");
                }
            }
        }
        private int _MD_Index;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int MD_Type
        {
            get { return _MD_Type; }
            set
            {
                if (_MD_Type != value)
                {
                    ReportPropertyChanging("MD_Type");
                    _MD_Type = value;
                    ReportPropertyChanged("MD_Type");
                }
            }
        }
        private int _MD_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MD_MetaData
        {
            get { return _MD_MetaData; }
            set
            {
                if (_MD_MetaData != value)
                {
                    ReportPropertyChanging("MD_MetaData");
                    _MD_MetaData = value;
                    ReportPropertyChanged("MD_MetaData");
                }
            }
        }
        private string _MD_MetaData;
    }
}
