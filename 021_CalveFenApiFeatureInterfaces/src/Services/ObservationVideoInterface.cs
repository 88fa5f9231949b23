/*
 * Defines a lookup of the latest observation video, either by inspection id or by section id. Both
 * requests also carry the project database connection, and both share one response type. The
 * response pairs a Found flag with an ObservationVideo, which has no initializer and is null
 * unless set.
 */
using System;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Services {
    [ApiDataContract]
    public sealed class GetLatestObservationVideoByInspectionRequest : IApiRequest {
        [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new ApiRequest();
        [ApiDataMember(2)] public Guid InspectionId { get; set; }
        [ApiDataMember(3)] public DataConnectionInfo ProjectDbConnectionInfo { get; set; }
    }

    [ApiDataContract]
    public sealed class GetLatestObservationVideoBySectionRequest : IApiRequest {
        [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new ApiRequest();
        [ApiDataMember(2)] public Guid SectionId { get; set; }
        [ApiDataMember(3)] public DataConnectionInfo ProjectDbConnectionInfo { get; set; }
    }

    [ApiDataContract]
    public sealed class GetLatestObservationVideoResponse : IApiResponse {
        [ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();
        /// <summary>
        /// Defaults to false, so a reply that sets neither member reads as not found.
        /// </summary>
        [ApiDataMember(2)] public bool Found { get; set; }
        [ApiDataMember(3)] public ObservationVideo Video { get; set; }
    }

    [ApiDataContract]
    public sealed class ObservationVideo {
        [ApiDataMember(1)] public Guid ObservationId { get; set; }
        [ApiDataMember(2)] public Guid MediaId { get; set; }
        /// <summary>
        /// MediaType and Type are separate free-text strings.
        /// </summary>
        [ApiDataMember(3)] public string MediaType { get; set; }
        [ApiDataMember(4)] public string Type { get; set; }
        [ApiDataMember(5)] public string FilePath { get; set; }
        [ApiDataMember(6)] public string FileName { get; set; }
        [ApiDataMember(7)] public string DirectoryPath { get; set; }
        [ApiDataMember(8)] public DateTime? CreatedDate { get; set; }
        /// <summary>
        /// Distance and CreatedDate are nullable, so a video record can lack either one.
        /// </summary>
        [ApiDataMember(9)] public decimal? Distance { get; set; }
    }
}
