using System;
using System.Collections.Generic;

namespace Valvaria.Merger.App.Settings.Model
{
    /// <summary>
    /// Everything the application keeps between runs: presets and the options of the previous merge.
    /// A null option means it was never stored.
    /// </summary>
    public class SettingsModel
    {
        public List<PresetModel> Presets { get; set; } = new List<PresetModel>();

        public bool RememberPreviousMerge { get; set; }
        public int? CommandTimeout { get; set; }
        public bool? UseAddOnlyMergingForJobs { get; set; }
        public bool? UseDifferentialMerging { get; set; }
        public bool? UseAddOnlyMerging { get; set; }
        public bool? CopyMediaFiles { get; set; }
        public bool? SectionNodeKeyValidation { get; set; }
        public bool? SectionReferenceValidation { get; set; }
        public bool? SectionNodeTypeValidation { get; set; }
        public bool? InspectionReferenceValidation { get; set; }
        public bool? SystemCoordinateValidation { get; set; }
        public bool? IgnoreDuplicatesInSingleProject { get; set; }
        public bool? CopyDuplicatedDataOnly { get; set; }

        /// <summary>
        /// Source template or catalog id mapped to the target one the user declared equivalent.
        /// </summary>
        public Dictionary<Guid, Guid> EquivalentTemplatesAndCatalogs { get; set; } = new Dictionary<Guid, Guid>();
    }
}
