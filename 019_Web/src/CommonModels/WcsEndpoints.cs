/*
 * Relative paths for submitting processing jobs and fetching their output, grouped by job family.
 * Each family pairs a submit path with a results or package path. Two shared paths query job
 * status one at a time or in bulk.
 */
namespace Web.CommonModels
{
    public static class WcsEndpoints
    {
        public const string CommonGetJobStatus = "common/job_status";
        public const string CommonGetJobStatuses = "common/jobs_statuses";

        public const string AiSubmitJob = "ai_scan/submit";
        /// <summary>
        /// Panoramic AI scans are submitted under ai_scan, not pano_conversion.
        /// </summary>
        public const string AiSubmitPanoJob = "ai_scan/panoramo";
        public const string AiGetResults = "ai_scan/results";
        public const string AiGetImages = "ai_scan/images";

        public const string ManholeReconstructionSubmitJob = "manhole_reconstruction/submit";
        public const string ManholeReconstructionGetPackage = "manhole_reconstruction/package";

        public const string PanoramoConversionSubmitJob = "pano_conversion/submit";
        public const string PanoramoConversionGetPackage = "pano_conversion/package";

        public const string ManholePartsDetectionSubmitJob = "manhole_parts_detection/submit";
        public const string ManholePartsDetectionGetResults = "manhole_parts_detection/results";

        /// <summary>
        /// The v2 segment follows the family name and sits alongside the unversioned pair above.
        /// </summary>
        public const string ManholePartsDetectionSubmitV2Job = "manhole_parts_detection/v2/submit";
        public const string ManholePartsDetectionV2GetResults = "manhole_parts_detection/v2/results";
    }
}
