// Generated from the POINT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>POINT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "POINT")]
    [Serializable]
    public partial class POINT : TrackedEntity
    {
        /// <summary>
        /// POINT_PK is the sole entity key and the only non-nullable column; every other property
        /// here, including the Guid? of POINT_GeoObject_FK, accepts null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid POINT_PK { get => _POINT_PK; set => SetValue(ref _POINT_PK, value, "POINT_PK"); }
        /// <summary>
        /// The setter passes this field by ref to the inherited SetValue with the column name as a
        /// string, and never assigns it itself.
        /// </summary>
        private Guid _POINT_PK;

        /// <summary>
        /// POINT_GeoObject_FK is an ordinary Guid? scalar, set through SetValue like the rest; a
        /// point whose value is null stores no link in this column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POINT_GeoObject_FK { get => _POINT_GeoObject_FK; set => SetValue(ref _POINT_GeoObject_FK, value, "POINT_GeoObject_FK"); }
        private Guid? _POINT_GeoObject_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Type { get => _POINT_Type; set => SetValue(ref _POINT_Type, value, "POINT_Type"); }
        private string _POINT_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_GridSystem { get => _POINT_GridSystem; set => SetValue(ref _POINT_GridSystem, value, "POINT_GridSystem"); }
        private string _POINT_GridSystem;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_HeightSystem { get => _POINT_HeightSystem; set => SetValue(ref _POINT_HeightSystem, value, "POINT_HeightSystem"); }
        private string _POINT_HeightSystem;

        /// <summary>
        /// Coordinates are decimal?, so base-10 values such as 2600000.125 are kept exactly, and a
        /// missing axis is null, which differs from a real coordinate of 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_X { get => _POINT_X; set => SetValue(ref _POINT_X, value, "POINT_X"); }
        private decimal? _POINT_X;

        /// <summary>
        /// Each axis has its value and a string _Reference beside it; the two are separate columns
        /// with separate setters, so assigning POINT_X leaves POINT_X_Reference as it was.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_X_Reference { get => _POINT_X_Reference; set => SetValue(ref _POINT_X_Reference, value, "POINT_X_Reference"); }
        private string _POINT_X_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_Y { get => _POINT_Y; set => SetValue(ref _POINT_Y, value, "POINT_Y"); }
        private decimal? _POINT_Y;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Y_Reference { get => _POINT_Y_Reference; set => SetValue(ref _POINT_Y_Reference, value, "POINT_Y_Reference"); }
        private string _POINT_Y_Reference;

        /// <summary>
        /// POINT_Z is independent of X and Y, so a row may carry X and Y with Z null; code that
        /// needs all three must check each one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_Z { get => _POINT_Z; set => SetValue(ref _POINT_Z, value, "POINT_Z"); }
        private decimal? _POINT_Z;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Z_Reference { get => _POINT_Z_Reference; set => SetValue(ref _POINT_Z_Reference, value, "POINT_Z_Reference"); }
        private string _POINT_Z_Reference;

        /// <summary>
        /// The accuracy columns are strings, not numbers, so they compare as text: ordinally "10"
        /// sorts before "9", and any numeric use needs parsing by the caller.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_XY_Acc { get => _POINT_XY_Acc; set => SetValue(ref _POINT_XY_Acc, value, "POINT_XY_Acc"); }
        private string _POINT_XY_Acc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Z_Acc { get => _POINT_Z_Acc; set => SetValue(ref _POINT_Z_Acc, value, "POINT_Z_Acc"); }
        private string _POINT_Z_Acc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_VerticalDatum { get => _POINT_VerticalDatum; set => SetValue(ref _POINT_VerticalDatum, value, "POINT_VerticalDatum"); }
        private string _POINT_VerticalDatum;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Attribute { get => _POINT_Attribute; set => SetValue(ref _POINT_Attribute, value, "POINT_Attribute"); }
        private string _POINT_Attribute;

        /// <summary>
        /// POINT_Difference is decimal? like the coordinates, so it can be null or any decimal
        /// value, negative ones included.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_Difference { get => _POINT_Difference; set => SetValue(ref _POINT_Difference, value, "POINT_Difference"); }
        private decimal? _POINT_Difference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_ArcType { get => _POINT_ArcType; set => SetValue(ref _POINT_ArcType, value, "POINT_ArcType"); }
        private string _POINT_ArcType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_ArcReference { get => _POINT_ArcReference; set => SetValue(ref _POINT_ArcReference, value, "POINT_ArcReference"); }
        private string _POINT_ArcReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Memo { get => _POINT_Memo; set => SetValue(ref _POINT_Memo, value, "POINT_Memo"); }
        private string _POINT_Memo;

        /// <summary>
        /// POINT_Foreign_REF is a string, unlike the Guid? POINT_GeoObject_FK, so its type enforces
        /// no GUID format.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POINT_Foreign_REF { get => _POINT_Foreign_REF; set => SetValue(ref _POINT_Foreign_REF, value, "POINT_Foreign_REF"); }
        private string _POINT_Foreign_REF;

        /// <summary>
        /// POINT_SortOrder is int?; rows with null here compare false against any number, so
        /// ordering code has to place them explicitly.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POINT_SortOrder { get => _POINT_SortOrder; set => SetValue(ref _POINT_SortOrder, value, "POINT_SortOrder"); }
        private int? _POINT_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POINT_SysData { get => _POINT_SysData; set => SetValue(ref _POINT_SysData, value, "POINT_SysData"); }
        private decimal? _POINT_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POINT_Deleted { get => _POINT_Deleted; set => SetValue(ref _POINT_Deleted, value, "POINT_Deleted"); }
        private DateTime? _POINT_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POINT_TimeStamp { get => _POINT_TimeStamp; set => SetValue(ref _POINT_TimeStamp, value, "POINT_TimeStamp"); }
        /// <summary>
        /// As with every backing field here, binary serialization of this [Serializable] class
        /// stores the field under its own name, so renaming a _POINT_ field changes the serialized
        /// form.
        /// </summary>
        private DateTime? _POINT_TimeStamp;
    }
}
