using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Template.CrossStandards
{
    /// <summary>
    /// Content of CrossStandards.json: the standards with their template and catalog ids, and which
    /// standard's data may be merged into which other.
    /// </summary>
    public class CrossStandardsConfiguration
    {
        public List<StandardDefinition> Standards { get; set; } = new List<StandardDefinition>();

        public List<CrossStandardDefinition> CrossStandards { get; set; } = new List<CrossStandardDefinition>();
    }

    public class StandardDefinition
    {
        public string Name { get; set; }

        public List<Guid> Templates { get; set; } = new List<Guid>();

        public List<Guid> Catalogs { get; set; } = new List<Guid>();
    }

    /// <summary>
    /// Data of the source standard may be merged into a project of the target standard.
    /// </summary>
    public class CrossStandardDefinition
    {
        public string Source { get; set; }

        public string Target { get; set; }
    }
}
