// Generated from the TAPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>TAPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "TAPX")]
    [Serializable]
    public partial class TAPX : TrackedEntity
    {
        /// <summary>
        /// TAPX_PK is the only key property of this entity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TAPX_PK { get => _TAPX_PK; set => SetValue(ref _TAPX_PK, value, "TAPX_PK"); }
        private Guid _TAPX_PK;

        /// <summary>
        /// TAPX_TechAsst_FK is a required Guid (IsNullable = false), while TAPX_Participant_REF is
        /// optional. So a row always names the first and may leave the second null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid TAPX_TechAsst_FK { get => _TAPX_TechAsst_FK; set => SetValue(ref _TAPX_TechAsst_FK, value, "TAPX_TechAsst_FK"); }
        private Guid _TAPX_TechAsst_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TAPX_Participant_REF { get => _TAPX_Participant_REF; set => SetValue(ref _TAPX_Participant_REF, value, "TAPX_Participant_REF"); }
        private Guid? _TAPX_Participant_REF;

        /// <summary>
        /// TAPX_Type is free text, and this class checks no set of allowed values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TAPX_Type { get => _TAPX_Type; set => SetValue(ref _TAPX_Type, value, "TAPX_Type"); }
        private string _TAPX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TAPX_TimeStamp { get => _TAPX_TimeStamp; set => SetValue(ref _TAPX_TimeStamp, value, "TAPX_TimeStamp"); }
        private DateTime? _TAPX_TimeStamp;
    }
}
