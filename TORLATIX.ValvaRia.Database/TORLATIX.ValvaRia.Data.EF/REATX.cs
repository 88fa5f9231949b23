// Generated from the REATX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>REATX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "REATX")]
    [Serializable]
    public partial class REATX : TrackedEntity
    {
        /// <summary>
        /// Key property of the row. The name handed to SetValue here and below is a string literal,
        /// so renaming a property means editing that string by hand.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid RAX_PK { get => _RAX_PK; set => SetValue(ref _RAX_PK, value, "RAX_PK"); }
        private Guid _RAX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid RAX_Method_FK { get => _RAX_Method_FK; set => SetValue(ref _RAX_Method_FK, value, "RAX_Method_FK"); }
        private Guid _RAX_Method_FK;

        /// <summary>
        /// The model marks RAX_Method_FK and this Guid as required, and both are typed
        /// non-nullable, so neither can hold null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid RAX_Attribute_FK { get => _RAX_Attribute_FK; set => SetValue(ref _RAX_Attribute_FK, value, "RAX_Attribute_FK"); }
        private Guid _RAX_Attribute_FK;

        /// <summary>
        /// Stays null until a caller assigns it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? RAX_TimeStamp { get => _RAX_TimeStamp; set => SetValue(ref _RAX_TimeStamp, value, "RAX_TimeStamp"); }
        private DateTime? _RAX_TimeStamp;
    }
}
