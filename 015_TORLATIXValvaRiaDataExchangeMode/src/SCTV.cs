/*
 * Holds the common fields of a section record, shared by the SRCESCTV and NEWSCTV types that
 * derive from it. Most fields are plain tagged properties. The two end nodes and the section
 * address, however, live in nested objects, and the tagged properties with double-underscore
 * names, plus Upassetype, only read and write through to them. The constructor must therefore
 * create those nested objects first, and Clone copies the record shallowly, so the nested objects
 * stay shared between copies.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Models.Hansen;

namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    /// <summary>
    /// Because the class is abstract, instances are always of a derived type such as
    /// SectionExtendedHansen.
    /// </summary>
    public abstract class SCTV : BaseAccessDataExchangeModel, ICloneable
    {
        /// <summary>
        /// Every proxy property dereferences these three objects, so assigning null to
        /// DownstreamNode, UpstreamNode or Address later makes the matching getters and setters
        /// throw NullReferenceException.
        /// </summary>
        public SCTV()
        {
            DownstreamNode = new SectionNodeInfo();
            UpstreamNode = new SectionNodeInfo();

            Address = new HansenAddressInfo();
        }

        /// <summary>
        /// This property is neither created by the constructor nor tagged, so it stays null until a
        /// caller assigns it, and MemberwiseClone shares it between copies.
        /// </summary>
        public SectionHansen CCTVFLEXData {  get; set; }

        /// <summary>
        /// This property is untagged, so its values reach the exchange names only through the DN
        /// proxy properties that follow.
        /// </summary>
        public SectionNodeInfo DownstreamNode { get; set; }

        /// <summary>
        /// Downstream asset type (manhole, drainable or other)
        /// </summary>
        [DataExchangeName("DNASSETYPE")]
        public string? __Dnassetype
        {
            // Each proxy keeps no state of its own: after DownstreamNode.AssetType is set
            // directly, reading __Dnassetype returns the new value, and the reverse also holds.
            get { return DownstreamNode.AssetType; }
            set { DownstreamNode.AssetType = value; }
        }

        /// <summary>
        /// Downstream depth from rim to inspection start.
        /// </summary>
        [DataExchangeName("DNDEPTH")]
        public decimal? __Dndepth
        {
            // The value and its unit go into the same Depth object, so DNDEPTH and DNDEPTHUOM stay
            // together; reading or writing either one needs Depth to be non-null on the node.
            get { return DownstreamNode.Depth.Value; }
            set { DownstreamNode.Depth.Value = value; }
        }

        /// <summary>
        /// Downstream depth from rim to inspection start unit of measure.
        /// </summary>
        [DataExchangeName("DNDEPTHUOM")]
        public string? __Dndepthuom
        {
            get { return DownstreamNode.Depth.UnitOfMeasure; }
            set { DownstreamNode.Depth.UnitOfMeasure = value; }
        }

        /// <summary>
        /// Downstream depth from grade to inspection start.
        /// </summary>
        [DataExchangeName("DNGRADETOINVERT")]
        public decimal? __Dndgradetoinvert
        {
            // GradeToInvert and RimToGrade are separate node values and have no unit proxy beside
            // them, unlike the depth pair above.
            get { return DownstreamNode.GradeToInvert; }
            set { DownstreamNode.GradeToInvert = value; }
        }

        /// <summary>
        /// Downstream House number
        /// </summary>
        [DataExchangeName("DNHOUSENO")]
        public string? __Dnhouseno
        {
            // DNHOUSENO, DNSTREET and DNSUFFIX fill the three address parts of the downstream
            // node, which are kept apart from the section's own Address below.
            get { return DownstreamNode.Address.HouseNumber; }
            set { DownstreamNode.Address.HouseNumber = value; }
        }

        /// <summary>
        /// Downstream structure id
        /// </summary>
        [DataExchangeName("DNID")]
        public string? __Dnid
        {
            get { return DownstreamNode.Id; }
            set { DownstreamNode.Id = value; }
        }

        /// <summary>
        /// Downstream rim to grade
        /// </summary>
        [DataExchangeName("DNRIMTOGRADE")]
        public decimal? __Dnrimtograde
        {
            get { return DownstreamNode.RimToGrade; }
            set { DownstreamNode.RimToGrade = value; }
        }

        /// <summary>
        /// Downstream street tap name
        /// </summary>
        [DataExchangeName("DNSTREET")]
        public string? __Dnstreet
        {
            get { return DownstreamNode.Address.Street; }
            set { DownstreamNode.Address.Street = value; }
        }

        /// <summary>
        /// Downstream suffix tap
        /// </summary>
        [DataExchangeName("DNSUFFIX")]
        public string? __Dnsuffix
        {
            get { return DownstreamNode.Address.SuffixOrStreetType; }
            set { DownstreamNode.Address.SuffixOrStreetType = value; }
        }

        /// <summary>
        /// Mirrors DownstreamNode: the UP proxies below write into this object in the same way.
        /// </summary>
        public SectionNodeInfo UpstreamNode { get; set; }

        /// <summary>
        /// Upstream asset type (manhole, drainable or other)
        /// </summary>
        [DataExchangeName("UPASSETYPE")]
        public string? Upassetype
        {
            // Unlike the other proxies, this one has no double-underscore prefix; its tag,
            // UPASSETYPE, still follows the same pattern as DNASSETYPE.
            get { return UpstreamNode.AssetType; }
            set { UpstreamNode.AssetType = value; }
        }

        /// <summary>
        /// Upstream depth from rim to inspection start.
        /// </summary>
        [DataExchangeName("UPDEPTH")]
        public decimal? __Updepth
        {
            // As on the downstream side, this needs UpstreamNode.Depth to be non-null.
            get { return UpstreamNode.Depth.Value; }
            set { UpstreamNode.Depth.Value = value; }
        }

        /// <summary>
        /// Upstream depth from rim to inspection start unit of measure.
        /// </summary>
        [DataExchangeName("UPDEPTHUOM")]
        public string? __UpdepthUom
        {
            get { return UpstreamNode.Depth.UnitOfMeasure; }
            set { UpstreamNode.Depth.UnitOfMeasure = value; }
        }

        /// <summary>
        /// Upstream depth from grade to inspection start.
        /// </summary>
        [DataExchangeName("UPGRADETOINVERT")]
        public decimal? __Upgradetoinvert
        {
            get { return UpstreamNode.GradeToInvert; }
            set { UpstreamNode.GradeToInvert = value; }
        }

        /// <summary>
        /// Upstream rim to grade
        /// </summary>
        [DataExchangeName("UPRIMTOGRADE")]
        public decimal? __Uprimtograde
        {
            get { return UpstreamNode.RimToGrade; }
            set { UpstreamNode.RimToGrade = value; }
        }

        /// <summary>
        /// Upstream House number
        /// </summary>
        [DataExchangeName("UPHOUSENO")]
        public string? __Uphouseno
        {
            get { return UpstreamNode.Address.HouseNumber; }
            set { UpstreamNode.Address.HouseNumber = value; }
        }

        /// <summary>
        /// Upstream structure id
        /// </summary>
        [DataExchangeName("UPID")]
        public string? __Upid
        {
            get { return UpstreamNode.Id; }
            set { UpstreamNode.Id = value; }
        }

        /// <summary>
        /// Upstream street tap name
        /// </summary>
        [DataExchangeName("UPSTREET")]
        public string? __Upstreet
        {
            get { return UpstreamNode.Address.Street; }
            set { UpstreamNode.Address.Street = value; }
        }

        /// <summary>
        /// Upstream suffix tap
        /// </summary>
        [DataExchangeName("UPSUFFIX")]
        public string? __Upsuffix
        {
            get { return UpstreamNode.Address.SuffixOrStreetType; }
            set { UpstreamNode.Address.SuffixOrStreetType = value; }
        }

        /// <summary>
        /// This is the section's own address, separate from both node addresses; DISTRICT, HOUSENO,
        /// STREET and SUFFIX write into it, and City has no proxy. Because the parts are shared,
        /// GetFullStreetName on it reflects those fields at once: HOUSENO "12", STREET "Main" and
        /// SUFFIX "ST" give "12 Main ST". SetFromFullStreetName clears HOUSENO, STREET and SUFFIX
        /// but leaves DISTRICT.
        /// </summary>
        public HansenAddressInfo Address { get; set; }

        [DataExchangeName("DISTRICT")]
        public string? __District
        {
            get { return Address.District; }
            set { Address.District = value; }
        }

        [DataExchangeName("HOUSENO")]
        public string? __Houseno
        {
            get { return Address.HouseNumber; }
            set { Address.HouseNumber = value; }
        }

        [DataExchangeName("STREET")]
        public string? __Street
        {
            get { return Address.Street; }
            set { Address.Street = value; }
        }

        [DataExchangeName("SUFFIX")]
        public string? __Suffix
        {
            get { return Address.SuffixOrStreetType; }
            set { Address.SuffixOrStreetType = value; }
        }

        /// <summary>
        /// The keys are long?, so an unset key reads as null rather than zero.
        /// </summary>
        [DataExchangeName("ActKey")]
        public long? Actkey { get; set; }

        [DataExchangeName("COMPKEY")]
        public long? Compkey { get; set; }

        [DataExchangeName("GRPKEY")]
        public long? Grpkey { get; set; }

        /// <summary>
        /// Like ActKey and Comments, HistKey keeps a mixed-case tag among upper-case ones.
        /// </summary>
        [DataExchangeName("HistKey")]
        public long? Histkey { get; set; }

        [DataExchangeName("INSPKEY")]
        public long? Inspkey { get; set; }

        [DataExchangeName("ADDLOC")]
        public string? Addloc { get; set; }

        [DataExchangeName("AREA")]
        public string? Area { get; set; }

        [DataExchangeName("CATEGORY")]
        public string? Category { get; set; }

        /// <summary>
        /// Cleaned, Compdate and InstallationDate are DateTime?, and null means not set.
        /// </summary>
        [DataExchangeName("CLEANED")]
        public DateTime? Cleaned { get; set; }

        [DataExchangeName("CLNOUTLOC")]
        public string? Clnoutloc { get; set; }

        [DataExchangeName("Comments")]
        public string? Comments { get; set; }

        [DataExchangeName("COMPDATE")]
        public DateTime? Compdate { get; set; }

        [DataExchangeName("COMPLETED")]
        public string? Completed { get; set; }

        [DataExchangeName("CONDITION")]
        public string? Condition { get; set; }

        [DataExchangeName("CREW")]
        public string? Crew { get; set; }

        [DataExchangeName("CREWLEAD")]
        public string? Crewlead { get; set; }

        [DataExchangeName("CUSTOMER")]
        public string? Customer { get; set; }

        [DataExchangeName("DIRECTION")]
        public string? Direction { get; set; }

        [DataExchangeName("FLOWCONTROL")]
        public string? FlowControl { get; set; }

        /// <summary>
        /// Measures here are decimal? values, paired with a separate UOM string where one exists,
        /// such as HT with HTUOM; this class does no unit conversion.
        /// </summary>
        [DataExchangeName("FLOWDEPTH")]
        public decimal? Flowdepth { get; set; }

        [DataExchangeName("HT")]
        public decimal? Ht { get; set; }

        [DataExchangeName("HTUOM")]
        public string? HTUom { get; set; }

        [DataExchangeName("INSTDATE")]
        public DateTime? InstallationDate { get; set; }

        [DataExchangeName("JOINTSPACE")]
        public decimal? Jointspace { get; set; }

        [DataExchangeName("JTLENUOM")]
        public string? JointLengthUom { get; set; }

        [DataExchangeName("JOINTTYPE")]
        public string? Jointtype { get; set; }

        [DataExchangeName("LENGTH")]
        public decimal? Length { get; set; }

        [DataExchangeName("LENGTHUOM")]
        public string? LengthUom { get; set; }

        [DataExchangeName("LOCATION")]
        public string? Location { get; set; }

        [DataExchangeName("LININGMETHOD")]
        public string? LiningMethod { get; set; }

        [DataExchangeName("MEDIAFORM")]
        public string? Mediaform { get; set; }

        [DataExchangeName("MEDIANO")]
        public string? Mediano { get; set; }

        [DataExchangeName("MEDIASTART")]
        public string? Mediastart { get; set; }

        [DataExchangeName("MEDIASTOP")]
        public string? Mediastop { get; set; }

        [DataExchangeName("MATERIAL")]
        public string? Material { get; set; }

        /// <summary>
        /// Notaps is a decimal? rather than an integer type, so fractional values fit.
        /// </summary>
        [DataExchangeName("NOTAPS")]
        public decimal? Notaps { get; set; }

        [DataExchangeName("NOTES")]
        public string? Notes { get; set; }

        [DataExchangeName("OWNER")]
        public string? Owner { get; set; }

        [DataExchangeName("PIPEDET")]
        public string? Pipedet { get; set; }

        [DataExchangeName("PIPESIZE")]
        public decimal? Pipesize { get; set; }

        [DataExchangeName("PIPESIZEUOM")]
        public string? PipesizeUom { get; set; }

        [DataExchangeName("PLLNO")]
        public string? Pllno { get; set; }

        [DataExchangeName("PRECLEAN")]
        public string? Preclean { get; set; }

        [DataExchangeName("PRESSURE")]
        public string? Pressure { get; set; }

        [DataExchangeName("PROPLINEDEPTH")]
        public decimal? Proplinedepth { get; set; }

        [DataExchangeName("PROPLINEDEPTHUOM")]
        public string? ProplinedepthUom { get; set; }

        [DataExchangeName("PURPOSE")]
        public string? Purpose { get; set; }

        /// <summary>
        /// RehabYear is a bare int? year, not a DateTime like the date fields.
        /// </summary>
        [DataExchangeName("REHABYEAR")]
        public int? RehabYear { get; set; }

        [DataExchangeName("RESULT")]
        public string? Result { get; set; }

        [DataExchangeName("REVERSE")]
        public string? Reverse { get; set; }

        [DataExchangeName("SERVTYPE")]
        public string? Servtype { get; set; }

        [DataExchangeName("SHAPE")]
        public string? Shape { get; set; }

        [DataExchangeName("SHEETNO")]
        public string? SheetNumber { get; set; }

        /// <summary>
        /// Startdate is the only non-nullable date here: if it is never set it holds
        /// DateTime.MinValue, while the other dates stay null.
        /// </summary>
        [DataExchangeName("STARTDATE")]
        public DateTime Startdate { get; set; }

        [DataExchangeName("SUBAREA")]
        public string? Subarea { get; set; }

        [DataExchangeName("SURFACE")]
        public string? Surface { get; set; }

        [DataExchangeName("TAPDIST")]
        public decimal? Tapdist { get; set; }

        [DataExchangeName("TAPDISTUOM")]
        public string? TapdistUom { get; set; }

        [DataExchangeName("TAPFROM")]
        public string? Tapfrom { get; set; }

        /// <summary>
        /// The TAP address fields are plain strings rather than a HansenAddressInfo, so
        /// GetFullStreetName and SetFromFullStreetName do not cover them.
        /// </summary>
        [DataExchangeName("TAPHOUSENO")]
        public string? Taphouseno { get; set; }

        [DataExchangeName("TAPSTREET")]
        public string? Tapstreet { get; set; }

        [DataExchangeName("TAPSUFFIX")]
        public string? Tapsuffix { get; set; }

        [DataExchangeName("USE")]
        public string? Use { get; set; }

        [DataExchangeName("VIDOP")]
        public string? Vidop { get; set; }

        [DataExchangeName("WEATHER")]
        public string? Weather { get; set; }

        [DataExchangeName("WIDTH")]
        public decimal? Width { get; set; }

        [DataExchangeName("WIDTHUOM")]
        public string? WidthUom { get; set; }

        /// <summary>
        /// The coordinates are held as strings, so no numeric format or range is checked here.
        /// </summary>
        [DataExchangeName("XCOORD")]
        public string? Xcoord { get; set; }

        [DataExchangeName("YCOORD")]
        public string? Ycoord { get; set; }

        [DataExchangeName("ZCOORD")]
        public string? Zcoord { get; set; }

        /// <summary>
        /// MemberwiseClone copies references, not the nested objects. After var c =
        /// (SCTV)s.Clone(), setting c.__Dnid also changes s.DownstreamNode.Id, and the same holds
        /// for UpstreamNode, Address and CCTVFLEXData. Copy those objects as well if a clone must
        /// change independently.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
