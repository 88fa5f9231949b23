/*
 * Describes one registered project: its id, name, root path and standard, its database and
 * meta-database connections, repository and tags, and usage data such as add, last-open and
 * deletion dates and an open count. It is returned by ProjectGetListResponse and sent back in
 * ProjectRegisterOpenRequest.
 */
using System;
using System.Collections.Generic;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Project.Model
{
    [ApiDataContract]
    public sealed class ProjectItem
    {
        [ApiDataMember(1)]
        public Guid ProjectId { get; set; }

        [ApiDataMember(2)]
        public string ProjectName { get; set; }

        [ApiDataMember(3)]
        public string RootPath { get; set; }

        [ApiDataMember(4)]
        public string StandardName { get; set; }

        [ApiDataMember(5)]
        public string StandardRegion { get; set; }

        [ApiDataMember(6)]
        public DataConnectionInfo DbConnectionInfo { get; set; }

        [ApiDataMember(7)]
        public DataConnectionInfo MetaDbConnectionInfo { get; set; }

        [ApiDataMember(8)]
        public DateTime DateAdded { get; set; }

        [ApiDataMember(9)]
        public DateTime DateLastOpened { get; set; }

        /// <summary>
        /// The only nullable date here; DateAdded and DateLastOpened default to DateTime.MinValue
        /// when unset.
        /// </summary>
        [ApiDataMember(10)]
        public DateTime? DateDeleted { get; set; }

        [ApiDataMember(11)]
        public int AmountOfTimesOpened { get; set; }

        [ApiDataMember(12)]
        public List<string> Tags { get; set; }

        [ApiDataMember(13)]
        public string Repository { get; set; }

        [ApiDataMember(14)]
        public string ProjDirMetadata { get; set; }
    }
}
