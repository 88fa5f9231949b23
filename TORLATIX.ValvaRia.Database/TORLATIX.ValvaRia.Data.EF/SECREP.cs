// Generated from the SECREP table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECREP row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECREP")]
    [Serializable]
    public partial class SECREP : TrackedEntity
    {
        /// <summary>
        /// REP_PK is the only key property here, flagged by EntityKeyProperty = true and a
        /// non-nullable Guid. Every other column in this entity is nullable.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid REP_PK { get => _REP_PK; set => SetValue(ref _REP_PK, value, "REP_PK"); }
        private Guid _REP_PK;

        /// <summary>
        /// The four _REF columns in this entity (TechAsst, Section, Job, and later Operator and
        /// Equipment) are all Guid?, so each can be null on its own. No code here requires any of
        /// them to be set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_TechAsst_REF { get => _REP_TechAsst_REF; set => SetValue(ref _REP_TechAsst_REF, value, "REP_TechAsst_REF"); }
        private Guid? _REP_TechAsst_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_Section_REF { get => _REP_Section_REF; set => SetValue(ref _REP_Section_REF, value, "REP_Section_REF"); }
        private Guid? _REP_Section_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_Job_REF { get => _REP_Job_REF; set => SetValue(ref _REP_Job_REF, value, "REP_Job_REF"); }
        private Guid? _REP_Job_REF;

        /// <summary>
        /// REP_Key through REP_System are nullable strings with no length, format or value checks
        /// in this class. Anything assigned is passed straight to SetValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Key { get => _REP_Key; set => SetValue(ref _REP_Key, value, "REP_Key"); }
        private string _REP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Type { get => _REP_Type; set => SetValue(ref _REP_Type, value, "REP_Type"); }
        private string _REP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_MethodGroup { get => _REP_MethodGroup; set => SetValue(ref _REP_MethodGroup, value, "REP_MethodGroup"); }
        private string _REP_MethodGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Method { get => _REP_Method; set => SetValue(ref _REP_Method, value, "REP_Method"); }
        private string _REP_Method;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_MethodCode { get => _REP_MethodCode; set => SetValue(ref _REP_MethodCode, value, "REP_MethodCode"); }
        private string _REP_MethodCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_System { get => _REP_System; set => SetValue(ref _REP_System, value, "REP_System"); }
        private string _REP_System;

        /// <summary>
        /// REP_Date and REP_Time are two separate DateTime? columns, and each .NET DateTime carries
        /// both a date and a time part. Either one can be null while the other holds a value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_Date { get => _REP_Date; set => SetValue(ref _REP_Date, value, "REP_Date"); }
        private DateTime? _REP_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_Time { get => _REP_Time; set => SetValue(ref _REP_Time, value, "REP_Time"); }
        private DateTime? _REP_Time;

        /// <summary>
        /// REP_Operator_REF and REP_Equipment_REF follow the same Guid? pattern as the other
        /// references, with null meaning no link.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_Operator_REF { get => _REP_Operator_REF; set => SetValue(ref _REP_Operator_REF, value, "REP_Operator_REF"); }
        private Guid? _REP_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? REP_Equipment_REF { get => _REP_Equipment_REF; set => SetValue(ref _REP_Equipment_REF, value, "REP_Equipment_REF"); }
        private Guid? _REP_Equipment_REF;

        /// <summary>
        /// Monetary and quantity columns in this entity use decimal? rather than double. That keeps
        /// base-10 values such as 0.1 exact, and null stays distinct from 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_Budget { get => _REP_Budget; set => SetValue(ref _REP_Budget, value, "REP_Budget"); }
        private decimal? _REP_Budget;

        /// <summary>
        /// REP_State and REP_StateDate are independent properties. Each setter passes only its own
        /// field to SetValue, so changing the state does not touch the date.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_State { get => _REP_State; set => SetValue(ref _REP_State, value, "REP_State"); }
        private string _REP_State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_StateDate { get => _REP_StateDate; set => SetValue(ref _REP_StateDate, value, "REP_StateDate"); }
        private DateTime? _REP_StateDate;

        /// <summary>
        /// REP_MaterialGroup and REP_Material are nullable strings. Nothing in this class links the
        /// two or checks one against the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_MaterialGroup { get => _REP_MaterialGroup; set => SetValue(ref _REP_MaterialGroup, value, "REP_MaterialGroup"); }
        private string _REP_MaterialGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Material { get => _REP_Material; set => SetValue(ref _REP_Material, value, "REP_Material"); }
        private string _REP_Material;

        /// <summary>
        /// REP_TimeUsed, REP_WaterConsumption, REP_Warranty and REP_SludgeAmount are all decimal?.
        /// No unit or range is enforced here, so negatives and nulls are accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_TimeUsed { get => _REP_TimeUsed; set => SetValue(ref _REP_TimeUsed, value, "REP_TimeUsed"); }
        private decimal? _REP_TimeUsed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_WaterConsumption { get => _REP_WaterConsumption; set => SetValue(ref _REP_WaterConsumption, value, "REP_WaterConsumption"); }
        private decimal? _REP_WaterConsumption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_Warranty { get => _REP_Warranty; set => SetValue(ref _REP_Warranty, value, "REP_Warranty"); }
        private decimal? _REP_Warranty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_SludgeAmount { get => _REP_SludgeAmount; set => SetValue(ref _REP_SludgeAmount, value, "REP_SludgeAmount"); }
        private decimal? _REP_SludgeAmount;

        /// <summary>
        /// REP_Memo is an unbounded nullable string in this class; any limit would come from the
        /// mapped column, not from this property.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string REP_Memo { get => _REP_Memo; set => SetValue(ref _REP_Memo, value, "REP_Memo"); }
        private string _REP_Memo;

        /// <summary>
        /// REP_SortOrder is int?, so rows may have no order value at all. Code that sorts on it
        /// must decide where nulls go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? REP_SortOrder { get => _REP_SortOrder; set => SetValue(ref _REP_SortOrder, value, "REP_SortOrder"); }
        private int? _REP_SortOrder;

        /// <summary>
        /// REP_SysData is a nullable decimal. This class applies no interpretation to it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? REP_SysData { get => _REP_SysData; set => SetValue(ref _REP_SysData, value, "REP_SysData"); }
        private decimal? _REP_SysData;

        /// <summary>
        /// REP_Deleted is a nullable DateTime that this class only stores. It applies no rule based
        /// on whether the value is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_Deleted { get => _REP_Deleted; set => SetValue(ref _REP_Deleted, value, "REP_Deleted"); }
        private DateTime? _REP_Deleted;

        /// <summary>
        /// REP_TimeStamp is the last column. Like every non-key column here, it starts null on a
        /// new instance.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? REP_TimeStamp { get => _REP_TimeStamp; set => SetValue(ref _REP_TimeStamp, value, "REP_TimeStamp"); }
        private DateTime? _REP_TimeStamp;
    }
}
