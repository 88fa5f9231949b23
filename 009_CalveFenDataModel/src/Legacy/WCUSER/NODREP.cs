/*
 * Models one record as typed properties on DataModelBase, and each property reads and writes its
 * value through the base class's GetPropertyValue and SetPropertyValue under a string key equal to
 * its own name. The class declares no fields, so all of its state lives in the store those base
 * methods use, and there is no logic or required call order here. REP_PK is the only non-nullable
 * Guid. Every other reference to another record is a nullable Guid, and all numeric and date
 * columns are nullable as well, so a missing value is null rather than a default.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// The class declares no backing fields, constructor or validation. A field added here would
    /// hold state outside the keyed store the accessors share.
    /// </summary>
    public class NODREP : DataModelBase  {

                        
        /// <summary>
        /// Primärschlüssel		
        /// </summary>	
        public Guid REP_PK {
            // The getter and setter both use the literal "REP_PK". On a rename both strings must
            // change together, or the setter writes under one key while the getter reads another.
            get { return GetPropertyValue<Guid>("REP_PK" ); }
            set { SetPropertyValue<Guid>(value, "REP_PK"); }
        }
                        
        /// <summary>
        /// Referenz zur technischen Anlage		
        /// </summary>	
        public Guid? REP_TechAsst_REF {
            // REP_TechAsst_REF and REP_Node_REF are independent nullable references. A record may
            // carry either, both or neither, and this class enforces no rule between them.
            get { return GetPropertyValue<Guid?>("REP_TechAsst_REF" ); }
            set { SetPropertyValue<Guid?>(value, "REP_TechAsst_REF"); }
        }
                        
        /// <summary>
        /// ID der Abwasseranlage		
        /// </summary>	
        public Guid? REP_Node_REF {
            get { return GetPropertyValue<Guid?>("REP_Node_REF" ); }
            set { SetPropertyValue<Guid?>(value, "REP_Node_REF"); }
        }
                        
        /// <summary>
        /// NOP_IDLeistungsverzeichnis		
        /// </summary>	
        public Guid? REP_Job_REF {
            // A null here means no job is linked. The type keeps that case distinct from a link to
            // a record whose key is the default Guid.
            get { return GetPropertyValue<Guid?>("REP_Job_REF" ); }
            set { SetPropertyValue<Guid?>(value, "REP_Job_REF"); }
        }
                        
        /// <summary>
        /// NOP_REP_Key		
        /// </summary>	
        public string REP_Key {
            // This is free text, unlike the Guid references above it. Nothing in this class checks
            // it for format or uniqueness.
            get { return GetPropertyValue<string>("REP_Key" ); }
            set { SetPropertyValue<string>(value, "REP_Key"); }
        }
                        
        /// <summary>
        /// NOP_Typ		
        /// </summary>	
        public string REP_Type {
            get { return GetPropertyValue<string>("REP_Type" ); }
            set { SetPropertyValue<string>(value, "REP_Type"); }
        }
                        
        /// <summary>
        /// NOP_REP_MethodGroup		
        /// </summary>	
        public string REP_MethodGroup {
            get { return GetPropertyValue<string>("REP_MethodGroup" ); }
            set { SetPropertyValue<string>(value, "REP_MethodGroup"); }
        }
                        
        /// <summary>
        /// Maßnahme		
        /// </summary>	
        public string REP_Method {
            // REP_Method, REP_MethodCode and REP_MethodGroup are stored separately. Setting one
            // leaves the others unchanged, so keeping them consistent is up to the caller.
            get { return GetPropertyValue<string>("REP_Method" ); }
            set { SetPropertyValue<string>(value, "REP_Method"); }
        }
                        
        /// <summary>
        /// NOP_MassnahmenSchluessel		
        /// </summary>	
        public string REP_MethodCode {
            get { return GetPropertyValue<string>("REP_MethodCode" ); }
            set { SetPropertyValue<string>(value, "REP_MethodCode"); }
        }
                        
        /// <summary>
        /// NOP_REP_System		
        /// </summary>	
        public string REP_System {
            get { return GetPropertyValue<string>("REP_System" ); }
            set { SetPropertyValue<string>(value, "REP_System"); }
        }
                        
        /// <summary>
        /// Datum		
        /// </summary>	
        public DateTime? REP_Date {
            // The date and the time are two separate nullable DateTime values. Nothing here merges
            // them or keeps the date part of REP_Time in step with REP_Date.
            get { return GetPropertyValue<DateTime?>("REP_Date" ); }
            set { SetPropertyValue<DateTime?>(value, "REP_Date"); }
        }
                        
        /// <summary>
        /// NOP_Zeit		
        /// </summary>	
        public DateTime? REP_Time {
            get { return GetPropertyValue<DateTime?>("REP_Time" ); }
            set { SetPropertyValue<DateTime?>(value, "REP_Time"); }
        }
                        
        /// <summary>
        /// NOP_Person		
        /// </summary>	
        public Guid? REP_Operator_REF {
            get { return GetPropertyValue<Guid?>("REP_Operator_REF" ); }
            set { SetPropertyValue<Guid?>(value, "REP_Operator_REF"); }
        }
                        
        /// <summary>
        /// NOP_Geraet		
        /// </summary>	
        public Guid? REP_Equipment_REF {
            get { return GetPropertyValue<Guid?>("REP_Equipment_REF" ); }
            set { SetPropertyValue<Guid?>(value, "REP_Equipment_REF"); }
        }
                        
        /// <summary>
        /// NOP_Kosten		
        /// </summary>	
        public decimal? REP_Budget {
            // The nullable decimal keeps an unset budget (null) apart from a recorded zero. For
            // example, 0m reads back as 0, while an untouched value reads back as null.
            get { return GetPropertyValue<decimal?>("REP_Budget" ); }
            set { SetPropertyValue<decimal?>(value, "REP_Budget"); }
        }
                        
        /// <summary>
        /// NOP_Status		
        /// </summary>	
        public string REP_State {
            // REP_State and REP_StateDate are written independently. Changing the state does not
            // update its date here, so both must be set if they are meant to agree.
            get { return GetPropertyValue<string>("REP_State" ); }
            set { SetPropertyValue<string>(value, "REP_State"); }
        }
                        
        /// <summary>
        /// NOP_StatusDatum		
        /// </summary>	
        public DateTime? REP_StateDate {
            get { return GetPropertyValue<DateTime?>("REP_StateDate" ); }
            set { SetPropertyValue<DateTime?>(value, "REP_StateDate"); }
        }
                        
        /// <summary>
        /// NOP_ChemikalienGruppe		
        /// </summary>	
        public string REP_MaterialGroup {
            get { return GetPropertyValue<string>("REP_MaterialGroup" ); }
            set { SetPropertyValue<string>(value, "REP_MaterialGroup"); }
        }
                        
        /// <summary>
        /// NOP_Chemikalie		
        /// </summary>	
        public string REP_Material {
            get { return GetPropertyValue<string>("REP_Material" ); }
            set { SetPropertyValue<string>(value, "REP_Material"); }
        }
                        
        /// <summary>
        /// NOP_ZeitAufwand		
        /// </summary>	
        public decimal? REP_TimeUsed {
            // REP_TimeUsed, REP_WaterConsumption, REP_Warranty and REP_SludgeAmount are all
            // decimal?. The class attaches no unit and no range check to any of them, so negative
            // values are accepted as given.
            get { return GetPropertyValue<decimal?>("REP_TimeUsed" ); }
            set { SetPropertyValue<decimal?>(value, "REP_TimeUsed"); }
        }
                        
        /// <summary>
        /// NOP_WasserVerbrauch		
        /// </summary>	
        public decimal? REP_WaterConsumption {
            get { return GetPropertyValue<decimal?>("REP_WaterConsumption" ); }
            set { SetPropertyValue<decimal?>(value, "REP_WaterConsumption"); }
        }
                        
        /// <summary>
        /// NOP_Gewaehrleistung		
        /// </summary>	
        public decimal? REP_Warranty {
            get { return GetPropertyValue<decimal?>("REP_Warranty" ); }
            set { SetPropertyValue<decimal?>(value, "REP_Warranty"); }
        }
                        
        /// <summary>
        /// NOP_GutMenge		
        /// </summary>	
        public decimal? REP_SludgeAmount {
            get { return GetPropertyValue<decimal?>("REP_SludgeAmount" ); }
            set { SetPropertyValue<decimal?>(value, "REP_SludgeAmount"); }
        }
                        
        /// <summary>
        /// NOP_Anmerkung		
        /// </summary>	
        public string REP_Memo {
            get { return GetPropertyValue<string>("REP_Memo" ); }
            set { SetPropertyValue<string>(value, "REP_Memo"); }
        }
                        
        /// <summary>
        /// NOP_SortPos		
        /// </summary>	
        public int? REP_SortOrder {
            // This property is a plain nullable int. Nothing in this class sorts by it or keeps
            // values unique, so duplicates and nulls are possible.
            get { return GetPropertyValue<int?>("REP_SortOrder" ); }
            set { SetPropertyValue<int?>(value, "REP_SortOrder"); }
        }
                        
        /// <summary>
        /// NOP_SysDaten		
        /// </summary>	
        public decimal? REP_SysData {
            get { return GetPropertyValue<decimal?>("REP_SysData" ); }
            set { SetPropertyValue<decimal?>(value, "REP_SysData"); }
        }
                        
        /// <summary>
        /// NOP_geloescht		
        /// </summary>	
        public DateTime? REP_Deleted {
            // This is a nullable DateTime, not a boolean flag. Nothing in this class filters or
            // hides records based on it.
            get { return GetPropertyValue<DateTime?>("REP_Deleted" ); }
            set { SetPropertyValue<DateTime?>(value, "REP_Deleted"); }
        }
                        
        /// <summary>
        /// NOP_dtiStamp		
        /// </summary>	
        public DateTime? REP_TimeStamp {
            // No other property in this class writes to the "REP_TimeStamp" key. It therefore
            // changes only when this setter is called with a value.
            get { return GetPropertyValue<DateTime?>("REP_TimeStamp" ); }
            set { SetPropertyValue<DateTime?>(value, "REP_TimeStamp"); }
        }
                    }
}
