/*
 * Defines a name and value pair for select lists, plus a usage log entry that records the log
 * type, application, company, user, access time, server URL and IP.
 */
using TORLATIX.Licensing.WebModels.Enums;
using System;

namespace TORLATIX.Licensing.WebModels
{
    public class SelectItemModel
    {
        public String Name { get; set; }
        public String Value { get; set; }
    }

    public class UsageLogModel
    {
        public UsageLogType LogType { get; set; }

        public UsageLogAccessApplication Application { get; set; }

        /// <summary>
        /// IsNewProject and the later nullable fields may be left null, and this class ties none of
        /// them to a particular log type.
        /// </summary>
        public Boolean? IsNewProject { get; set; }

        public Guid CompanyId { get; set; }

        public String User { get; set; }

        public DateTime AccessTime { get; set; }

        public Int64? ProjectSize { get; set; }

        public String ServerUrl { get; set; }

        public String IP { get; set; }

        public SewerElementType? DataType { get; set; }
        public Guid? ProjectId { get; set; }
        public long? UsedSpace { get; set; }
        public Int32? UsedAIDistance { get; set; }
        public Int32? UsedScanExDistance { get; set; }

        public Int32? ScannedPhotosCount { get; set; }
    }
}
