using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// One row per built-in part of a structure. Every property reads and writes through the base
    /// class under a key string equal to its own name. Renaming a property therefore means changing
    /// both key strings in its getter and setter, or the value is stored under one key and read
    /// under another.
    /// </summary>
    public class NODPART : DataModelBase  {

                        
        /// <summary>
        /// Primärschlüssel		
        /// </summary>	
        public Guid NOP_PK {
            // The primary key is a non-nullable Guid, so the record always has a key value, unlike
            // the nullable _REF columns below.
            get { return GetPropertyValue<Guid>("NOP_PK" ); }
            // The setter's type argument must match the getter's, here Guid, or a value written as
            // one type is read back as another.
            set { SetPropertyValue<Guid>(value, "NOP_PK"); }
        }
                        
        /// <summary>
        /// Referenz zu Knoten Primärschlüssel		
        /// </summary>	
        public Guid NOP_Node_FK {
            // Non-nullable, so every part must be tied to a node. The optional references further
            // down use Guid? and may be null.
            get { return GetPropertyValue<Guid>("NOP_Node_FK" ); }
            set { SetPropertyValue<Guid>(value, "NOP_Node_FK"); }
        }
                        
        /// <summary>
        /// Dieser Schlüssel kann manuell gesetzt werden, um eine Zuordnung zu bestehenden Objekten
        /// 		des Partners zu schaffen		
        /// </summary>	
        public string NOP_Key {
            // Free text, set manually to match an existing object of the partner. Nothing here
            // enforces uniqueness.
            get { return GetPropertyValue<string>("NOP_Key" ); }
            set { SetPropertyValue<string>(value, "NOP_Key"); }
        }
                        
        /// <summary>
        /// Referenziert auf STRUCTURE_CLASSIFICATION.ST_Key (z. B. bei node_Type = 'TCA')		
        /// </summary>	
        public string NOP_Type {
            // Holds an ST_Key code as text, not a Guid reference, so lookups join on the string
            // value.
            get { return GetPropertyValue<string>("NOP_Type" ); }
            set { SetPropertyValue<string>(value, "NOP_Type"); }
        }
                        
        /// <summary>
        /// Referenziert auf STRUCTURE_CLASSIFICATION.ST_Key (z. B. bei DEEEBasin_Type = 'DPA\CS')		
        /// </summary>	
        public string NOP_System {
            // Also an ST_Key code as text. NOP_PartType below is documented as corresponding to
            // this column.
            get { return GetPropertyValue<string>("NOP_System" ); }
            set { SetPropertyValue<string>(value, "NOP_System"); }
        }
                        
        /// <summary>
        /// nn_name		
        /// </summary>	
        public string NOP_Class {
            get { return GetPropertyValue<string>("NOP_Class" ); }
            set { SetPropertyValue<string>(value, "NOP_Class"); }
        }
                        
        /// <summary>
        /// Kurzbeschreibung oder Zusammenfassung verschiedener Attribute		
        /// </summary>	
        public string NOP_Description {
            get { return GetPropertyValue<string>("NOP_Description" ); }
            set { SetPropertyValue<string>(value, "NOP_Description"); }
        }
                        
        /// <summary>
        /// Bei Menge entsprechende Anzahl		
        /// </summary>	
        public string NOP_Number {
            // A count kept as a string. Sort and compare it as text, or parse it first: as text,
            // "10" sorts before "9".
            get { return GetPropertyValue<string>("NOP_Number" ); }
            set { SetPropertyValue<string>(value, "NOP_Number"); }
        }
                        
        /// <summary>
        /// NOP_TiefeB		
        /// </summary>	
        public decimal? NOP_DepthTo {
            // Nullable decimal. A missing depth stays null and is not turned into 0.
            get { return GetPropertyValue<decimal?>("NOP_DepthTo" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_DepthTo"); }
        }
                        
        /// <summary>
        /// (Feldart) entspricht NOP_System		
        /// </summary>	
        public string NOP_PartType {
            // Documented as matching NOP_System, so keep the two consistent when either is
            // written.
            get { return GetPropertyValue<string>("NOP_PartType" ); }
            set { SetPropertyValue<string>(value, "NOP_PartType"); }
        }
                        
        /// <summary>
        /// Deckeltyp (1-drehbar, 2-abnehmbar, 3-geschlossen, 4-vorhanden)		
        /// </summary>	
        public int? NOP_CoverType {
            // Integer code 1 to 4: 1 rotatable, 2 removable, 3 closed, 4 present. Null means no
            // cover type was recorded.
            get { return GetPropertyValue<int?>("NOP_CoverType" ); }
            set { SetPropertyValue<int?>(value, "NOP_CoverType"); }
        }
                        
        /// <summary>
        /// Einsteigvorrichtung (Pick-Liste)		
        /// </summary>	
        public string NOP_InsertType {
            get { return GetPropertyValue<string>("NOP_InsertType" ); }
            set { SetPropertyValue<string>(value, "NOP_InsertType"); }
        }
                        
        /// <summary>
        /// Form (Pick-Liste)		
        /// </summary>	
        public string NOP_Shape {
            get { return GetPropertyValue<string>("NOP_Shape" ); }
            set { SetPropertyValue<string>(value, "NOP_Shape"); }
        }
                        
        /// <summary>
        /// Dimension, runder Querschnitt		
        /// </summary>	
        public decimal? NOP_Size1 {
            // Used for a round cross-section. NOP_Size2 holds the rectangular one, so usually only
            // one of the two is filled.
            get { return GetPropertyValue<decimal?>("NOP_Size1" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_Size1"); }
        }
                        
        /// <summary>
        /// Dimension, eckiger Querschnitt		
        /// </summary>	
        public decimal? NOP_Size2 {
            get { return GetPropertyValue<decimal?>("NOP_Size2" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_Size2"); }
        }
                        
        /// <summary>
        /// Höhe		
        /// </summary>	
        public decimal? NOP_Height {
            get { return GetPropertyValue<decimal?>("NOP_Height" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_Height"); }
        }
                        
        /// <summary>
        /// Lichtweite bei Schiebern		
        /// </summary>	
        public string NOP_HoleSize {
            // Clear width for gate valves, kept as text, while the other valve dimensions in this
            // record are decimals.
            get { return GetPropertyValue<string>("NOP_HoleSize" ); }
            set { SetPropertyValue<string>(value, "NOP_HoleSize"); }
        }
                        
        /// <summary>
        /// Lagerdurchmesser bei Schiebern		
        /// </summary>	
        public decimal? NOP_BearingDia {
            get { return GetPropertyValue<decimal?>("NOP_BearingDia" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_BearingDia"); }
        }
                        
        /// <summary>
        /// LagerBreite bei Schiebern		
        /// </summary>	
        public decimal? NOP_BearingWidth {
            get { return GetPropertyValue<decimal?>("NOP_BearingWidth" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_BearingWidth"); }
        }
                        
        /// <summary>
        /// NOP_LWWHoleWidth		
        /// </summary>	
        public decimal? NOP_HoleDia {
            get { return GetPropertyValue<decimal?>("NOP_HoleDia" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_HoleDia"); }
        }
                        
        /// <summary>
        /// Anzahl Steigeisen (SN)		
        /// </summary>	
        public int? NOP_Steps {
            // Number of step irons as a nullable int. Whether they exist and their condition are
            // coded separately in NOP_StepsExist.
            get { return GetPropertyValue<int?>("NOP_Steps" ); }
            set { SetPropertyValue<int?>(value, "NOP_Steps"); }
        }
                        
        /// <summary>
        /// Material Steigeisen (S/P...)		
        /// </summary>	
        public string NOP_StepsMaterial {
            get { return GetPropertyValue<string>("NOP_StepsMaterial" ); }
            set { SetPropertyValue<string>(value, "NOP_StepsMaterial"); }
        }
                        
        /// <summary>
        /// Sohlhöhe (bei Einlauf/Auslauf relativ zu anderen Zuläufen/Abläufen)		
        /// </summary>	
        public decimal? NOP_InvertLevel {
            // Invert level of an inlet or outlet, relative to the other inlets and outlets, not an
            // absolute height.
            get { return GetPropertyValue<decimal?>("NOP_InvertLevel" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_InvertLevel"); }
        }
                        
        /// <summary>
        /// Material (PLV,GSV,… Pick-Liste)		
        /// </summary>	
        public string NOP_Material {
            get { return GetPropertyValue<string>("NOP_Material" ); }
            set { SetPropertyValue<string>(value, "NOP_Material"); }
        }
                        
        /// <summary>
        /// Material 2		
        /// </summary>	
        public string NOP_Material2 {
            get { return GetPropertyValue<string>("NOP_Material2" ); }
            set { SetPropertyValue<string>(value, "NOP_Material2"); }
        }
                        
        /// <summary>
        /// Innenauskleidung		
        /// </summary>	
        public string NOP_Lining {
            get { return GetPropertyValue<string>("NOP_Lining" ); }
            set { SetPropertyValue<string>(value, "NOP_Lining"); }
        }
                        
        /// <summary>
        /// Innenauskleidung 2		
        /// </summary>	
        public string NOP_Lining2 {
            get { return GetPropertyValue<string>("NOP_Lining2" ); }
            set { SetPropertyValue<string>(value, "NOP_Lining2"); }
        }
                        
        /// <summary>
        /// Aussenanstrich		
        /// </summary>	
        public string NOP_Protection {
            get { return GetPropertyValue<string>("NOP_Protection" ); }
            set { SetPropertyValue<string>(value, "NOP_Protection"); }
        }
                        
        /// <summary>
        /// Dichtung		
        /// </summary>	
        public string NOP_Sealing {
            get { return GetPropertyValue<string>("NOP_Sealing" ); }
            set { SetPropertyValue<string>(value, "NOP_Sealing"); }
        }
                        
        /// <summary>
        /// NOP_AnzRing		
        /// </summary>	
        public int? NOP_RingCount {
            get { return GetPropertyValue<int?>("NOP_RingCount" ); }
            set { SetPropertyValue<int?>(value, "NOP_RingCount"); }
        }
                        
        /// <summary>
        /// Form des oberen Rahmens		
        /// </summary>	
        public string NOP_FrameFit {
            get { return GetPropertyValue<string>("NOP_FrameFit" ); }
            set { SetPropertyValue<string>(value, "NOP_FrameFit"); }
        }
                        
        /// <summary>
        /// Gulli (0/1)		
        /// </summary>	
        public int? NOP_Gully {
            // Integer flag 0 or 1. Null means not recorded, which is not the same as 0.
            get { return GetPropertyValue<int?>("NOP_Gully" ); }
            set { SetPropertyValue<int?>(value, "NOP_Gully"); }
        }
                        
        /// <summary>
        /// Einlaufhöhe in cm		
        /// </summary>	
        public decimal? NOP_Entry {
            // Entry height in centimetres. NOP_Exit uses the same unit, so the two can be compared
            // directly.
            get { return GetPropertyValue<decimal?>("NOP_Entry" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_Entry"); }
        }
                        
        /// <summary>
        /// Auslaufshöhe in cm		
        /// </summary>	
        public decimal? NOP_Exit {
            get { return GetPropertyValue<decimal?>("NOP_Exit" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_Exit"); }
        }
                        
        /// <summary>
        /// Ablaufrinne eingebaut (Pick-Liste)		
        /// </summary>	
        public string NOP_ChannelInstalled {
            get { return GetPropertyValue<string>("NOP_ChannelInstalled" ); }
            set { SetPropertyValue<string>(value, "NOP_ChannelInstalled"); }
        }
                        
        /// <summary>
        /// Berme vorhanden (Pick-Liste)		
        /// </summary>	
        public string NOP_BenchPresent {
            get { return GetPropertyValue<string>("NOP_BenchPresent" ); }
            set { SetPropertyValue<string>(value, "NOP_BenchPresent"); }
        }
                        
        /// <summary>
        /// Fugenauskleidung (Pick-Liste)		
        /// </summary>	
        public string NOP_Joint {
            get { return GetPropertyValue<string>("NOP_Joint" ); }
            set { SetPropertyValue<string>(value, "NOP_Joint"); }
        }
                        
        /// <summary>
        /// Profil (Pick-liste)		
        /// </summary>	
        public string NOP_Profile {
            get { return GetPropertyValue<string>("NOP_Profile" ); }
            set { SetPropertyValue<string>(value, "NOP_Profile"); }
        }
                        
        /// <summary>
        /// Stutzendurchmesser bei Bauteil unten kreisrund (mm)		
        /// </summary>	
        public decimal? NOP_CenterCoverSize {
            // Spigot diameter in millimetres, while NOP_Entry and NOP_Exit are in centimetres.
            // Convert before comparing: 30 cm equals 300 mm.
            get { return GetPropertyValue<decimal?>("NOP_CenterCoverSize" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_CenterCoverSize"); }
        }
                        
        /// <summary>
        /// Lochbreite (bei Schiebern)		
        /// </summary>	
        public decimal? NOP_HoleWidth {
            get { return GetPropertyValue<decimal?>("NOP_HoleWidth" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_HoleWidth"); }
        }
                        
        /// <summary>
        /// Seriennummer eines Bauteils (z. B. bei Schiebern)		
        /// </summary>	
        public string NOP_SerialNo {
            get { return GetPropertyValue<string>("NOP_SerialNo" ); }
            set { SetPropertyValue<string>(value, "NOP_SerialNo"); }
        }
                        
        /// <summary>
        /// Typenprüfungsbezeichung eines Bauteils (z. B. bei Schiebern)		
        /// </summary>	
        public string NOP_Certificate {
            get { return GetPropertyValue<string>("NOP_Certificate" ); }
            set { SetPropertyValue<string>(value, "NOP_Certificate"); }
        }
                        
        /// <summary>
        /// Referenz zum Hersteller		
        /// </summary>	
        public Guid? NOP_Manufacturer_REF {
            get { return GetPropertyValue<Guid?>("NOP_Manufacturer_REF" ); }
            set { SetPropertyValue<Guid?>(value, "NOP_Manufacturer_REF"); }
        }
                        
        /// <summary>
        /// Typenbezeichnung eines Bauteils (z. B. bei Schiebern)		
        /// </summary>	
        public string NOP_Brand {
            get { return GetPropertyValue<string>("NOP_Brand" ); }
            set { SetPropertyValue<string>(value, "NOP_Brand"); }
        }
                        
        /// <summary>
        /// Einbauart eines Bauteils (z. B. bei Schiebern)		
        /// </summary>	
        public string NOP_Mounting {
            get { return GetPropertyValue<string>("NOP_Mounting" ); }
            set { SetPropertyValue<string>(value, "NOP_Mounting"); }
        }
                        
        /// <summary>
        /// NOP_Dokument		
        /// </summary>	
        public string NOP_Document {
            get { return GetPropertyValue<string>("NOP_Document" ); }
            set { SetPropertyValue<string>(value, "NOP_Document"); }
        }
                        
        /// <summary>
        /// NOP_PictureIMG		
        /// </summary>	
        public byte[]  NOP_PictureImage {
            // Raw image bytes stored under the same key. The getter hands back the stored array as
            // a byte[] reference.
            get { return GetPropertyValue<byte[] >("NOP_PictureImage" ); }
            set { SetPropertyValue<byte[] >(value, "NOP_PictureImage"); }
        }
                        
        /// <summary>
        /// NOP_Last		
        /// </summary>	
        public decimal? NOP_Load {
            // Nullable decimal load value. No unit is stated in this record.
            get { return GetPropertyValue<decimal?>("NOP_Load" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_Load"); }
        }
                        
        /// <summary>
        /// Wandbeschaffenheit (Pick-Liste)		
        /// </summary>	
        public string NOP_Wall {
            get { return GetPropertyValue<string>("NOP_Wall" ); }
            set { SetPropertyValue<string>(value, "NOP_Wall"); }
        }
                        
        /// <summary>
        /// Abweiser (Pick-Liste)		
        /// </summary>	
        public string NOP_Fender {
            get { return GetPropertyValue<string>("NOP_Fender" ); }
            set { SetPropertyValue<string>(value, "NOP_Fender"); }
        }
                        
        /// <summary>
        /// NOP_LueAnlage (Pick-Liste)		
        /// </summary>	
        public string NOP_Ventilation {
            get { return GetPropertyValue<string>("NOP_Ventilation" ); }
            set { SetPropertyValue<string>(value, "NOP_Ventilation"); }
        }
                        
        /// <summary>
        /// NOP_Messstelle		
        /// </summary>	
        public int? NOP_Measuring {
            // Int code for a measuring point. Neither its range nor its meaning is fixed here.
            get { return GetPropertyValue<int?>("NOP_Measuring" ); }
            set { SetPropertyValue<int?>(value, "NOP_Measuring"); }
        }
                        
        /// <summary>
        /// Referenz zum Betriebspunkt Primärschlüssel		
        /// </summary>	
        public Guid? NOP_Point_REF {
            // Optional link to an operating point. Null means the part has no such point.
            get { return GetPropertyValue<Guid?>("NOP_Point_REF" ); }
            set { SetPropertyValue<Guid?>(value, "NOP_Point_REF"); }
        }
                        
        /// <summary>
        /// WKT‑String des Bauteil-Polygon		
        /// </summary>	
        public string NOP_Shape_WKT {
            // Polygon as a WKT string. It is not parsed here, so malformed text is stored
            // unchanged.
            get { return GetPropertyValue<string>("NOP_Shape_WKT" ); }
            set { SetPropertyValue<string>(value, "NOP_Shape_WKT"); }
        }
                        
        /// <summary>
        /// Geo-Informationssysteme ProcessDescription		
        /// </summary>	
        public string NOP_Geo_ProcessDescription {
            get { return GetPropertyValue<string>("NOP_Geo_ProcessDescription" ); }
            set { SetPropertyValue<string>(value, "NOP_Geo_ProcessDescription"); }
        }
                        
        /// <summary>
        /// Geo-Informationssysteme ObjectType		
        /// </summary>	
        public string NOP_Geo_ObjectType {
            get { return GetPropertyValue<string>("NOP_Geo_ObjectType" ); }
            set { SetPropertyValue<string>(value, "NOP_Geo_ObjectType"); }
        }
                        
        /// <summary>
        /// Geo-Informationssysteme PositionAccuracy		
        /// </summary>	
        public string NOP_Geo_PositionAccuracy {
            get { return GetPropertyValue<string>("NOP_Geo_PositionAccuracy" ); }
            set { SetPropertyValue<string>(value, "NOP_Geo_PositionAccuracy"); }
        }
                        
        /// <summary>
        /// Geo-Informationssysteme HeightAccuracy		
        /// </summary>	
        public string NOP_Geo_HeightAccuracy {
            get { return GetPropertyValue<string>("NOP_Geo_HeightAccuracy" ); }
            set { SetPropertyValue<string>(value, "NOP_Geo_HeightAccuracy"); }
        }
                        
        /// <summary>
        /// NOP_DatumBau		
        /// </summary>	
        public DateTime? NOP_ConstructionDate {
            // Construction date as a nullable DateTime. NOP_ConstructionDateText beside it keeps a
            // textual date, so either can be filled without the other.
            get { return GetPropertyValue<DateTime?>("NOP_ConstructionDate" ); }
            set { SetPropertyValue<DateTime?>(value, "NOP_ConstructionDate"); }
        }
                        
        /// <summary>
        /// Baudatum als Text		
        /// </summary>	
        public string NOP_ConstructionDateText {
            // Text form of the construction date. Nothing here keeps it in step with
            // NOP_ConstructionDate.
            get { return GetPropertyValue<string>("NOP_ConstructionDateText" ); }
            set { SetPropertyValue<string>(value, "NOP_ConstructionDateText"); }
        }
                        
        /// <summary>
        /// NOP_DatumSanierung		
        /// </summary>	
        public DateTime? NOP_RenewDate {
            get { return GetPropertyValue<DateTime?>("NOP_RenewDate" ); }
            set { SetPropertyValue<DateTime?>(value, "NOP_RenewDate"); }
        }
                        
        /// <summary>
        /// NOP_DatumInbetriebnahme		
        /// </summary>	
        public DateTime? NOP_StartupDate {
            get { return GetPropertyValue<DateTime?>("NOP_StartupDate" ); }
            set { SetPropertyValue<DateTime?>(value, "NOP_StartupDate"); }
        }
                        
        /// <summary>
        /// Attribut aus ATV 130:2018		
        /// 			NOP_DataState hat folgende Optionen:
        /// 			 Geplant, in Planung
        /// 			 In Betrieb
        /// 			 Teilw. in Betrieb
        /// 			 Außer Betrieb (z.B. mit Einwilligung der zuständigen Genehmigungsbehörde)
        /// 			 Stillgelegt (ordnungsgemäßer Entfernung und Vermörtelung z.B. Betonschott oder Verplompen des
        ///  Rohres außen oder Verkappung)
        /// 			 Zurückgebaut /Beseitigt
        /// 			 Mobil, momentan teilweise nicht einsehbar		
        /// </summary>	
        public string NOP_DataState {
            // Holds one of the state options listed above as a string, such as planned, in
            // operation or removed. The comparison is on the exact text.
            get { return GetPropertyValue<string>("NOP_DataState" ); }
            set { SetPropertyValue<string>(value, "NOP_DataState"); }
        }
                        
        /// <summary>
        /// Attribut aus der ATV 130:2018		
        /// 			NOP_Exposures hat folgende Optionen:
        /// 			 Gt-Freiliegendes Gasraum- oder Grundwasserbauteil
        /// 			 K-ständig oder zeitweise mit Kondenswasser benetzt
        /// 			 M – ständig oder zeitweise überstaut für sedimentartige Ablagerungen
        /// 			 F - ständig oder zeitweise überstaut mit fettartigen Ablagerungen
        /// 			 H - ständig bis zeitweise überstaut mit Heizöl		
        /// </summary>	
        public string NOP_Exposures {
            // Holds exposure codes from the listed options, such as Gt, K, M, F or H, as text.
            get { return GetPropertyValue<string>("NOP_Exposures" ); }
            set { SetPropertyValue<string>(value, "NOP_Exposures"); }
        }
                        
        /// <summary>
        /// NOP_Zustand		
        /// </summary>	
        public long? NOP_Condition {
            // Condition value as a nullable long. No scale is fixed in this record.
            get { return GetPropertyValue<long?>("NOP_Condition" ); }
            set { SetPropertyValue<long?>(value, "NOP_Condition"); }
        }
                        
        /// <summary>
        /// Anmerkungen Text		
        /// </summary>	
        public string NOP_Memo {
            get { return GetPropertyValue<string>("NOP_Memo" ); }
            set { SetPropertyValue<string>(value, "NOP_Memo"); }
        }
                        
        /// <summary>
        /// NOP_StundL		
        /// </summary>	
        public int? NOP_ClockPosition {
            // Clock position as a nullable int. No range check is made here.
            get { return GetPropertyValue<int?>("NOP_ClockPosition" ); }
            set { SetPropertyValue<int?>(value, "NOP_ClockPosition"); }
        }
                        
        /// <summary>
        /// Flag besondere Beachtung erforderlich (z. B. bei Begehung, 0=nein, -1=ja)		
        /// </summary>	
        public string NOP_RequiresAttention {
            // Flag stored as text with 0 for no and -1 for yes. A boolean test has to compare
            // against "-1" and "0", not parse to bool.
            get { return GetPropertyValue<string>("NOP_RequiresAttention" ); }
            set { SetPropertyValue<string>(value, "NOP_RequiresAttention"); }
        }
                        
        /// <summary>
        /// Segmenthöhe		
        /// </summary>	
        public decimal? NOP_SegmentHeight {
            get { return GetPropertyValue<decimal?>("NOP_SegmentHeight" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_SegmentHeight"); }
        }
                        
        /// <summary>
        /// gleichmäßige Verteilung (bei Schieber)		
        /// </summary>	
        public string NOP_Concentricity {
            get { return GetPropertyValue<string>("NOP_Concentricity" ); }
            set { SetPropertyValue<string>(value, "NOP_Concentricity"); }
        }
                        
        /// <summary>
        /// Lochform (bei Schiebern)		
        /// </summary>	
        public string NOP_HoleShape {
            get { return GetPropertyValue<string>("NOP_HoleShape" ); }
            set { SetPropertyValue<string>(value, "NOP_HoleShape"); }
        }
                        
        /// <summary>
        /// Bermentyp (Pick-Liste)		
        /// </summary>	
        public string NOP_BenchType {
            get { return GetPropertyValue<string>("NOP_BenchType" ); }
            set { SetPropertyValue<string>(value, "NOP_BenchType"); }
        }
                        
        /// <summary>
        /// Scharnier (Pick-Liste V.4)		
        /// </summary>	
        public string NOP_CoverHinge {
            // Pick-list value stored as free text. Nothing here checks it against the list.
            get { return GetPropertyValue<string>("NOP_CoverHinge" ); }
            set { SetPropertyValue<string>(value, "NOP_CoverHinge"); }
        }
                        
        /// <summary>
        /// DeckelschliÃes; (Pick-Liste V.4)		
        /// 		
        /// DeckelschliÃes;: NOP_CoverLock hat folgende Optionen:
        ///  ja
        ///  nein
        ///  nicht vorhanden
        ///  vorhanden		
        /// </summary>	
        public string NOP_CoverLock {
            // One of the texts listed above: ja, nein, nicht vorhanden or vorhanden. Note that
            // "nein" and "nicht vorhanden" are separate options.
            get { return GetPropertyValue<string>("NOP_CoverLock" ); }
            set { SetPropertyValue<string>(value, "NOP_CoverLock"); }
        }
                        
        /// <summary>
        /// DEckelrost (Pick-Liste V.4)		
        /// 		
        /// DEckelrost: NOP_CoverGrating hat folgende Optionen:
        ///  ja
        ///  nein
        ///  nicht vorhanden
        ///  vorhanden		
        /// </summary>	
        public string NOP_CoverGrating {
            // Same four text options as NOP_CoverLock.
            get { return GetPropertyValue<string>("NOP_CoverGrating" ); }
            set { SetPropertyValue<string>(value, "NOP_CoverGrating"); }
        }
                        
        /// <summary>
        /// ist der Deckel vergittert? (Pick-Liste V.4)		
        /// 		
        /// ist der Deckel vergittert?: NOP_CoverBars hat folgende Optionen:
        ///  ja
        ///  nein
        ///  nicht vorhanden
        ///  vorhanden		
        /// </summary>	
        public string NOP_CoverBars {
            // Same four text options as NOP_CoverLock.
            get { return GetPropertyValue<string>("NOP_CoverBars" ); }
            set { SetPropertyValue<string>(value, "NOP_CoverBars"); }
        }
                        
        /// <summary>
        /// Herstellermodell (z. B. für Rohrklappe, Fallschacht)		
        /// </summary>	
        public string NOP_Model {
            get { return GetPropertyValue<string>("NOP_Model" ); }
            set { SetPropertyValue<string>(value, "NOP_Model"); }
        }
                        
        /// <summary>
        /// Bauform Schacht (Pick-Liste V.4)		
        /// </summary>	
        public string NOP_ConstructionStyle {
            get { return GetPropertyValue<string>("NOP_ConstructionStyle" ); }
            set { SetPropertyValue<string>(value, "NOP_ConstructionStyle"); }
        }
                        
        /// <summary>
        /// NOP_SteigeisenVorhanden hat folgende Optionen:
        /// 
        ///  0 = nicht vorhanden
        ///  -1 = in o.k. Zustand
        ///  1 = gering nachgezogen
        ///  2 = deutlich nachgezogen
        ///  3 = nicht in Ordnung
        ///  4 = vorhanden, nicht einsehbar
        ///  5 = Kanalleiter in o.k. Zustand
        ///  6 = Kanalleiter nachgezogen
        ///  7 = Kanalleiter nicht in Ordnung
        ///  8 = Kanallleiterhalterung vorhanden, nicht einsehbar		
        /// </summary>	
        public string NOP_StepsExist {
            // Numeric codes kept as strings, from "-1" through "8". "-1" means in good condition
            // and "0" means absent, so the order of the codes does not follow severity.
            get { return GetPropertyValue<string>("NOP_StepsExist" ); }
            set { SetPropertyValue<string>(value, "NOP_StepsExist"); }
        }
                        
        /// <summary>
        /// NOP_LeiterVorhanden hat folgende Optionen:
        /// 
        ///  0 = nicht vorhanden
        ///  -1 = in o.k. Zustand
        ///  1 = gering nachgezogen
        ///  2 = deutlich nachgezogen
        ///  3 = nicht in Ordnung
        ///  4 = vorhanden, nicht einsehbar
        ///  5 = Kanalleiter in o.k. Zustand
        ///  6 = Kanalleiter nachgezogen
        ///  7 = Kanalleiter nicht in Ordnung
        ///  8 = Kanallleiterhalterung vorhanden, nicht einsehbar		
        /// </summary>	
        public string NOP_LaddersExist {
            // Uses the same code table as NOP_StepsExist, also stored as text.
            get { return GetPropertyValue<string>("NOP_LaddersExist" ); }
            set { SetPropertyValue<string>(value, "NOP_LaddersExist"); }
        }
                        
        /// <summary>
        /// Anzahl Leitern		
        /// </summary>	
        public int? NOP_Ladders {
            // Number of ladders, separate from the coded NOP_LaddersExist state.
            get { return GetPropertyValue<int?>("NOP_Ladders" ); }
            set { SetPropertyValue<int?>(value, "NOP_Ladders"); }
        }
                        
        /// <summary>
        /// ID in einem anderen System (zur Übernahmevorbereitung)		
        /// </summary>	
        public string NOP_Foreign_REF {
            // Identifier in another system, kept as text for transfer preparation. Its format is
            // not checked here.
            get { return GetPropertyValue<string>("NOP_Foreign_REF" ); }
            set { SetPropertyValue<string>(value, "NOP_Foreign_REF"); }
        }
                        
        /// <summary>
        /// NOP_SortPos		
        /// </summary>	
        public int? NOP_SortOrder {
            // Sort position as a nullable int. Rows without a value have no defined place in the
            // order.
            get { return GetPropertyValue<int?>("NOP_SortOrder" ); }
            set { SetPropertyValue<int?>(value, "NOP_SortOrder"); }
        }
                        
        /// <summary>
        /// NOP_SysDaten		
        /// </summary>	
        public decimal? NOP_SysData {
            get { return GetPropertyValue<decimal?>("NOP_SysData" ); }
            set { SetPropertyValue<decimal?>(value, "NOP_SysData"); }
        }
                        
        /// <summary>
        /// NOP_geloescht		
        /// </summary>	
        public DateTime? NOP_Deleted {
            // Deletion is recorded as a date, not a boolean, so "deleted" means this has a value.
            get { return GetPropertyValue<DateTime?>("NOP_Deleted" ); }
            set { SetPropertyValue<DateTime?>(value, "NOP_Deleted"); }
        }
                        
        /// <summary>
        /// NOP_dtiStamp		
        /// </summary>	
        public DateTime? NOP_TimeStamp {
            get { return GetPropertyValue<DateTime?>("NOP_TimeStamp" ); }
            // Time stamp column for the row, stored as a nullable DateTime.
            set { SetPropertyValue<DateTime?>(value, "NOP_TimeStamp"); }
        }
                    }
}
