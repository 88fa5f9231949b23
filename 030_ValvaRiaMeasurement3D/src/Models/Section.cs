namespace ValvaRia.Measurement3D.Models
{
    using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
    using System;
    using System.Linq;

    /// <summary>
    /// Contains basic section representation
    /// </summary>
    public class Section
    {
        /// <summary>
        /// Unique primary key.
        /// </summary>
        public Guid PK { get; set; }

        /// <summary>
        /// Upstream end of section.
        /// </summary>
        public Guid? UpstreamNodeFK { get; set; }

        /// <summary>
        /// Downstream end of section.
        /// </summary>
        public Guid? DownstreamNodeFK { get; set; }

        /// <summary>
        /// Unique section key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Section length.
        /// </summary>
        public Decimal? Length { get; set; }

        /// <summary>
        /// Switch to mark lateral sections.
        /// </summary>
        public bool IsLateral { get; set; }

        /// <summary>
        /// Depth of the upstream node.
        /// </summary>
        public double? FromNodeDepth { get; set; }

        /// <summary>
        /// Depth of the downstream node.
        /// </summary>
        public double? ToNodeDepth { get; set; }

        /// <summary>
        /// Section's upstream termination offset from node.
        /// </summary>
        public double? FromOffset { get; set; }

        /// <summary>
        /// Section's downstream termination offset from node.
        /// </summary>
        public double? ToOffset { get; set; }

        /// <summary>
        /// Pipe size.
        /// </summary>
        public double? Size1 { get; set; }

        /// <summary>
        /// Section shape represented by WKT format.
        /// </summary>
        public string Shape_WKT { get; set; }
        /// <summary>
        /// Measurement shape represented by WKT format.
        /// </summary>
        public string Shape { get; set; }

        /// <summary>
        /// The parent section of the lateral section.
        /// </summary>
        public Guid? ParentSectionId { get; set; }
    }
}
