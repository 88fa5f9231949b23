/*
 * Exposes one JOB record as typed properties over a name-keyed value store inherited from
 * DataModelBase, and holds no fields or logic of its own. Each getter calls GetPropertyValue with
 * the property's type as the type argument and the property's own name as the key. Each setter
 * passes the incoming value and that same key to SetPropertyValue. Reads and writes therefore meet
 * only through the base class, so whatever it does on a missing key, a type mismatch or change
 * tracking applies alike to every property here. No property reads another, and no call order is
 * required.
 */
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER {
    /// <summary>
    /// Every member follows one pattern. Adding a column means copying a property and changing
    /// three things in step: the declared type, the type argument in both accessors, and the key
    /// string in both accessors. The keys are plain strings, so a typo still compiles and makes
    /// that accessor address a different entry from its partner.
    /// </summary>
    public class JOB : CalveFen.Data.Model.Abstracts.DataModelBase {
        /// <summary>
        /// This is the only non-nullable value type in the class, so reading it always yields some
        /// Guid. What a never-assigned record yields here is decided by the base store, not by this
        /// class.
        /// </summary>
        public System.Guid JOB_PK {
            get {
                // The compiler does not tie the literal to the property name. Renaming the
                // property leaves this key, and so the stored entry it addresses, unchanged unless
                // the string is edited too.
                return this.GetPropertyValue<System.Guid>("JOB_PK");
            }
            set {
                // The type argument here must match the getter's, or the getter and setter
                // disagree on the stored type under the same key.
                this.SetPropertyValue<System.Guid>(value, "JOB_PK");
            }
        }
        /// <summary>
        /// Every _REF property in this class except JOB_Foreign_REF is a Nullable&lt;Guid&gt;, so
        /// "no reference" is null rather than Guid.Empty. This class maps neither to the other and
        /// does not check that a Guid points at an existing record.
        /// </summary>
        public Nullable<System.Guid> JOB_TechAsst_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_TechAsst_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_TechAsst_REF");
            }
        }
        /// <summary>
        /// It has the same type as JOB_PK, and nothing here stops it from being set to this
        /// record's own JOB_PK. Code that follows these references from record to record has to
        /// guard against returning to a record already visited.
        /// </summary>
        public Nullable<System.Guid> JOB_Job_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_Job_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_Job_REF");
            }
        }
        /// <summary>
        /// A string property can be null as well as empty, and the accessors keep the two apart.
        /// Callers must decide which of them means "unset", because string == treats null and "" as
        /// different.
        /// </summary>
        public string JOB_Key {
            get {
                return this.GetPropertyValue<string>("JOB_Key");
            }
            set {
                // SetPropertyValue takes the value first and the key second. For a string property
                // both arguments are strings, so a swapped call compiles and stores the key text
                // under a key equal to the value.
                this.SetPropertyValue<string>(value, "JOB_Key");
            }
        }
        public string JOB_Type {
            get {
                return this.GetPropertyValue<string>("JOB_Type");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Type");
            }
        }
        /// <summary>
        /// This is a Nullable&lt;decimal&gt; rather than an integer type, so fractional values such
        /// as 12.5 pass through unchanged. Nothing here rounds them or rejects them.
        /// </summary>
        public Nullable<decimal> JOB_JobId {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_JobId");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_JobId");
            }
        }
        public string JOB_Project {
            get {
                return this.GetPropertyValue<string>("JOB_Project");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Project");
            }
        }
        /// <summary>
        /// A Nullable&lt;bool&gt; has three states. A test written as == true treats null like
        /// false, GetValueOrDefault() also yields false for null, and .Value throws
        /// InvalidOperationException when the value is null.
        /// </summary>
        public Nullable<bool> JOB_IsDefault {
            get {
                return this.GetPropertyValue<Nullable<bool>>("JOB_IsDefault");
            }
            set {
                this.SetPropertyValue<Nullable<bool>>(value, "JOB_IsDefault");
            }
        }
        public string JOB_Number {
            get {
                return this.GetPropertyValue<string>("JOB_Number");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Number");
            }
        }
        public string JOB_Description {
            get {
                return this.GetPropertyValue<string>("JOB_Description");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Description");
            }
        }
        /// <summary>
        /// The DateTime is stored and returned as given. This class converts neither to nor from
        /// UTC, so the Kind a caller supplies is the Kind the next reader sees, as far as this code
        /// goes.
        /// </summary>
        public Nullable<System.DateTime> JOB_Date {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_Date");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_Date");
            }
        }
        /// <summary>
        /// No code here requires JOB_Date to come before JOB_EstimatedEndDate. An end earlier than
        /// the start is stored exactly as given.
        /// </summary>
        public Nullable<System.DateTime> JOB_EstimatedEndDate {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_EstimatedEndDate");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_EstimatedEndDate");
            }
        }
        public string JOB_Version {
            get {
                return this.GetPropertyValue<string>("JOB_Version");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Version");
            }
        }
        public string JOB_EnteredBy {
            get {
                return this.GetPropertyValue<string>("JOB_EnteredBy");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_EnteredBy");
            }
        }
        public string JOB_Responsible {
            get {
                return this.GetPropertyValue<string>("JOB_Responsible");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Responsible");
            }
        }
        /// <summary>
        /// The value is free text rather than an enum, so any string is accepted. Comparisons made
        /// elsewhere depend on exact spelling and case, and "Done" and "done" are different values.
        /// </summary>
        public string JOB_ProcessingState {
            get {
                return this.GetPropertyValue<string>("JOB_ProcessingState");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_ProcessingState");
            }
        }
        public string JOB_ProcessingMemo {
            get {
                return this.GetPropertyValue<string>("JOB_ProcessingMemo");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_ProcessingMemo");
            }
        }
        /// <summary>
        /// The location and point references are set independently. Setting one neither clears the
        /// other nor checks that the two are consistent.
        /// </summary>
        public Nullable<System.Guid> JOB_Location_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_Location_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_Location_REF");
            }
        }
        public Nullable<System.Guid> JOB_Point_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_Point_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_Point_REF");
            }
        }
        public string JOB_Purpose {
            get {
                return this.GetPropertyValue<string>("JOB_Purpose");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Purpose");
            }
        }
        public string JOB_ContractNumber {
            get {
                return this.GetPropertyValue<string>("JOB_ContractNumber");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_ContractNumber");
            }
        }
        public string JOB_SystemName {
            get {
                return this.GetPropertyValue<string>("JOB_SystemName");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_SystemName");
            }
        }
        /// <summary>
        /// Null and zero mean different things for these estimates. Null is the absence of a value,
        /// while 0 is a stored zero that sums and averages include. Summing with ?? 0 merges the
        /// two.
        /// </summary>
        public Nullable<decimal> JOB_EstimInspLength {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_EstimInspLength");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_EstimInspLength");
            }
        }
        public Nullable<decimal> JOB_EstimHours {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_EstimHours");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_EstimHours");
            }
        }
        public Nullable<decimal> JOB_EstimWater {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_EstimWater");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_EstimWater");
            }
        }
        /// <summary>
        /// These Def string properties hold plain text with no length or format check in this
        /// class. Any validation against a list of allowed values happens outside it.
        /// </summary>
        public string JOB_DefInspName {
            get {
                return this.GetPropertyValue<string>("JOB_DefInspName");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DefInspName");
            }
        }
        public string JOB_DefStandard {
            get {
                return this.GetPropertyValue<string>("JOB_DefStandard");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DefStandard");
            }
        }
        public string JOB_DefGAEBStandard {
            get {
                return this.GetPropertyValue<string>("JOB_DefGAEBStandard");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DefGAEBStandard");
            }
        }
        public string JOB_DefTestType {
            get {
                return this.GetPropertyValue<string>("JOB_DefTestType");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DefTestType");
            }
        }
        /// <summary>
        /// There are nine Def _REF Guids, in Cat/Tpl/Var groups for Section, Node and Lateral.
        /// Setting one member of a group does not clear or check the other two, so a mixed
        /// combination is stored as given.
        /// </summary>
        public Nullable<System.Guid> JOB_DefSectionCat_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefSectionCat_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefSectionCat_REF");
            }
        }
        public Nullable<System.Guid> JOB_DefSectionTpl_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefSectionTpl_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefSectionTpl_REF");
            }
        }
        public Nullable<System.Guid> JOB_DefSectionVar_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefSectionVar_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefSectionVar_REF");
            }
        }
        public Nullable<System.Guid> JOB_DefNodeCat_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefNodeCat_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefNodeCat_REF");
            }
        }
        public Nullable<System.Guid> JOB_DefNodeTpl_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefNodeTpl_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefNodeTpl_REF");
            }
        }
        public Nullable<System.Guid> JOB_DefNodeVar_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefNodeVar_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefNodeVar_REF");
            }
        }
        public Nullable<System.Guid> JOB_DefLateralCat_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefLateralCat_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefLateralCat_REF");
            }
        }
        public Nullable<System.Guid> JOB_DefLateralTpl_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefLateralTpl_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefLateralTpl_REF");
            }
        }
        public Nullable<System.Guid> JOB_DefLateralVar_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefLateralVar_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefLateralVar_REF");
            }
        }
        /// <summary>
        /// JOB_DefRehabCatalog is a string while its sibling JOB_DefRehabVariant_REF is a Guid.
        /// This differs from the Section, Node and Lateral groups, where every member is a Guid
        /// reference.
        /// </summary>
        public string JOB_DefRehabCatalog {
            get {
                return this.GetPropertyValue<string>("JOB_DefRehabCatalog");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DefRehabCatalog");
            }
        }
        public Nullable<System.Guid> JOB_DefRehabVariant_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_DefRehabVariant_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_DefRehabVariant_REF");
            }
        }
        public string JOB_DefGridSystem {
            get {
                return this.GetPropertyValue<string>("JOB_DefGridSystem");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DefGridSystem");
            }
        }
        public string JOB_DefMediaNaming {
            get {
                return this.GetPropertyValue<string>("JOB_DefMediaNaming");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DefMediaNaming");
            }
        }
        public string JOB_DefUnit {
            get {
                return this.GetPropertyValue<string>("JOB_DefUnit");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DefUnit");
            }
        }
        /// <summary>
        /// A Nullable&lt;int&gt; covers −2,147,483,648 to 2,147,483,647 plus null. For a zero-point
        /// setting, 0 is a real value and null is a separate "not set", so code must not use 0 as a
        /// default without meaning it.
        /// </summary>
        public Nullable<int> JOB_NodeObsZeroPoint {
            get {
                return this.GetPropertyValue<Nullable<int>>("JOB_NodeObsZeroPoint");
            }
            set {
                this.SetPropertyValue<Nullable<int>>(value, "JOB_NodeObsZeroPoint");
            }
        }
        /// <summary>
        /// This is set independently of JOB_NodeObsZeroPoint. The two may hold different values,
        /// and nothing here copies one into the other.
        /// </summary>
        public Nullable<int> JOB_NodeEntryZeroPoint {
            get {
                return this.GetPropertyValue<Nullable<int>>("JOB_NodeEntryZeroPoint");
            }
            set {
                this.SetPropertyValue<Nullable<int>>(value, "JOB_NodeEntryZeroPoint");
            }
        }
        /// <summary>
        /// The path is stored as a plain string with no normalisation. Separators, case and a
        /// trailing separator are kept as given, so "C:\data" and "C:\data\" are two different
        /// values to any string comparison.
        /// </summary>
        public string JOB_RootPath {
            get {
                return this.GetPropertyValue<string>("JOB_RootPath");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_RootPath");
            }
        }
        /// <summary>
        /// This is a Nullable&lt;long&gt;, not a bool, so any 64-bit value fits. Code that treats
        /// it as a yes/no must decide itself which numbers count as which.
        /// </summary>
        public Nullable<long> JOB_Condition {
            get {
                return this.GetPropertyValue<Nullable<long>>("JOB_Condition");
            }
            set {
                this.SetPropertyValue<Nullable<long>>(value, "JOB_Condition");
            }
        }
        /// <summary>
        /// A decimal holds 28 to 29 significant digits without binary rounding, so amounts such as
        /// 0.10 are kept exactly. No currency or unit is attached here.
        /// </summary>
        public Nullable<decimal> JOB_Budget {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Budget");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Budget");
            }
        }
        /// <summary>
        /// JOB_Status, JOB_GAEBStatus, JOB_MERGEStatus, JOB_WORKStatus and JOB_ProcessingState are
        /// separate strings. Setting one never updates another.
        /// </summary>
        public string JOB_Status {
            get {
                return this.GetPropertyValue<string>("JOB_Status");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Status");
            }
        }
        public Nullable<System.Guid> JOB_Zone_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_Zone_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_Zone_REF");
            }
        }
        public Nullable<System.Guid> JOB_Operator_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_Operator_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_Operator_REF");
            }
        }
        public Nullable<System.Guid> JOB_Equipment_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_Equipment_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_Equipment_REF");
            }
        }
        public Nullable<System.Guid> JOB_Camera_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_Camera_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_Camera_REF");
            }
        }
        public string JOB_DisposalNo {
            get {
                return this.GetPropertyValue<string>("JOB_DisposalNo");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DisposalNo");
            }
        }
        public string JOB_DisposalMemo {
            get {
                return this.GetPropertyValue<string>("JOB_DisposalMemo");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_DisposalMemo");
            }
        }
        /// <summary>
        /// JOB_Invoice is a Nullable&lt;long&gt; while JOB_LastInvoiceNumber is a string. Nothing
        /// in this class keeps the two in step or converts one to the other.
        /// </summary>
        public Nullable<long> JOB_Invoice {
            get {
                return this.GetPropertyValue<Nullable<long>>("JOB_Invoice");
            }
            set {
                this.SetPropertyValue<Nullable<long>>(value, "JOB_Invoice");
            }
        }
        /// <summary>
        /// The number carries no unit here. Null and 0 stay distinct, and nothing in this class
        /// rejects negative values.
        /// </summary>
        public Nullable<int> JOB_SubscriptionPeriod {
            get {
                return this.GetPropertyValue<Nullable<int>>("JOB_SubscriptionPeriod");
            }
            set {
                this.SetPropertyValue<Nullable<int>>(value, "JOB_SubscriptionPeriod");
            }
        }
        public string JOB_Demand {
            get {
                return this.GetPropertyValue<string>("JOB_Demand");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Demand");
            }
        }
        public Nullable<System.DateTime> JOB_DemandDate {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_DemandDate");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_DemandDate");
            }
        }
        public string JOB_Observer {
            get {
                return this.GetPropertyValue<string>("JOB_Observer");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Observer");
            }
        }
        /// <summary>
        /// The date and the time are separate full DateTime properties. A date-only value still
        /// carries a time part, a time-only value still carries a date part, and this class neither
        /// combines the two nor strips either part.
        /// </summary>
        public Nullable<System.DateTime> JOB_ExecutionDate {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_ExecutionDate");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_ExecutionDate");
            }
        }
        public Nullable<System.DateTime> JOB_ExecutionTime {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_ExecutionTime");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_ExecutionTime");
            }
        }
        /// <summary>
        /// The same split applies to JOB_EndDate and JOB_EndTime. Nothing here checks them against
        /// JOB_ExecutionDate and JOB_ExecutionTime, so an end before the execution start is stored
        /// as given.
        /// </summary>
        public Nullable<System.DateTime> JOB_EndDate {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_EndDate");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_EndDate");
            }
        }
        public Nullable<System.DateTime> JOB_EndTime {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_EndTime");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_EndTime");
            }
        }
        /// <summary>
        /// JOB_LastExecution and JOB_NextExecution are independent. Nothing in this class computes
        /// the next run from the last one or from JOB_SubscriptionPeriod, so whoever updates one
        /// must update the other.
        /// </summary>
        public Nullable<System.DateTime> JOB_LastExecution {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_LastExecution");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_LastExecution");
            }
        }
        public Nullable<System.DateTime> JOB_NextExecution {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_NextExecution");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_NextExecution");
            }
        }
        public string JOB_YourSign {
            get {
                return this.GetPropertyValue<string>("JOB_YourSign");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_YourSign");
            }
        }
        public string JOB_YourReference {
            get {
                return this.GetPropertyValue<string>("JOB_YourReference");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_YourReference");
            }
        }
        public string JOB_YourMemo {
            get {
                return this.GetPropertyValue<string>("JOB_YourMemo");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_YourMemo");
            }
        }
        /// <summary>
        /// This reference stands apart from the Def _REF groups above. This class links it to none
        /// of them.
        /// </summary>
        public Nullable<System.Guid> JOB_ValidVariant_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_ValidVariant_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_ValidVariant_REF");
            }
        }
        /// <summary>
        /// This class does no arithmetic. Gross, discounts, VAT and net amounts are each stored as
        /// set, so a GrossAmount of 100 with a VATRate of 19 leaves JOB_VATAmount unchanged until a
        /// caller sets it.
        /// </summary>
        public Nullable<decimal> JOB_GrossAmount {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_GrossAmount");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_GrossAmount");
            }
        }
        /// <summary>
        /// There are three discount slots, each made of Text, Code, Ref, Rate and Amount. Setting
        /// Rate does not fill Amount, and an Amount without a Rate, or the reverse, is accepted.
        /// </summary>
        public string JOB_Discount1Text {
            get {
                return this.GetPropertyValue<string>("JOB_Discount1Text");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Discount1Text");
            }
        }
        public string JOB_Discount1Code {
            get {
                return this.GetPropertyValue<string>("JOB_Discount1Code");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Discount1Code");
            }
        }
        public Nullable<decimal> JOB_Discount1Ref {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Discount1Ref");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Discount1Ref");
            }
        }
        /// <summary>
        /// The scale of the rate is not fixed here. 19 and 0.19 are both stored as given, so code
        /// that computes with it must agree on one convention.
        /// </summary>
        public Nullable<decimal> JOB_Discount1Rate {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Discount1Rate");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Discount1Rate");
            }
        }
        public Nullable<decimal> JOB_Discount1Amount {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Discount1Amount");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Discount1Amount");
            }
        }
        public string JOB_Discount2Text {
            get {
                return this.GetPropertyValue<string>("JOB_Discount2Text");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Discount2Text");
            }
        }
        public string JOB_Discount2Code {
            get {
                return this.GetPropertyValue<string>("JOB_Discount2Code");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Discount2Code");
            }
        }
        public Nullable<decimal> JOB_Discount2Ref {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Discount2Ref");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Discount2Ref");
            }
        }
        public Nullable<decimal> JOB_Discount2Rate {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Discount2Rate");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Discount2Rate");
            }
        }
        public Nullable<decimal> JOB_Discount2Amount {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Discount2Amount");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Discount2Amount");
            }
        }
        public string JOB_Discount3Text {
            get {
                return this.GetPropertyValue<string>("JOB_Discount3Text");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Discount3Text");
            }
        }
        public string JOB_Discount3Code {
            get {
                return this.GetPropertyValue<string>("JOB_Discount3Code");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Discount3Code");
            }
        }
        public Nullable<decimal> JOB_Discount3Ref {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Discount3Ref");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Discount3Ref");
            }
        }
        public Nullable<decimal> JOB_Discount3Rate {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Discount3Rate");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Discount3Rate");
            }
        }
        public Nullable<decimal> JOB_Discount3Amount {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Discount3Amount");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Discount3Amount");
            }
        }
        /// <summary>
        /// This is a Nullable&lt;int&gt;, not a bool, so any integer is accepted, not only 0 and 1.
        /// Readers must decide how values other than those two are treated.
        /// </summary>
        public Nullable<int> JOB_VATIncluded {
            get {
                return this.GetPropertyValue<Nullable<int>>("JOB_VATIncluded");
            }
            set {
                this.SetPropertyValue<Nullable<int>>(value, "JOB_VATIncluded");
            }
        }
        /// <summary>
        /// JOB_VATRate, JOB_VATAmount and JOB_VATIncluded are stored independently. Changing the
        /// rate leaves the amount as it was.
        /// </summary>
        public Nullable<decimal> JOB_VATRate {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_VATRate");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_VATRate");
            }
        }
        public Nullable<decimal> JOB_VATAmount {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_VATAmount");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_VATAmount");
            }
        }
        /// <summary>
        /// JOB_NetAmount is not derived from JOB_GrossAmount, the discounts or the VAT in this
        /// class. It holds whatever was last assigned, so a stored net can disagree with the other
        /// amounts.
        /// </summary>
        public Nullable<decimal> JOB_NetAmount {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_NetAmount");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_NetAmount");
            }
        }
        /// <summary>
        /// There are three terms-of-payment slots, each made of Text, Days, Rate and Amount. Days
        /// is a string, so any text is accepted, and code that needs a number must parse it and
        /// handle text that is not a number.
        /// </summary>
        public string JOB_TermsOfPayment1Text {
            get {
                return this.GetPropertyValue<string>("JOB_TermsOfPayment1Text");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_TermsOfPayment1Text");
            }
        }
        public string JOB_TermsOfPayment1Days {
            get {
                return this.GetPropertyValue<string>("JOB_TermsOfPayment1Days");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_TermsOfPayment1Days");
            }
        }
        /// <summary>
        /// As with the discount rates, 2 and 0.02 are both accepted here. Nothing fills
        /// JOB_TermsOfPayment1Amount from this rate.
        /// </summary>
        public Nullable<decimal> JOB_TermsOfPayment1Rate {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_TermsOfPayment1Rate");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_TermsOfPayment1Rate");
            }
        }
        public Nullable<decimal> JOB_TermsOfPayment1Amount {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_TermsOfPayment1Amount");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_TermsOfPayment1Amount");
            }
        }
        public string JOB_TermsOfPayment2Text {
            get {
                return this.GetPropertyValue<string>("JOB_TermsOfPayment2Text");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_TermsOfPayment2Text");
            }
        }
        public string JOB_TermsOfPayment2Days {
            get {
                return this.GetPropertyValue<string>("JOB_TermsOfPayment2Days");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_TermsOfPayment2Days");
            }
        }
        public Nullable<decimal> JOB_TermsOfPaymant2Rate {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_TermsOfPaymant2Rate");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_TermsOfPaymant2Rate");
            }
        }
        public Nullable<decimal> JOB_TermsOfPayment2Amount {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_TermsOfPayment2Amount");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_TermsOfPayment2Amount");
            }
        }
        public string JOB_TermsOfPayment3Text {
            get {
                return this.GetPropertyValue<string>("JOB_TermsOfPayment3Text");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_TermsOfPayment3Text");
            }
        }
        public string JOB_TermsOfPayment3Days {
            get {
                return this.GetPropertyValue<string>("JOB_TermsOfPayment3Days");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_TermsOfPayment3Days");
            }
        }
        public Nullable<decimal> JOB_TermsOfPayment3Rate {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_TermsOfPayment3Rate");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_TermsOfPayment3Rate");
            }
        }
        public Nullable<decimal> JOB_TermsOfPayment3Amount {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_TermsOfPayment3Amount");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_TermsOfPayment3Amount");
            }
        }
        /// <summary>
        /// The account and cost unit are kept as strings, so leading zeros such as "0400" survive,
        /// where a numeric type would drop them.
        /// </summary>
        public string JOB_IncomeAccount {
            get {
                return this.GetPropertyValue<string>("JOB_IncomeAccount");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_IncomeAccount");
            }
        }
        public string JOB_CostUnit {
            get {
                return this.GetPropertyValue<string>("JOB_CostUnit");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_CostUnit");
            }
        }
        /// <summary>
        /// JOB_AmountPaid and JOB_DatePaid are independent. A paid amount with a null date, or a
        /// date with no amount, is stored as given, and nothing here compares the paid amount to
        /// JOB_NetAmount.
        /// </summary>
        public Nullable<decimal> JOB_AmountPaid {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_AmountPaid");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_AmountPaid");
            }
        }
        public Nullable<System.DateTime> JOB_DatePaid {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_DatePaid");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_DatePaid");
            }
        }
        public string JOB_LastInvoiceNumber {
            get {
                return this.GetPropertyValue<string>("JOB_LastInvoiceNumber");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_LastInvoiceNumber");
            }
        }
        /// <summary>
        /// This is a decimal with no unit attached in this class, so it may be a count of time or
        /// an amount. Callers must agree on which.
        /// </summary>
        public Nullable<decimal> JOB_Warranty {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_Warranty");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_Warranty");
            }
        }
        /// <summary>
        /// These long-text properties are stored without parsing or a length limit in this class.
        /// Any structure inside the text is interpreted only by the code that reads it.
        /// </summary>
        public string JOB_PlanData {
            get {
                return this.GetPropertyValue<string>("JOB_PlanData");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_PlanData");
            }
        }
        public string JOB_ProtectionArea {
            get {
                return this.GetPropertyValue<string>("JOB_ProtectionArea");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_ProtectionArea");
            }
        }
        public string JOB_GroundWater {
            get {
                return this.GetPropertyValue<string>("JOB_GroundWater");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_GroundWater");
            }
        }
        public string JOB_Memo {
            get {
                return this.GetPropertyValue<string>("JOB_Memo");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Memo");
            }
        }
        public string JOB_MapSettings {
            get {
                return this.GetPropertyValue<string>("JOB_MapSettings");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_MapSettings");
            }
        }
        public string JOB_WorkGroup {
            get {
                return this.GetPropertyValue<string>("JOB_WorkGroup");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_WorkGroup");
            }
        }
        public string JOB_GAEBStatus {
            get {
                return this.GetPropertyValue<string>("JOB_GAEBStatus");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_GAEBStatus");
            }
        }
        public string JOB_MERGEStatus {
            get {
                return this.GetPropertyValue<string>("JOB_MERGEStatus");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_MERGEStatus");
            }
        }
        public string JOB_WORKStatus {
            get {
                return this.GetPropertyValue<string>("JOB_WORKStatus");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_WORKStatus");
            }
        }
        /// <summary>
        /// The priority is a string, so ordering by it is alphabetical. For example "10" sorts
        /// before "9" under ordinal comparison.
        /// </summary>
        public string JOB_Priority {
            get {
                return this.GetPropertyValue<string>("JOB_Priority");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Priority");
            }
        }
        /// <summary>
        /// The same three-state rules as JOB_IsDefault apply to each Nullable&lt;bool&gt; here. A
        /// null is neither true nor false until a reader decides.
        /// </summary>
        public Nullable<bool> JOB_IsPreOrPostJob {
            get {
                return this.GetPropertyValue<Nullable<bool>>("JOB_IsPreOrPostJob");
            }
            set {
                this.SetPropertyValue<Nullable<bool>>(value, "JOB_IsPreOrPostJob");
            }
        }
        /// <summary>
        /// The list is held in one string. Any separator or format inside it is defined by the code
        /// that writes and reads it, not here.
        /// </summary>
        public string JOB_AddressList {
            get {
                return this.GetPropertyValue<string>("JOB_AddressList");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_AddressList");
            }
        }
        public string JOB_Scope {
            get {
                return this.GetPropertyValue<string>("JOB_Scope");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Scope");
            }
        }
        public string JOB_Services {
            get {
                return this.GetPropertyValue<string>("JOB_Services");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Services");
            }
        }
        public Nullable<bool> JOB_PreInspectionCompleted {
            get {
                return this.GetPropertyValue<Nullable<bool>>("JOB_PreInspectionCompleted");
            }
            set {
                this.SetPropertyValue<Nullable<bool>>(value, "JOB_PreInspectionCompleted");
            }
        }
        /// <summary>
        /// This is an ordinary settable string. Nothing in this class fills it when other
        /// properties change, so it holds only what a caller assigns.
        /// </summary>
        public string JOB_LastModifiedBy {
            get {
                return this.GetPropertyValue<string>("JOB_LastModifiedBy");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_LastModifiedBy");
            }
        }
        public string JOB_Division {
            get {
                return this.GetPropertyValue<string>("JOB_Division");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Division");
            }
        }
        public string JOB_Crewclass {
            get {
                return this.GetPropertyValue<string>("JOB_Crewclass");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Crewclass");
            }
        }
        public Nullable<bool> JOB_PositiveContact {
            get {
                return this.GetPropertyValue<Nullable<bool>>("JOB_PositiveContact");
            }
            set {
                this.SetPropertyValue<Nullable<bool>>(value, "JOB_PositiveContact");
            }
        }
        /// <summary>
        /// This is a Nullable&lt;Guid&gt; like the other _REF properties, with the same
        /// null-versus-Guid.Empty distinction and no existence check in this class.
        /// </summary>
        public Nullable<System.Guid> JOB_HostDir_REF {
            get {
                return this.GetPropertyValue<Nullable<System.Guid>>("JOB_HostDir_REF");
            }
            set {
                this.SetPropertyValue<Nullable<System.Guid>>(value, "JOB_HostDir_REF");
            }
        }
        /// <summary>
        /// This is the only _REF property typed as a string, so it can hold identifiers that are
        /// not Guids. Comparing it with string == is ordinal and case-sensitive.
        /// </summary>
        public string JOB_Foreign_REF {
            get {
                return this.GetPropertyValue<string>("JOB_Foreign_REF");
            }
            set {
                this.SetPropertyValue<string>(value, "JOB_Foreign_REF");
            }
        }
        /// <summary>
        /// When records are sorted by this value with the default comparer, as in LINQ OrderBy, a
        /// null sorts before every number. Records without an order therefore come first unless the
        /// caller handles null.
        /// </summary>
        public Nullable<int> JOB_SortOrder {
            get {
                return this.GetPropertyValue<Nullable<int>>("JOB_SortOrder");
            }
            set {
                this.SetPropertyValue<Nullable<int>>(value, "JOB_SortOrder");
            }
        }
        /// <summary>
        /// This is a Nullable&lt;decimal&gt; with no meaning fixed in this class. Null and zero
        /// stay distinct, as with the other decimals.
        /// </summary>
        public Nullable<decimal> JOB_SysData {
            get {
                return this.GetPropertyValue<Nullable<decimal>>("JOB_SysData");
            }
            set {
                this.SetPropertyValue<Nullable<decimal>>(value, "JOB_SysData");
            }
        }
        /// <summary>
        /// This holds a timestamp rather than a flag. HasValue gives the yes/no answer and Value
        /// gives the moment, and this class neither sets the value nor filters records by it.
        /// </summary>
        public Nullable<System.DateTime> JOB_Deleted {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_Deleted");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_Deleted");
            }
        }
        /// <summary>
        /// This is an ordinary settable DateTime. Nothing in this class updates it when other
        /// properties change.
        /// </summary>
        public Nullable<System.DateTime> JOB_TimeStamp {
            get {
                return this.GetPropertyValue<Nullable<System.DateTime>>("JOB_TimeStamp");
            }
            set {
                this.SetPropertyValue<Nullable<System.DateTime>>(value, "JOB_TimeStamp");
            }
        }
    }
}
