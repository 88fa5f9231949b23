using System;
using System.Collections.Generic;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    /// <summary>
    /// Hands the scanning tool the parts of the node it scans, each with its property values, so
    /// the tool shows and edits the same parts.
    /// </summary>
    internal class InitializeNodePartsMessage : ICleverScanMessage
    {
        public string Context { get; set; }

        public Guid NodePk { get; set; }

        public string NodeKey { get; set; }

        public List<NodePartInfo> Parts { get; } = new List<NodePartInfo>();

        internal class NodePartInfo
        {
            public Guid PartPk { get; set; }

            public string PartType { get; set; }

            public List<PartPropertyValue> PropertyValues { get; } = new List<PartPropertyValue>();
        }
    }
}
