// Generated from the GEOOBJ table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>GEOOBJ row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "GEOOBJ")]
    [Serializable]
    public partial class GEOOBJ : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid GO_PK
        {
            get { return _GO_PK; }
            set
            {
                if (_GO_PK != value)
                {
                    ReportPropertyChanging("GO_PK");
                    _GO_PK = value;
                    ReportPropertyChanged("GO_PK");
                }
            }
        }
        private Guid _GO_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GO_TechAsst_REF
        {
            get { return _GO_TechAsst_REF; }
            set
            {
                if (_GO_TechAsst_REF != value)
                {
                    ReportPropertyChanging("GO_TechAsst_REF");
                    _GO_TechAsst_REF = value;
                    ReportPropertyChanged("GO_TechAsst_REF");
                }
            }
        }
        private Guid? _GO_TechAsst_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GO_TableDir_REF
        {
            get { return _GO_TableDir_REF; }
            set
            {
                if (_GO_TableDir_REF != value)
                {
                    ReportPropertyChanging("GO_TableDir_REF");
                    _GO_TableDir_REF = value;
                    ReportPropertyChanged("GO_TableDir_REF");
                }
            }
        }
        private Guid? _GO_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GO_Record_REF
        {
            get { return _GO_Record_REF; }
            set
            {
                if (_GO_Record_REF != value)
                {
                    ReportPropertyChanging("GO_Record_REF");
                    _GO_Record_REF = value;
                    ReportPropertyChanged("GO_Record_REF");
                }
            }
        }
        private Guid? _GO_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Key
        {
            get { return _GO_Key; }
            set
            {
                if (_GO_Key != value)
                {
                    ReportPropertyChanging("GO_Key");
                    _GO_Key = value;
                    ReportPropertyChanged("GO_Key");
                }
            }
        }
        private string _GO_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Type
        {
            get { return _GO_Type; }
            set
            {
                if (_GO_Type != value)
                {
                    ReportPropertyChanging("GO_Type");
                    _GO_Type = value;
                    ReportPropertyChanged("GO_Type");
                }
            }
        }
        private string _GO_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_ObjectType
        {
            get { return _GO_ObjectType; }
            set
            {
                if (_GO_ObjectType != value)
                {
                    ReportPropertyChanging("GO_ObjectType");
                    _GO_ObjectType = value;
                    ReportPropertyChanged("GO_ObjectType");
                }
            }
        }
        private string _GO_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_GeometryType
        {
            get { return _GO_GeometryType; }
            set
            {
                if (_GO_GeometryType != value)
                {
                    ReportPropertyChanging("GO_GeometryType");
                    _GO_GeometryType = value;
                    ReportPropertyChanged("GO_GeometryType");
                }
            }
        }
        private string _GO_GeometryType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_AreaType
        {
            get { return _GO_AreaType; }
            set
            {
                if (_GO_AreaType != value)
                {
                    ReportPropertyChanging("GO_AreaType");
                    _GO_AreaType = value;
                    ReportPropertyChanged("GO_AreaType");
                }
            }
        }
        private string _GO_AreaType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_ProtectionArea
        {
            get { return _GO_ProtectionArea; }
            set
            {
                if (_GO_ProtectionArea != value)
                {
                    ReportPropertyChanging("GO_ProtectionArea");
                    _GO_ProtectionArea = value;
                    ReportPropertyChanged("GO_ProtectionArea");
                }
            }
        }
        private string _GO_ProtectionArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_FloodArea
        {
            get { return _GO_FloodArea; }
            set
            {
                if (_GO_FloodArea != value)
                {
                    ReportPropertyChanging("GO_FloodArea");
                    _GO_FloodArea = value;
                    ReportPropertyChanged("GO_FloodArea");
                }
            }
        }
        private string _GO_FloodArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GO_Date
        {
            get { return _GO_Date; }
            set
            {
                if (_GO_Date != value)
                {
                    ReportPropertyChanging("GO_Date");
                    _GO_Date = value;
                    ReportPropertyChanged("GO_Date");
                }
            }
        }
        private DateTime? _GO_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Owner
        {
            get { return _GO_Owner; }
            set
            {
                if (_GO_Owner != value)
                {
                    ReportPropertyChanging("GO_Owner");
                    _GO_Owner = value;
                    ReportPropertyChanged("GO_Owner");
                }
            }
        }
        private string _GO_Owner;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_RegisterNumber
        {
            get { return _GO_RegisterNumber; }
            set
            {
                if (_GO_RegisterNumber != value)
                {
                    ReportPropertyChanging("GO_RegisterNumber");
                    _GO_RegisterNumber = value;
                    ReportPropertyChanged("GO_RegisterNumber");
                }
            }
        }
        private string _GO_RegisterNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_GridSystem
        {
            get { return _GO_GridSystem; }
            set
            {
                if (_GO_GridSystem != value)
                {
                    ReportPropertyChanging("GO_GridSystem");
                    _GO_GridSystem = value;
                    ReportPropertyChanged("GO_GridSystem");
                }
            }
        }
        private string _GO_GridSystem;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_GPSAccuracy
        {
            get { return _GO_GPSAccuracy; }
            set
            {
                if (_GO_GPSAccuracy != value)
                {
                    ReportPropertyChanging("GO_GPSAccuracy");
                    _GO_GPSAccuracy = value;
                    ReportPropertyChanged("GO_GPSAccuracy");
                }
            }
        }
        private string _GO_GPSAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GO_X_Reference
        {
            get { return _GO_X_Reference; }
            set
            {
                if (_GO_X_Reference != value)
                {
                    ReportPropertyChanging("GO_X_Reference");
                    _GO_X_Reference = value;
                    ReportPropertyChanged("GO_X_Reference");
                }
            }
        }
        private decimal? _GO_X_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GO_Y_Reference
        {
            get { return _GO_Y_Reference; }
            set
            {
                if (_GO_Y_Reference != value)
                {
                    ReportPropertyChanging("GO_Y_Reference");
                    _GO_Y_Reference = value;
                    ReportPropertyChanged("GO_Y_Reference");
                }
            }
        }
        private decimal? _GO_Y_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GO_Z_Reference
        {
            get { return _GO_Z_Reference; }
            set
            {
                if (_GO_Z_Reference != value)
                {
                    ReportPropertyChanging("GO_Z_Reference");
                    _GO_Z_Reference = value;
                    ReportPropertyChanged("GO_Z_Reference");
                }
            }
        }
        private decimal? _GO_Z_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_XY_Acc
        {
            get { return _GO_XY_Acc; }
            set
            {
                if (_GO_XY_Acc != value)
                {
                    ReportPropertyChanging("GO_XY_Acc");
                    _GO_XY_Acc = value;
                    ReportPropertyChanged("GO_XY_Acc");
                }
            }
        }
        private string _GO_XY_Acc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Z_Acc
        {
            get { return _GO_Z_Acc; }
            set
            {
                if (_GO_Z_Acc != value)
                {
                    ReportPropertyChanging("GO_Z_Acc");
                    _GO_Z_Acc = value;
                    ReportPropertyChanged("GO_Z_Acc");
                }
            }
        }
        private string _GO_Z_Acc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_GEOSoftware
        {
            get { return _GO_GEOSoftware; }
            set
            {
                if (_GO_GEOSoftware != value)
                {
                    ReportPropertyChanging("GO_GEOSoftware");
                    _GO_GEOSoftware = value;
                    ReportPropertyChanged("GO_GEOSoftware");
                }
            }
        }
        private string _GO_GEOSoftware;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Shape_WKT
        {
            get { return _GO_Shape_WKT; }
            set
            {
                if (_GO_Shape_WKT != value)
                {
                    ReportPropertyChanging("GO_Shape_WKT");
                    _GO_Shape_WKT = value;
                    ReportPropertyChanged("GO_Shape_WKT");
                }
            }
        }
        private string _GO_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Memo
        {
            get { return _GO_Memo; }
            set
            {
                if (_GO_Memo != value)
                {
                    ReportPropertyChanging("GO_Memo");
                    _GO_Memo = value;
                    ReportPropertyChanged("GO_Memo");
                }
            }
        }
        private string _GO_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GO_Control
        {
            get { return _GO_Control; }
            set
            {
                if (_GO_Control != value)
                {
                    ReportPropertyChanging("GO_Control");
                    _GO_Control = value;
                    ReportPropertyChanged("GO_Control");
                }
            }
        }
        private long? _GO_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Foreign_REF
        {
            get { return _GO_Foreign_REF; }
            set
            {
                if (_GO_Foreign_REF != value)
                {
                    ReportPropertyChanging("GO_Foreign_REF");
                    _GO_Foreign_REF = value;
                    ReportPropertyChanged("GO_Foreign_REF");
                }
            }
        }
        private string _GO_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GO_SortOrder
        {
            get { return _GO_SortOrder; }
            set
            {
                if (_GO_SortOrder != value)
                {
                    ReportPropertyChanging("GO_SortOrder");
                    _GO_SortOrder = value;
                    ReportPropertyChanged("GO_SortOrder");
                }
            }
        }
        private int? _GO_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GO_SysData
        {
            get { return _GO_SysData; }
            set
            {
                if (_GO_SysData != value)
                {
                    ReportPropertyChanging("GO_SysData");
                    _GO_SysData = value;
                    ReportPropertyChanged("GO_SysData");
                }
            }
        }
        private decimal? _GO_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GO_Deleted
        {
            get { return _GO_Deleted; }
            set
            {
                if (_GO_Deleted != value)
                {
                    ReportPropertyChanging("GO_Deleted");
                    _GO_Deleted = value;
                    ReportPropertyChanged("GO_Deleted");
                }
            }
        }
        private DateTime? _GO_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GO_TimeStamp
        {
            get { return _GO_TimeStamp; }
            set
            {
                if (_GO_TimeStamp != value)
                {
                    ReportPropertyChanging("GO_TimeStamp");
                    _GO_TimeStamp = value;
                    ReportPropertyChanged("GO_TimeStamp");
                }
            }
        }
        private DateTime? _GO_TimeStamp;
    }
}
