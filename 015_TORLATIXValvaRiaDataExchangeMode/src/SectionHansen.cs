/*
 * Models one section record whose tagged fields are flat, while the object stores many of them
 * grouped into two SectionNodeInfo nodes, a HansenAddressInfo and seven UOMValue measurements.
 * Each double-underscore property holds no data of its own; its getter and setter forward to a
 * member of one of these sub-objects, so writing 4.2 to __Dndepth and then reading
 * DownstreamNode.Depth.Value gives 4.2. The constructor must build every sub-object first, because
 * each forwarding accessor dereferences it. Replacing a sub-object with null makes its flat
 * accessors throw NullReferenceException. The remaining tagged properties are plain
 * auto-properties.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    [DataExchangeName("CCTVFLEX")]
    public class SectionHansen : BaseAccessDataExchangeModel
    {
        public SectionHansen()
        {
            // The downstream and upstream nodes are separate instances, and each SectionNodeInfo
            // constructor in turn creates its own Depth and Address, which accessors such as
            // __Dndepth and __Dnstreet reach into.
            DownstreamNode = new SectionNodeInfo();
            UpstreamNode = new SectionNodeInfo();

            // There is one holder per value/unit tag pair below; for example, LENGTH and LENGTHUOM
            // both land in Length.
            Length = new UOMValue();
            Width = new UOMValue();
            Height = new UOMValue();
            JointLength = new UOMValue();
            PipeSize = new UOMValue();
            PropertyLineDepth = new UOMValue();
            TapDistance = new UOMValue();

            // This is the section-level address, separate from the address inside each node:
            // __Street here and __Dnstreet write to different objects.
            Address = new HansenAddressInfo();
        }

        /// <summary>
        /// It carries no DataExchangeName tag, unlike its neighbours, and nothing in this class
        /// reads or sets it.
        /// </summary>
        public bool IsFromNewSCTV { get; set; }



        /// <summary>
        /// The constructor does not build this, so it is null until assigned.
        /// </summary>
        [DataExchangeName("SRCESCTV")]
        public SectionExtendedHansen SectionExtended { get; set; }


        #region Observations

        /// <summary>
        /// The tag matches the class-level tag of SectionObservationHansen, the element type. The
        /// list is null until assigned, because the constructor does not create it.
        /// </summary>
        [DataExchangeName("SRCESMFO")]
        public List<SectionObservationHansen> SectionObservations { get; set; }

        #endregion Observations




        #region Node Properties

        /// <summary>
        /// Assigning a new node changes what every __Dn* accessor reads and writes, and assigning
        /// null makes all of them throw.
        /// </summary>
        public SectionNodeInfo DownstreamNode { get; set; }

        [DataExchangeName("DNHOUSENO")]
        public string __Dnhouseno { get => DownstreamNode.__HouseNo; set => DownstreamNode.__HouseNo = value; }

        [DataExchangeName("DNID")]
        public string __Dnid { get => DownstreamNode.Id; set => DownstreamNode.Id = value; }

        /// <summary>
        /// This accessor goes two levels down, so DownstreamNode.Depth must be non-null; the
        /// SectionNodeInfo constructor ensures that until someone replaces it.
        /// </summary>
        [DataExchangeName("DNDEPTH")]
        public decimal? __Dndepth { get => DownstreamNode.Depth.Value; set => DownstreamNode.Depth.Value = value; }

        [DataExchangeName("DNDEPTHUOM")]
        public string __Dndepthuom { get => DownstreamNode.Depth.UnitOfMeasure; set => DownstreamNode.Depth.UnitOfMeasure = value; }

        [DataExchangeName("DNGRADETOINVERT")]
        public decimal? __Dngradetoinvert { get => DownstreamNode.GradeToInvert; set => DownstreamNode.GradeToInvert = value; }

        [DataExchangeName("DNPOSTDIR")]
        public string __Dnpostdir { get => DownstreamNode.PostDir; set => DownstreamNode.PostDir = value; }

        [DataExchangeName("DNPREDIR")]
        public string __Dnpredir { get => DownstreamNode.PreDir; set => DownstreamNode.PreDir = value; }

        /// <summary>
        /// Downstream exposes RimToGrade while upstream exposes RimToInvert. Each node's other rim
        /// field and its AssetType have no flat alias in this class.
        /// </summary>
        [DataExchangeName("DNRIMTOGRADE")]
        public decimal? __Dnrimtograde { get => DownstreamNode.RimToGrade; set => DownstreamNode.RimToGrade = value; }

        [DataExchangeName("DNSTREET")]
        public string __Dnstreet { get => DownstreamNode.__Street; set => DownstreamNode.__Street = value; }

        [DataExchangeName("DNSUFFIX")]
        public string __Dnsuffix { get => DownstreamNode.__Suffix; set => DownstreamNode.__Suffix = value; }

        [DataExchangeName("DNTYPE")]
        public string __Dntype { get => DownstreamNode.Type; set => DownstreamNode.Type = value; }



        /// <summary>
        /// Mirrors DownstreamNode for the UP-tagged fields, with the same rule that the node and
        /// its Depth and Address must be non-null.
        /// </summary>
        public SectionNodeInfo UpstreamNode { get; set; }

        [DataExchangeName("UPDEPTH")]
        public decimal? __Updepth { get => UpstreamNode.Depth.Value; set => UpstreamNode.Depth.Value = value; }

        [DataExchangeName("UPDEPTHUOM")]
        public string __Updepthuom { get => UpstreamNode.Depth.UnitOfMeasure; set => UpstreamNode.Depth.UnitOfMeasure = value; }

        [DataExchangeName("UPGRADETOINVERT")]
        public decimal? __Upgradetoinvert { get => UpstreamNode.GradeToInvert; set => UpstreamNode.GradeToInvert = value; }

        [DataExchangeName("UPHOUSENO")]
        public string __Uphouseno { get => UpstreamNode.__HouseNo; set => UpstreamNode.__HouseNo = value; }

        [DataExchangeName("UPID")]
        public string __Upid { get => UpstreamNode.Id; set => UpstreamNode.Id = value; }

        [DataExchangeName("UPPOSTDIR")]
        public string __Uppostdir { get => UpstreamNode.PostDir; set => UpstreamNode.PostDir = value; }

        [DataExchangeName("UPPREDIR")]
        public string __Uppredir { get => UpstreamNode.PreDir; set => UpstreamNode.PreDir = value; }

        [DataExchangeName("UPRIMTOINVERT")]
        public decimal? __Uprimtoinvert { get => UpstreamNode.RimToInvert; set => UpstreamNode.RimToInvert = value; }

        [DataExchangeName("UPSTREET")]
        public string __Upstreet { get => UpstreamNode.__Street; set => UpstreamNode.__Street = value; }

        [DataExchangeName("UPSUFFIX")]
        public string __Upsuffix { get => UpstreamNode.__Suffix; set => UpstreamNode.__Suffix = value; }

        [DataExchangeName("UPTYPE")]
        public string __Uptype { get => UpstreamNode.Type; set => UpstreamNode.Type = value; }


        #endregion Node Properties




        #region Address Properties
        /// <summary>
        /// Replacing Address with null makes all five address accessors below throw.
        /// </summary>
        public HansenAddressInfo Address { get; set; }

        [DataExchangeName("DISTRICT")]
        public string __District { get => Address.District; set => Address.District = value; }

        [DataExchangeName("CITY")]
        public string __City { get => Address.City; set => Address.City = value; }

        [DataExchangeName("HOUSENO")]
        public string __Houseno { get => Address.HouseNumber; set => Address.HouseNumber = value; }

        [DataExchangeName("STREET")]
        public string __Street { get => Address.Street; set => Address.Street = value; }

        /// <summary>
        /// SUFFIX maps to SuffixOrStreetType, the same member that each node's __Suffix uses on its
        /// own address.
        /// </summary>
        [DataExchangeName("SUFFIX")]
        public string __Suffix { get => Address.SuffixOrStreetType; set => Address.SuffixOrStreetType = value; }
        #endregion Address Properties

        #region Section Measurements and UOM Property
        public UOMValue Length { get; set; }

        public UOMValue Height { get; set; }

        public UOMValue Width { get; set; }

        public UOMValue JointLength { get; set; }

        public UOMValue PipeSize { get; set; }

        public UOMValue PropertyLineDepth { get; set; }

        public UOMValue TapDistance { get; set; }



        /// <summary>
        /// Setting __Length to 12.5 and __Lengthuom to "ft" fills Length, whose ToString then gives
        /// "12.5 ft" under a culture that uses a dot as the decimal separator.
        /// </summary>
        [DataExchangeName("LENGTH")]
        public decimal? __Length { get => Length.Value; set => Length.Value = value; }

        [DataExchangeName("LENGTHUOM")]
        public string __Lengthuom { get => Length.UnitOfMeasure; set => Length.UnitOfMeasure = value; }

        [DataExchangeName("HT")]
        public decimal? __Ht { get => Height.Value; set => Height.Value = value; }

        [DataExchangeName("HTUOM")]
        public string __Htuom { get => Height.UnitOfMeasure; set => Height.UnitOfMeasure = value; }


        /// <summary>
        /// SMFO also has a WIDTH tag, but there it is a bare nullable decimal with its own WIDTHUOM
        /// string. Here both tags forward into the Width UOMValue.
        /// </summary>
        [DataExchangeName("WIDTH")]
        public decimal? __Width { get => Width.Value; set => Width.Value = value; }

        [DataExchangeName("WIDTHUOM")]
        public string __Widthuom { get => Width.UnitOfMeasure; set => Width.UnitOfMeasure = value; }



        /// <summary>
        /// JOINTSPACE and JTLENUOM both map to JointLength, so a value tag and its unit tag need
        /// not share a stem.
        /// </summary>
        [DataExchangeName("JOINTSPACE")]
        public decimal? __Jointspace { get => JointLength.Value; set => JointLength.Value = value; }

        [DataExchangeName("JTLENUOM")]
        public string __Jtlenuom { get => JointLength.UnitOfMeasure; set => JointLength.UnitOfMeasure = value; }

        [DataExchangeName("PIPESIZE")]
        public decimal? __Pipesize { get => PipeSize.Value; set => PipeSize.Value = value; }

        [DataExchangeName("PIPESIZEUOM")]
        public string __Pipesizeuom { get => PipeSize.UnitOfMeasure; set => PipeSize.UnitOfMeasure = value; }
        [DataExchangeName("PROPLNDEPTH")]
        public decimal? __Proplinedepth { get => PropertyLineDepth.Value; set => PropertyLineDepth.Value = value; }

        [DataExchangeName("PROPLNDEPTHUOM")]
        public string __Proplndepthuom { get => PropertyLineDepth.UnitOfMeasure; set => PropertyLineDepth.UnitOfMeasure = value; }




        [DataExchangeName("TAPDIST")]
        public decimal? __Tapdist { get => TapDistance.Value; set => TapDistance.Value = value; }

        [DataExchangeName("TAPDISTUOM")]
        public string __Tapdistuom { get => TapDistance.UnitOfMeasure; set => TapDistance.UnitOfMeasure = value; }




        #endregion Section Measurements and UOM Property

        #region SCTV-only properties

        /// <summary>
        /// From here on the properties are plain auto-properties: they store their own values and
        /// depend on no sub-object.
        /// </summary>
        [DataExchangeName("ActKey")]
        public long? Actkey { get; set; }

        [DataExchangeName("CATEGORY")]
        public string Category { get; set; }

        [DataExchangeName("CATID")]
        public string Catid { get; set; }

        [DataExchangeName("CLEANED")]
        public DateTime? Cleaned { get; set; }

        [DataExchangeName("CLNOUTLOC")]
        public string Clnoutloc { get; set; }

        [DataExchangeName("COMPKEY")]
        public long? Compkey { get; set; }

        [DataExchangeName("COMPTYPE")]
        public long? Comptype { get; set; }

        [DataExchangeName("CUSTOMER")]
        public string Customer { get; set; }


        [DataExchangeName("GROUPPROJ")]
        public string GroupProj { get; set; }

        [DataExchangeName("GRPKEY")]
        public long? GroupKey { get; set; }

        /// <summary>
        /// Because it is marked Obsolete, any code that reads or writes it gets a compiler warning.
        /// It still carries its tag like the properties around it.
        /// </summary>
        [DataExchangeName("HistKey")]
        [Obsolete("No longer used in Hansen 8")]
        public long? WorkOrderKey { get; set; }

        /// <summary>
        /// This shares the INSPKEY tag with SMFO.Inspkey on the observation classes.
        /// </summary>
        [DataExchangeName("INSPKEY")]
        public long? Inspkey { get; set; }

        [DataExchangeName("INSPNO")]
        public string Inspno { get; set; }

        [DataExchangeName("ADDLOC")]
        public string Addloc { get; set; }

        [DataExchangeName("AREA")]
        public string Area { get; set; }

        [DataExchangeName("COMPANY")]
        public string Company { get; set; }

        [DataExchangeName("CONTRACTOR")]
        public string Contractor { get; set; }

        [DataExchangeName("CREW")]
        public string Crew { get; set; }

        [DataExchangeName("DRAWINGNO")]
        public string Drawingno { get; set; }

        [DataExchangeName("FLOWCONTROL")]
        public string Flowcontrol { get; set; }


        [DataExchangeName("INSTDATE")]
        public DateTime? Instdate { get; set; }

        [DataExchangeName("JOINTTYPE")]
        public string Jointtype { get; set; }

        [DataExchangeName("LININGMETHOD")]
        public string Liningmethod { get; set; }

        [DataExchangeName("LOCATION")]
        public string Location { get; set; }

        [DataExchangeName("MATERIAL")]
        public string Material { get; set; }

        [DataExchangeName("NOTAPS")]
        public decimal? NoTaps { get; set; }

        [DataExchangeName("OWNER")]
        public string Owner { get; set; }

        [DataExchangeName("PLLNO")]
        public string Pllno { get; set; }

        [DataExchangeName("POSTDIR")]
        public string Postdir { get; set; }

        [DataExchangeName("PREDIR")]
        public string Predir { get; set; }

        [DataExchangeName("PURPOSE")]
        public string Purpose { get; set; }

        /// <summary>
        /// Only the year is stored, as a nullable int, unlike the full DateTime? used for INSTDATE
        /// and SCHEDDATE.
        /// </summary>
        [DataExchangeName("REHABYEAR")]
        public int? RehabYear { get; set; }

        [DataExchangeName("SCHEDDATE")]
        public DateTime? ScheduledDate { get; set; }

        [DataExchangeName("SERVTYPE")]
        public string ServiceLineType { get; set; }

        [DataExchangeName("SHAPE")]
        public string Shape { get; set; }

        [DataExchangeName("SUBAREA")]
        public string Subarea { get; set; }

        [DataExchangeName("SURFACE")]
        public string Surface { get; set; }

        [DataExchangeName("TAPFROM")]
        public string TapDistanceMeasuredFrom { get; set; }

        [DataExchangeName("UNITID")]
        public string UnitId { get; set; }

        [DataExchangeName("USE")]
        public string Use { get; set; }

        [DataExchangeName("USECOMPONENTS")]
        public string UseComponents { get; set; }

        /// <summary>
        /// Like WorkOrderKey, this and WorkOrderNumber below are flagged Obsolete, so any use of
        /// them draws a compiler warning.
        /// </summary>
        [DataExchangeName("WoComments")]
        [Obsolete("No longer used in Hansen 8")]
        public string WorkOrderComments { get; set; }

        [DataExchangeName("WoNo")]
        [Obsolete("No longer used in Hansen 8")]
        public string WorkOrderNumber { get; set; }

        /// <summary>
        /// The coordinates are kept as strings, so no numeric parsing or range check happens in
        /// this class.
        /// </summary>
        [DataExchangeName("XCOORD")]
        public string Xcoord { get; set; }

        [DataExchangeName("YCOORD")]
        public string Ycoord { get; set; }

        [DataExchangeName("ZCOORD")]
        public string Zcoord { get; set; }

        #endregion SCTV-only properties
    }





}
