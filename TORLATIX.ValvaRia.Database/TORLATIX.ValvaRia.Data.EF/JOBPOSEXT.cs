// Generated from the JOBPOSEXT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPOSEXT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOSEXT")]
    [Serializable]
    public partial class JOBPOSEXT : TrackedEntity
    {
        /// <summary>
        /// Entity key. EntityKeyProperty = true marks PE_PK as the member Entity Framework uses to
        /// identify this row, and IsNullable = false matches the non-nullable Guid type. The setter
        /// passes the backing field by reference to SetValue along with the literal "PE_PK", so
        /// renaming the property means changing that string too.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PE_PK { get => _PE_PK; set => SetValue(ref _PE_PK, value, "PE_PK"); }
        /// <summary>
        /// Backing field that the getter returns directly. Assigning it from inside the class skips
        /// SetValue, so write through PE_PK instead.
        /// </summary>
        private Guid _PE_PK;

        /// <summary>
        /// Required parent link. It is a plain Guid with IsNullable = false, so every row must
        /// carry a value and cannot be saved with this left as null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PE_JobPosition_FK { get => _PE_JobPosition_FK; set => SetValue(ref _PE_JobPosition_FK, value, "PE_JobPosition_FK"); }
        private Guid _PE_JobPosition_FK;

        /// <summary>
        /// PE_Type and PE_Text are nullable strings. This class applies no length, format or
        /// allowed-value check to them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PE_Type { get => _PE_Type; set => SetValue(ref _PE_Type, value, "PE_Type"); }
        private string _PE_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PE_Text { get => _PE_Text; set => SetValue(ref _PE_Text, value, "PE_Text"); }
        private string _PE_Text;

        /// <summary>
        /// PE_From and PE_To are separate nullable decimals, so either bound can be missing on its
        /// own. Nothing here checks that PE_From is not above PE_To.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PE_From { get => _PE_From; set => SetValue(ref _PE_From, value, "PE_From"); }
        private decimal? _PE_From;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PE_To { get => _PE_To; set => SetValue(ref _PE_To, value, "PE_To"); }
        private decimal? _PE_To;

        /// <summary>
        /// Nullable int. Code that orders rows by it has to decide where rows with no value go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PE_SortOrder { get => _PE_SortOrder; set => SetValue(ref _PE_SortOrder, value, "PE_SortOrder"); }
        private int? _PE_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PE_SysData { get => _PE_SysData; set => SetValue(ref _PE_SysData, value, "PE_SysData"); }
        private decimal? _PE_SysData;

        /// <summary>
        /// Nullable DateTime. Null means no value is stored, which is different from a default
        /// date.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PE_Deleted { get => _PE_Deleted; set => SetValue(ref _PE_Deleted, value, "PE_Deleted"); }
        private DateTime? _PE_Deleted;

        /// <summary>
        /// Nullable DateTime. This class sets no value here itself.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PE_TimeStamp { get => _PE_TimeStamp; set => SetValue(ref _PE_TimeStamp, value, "PE_TimeStamp"); }
        private DateTime? _PE_TimeStamp;
    }
}
