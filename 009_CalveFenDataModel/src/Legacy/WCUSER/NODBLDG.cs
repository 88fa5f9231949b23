using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Each property reads and writes through GetPropertyValue and SetPropertyValue of
    /// DataModelBase under a string key equal to its own name. Renaming a property without changing
    /// its key string splits it from the key that SetPropertyValue uses, so both must change
    /// together.
    /// </summary>
    public class NODBLDG : DataModelBase
    {
        /// <summary>
        /// Haupt-SchlÅssel
        /// </summary>
        public Guid NOB_PK
        {
            // The key string and the type argument must stay in step with the setter below,
            // because getter and setter share one entry and must use the same key and type.
            get { return GetPropertyValue<Guid>("NOB_PK"); }
            set { SetPropertyValue<Guid>(value, "NOB_PK"); }
        }

        /// <summary>
        /// Zuordnung zur Schachtliste (NODB) - PK
        /// </summary>
        public Guid NOB_Node_FK
        {
            // NOB_Node_FK is a non-nullable Guid, so this link has no null state in this model,
            // unlike the nullable _REF links further down.
            get { return GetPropertyValue<Guid>("NOB_Node_FK"); }
            set { SetPropertyValue<Guid>(value, "NOB_Node_FK"); }
        }

        /// <summary>
        /// Zuordnung zum Gebågebestand
        /// </summary>
        public Guid? NOB_Building_REF
        {
            // Guid? lets the building link be absent; null here means no assignment, not
            // Guid.Empty.
            get { return GetPropertyValue<Guid?>("NOB_Building_REF"); }
            set { SetPropertyValue<Guid?>(value, "NOB_Building_REF"); }
        }

        /// <summary>
        /// Schachtkennzeichen
        /// </summary>
        public string NOB_Key
        {
            // The structure key is kept as free text, and nothing in this class checks its format
            // or uniqueness.
            get { return GetPropertyValue<string>("NOB_Key"); }
            set { SetPropertyValue<string>(value, "NOB_Key"); }
        }

        /// <summary>
        /// Bauwerksart - Catalog XKTBLD
        /// </summary>
        public string NOB_Type
        {
            // NOB_Type holds a code as plain text, and this class does not check it against the
            // catalog named in the summary.
            get { return GetPropertyValue<string>("NOB_Type"); }
            set { SetPropertyValue<string>(value, "NOB_Type"); }
        }

        /// <summary>
        /// Bauwerksnummer bzw. Schachtnummer oder Haltungsnummer
        /// </summary>
        public string NOB_Number
        {
            get { return GetPropertyValue<string>("NOB_Number"); }
            set { SetPropertyValue<string>(value, "NOB_Number"); }
        }

        /// <summary>
        /// Hersteller
        /// </summary>
        public Guid? NOB_Manufacturer_REF
        {
            get { return GetPropertyValue<Guid?>("NOB_Manufacturer_REF"); }
            set { SetPropertyValue<Guid?>(value, "NOB_Manufacturer_REF"); }
        }


        /// <summary>
        /// Bauwerkstyp-Kanalsschacht (XKTBLD) - NOBBLD
        /// </summary>
        public string NOB_BuildingType
        {
            get { return GetPropertyValue<string>("NOB_BuildingType"); }
            set { SetPropertyValue<string>(value, "NOB_BuildingType"); }
        }

        /// <summary>
        /// Bauwerkstypen-Klass (XKTBLDC) - NOBBLDC
        /// </summary>
        public string NOB_BuildingClass
        {
            get { return GetPropertyValue<string>("NOB_BuildingClass"); }
            set { SetPropertyValue<string>(value, "NOB_BuildingClass"); }
        }


        /// <summary>
        /// Anlagen-Nummer (NOBINV)
        /// </summary>
        public string NOB_InventoryNumber
        {
            get { return GetPropertyValue<string>("NOB_InventoryNumber"); }
            set { SetPropertyValue<string>(value, "NOB_InventoryNumber"); }
        }

        /// <summary>
        /// Schachtfunktion (NOBKWF) - NOBKWF
        /// </summary>
        public string NOB_Function
        {
            get { return GetPropertyValue<string>("NOB_Function"); }
            set { SetPropertyValue<string>(value, "NOB_Function"); }
        }


        /// <summary>
        /// Bauwerksart / Schachttyp (NOBTYP) - NOBTYP
        /// </summary>
        public string NOB_Object
        {
            get { return GetPropertyValue<string>("NOB_Object"); }
            set { SetPropertyValue<string>(value, "NOB_Object"); }
        }



        /// <summary>
        /// Behålterart (NOBART) - NOBART
        /// </summary>
        public string NOB_ObjectType
        {
            get { return GetPropertyValue<string>("NOB_ObjectType"); }
            set { SetPropertyValue<string>(value, "NOB_ObjectType"); }
        }

        /// <summary>
        /// Eingabeart / Deckelbreite (NOBTH1) - NOBTH1
        /// </summary>
        public decimal? NOB_TopCoverSize1
        {
            // All size and height fields are decimal? so that a value never entered (null) stays
            // distinct from a measured zero.
            get { return GetPropertyValue<decimal?>("NOB_TopCoverSize1"); }
            set { SetPropertyValue<decimal?>(value, "NOB_TopCoverSize1"); }
        }

        /// <summary>
        /// Deckelmaû 2 / Deckelbreite (NOBTH2) - NOBTH2
        /// </summary>
        public decimal? NOB_TopCoverSize2
        {
            get { return GetPropertyValue<decimal?>("NOB_TopCoverSize2"); }
            set { SetPropertyValue<decimal?>(value, "NOB_TopCoverSize2"); }
        }

        /// <summary>
        /// Höhe Schachtdeckel (NOBTH3) - NOBTH3
        /// </summary>
        public decimal? NOB_TopCoverHeight
        {
            get { return GetPropertyValue<decimal?>("NOB_TopCoverHeight"); }
            set { SetPropertyValue<decimal?>(value, "NOB_TopCoverHeight"); }
        }

        /// <summary>
        /// Schachtdeckelmaû 1 / Deckelbreite (NOBTH1A) - NOBTH1A
        /// </summary>
        public decimal? NOB_BottomCoverSize1
        {
            // The Bottom* cover fields use the same decimal? storage as the Top* fields, and this
            // class enforces no relation between them.
            get { return GetPropertyValue<decimal?>("NOB_BottomCoverSize1"); }
            set { SetPropertyValue<decimal?>(value, "NOB_BottomCoverSize1"); }
        }

        /// <summary>
        /// Schachtdeckelmaû 2 / Deckelbreite (NOBTH2A) - NOBTH2A
        /// </summary>
        public decimal? NOB_BottomCoverSize2
        {
            get { return GetPropertyValue<decimal?>("NOB_BottomCoverSize2"); }
            set { SetPropertyValue<decimal?>(value, "NOB_BottomCoverSize2"); }
        }

        /// <summary>
        /// Hålenhöhe Schachtdeckel (NOBTH3A) - NOBTH3A
        /// </summary>
        public decimal? NOB_BottomCoverHeight
        {
            get { return GetPropertyValue<decimal?>("NOB_BottomCoverHeight"); }
            set { SetPropertyValue<decimal?>(value, "NOB_BottomCoverHeight"); }
        }

        /// <summary>
        /// Schachtöffnung 1/breite-A (NOBTH11) - NOBTH11
        /// </summary>
        public decimal? NOB_TopSize1
        {
            get { return GetPropertyValue<decimal?>("NOB_TopSize1"); }
            set { SetPropertyValue<decimal?>(value, "NOB_TopSize1"); }
        }

        /// <summary>
        /// Schachtöffnung-2/breite-A (NOBTH12) - NOBTH12
        /// </summary>
        public decimal? NOB_TopSize2
        {
            get { return GetPropertyValue<decimal?>("NOB_TopSize2"); }
            set { SetPropertyValue<decimal?>(value, "NOB_TopSize2"); }
        }

        /// <summary>
        /// Schachttiefe/height-B (NOBTH13) - NOBTH13
        /// </summary>
        public decimal? NOB_TopHeight
        {
            get { return GetPropertyValue<decimal?>("NOB_TopHeight"); }
            set { SetPropertyValue<decimal?>(value, "NOB_TopHeight"); }
        }

        /// <summary>
        /// Schachtöffnung-1/breite-B (NOBTH21) - NOBTH21
        /// </summary>
        public decimal? NOB_BottomSize1
        {
            get { return GetPropertyValue<decimal?>("NOB_BottomSize1"); }
            set { SetPropertyValue<decimal?>(value, "NOB_BottomSize1"); }
        }

        /// <summary>
        /// Schachtöffnung-2/breite-B (NOBTH22) - NOBTH22
        /// </summary>
        public decimal? NOB_BottomSize2
        {
            get { return GetPropertyValue<decimal?>("NOB_BottomSize2"); }
            set { SetPropertyValue<decimal?>(value, "NOB_BottomSize2"); }
        }

        /// <summary>
        /// Schachttiefe/height-B (NOBTH23) - NOBTH23
        /// </summary>
        public decimal? NOB_BottomHeight
        {
            get { return GetPropertyValue<decimal?>("NOB_BottomHeight"); }
            set { SetPropertyValue<decimal?>(value, "NOB_BottomHeight"); }
        }

        /// <summary>
        /// Abstand zu der untersten Lochreihe (NOBWIR) - NOBWIR
        /// </summary>
        public decimal? NOB_SensorPosition
        {
            // This is a nullable measurement like the size fields, and no range is checked here.
            get { return GetPropertyValue<decimal?>("NOB_SensorPosition"); }
            set { SetPropertyValue<decimal?>(value, "NOB_SensorPosition"); }
        }

        /// <summary>
        /// Schachtmaterial (NOBMAT) - NOBMAT
        /// </summary>
        public string NOB_Material
        {
            get { return GetPropertyValue<string>("NOB_Material"); }
            set { SetPropertyValue<string>(value, "NOB_Material"); }
        }

        /// <summary>
        /// Schutzart (NOBKGS) - NOBKGS
        /// </summary>
        public string NOB_Protection
        {
            get { return GetPropertyValue<string>("NOB_Protection"); }
            set { SetPropertyValue<string>(value, "NOB_Protection"); }
        }

        /// <summary>
        /// Beschichtung (NOBDAG) - NOBDAG
        /// </summary>
        public string NOB_Sealing
        {
            get { return GetPropertyValue<string>("NOB_Sealing"); }
            set { SetPropertyValue<string>(value, "NOB_Sealing"); }
        }

        /// <summary>
        /// Umgang (NOBKGH) - NOBKGH
        /// </summary>
        public string NOB_Bypass
        {
            get { return GetPropertyValue<string>("NOB_Bypass"); }
            set { SetPropertyValue<string>(value, "NOB_Bypass"); }
        }
        
        /// <summary>
        /// Bauwerkszustand (NOBZUS) - NOBZUS
        /// </summary>
        public string NOB_Certifiacte
        {
            // The key string keeps this exact spelling so that getter and setter reach the same
            // entry. Any rename must update both strings together.
            get { return GetPropertyValue<string>("NOB_Certifiacte"); }
            set { SetPropertyValue<string>(value, "NOB_Certifiacte"); }
        }

        /// <summary>
        /// Anzahl konusse (NOBKON) - NOBKON
        /// </summary>
        public int? NOB_NumberOfCones
        {
            // The count is int? so that an unknown count (null) stays distinct from zero cones.
            // Negative values are not rejected here.
            get { return GetPropertyValue<int?>("NOB_NumberOfCones"); }
            set { SetPropertyValue<int?>(value, "NOB_NumberOfCones"); }
        }
       
        /// <summary>
        /// Zuordnung zu Schachtdeckel (NOC) - PK
        /// </summary>
        public Guid? NOB_Cover_REF
        {
            // The cover, entry and point links are all optional Guid? references, and nothing here
            // checks that the referenced record exists.
            get { return GetPropertyValue<Guid?>("NOB_Cover_REF"); }
            set { SetPropertyValue<Guid?>(value, "NOB_Cover_REF"); }
        }

        /// <summary>
        /// Zuordnung zu Zugang (NOE) - PK
        /// </summary>
        public Guid? NOB_Entry_REF
        {
            get { return GetPropertyValue<Guid?>("NOB_Entry_REF"); }
            set { SetPropertyValue<Guid?>(value, "NOB_Entry_REF"); }
        }


        /// <summary>
        /// Zuordnung zu Einlaufpunkt (NOP) - PK
        /// </summary>
        public Guid? NOB_Point_REF
        {
            get { return GetPropertyValue<Guid?>("NOB_Point_REF"); }
            set { SetPropertyValue<Guid?>(value, "NOB_Point_REF"); }
        }


        /// <summary>
        /// Zulaufhöhe (NOBHKZ) - NOBHKZ
        /// </summary>
        public decimal? NOB_InflowHeight
        {
            // The inflow and outflow heights are independent nullable values, and no ordering
            // between them is enforced in this class.
            get { return GetPropertyValue<decimal?>("NOB_InflowHeight"); }
            set { SetPropertyValue<decimal?>(value, "NOB_InflowHeight"); }
        }

        /// <summary>
        /// Ablaufhöhe (NOBHAZ) - NOBHAZ
        /// </summary>
        public decimal? NOB_OutflowHeight
        {
            get { return GetPropertyValue<decimal?>("NOB_OutflowHeight"); }
            set { SetPropertyValue<decimal?>(value, "NOB_OutflowHeight"); }
        }

        /// <summary>
        /// Baujahr / Erhebungsdatum (NOBRGD1) - NOBRGD1
        /// </summary>
        public DateTime? NOB_ConstructionDate
        {
            // The date and its text form are two separate entries. Setting one does not update the
            // other, so callers must keep them consistent.
            get { return GetPropertyValue<DateTime?>("NOB_ConstructionDate"); }
            set { SetPropertyValue<DateTime?>(value, "NOB_ConstructionDate"); }
        }

        /// <summary>
        /// Baujahr / Erhebungsdatum (NOBRGD1) - NOBRGD1
        /// </summary>
        public string NOB_ConstructionDateText
        {
            // This text variant can hold a construction date that does not fit DateTime, such as a
            // value given only as text.
            get { return GetPropertyValue<string>("NOB_ConstructionDateText"); }
            set { SetPropertyValue<string>(value, "NOB_ConstructionDateText"); }
        }

        /// <summary>
        /// Letzte Sanierung (NOBRGD2) - NOBRGD2
        /// </summary>
        public DateTime? NOB_RenewDate
        {
            get { return GetPropertyValue<DateTime?>("NOB_RenewDate"); }
            set { SetPropertyValue<DateTime?>(value, "NOB_RenewDate"); }
        }

        /// <summary>
        /// InbetriebnahmeDatum (NOBINB) - NOBINB
        /// </summary>
        public DateTime? NOB_StartupDate
        {
            get { return GetPropertyValue<DateTime?>("NOB_StartupDate"); }
            set { SetPropertyValue<DateTime?>(value, "NOB_StartupDate"); }
        }

        /// <summary>
        /// Datenstatus <br></br>
        /// NEW --> neu angelegte Objekte sind nicht vollstÑndig
        /// IMP --> importierte Objekte sind nicht vollstÑndig
        /// EDIT --> verÑnderte Objekte sind nicht vollstÑndig
        /// CHECK --> Jetzt kann das Objekt Ð<u>nicht Ð </u>mehr verÑndert werden. Ist dies aus gewissen
        /// GrÑnden doch notwendig, ist das StÑckchen wieder vom CHECK-Haken zu
        /// entfernen.
        /// FINISH --> Das Objekt ist vollstÑndig eingegeben und ist jetzt nicht mehr verÑnderbar.
        /// Bei DB-LDG wird das PrÑfsymbol eingeblendet. (Objekt <u>darf</u> nicht mehr verÑndert
        /// werden).
        /// REPORT  --> Das Objekt ist vollstÑndig in einer Zustandsfeststellung eingegeben und
        /// nicht mehr verÑnderbar. Bei DB-SHA wird das Kommentarsymbol eingeblendet.
        /// (Objekt <u>darf</u> nicht mehr verÑndert werden).
        /// </summary>
        public string NOB_DataState
        {
            // The state is stored as plain text. The locking described in the summary (CHECK,
            // FINISH, REPORT) is not enforced by this setter, which accepts any string.
            get { return GetPropertyValue<string>("NOB_DataState"); }
            set { SetPropertyValue<string>(value, "NOB_DataState"); }
        }

        /// <summary>
        /// Freitext (NOBMEM) - NOBMEM
        /// </summary>
        public string NOB_Memo
        {
            get { return GetPropertyValue<string>("NOB_Memo"); }
            set { SetPropertyValue<string>(value, "NOB_Memo"); }
        }

        /// <summary>
        /// Haltungsquerschnitt (NOBFLR) - NOBFLR
        /// </summary>
        public decimal? NOB_Surface
        {
            // The cross-section and volume fields are stored values. This class computes none of
            // them from the dimensions, so they can disagree with the sizes unless a caller
            // recalculates them.
            get { return GetPropertyValue<decimal?>("NOB_Surface"); }
            set { SetPropertyValue<decimal?>(value, "NOB_Surface"); }
        }

        /// <summary>
        /// Tankquerschnitt (NOBFLT) - NOBFLT
        /// </summary>
        public decimal? NOB_SurfaceTank
        {
            get { return GetPropertyValue<decimal?>("NOB_SurfaceTank"); }
            set { SetPropertyValue<decimal?>(value, "NOB_SurfaceTank"); }
        }

        /// <summary>
        /// Ansatzquerschnitt (NOBFLE) - NOBFLE
        /// </summary>
        public decimal? NOB_SurfaceExtra
        {
            get { return GetPropertyValue<decimal?>("NOB_SurfaceExtra"); }
            set { SetPropertyValue<decimal?>(value, "NOB_SurfaceExtra"); }
        }

        /// <summary>
        /// Sonstiger Querschnitt (NOBFLS) - NOBFLS
        /// </summary>
        public decimal? NOB_SurfaceOther
        {
            get { return GetPropertyValue<decimal?>("NOB_SurfaceOther"); }
            set { SetPropertyValue<decimal?>(value, "NOB_SurfaceOther"); }
        }

        /// <summary>
        /// Sensorquerschnitt (NOBFLF) - NOBFLF
        /// </summary>
        public decimal? NOB_SurfaceSensor
        {
            get { return GetPropertyValue<decimal?>("NOB_SurfaceSensor"); }
            set { SetPropertyValue<decimal?>(value, "NOB_SurfaceSensor"); }
        }

        /// <summary>
        /// Haltungsvolumen (NOBVOL) - NOBVOL
        /// </summary>
        public decimal? NOB_Volume
        {
            get { return GetPropertyValue<decimal?>("NOB_Volume"); }
            set { SetPropertyValue<decimal?>(value, "NOB_Volume"); }
        }

        /// <summary>
        /// Ansatzvolumen (NOBVOL4) - NOBVOL4
        /// </summary>
        public decimal? NOB_VolumeExtra
        {
            get { return GetPropertyValue<decimal?>("NOB_VolumeExtra"); }
            set { SetPropertyValue<decimal?>(value, "NOB_VolumeExtra"); }
        }

        /// <summary>
        /// Sonstiges Volumen (NOBVOL5) - NOBVOL5
        /// </summary>
        public decimal? NOB_VolumnOther
        {
            // The key string keeps this exact spelling. Getter and setter must keep matching it.
            get { return GetPropertyValue<decimal?>("NOB_VolumnOther"); }
            set { SetPropertyValue<decimal?>(value, "NOB_VolumnOther"); }
        }

        /// <summary>
        /// Anzahl der Zuläufe (NOBZUL) - NOBZUL
        /// </summary>
        public int? NOB_InletBranches
        {
            // The branch count and the inlet list are stored separately, and nothing here ensures
            // that the count matches the number of list entries.
            get { return GetPropertyValue<int?>("NOB_InletBranches"); }
            set { SetPropertyValue<int?>(value, "NOB_InletBranches"); }
        }

        /// <summary>
        /// Zulaufliste (NOBZULIST) - NOBZULIST
        /// </summary>
        public string NOB_InletLists
        {
            // The inlet list is a single string. Its internal format is not parsed or checked by
            // this class.
            get { return GetPropertyValue<string>("NOB_InletLists"); }
            set { SetPropertyValue<string>(value, "NOB_InletLists"); }
        }

        /// <summary>
        /// FremdschlÅssel (FREMD_NR) - FREMD_NR
        /// </summary>
        public string NOB_Foreign_REF
        {
            // The foreign reference is text, not a Guid, so it can hold keys from other systems
            // unchanged.
            get { return GetPropertyValue<string>("NOB_Foreign_REF"); }
            set { SetPropertyValue<string>(value, "NOB_Foreign_REF"); }
        }

        /// <summary>
        /// Sortierung (NOBSORT) - NOBSORT
        /// </summary>
        public int? NOB_SortOrder
        {
            // A null sort order means no position was given. How nulls sort is left to the code
            // that reads this value.
            get { return GetPropertyValue<int?>("NOB_SortOrder"); }
            set { SetPropertyValue<int?>(value, "NOB_SortOrder"); }
        }

        /// <summary>
        /// DELKZ (NOBDELKZ) - NOBDELKZ
        /// </summary>
        public decimal? NOB_SysData
        {
            // This deletion marker is a decimal? under the name NOB_SysData. Code that tests it
            // must compare numbers, not booleans.
            get { return GetPropertyValue<decimal?>("NOB_SysData"); }
            set { SetPropertyValue<decimal?>(value, "NOB_SysData"); }
        }

        /// <summary>
        /// gelîscht am (NOBDELD) - NOBDELD
        /// </summary>
        public DateTime? NOB_Deleted
        {
            // The deletion date is separate from the marker above, and setting one does not set
            // the other.
            get { return GetPropertyValue<DateTime?>("NOB_Deleted"); }
            set { SetPropertyValue<DateTime?>(value, "NOB_Deleted"); }
        }

        /// <summary>
        /// WertNr im Netzbetrachter (NOBTIME) - NOBTIME
        /// </summary>
        public DateTime? NOB_TimeStamp
        {
            // This value is typed as DateTime? and is stored as given, with no automatic stamping
            // in this class.
            get { return GetPropertyValue<DateTime?>("NOB_TimeStamp"); }
            set { SetPropertyValue<DateTime?>(value, "NOB_TimeStamp"); }
        }
    }
}
