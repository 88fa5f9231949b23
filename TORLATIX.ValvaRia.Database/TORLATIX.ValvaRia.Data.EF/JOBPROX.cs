// Generated from the JOBPROX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPROX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPROX")]
    [Serializable]
    public partial class JOBPROX : TrackedEntity
    {
        /// <summary>
        /// Entity key. The setter passes the field by reference and the literal "JPPX_PK" to
        /// SetValue, so renaming needs both changed.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JPPX_PK { get => _JPPX_PK; set => SetValue(ref _JPPX_PK, value, "JPPX_PK"); }
        private Guid _JPPX_PK;

        /// <summary>
        /// Required parent link, a non-nullable Guid with IsNullable = false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JPPX_Job_FK { get => _JPPX_Job_FK; set => SetValue(ref _JPPX_Job_FK, value, "JPPX_Job_FK"); }
        private Guid _JPPX_Job_FK;

        /// <summary>
        /// Optional link, typed Guid?. Unlike JPPX_Job_FK it may be null, so check HasValue before
        /// reading .Value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JPPX_Property_REF { get => _JPPX_Property_REF; set => SetValue(ref _JPPX_Property_REF, value, "JPPX_Property_REF"); }
        private Guid? _JPPX_Property_REF;

        /// <summary>
        /// Nullable DateTime that this class does not set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPPX_TimeStamp { get => _JPPX_TimeStamp; set => SetValue(ref _JPPX_TimeStamp, value, "JPPX_TimeStamp"); }
        private DateTime? _JPPX_TimeStamp;
    }
}
