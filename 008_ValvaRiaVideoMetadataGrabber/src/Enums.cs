namespace ValvaRia.VideoMetadataGrabber;
// OutputFormat and TimelineStrategy are declared once, in IndexGenerator.cs (a repeat stood here).
/// <summary>
/// H.264 NAL unit type codes from the low five bits of the header byte.
/// </summary>
public enum H264NaluType : byte
{
    Unspecified = 0,
    CodedSliceNonIDR = 1,
    CodedSliceDataPartitionA = 2,
    CodedSliceDataPartitionB = 3,
    CodedSliceDataPartitionC = 4,
    CodedSliceIDR = 5,
    SEI = 6,
    SPS = 7,
    PPS = 8,
    AUD = 9
}
