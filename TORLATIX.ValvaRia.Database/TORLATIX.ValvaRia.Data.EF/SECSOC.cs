// Generated from the SECSOC table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECSOC row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECSOC")]
    [Serializable]
    public partial class SECSOC : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SOC_PK
        {
            get { return _SOC_PK; }
            set
            {
                if (_SOC_PK != value)
                {
                    ReportPropertyChanging("SOC_PK");
                    _SOC_PK = value;
                    ReportPropertyChanged("SOC_PK");
                }
            }
        }
        private Guid _SOC_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SOC_Section_FK
        {
            get { return _SOC_Section_FK; }
            set
            {
                if (_SOC_Section_FK != value)
                {
                    ReportPropertyChanging("SOC_Section_FK");
                    _SOC_Section_FK = value;
                    ReportPropertyChanged("SOC_Section_FK");
                }
            }
        }
        private Guid _SOC_Section_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_Type
        {
            get { return _SOC_Type; }
            set
            {
                if (_SOC_Type != value)
                {
                    ReportPropertyChanging("SOC_Type");
                    _SOC_Type = value;
                    ReportPropertyChanged("SOC_Type");
                }
            }
        }
        private string _SOC_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_Position
        {
            get { return _SOC_Position; }
            set
            {
                if (_SOC_Position != value)
                {
                    ReportPropertyChanging("SOC_Position");
                    _SOC_Position = value;
                    ReportPropertyChanged("SOC_Position");
                }
            }
        }
        private decimal? _SOC_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_Material
        {
            get { return _SOC_Material; }
            set
            {
                if (_SOC_Material != value)
                {
                    ReportPropertyChanging("SOC_Material");
                    _SOC_Material = value;
                    ReportPropertyChanged("SOC_Material");
                }
            }
        }
        private string _SOC_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_Shape
        {
            get { return _SOC_Shape; }
            set
            {
                if (_SOC_Shape != value)
                {
                    ReportPropertyChanging("SOC_Shape");
                    _SOC_Shape = value;
                    ReportPropertyChanged("SOC_Shape");
                }
            }
        }
        private string _SOC_Shape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_PackerLength
        {
            get { return _SOC_PackerLength; }
            set
            {
                if (_SOC_PackerLength != value)
                {
                    ReportPropertyChanging("SOC_PackerLength");
                    _SOC_PackerLength = value;
                    ReportPropertyChanged("SOC_PackerLength");
                }
            }
        }
        private string _SOC_PackerLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_InnerDiameter
        {
            get { return _SOC_InnerDiameter; }
            set
            {
                if (_SOC_InnerDiameter != value)
                {
                    ReportPropertyChanging("SOC_InnerDiameter");
                    _SOC_InnerDiameter = value;
                    ReportPropertyChanged("SOC_InnerDiameter");
                }
            }
        }
        private decimal? _SOC_InnerDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_OuterDiameter
        {
            get { return _SOC_OuterDiameter; }
            set
            {
                if (_SOC_OuterDiameter != value)
                {
                    ReportPropertyChanging("SOC_OuterDiameter");
                    _SOC_OuterDiameter = value;
                    ReportPropertyChanged("SOC_OuterDiameter");
                }
            }
        }
        private decimal? _SOC_OuterDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_TubeLength
        {
            get { return _SOC_TubeLength; }
            set
            {
                if (_SOC_TubeLength != value)
                {
                    ReportPropertyChanging("SOC_TubeLength");
                    _SOC_TubeLength = value;
                    ReportPropertyChanged("SOC_TubeLength");
                }
            }
        }
        private decimal? _SOC_TubeLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_TubeInnerDiameter
        {
            get { return _SOC_TubeInnerDiameter; }
            set
            {
                if (_SOC_TubeInnerDiameter != value)
                {
                    ReportPropertyChanging("SOC_TubeInnerDiameter");
                    _SOC_TubeInnerDiameter = value;
                    ReportPropertyChanged("SOC_TubeInnerDiameter");
                }
            }
        }
        private decimal? _SOC_TubeInnerDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_Surface
        {
            get { return _SOC_Surface; }
            set
            {
                if (_SOC_Surface != value)
                {
                    ReportPropertyChanging("SOC_Surface");
                    _SOC_Surface = value;
                    ReportPropertyChanged("SOC_Surface");
                }
            }
        }
        private decimal? _SOC_Surface;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SurfaceTank
        {
            get { return _SOC_SurfaceTank; }
            set
            {
                if (_SOC_SurfaceTank != value)
                {
                    ReportPropertyChanging("SOC_SurfaceTank");
                    _SOC_SurfaceTank = value;
                    ReportPropertyChanged("SOC_SurfaceTank");
                }
            }
        }
        private decimal? _SOC_SurfaceTank;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SurfaceExtra
        {
            get { return _SOC_SurfaceExtra; }
            set
            {
                if (_SOC_SurfaceExtra != value)
                {
                    ReportPropertyChanging("SOC_SurfaceExtra");
                    _SOC_SurfaceExtra = value;
                    ReportPropertyChanged("SOC_SurfaceExtra");
                }
            }
        }
        private decimal? _SOC_SurfaceExtra;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SurfaceOther
        {
            get { return _SOC_SurfaceOther; }
            set
            {
                if (_SOC_SurfaceOther != value)
                {
                    ReportPropertyChanging("SOC_SurfaceOther");
                    _SOC_SurfaceOther = value;
                    ReportPropertyChanged("SOC_SurfaceOther");
                }
            }
        }
        private decimal? _SOC_SurfaceOther;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SurfaceSensor
        {
            get { return _SOC_SurfaceSensor; }
            set
            {
                if (_SOC_SurfaceSensor != value)
                {
                    ReportPropertyChanging("SOC_SurfaceSensor");
                    _SOC_SurfaceSensor = value;
                    ReportPropertyChanged("SOC_SurfaceSensor");
                }
            }
        }
        private decimal? _SOC_SurfaceSensor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_Volume
        {
            get { return _SOC_Volume; }
            set
            {
                if (_SOC_Volume != value)
                {
                    ReportPropertyChanging("SOC_Volume");
                    _SOC_Volume = value;
                    ReportPropertyChanged("SOC_Volume");
                }
            }
        }
        private decimal? _SOC_Volume;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_VolumeExtra
        {
            get { return _SOC_VolumeExtra; }
            set
            {
                if (_SOC_VolumeExtra != value)
                {
                    ReportPropertyChanging("SOC_VolumeExtra");
                    _SOC_VolumeExtra = value;
                    ReportPropertyChanged("SOC_VolumeExtra");
                }
            }
        }
        private decimal? _SOC_VolumeExtra;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_VolumnOther
        {
            get { return _SOC_VolumnOther; }
            set
            {
                if (_SOC_VolumnOther != value)
                {
                    ReportPropertyChanging("SOC_VolumnOther");
                    _SOC_VolumnOther = value;
                    ReportPropertyChanged("SOC_VolumnOther");
                }
            }
        }
        private decimal? _SOC_VolumnOther;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SOC_InletBranches
        {
            get { return _SOC_InletBranches; }
            set
            {
                if (_SOC_InletBranches != value)
                {
                    ReportPropertyChanging("SOC_InletBranches");
                    _SOC_InletBranches = value;
                    ReportPropertyChanged("SOC_InletBranches");
                }
            }
        }
        private int? _SOC_InletBranches;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_InletLists
        {
            get { return _SOC_InletLists; }
            set
            {
                if (_SOC_InletLists != value)
                {
                    ReportPropertyChanging("SOC_InletLists");
                    _SOC_InletLists = value;
                    ReportPropertyChanged("SOC_InletLists");
                }
            }
        }
        private string _SOC_InletLists;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_Memo
        {
            get { return _SOC_Memo; }
            set
            {
                if (_SOC_Memo != value)
                {
                    ReportPropertyChanging("SOC_Memo");
                    _SOC_Memo = value;
                    ReportPropertyChanged("SOC_Memo");
                }
            }
        }
        private string _SOC_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SOC_Point_REF
        {
            get { return _SOC_Point_REF; }
            set
            {
                if (_SOC_Point_REF != value)
                {
                    ReportPropertyChanging("SOC_Point_REF");
                    _SOC_Point_REF = value;
                    ReportPropertyChanged("SOC_Point_REF");
                }
            }
        }
        private Guid? _SOC_Point_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SOC_SortOrder
        {
            get { return _SOC_SortOrder; }
            set
            {
                if (_SOC_SortOrder != value)
                {
                    ReportPropertyChanging("SOC_SortOrder");
                    _SOC_SortOrder = value;
                    ReportPropertyChanged("SOC_SortOrder");
                }
            }
        }
        private int? _SOC_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SysData
        {
            get { return _SOC_SysData; }
            set
            {
                if (_SOC_SysData != value)
                {
                    ReportPropertyChanging("SOC_SysData");
                    _SOC_SysData = value;
                    ReportPropertyChanged("SOC_SysData");
                }
            }
        }
        private decimal? _SOC_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SOC_Deleted
        {
            get { return _SOC_Deleted; }
            set
            {
                if (_SOC_Deleted != value)
                {
                    ReportPropertyChanging("SOC_Deleted");
                    _SOC_Deleted = value;
                    ReportPropertyChanged("SOC_Deleted");
                }
            }
        }
        private DateTime? _SOC_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SOC_TimeStamp
        {
            get { return _SOC_TimeStamp; }
            set
            {
                if (_SOC_TimeStamp != value)
                {
                    ReportPropertyChanging("SOC_TimeStamp");
                    _SOC_TimeStamp = value;
                    ReportPropertyChanged("SOC_TimeStamp");
                }
            }
        }
        private DateTime? _SOC_TimeStamp;
    }
}
