/*
 * Declares the capture contract a video grabber implements: a device is initialized on a window
 * handle, started, shown live and recorded. Settings for norm, input, format, codec, frame rate
 * and audio input are each offered as a list of names plus a current-name property, while bitrate
 * has a numeric range. Results come back as enmRetCodes and state comes back as the
 * enmGrabberStates bit set. A text overlay is written by column and row. Further operations pass
 * through ExecuteFunction and QueryFeature, keyed by the two enums at the end.
 */
namespace ValvaRia.VideoInterfaces
{
    using System.Collections.Generic;
    using System.Drawing;

    public interface IBasicVideoGrabber
    {

        string DeviceName { get; set; }

        bool AutoStopDevice { get; set; }

        enmRetCodes Init(System.IntPtr hwnd);

        void Close();
        enmRetCodes StartDevice();
        enmRetCodes StopDevice();
        enmRetCodes StartLiveVideo(System.IntPtr hwnd);
        enmRetCodes StopLiveVideo();
        System.IntPtr HWndVideo { get; }

        void Repaint();

        double AspectRatio { set; get; }
        double DisplayAspectRatio { get; }



        bool LiveVideoDeinterlaceAvailable { get; }
        bool LiveVideoDeinterlace { get; set; }
        int LiveVideoDeinterlaceMethod { set; get; }

        /// <summary>
        /// enmColorCorrections members are distinct bits, so ColorCorrectionSupport can report
        /// several at once: Brightness|Contrast is 3, and Hue is supported when (support &amp; Hue)
        /// != 0.
        /// </summary>
        void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max);
        enmColorCorrections ColorCorrectionSupport();
        void ColorCorrectionSetValue(enmColorCorrections param, int value);
        int ColorCorrectionGetValue(enmColorCorrections param);
        int ColorCorrectionGetDefault(enmColorCorrections param);

        bool AudioLevelFeaturesAvailable { get; }
        bool AudioDevicePresent { get; }
        bool AudioSampleGrabberEnabled { get; set; }
        double AudioInputLevel { get; set; }
        void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR);
        string[] GetAudioInputChannelNames();
        string AudioInputChannel { get; set; }

        /// <summary>
        /// Filename is passed by ref, so an implementation can hand a changed name back to the
        /// caller; GrabPicture takes its Filename the same way.
        /// </summary>
        enmRetCodes StartRecord(ref string Filename);
        enmRetCodes PauseRecord();
        enmRetCodes ResumeRecord();
        enmRetCodes StopRecord();
        System.TimeSpan RecordingTime { get; }
        double RecordingFileSize { get; }
        bool RecordingFileSizeAvailable { get; }
        string RecordingFileExtension { get; set; }
        List<KeyValuePair<string, string>> GetEncoderProperties();

        /// <summary>
        /// State is a bit set: a running device that shows live video while recording reports
        /// 4|8|16 = 28.
        /// </summary>
        enmGrabberStates State { get; }

        bool DeviceRemoved { get; }

        // can hold Size and (empty Size (0,0))
        System.Drawing.Size ImageSize { get; }
        System.Drawing.Size LiveDisplaySize { get; }

        /// <summary>
        /// o1 and o2 are plain objects, so the argument types for each enmGrabberFunctions id are
        /// fixed only by the implementation.
        /// </summary>
        enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2);
        int QueryFeature(enmGrabberFeatures f, int i1);

        string[] GetVideoNorms();
        string VideoNorm { get; set; }

        string[] GetInputChannelNames();
        string InputChannel { get; set; }

        string[] GetVideoFormats();
        string VideoFormat { get; set; }

        string[] GetCodecs();
        string Codec { get; set; }

        string[] GetCodecQualities();

        int CodecQuality { get; set; }

        bool CodecQualityAvailable { get; }

        enmVideoCodecs AllowedCodecs { get; set; }
        void CodecConfigDlg();
        bool CodecConfigDlgAvailable { get; }

        int Bitrate { get; set; }
        void GetBitrateRange(out int min, out int max);
        bool BitrateAvailable { get; }

        bool FramerateAvailable { get; }
        string[] GetFramerates();
        string Framerate { get; set; }



        bool ovlOverlayAvailable { get; }
        int ovlCols { get; }
        int ovlRows { get; }
        void ovlCls();
        void ovlWriteText(int col, int row, string Text);
        void ovlSetDefaultColor(Color textColor, Color textBackColor);
        void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string Text);
        void ovlDeleteText(int col, int row, int length);

        bool ovlEnable { get; set; }
        bool ovlAutoUpdate { get; set; }

        bool ovlTextBackIntensityAvailable { get; }
        int ovlTextBackIntensity { get; set; }

        bool ovlGDIAvailable { get; }
        float ovlColToPixel { get; }
        float ovlRowToPixel { get; }

        Color TransparentColor { get; }



        enmPictureTypes GetPictureTypes();
        enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality);

        /// <summary>
        /// Minimum frame intervall in milliseconds.
        /// </summary>
        int MinFrameIntervall { get; }

        // network streams can not show a live image immediately. If adjusting some capture parameters directly in a Win7/8/X-Filter-Dialog, the application starts first when the changes applied are picked up and can be evaluated.
        Bitmap GetFrame();

        /// <summary>
        /// Set-only; enmVideoLicenses is a bit set, so VideoIC3|VideoElecard passes 5.
        /// </summary>
        enmVideoLicenses EnabledLicenses
        {
            set;
        }
    }


    // other enumerations

    public enum enmGrabberFunctions
    {
        /// <summary>
        /// Ids are grouped: overlay settings at 300–303, property pages and related calls at
        /// 1000–1008, overlay image loads at 1100–1101, and a test id at 9000.
        /// </summary>
        None = 0,
        ShowCapturePropertyPage = 1,
        SetOvlFontSize = 300,
        SetOvlBorders = 301,
        SetOvlMaskBorders = 302,
        SetOvlUseOutlineFont = 303,
        ShowRendererPropertyPage = 1000,
        ShowCapturePinPropertyPage = 1001,
        ShowVideoEncoderPropertyPage = 1002,
        ShowMultiplexerPropertyPage = 1003,
        ShowDeinterlacerPropertyPage = 1004,
        ShowSinkPropertyPage = 1005,
        ShowOverlayPropertyPage = 1006,
        LogCapturePintMediaType = 1007,
        ShowVCRProperties = 1008,
        ovlLoadCenteredImage = 1100,
        ovlLoadCrosshair = 1101,
        DoTest = 9000
    }

    public enum enmGrabberFeatures
    {
        /// <summary>
        /// These ids are passed as QueryFeature's first parameter.
        /// </summary>
        None = 0,
        ovlCanMaskBorders = 100,
        ovlCanOutlineFont = 101
    }
}
