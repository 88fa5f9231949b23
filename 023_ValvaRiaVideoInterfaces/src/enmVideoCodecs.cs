/*
 * Names video codecs; each codec value is its own bit.
 */
namespace ValvaRia.VideoInterfaces
{
    public enum enmVideoCodecs
    {
        None = 0,
        MPEG1 = 1,
        MPEG2 = 2,
        MPEG4 = 4,
        H264 = 8,
    }
}
