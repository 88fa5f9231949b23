using System;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    /// <summary>What a section's name is made from.</summary>
    public class SectionAutoNamingParameters
    {
        public Guid SectionPk { get; set; }

        public bool IsLateral { get; set; }

        public string FromNodeKey { get; set; }

        public string ToNodeKey { get; set; }

        public string FromNodeAssetNumber { get; set; }

        public string ToNodeAssetNumber { get; set; }

        /// <summary>The from or to node key, whichever the first inspection starts at.</summary>
        public string StartNodeKey { get; set; }

        public string EndNodeKey { get; set; }

        public string SectionPlrSuffix { get; set; }

        public string SectionObjGroup { get; set; }

        public string SectionAssetNumber { get; set; }

        /// <summary>Start date of the section's first inspection (DateTime.MinValue when none has one).</summary>
        public DateTime OldestInspectionDate { get; set; }
    }
}
