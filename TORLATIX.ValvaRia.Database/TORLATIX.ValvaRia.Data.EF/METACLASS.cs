// Generated from the METACLASS table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METACLASS row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METACLASS")]
    [Serializable]
    public partial class METACLASS : TrackedEntity
    {
        /// <summary>
        /// Entity key in the WCMETAModel conceptual model rather than WCUSERModel, so this entity
        /// belongs to a different model than the other three types in these files. Its setter also
        /// goes through the inherited SetValue with a literal name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid CLASS_PK { get => _CLASS_PK; set => SetValue(ref _CLASS_PK, value, "CLASS_PK"); }
        private Guid _CLASS_PK;

        /// <summary>
        /// This required Guid refers to a template row and is held only as a scalar. No navigation
        /// property is declared, so the template object cannot be reached through this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid CLASS_Template_FK { get => _CLASS_Template_FK; set => SetValue(ref _CLASS_Template_FK, value, "CLASS_Template_FK"); }
        private Guid _CLASS_Template_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_Key { get => _CLASS_Key; set => SetValue(ref _CLASS_Key, value, "CLASS_Key"); }
        private string _CLASS_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_Type { get => _CLASS_Type; set => SetValue(ref _CLASS_Type, value, "CLASS_Type"); }
        private string _CLASS_Type;

        /// <summary>
        /// NumberFrom and NumberTo are independent nullable decimals, and the setters accept any
        /// pair. A range with From greater than To, or with one end null, is not rejected here:
        /// From 10 and To null is stored as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CLASS_NumberFrom { get => _CLASS_NumberFrom; set => SetValue(ref _CLASS_NumberFrom, value, "CLASS_NumberFrom"); }
        private decimal? _CLASS_NumberFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CLASS_NumberTo { get => _CLASS_NumberTo; set => SetValue(ref _CLASS_NumberTo, value, "CLASS_NumberTo"); }
        private decimal? _CLASS_NumberTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_Description { get => _CLASS_Description; set => SetValue(ref _CLASS_Description, value, "CLASS_Description"); }
        private string _CLASS_Description;

        /// <summary>
        /// Color is held as a nullable int. This class does not convert it to any colour type, so
        /// whoever reads it must interpret the number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CLASS_Color { get => _CLASS_Color; set => SetValue(ref _CLASS_Color, value, "CLASS_Color"); }
        private int? _CLASS_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_TextA { get => _CLASS_TextA; set => SetValue(ref _CLASS_TextA, value, "CLASS_TextA"); }
        private string _CLASS_TextA;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_TextB { get => _CLASS_TextB; set => SetValue(ref _CLASS_TextB, value, "CLASS_TextB"); }
        private string _CLASS_TextB;

        /// <summary>
        /// ButtonColor and ButtonCaption are set independently of each other and of Color and the
        /// text columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CLASS_ButtonColor { get => _CLASS_ButtonColor; set => SetValue(ref _CLASS_ButtonColor, value, "CLASS_ButtonColor"); }
        private int? _CLASS_ButtonColor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_ButtonCaption { get => _CLASS_ButtonCaption; set => SetValue(ref _CLASS_ButtonCaption, value, "CLASS_ButtonCaption"); }
        private string _CLASS_ButtonCaption;

        /// <summary>
        /// Sort order is nullable, so rows without a value sort ahead of numbered rows in an
        /// ascending LINQ to Objects OrderBy.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CLASS_SortOrder { get => _CLASS_SortOrder; set => SetValue(ref _CLASS_SortOrder, value, "CLASS_SortOrder"); }
        private int? _CLASS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CLASS_SysData { get => _CLASS_SysData; set => SetValue(ref _CLASS_SysData, value, "CLASS_SysData"); }
        private decimal? _CLASS_SysData;

        /// <summary>
        /// Deleted and TimeStamp are nullable DateTime columns, as in the other tables. Null means
        /// no value, and this class assigns neither automatically.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CLASS_Deleted { get => _CLASS_Deleted; set => SetValue(ref _CLASS_Deleted, value, "CLASS_Deleted"); }
        private DateTime? _CLASS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CLASS_TimeStamp { get => _CLASS_TimeStamp; set => SetValue(ref _CLASS_TimeStamp, value, "CLASS_TimeStamp"); }
        private DateTime? _CLASS_TimeStamp;
    }
}
