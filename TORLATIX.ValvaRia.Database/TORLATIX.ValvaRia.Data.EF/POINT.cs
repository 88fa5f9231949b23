// Generated from the POINT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>POINT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "POINT")]
    [Serializable]
    public partial class POINT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid POINT_PK
        {
            get { return _POINT_PK; }
            set
            {
                if (_POINT_PK != value)
                {
                    ReportPropertyChanging("POINT_PK");
                    _POINT_PK = value;
                    ReportPropertyChanged("POINT_PK");
                }
            }
        }
        private Guid _POINT_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POINT_GeoObject_FK
        {
            get { return _POINT_GeoObject_FK; }
            set
            {
                if (_POINT_GeoObject_FK != value)
                {
                    ReportPropertyChanging("POINT_GeoObject_FK");
                    _POINT_GeoObject_FK = value;
                    ReportPropertyChanged("POINT_GeoObject_FK");
                }
            }
        }
        private Guid? _POINT_GeoObject_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Type
        {
            get { return _POINT_Type; }
            set
            {
                if (_POINT_Type != value)
                {
                    ReportPropertyChanging("POINT_Type");
                    _POINT_Type = value;
                    ReportPropertyChanged("POINT_Type");
                }
            }
        }
        private string _POINT_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_GridSystem
        {
            get { return _POINT_GridSystem; }
            set
            {
                if (_POINT_GridSystem != value)
                {
                    ReportPropertyChanging("POINT_GridSystem");
                    _POINT_GridSystem = value;
                    ReportPropertyChanged("POINT_GridSystem");
                }
            }
        }
        private string _POINT_GridSystem;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_HeightSystem
        {
            get { return _POINT_HeightSystem; }
            set
            {
                if (_POINT_HeightSystem != value)
                {
                    ReportPropertyChanging("POINT_HeightSystem");
                    _POINT_HeightSystem = value;
                    ReportPropertyChanged("POINT_HeightSystem");
                }
            }
        }
        private string _POINT_HeightSystem;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_X
        {
            get { return _POINT_X; }
            set
            {
                if (_POINT_X != value)
                {
                    ReportPropertyChanging("POINT_X");
                    _POINT_X = value;
                    ReportPropertyChanged("POINT_X");
                }
            }
        }
        private decimal? _POINT_X;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_X_Reference
        {
            get { return _POINT_X_Reference; }
            set
            {
                if (_POINT_X_Reference != value)
                {
                    ReportPropertyChanging("POINT_X_Reference");
                    _POINT_X_Reference = value;
                    ReportPropertyChanged("POINT_X_Reference");
                }
            }
        }
        private string _POINT_X_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_Y
        {
            get { return _POINT_Y; }
            set
            {
                if (_POINT_Y != value)
                {
                    ReportPropertyChanging("POINT_Y");
                    _POINT_Y = value;
                    ReportPropertyChanged("POINT_Y");
                }
            }
        }
        private decimal? _POINT_Y;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Y_Reference
        {
            get { return _POINT_Y_Reference; }
            set
            {
                if (_POINT_Y_Reference != value)
                {
                    ReportPropertyChanging("POINT_Y_Reference");
                    _POINT_Y_Reference = value;
                    ReportPropertyChanged("POINT_Y_Reference");
                }
            }
        }
        private string _POINT_Y_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_Z
        {
            get { return _POINT_Z; }
            set
            {
                if (_POINT_Z != value)
                {
                    ReportPropertyChanging("POINT_Z");
                    _POINT_Z = value;
                    ReportPropertyChanged("POINT_Z");
                }
            }
        }
        private decimal? _POINT_Z;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Z_Reference
        {
            get { return _POINT_Z_Reference; }
            set
            {
                if (_POINT_Z_Reference != value)
                {
                    ReportPropertyChanging("POINT_Z_Reference");
                    _POINT_Z_Reference = value;
                    ReportPropertyChanged("POINT_Z_Reference");
                }
            }
        }
        private string _POINT_Z_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_XY_Acc
        {
            get { return _POINT_XY_Acc; }
            set
            {
                if (_POINT_XY_Acc != value)
                {
                    ReportPropertyChanging("POINT_XY_Acc");
                    _POINT_XY_Acc = value;
                    ReportPropertyChanged("POINT_XY_Acc");
                }
            }
        }
        private string _POINT_XY_Acc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Z_Acc
        {
            get { return _POINT_Z_Acc; }
            set
            {
                if (_POINT_Z_Acc != value)
                {
                    ReportPropertyChanging("POINT_Z_Acc");
                    _POINT_Z_Acc = value;
                    ReportPropertyChanged("POINT_Z_Acc");
                }
            }
        }
        private string _POINT_Z_Acc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_VerticalDatum
        {
            get { return _POINT_VerticalDatum; }
            set
            {
                if (_POINT_VerticalDatum != value)
                {
                    ReportPropertyChanging("POINT_VerticalDatum");
                    _POINT_VerticalDatum = value;
                    ReportPropertyChanged("POINT_VerticalDatum");
                }
            }
        }
        private string _POINT_VerticalDatum;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Attribute
        {
            get { return _POINT_Attribute; }
            set
            {
                if (_POINT_Attribute != value)
                {
                    ReportPropertyChanging("POINT_Attribute");
                    _POINT_Attribute = value;
                    ReportPropertyChanged("POINT_Attribute");
                }
            }
        }
        private string _POINT_Attribute;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_Difference
        {
            get { return _POINT_Difference; }
            set
            {
                if (_POINT_Difference != value)
                {
                    ReportPropertyChanging("POINT_Difference");
                    _POINT_Difference = value;
                    ReportPropertyChanged("POINT_Difference");
                }
            }
        }
        private decimal? _POINT_Difference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_ArcType
        {
            get { return _POINT_ArcType; }
            set
            {
                if (_POINT_ArcType != value)
                {
                    ReportPropertyChanging("POINT_ArcType");
                    _POINT_ArcType = value;
                    ReportPropertyChanged("POINT_ArcType");
                }
            }
        }
        private string _POINT_ArcType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_ArcReference
        {
            get { return _POINT_ArcReference; }
            set
            {
                if (_POINT_ArcReference != value)
                {
                    ReportPropertyChanging("POINT_ArcReference");
                    _POINT_ArcReference = value;
                    ReportPropertyChanged("POINT_ArcReference");
                }
            }
        }
        private string _POINT_ArcReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Memo
        {
            get { return _POINT_Memo; }
            set
            {
                if (_POINT_Memo != value)
                {
                    ReportPropertyChanging("POINT_Memo");
                    _POINT_Memo = value;
                    ReportPropertyChanged("POINT_Memo");
                }
            }
        }
        private string _POINT_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Foreign_REF
        {
            get { return _POINT_Foreign_REF; }
            set
            {
                if (_POINT_Foreign_REF != value)
                {
                    ReportPropertyChanging("POINT_Foreign_REF");
                    _POINT_Foreign_REF = value;
                    ReportPropertyChanged("POINT_Foreign_REF");
                }
            }
        }
        private string _POINT_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POINT_SortOrder
        {
            get { return _POINT_SortOrder; }
            set
            {
                if (_POINT_SortOrder != value)
                {
                    ReportPropertyChanging("POINT_SortOrder");
                    _POINT_SortOrder = value;
                    ReportPropertyChanged("POINT_SortOrder");
                }
            }
        }
        private int? _POINT_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_SysData
        {
            get { return _POINT_SysData; }
            set
            {
                if (_POINT_SysData != value)
                {
                    ReportPropertyChanging("POINT_SysData");
                    _POINT_SysData = value;
                    ReportPropertyChanged("POINT_SysData");
                }
            }
        }
        private decimal? _POINT_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POINT_Deleted
        {
            get { return _POINT_Deleted; }
            set
            {
                if (_POINT_Deleted != value)
                {
                    ReportPropertyChanging("POINT_Deleted");
                    _POINT_Deleted = value;
                    ReportPropertyChanged("POINT_Deleted");
                }
            }
        }
        private DateTime? _POINT_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POINT_TimeStamp
        {
            get { return _POINT_TimeStamp; }
            set
            {
                if (_POINT_TimeStamp != value)
                {
                    ReportPropertyChanging("POINT_TimeStamp");
                    _POINT_TimeStamp = value;
                    ReportPropertyChanged("POINT_TimeStamp");
                }
            }
        }
        private DateTime? _POINT_TimeStamp;
    }
}
