// Generated from the SECATTR table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECATTR row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECATTR")]
    [Serializable]
    public partial class SECATTR : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid ATTR_PK
        {
            get { return _ATTR_PK; }
            set
            {
                if (_ATTR_PK != value)
                {
                    ReportPropertyChanging("ATTR_PK");
                    _ATTR_PK = value;
                    ReportPropertyChanged("ATTR_PK");
                }
            }
        }
        private Guid _ATTR_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid ATTR_Section_FK
        {
            get { return _ATTR_Section_FK; }
            set
            {
                if (_ATTR_Section_FK != value)
                {
                    ReportPropertyChanging("ATTR_Section_FK");
                    _ATTR_Section_FK = value;
                    ReportPropertyChanged("ATTR_Section_FK");
                }
            }
        }
        private Guid _ATTR_Section_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ATTR_AttributeID
        {
            get { return _ATTR_AttributeID; }
            set
            {
                if (_ATTR_AttributeID != value)
                {
                    ReportPropertyChanging("ATTR_AttributeID");
                    _ATTR_AttributeID = value;
                    ReportPropertyChanged("ATTR_AttributeID");
                }
            }
        }
        private string _ATTR_AttributeID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ATTR_Shape_WKT
        {
            get { return _ATTR_Shape_WKT; }
            set
            {
                if (_ATTR_Shape_WKT != value)
                {
                    ReportPropertyChanging("ATTR_Shape_WKT");
                    _ATTR_Shape_WKT = value;
                    ReportPropertyChanged("ATTR_Shape_WKT");
                }
            }
        }
        private string _ATTR_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ATTR_Description
        {
            get { return _ATTR_Description; }
            set
            {
                if (_ATTR_Description != value)
                {
                    ReportPropertyChanging("ATTR_Description");
                    _ATTR_Description = value;
                    ReportPropertyChanged("ATTR_Description");
                }
            }
        }
        private string _ATTR_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? ATTR_SortOrder
        {
            get { return _ATTR_SortOrder; }
            set
            {
                if (_ATTR_SortOrder != value)
                {
                    ReportPropertyChanging("ATTR_SortOrder");
                    _ATTR_SortOrder = value;
                    ReportPropertyChanged("ATTR_SortOrder");
                }
            }
        }
        private int? _ATTR_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ATTR_SysData
        {
            get { return _ATTR_SysData; }
            set
            {
                if (_ATTR_SysData != value)
                {
                    ReportPropertyChanging("ATTR_SysData");
                    _ATTR_SysData = value;
                    ReportPropertyChanged("ATTR_SysData");
                }
            }
        }
        private decimal? _ATTR_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? ATTR_Deleted
        {
            get { return _ATTR_Deleted; }
            set
            {
                if (_ATTR_Deleted != value)
                {
                    ReportPropertyChanging("ATTR_Deleted");
                    _ATTR_Deleted = value;
                    ReportPropertyChanged("ATTR_Deleted");
                }
            }
        }
        private DateTime? _ATTR_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? ATTR_TimeStamp
        {
            get { return _ATTR_TimeStamp; }
            set
            {
                if (_ATTR_TimeStamp != value)
                {
                    ReportPropertyChanging("ATTR_TimeStamp");
                    _ATTR_TimeStamp = value;
                    ReportPropertyChanged("ATTR_TimeStamp");
                }
            }
        }
        private DateTime? _ATTR_TimeStamp;
    }
}
