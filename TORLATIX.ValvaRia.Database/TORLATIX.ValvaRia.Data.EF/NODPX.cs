// Generated from the NODPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODPX")]
    [Serializable]
    public partial class NODPX : TrackedEntity
    {
        /// <summary>
        /// Holds one row of the NODPX table of the WCUSERModel entity model, with one property for
        /// each column. Each getter returns its private backing field as is. Each setter passes the
        /// field by reference, the new value and the column name as a literal string to the
        /// inherited SetValue, so every write through a property goes through the base class.
        /// OPX_PK is the only column marked as the entity key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OPX_PK { get => _OPX_PK; set => SetValue(ref _OPX_PK, value, "OPX_PK"); }
        private Guid _OPX_PK;

        /// <summary>
        /// OPX_TableDir_REF and OPX_Record_REF are the only non-key columns marked IsNullable =
        /// false, and their Guid type cannot hold null either.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OPX_TableDir_REF { get => _OPX_TableDir_REF; set => SetValue(ref _OPX_TableDir_REF, value, "OPX_TableDir_REF"); }
        private Guid _OPX_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OPX_Record_REF { get => _OPX_Record_REF; set => SetValue(ref _OPX_Record_REF, value, "OPX_Record_REF"); }
        private Guid _OPX_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OPX_Participant_REF { get => _OPX_Participant_REF; set => SetValue(ref _OPX_Participant_REF, value, "OPX_Participant_REF"); }
        private Guid? _OPX_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OPX_Type { get => _OPX_Type; set => SetValue(ref _OPX_Type, value, "OPX_Type"); }
        private string _OPX_Type;

        /// <summary>
        /// Null here is distinct from 0, and the attribute and the int? type agree that the column
        /// may be empty.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OPX_Visibility { get => _OPX_Visibility; set => SetValue(ref _OPX_Visibility, value, "OPX_Visibility"); }
        private int? _OPX_Visibility;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OPX_TimeStamp { get => _OPX_TimeStamp; set => SetValue(ref _OPX_TimeStamp, value, "OPX_TimeStamp"); }
        private DateTime? _OPX_TimeStamp;
    }
}
