/*
 * Converts picture formats in both directions between the UI's PictureType and the capture
 * library's enmPictureTypes, so the recorder can hand a UI format to the component. Each of the
 * five named formats maps one-to-one; any other value falls back to None instead of throwing.
 */
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using global::ValvaRia.VideoInterfaces;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Helpers
{
    public static class PictureTypeExtensions
    {
        public static PictureType ToPictureType(this enmPictureTypes pictureType)
        {
            switch (pictureType)
            {
                case enmPictureTypes.None:
                    return PictureType.None;

                case enmPictureTypes.BMP:
                    return PictureType.Bmp;

                case enmPictureTypes.JPEG:
                    return PictureType.Jpeg;

                case enmPictureTypes.PNG:
                    return PictureType.Png;

                case enmPictureTypes.TIFF:
                    return PictureType.Tiff;

                // Values outside the five listed members, such as an integer cast to the enum, end
                // up here and become None.
                default:
                    return PictureType.None;
            }
        }

        public static enmPictureTypes ToClsPictureType(this PictureType pictureType)
        {
            switch (pictureType)
            {
                case PictureType.None:
                    return enmPictureTypes.None;

                case PictureType.Bmp:
                    return enmPictureTypes.BMP;

                case PictureType.Jpeg:
                    return enmPictureTypes.JPEG;

                case PictureType.Png:
                    return enmPictureTypes.PNG;

                case PictureType.Tiff:
                    return enmPictureTypes.TIFF;

                default:
                    return enmPictureTypes.None;
            }
        }
    }
}
