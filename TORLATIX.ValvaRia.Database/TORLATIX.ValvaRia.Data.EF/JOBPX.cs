// Generated from the JOBPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPX")]
    [Serializable]
    public partial class JOBPX : TrackedEntity
    {
        /// <summary>
        /// Entity key. Like the other setters, it passes the backing field by reference and its own
        /// name as a literal to SetValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JPX_PK { get => _JPX_PK; set => SetValue(ref _JPX_PK, value, "JPX_PK"); }
        private Guid _JPX_PK;

        /// <summary>
        /// Required parent link, a plain Guid with IsNullable = false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JPX_Job_FK { get => _JPX_Job_FK; set => SetValue(ref _JPX_Job_FK, value, "JPX_Job_FK"); }
        private Guid _JPX_Job_FK;

        /// <summary>
        /// Optional link, typed Guid?, which may be null. Check HasValue before using it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JPX_Participant_REF { get => _JPX_Participant_REF; set => SetValue(ref _JPX_Participant_REF, value, "JPX_Participant_REF"); }
        private Guid? _JPX_Participant_REF;

        /// <summary>
        /// Nullable string. This class does not restrict it to any set of values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JPX_Type { get => _JPX_Type; set => SetValue(ref _JPX_Type, value, "JPX_Type"); }
        private string _JPX_Type;

        /// <summary>
        /// Nullable DateTime that this class does not set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPX_TimeStamp { get => _JPX_TimeStamp; set => SetValue(ref _JPX_TimeStamp, value, "JPX_TimeStamp"); }
        private DateTime? _JPX_TimeStamp;
    }
}
