/*
 * Declares numeric type codes for three H.264 SEI message payloads.
 */
namespace ValvaRia.VideoMetadataGrabber;

public enum H264SeiType
{
    buffering_period = 0,
    pic_timing = 1,
    user_data_unregistered = 5
}
