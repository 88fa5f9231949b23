using System;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>What plugins get after a section of the open project was saved.</summary>
    public class PluginModelSaveProjectData
    {
        public UserDatabase CurrentUserDatabase { get; set; }

        public SystemDatabase SystemDatabase { get; set; }

        public Guid CurrentSectionId { get; set; }

        /// <summary>Name of the project's section template.</summary>
        public string CurrentTemplateKey { get; set; }

        public Guid CurrentTemplateId { get; set; }
    }
}
