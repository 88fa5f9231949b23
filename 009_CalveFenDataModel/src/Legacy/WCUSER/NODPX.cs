using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Links a part to a row of a transfer table. The table is given by OPX_TableDir_REF, and the
    /// row within it by OPX_Record_REF.
    /// </summary>
    public class NODPX : DataModelBase  {

                        
        /// <summary>
        /// Primärschlüssel		
        /// </summary>	
        public Guid OPX_PK {
            get { return GetPropertyValue<Guid>("OPX_PK" ); }
            set { SetPropertyValue<Guid>(value, "OPX_PK"); }
        }
                        
        /// <summary>
        /// Fremdschlüssel zu TCH (z. B. ID einer übergabeTabelle)		
        /// </summary>	
        public Guid OPX_TableDir_REF {
            // Non-nullable. Every link names the transfer table it points into.
            get { return GetPropertyValue<Guid>("OPX_TableDir_REF" ); }
            set { SetPropertyValue<Guid>(value, "OPX_TableDir_REF"); }
        }
                        
        /// <summary>
        /// Zeilen-ID der übergabeTabelle, OPX_RecordID hat folgende Optionen:
        ///  MEC_PK = Messumgang
        ///  TCA_PK = Haltungsteilstrecke
        ///  TCB_PK = Schachtteilstrecke
        ///  TUCC_PK = Untersuchung mit Systemkamera
        ///  SONDER_PK = Sonderschaden		
        /// </summary>	
        public Guid OPX_Record_REF {
            // Which table's primary key this Guid holds depends on OPX_TableDir_REF, such as
            // MEC_PK, TCA_PK or TUCC_PK. The Guid alone does not say which table to look in.
            get { return GetPropertyValue<Guid>("OPX_Record_REF" ); }
            set { SetPropertyValue<Guid>(value, "OPX_Record_REF"); }
        }
                        
        /// <summary>
        /// ID des Beteiligten		
        /// </summary>	
        public Guid? OPX_Participant_REF {
            // Optional participant. Null is allowed.
            get { return GetPropertyValue<Guid?>("OPX_Participant_REF" ); }
            set { SetPropertyValue<Guid?>(value, "OPX_Participant_REF"); }
        }
                        
        /// <summary>
        /// Typ		
        /// </summary>	
        public string OPX_Type {
            get { return GetPropertyValue<string>("OPX_Type" ); }
            set { SetPropertyValue<string>(value, "OPX_Type"); }
        }
                        
        /// <summary>
        /// NOP_Sichtbarkeit (0/1)		
        /// </summary>	
        public int? OPX_Visibility {
            // Integer flag 0 or 1. Null is distinct from 0.
            get { return GetPropertyValue<int?>("OPX_Visibility" ); }
            set { SetPropertyValue<int?>(value, "OPX_Visibility"); }
        }
                        
        /// <summary>
        /// NOP_dtiStamp		
        /// </summary>	
        public DateTime? OPX_TimeStamp {
            get { return GetPropertyValue<DateTime?>("OPX_TimeStamp" ); }
            set { SetPropertyValue<DateTime?>(value, "OPX_TimeStamp"); }
        }
                    }
}
