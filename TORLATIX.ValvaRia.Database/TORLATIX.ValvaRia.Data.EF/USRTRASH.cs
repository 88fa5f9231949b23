// Generated from the USRTRASH table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRTRASH row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRTRASH")]
    [Serializable]
    public partial class USRTRASH : TrackedEntity
    {
        /// <summary>
        /// EntityKeyProperty = true makes T_PK the key EF uses to identify a tracked USRTRASH, so a
        /// context can hold only one attached instance for each T_PK value. IsNullable = false
        /// matches the non-nullable Guid type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid T_PK { get => _T_PK; set => SetValue(ref _T_PK, value, "T_PK"); }
        /// <summary>
        /// Each backing field is written only by SetValue in its setter, which receives the
        /// property's own name as a literal. When renaming, keep that string equal to the property
        /// name, and assign through the property rather than the field so that SetValue is reached.
        /// </summary>
        private Guid _T_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_Type { get => _T_Type; set => SetValue(ref _T_Type, value, "T_Type"); }
        private string _T_Type;

        /// <summary>
        /// T_UndoPoint is a non-nullable DateTime, so a new row that never has it assigned carries
        /// default(DateTime) rather than null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public DateTime T_UndoPoint { get => _T_UndoPoint; set => SetValue(ref _T_UndoPoint, value, "T_UndoPoint"); }
        private DateTime _T_UndoPoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_User { get => _T_User; set => SetValue(ref _T_User, value, "T_User"); }
        private string _T_User;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_Workstation { get => _T_Workstation; set => SetValue(ref _T_Workstation, value, "T_Workstation"); }
        private string _T_Workstation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_Memo { get => _T_Memo; set => SetValue(ref _T_Memo, value, "T_Memo"); }
        private string _T_Memo;

        /// <summary>
        /// Of the three REF columns only T_Record_REF is non-nullable. T_TableDir_REF and
        /// T_Reference_REF may stay null, while T_Record_REF always holds a Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? T_TableDir_REF { get => _T_TableDir_REF; set => SetValue(ref _T_TableDir_REF, value, "T_TableDir_REF"); }
        private Guid? _T_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid T_Record_REF { get => _T_Record_REF; set => SetValue(ref _T_Record_REF, value, "T_Record_REF"); }
        private Guid _T_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? T_Reference_REF { get => _T_Reference_REF; set => SetValue(ref _T_Reference_REF, value, "T_Reference_REF"); }
        private Guid? _T_Reference_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_State { get => _T_State; set => SetValue(ref _T_State, value, "T_State"); }
        private string _T_State;

        /// <summary>
        /// T_SysData is decimal?, so an absent value maps to null instead of zero. Readers must
        /// check HasValue before using .Value, which throws on null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? T_SysData { get => _T_SysData; set => SetValue(ref _T_SysData, value, "T_SysData"); }
        private decimal? _T_SysData;

        /// <summary>
        /// T_TimeStamp is nullable, unlike T_UndoPoint, so the two DateTime columns behave
        /// differently on rows where neither was set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? T_TimeStamp { get => _T_TimeStamp; set => SetValue(ref _T_TimeStamp, value, "T_TimeStamp"); }
        private DateTime? _T_TimeStamp;
    }
}
