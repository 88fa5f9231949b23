/*
 * Holds one wide index row as typed properties whose values live in the DataModelBase store rather
 * than in fields of this class, since every getter is GetPropertyValue<T>() and every setter is
 * SetPropertyValue(value) with nothing in between. The columns come in prefixed groups: Object,
 * Insp, Obs and JobPos each carry numbered string slots, letter-named typed slots, an M string and
 * Guid references. After them come project, database-connection and bookkeeping columns. Except
 * for MI_PK, every value-typed column is nullable, so null marks an unset column, and no call
 * order is needed.
 */
namespace CalveFen.Data.Model.Legacy.WCMETA
{
    using System;
    using CalveFen.Data.Model.Abstracts;
    using CalveFen.Data.Model;
    /// <summary>
    /// The class adds no logic beyond the accessors. In each property the T given to
    /// GetPropertyValue matches the property type, and SetPropertyValue takes its type from value,
    /// so retyping a column means changing the declared type and that T together.
    /// </summary>
    public class METAIDX: DataModelBase
    {
        /// <summary>
        /// MI_PK is the only non-nullable value column in this class, so it can never hold null;
        /// what it reads as before a first set is decided by DataModelBase.
        /// </summary>
        public System.Guid MI_PK
        {
            // Neither accessor passes a column name, so how a value is matched to MI_PK, and to
            // every other property here, is decided inside DataModelBase.
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_ObjectIdx1 to MI_ObjectIdx9 are plain strings with no length or format checks here,
        /// so null, empty or any text is stored as given.
        /// </summary>
        public string MI_ObjectIdx1 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObjectIdx2 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObjectIdx3 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObjectIdx4 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObjectIdx5 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObjectIdx6 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObjectIdx7 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObjectIdx8 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObjectIdx9 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// From A on, the Object slots are typed: A is a DateTime, B an int, and C and D are
        /// decimals. The same letter has other types in other groups, for example A is a DateTime
        /// here and in Insp but an int in Obs and JobPos, so a letter alone does not fix the type.
        /// </summary>
        public System.Nullable<System.DateTime> MI_ObjectIdxA {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<int> MI_ObjectIdxB {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_ObjectIdxC {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_ObjectIdxD {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Each of the four groups has exactly one M slot, and in each it is a string.
        /// </summary>
        public string MI_ObjectIdxM {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Each group pairs a TableDir_REF Guid with a plain _REF Guid; both are nullable and set
        /// separately, so a row may hold either, both or neither, and nothing here checks that they
        /// agree.
        /// </summary>
        public System.Nullable<System.Guid> MI_ObjectTableDir_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> MI_Object_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The Insp group repeats the nine string slots of Object, but its lettered slots differ: A
        /// and B are both DateTime, C is an int and only D is a decimal.
        /// </summary>
        public string MI_InspIdx1 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_InspIdx2 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_InspIdx3 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_InspIdx4 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_InspIdx5 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_InspIdx6 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_InspIdx7 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_InspIdx8 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_InspIdx9 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.DateTime> MI_InspIdxA {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.DateTime> MI_InspIdxB {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<int> MI_InspIdxC {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_InspIdxD {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public string MI_InspIdxM {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// As with Object, the two Insp references are nullable Guids set independently of each
        /// other.
        /// </summary>
        public System.Nullable<System.Guid> MI_InspTableDir_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> MI_Insp_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The Obs group is shorter, with five string slots and no DateTime slot at all.
        /// </summary>
        public string MI_ObsIdx1 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObsIdx2 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObsIdx3 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObsIdx4 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ObsIdx5 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// In Obs, A is an int and B through D are decimals, so a value moved over from the Object
        /// slot of the same letter may need a type change, since MI_ObjectIdxA is a DateTime.
        /// </summary>
        public System.Nullable<int> MI_ObsIdxA {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_ObsIdxB {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_ObsIdxC {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_ObsIdxD {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public string MI_ObsIdxM {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> MI_ObsTableDir_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> MI_Obs_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_ProjDir_REF and MI_Project_REF follow the same TableDir-style and plain _REF pairing
        /// as the groups, while the project version and type that follow are free strings.
        /// </summary>
        public System.Nullable<System.Guid> MI_ProjDir_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> MI_Project_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string MI_ProjectVersion {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_ProjectType {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_ProjectUsage and MI_ProjectStatus are nullable longs, wider than the int slots, so
        /// copying them into an int column needs an explicit cast and may not fit.
        /// </summary>
        public System.Nullable<long> MI_ProjectUsage {
            get => GetPropertyValue<System.Nullable<long>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<long> MI_ProjectStatus {
            get => GetPropertyValue<System.Nullable<long>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The columns from MI_DatabaseKey to MI_Encrypted describe a database connection as
        /// separate values; nothing in this class joins them into one string or checks them.
        /// </summary>
        public string MI_DatabaseKey {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_DatabaseType {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_Authentication is a nullable int whose values are given no meaning in this class.
        /// </summary>
        public System.Nullable<int> MI_Authentication {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public string MI_ServerOrPath {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_Port is a string rather than a number, so whatever reads it must parse it, and
        /// non-numeric text is accepted on set.
        /// </summary>
        public string MI_Port {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_Service {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_Database {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_DatabaseOption {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_User {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_Password {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_Encrypted is a nullable bool kept beside MI_Password; the accessors pass MI_Password
        /// through unchanged whatever this flag holds.
        /// </summary>
        public System.Nullable<bool> MI_Encrypted {
            get => GetPropertyValue<System.Nullable<bool>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> MI_HostDir_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_Control is a nullable long with no values fixed in this class.
        /// </summary>
        public System.Nullable<long> MI_Control {
            get => GetPropertyValue<System.Nullable<long>>();
            set => SetPropertyValue(value);
        }
        public string MI_FromSource {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_IndexCreated and MI_IndexUpdated are not filled in by these accessors; they change
        /// only when a caller sets them.
        /// </summary>
        public System.Nullable<System.DateTime> MI_IndexCreated {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.DateTime> MI_IndexUpdated {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_IndexActiv and MI_OnReIndex are nullable bools, so each has three states: true, false
        /// and null.
        /// </summary>
        public System.Nullable<bool> MI_IndexActiv {
            get => GetPropertyValue<System.Nullable<bool>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<bool> MI_OnReIndex {
            get => GetPropertyValue<System.Nullable<bool>>();
            set => SetPropertyValue(value);
        }
        public string MI_UpdatedBy {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_FromWorkstation {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Unlike the other _REF columns, MI_Foreign_REF is a string, not a Guid, so any text can
        /// be stored in it.
        /// </summary>
        public string MI_Foreign_REF {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_SortOrder is a nullable int, so null leaves the order unset rather than zero.
        /// </summary>
        public System.Nullable<int> MI_SortOrder {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_SysData {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_Deleted is a nullable DateTime, not a bool; setting or clearing it is left to the
        /// caller, as these accessors do neither.
        /// </summary>
        public System.Nullable<System.DateTime> MI_Deleted {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.DateTime> MI_TimeStamp {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The JobPos group starts with five strings like Obs but has the widest typed block of the
        /// four groups.
        /// </summary>
        public string MI_JobPosIdx1 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_JobPosIdx2 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_JobPosIdx3 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_JobPosIdx4 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string MI_JobPosIdx5 {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<int> MI_JobPosIdxA {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_JobPosIdxB through MI_JobPosIdxL are eleven nullable decimals in letter order,
        /// following the int in A.
        /// </summary>
        public System.Nullable<decimal> MI_JobPosIdxB {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxC {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxD {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxE {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxF {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxG {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxH {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxI {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxJ {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxK {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> MI_JobPosIdxL {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_JobPosIdxM sits between the decimal run and the references, while X to Z come after
        /// the references, so the property order does not follow the letters.
        /// </summary>
        public string MI_JobPosIdxM {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> MI_JobPosTableDir_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> MI_JobPos_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// MI_JobVar_REF is a third Guid reference that only the JobPos group has.
        /// </summary>
        public System.Nullable<System.Guid> MI_JobVar_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// X, Y and Z are nullable DateTimes and the only date slots in the JobPos group.
        /// </summary>
        public System.Nullable<System.DateTime> MI_JobPosIdxX {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.DateTime> MI_JobPosIdxY {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.DateTime> MI_JobPosIdxZ {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        
        /// <summary>
        /// The constructor only calls the base constructor and sets no property, so every column
        /// starts with whatever DataModelBase returns before a first set.
        /// </summary>
        public METAIDX() : base() {  }
    }
}
