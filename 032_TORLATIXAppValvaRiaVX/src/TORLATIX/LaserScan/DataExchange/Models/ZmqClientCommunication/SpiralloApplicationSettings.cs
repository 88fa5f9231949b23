using System;

namespace TORLATIX.LaserScan.DataExchange.Models.ZmqClientCommunication
{
    /// <summary>
    /// What the spiral laser tool is started for: the project, its folder and the pipe (section)
    /// with its manholes, unit and expected diameter.
    /// </summary>
    public class SpiralloApplicationSettings
    {
        public Guid ProjectPrimaryKey { get; set; }

        public Guid PipePrimaryKey { get; set; }

        public string ProjectPath { get; set; } = string.Empty;

        /// <summary>"m" or "ft".</summary>
        public string Unit { get; set; } = "m";

        public string MhStartName { get; set; } = string.Empty;

        public string MhEndName { get; set; } = string.Empty;

        public bool InspInFlowDirection { get; set; } = true;

        public string VXVersion { get; set; } = string.Empty;

        /// <summary>Null when the section has no diameter.</summary>
        public int? ExpectedInnerDiameterMM { get; set; }
    }
}
