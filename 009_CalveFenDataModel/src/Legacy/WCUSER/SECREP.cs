namespace CalveFen.Data.Model.Legacy.WCUSER
{
    using System;
    using CalveFen.Data.Model.Abstracts;


    /// <summary>
    /// Klasse für das Datenmodell
    /// </summary>
    public class SECREP : DataModelBase 
    {
        /// <summary>
        /// The primary key for a table
        /// </summary>
        public Guid REP_PK { get { return GetPropertyValue<Guid>("REP_PK"); } set { SetPropertyValue(value, "REP_PK"); } }
        /// <summary>
        /// Tech. Assistant related with inspection report
        /// </summary>
        public Guid? REP_TechAsst_REF { get { return GetPropertyValue<Guid?>("REP_TechAsst_REF"); } set { SetPropertyValue(value, "REP_TechAsst_REF"); } }
        /// <summary>
        /// Foreign key to table SECSEC
        /// </summary>
        public Guid? REP_Section_REF { get { return GetPropertyValue<Guid?>("REP_Section_REF"); } set { SetPropertyValue(value, "REP_Section_REF"); } }
        /// <summary>
        /// Foreign key to table SECJOB
        /// </summary>
        public Guid? REP_Job_REF { get { return GetPropertyValue<Guid?>("REP_Job_REF"); } set { SetPropertyValue(value, "REP_Job_REF"); } }
        /// <summary>
        /// Key property for a table
        /// </summary>
        public string REP_Key { get { return GetPropertyValue<string>("REP_Key"); } set { SetPropertyValue(value, "REP_Key"); } }
        /// <summary>
        /// Type property for a table
        /// </summary>
        public string REP_Type { get { return GetPropertyValue<string>("REP_Type"); } set { SetPropertyValue(value, "REP_Type"); } }
        /// <summary>
        /// Method group for flushing sewer lines
        /// </summary>
        public string REP_MethodGroup { get { return GetPropertyValue<string>("REP_MethodGroup"); } set { SetPropertyValue(value, "REP_MethodGroup"); } }
        /// <summary>
        /// Method for flushing sewer lines
        /// </summary>
        public string REP_Method { get { return GetPropertyValue<string>("REP_Method"); } set { SetPropertyValue(value, "REP_Method"); } }
        /// <summary>
        /// Method code for flushing sewer lines
        /// </summary>
        public string REP_MethodCode { get { return GetPropertyValue<string>("REP_MethodCode"); } set { SetPropertyValue(value, "REP_MethodCode"); } }
        /// <summary>
        /// Description for system
        /// </summary>
        public string REP_System { get { return GetPropertyValue<string>("REP_System"); } set { SetPropertyValue(value, "REP_System"); } }
        /// <summary>
        /// Date for a report
        /// </summary>
        public DateTime? REP_Date { get { return GetPropertyValue<DateTime?>("REP_Date"); } set { SetPropertyValue(value, "REP_Date"); } }
        /// <summary>
        /// Time for a report
        /// </summary>
        public DateTime? REP_Time { get { return GetPropertyValue<DateTime?>("REP_Time"); } set { SetPropertyValue(value, "REP_Time"); } }
        /// <summary>
        /// Operator related
        /// </summary>
        public Guid? REP_Operator_REF { get { return GetPropertyValue<Guid?>("REP_Operator_REF"); } set { SetPropertyValue(value, "REP_Operator_REF"); } }
        /// <summary>
        /// Flushing device of report
        /// </summary>
        public Guid? REP_Equipment_REF { get { return GetPropertyValue<Guid?>("REP_Equipment_REF"); } set { SetPropertyValue(value, "REP_Equipment_REF"); } }
        /// <summary>
        /// Budget for flushing
        /// </summary>
        public decimal? REP_Budget { get { return GetPropertyValue<decimal?>("REP_Budget"); } set { SetPropertyValue(value, "REP_Budget"); } }
        /// <summary>
        /// State for flushing sewer lines
        /// </summary>
        public string REP_State { get { return GetPropertyValue<string>("REP_State"); } set { SetPropertyValue(value, "REP_State"); } }
        /// <summary>
        /// State change date
        /// </summary>
        public DateTime? REP_StateDate { get { return GetPropertyValue<DateTime?>("REP_StateDate"); } set { SetPropertyValue(value, "REP_StateDate"); } }
        /// <summary>
        /// Group name of removed material
        /// </summary>
        public string REP_MaterialGroup { get { return GetPropertyValue<string>("REP_MaterialGroup"); } set { SetPropertyValue(value, "REP_MaterialGroup"); } }
        /// <summary>
        /// Name of removed material
        /// </summary>
        public string REP_Material { get { return GetPropertyValue<string>("REP_Material"); } set { SetPropertyValue(value, "REP_Material"); } }
        /// <summary>
        /// Operating hours
        /// </summary>
        public decimal? REP_TimeUsed { get { return GetPropertyValue<decimal?>("REP_TimeUsed"); } set { SetPropertyValue(value, "REP_TimeUsed"); } }
        /// <summary>
        /// Consumption of water for flushing(m)
        /// </summary>
        public decimal? REP_WaterConsumption { get { return GetPropertyValue<decimal?>("REP_WaterConsumption"); } set { SetPropertyValue(value, "REP_WaterConsumption"); } }
        /// <summary>
        /// for internal use only
        /// </summary>
        public decimal? REP_Warranty { get { return GetPropertyValue<decimal?>("REP_Warranty"); } set { SetPropertyValue(value, "REP_Warranty"); } }
        /// <summary>
        /// Quantity of removed sludge (m3)
        /// </summary>
        public decimal? REP_SludgeAmount { get { return GetPropertyValue<decimal?>("REP_SludgeAmount"); } set { SetPropertyValue(value, "REP_SludgeAmount"); } }
        /// <summary>
        /// Memo field
        /// </summary>
        public string REP_Memo { get { return GetPropertyValue<string>("REP_Memo"); } set { SetPropertyValue(value, "REP_Memo"); } }
        /// <summary>
        /// User sort order number
        /// </summary>
        public int? REP_SortOrder { get { return GetPropertyValue<int?>("REP_SortOrder"); } set { SetPropertyValue(value, "REP_SortOrder"); } }
        /// <summary>
        /// For internal use only
        /// </summary>
        public decimal? REP_SysData { get { return GetPropertyValue<decimal?>("REP_SysData"); } set { SetPropertyValue(value, "REP_SysData"); } }
        /// <summary>
        /// Nullable deletion date. A non-null value marks the report as deleted while the record
        /// itself stays in the store. Queries that list active reports need to treat null as not
        /// deleted.
        /// </summary>
        public DateTime? REP_Deleted { get { return GetPropertyValue<DateTime?>("REP_Deleted"); } set { SetPropertyValue(value, "REP_Deleted"); } }
        /// <summary>
        /// Nullable timestamp, kept alongside REP_Deleted and REP_StateDate as a separate date.
        /// Changing one of these does nothing to the others, since each setter writes only its own
        /// store key.
        /// </summary>
        public DateTime? REP_TimeStamp { get { return GetPropertyValue<DateTime?>("REP_TimeStamp"); } set { SetPropertyValue(value, "REP_TimeStamp"); } }
        
        /// <summary>
        /// Standardkonstruktor für die Klasse
        /// </summary>
        public SECREP() 
        {
        }
    }
}
