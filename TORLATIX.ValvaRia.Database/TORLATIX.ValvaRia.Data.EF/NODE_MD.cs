// Generated from the NODE_MD table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODE_MD row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODE_MD")]
    [Serializable]
    public partial class NODE_MD : TrackedEntity
    {
        /// <summary>
        /// The only entity key of this class. Every setter here passes its backing field by ref,
        /// plus a string equal to its own property name, to SetValue, so renaming a property means
        /// renaming that string too.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MD_PK { get => _MD_PK; set => SetValue(ref _MD_PK, value, "MD_PK"); }
        private Guid _MD_PK;

        /// <summary>
        /// Non-nullable Guid, so a new instance holds Guid.Empty here rather than null until
        /// assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MD_Object_FK { get => _MD_Object_FK; set => SetValue(ref _MD_Object_FK, value, "MD_Object_FK"); }
        private Guid _MD_Object_FK;

        /// <summary>
        /// Non-nullable int; it reads 0 until a value is assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int MD_Index { get => _MD_Index; set => SetValue(ref _MD_Index, value, "MD_Index"); }
        private int _MD_Index;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int MD_Type { get => _MD_Type; set => SetValue(ref _MD_Type, value, "MD_Type"); }
        private int _MD_Type;

        /// <summary>
        /// The only nullable column of this entity. Null and an empty string are distinct stored
        /// values here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MD_MetaData { get => _MD_MetaData; set => SetValue(ref _MD_MetaData, value, "MD_MetaData"); }
        private string _MD_MetaData;
    }
}
