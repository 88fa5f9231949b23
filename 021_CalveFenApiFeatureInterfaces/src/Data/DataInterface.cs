/*
 * Defines the wire contracts for fetching view items in batches. A DataGetViewItemsRequest names
 * the project, project-meta and global-meta database connections, the property names to load and a
 * batch size. Each reply is a DataGetViewItemsResponse carrying a batch index and an IsLast flag.
 * Eleven sealed subclasses each add a typed Items list, one per entity type. Subclasses tag Items
 * with 4 because the base already uses 1 to 3 for ApiCall, BatchIndex and IsLast, so any new
 * member in a subclass needs a number not already taken.
 */
using System.Collections.Generic;
using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Data.Model.Global;
using CalveFen.Data.Model.Project.MasterData;

namespace CalveFen.Api.FeatureInterfaces.Data
{
    #region DataGetViewItems

    [ApiDataContract]
    public sealed class DataGetSectionMeasurementViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<SectionMeasurement> Items { get; set; } = new List<SectionMeasurement>();
    }

    [ApiDataContract]
    public sealed class DataGetProjectEquipmentViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<ProjectEquipment> Items { get; set; } = new List<ProjectEquipment>();
    }

    [ApiDataContract]
    public sealed class DataGetGlobalEquipmentViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<GlobalEquipment> Items { get; set; } = new List<GlobalEquipment>();
    }

    [ApiDataContract]
    public sealed class DataGetProjectOperatorViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<ProjectOperator> Items { get; set; } = new List<ProjectOperator>();
    }

    [ApiDataContract]
    public sealed class DataGetGlobalOperatorViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<GlobalOperator> Items { get; set; } = new List<GlobalOperator>();
    }

    [ApiDataContract]
    public sealed class DataGetProjectParticipantViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<ProjectParticipant> Items { get; set; } = new List<ProjectParticipant>();
    }

    [ApiDataContract]
    public sealed class DataGetGlobalParticipantViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<GlobalParticipant> Items { get; set; } = new List<GlobalParticipant>();
    }

    [ApiDataContract]
    public sealed class DataGetProjectWorkGroupViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<ProjectWorkGroup> Items { get; set; } = new List<ProjectWorkGroup>();
    }

    [ApiDataContract]
    public sealed class DataGetGlobalWorkGroupViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<GlobalWorkGroup> Items { get; set; } = new List<GlobalWorkGroup>();
    }

    [ApiDataContract]
    public sealed class DataGetProjectWorkProcessViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<ProjectWorkProcess> Items { get; set; } = new List<ProjectWorkProcess>();
    }

    [ApiDataContract]
    public sealed class DataGetGlobalWorkProcessViewItemsResponse : DataGetViewItemsResponse
    {
        [ApiDataMember(4)]
        public List<GlobalWorkProcess> Items { get; set; } = new List<GlobalWorkProcess>();
    }

    /// <summary>
    /// Request for batched view items. BatchSize defaults to 3000.
    /// </summary>
    [ApiDataContract]
    public class DataGetViewItemsRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        [ApiDataMember(2)]
        public DataConnectionInfo ProjectDbConnectionInfo { get; set; }

        [ApiDataMember(3)]
        public DataConnectionInfo ProjectMetaDbConnectionInfo { get; set; }

        [ApiDataMember(4)]
        public DataConnectionInfo GlobalMetaDbConnectionInfo { get; set; }

        [ApiDataMember(5)]
        public string[] PropertyNames { get; set; }

        /// <summary>
        /// Optional batch size. If not set, a default of 3000 is used.
        /// </summary>
        [ApiDataMember(6)]
        public int BatchSize { get; set; } = 3_000;
    }

    /// <summary>
    /// Response base for batched view item retrieval.
    /// </summary>
    [ApiDataContract]
    public class DataGetViewItemsResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();

        /// <summary>
        /// Declared long rather than int. Unless the responder sets them, BatchIndex is 0 and
        /// IsLast is false.
        /// </summary>
        [ApiDataMember(2)]
        public long BatchIndex { get; set; }

        [ApiDataMember(3)]
        public bool IsLast { get; set; }
    }
    #endregion


}
