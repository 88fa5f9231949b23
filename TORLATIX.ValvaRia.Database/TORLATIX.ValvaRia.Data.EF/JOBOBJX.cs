// Generated from the JOBOBJX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBOBJX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBOBJX")]
    [Serializable]
    public partial class JOBOBJX : TrackedEntity
    {
        /// <summary>
        /// JOX_PK is the entity key. Guid is a value type, so a key that is never assigned holds
        /// default(Guid) rather than null, and two new rows left unset would share one key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JOX_PK { get => _JOX_PK; set => SetValue(ref _JOX_PK, value, "JOX_PK"); }
        private Guid _JOX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOX_Type { get => _JOX_Type; set => SetValue(ref _JOX_Type, value, "JOX_Type"); }
        private string _JOX_Type;

        /// <summary>
        /// JOX_Job_REF is non-nullable in both its mapping and its Guid type, unlike JOX_Object_REF
        /// below. A row therefore always carries a value here, even if that value is only the
        /// default.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JOX_Job_REF { get => _JOX_Job_REF; set => SetValue(ref _JOX_Job_REF, value, "JOX_Job_REF"); }
        private Guid _JOX_Job_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOX_Object_REF { get => _JOX_Object_REF; set => SetValue(ref _JOX_Object_REF, value, "JOX_Object_REF"); }
        private Guid? _JOX_Object_REF;

        /// <summary>
        /// The setter does not fill in a value, so JOX_TimeStamp stays null until a caller assigns
        /// one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOX_TimeStamp { get => _JOX_TimeStamp; set => SetValue(ref _JOX_TimeStamp, value, "JOX_TimeStamp"); }
        private DateTime? _JOX_TimeStamp;
    }
}
