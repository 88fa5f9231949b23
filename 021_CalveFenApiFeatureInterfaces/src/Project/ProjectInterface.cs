/*
 * Defines the project contracts: listing projects with repository, deleted and tag fields;
 * initializing a project against its database connections and standard; registering projects as
 * deleted by id; and registering that a ProjectItem was opened. Besides the list reply, only the
 * initialize reply carries data, namely two origin Guids. The deletion and open replies hold just
 * the ApiResponse.
 */
using System;
using System.Collections.Generic;

using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Types;



namespace CalveFen.Api.FeatureInterfaces.Project
{
    #region ProjectGetList

    [ApiDataContract]
    public sealed class ProjectGetListRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        [ApiDataMember(2)]
        public string Repository { get; set; }

        [ApiDataMember(3)]
        public bool IncludeDeleted { get; set; }

        /// <summary>
        /// No initializer, so it stays null unless the caller assigns a list.
        /// </summary>
        [ApiDataMember(4)]
        public List<string> Tags { get; set; }
    }

    [ApiDataContract]
    public sealed class ProjectGetListResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();

        [ApiDataMember(2)]
        public List<ProjectItem> ProjectItems { get; set; } = new List<ProjectItem>();
    }
    #endregion



    #region ProjectInitialize

    [ApiDataContract]
    public sealed class ProjectInitializeRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        [ApiDataMember(2)]
        public DataConnectionInfo DbConnectionInfo { get; set; }

        [ApiDataMember(3)]
        public DataConnectionInfo MetaDbConnectionInfo { get; set; }

        [ApiDataMember(4)]
        public DataConnectionInfo GlobalMetaDbConnectionInfo { get; set; }

        /// <summary>
        /// The whole InspectionStandard travels inside the request, including its six optional
        /// catalog and template ids.
        /// </summary>
        [ApiDataMember(5)]
        public InspectionStandard Standard { get; set; }

        [ApiDataMember(6)]
        public string ProjectName { get; set; }

        [ApiDataMember(7)]
        public string ProjectPath { get; set; }

        /// <summary>
        /// The projection system can be given as WKT text and as an EPSG code in separate strings;
        /// neither has any format check here.
        /// </summary>
        [ApiDataMember(8)]
        public string ProjectionSystemWkt { get; set; }

        [ApiDataMember(9)]
        public string ProjectionSystemEpsg { get; set; }

        [ApiDataMember(10)]
        public string OwnerUserName { get; set; }

        [ApiDataMember(11)]
        public string LogoSourcePath { get; set; }
    }

    [ApiDataContract]
    public sealed class ProjectInitializeResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();

        /// <summary>
        /// Both Guids default to Guid.Empty if the responder never assigns them.
        /// </summary>
        [ApiDataMember(2)]
        public Guid ProjectOriginId { get; set; }

        [ApiDataMember(3)]
        public Guid MetaOriginId { get; set; }
    }
    #endregion



    #region ProjectRegisterDeletion

    [ApiDataContract]
    public sealed class ProjectRegisterDeletionRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        /// <summary>
        /// A list, so several projects can be registered in one call; it stays null unless
        /// assigned.
        /// </summary>
        [ApiDataMember(2)]
        public List<Guid> ProjectIds { get; set; }
    }

    [ApiDataContract]
    public sealed class ProjectRegisterDeletionResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();
    }
    #endregion



    #region ProjectRegisterOpen

    [ApiDataContract]
    public sealed class ProjectRegisterOpenRequest : IApiRequest
    {
        [ApiDataMember(1)]
        public ApiRequest ApiCall { get; set; } = new ApiRequest();

        /// <summary>
        /// Sends the whole ProjectItem, the same shape ProjectGetListResponse returns, rather than
        /// just its id.
        /// </summary>
        [ApiDataMember(2)]
        public ProjectItem ProjectItem { get; set; }
    }

    [ApiDataContract]
    public sealed class ProjectRegisterOpenResponse : IApiResponse
    {
        [ApiDataMember(1)]
        public ApiResponse ApiCall { get; set; } = new ApiResponse();
    }
    #endregion


}
