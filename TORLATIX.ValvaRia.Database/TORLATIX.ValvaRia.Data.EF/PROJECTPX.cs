// Generated from the PROJECTPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROJECTPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "PROJECTPX")]
    [Serializable]
    public partial class PROJECTPX : TrackedEntity
    {
        /// <summary>
        /// EntityKeyProperty = true makes PPX_PK the key of the PROJECTPX type in WCUSERModel. Guid
        /// is a value type and cannot hold null, which matches IsNullable = false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PPX_PK { get => _PPX_PK; set => SetValue(ref _PPX_PK, value, "PPX_PK"); }
        /// <summary>
        /// [Serializable] serializes private backing fields like this one. The stored values
        /// therefore travel with the object, even though only the properties carry the mapping
        /// attributes.
        /// </summary>
        private Guid _PPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PPX_Project_FK { get => _PPX_Project_FK; set => SetValue(ref _PPX_Project_FK, value, "PPX_Project_FK"); }
        private Guid _PPX_Project_FK;

        /// <summary>
        /// Guid? with IsNullable = true lets this column hold NULL. Assigning null through the
        /// setter is a valid state here, which it cannot be for PPX_Project_FK above.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PPX_Participant_REF { get => _PPX_Participant_REF; set => SetValue(ref _PPX_Participant_REF, value, "PPX_Participant_REF"); }
        private Guid? _PPX_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PPX_Type { get => _PPX_Type; set => SetValue(ref _PPX_Type, value, "PPX_Type"); }
        private string _PPX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PPX_TimeStamp { get => _PPX_TimeStamp; set => SetValue(ref _PPX_TimeStamp, value, "PPX_TimeStamp"); }
        private DateTime? _PPX_TimeStamp;
    }
}
