// Generated from the NODSOC table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODSOC row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODSOC")]
    [Serializable]
    public partial class NODSOC : TrackedEntity
    {
        /// <summary>
        /// Holds one row of the NODSOC table of the WCUSERModel entity model, with one property for
        /// each column. Getters return the private backing fields directly. Setters pass the field
        /// by reference, the value and the column-name literal to the inherited SetValue. SOC_PK is
        /// the only key, and SOC_PK and SOC_Node_FK are the only non-nullable columns. Every other
        /// column is a nullable value type or a string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SOC_PK { get => _SOC_PK; set => SetValue(ref _SOC_PK, value, "SOC_PK"); }
        private Guid _SOC_PK;

        /// <summary>
        /// SOC_Node_FK is a non-nullable Guid, unlike SOC_Point_REF further down, so every row
        /// carries a value for it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SOC_Node_FK { get => _SOC_Node_FK; set => SetValue(ref _SOC_Node_FK, value, "SOC_Node_FK"); }
        private Guid _SOC_Node_FK;

        /// <summary>
        /// SOC_Type, SOC_Material and SOC_Shape are plain nullable strings, and the class places no
        /// check on their contents.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_Type { get => _SOC_Type; set => SetValue(ref _SOC_Type, value, "SOC_Type"); }
        private string _SOC_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_Position { get => _SOC_Position; set => SetValue(ref _SOC_Position, value, "SOC_Position"); }
        private decimal? _SOC_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_Material { get => _SOC_Material; set => SetValue(ref _SOC_Material, value, "SOC_Material"); }
        private string _SOC_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_Shape { get => _SOC_Shape; set => SetValue(ref _SOC_Shape, value, "SOC_Shape"); }
        private string _SOC_Shape;

        /// <summary>
        /// SOC_PackerLength is typed string, not decimal like the diameter and tube-length columns
        /// around it. Any arithmetic on it needs a parse first and may meet null or non-numeric
        /// text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_PackerLength { get => _SOC_PackerLength; set => SetValue(ref _SOC_PackerLength, value, "SOC_PackerLength"); }
        private string _SOC_PackerLength;

        /// <summary>
        /// Dimensions from here to SOC_TubeInnerDiameter are decimal?, where null means no value
        /// was stored and is distinct from 0. No relation between inner and outer diameter is
        /// enforced here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_InnerDiameter { get => _SOC_InnerDiameter; set => SetValue(ref _SOC_InnerDiameter, value, "SOC_InnerDiameter"); }
        private decimal? _SOC_InnerDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_OuterDiameter { get => _SOC_OuterDiameter; set => SetValue(ref _SOC_OuterDiameter, value, "SOC_OuterDiameter"); }
        private decimal? _SOC_OuterDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_TubeLength { get => _SOC_TubeLength; set => SetValue(ref _SOC_TubeLength, value, "SOC_TubeLength"); }
        private decimal? _SOC_TubeLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_TubeInnerDiameter { get => _SOC_TubeInnerDiameter; set => SetValue(ref _SOC_TubeInnerDiameter, value, "SOC_TubeInnerDiameter"); }
        private decimal? _SOC_TubeInnerDiameter;

        /// <summary>
        /// The five surface columns are stored independently. This class does not compute
        /// SOC_Surface from SOC_SurfaceTank, SOC_SurfaceExtra, SOC_SurfaceOther or
        /// SOC_SurfaceSensor.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_Surface { get => _SOC_Surface; set => SetValue(ref _SOC_Surface, value, "SOC_Surface"); }
        private decimal? _SOC_Surface;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SurfaceTank { get => _SOC_SurfaceTank; set => SetValue(ref _SOC_SurfaceTank, value, "SOC_SurfaceTank"); }
        private decimal? _SOC_SurfaceTank;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SurfaceExtra { get => _SOC_SurfaceExtra; set => SetValue(ref _SOC_SurfaceExtra, value, "SOC_SurfaceExtra"); }
        private decimal? _SOC_SurfaceExtra;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SurfaceOther { get => _SOC_SurfaceOther; set => SetValue(ref _SOC_SurfaceOther, value, "SOC_SurfaceOther"); }
        private decimal? _SOC_SurfaceOther;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SurfaceSensor { get => _SOC_SurfaceSensor; set => SetValue(ref _SOC_SurfaceSensor, value, "SOC_SurfaceSensor"); }
        private decimal? _SOC_SurfaceSensor;

        /// <summary>
        /// The volume columns likewise hold whatever is assigned, with no total kept in step.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_Volume { get => _SOC_Volume; set => SetValue(ref _SOC_Volume, value, "SOC_Volume"); }
        private decimal? _SOC_Volume;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_VolumeExtra { get => _SOC_VolumeExtra; set => SetValue(ref _SOC_VolumeExtra, value, "SOC_VolumeExtra"); }
        private decimal? _SOC_VolumeExtra;

        /// <summary>
        /// The spelling SOC_VolumnOther appears alike in the property, the backing field and the
        /// literal passed to SetValue. A rename has to touch all three, and the compiler does not
        /// check the string literal.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_VolumnOther { get => _SOC_VolumnOther; set => SetValue(ref _SOC_VolumnOther, value, "SOC_VolumnOther"); }
        private decimal? _SOC_VolumnOther;

        /// <summary>
        /// SOC_InletBranches is an int? column held separately from the string SOC_InletLists
        /// below, and nothing here keeps the two in agreement.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SOC_InletBranches { get => _SOC_InletBranches; set => SetValue(ref _SOC_InletBranches, value, "SOC_InletBranches"); }
        private int? _SOC_InletBranches;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_InletLists { get => _SOC_InletLists; set => SetValue(ref _SOC_InletLists, value, "SOC_InletLists"); }
        private string _SOC_InletLists;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SOC_Memo { get => _SOC_Memo; set => SetValue(ref _SOC_Memo, value, "SOC_Memo"); }
        private string _SOC_Memo;

        /// <summary>
        /// SOC_Point_REF is the only _REF column of this table and, being Guid?, may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SOC_Point_REF { get => _SOC_Point_REF; set => SetValue(ref _SOC_Point_REF, value, "SOC_Point_REF"); }
        private Guid? _SOC_Point_REF;

        /// <summary>
        /// SOC_SortOrder is int?, so rows without a value hold null rather than 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SOC_SortOrder { get => _SOC_SortOrder; set => SetValue(ref _SOC_SortOrder, value, "SOC_SortOrder"); }
        private int? _SOC_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SOC_SysData { get => _SOC_SysData; set => SetValue(ref _SOC_SysData, value, "SOC_SysData"); }
        private decimal? _SOC_SysData;

        /// <summary>
        /// SOC_Deleted and SOC_TimeStamp are nullable DateTime columns that this class never sets
        /// on its own. Callers assign them through the setters like any other column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SOC_Deleted { get => _SOC_Deleted; set => SetValue(ref _SOC_Deleted, value, "SOC_Deleted"); }
        private DateTime? _SOC_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SOC_TimeStamp { get => _SOC_TimeStamp; set => SetValue(ref _SOC_TimeStamp, value, "SOC_TimeStamp"); }
        private DateTime? _SOC_TimeStamp;
    }
}
